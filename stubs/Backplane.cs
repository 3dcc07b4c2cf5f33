// Stand-in: the simulated backplane behind the stand-ins for the device libraries (IOAPI, Platform
// and Utility). No machine here has the controller's serial port and backplane, so they are read
// from a text file: backplane.ini beside the program, or the file that BACKPLANE_INI names.
namespace LANNOTRA
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class Backplane
    {
        public static int platform;
        public static int slotCount;
        public static byte selectedSlot;
        public static List<short> openPorts = new List<short>();
        public static Dictionary<int, SimulatedModule> modules = new Dictionary<int, SimulatedModule>();

        static Backplane()
        {
            string file = Environment.GetEnvironmentVariable("BACKPLANE_INI");
            if (string.IsNullOrEmpty(file))
            {
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backplane.ini");
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string[] pair = line.Split('=');
                if (line.StartsWith(";") || (pair.Length != 2))
                {
                    continue;
                }
                string key = pair[0].Trim();
                if (key == "Platform")
                {
                    platform = int.Parse(pair[1]);
                }
                else if (key == "SlotCount")
                {
                    slotCount = int.Parse(pair[1]);
                }
                else if (key.StartsWith("Slot"))
                {
                    modules[int.Parse(key.Substring(4))] = new SimulatedModule(pair[1].Trim());
                }
            }
        }
    }
}
