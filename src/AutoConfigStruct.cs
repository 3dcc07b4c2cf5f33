namespace LANNOTRA
{
    using System.Collections.Generic;

    /// <summary>
    /// The result of configuring one slot: the module scanned there, the module and commands of the
    /// configuration file, and the slot status code (an index into the dialog's SlotStatusStr).
    /// </summary>
    public class AutoConfigStruct
    {
        public string ScanedID = string.Empty;
        public string ConfigID = string.Empty;
        public List<string> ConfigCmd = new List<string>();
        public short SlotStatus;
    }
}
