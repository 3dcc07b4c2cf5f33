/*
 * Modal dialog that scans the backplane slots for modules and lets the user load an INI
 * configuration file into a chosen slot. The constructor picks the serial port and first slot
 * number from Utility.OSPlatform, subscribes to three static EventCenter events and builds one row
 * of controls per slot. The Load handler then opens the port, asks each slot for its module name
 * and fills in the scanned labels. A row's button passes the scanned name, slot and chosen file to
 * OffLineIO.Config and shows the returned slot and per-command status codes as text. The event
 * handlers only act while the activated flag is set, and FormClosed removes the subscriptions
 * again.
 */
namespace LANNOTRA
{
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    public class frmAutoConfig : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Static, so one value serves every instance. It is passed as the file name to
        /// Document.TLog, LoadConfigComments and LoadAutoConfigCmd.
        /// </summary>
        private static string configFile = string.Empty;
        private Label lbScaned;
        private Label lbConfigStatus;
        private Label lbSlot;
        private OpenFileDialog opDlg;
        private CheckBox ckLogOption;
        private Label lbConfigIO;
        private TabPage tbAbout;
        private ListBox lstAbout;
        private ListBox lstEvent;
        private Button btnSaveEvent;
        private TabPage tbEvent;
        private Button btnClear;
        private SaveFileDialog svDlg;
        private Button btnSetIniPath;
        private TabControl tabAutoConfig;
        private TabPage tbAutoConfig;
        private Button btnCancel;
        private Button btnOK;
        private ListBox lstComment;
        private StatusBar statusBar;
        private Button btnExit;
        private FolderBrowserDialog foldDlg;
        private string pathString;
        /// <summary>
        /// Subkey under the current-user registry root whose Path value holds the INI folder. The
        /// Load handler reads it and SelectFolder writes it.
        /// </summary>
        string keyPathString = @"SOFTWARE\Apps\Dcon_Utility";
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        private RegistryKey programKey;
        /// <summary>
        /// Set in the Load handler. SelectFolder creates the subkey under it, so it relies on Load
        /// having run first.
        /// </summary>
        private RegistryKey userKey;
        /// <summary>
        /// Folder part of the last chosen INI file, with a trailing backslash, handed to
        /// OffLineIO.Config.
        /// </summary>
        private string savePath = string.Empty;
        /// <summary>
        /// Text for slot status codes 0 to 11, indexed directly by the code that OffLineIO.Config
        /// returns or that AutoConfigStruct.SlotStatus carries. Entries 12 to 19 stay null.
        /// </summary>
        private static string[] SlotStatusStr = new string[20];
        /// <summary>
        /// Text for the per-command status codes 0 to 5 that OffLineIO.Config writes into its
        /// status array.
        /// </summary>
        private static string[] CmdStatusStr = new string[6];
        private int slotCount;
        /// <summary>
        /// Set by Activated and cleared by FormClosing and Exit. The three EventCenter handlers do
        /// nothing while it is false, so no message box or list update runs once closing has begun.
        /// </summary>
        private bool activated = false;
        private short[] slotConfigStatus;
        /// <summary>
        /// The per-slot control arrays are indexed by the slot number itself, not the row number,
        /// so with slotBase 1 entry 0 stays null.
        /// </summary>
        private Button[] btnConfigID;
        private Label[] lbSlotIndex;
        private Label[] lbSlotStatus;
        private Label[] lbScanIO;
        /// <summary>
        /// Port passed to IOAPI, and the first slot number. Both are 0 when OSPlatform is 1, both
        /// are 1 when it is 2 or 3, and both keep their default 0 for any other value.
        /// </summary>
        private short usePort;
        private byte slotBase;

