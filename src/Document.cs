namespace LANNOTRA
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// The dialog's kept INI folder, its log files and what it reads of configuration files.
    /// </summary>
    public class Document
    {
        private const string settingsFile = "autoConfigPath.txt";

        /// <summary>
        /// The INI folder: the one SetAutoConfigPath kept last, else empty.
        /// </summary>
        public static string autoConfigPath = ReadAutoConfigPath();

        private static string ReadAutoConfigPath()
        {
            string file = FileUtil.GetAppPath() + settingsFile;
            return File.Exists(file) ? File.ReadAllText(file) : string.Empty;
        }

        /// <summary>
        /// Keeps the folder in a settings file in the plug-in's folder, for the next start.
        /// </summary>
        public static void SetAutoConfigPath(string path)
        {
            autoConfigPath = path;
            File.WriteAllText(FileUtil.GetAppPath() + settingsFile, path);
        }

        /// <summary>
        /// Appends the line to the file named after name and today's date in the Log folder under
        /// the plug-in's folder.
        /// </summary>
        public static void TLog(string name, string line)
        {
            string dir = FileUtil.GetAppPath() + "Log";
            FileUtil.MKDir(dir);
            File.AppendAllText(Path.Combine(dir, name + DateTime.Now.ToString("yyyyMMdd") + ".log"), line + Environment.NewLine);
        }

        /// <summary>
        /// The configuration file's comment lines, or none when it cannot be read.
        /// </summary>
        public static List<string> LoadConfigComments(string file)
        {
            try
            {
                return AutoConfigFile.Read(file).Comments;
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Whether the configuration file's commands can be read.
        /// </summary>
        public static bool LoadAutoConfigCmd(string file)
        {
            try
            {
                AutoConfigFile.Read(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
