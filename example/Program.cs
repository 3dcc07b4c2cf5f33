// An example host: it does the part of the program that loads this plug-in, and no more.
namespace LANNOTRA
{
    using System;

    public class Program
    {
        [STAThread]
        public static void Main()
        {
            CIO io = new CIO();
            io.module.ID = "I-87K";
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnException);
            IPlugin plugin = new Auto_Config_W32();
            plugin.Execute(io, false);
        }

        private static void OnException(string exceptionSource, string msg)
        {
            Console.WriteLine(exceptionSource + ": " + msg);
        }
    }
}
