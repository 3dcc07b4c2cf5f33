namespace LANNOTRA
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Configures the module in one backplane slot from an auto-configuration INI file.
    /// </summary>
    public class OffLineIO
    {
        /// <summary>
        /// Sends the commands of path + fileName to the module in slot through port. commandCount
        /// gets the number of commands in the file and cmdStatus[i] command i's status, coded as the
        /// dialog's CmdStatusStr. Returns the slot status, coded as the dialog's SlotStatusStr, and
        /// raises it with AutoConfigEvent; each command sent is raised with doConfigEvent.
        /// </summary>
        public static short Config(short port, string scanedModuleName, string path, string fileName, byte slot, ref short commandCount, ref short[] cmdStatus)
        {
            AutoConfigStruct result = new AutoConfigStruct();
            AutoConfigFile file = null;
            result.ScanedID = scanedModuleName;
            commandCount = 0;
            try
            {
                file = AutoConfigFile.Read(path + fileName);
                result.ConfigID = file.ModuleName;
                result.ConfigCmd = file.Commands;
                commandCount = (short)file.Commands.Count;
                result.SlotStatus = Check(file, scanedModuleName);
            }
            catch (Exception)
            {
                result.SlotStatus = 5;
            }
            if (cmdStatus.Length < commandCount)
            {
                cmdStatus = new short[commandCount];
            }
            for (int i = 0; i < commandCount; i++)
            {
                cmdStatus[i] = 3;
            }
            if (result.SlotStatus == 0)
            {
                result.SlotStatus = Send(port, slot, file.Commands, cmdStatus);
            }
            EventCenter.Raise(slot, result);
            return result.SlotStatus;
        }

        /// <summary>
        /// 10 when CmdCount differs from the number of commands, 4 when a command is not a DCON
        /// command, 7 when the file is for another module, else 0.
        /// </summary>
        private static short Check(AutoConfigFile file, string scanedModuleName)
        {
            if (file.CmdCount != file.Commands.Count)
            {
                return 10;
            }
            foreach (string cmd in file.Commands)
            {
                if ((cmd.Length < 3) || ("$%#@~".IndexOf(cmd[0]) < 0))
                {
                    return 4;
                }
            }
            if (file.ModuleName != scanedModuleName)
            {
                return 7;
            }
            return 0;
        }

        /// <summary>
        /// Sends the commands in order until one is not OK and returns 3 if one was not, else 0.
        /// </summary>
        private static short Send(short port, byte slot, List<string> commands, short[] cmdStatus)
        {
            short slotStatus = 0;
            CIO io = new CIO();
            io.useBaudrate = 10;
            io.useDataBit = 8;
            io.useParity = 0;
            io.useStopBit = 1;
            io.netAddress = 0;
            io.retry = 1;
            io.useTimeout = 100;
            io.slotLocate = slot;
            io.usePort = port;
            IOAPI.uart_Open(port, 115200, 8, 0, 1);
            Platform.ChangeToSlot(slot);
            for (int i = 0; i < commands.Count; i++)
            {
                string reply = string.Empty;
                short pos = 0;
                IOAPI.doDCONCmd(io, new CmdDebug("Config"), ref cmdStatus[i], commands[i], ref reply, ref pos);
                EventCenter.Raise(0, commands[i], reply);
                if (cmdStatus[i] != 0)
                {
                    slotStatus = 3;
                    break;
                }
            }
            IOAPI.uart_Close(port);
            return slotStatus;
        }
    }
}
