namespace LANNOTRA
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// An auto-configuration INI file. Lines starting with ';' are comments; ModuleName=, CmdCount=
    /// and Cmd1=, Cmd2=, ... give the module, the command count and the commands in file order.
    /// </summary>
    public class AutoConfigFile
    {
        public string ModuleName = string.Empty;
        public int CmdCount;
        public List<string> Commands = new List<string>();
        public List<string> Comments = new List<string>();

        /// <summary>
        /// Throws when the file cannot be read or its CmdCount is missing or not a number.
        /// </summary>
        public static AutoConfigFile Read(string fileName)
        {
            AutoConfigFile file = new AutoConfigFile();
            string cmdCount = null;
            foreach (string text in File.ReadAllLines(fileName))
            {
                string line = text.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith(";"))
                {
                    file.Comments.Add(line.Substring(1).Trim());
                }
                else if (eq > 0)
                {
                    string key = line.Substring(0, eq).Trim();
                    string value = line.Substring(eq + 1).Trim();
                    if (key == "ModuleName")
                    {
                        file.ModuleName = value;
                    }
                    else if (key == "CmdCount")
                    {
                        cmdCount = value;
                    }
                    else if (key.StartsWith("Cmd"))
                    {
                        file.Commands.Add(value);
                    }
                }
            }
            file.CmdCount = int.Parse(cmdCount);
            return file;
        }
    }
}
