	/*
	 * Plugin entry point that opens the auto-configuration dialog modally and disposes it once it
	 * closes; any exception on the way is raised through EventCenter with the module ID in front
	 * of the text.
	 */
	namespace LANNOTRA 
	{
		using System;
        using System.Windows.Forms;
		public class Auto_Config_W32:IPlugin
		{
            public void Execute(CIO io ,bool ifOffline)
            {
                try
                {
                    frmAutoConfig AutoForm = new frmAutoConfig();
                    AutoForm.ShowDialog();
                    AutoForm.Dispose();
                }
                catch (Exception e)
                {
                    EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
                } 
            }
		}
	}
