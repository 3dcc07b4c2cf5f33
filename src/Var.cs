namespace LANNOTRA
{
    /// <summary>
    /// Message texts that the dialog shows for configuration events of grades 2, 3 and 5.
    /// </summary>
    public class Var
    {
        public static string communicationConfigInfo = "The module's communication settings have changed. The dialog closes now.";
        public static string communicationConfigError = "The module's communication settings could not be changed.";
        public static string possibleInitConfigInfo = "The module may need its INIT* pin connected to change these settings.";
    }
}
