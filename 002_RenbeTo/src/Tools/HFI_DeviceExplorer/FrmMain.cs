/*
 * Main window of a device explorer, which keeps a list of Device entries saved with
 * BinaryFormatter in a file under the user's application-data folder. The list is read in
 * Form1_Load and written back in Dispose, one serialized object per device, in list order. Reading
 * a device's configuration goes through AppIoExplorer.Connect; the explorer later raises
 * OnGetNewConfiguration, and its modules become list-view rows that are marshalled onto the UI
 * thread. A timer polls the explorer's state to re-enable controls. The CSV export writes one line
 * per module from the explorer's BusConfig.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using RenbeTo.PxC_Library.Util;
using System.Threading;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
    /// <summary>
    /// Buttons, context-menu entries, main-menu entries and keys all lead to the same three
    /// helpers: InsertDevice, EditDevice and DeleteDevice.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Created in the constructor and disposed on close. It supplies BusConfig, ActualState and
        /// ServiceReady, and raises the configuration event.
        /// </summary>
        private AppIoExplorer _myApp;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private SaveFileDialog saveFileDialog1;
        private ListBox lbxDeviceList;
        /// <summary>
        /// Holds the device that was last loaded, selected, added or edited. Each of those paths
        /// overwrites it.
        /// </summary>
        private Device _selectDevice;
        private ContextMenu contextMenu1;
        private System.Windows.Forms.Button btnCreateCsv;
        private MenuItem mnuAddEntry;
        private MenuItem mnuDeleteEntry;
        private MenuItem mnuEditEntry;
        private Button btnReadConfiguration;
        private MainMenu mainMenu1;
        private MenuItem menuItemHelp;
        private MenuItem menuItemAbout;
        private TextBox txtDeviceState;
        private System.Windows.Forms.Label lblDeviceState;
        private System.Windows.Forms.Timer timer1;
        private IContainer components;
        private GroupBox grpDeviceControl;
        private GroupBox grpExportConfiguration;
        private Button btnAddDevice;
        private Button btnEditDevice;
        private MenuItem menuItemFiles;
        private MenuItem menuItemQuit;
        private ToolTip toolTip1;
        private MenuItem menuItemCommands;
        private MenuItem mnuAddDevice;
        private MenuItem mnuEditDevice;
        private MenuItem mnuDeleteDevice;
        private MenuItem menuItemCreateCSV;
        /// <summary>
        /// Stays empty until Form1_Load builds the path. Dispose writes the device list to whatever
        /// path is stored here.
        /// </summary>
        private string _iniFilePath = string.Empty;
        private GroupBox gbxManageDevices;
        private SplitContainer splitContainer1;
        private GroupBox gbxDeviceData;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Application.ThreadException catches exceptions on the UI thread, and
        /// AppDomain.UnhandledException catches those on other threads. Both end in ShowError.
        /// </summary>
        public FrmMain()
        {
            //Handle Unhandled Exceptions
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            //Required for Windows Form Designer support
            InitializeComponent();

            _myApp = new AppIoExplorer();
            // The handler is attached before any Connect can run, so no configuration event is
            // raised without a listener.
            _myApp.OnGetNewConfiguration += new NewConfigurationHandler(_myApp_OnGetNewConfiguration);
        }

        /// <summary>
        /// Windows Forms dialogs and the clipboard need a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before the first window is created, so it comes before new FrmMain().
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }

        /// <summary>
        /// Builds the storage path, disables export until rows exist, and fills the list box from
        /// the saved file.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            // set file location
            string basePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.ProductName);
            if (!Directory.Exists(basePath))
            {
                Directory.CreateDirectory(basePath);
            }

            // For example, the file lands at ApplicationData\ProductName\DeviceList.ini, in a
            // folder created just above if it was missing.
            _iniFilePath = Path.Combine(basePath, "DeviceList.ini");

            btnCreateCsv.Enabled = false;
            this.menuItemCreateCSV.Enabled = false;

            //load settings from device list
            BinaryFormatter binFormat = new BinaryFormatter();
            try
            {
                // A missing file raises FileNotFoundException and goes to the outer catch, which
                // leaves the list empty.
                FileStream fs = File.Open(_iniFilePath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (fs != null)
                {
                    try
                    {
                        // Binary records are read up to the end of the stream. A damaged record
                        // ends the loop with an error, so only the devices before it are loaded.
                        while (fs.Position < fs.Length && (this._selectDevice = (Device)binFormat.Deserialize(fs)) != null)
                        {
                            lbxDeviceList.Items.Add(this._selectDevice);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The shorter list is written on close, so the damaged file is kept aside.
                        fs.Close();
                        // Passing true overwrites any .bak left from an earlier damaged load.
                        File.Copy(_iniFilePath, _iniFilePath + ".bak", true);
                        MessageBox.Show("The devicelist \"" + this._iniFilePath + "\" is damaged and has been kept as \"" + this._iniFilePath + ".bak\".\r\nException: " + ex.Message, Application.ProductName);
                    }
                    // The stream may already be closed in the catch above; closing a FileStream a
                    // second time has no effect.
                    fs.Close();
                    if (lbxDeviceList.Items.Count > 0)
                    {
                        // Setting SelectedIndex raises SelectedIndexChanged, which also sets
                        // _selectDevice. MultiColumn is forced off before the first entry is read
                        // back below.
                        lbxDeviceList.SelectedIndex = 0;
                        lbxDeviceList.MultiColumn = false;
                        this._selectDevice = (Device)lbxDeviceList.Items[lbxDeviceList.SelectedIndex];
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // Nothing is written here; the file first appears when Dispose saves the list on
                // close.
                MessageBox.Show("No file available! \"" + this._iniFilePath + "\" \r\nA new empty devicelist has been created.", Application.ProductName);

            }
        }

        private void Form1_Closed(object sender, System.EventArgs e)
        {
            _myApp.Dispose();
        }

        void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            ShowError(ErrorType.Application, e.Exception);
        }
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowError(ErrorType.Domain, (Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Shows the error source and the environment report, then calls Application.Exit, so every
        /// unhandled exception ends the program.
        /// </summary>
        private void ShowError(ErrorType type, Exception ex)
        {
            MessageBox.Show(
                "Error Source = " + type.ToString() + Environment.NewLine + Environment.NewLine +
                EnvironmentInfo.GetAllInformation(ex),
                Application.ProductName);
            Application.Exit();
        }
        /// <summary>
        /// Only the member name reaches the message, through ToString.
        /// </summary>
        enum ErrorType
        {
            Unknown = 0,
            Application = 1,
            Domain = 30000
        }

        /// <summary>
        /// Device management and export stay disabled while connecting. They come back here only if
        /// Connect returns false; otherwise timer1_Tick re-enables them once ServiceReady is true.
        /// </summary>
        private void btnReadConfiguration_Click(object sender, System.EventArgs e)
        {
            if (lbxDeviceList.SelectedIndex < 0)
            {
                return;
            }

            gbxManageDevices.Enabled = false;
            btnReadConfiguration.Enabled = false;
            btnCreateCsv.Enabled = false;
            this.menuItemCreateCSV.Enabled = false;

            // Clears the rows first, so the new configuration does not join the rows of a previous
            // read.
            listView1.Items.Clear();

            if (!_myApp.Connect((Device)lbxDeviceList.Items[lbxDeviceList.SelectedIndex]))
            {
                gbxManageDevices.Enabled = true;
                btnReadConfiguration.Enabled = true;
            }
        }

        private void listView1_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
        {
            // A null label means the user cancelled the edit, so the Module keeps its name.
            if (e.Label == null)
            {
                return;
            }
            ((Module)listView1.Items[e.Item].Tag).Name = e.Label;
        }

        /// <summary>
        /// Both the button and the Files menu entry call this handler. The current directory is
        /// saved first and restored in finally, because the save dialog can change it.
        /// </summary>
        private void btnCreateCsv_Click(object sender, System.EventArgs e)
        {
            StreamWriter sw = null;
            string tmpPath = "";
            try
            {
                tmpPath = Directory.GetCurrentDirectory();
                // With no configuration read, the handler returns before the dialog opens; the
                // finally block still runs.
                if (_myApp.BusConfig == null || _myApp.BusConfig.Count == 0)
                {
                    return;
                }
                saveFileDialog1.Title = "Save configuration as";

                if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                sw = new StreamWriter(File.Open(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write, FileShare.None));

                //add file signature
                sw.WriteLine("PDLen\tPdName\tPdDir\tPdLen\tPdBytePos\tPdBitPos\tPdAss\tParaChan\tDeviceName");
                foreach (Module module in _myApp.BusConfig)
                {
                    string line = module.GenerateString(false);
                    // Modules whose GenerateString returns an empty string produce no line.
                    if (line != "")
                    {
                        sw.WriteLine(line);
                    }
                }
                sw.Flush();
                sw.Close();
                MessageBox.Show("The file \"" + saveFileDialog1.FileName + "\" was successfully written!", Application.ProductName);
                return;
            }
            catch (Exception ex)
            {
                // Open, write and close errors are all reported here; the finally block then
                // closes the writer if it exists.
                MessageBox.Show("Error while writing the file!" + Environment.NewLine + EnvironmentInfo.GetErrorMessage(ex), Application.ProductName);
                return;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
                if (tmpPath.Length > 0)
                {
                    Directory.SetCurrentDirectory(tmpPath);
                }
            }
        }

        private void lbxDeviceList_DoubleClick(object sender, System.EventArgs e)
        {
            EditDevice();
        }

        private void lbxDeviceList_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click first selects the entry under the cursor. Over empty space,
            // IndexFromPoint returns -1, which clears the selection and disables Delete and Edit
            // while leaving Add enabled.
            if (e.Button == MouseButtons.Right)
            {
                lbxDeviceList.SelectedIndex = lbxDeviceList.IndexFromPoint(lbxDeviceList.PointToClient(Cursor.Position));
                if (lbxDeviceList.SelectedIndex == -1)
                {
                    this.mnuDeleteEntry.Enabled = false;
                    this.mnuEditEntry.Enabled = false;
                }
                else
                {
                    this.mnuDeleteEntry.Enabled = true;
                    this.mnuEditEntry.Enabled = true;
                }
                // The menu position is given in form client coordinates, because the menu is shown
                // on the form rather than on the list box.
                contextMenu1.Show(this, this.PointToClient(Cursor.Position));
            }
        }

        /// <summary>
        /// Any selection change hides the rows and disables export, because those rows belonged to
        /// the previous device. An index of -1 leaves _selectDevice unchanged.
        /// </summary>
        private void lbxDeviceList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            listView1.Items.Clear();
            btnCreateCsv.Enabled = false;
            this.menuItemCreateCSV.Enabled = false;
            if (lbxDeviceList.SelectedIndex >= 0)
            {
                this._selectDevice = (Device)lbxDeviceList.Items[lbxDeviceList.SelectedIndex];
            }
        }

        private void lbxDeviceList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete removes, Insert adds and Return edits the selected entry, matching the menu
            // commands.
            if (e.KeyCode == System.Windows.Forms.Keys.Delete)
            {
                this.DeleteDevice();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Insert)
            {
                this.InsertDevice();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.EditDevice();
            }
        }

        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            RenbeTo.AboutForm.FrmAbout frmAbout = new RenbeTo.AboutForm.FrmAbout();
            frmAbout.Show();
        }

        private void menuItemQuit_Click(object sender, EventArgs e)
        {
            _myApp.Dispose();
            this.Close();
        }

        private void mnuAddEntry_Click(object sender, System.EventArgs e)
        {
            this.InsertDevice();
        }

        private void mnuDeleteEntry_Click(object sender, System.EventArgs e)
        {
            this.DeleteDevice();
        }

        private void mnuEditEntry_Click(object sender, System.EventArgs e)
        {
            this.EditDevice();
        }

        /// <summary>
        /// This runs on whatever thread the explorer raises the event on. AddListViewItem moves
        /// each row to the UI thread, and a null list is ignored.
        /// </summary>
        private void _myApp_OnGetNewConfiguration(System.Collections.ArrayList newConfiguration)
        {
            if (newConfiguration == null)
            {
                return;
            }
            foreach (Module module in newConfiguration)
            {
                this.AddListViewItem(module.GenerateListViewItem(false));

            }
        }

        private delegate void AddListViewItemDelegate(ListViewItem item);

        /// <summary>
        /// lbxDeviceList and listView1 belong to the same form and share its thread, so checking
        /// either one decides the marshalling. BeginInvoke queues the call without waiting, and the
        /// rows are added in queue order.
        /// </summary>
        private void AddListViewItem(ListViewItem item)
        {
            if (lbxDeviceList.InvokeRequired)
            {
                lbxDeviceList.BeginInvoke(new AddListViewItemDelegate(AddListViewItem), new object[] { item });
            }
            else
            {
                listView1.Items.Add(item);
            }
        }

        /// <summary>
        /// Asks for confirmation, removes the selected entry, and selects the one above it. For
        /// example, deleting index 2 selects index 1; deleting index 0 sets no selection here.
        /// </summary>
        private void DeleteDevice()
        {
            int index = lbxDeviceList.SelectedIndex;

            if (index < 0)
            {
                return;
            }
            Device delDevice = (lbxDeviceList.Items[index] as Device);

            if (MessageBox.Show(this, "Do you want to delete " + delDevice.Name, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                lbxDeviceList.Items.RemoveAt(index);
                if (index > 0)
                {
                    lbxDeviceList.SelectedIndex = index - 1;
                }
            }
        }
        private void InsertDevice()
        {
            // A null result from the dialog adds nothing.
            this._selectDevice = FrmEditDevice.ShowAddDialog();

            if (_selectDevice != null)
            {
                // Items.Add returns the new index, and selecting it raises SelectedIndexChanged
                // for the new device.
                this.lbxDeviceList.SelectedIndex = this.lbxDeviceList.Items.Add(_selectDevice);
            }
        }
        /// <summary>
        /// Replaces the selected entry with the device the edit dialog returns, at the same index.
        /// </summary>
        private void EditDevice()
        {
            int index = lbxDeviceList.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            this._selectDevice = (Device)lbxDeviceList.Items[lbxDeviceList.SelectedIndex];
            this._selectDevice = FrmEditDevice.ShowEditDialog(_selectDevice);
            lbxDeviceList.Items[index] = this._selectDevice;
        }

        /// <summary>
        /// Polls the explorer on every tick. The first block may enable the CSV menu entry when
        /// ServiceReady is true, but the row check below then sets both export controls, so the
        /// final export state depends only on whether rows are shown.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            txtDeviceState.Text = _myApp.ActualState.ToString();
            if (_myApp.ServiceReady)
            {
                gbxManageDevices.Enabled = true;
                btnReadConfiguration.Enabled = true;
                this.menuItemCreateCSV.Enabled = true;

            }

            if (listView1.Items.Count > 0)
            {
                btnCreateCsv.Enabled = true;
                this.menuItemCreateCSV.Enabled = true;
            }
            else
            {
                btnCreateCsv.Enabled = false;
                this.menuItemCreateCSV.Enabled = false;
            }
        }

        /// <summary>
        /// On disposing, saves every list entry in list order, in the format Form1_Load reads back.
        /// It then disconnects the explorer before releasing the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Write List into a file
                BinaryFormatter binFormat = new BinaryFormatter();

                // FileMode.Create truncates the existing file, so entries removed from the list
                // are gone from the saved file too.
                FileStream fs = File.Open(this._iniFilePath, FileMode.Create, FileAccess.Write, FileShare.None);

                foreach (Device device in lbxDeviceList.Items)
                {
                    binFormat.Serialize(fs, device);
                }
                fs.Close();

                _myApp.Disconnect();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.btnReadConfiguration = new System.Windows.Forms.Button();
            this.btnCreateCsv = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.lbxDeviceList = new System.Windows.Forms.ListBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuAddEntry = new System.Windows.Forms.MenuItem();
            this.mnuDeleteEntry = new System.Windows.Forms.MenuItem();
            this.mnuEditEntry = new System.Windows.Forms.MenuItem();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuItemFiles = new System.Windows.Forms.MenuItem();
            this.menuItemQuit = new System.Windows.Forms.MenuItem();
            this.menuItemCreateCSV = new System.Windows.Forms.MenuItem();
            this.menuItemCommands = new System.Windows.Forms.MenuItem();
            this.mnuAddDevice = new System.Windows.Forms.MenuItem();
            this.mnuEditDevice = new System.Windows.Forms.MenuItem();
            this.mnuDeleteDevice = new System.Windows.Forms.MenuItem();
            this.menuItemHelp = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.txtDeviceState = new System.Windows.Forms.TextBox();
            this.lblDeviceState = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.grpDeviceControl = new System.Windows.Forms.GroupBox();
            this.grpExportConfiguration = new System.Windows.Forms.GroupBox();
            this.btnAddDevice = new System.Windows.Forms.Button();
            this.btnEditDevice = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gbxManageDevices = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gbxDeviceData = new System.Windows.Forms.GroupBox();
            this.grpDeviceControl.SuspendLayout();
            this.grpExportConfiguration.SuspendLayout();
            this.gbxManageDevices.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.gbxDeviceData.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = "";
            this.listView1.AllowColumnReorder = true;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.LabelEdit = true;
            this.listView1.Location = new System.Drawing.Point(3, 16);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(546, 470);
            this.listView1.TabIndex = 3;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView1_AfterLabelEdit);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Module-ID";
            this.columnHeader2.Width = 67;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Input Address";
            this.columnHeader3.Width = 88;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Output Address";
            this.columnHeader4.Width = 95;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Pd Lenght";
            this.columnHeader5.Width = 71;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "CR (PCP)";
            this.columnHeader6.Width = 67;
            // 
            // btnReadConfiguration
            // 
            this.btnReadConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReadConfiguration.Location = new System.Drawing.Point(14, 24);
            this.btnReadConfiguration.Name = "btnReadConfiguration";
            this.btnReadConfiguration.Size = new System.Drawing.Size(179, 23);
            this.btnReadConfiguration.TabIndex = 0;
            this.btnReadConfiguration.Text = "&Read Bus Configuration";
            this.toolTip1.SetToolTip(this.btnReadConfiguration, "Read the actual busconfiguration from the selected device.");
            this.btnReadConfiguration.Click += new System.EventHandler(this.btnReadConfiguration_Click);
            // 
            // btnCreateCsv
            // 
            this.btnCreateCsv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateCsv.Location = new System.Drawing.Point(14, 24);
            this.btnCreateCsv.Name = "btnCreateCsv";
            this.btnCreateCsv.Size = new System.Drawing.Size(178, 23);
            this.btnCreateCsv.TabIndex = 0;
            this.btnCreateCsv.Text = "&Create CSV File";
            this.toolTip1.SetToolTip(this.btnCreateCsv, "Generates an CSV-File from the busconfiguration.");
            this.btnCreateCsv.Click += new System.EventHandler(this.btnCreateCsv_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "CSV Files (*.CSV)|*.csv||";
            // 
            // lbxDeviceList
            // 
            this.lbxDeviceList.AccessibleDescription = "";
            this.tableLayoutPanel1.SetColumnSpan(this.lbxDeviceList, 2);
            this.lbxDeviceList.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbxDeviceList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxDeviceList.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbxDeviceList.Location = new System.Drawing.Point(3, 3);
            this.lbxDeviceList.Name = "lbxDeviceList";
            this.lbxDeviceList.Size = new System.Drawing.Size(195, 246);
            this.lbxDeviceList.TabIndex = 0;
            this.lbxDeviceList.Tag = "";
            this.toolTip1.SetToolTip(this.lbxDeviceList, "Click the right mouse button to use the context menue.");
            this.lbxDeviceList.SelectedIndexChanged += new System.EventHandler(this.lbxDeviceList_SelectedIndexChanged);
            this.lbxDeviceList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lbxDeviceList_KeyDown);
            this.lbxDeviceList.DoubleClick += new System.EventHandler(this.lbxDeviceList_DoubleClick);
            this.lbxDeviceList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbxDeviceList_MouseUp);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddEntry,
            this.mnuDeleteEntry,
            this.mnuEditEntry});
            // 
            // mnuAddEntry
            // 
            this.mnuAddEntry.Index = 0;
            this.mnuAddEntry.Text = "Add Entry";
            this.mnuAddEntry.Click += new System.EventHandler(this.mnuAddEntry_Click);
            // 
            // mnuDeleteEntry
            // 
            this.mnuDeleteEntry.Index = 1;
            this.mnuDeleteEntry.Text = "Delete Entry";
            this.mnuDeleteEntry.Click += new System.EventHandler(this.mnuDeleteEntry_Click);
            // 
            // mnuEditEntry
            // 
            this.mnuEditEntry.Index = 2;
            this.mnuEditEntry.Text = "Edit Entry";
            this.mnuEditEntry.Click += new System.EventHandler(this.mnuEditEntry_Click);
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFiles,
            this.menuItemCommands,
            this.menuItemHelp});
            // 
            // menuItemFiles
            // 
            this.menuItemFiles.Index = 0;
            this.menuItemFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemQuit,
            this.menuItemCreateCSV});
            this.menuItemFiles.Text = "&Files";
            // 
            // menuItemQuit
            // 
            this.menuItemQuit.Index = 0;
            this.menuItemQuit.Text = "&Quit";
            this.menuItemQuit.Click += new System.EventHandler(this.menuItemQuit_Click);
            // 
            // menuItemCreateCSV
            // 
            this.menuItemCreateCSV.Index = 1;
            this.menuItemCreateCSV.Text = "&Create CSV file";
            this.menuItemCreateCSV.Click += new System.EventHandler(this.btnCreateCsv_Click);
            // 
            // menuItemCommands
            // 
            this.menuItemCommands.Index = 1;
            this.menuItemCommands.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuAddDevice,
            this.mnuEditDevice,
            this.mnuDeleteDevice});
            this.menuItemCommands.Text = "&Commands";
            // 
            // mnuAddDevice
            // 
            this.mnuAddDevice.Index = 0;
            this.mnuAddDevice.Text = "&Add device";
            this.mnuAddDevice.Click += new System.EventHandler(this.mnuAddEntry_Click);
            // 
            // mnuEditDevice
            // 
            this.mnuEditDevice.Index = 1;
            this.mnuEditDevice.Text = "&Edit device";
            this.mnuEditDevice.Click += new System.EventHandler(this.mnuEditEntry_Click);
            // 
            // mnuDeleteDevice
            // 
            this.mnuDeleteDevice.Index = 2;
            this.mnuDeleteDevice.Text = "&Delete device";
            this.mnuDeleteDevice.Click += new System.EventHandler(this.mnuDeleteEntry_Click);
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.Index = 2;
            this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout});
            this.menuItemHelp.Text = "&?";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // txtDeviceState
            // 
            this.txtDeviceState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDeviceState.Enabled = false;
            this.txtDeviceState.Location = new System.Drawing.Point(17, 74);
            this.txtDeviceState.Name = "txtDeviceState";
            this.txtDeviceState.ReadOnly = true;
            this.txtDeviceState.Size = new System.Drawing.Size(176, 20);
            this.txtDeviceState.TabIndex = 20;
            this.txtDeviceState.TabStop = false;
            this.txtDeviceState.Text = "-";
            // 
            // lblDeviceState
            // 
            this.lblDeviceState.Location = new System.Drawing.Point(14, 56);
            this.lblDeviceState.Name = "lblDeviceState";
            this.lblDeviceState.Size = new System.Drawing.Size(136, 16);
            this.lblDeviceState.TabIndex = 21;
            this.lblDeviceState.Text = "Actual configuration state";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // grpDeviceControl
            // 
            this.grpDeviceControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDeviceControl.Controls.Add(this.btnReadConfiguration);
            this.grpDeviceControl.Controls.Add(this.lblDeviceState);
            this.grpDeviceControl.Controls.Add(this.txtDeviceState);
            this.grpDeviceControl.Location = new System.Drawing.Point(5, 314);
            this.grpDeviceControl.Name = "grpDeviceControl";
            this.grpDeviceControl.Size = new System.Drawing.Size(207, 109);
            this.grpDeviceControl.TabIndex = 1;
            this.grpDeviceControl.TabStop = false;
            this.grpDeviceControl.Text = "Device online";
            // 
            // grpExportConfiguration
            // 
            this.grpExportConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpExportConfiguration.Controls.Add(this.btnCreateCsv);
            this.grpExportConfiguration.Location = new System.Drawing.Point(7, 429);
            this.grpExportConfiguration.Name = "grpExportConfiguration";
            this.grpExportConfiguration.Size = new System.Drawing.Size(206, 64);
            this.grpExportConfiguration.TabIndex = 2;
            this.grpExportConfiguration.TabStop = false;
            this.grpExportConfiguration.Text = "Export configuration";
            // 
            // btnAddDevice
            // 
            this.btnAddDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddDevice.Location = new System.Drawing.Point(3, 255);
            this.btnAddDevice.Name = "btnAddDevice";
            this.btnAddDevice.Size = new System.Drawing.Size(94, 24);
            this.btnAddDevice.TabIndex = 1;
            this.btnAddDevice.Text = "&Add device";
            this.toolTip1.SetToolTip(this.btnAddDevice, "Adds an ETH-Device to the list above.");
            this.btnAddDevice.Click += new System.EventHandler(this.mnuAddEntry_Click);
            // 
            // btnEditDevice
            // 
            this.btnEditDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnEditDevice.Location = new System.Drawing.Point(103, 255);
            this.btnEditDevice.Name = "btnEditDevice";
            this.btnEditDevice.Size = new System.Drawing.Size(95, 24);
            this.btnEditDevice.TabIndex = 2;
            this.btnEditDevice.Text = "&Edit device";
            this.toolTip1.SetToolTip(this.btnEditDevice, "Edit the settings from the ETH-Device.");
            this.btnEditDevice.Click += new System.EventHandler(this.mnuEditEntry_Click);
            // 
            // gbxManageDevices
            // 
            this.gbxManageDevices.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxManageDevices.Controls.Add(this.tableLayoutPanel1);
            this.gbxManageDevices.Location = new System.Drawing.Point(5, 7);
            this.gbxManageDevices.Name = "gbxManageDevices";
            this.gbxManageDevices.Size = new System.Drawing.Size(207, 301);
            this.gbxManageDevices.TabIndex = 0;
            this.gbxManageDevices.TabStop = false;
            this.gbxManageDevices.Text = "Manage devices";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnAddDevice, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbxDeviceList, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnEditDevice, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(201, 282);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.MinimumSize = new System.Drawing.Size(778, 479);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.gbxManageDevices);
            this.splitContainer1.Panel1.Controls.Add(this.grpDeviceControl);
            this.splitContainer1.Panel1.Controls.Add(this.grpExportConfiguration);
            this.splitContainer1.Panel1MinSize = 200;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gbxDeviceData);
            this.splitContainer1.Size = new System.Drawing.Size(778, 499);
            this.splitContainer1.SplitterDistance = 216;
            this.splitContainer1.TabIndex = 4;
            // 
            // gbxDeviceData
            // 
            this.gbxDeviceData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxDeviceData.Controls.Add(this.listView1);
            this.gbxDeviceData.Location = new System.Drawing.Point(3, 7);
            this.gbxDeviceData.Name = "gbxDeviceData";
            this.gbxDeviceData.Size = new System.Drawing.Size(552, 489);
            this.gbxDeviceData.TabIndex = 4;
            this.gbxDeviceData.TabStop = false;
            this.gbxDeviceData.Text = "Device Data";
            // 
            // FrmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(778, 499);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.MinimumSize = new System.Drawing.Size(786, 526);
            this.Name = "FrmMain";
            this.Text = "HFI Device Explorer";
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.grpDeviceControl.ResumeLayout(false);
            this.grpDeviceControl.PerformLayout();
            this.grpExportConfiguration.ResumeLayout(false);
            this.gbxManageDevices.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.gbxDeviceData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
