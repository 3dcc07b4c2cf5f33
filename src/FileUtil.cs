namespace LANNOTRA
{
    using System;
    using System.IO;
    using System.Reflection;

    public class FileUtil
    {
        /// <summary>
        /// The plug-in's folder, ending in a separator. CodeBase gives it even where the host loads
        /// a shadow copy.
        /// </summary>
        public static string GetAppPath()
        {
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
        }

        /// <summary>
        /// Creates the folder when it is missing.
        /// </summary>
        public static void MKDir(string dir)
        {
            Directory.CreateDirectory(dir);
        }
    }
}