        public frmAutoConfig()
        {
            // The static tables are refilled on every construction. The index equals the status
            // code, so code 3 shows "Configuration failed".
            SlotStatusStr[0] = "OK";
            SlotStatusStr[1] = "Module scanned in empty slot";
            SlotStatusStr[2] = "Commands not compiable";
            SlotStatusStr[3] = "Configuration failed";
            SlotStatusStr[4] = "Configuration command wrong format";
            SlotStatusStr[5] = "Read configuration failed";
            SlotStatusStr[6] = "Can not find module";
            SlotStatusStr[7] = "Incorrect module name";
            SlotStatusStr[8] = "Internal INIT* pin failed";
            SlotStatusStr[9] = "Module address over 255 (FFh)";
            SlotStatusStr[10] = "Command count different";
            SlotStatusStr[11] = "Set response delay time failed";
            CmdStatusStr[0] = "OK";
            CmdStatusStr[1] = "Failed";
            CmdStatusStr[2] = "No response";
            CmdStatusStr[3] = "Not executed";
            CmdStatusStr[4] = "Not supported";
            CmdStatusStr[5] = "Checksum error";
            if (Utility.OSPlatform == 1)
            {
                this.usePort = 0;
                this.slotBase = 0;
            }
            else if (Utility.OSPlatform == 2)
            {
                this.usePort = 1;
                this.slotBase = 1;
            }
            else if (Utility.OSPlatform == 3)
            {
                this.usePort = 1;
                this.slotBase = 1;
            }
            // The handlers test activated, which stays false until the form is first activated, so
            // events raised before then are ignored. These static events keep a reference to the
            // form until FormClosed detaches them.
            EventCenter.AutoConfigEvent += new EventCenter.AutoConfigEventHandler(this.OnAutoConfigResult);
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            // Must run before InitUI, which adds the rows to the first tab page and sizes
            // lstComment from btnSetIniPath.
            this.InitializeComponent();
            // InitUI replaces this value with 7 when it sizes the arrays.
            this.slotCount = Platform.GetSlotCount();
            this.InitUI();
        }

        /// <summary>
        /// Shows exceptionSource as the message text and msg as the caption, and only while the
        /// form is active.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (this.activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        private void frmAutoConfig_Load(object sender, EventArgs e)
        {
            // Kept so SelectFolder can later create the subkey under the same root.
            this.userKey = Registry.CurrentUser;
            this.programKey = this.userKey.OpenSubKey(this.keyPathString);
            if (this.programKey != null)
            {
                // Shows the saved INI folder in the status bar. A key without a Path value yields
                // null.
                this.statusBar.Text = (string)this.programKey.GetValue("Path");
                this.programKey.Close();
            }
            else
            {
                this.statusBar.Text = "Do not have value";
            }
            // Scan only runs when the open returns 0: 115200 baud, 8 data bits, parity 0 and 1 stop
            // bit.
            if (IOAPI.uart_Open(this.usePort, 115200, 8, 0, 1) == 0)
            {
                // The bound calls Platform.GetSlotCount again instead of using slotCount. For
                // example, with slotBase 1 and a count of 7, slots 1 through 7 are queried.
                for (byte slotNo = this.slotBase; slotNo < (Platform.GetSlotCount() + this.slotBase); slotNo++)
                {
                    try
                    {
                        short cmdStatus = 0;
                        string scanName = string.Empty;
                        short pos = 0;
                        // Each slot gets a fresh command and CIO with the same fixed line
                        // settings, address 0, one retry and a 100 timeout. Only slotLocate
                        // changes from slot to slot.
                        CmdDebug cSend = new CmdDebug("GetModuleName");
                        CIO io = new CIO();
                        io.useBaudrate = 10;
                        io.useDataBit = 8;
                        io.useParity = 0;
                        io.useStopBit = 1;
                        io.netAddress = 0;
                        io.retry = 1;
                        io.useTimeout = 100;
                        io.slotLocate = slotNo;
                        cSend.cmdType = 100;
                        io.usePort = this.usePort;
                        // Selects slotNo through Platform before the command is sent, since the
                        // CIO address stays 0 for every slot.
                        Platform.ChangeToSlot(slotNo);
                        // scanName receives the reply text, and a ret of 0 marks success.
                        short ret = IOAPI.doDCONCmd(io, cSend, ref cmdStatus, "$00M", ref scanName, ref pos);
                        if (ret == 0)
                        {
                            // Drops the first three characters of the reply. A shorter reply
                            // throws here and the catch reopens the port for the next slots. A
                            // nonzero ret leaves the label at "Empty".
                            this.lbScanIO[slotNo].Text = scanName.Substring(3);
                        }
                    }
                    catch (Exception)
                    {
                        // Resets the port after a failed query so that the remaining slots are
                        // queried on a freshly opened port.
                        IOAPI.uart_Close(this.usePort);
                        IOAPI.uart_Open(this.usePort, 115200, 8, 0, 1);
                    }
                }
            }
            // Runs whether or not the open succeeded.
            IOAPI.uart_Close(this.usePort);
            this.LoadVer();
            this.tabAutoConfig.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds this assembly's name and version to the About tab, plus the versions reported by
        /// IOAPI, Platform and Utility. It is called once per Load, giving four lines.
        /// </summary>
        private void LoadVer()
        {
            AssemblyName assemblyName = Assembly.GetExecutingAssembly().GetName();
            this.assemName = assemblyName.Name;
            this.assemVer = assemblyName.Version.ToString();
            this.lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            this.lstAbout.Items.Add("CommuIO.dll Version :" + IOAPI.GetVersion().ToString());
            this.lstAbout.Items.Add("Platform.dll Version :" + Platform.GetVersion().ToString());
            this.lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion().ToString());
        }

