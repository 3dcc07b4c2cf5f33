// Stand-in for CommuIO.dll, the library that drives the controller's serial ports. It talks to the
// simulated backplane (see Backplane.cs) instead of a port.
namespace LANNOTRA
{
    public class IOAPI
    {
        /// <summary>
        /// Opens the port and returns 0.
        /// </summary>
        public static short uart_Open(short port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            if (!Backplane.openPorts.Contains(port))
            {
                Backplane.openPorts.Add(port);
            }
            return 0;
        }

        public static void uart_Close(short port)
        {
            Backplane.openPorts.Remove(port);
        }

        /// <summary>
        /// Sends command through io.usePort to the module in the selected slot. Returns 0 with its
        /// reply and cmdStatus 0 for '!' or 1 for '?'; returns 1 with an empty reply and cmdStatus 2
        /// when the port is closed, the slot is empty or the address is not the module's.
        /// </summary>
        public static short doDCONCmd(CIO io, CmdDebug cmd, ref short cmdStatus, string command, ref string reply, ref short pos)
        {
            SimulatedModule module;
            string answer = null;
            if (Backplane.openPorts.Contains(io.usePort) && Backplane.modules.TryGetValue(Backplane.selectedSlot, out module))
            {
                answer = module.Answer(command);
            }
            if (answer == null)
            {
                cmdStatus = 2;
                reply = string.Empty;
                return 1;
            }
            cmdStatus = (short)((answer[0] == '!') ? 0 : 1);
            reply = answer;
            return 0;
        }

        public static string GetVersion()
        {
            return "1.0 (stand-in)";
        }
    }
}
