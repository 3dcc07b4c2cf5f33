// WinForms under Mono draws text through libraries that are not thread-safe.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LANNOTRA.Tests
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Opens the dialog as the host does, through IPlugin.Execute, and works it from a timer.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// The work a test does in the open dialog; it runs on the dialog's UI thread, inside the
        /// dialog's message loop.
        /// </summary>
        public delegate void DialogAction(Form form);

        /// <summary>
        /// Registry key under the current user whose Path value the folder dialog's OK sets;
        /// KeptIniFolderShowsAndIsUsedAtTheNextStart writes it and afterwards puts back what was
        /// there.
        /// </summary>
        private const string keyPath = @"SOFTWARE\Apps\Dcon_Utility";

        /// <summary>
        /// Searches child controls at every depth and takes the first match, so a name that no
        /// control has throws IndexOutOfRangeException rather than returning null.
        /// </summary>
        internal static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Runs action in the open dialog, then clicks Exit. Execute returns when the dialog closes.
        /// </summary>
        internal static void RunDialog(DialogAction action)
        {
            // An exception from the action is held so that Exit is still clicked and Execute
            // returns; it is rethrown afterwards, with the original as its inner exception.
            Exception failure = null;
            // A WinForms timer ticks on the thread running the message loop, so this tick fires
            // inside the modal loop of the dialog that Execute opens, 200 ms after it starts.
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // Stopped first, so the action runs once even when it opens message boxes whose
                // loops would let the timer tick again.
                timer.Stop();
                Form form = Application.OpenForms["frmAutoConfig"];
                try
                {
                    // As when a window manager brings the dialog to the front; Xvfb alone has none.
                    typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
                    action(form);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                ((Button)Find(form, "btnExit")).PerformClick();
            };
            timer.Start();
            // The same call as the example host: an I-87K module, with ifOffline false.
            CIO io = new CIO();
            io.module.ID = "I-87K";
            IPlugin plugin = new Auto_Config_W32();
            plugin.Execute(io, false);
            timer.Dispose();
            if (failure != null)
            {
                throw new Exception("In the dialog: " + failure.Message, failure);
            }
        }

        [Fact]
        public void StartScansSlotsListsVersionsAndExitUnhooks()
        {
            // Eight entries so that the index equals the slot number; index 0 stays null.
            string[] scanned = new string[8];
            ListBox about = null;
            RunDialog(delegate(Form form)
            {
                for (int slot = 1; slot <= 7; slot++)
                {
                    scanned[slot] = Find(form, "ScanIO" + slot).Text;
                }
                about = (ListBox)Find(form, "lstAbout");
                Assert.Equal(4, about.Items.Count);
                Assert.StartsWith("Auto_Config_W32.dll Version :", about.Items[0].ToString());
                Assert.StartsWith("CommuIO.dll Version :", about.Items[1].ToString());
            });
            // Expects modules in slots 1, 2 and 5 and Empty in the other slots, as the backplane
            // file used by these tests lists them.
            Assert.Equal(new string[] { null, "87017", "87024", "Empty", "Empty", "87057", "Empty", "Empty" }, scanned);
            foreach (string name in new string[] { "AutoConfigEvent", "doConfigEvent", "ExceptionEvent" })
            {
                // Each event keeps its handlers in a private static field of the same name, so a
                // null field shows that no handler is left after Exit.
                Assert.Null(typeof(EventCenter).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            }
        }
    
        [Fact]
        public void RaisedErrorShowsInAMessageBoxWhileTheDialogIsActive()
        {
            string caption = null;
            RunDialog(delegate(Form form)
            {
                Timer close = new Timer();
                close.Interval = 200;
                close.Tick += delegate
                {
                    close.Stop();
                    // Raise blocks while the box is shown, so this second timer closes the last
                    // open form, taken as the box, and keeps its caption.
                    Form box = Application.OpenForms[Application.OpenForms.Count - 1];
                    caption = box.Text;
                    box.Close();
                };
                close.Start();
                EventCenter.Raise("Slot 3", "Read failed");
                close.Dispose();
            });
            Assert.Equal("Read failed", caption);
        }

        [Fact]
        public void SaveAppendsTheEventLogUnderLogAndClearEmptiesIt()
        {
            // The saved log is named by the date alone; the file is deleted first, so the two
            // saves must leave exactly two copies of the list.
            string file = FileUtil.GetAppPath() + "Log" + Path.DirectorySeparatorChar + DateTime.Now.ToString("yyyyMMdd") + ".log";
            File.Delete(file);
            string status = null;
            int left = -1;
            RunDialog(delegate(Form form)
            {
                ((TabControl)Find(form, "tabAutoConfig")).SelectedIndex = 1;
                ListBox log = (ListBox)Find(form, "lstEvent");
                log.Items.Add("first");
                log.Items.Add("second");
                ((Button)Find(form, "btnSaveEvent")).PerformClick();
                ((Button)Find(form, "btnSaveEvent")).PerformClick();
                status = Find(form, "statusBar").Text;
                ((Button)Find(form, "btnClear")).PerformClick();
                left = log.Items.Count;
            });
            Assert.Equal(new string[] { "first", "second", "first", "second" }, File.ReadAllLines(file));
            Assert.Equal("Save Event Log OK", status);
            Assert.Equal(0, left);
        }

        private static void KeepAutoConfigPath()
        {
            // Runs in the new domain, where Document's static initializer has read autoConfigPath
            // from the settings file again, and hands the value back through domain data.
            AppDomain.CurrentDomain.SetData("autoConfigPath", Document.autoConfigPath);
        }

        [Fact]
        public void KeptIniFolderShowsAndIsUsedAtTheNextStart()
        {
            string dir = Path.GetTempPath();
            // Whether the key and its Path value existed is noted, so that finally can put the
            // registry back as it was.
            bool existed = Registry.CurrentUser.OpenSubKey(keyPath) != null;
            RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath);
            object before = key.GetValue("Path");
            string shown = null;
            string kept = null;
            try
            {
                // What the folder dialog's OK does.
                key.SetValue("Path", dir);
                Document.SetAutoConfigPath(dir);
                RunDialog(delegate(Form form)
                {
                    shown = Find(form, "statusBar").Text;
                });
                // A new AppDomain gets its own copies of static fields, so it acts as the
                // plug-in's next start.
                AppDomain next = AppDomain.CreateDomain("next start", null, AppDomain.CurrentDomain.SetupInformation);
                next.DoCallBack(new CrossAppDomainDelegate(KeepAutoConfigPath));
                kept = (string)next.GetData("autoConfigPath");
                AppDomain.Unload(next);
            }
            finally
            {
                if (!existed)
                {
                    Registry.CurrentUser.DeleteSubKeyTree(keyPath);
                }
                else if (before == null)
                {
                    key.DeleteValue("Path");
                }
                else
                {
                    key.SetValue("Path", before);
                }
                // The settings file is removed so that other tests start with no kept folder.
                File.Delete(FileUtil.GetAppPath() + "autoConfigPath.txt");
            }
            Assert.Equal(dir, shown);
            Assert.Equal(dir, kept);
        }
    }
}
