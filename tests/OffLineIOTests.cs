/*
 * Drives OffLineIO.Config with INI files written to fresh temporary folders, checking the slot
 * status it returns, the command count, each command's status and what reaches the dialog or
 * doConfigEvent. The first test calls it inside the open dialog, so the slot row and event log
 * show the result. The theory calls it with no dialog and counts doConfigEvent raises through
 * OnConfigEvent, which is subscribed only around the call.
 */
namespace LANNOTRA.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using Xunit;

    public class OffLineIOTests
    {
        /// <summary>
        /// xUnit builds a new instance for each case, so the count starts at 0 every time.
        /// </summary>
        private int sent;

        /// <summary>
        /// Writes the lines, separated by '|', to a new INI file, unless they are null, and returns
        /// its folder.
        /// </summary>
        private static string WriteIni(string fileName, string lines)
        {
            // Ends in a separator because Config joins path and file name by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            if (lines != null)
            {
                File.WriteAllLines(dir + fileName, lines.Split('|'));
            }
            return dir;
        }

        private void OnConfigEvent(int grade, string title, string message)
        {
            this.sent++;
        }

        [Fact]
        public void ConfigSendsTheCommandsToTheSlotAndShowsTheResult()
        {
            // Check passes: the counts match and both commands start with a DCON sign. The module
            // at address 00 answers %0000080A00 with !00 and stores 080A00, then answers $002 with
            // !00080A00.
            string dir = WriteIni("87017.ini", "; restores slot 1|ModuleName=87017|CmdCount=2|Cmd1=%0000080A00|Cmd2=$002");
            short slotStatus = -1;
            short commandCount = 0;
            short[] cmdStatus = new short[128];
            string row = null;
            string[] log = null;
            DialogTests.RunDialog(delegate(Form form)
            {
                ((CheckBox)DialogTests.Find(form, "ckLogOption")).Checked = true;
                // The scanned name is passed so that Check's module comparison matches.
                slotStatus = OffLineIO.Config(1, DialogTests.Find(form, "ScanIO1").Text, dir, "87017.ini", 1, ref commandCount, ref cmdStatus);
                row = DialogTests.Find(form, "SlotStatus1").Text;
                ListBox.ObjectCollection items = ((ListBox)DialogTests.Find(form, "lstEvent")).Items;
                log = new string[items.Count];
                items.CopyTo(log, 0);
            });
            Assert.Equal(0, slotStatus);
            Assert.Equal(2, commandCount);
            Assert.Equal(new short[] { 0, 0 }, new short[] { cmdStatus[0], cmdStatus[1] });
            Assert.Equal("[00h] OK", row);
            Assert.Equal(new string[] { "%0000080A00==>!00", "$002==>!00080A00" }, log);
        }

        [Fact]
        public void LoadConfigOnAnEmptySlotWarnsAndOpensNoFile()
        {
            List<string> shown = new List<string>();
            string row = null;
            DialogTests.RunDialog(delegate(Form form)
            {
                Timer close = new Timer();
                close.Interval = 200;
                // Never stopped: while the click blocks, it closes every form other than the
                // dialog that opens, recording each caption.
                close.Tick += delegate
                {
                    Form top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (top != form)
                    {
                        shown.Add(top.Text);
                        top.Close();
                    }
                };
                close.Start();
                ((Button)DialogTests.Find(form, "Config3")).PerformClick();
                close.Dispose();
                row = DialogTests.Find(form, "SlotStatus3").Text;
            });
            Assert.Equal(new string[] { "Configure Error" }, shown.ToArray());
            Assert.Equal("-", row);
        }

        /// <summary>
        /// First row: $002 gets 0, $00X gets a ? reply and so 1, which stops the loop, and the last
        /// $002 stays 3, so two commands were sent. The other rows fail in Check (7, 10, 4) or in
        /// reading the missing file (5) and send nothing.
        /// </summary>
        [Theory]
        [InlineData("ModuleName=87017|CmdCount=3|Cmd1=$002|Cmd2=$00X|Cmd3=$002", 3, new short[] { 0, 1, 3 })]
        [InlineData("ModuleName=87024|CmdCount=1|Cmd1=$002", 7, new short[] { 3 })]
        [InlineData("ModuleName=87017|CmdCount=2|Cmd1=$002", 10, new short[] { 3 })]
        [InlineData("ModuleName=87017|CmdCount=1|Cmd1=002", 4, new short[] { 3 })]
        [InlineData(null, 5, new short[0])]
        public void ConfigStopsAtTheFirstFaultAndMarksTheRestNotExecuted(string lines, short expected, short[] expectedCmdStatus)
        {
            string dir = WriteIni("slot1.ini", lines);
            short commandCount = 0;
            short[] cmdStatus = new short[128];
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            short slotStatus = OffLineIO.Config(1, "87017", dir, "slot1.ini", 1, ref commandCount, ref cmdStatus);
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            Assert.Equal(expected, slotStatus);
            short[] actual = new short[commandCount];
            Array.Copy(cmdStatus, actual, commandCount);
            Assert.Equal(expectedCmdStatus, actual);
            // Each command sent raises doConfigEvent once, and only the commands left at 3 were
            // not sent.
            Assert.Equal(expectedCmdStatus.Length - Array.FindAll(expectedCmdStatus, delegate(short s) { return s == 3; }).Length, this.sent);
        }
    }
}
