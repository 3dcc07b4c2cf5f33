namespace LANNOTRA
{
    /// <summary>
    /// What the host program calls on a plug-in that it has loaded.
    /// </summary>
    public interface IPlugin
    {
        void Execute(CIO io, bool ifOffline);
    }
}