        /// <summary>
        /// Routes an event by grade. Grades 0 and 4 go to the status bar, and grade 0 also goes to
        /// the log when Log All Commands is ticked. Grade 1 shows a box and logs. Grade 2 may log,
        /// then shows Var.communicationConfigInfo and closes the form. Grade 3 logs and shows the
        /// error text. Grade 5 shows the init text and logs. Any other grade only pumps messages.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (this.activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (this.ckLogOption.Checked && (grade == 0))
                        {
                            this.lstEvent.Items.Add((title + "==>") + message);
                        }
                        this.statusBar.Text = (title + "==>") + message;
                        break;

                    case 1:
                        MessageBox.Show(message, title);
                        this.lstEvent.Items.Add((title + "==>") + message);
                        break;

                    case 2:
                        if (this.ckLogOption.Checked)
                        {
                            this.lstEvent.Items.Add((title + "==>") + message);
                        }
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        // Close raises FormClosing, which clears activated, so later events are
                        // ignored.
                        this.Close();
                        break;

                    case 3:
                        this.lstEvent.Items.Add((title + "==>") + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;

                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        this.lstEvent.Items.Add((title + "==>") + message);
                        break;
                }
                // Processes pending window messages so the list and status bar repaint between
                // events.
                Application.DoEvents();
            }
        }

        private void InitUI()
        {
            // Rows are 25 high and 35 apart, starting at y 40. For example, slot 3 with slotBase 1
            // sits at 40 + 2 * 35 = 110.
            int height = 25;
            int hStep = 35;
            // The arrays get slotCount + 1 = 8 entries so that slot numbers 0 through 7 can index
            // them directly.
            this.slotCount = 7;
            this.slotConfigStatus = new short[this.slotCount + 1];
            this.btnConfigID = new Button[this.slotCount + 1];
            this.lbSlotIndex = new Label[this.slotCount + 1];
            this.lbSlotStatus = new Label[this.slotCount + 1];
            this.lbScanIO = new Label[this.slotCount + 1];
            for (int i = this.slotBase; i < (Platform.GetSlotCount() + this.slotBase); i++)
            {
                this.btnConfigID[i] = new Button();
                this.btnConfigID[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.btnConfigID[i].Width = 100;
                this.btnConfigID[i].Height = height;
                // Tag carries the slot number, which LoadConfigHandle parses back to find the row.
                this.btnConfigID[i].Tag = i;
                this.btnConfigID[i].Text = "Load Config.";
                this.btnConfigID[i].Name = "Config" + i.ToString();
                // The columns at x 10, 130, 190 and 500 sit under the Restore I/O, Slot,
                // Configured Status and Scaned I/O headers.
                this.btnConfigID[i].Location = new Point(10, 40 + ((i - this.slotBase) * hStep));
                this.btnConfigID[i].Click += new EventHandler(this.LoadConfigHandle);
                this.tabAutoConfig.TabPages[0].Controls.Add(this.btnConfigID[i]);
                this.lbSlotIndex[i] = new Label();
                this.lbSlotIndex[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbSlotIndex[i].Width = 55;
                this.lbSlotIndex[i].Height = height;
                this.lbSlotIndex[i].Name = "SlotIndex" + i.ToString();
                this.lbSlotIndex[i].Text = "Slot:" + i.ToString();
                this.lbSlotIndex[i].Location = new Point(130, 40 + ((i - this.slotBase) * hStep));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbSlotIndex[i]);
                this.lbSlotStatus[i] = new Label();
                this.lbSlotStatus[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbSlotStatus[i].Width = 280;
                this.lbSlotStatus[i].Height = height;
                this.lbSlotStatus[i].TextAlign = ContentAlignment.TopCenter;
                this.lbSlotStatus[i].Name = "SlotStatus" + i.ToString();
                this.lbSlotStatus[i].Text = "-";
                this.lbSlotStatus[i].BackColor = Color.White;
                this.lbSlotStatus[i].Location = new Point(190, 40 + ((i - this.slotBase) * hStep));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbSlotStatus[i]);
                this.lbScanIO[i] = new Label();
                this.lbScanIO[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbScanIO[i].Width = 80;
                this.lbScanIO[i].Height = height;
                this.lbScanIO[i].BackColor = Color.Aqua;
                this.lbScanIO[i].Name = "ScanIO" + i.ToString();
                // "Empty" marks a slot where no module answered. LoadConfigHandle refuses any row
                // still showing it.
                this.lbScanIO[i].Text = "Empty";
                this.lbScanIO[i].ForeColor = Color.Black;
                this.lbScanIO[i].BackColor = Color.White;
                this.lbScanIO[i].Location = new Point(500, 40 + ((i - this.slotBase) * hStep));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbScanIO[i]);
            }
            // Keeps the comment list above the INI path button: 0x155 (341) - 30 = 311.
            this.lstComment.Height = this.btnSetIniPath.Top - 30;
        }

        /// <summary>
        /// Runs the folder dialog on its own STA background thread, which the shell dialog needs,
        /// so the click handler returns at once.
        /// </summary>
        private void btnSetIniPath_Click(object sender, EventArgs e)
        {
            Thread thSel = new Thread(new ThreadStart(this.SelectFolder));
            thSel.IsBackground = true;
            thSel.SetApartmentState(ApartmentState.STA);
            thSel.Start();
        }

        /// <summary>
        /// Stores the chosen folder with a trailing backslash in Document and in the registry Path
        /// value, which the Load handler shows on the next open. An empty selection stores a lone
        /// backslash, which the file pickers treat as unset. Exceptions are only written to the
        /// console.
        /// </summary>
        private void SelectFolder()
        {
            try
            {
                this.foldDlg = new FolderBrowserDialog();
                this.foldDlg.SelectedPath = Document.autoConfigPath;
                if (this.foldDlg.ShowDialog() == DialogResult.OK)
                {
                    if (this.foldDlg.SelectedPath == "")
                    {
                        Document.autoConfigPath = @"\";
                    }
                    else
                    {
                        Document.autoConfigPath = this.foldDlg.SelectedPath + @"\";
                    }
                    Document.SetAutoConfigPath(Document.autoConfigPath);
                    // CreateSubKey opens the key for writing and creates it if it is missing.
                    // userKey comes from the Load handler.
                    this.programKey = this.userKey.CreateSubKey(this.keyPathString);
                    this.programKey.SetValue("Path", Document.autoConfigPath);
                    this.programKey.Close();
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        private void LoadConfigHandle(object sender, EventArgs e)
        {
            // The slot number comes from the Tag set in InitUI.
            short slotNo = short.Parse(((Button)sender).Tag.ToString());
            short slotStatus = 0;
            short commandCount = 0;
            // OffLineIO.Config fills this array with one status code per command, with room for
            // 128.
            short[] cmdStatus = new short[128];
            string scanedModuleName = this.lbScanIO[slotNo].Text;
            // A missing name, one shorter than three characters, or "Empty" means the scan found
            // no module in this slot.
            if ((scanedModuleName == null) || (scanedModuleName.Length < 3) || (scanedModuleName == "Empty"))
            {
                MessageBox.Show("No Module At Slot " + slotNo.ToString(), "Configure Error");
                return;
            }
            this.opDlg = new OpenFileDialog();
            this.opDlg.Filter = "INI Files (*.ini)|*.INI";
            // An unset folder or the lone backslash falls back to auto_Config under the
            // application path. The folder is created first so the dialog can open there.
            if ((Document.autoConfigPath == string.Empty) || (Document.autoConfigPath == @"\"))
            {
                this.opDlg.InitialDirectory = FileUtil.GetAppPath() + @"auto_Config\";
            }
            else
            {
                this.opDlg.InitialDirectory = Document.autoConfigPath;
            }
            string Dir = this.opDlg.InitialDirectory;
            FileUtil.MKDir(Dir);
            if (this.opDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Splits the full path on backslashes and rebuilds the folder with a trailing
                    // backslash. For example, C:\cfg\a.ini gives Dir C:\cfg\ and fName a.ini.
                    string[] pathParts = this.opDlg.FileName.Split(new char[] { '\\' });
                    string fName = pathParts[pathParts.Length - 1];
                    Dir = string.Empty;
                    for (int i = 0; i < (pathParts.Length - 1); i++)
                    {
                        Dir = Dir + pathParts[i] + @"\";
                    }
                    this.savePath = Dir;
                    this.lstEvent.Items.Add(Dir + fName);
                    // Passes mode 1, the scanned name, the folder, the file and the slot. The call
                    // fills commandCount and cmdStatus and returns the slot status code.
                    slotStatus = OffLineIO.Config(1, scanedModuleName, this.savePath, fName, (byte)slotNo, ref commandCount, ref cmdStatus);
                    this.lstEvent.Items.Add("slotStatus " + slotStatus + "  " + commandCount);
                    // The code indexes SlotStatusStr directly. Codes 12 to 19 give null text, and
                    // codes outside 0 to 19 throw into the catch below.
                    this.lbSlotStatus[slotNo].Text = SlotStatusStr[slotStatus];
                    // Drops the lines just logged, leaving one line per command. For example,
                    // command 0 with status 2 reads CmdStatus[0][2] = No response.
                    this.lstEvent.Items.Clear();
                    for (int i = 0; i < commandCount; i++)
                    {
                        this.lstEvent.Items.Add(string.Format("CmdStatus[{0}][{1}] = {2}", i, cmdStatus[i], CmdStatusStr[cmdStatus[i]]));
                    }
                }
                catch (Exception exc)
                {
                    this.lstEvent.Items.Add("exception " + exc);
                    Console.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Same picker and path split as LoadConfigHandle, but it only records savePath and logs
        /// the full path. Nothing is configured.
        /// </summary>
        private void SelConfigFile()
        {
            OpenFileDialog opDlg = new OpenFileDialog();
            opDlg.Filter = "INI Files (*.ini)|*.INI";
            if ((Document.autoConfigPath == string.Empty) || (Document.autoConfigPath == @"\"))
            {
                opDlg.InitialDirectory = FileUtil.GetAppPath() + @"auto_Config\";
            }
            else
            {
                opDlg.InitialDirectory = Document.autoConfigPath;
            }
            string Dir = opDlg.InitialDirectory;
            FileUtil.MKDir(Dir);
            if (opDlg.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string[] pathParts = opDlg.FileName.Split(new char[] { '\\' });
                    string fName = pathParts[pathParts.Length - 1];
                    Dir = string.Empty;
                    for (int i = 0; i < (pathParts.Length - 1); i++)
                    {
                        Dir = Dir + pathParts[i] + @"\";
                    }
                    this.savePath = Dir;
                    this.lstEvent.Items.Add(Dir + fName);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Updates one slot's row from an AutoConfigStruct. The button shows the configuration ID
        /// only when the struct has commands, and the status appears as two-digit hex plus text, so
        /// 3 gives "[03h] Configuration failed". Unlike the other handlers it does not test
        /// activated. A slot with no row throws, and the catch only writes to the console.
        /// </summary>
        private void OnAutoConfigResult(short slot, AutoConfigStruct configStruct)
        {
            try
            {
                if (configStruct != null)
                {
                    this.lbScanIO[slot].Text = configStruct.ScanedID;
                    if (configStruct.ConfigCmd.Count > 0)
                    {
                        this.btnConfigID[slot].Text = configStruct.ConfigID;
                    }
                    this.lbSlotStatus[slot].Text = string.Format("[{0:X2}h] {1}", configStruct.SlotStatus, SlotStatusStr[configStruct.SlotStatus]);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("exception 444" + exception.Message);
            }
        }

        /// <summary>
        /// Writes each log line in order through Document.TLog under configFile. The status text
        /// appears only after every line has been written.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.lstEvent.Items.Count; i++)
                {
                    Document.TLog(configFile, this.lstEvent.Items[i].ToString());
                }
                this.statusBar.Text = "Save Event Log OK";
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.lstEvent.Items.Clear();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Cleared before Close so that events arriving during shutdown are ignored.
            this.activated = false;
            this.Close();
        }

        private void frmAutoConfig_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing new delegates with the same target and method detaches the handlers added
            // in the constructor, so the static events stop reaching this closed form.
            EventCenter.AutoConfigEvent -= new EventCenter.AutoConfigEventHandler(this.OnAutoConfigResult);
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
        }

        private void frmAutoConfig_Activated(object sender, EventArgs e)
        {
            this.activated = true;
        }

        private void frmAutoConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.activated = false;
        }

        /// <summary>
        /// Passing true shows the comment list with OK and Cancel and hides the slot headers and
        /// INI path button, and false reverses that. The list is rebound from
        /// Document.LoadConfigComments on either call.
        /// </summary>
        private void ShowComment(bool s)
        {
            this.lstComment.DataSource = Document.LoadConfigComments(configFile);
            this.btnOK.Visible = s;
            this.btnCancel.Visible = s;
            this.lstComment.Visible = s;
            this.btnSetIniPath.Visible = !s;
            this.lbConfigIO.Visible = !s;
            this.lbSlot.Visible = !s;
            this.lbConfigStatus.Visible = !s;
            this.lbScaned.Visible = !s;
        }

        /// <summary>
        /// Returns to the slot view, waits 20 ms, then loads the commands from configFile. A false
        /// result shows an error naming the file.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.ShowComment(false);
            Thread.Sleep(20);
            if (!Document.LoadAutoConfigCmd(configFile))
            {
                MessageBox.Show("Can not find " + configFile, "Error");
            }
        }

        /// <summary>
        /// Returns to the slot view without loading any commands.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ShowComment(false);
        }

        /// <summary>
        /// Builds the three tabs (slot view, event log and about) with the Exit and INI path
        /// buttons below them and the status bar. It also wires Load, Activated, FormClosing and
        /// FormClosed. The per-slot rows are added later by InitUI.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmAutoConfig));
            this.lbScaned = new Label();
            this.lbConfigStatus = new Label();
            this.lbSlot = new Label();
            this.opDlg = new OpenFileDialog();
            this.ckLogOption = new CheckBox();
            this.lbConfigIO = new Label();
            this.tbAbout = new TabPage();
            this.lstAbout = new ListBox();
            this.lstEvent = new ListBox();
            this.btnSaveEvent = new Button();
            this.tbEvent = new TabPage();
            this.btnClear = new Button();
            this.svDlg = new SaveFileDialog();
            this.btnSetIniPath = new Button();
            this.tabAutoConfig = new TabControl();
            this.tbAutoConfig = new TabPage();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lstComment = new ListBox();
            this.statusBar = new StatusBar();
            this.btnExit = new Button();
            this.foldDlg = new FolderBrowserDialog();
            this.tbAbout.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tabAutoConfig.SuspendLayout();
            this.tbAutoConfig.SuspendLayout();
            base.SuspendLayout();
            this.lbScaned.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbScaned.Location = new Point(0x1ec, 10);
            this.lbScaned.Name = "lbScaned";
            this.lbScaned.Size = new Size(0x69, 0x15);
            this.lbScaned.TabIndex = 0;
            this.lbScaned.Text = "Scaned I/O";
            this.lbConfigStatus.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbConfigStatus.Location = new Point(0xce, 10);
            this.lbConfigStatus.Name = "lbConfigStatus";
            this.lbConfigStatus.Size = new Size(0xe4, 0x15);
            this.lbConfigStatus.TabIndex = 1;
            this.lbConfigStatus.Text = " Configured Status";
            this.lbConfigStatus.TextAlign = ContentAlignment.TopCenter;
            this.lbSlot.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbSlot.Location = new Point(0x93, 10);
            this.lbSlot.Name = "lbSlot";
            this.lbSlot.Size = new Size(0x2c, 0x15);
            this.lbSlot.TabIndex = 2;
            this.lbSlot.Text = "Slot";
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            this.ckLogOption.Font = new Font("Tahoma", 12f);
            this.ckLogOption.Location = new Point(0xea, 270);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new Size(0xa5, 0x1f);
            this.ckLogOption.TabIndex = 0x74;
            this.ckLogOption.Text = "Log All Commands";
            this.lbConfigIO.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbConfigIO.Location = new Point(7, 10);
            this.lbConfigIO.Name = "lbConfigIO";
            this.lbConfigIO.Size = new Size(0x74, 0x15);
            this.lbConfigIO.TabIndex = 3;
            this.lbConfigIO.Text = "Restore I/O";
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new Point(4, 0x16);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new Size(0x263, 0x133);
            this.tbAbout.TabIndex = 2;
            this.tbAbout.Text = "About";
            this.lstAbout.ItemHeight = 12;
            this.lstAbout.Location = new Point(3, 0x0f);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new Size(0x25d, 0x10c);
            this.lstAbout.TabIndex = 1;
            this.lstEvent.ItemHeight = 12;
            this.lstEvent.Location = new Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new Size(0x25d, 0xe8);
            this.lstEvent.TabIndex = 0x72;
            this.btnSaveEvent.Font = new Font("Tahoma", 12f);
            this.btnSaveEvent.Location = new Point(3, 270);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new Size(180, 0x1f);
            this.btnSaveEvent.TabIndex = 0x73;
            this.btnSaveEvent.Text = "Save To path\\Log\\";
            this.btnSaveEvent.Click += new EventHandler(this.btnSaveEvent_Click);
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new Point(4, 0x16);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new Size(0x263, 0x133);
            this.tbEvent.TabIndex = 1;
            this.tbEvent.Text = "Event Log";
            this.btnClear.Font = new Font("Tahoma", 12f);
            this.btnClear.Location = new Point(0x1bd, 270);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(0x66, 0x1f);
            this.btnClear.TabIndex = 0x71;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.svDlg.FileName = "Cmd_Config";
            this.svDlg.Filter = "*.txt | *.csv";
            this.btnSetIniPath.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnSetIniPath.Location = new Point(0x81, 0x155);
            this.btnSetIniPath.Name = "btnSetIniPath";
            this.btnSetIniPath.Size = new Size(0x125, 0x22);
            this.btnSetIniPath.TabIndex = 0x29;
            this.btnSetIniPath.Text = "Set Auto Configuration INI Path";
            this.btnSetIniPath.Click += new EventHandler(this.btnSetIniPath_Click);
            this.tabAutoConfig.Controls.Add(this.tbAutoConfig);
            this.tabAutoConfig.Controls.Add(this.tbEvent);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Location = new Point(3, 2);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new Size(0x26b, 0x14d);
            this.tabAutoConfig.TabIndex = 40;
            this.tbAutoConfig.Controls.Add(this.lbScaned);
            this.tbAutoConfig.Controls.Add(this.lbConfigStatus);
            this.tbAutoConfig.Controls.Add(this.lbSlot);
            this.tbAutoConfig.Controls.Add(this.lbConfigIO);
            this.tbAutoConfig.Controls.Add(this.btnCancel);
            this.tbAutoConfig.Controls.Add(this.btnOK);
            this.tbAutoConfig.Controls.Add(this.lstComment);
            this.tbAutoConfig.Location = new Point(4, 0x16);
            this.tbAutoConfig.Name = "tbAutoConfig";
            this.tbAutoConfig.Size = new Size(0x263, 0x133);
            this.tbAutoConfig.TabIndex = 0;
            this.tbAutoConfig.Text = "Auto Configuration";
            this.btnCancel.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnCancel.Location = new Point(0x1fa, 0x10a);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x66, 0x23);
            this.btnCancel.TabIndex = 0x1c;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnOK.Location = new Point(7, 0x107);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x66, 0x23);
            this.btnOK.TabIndex = 0x1b;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lstComment.Font = new Font("Tahoma", 14f);
            this.lstComment.ItemHeight = 0x17;
            this.lstComment.Location = new Point(0, 0x22);
            this.lstComment.Name = "lstComment";
            this.lstComment.Size = new Size(0x260, 0xbc);
            this.lstComment.TabIndex = 0x1a;
            this.lstComment.Visible = false;
            this.statusBar.Location = new Point(0, 0x187);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new Size(0x271, 0x18);
            this.statusBar.TabIndex = 0x2a;
            this.btnExit.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnExit.Location = new Point(7, 0x155);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(0x68, 0x22);
            this.btnExit.TabIndex = 0x27;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x271, 0x19f);
            base.Controls.Add(this.btnSetIniPath);
            base.Controls.Add(this.tabAutoConfig);
            base.Controls.Add(this.statusBar);
            base.Controls.Add(this.btnExit);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmAutoConfig";
            this.Text = "Auto Configuration For Backplane I-87K I/O";
            base.Load += new EventHandler(this.frmAutoConfig_Load);
            base.Activated += new EventHandler(this.frmAutoConfig_Activated);
            base.FormClosed += new FormClosedEventHandler(this.frmAutoConfig_FormClosed);
            base.FormClosing += new FormClosingEventHandler(this.frmAutoConfig_FormClosing);
            this.tbAbout.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbAutoConfig.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the component container only when one exists, then the base form, which also
        /// disposes the controls added to it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
