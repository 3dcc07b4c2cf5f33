namespace LANNOTRA
{
    /// <summary>
    /// How to reach one I/O module: the module, its serial port and line settings, its address and
    /// its backplane slot.
    /// </summary>
    public class CIO
    {
        public CModule module = new CModule();
        public short usePort;
        public int useBaudrate;
        public byte useDataBit;
        public byte useParity;
        public byte useStopBit;
        public byte netAddress;
        public short retry;
        public int useTimeout;
        public byte slotLocate;
    }
}
