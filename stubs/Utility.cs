// Stand-in for Utility.dll, the library that tells which controller platform this is. It reads the
// simulated backplane (see Backplane.cs).
namespace LANNOTRA
{
    public class Utility
    {
        public static int OSPlatform
        {
            get { return Backplane.platform; }
        }

        public static string GetVersion()
        {
            return "1.0 (stand-in)";
        }
    }
}
