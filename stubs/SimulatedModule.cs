// Stand-in: one I/O module of the simulated backplane (see Backplane.cs). It answers DCON commands
// from its own state: its name, its address (00 at start) and its settings TT CC FF.
namespace LANNOTRA
{
    using System.Globalization;

    internal class SimulatedModule
    {
        private string name;
        private byte address = 0;
        private string settings = "000A00";

        public SimulatedModule(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The reply to command: "!AA" and the name for $AAM, "!NN" for %AANNTTCCFF (which stores
        /// them), "!AA" and TT CC FF for $AA2, "?AA" for any other command to this module, and null
        /// when the command is not addressed to it.
        /// </summary>
        public string Answer(string command)
        {
            string aa = this.address.ToString("X2");
            if ((command.Length < 3) || (string.Compare(command.Substring(1, 2), aa, true) != 0))
            {
                return null;
            }
            string body = command.Substring(3);
            byte newAddress;
            if ((command[0] == '$') && (body == "M"))
            {
                return "!" + aa + this.name;
            }
            if ((command[0] == '$') && (body == "2"))
            {
                return "!" + aa + this.settings;
            }
            if ((command[0] == '%') && (body.Length == 8) && byte.TryParse(body.Substring(0, 2), NumberStyles.HexNumber, null, out newAddress))
            {
                this.address = newAddress;
                this.settings = body.Substring(2);
                return "!" + newAddress.ToString("X2");
            }
            return "?" + aa;
        }
    }
}
