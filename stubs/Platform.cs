// Stand-in for Platform.dll, the library that reads and switches the controller's backplane. It
// uses the simulated backplane (see Backplane.cs).
namespace LANNOTRA
{
    public class Platform
    {
        public static int GetSlotCount()
        {
            return Backplane.slotCount;
        }

        /// <summary>
        /// Selects the slot whose module receives the commands sent next.
        /// </summary>
        public static void ChangeToSlot(byte slot)
        {
            Backplane.selectedSlot = slot;
        }

        public static string GetVersion()
        {
            return "1.0 (stand-in)";
        }
    }
}
