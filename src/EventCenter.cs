namespace LANNOTRA
{
    /// <summary>
    /// Events that the plug-in's parts raise and the dialog handles.
    /// </summary>
    public class EventCenter
    {
        public delegate void AutoConfigEventHandler(short slot, AutoConfigStruct configStruct);
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void ExceptionHandler(string exceptionSource, string msg);

        /// <summary>
        /// A slot has been configured.
        /// </summary>
        public static event AutoConfigEventHandler AutoConfigEvent;
        /// <summary>
        /// A configuration step to report. grade 0 is a command sent, with its reply as message.
        /// </summary>
        public static event ConfigEventHandler doConfigEvent;
        public static event ExceptionHandler ExceptionEvent;

        public static void Raise(string exceptionSource, string msg)
        {
            ExceptionHandler handler = ExceptionEvent;
            if (handler != null)
            {
                handler(exceptionSource, msg);
            }
        }

        public static void Raise(int grade, string title, string message)
        {
            ConfigEventHandler handler = doConfigEvent;
            if (handler != null)
            {
                handler(grade, title, message);
            }
        }

        public static void Raise(short slot, AutoConfigStruct configStruct)
        {
            AutoConfigEventHandler handler = AutoConfigEvent;
            if (handler != null)
            {
                handler(slot, configStruct);
            }
        }
    }
}
