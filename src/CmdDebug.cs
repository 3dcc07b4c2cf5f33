namespace LANNOTRA
{
    /// <summary>
    /// Names a command sent through IOAPI.doDCONCmd and gives its type.
    /// </summary>
    public class CmdDebug
    {
        public string cmdName;
        public int cmdType;

        public CmdDebug(string cmdName)
        {
            this.cmdName = cmdName;
        }
    }
}
