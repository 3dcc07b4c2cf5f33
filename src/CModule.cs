namespace LANNOTRA
{
    /// <summary>
    /// The I/O module that a CIO reaches.
    /// </summary>
    public class CModule
    {
        public string ID = string.Empty;
    }
}
