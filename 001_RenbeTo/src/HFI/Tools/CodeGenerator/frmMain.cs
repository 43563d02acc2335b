/*
 * Runs a six-page wizard on one form that reads a delimited export file, turns its rows into I/O
 * variables and PCP pairs, and generates either a full project from a template folder or a single
 * code listing. The tab pages are indexed 0 to 5: start, read file, choose method and template,
 * choose target directory, generate, and delimiter settings. Navigation goes through GoToPage,
 * which moves forward only when the `_allowNextPage` flag of the current page is true; the file,
 * template and directory handlers set flags 1, 2 and 3. State passes between pages through fields:
 * the delimiters set on page 5 feed the parser, the parsed `Vars` and `PCPs` feed generation, and
 * DefinePath sets the template paths and INI reader that the generators read. Delimiter choices
 * are saved to and loaded from an XML file with DataContractSerializer.
 */
using System;
using System.IO;                    // File input outputs...
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;     // Serialization, create and write a file for config

using RenbeTo.PxC_Library.Util;
using RenbeTo.HFI.Tools.CodeGenerator.CodeGenHelper;

namespace RenbeTo.HFI.Tools.CodeGenerator
{
    /// <summary>
    /// Main wizard form and program entry point; its private fields carry the results of each step
    /// to the next.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        #region Handle Exceptions
        /// <summary>
        /// Tags which global handler caught an exception; ShowError prints the enum name at the top
        /// of the error box.
        /// </summary>
        private enum ErrorType
        {
            Unknown = 0,
            Application = 1,
            Domain = 30000
        }

        /// <summary>
        /// Registered in the constructor for unhandled exceptions raised on the UI thread.
        /// </summary>
        private void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            ShowError(ErrorType.Application, e.Exception);
        }

        /// <summary>
        /// Registered in the constructor for unhandled exceptions anywhere in the application
        /// domain; the exception object is cast before it is shown.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ShowError(ErrorType.Domain, (System.Exception)e.ExceptionObject);
        }

        /// <summary>
        /// Shows the source tag followed by the details from EnvironmentInfo, then ends the
        /// application, so an exception reported by either handler does not let the wizard
        /// continue.
        /// </summary>
        private void ShowError(ErrorType Type, System.Exception ex)
        {
            MessageBox.Show("Error Source = " + Type.ToString() + System.Environment.NewLine + System.Environment.NewLine + EnvironmentInfo.GetAllInformation(ex), Application.ProductName);
            Application.Exit();
        }
        #endregion

        #region Variables...
        /// <summary>
        /// Folder name of the template chosen in the list; set by DefinePath and used to build the
        /// solution file name.
        /// </summary>
        private string SelectedTemplate;
        private string AppDirectory;
        /// <summary>
        /// Full path of the chosen template folder, StartupPath\&lt;settings
        /// folder&gt;\&lt;template&gt;, set by DefinePath.
        /// </summary>
        private string SourceDirectory;
        /// <summary>
        /// Path of Template.ini inside SourceDirectory; both generators stop the application if
        /// this file is missing.
        /// </summary>
        private string IniFilePath;
        private string SolutionPath;
        /// <summary>
        /// Reader for Template.ini; null when DefinePath runs with no template selected.
        /// </summary>
        private IniFile PrjIniFile;
        /// <summary>
        /// Variables built from the parsed file by btnCsvFileRead_Click; passed to CopyTemplate as
        /// IoDevices.
        /// </summary>
        private ArrayList Vars;
        /// <summary>
        /// PCP partners found among Vars; passed to CopyTemplate as PcpDevices.
        /// </summary>
        private ArrayList PCPs;
        private System.Windows.Forms.ToolTip toolTip1;
        private IContainer components;

        /// <summary>
        /// Forward-navigation gate, indexed by the current page index. Page 0 starts true, and the
        /// handlers for pages 1, 2 and 3 set the other flags. Flags 4 and 5 are not set in this
        /// class, so GoToPage does not move forward from the generate or settings pages.
        /// </summary>
        bool[] _allowNextPage = new bool[8] { true, false, false, false, false, false, false, false };
        private TabControl tabctrlPages;
        private CopyTemplate _copyTemplates;
        private TabPage tbxStart;
        private GroupBox gbxNavigation;
        private Button btnCancel;
        private Button btnNext;
        private Button btnBack;
        private PictureBox pbxKullerkette;
        private PictureBox pbxLogo;
        private Label lblCsvText_1;
        private Label lblStart_3;
        private Label lblStart_2;
        private Label lblStart_1;
        private PictureBox pictureBox2;
        private TabPage tbxSelectCsvFile;
        private Label lblStartHeader;
        private Button btnCsvFileRead;
        private Button btnCsvSettings;
        private GroupBox gbxCsvFile_1;
        private GroupBox gbxCsvFile_2;
        private PictureBox pbxCsvFileHeader;
        private CheckBox cbxCsvFileRead;
        private CheckBox cbxCsvFileFilterable;
        private CheckBox cbxCsvFileTransform;
        private Label lblCsvFilePath;
        private Label lblCsvFileFilterable;
        private Label lblCsvFileTransform;
        private TabPage tbxCsvSettings;
        private Label lblCsvSettingsHeader;
        private PictureBox pbxCsvSettingsHeader;
        private GroupBox gbxCsvSettings_1;
        private RadioButton rbtnCsvSet_CD_VertLine;
        private RadioButton rbtnCsvSet_CD_Comma;
        private RadioButton rbtnCsvSet_CD_Tabulator;
        private GroupBox gbxCsvSettings_2;
        private RadioButton rbtnCsvSet_TD_Apostroph;
        private RadioButton rbtnCsvSet_TD_Quote;
        private RadioButton rbtnCsvSet_TD_None;
        private GroupBox gbxCsvSettings_3;
        private RadioButton rbtnCsvSet_PD_VertLine;
        private RadioButton rbtnCsvSet_PD_Semicolon;
        private RadioButton rbtnCsvSet_PD_Tab;
        private Button btnCsvSettingsOk;
        private TabPage tbxSelectGenMethod;
        private TabPage tbxGenerate;
        private TabPage tbxSelectProjectDirectory;
        private ErrorProvider errorProvider1;
        private Label lblGenerateSourceHeader;
        private PictureBox pbxGenerateSourceHeader;
        private Label lblSelectDirectoryHeader;
        private PictureBox pbxSelectDirectoryHeader;
        private Label lblGenMethodHeader;
        private PictureBox pbxGenMethodHeader;
        private RadioButton rbtnGenerateProject;
        private RadioButton rbtnGenerateSingleFile;
        private TextBox txtControllerConnection;
        private string destination;
        /// <summary>
        /// Column delimiter handed to Parsing.ReadCSV; the tab default matches the default in
        /// Load_Config.
        /// </summary>
        private string coldiv = "\t";
        /// <summary>
        /// Delimiter used inside process-data fields, passed to ReadCSV and toVariables; the
        /// default matches Load_Config.
        /// </summary>
        private string pddiv = ";";
        private string textdiv = "'";
        private TextBox txtControllerInstanceName;
        private Label lblCsvFileRead;
        private ListBox lbxValidTemplates;
        private Label lblControllerConnection;
        private TextBox tbxProjectDirectory;
        private Label lblProjectDirectory_1;
        private Button btnChangeDir;
        private FolderBrowserDialog folderBrowserDialog1;
        private Label lblGenerate_1;
        private Label lblGenerate_2;
        private CheckBox cbxGenerateLaunchIde;
        private Label label1;
        private PictureBox pictureBox1;
        private Label label2;
        private PictureBox pictureBox5;
        private PictureBox pictureBox4;
        private PictureBox pictureBox3;
        private Button btnAbout;
        #endregion

        /// <summary>
        /// Hooks both global exception handlers before the controls are built, so unhandled errors
        /// on the UI thread and in the domain go through ShowError.
        /// </summary>
        public frmMain()
        {
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            InitializeComponent();
            _allowNextPage[0] = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control. The order of the tabctrlPages.Controls.Add calls fixes the page
        /// indices 0 to 5 that the switch statements in btnNext_Click and btnBack_Click depend on,
        /// so reordering those calls changes the navigation.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.tabctrlPages = new System.Windows.Forms.TabControl();
            this.tbxStart = new System.Windows.Forms.TabPage();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblStart_3 = new System.Windows.Forms.Label();
            this.lblStart_2 = new System.Windows.Forms.Label();
            this.lblStart_1 = new System.Windows.Forms.Label();
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.pbxKullerkette = new System.Windows.Forms.PictureBox();
            this.tbxSelectCsvFile = new System.Windows.Forms.TabPage();
            this.lblCsvFilePath = new System.Windows.Forms.Label();
            this.gbxCsvFile_1 = new System.Windows.Forms.GroupBox();
            this.cbxCsvFileTransform = new System.Windows.Forms.CheckBox();
            this.cbxCsvFileFilterable = new System.Windows.Forms.CheckBox();
            this.cbxCsvFileRead = new System.Windows.Forms.CheckBox();
            this.btnCsvSettings = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCsvFileRead = new System.Windows.Forms.Button();
            this.lblStartHeader = new System.Windows.Forms.Label();
            this.pbxCsvFileHeader = new System.Windows.Forms.PictureBox();
            this.lblCsvText_1 = new System.Windows.Forms.Label();
            this.gbxCsvFile_2 = new System.Windows.Forms.GroupBox();
            this.lblCsvFileTransform = new System.Windows.Forms.Label();
            this.lblCsvFileFilterable = new System.Windows.Forms.Label();
            this.lblCsvFileRead = new System.Windows.Forms.Label();
            this.tbxSelectGenMethod = new System.Windows.Forms.TabPage();
            this.txtControllerInstanceName = new System.Windows.Forms.TextBox();
            this.lblControllerConnection = new System.Windows.Forms.Label();
            this.txtControllerConnection = new System.Windows.Forms.TextBox();
            this.lbxValidTemplates = new System.Windows.Forms.ListBox();
            this.rbtnGenerateSingleFile = new System.Windows.Forms.RadioButton();
            this.rbtnGenerateProject = new System.Windows.Forms.RadioButton();
            this.lblGenMethodHeader = new System.Windows.Forms.Label();
            this.pbxGenMethodHeader = new System.Windows.Forms.PictureBox();
            this.tbxSelectProjectDirectory = new System.Windows.Forms.TabPage();
            this.btnChangeDir = new System.Windows.Forms.Button();
            this.lblProjectDirectory_1 = new System.Windows.Forms.Label();
            this.tbxProjectDirectory = new System.Windows.Forms.TextBox();
            this.lblSelectDirectoryHeader = new System.Windows.Forms.Label();
            this.pbxSelectDirectoryHeader = new System.Windows.Forms.PictureBox();
            this.tbxGenerate = new System.Windows.Forms.TabPage();
            this.lblGenerate_2 = new System.Windows.Forms.Label();
            this.cbxGenerateLaunchIde = new System.Windows.Forms.CheckBox();
            this.lblGenerate_1 = new System.Windows.Forms.Label();
            this.lblGenerateSourceHeader = new System.Windows.Forms.Label();
            this.pbxGenerateSourceHeader = new System.Windows.Forms.PictureBox();
            this.tbxCsvSettings = new System.Windows.Forms.TabPage();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCsvSettingsOk = new System.Windows.Forms.Button();
            this.gbxCsvSettings_3 = new System.Windows.Forms.GroupBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.rbtnCsvSet_PD_VertLine = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_PD_Semicolon = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_PD_Tab = new System.Windows.Forms.RadioButton();
            this.gbxCsvSettings_2 = new System.Windows.Forms.GroupBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.rbtnCsvSet_TD_Apostroph = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_TD_Quote = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_TD_None = new System.Windows.Forms.RadioButton();
            this.gbxCsvSettings_1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.rbtnCsvSet_CD_VertLine = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_CD_Comma = new System.Windows.Forms.RadioButton();
            this.rbtnCsvSet_CD_Tabulator = new System.Windows.Forms.RadioButton();
            this.lblCsvSettingsHeader = new System.Windows.Forms.Label();
            this.pbxCsvSettingsHeader = new System.Windows.Forms.PictureBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxNavigation = new System.Windows.Forms.GroupBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabctrlPages.SuspendLayout();
            this.tbxStart.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKullerkette)).BeginInit();
            this.tbxSelectCsvFile.SuspendLayout();
            this.gbxCsvFile_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCsvFileHeader)).BeginInit();
            this.gbxCsvFile_2.SuspendLayout();
            this.tbxSelectGenMethod.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGenMethodHeader)).BeginInit();
            this.tbxSelectProjectDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSelectDirectoryHeader)).BeginInit();
            this.tbxGenerate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGenerateSourceHeader)).BeginInit();
            this.tbxCsvSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.gbxCsvSettings_3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.gbxCsvSettings_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.gbxCsvSettings_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCsvSettingsHeader)).BeginInit();
            this.gbxNavigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabctrlPages
            // 
            this.tabctrlPages.Controls.Add(this.tbxStart);
            this.tabctrlPages.Controls.Add(this.tbxSelectCsvFile);
            this.tabctrlPages.Controls.Add(this.tbxSelectGenMethod);
            this.tabctrlPages.Controls.Add(this.tbxSelectProjectDirectory);
            this.tabctrlPages.Controls.Add(this.tbxGenerate);
            this.tabctrlPages.Controls.Add(this.tbxCsvSettings);
            this.tabctrlPages.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabctrlPages.ItemSize = new System.Drawing.Size(60, 18);
            this.tabctrlPages.Location = new System.Drawing.Point(0, 0);
            this.tabctrlPages.Name = "tabctrlPages";
            this.tabctrlPages.SelectedIndex = 0;
            this.tabctrlPages.Size = new System.Drawing.Size(512, 380);
            this.tabctrlPages.TabIndex = 5;
            this.tabctrlPages.TabStop = false;
            this.tabctrlPages.SelectedIndexChanged += new System.EventHandler(this.tabctrlPages_SelectedIndexChanged);
            // 
            // tbxStart
            // 
            this.tbxStart.Controls.Add(this.pictureBox2);
            this.tbxStart.Controls.Add(this.lblStart_3);
            this.tbxStart.Controls.Add(this.lblStart_2);
            this.tbxStart.Controls.Add(this.lblStart_1);
            this.tbxStart.Controls.Add(this.pbxLogo);
            this.tbxStart.Controls.Add(this.pbxKullerkette);
            this.tbxStart.Location = new System.Drawing.Point(4, 22);
            this.tbxStart.Name = "tbxStart";
            this.tbxStart.Size = new System.Drawing.Size(504, 354);
            this.tbxStart.TabIndex = 0;
            this.tbxStart.Text = "Start";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 64);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(40, 32);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // lblStart_3
            // 
            this.lblStart_3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart_3.Location = new System.Drawing.Point(48, 296);
            this.lblStart_3.Name = "lblStart_3";
            this.lblStart_3.Size = new System.Drawing.Size(408, 16);
            this.lblStart_3.TabIndex = 5;
            this.lblStart_3.Text = "Please click on \"Next \" to continue.";
            // 
            // lblStart_2
            // 
            this.lblStart_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart_2.Location = new System.Drawing.Point(48, 184);
            this.lblStart_2.Name = "lblStart_2";
            this.lblStart_2.Size = new System.Drawing.Size(408, 64);
            this.lblStart_2.TabIndex = 4;
            this.lblStart_2.Text = "Requirement: You need a CSV file exported from \"CMD\" or the\r\n\"HFI Device Explorer" +
                    "\" and the file needs to have the option \r\n\"Parameter Chanel\" set. ";
            // 
            // lblStart_1
            // 
            this.lblStart_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart_1.Location = new System.Drawing.Point(48, 136);
            this.lblStart_1.Name = "lblStart_1";
            this.lblStart_1.Size = new System.Drawing.Size(408, 16);
            this.lblStart_1.TabIndex = 3;
            this.lblStart_1.Text = "This Wizard will guide you throught the code generation process.";
            // 
            // pbxLogo
            // 
            this.pbxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbxLogo.Image")));
            this.pbxLogo.Location = new System.Drawing.Point(42, 8);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Size = new System.Drawing.Size(92, 24);
            this.pbxLogo.TabIndex = 2;
            this.pbxLogo.TabStop = false;
            // 
            // pbxKullerkette
            // 
            this.pbxKullerkette.Image = ((System.Drawing.Image)(resources.GetObject("pbxKullerkette.Image")));
            this.pbxKullerkette.Location = new System.Drawing.Point(0, 0);
            this.pbxKullerkette.Name = "pbxKullerkette";
            this.pbxKullerkette.Size = new System.Drawing.Size(544, 50);
            this.pbxKullerkette.TabIndex = 1;
            this.pbxKullerkette.TabStop = false;
            // 
            // tbxSelectCsvFile
            // 
            this.tbxSelectCsvFile.Controls.Add(this.lblCsvFilePath);
            this.tbxSelectCsvFile.Controls.Add(this.gbxCsvFile_1);
            this.tbxSelectCsvFile.Controls.Add(this.btnCsvSettings);
            this.tbxSelectCsvFile.Controls.Add(this.btnCsvFileRead);
            this.tbxSelectCsvFile.Controls.Add(this.lblStartHeader);
            this.tbxSelectCsvFile.Controls.Add(this.pbxCsvFileHeader);
            this.tbxSelectCsvFile.Controls.Add(this.lblCsvText_1);
            this.tbxSelectCsvFile.Controls.Add(this.gbxCsvFile_2);
            this.tbxSelectCsvFile.Location = new System.Drawing.Point(4, 22);
            this.tbxSelectCsvFile.Name = "tbxSelectCsvFile";
            this.tbxSelectCsvFile.Size = new System.Drawing.Size(504, 354);
            this.tbxSelectCsvFile.TabIndex = 1;
            this.tbxSelectCsvFile.Text = "Select CSV File";
            this.tbxSelectCsvFile.Visible = false;
            // 
            // lblCsvFilePath
            // 
            this.lblCsvFilePath.Location = new System.Drawing.Point(48, 215);
            this.lblCsvFilePath.Name = "lblCsvFilePath";
            this.lblCsvFilePath.Size = new System.Drawing.Size(416, 29);
            this.lblCsvFilePath.TabIndex = 12;
            this.lblCsvFilePath.Text = "-";
            // 
            // gbxCsvFile_1
            // 
            this.gbxCsvFile_1.Controls.Add(this.cbxCsvFileTransform);
            this.gbxCsvFile_1.Controls.Add(this.cbxCsvFileFilterable);
            this.gbxCsvFile_1.Controls.Add(this.cbxCsvFileRead);
            this.gbxCsvFile_1.Location = new System.Drawing.Point(48, 248);
            this.gbxCsvFile_1.Name = "gbxCsvFile_1";
            this.gbxCsvFile_1.Size = new System.Drawing.Size(154, 96);
            this.gbxCsvFile_1.TabIndex = 10;
            this.gbxCsvFile_1.TabStop = false;
            this.gbxCsvFile_1.Text = "CSV Analysis";
            // 
            // cbxCsvFileTransform
            // 
            this.cbxCsvFileTransform.AutoCheck = false;
            this.cbxCsvFileTransform.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxCsvFileTransform.Enabled = false;
            this.cbxCsvFileTransform.Location = new System.Drawing.Point(8, 64);
            this.cbxCsvFileTransform.Name = "cbxCsvFileTransform";
            this.cbxCsvFileTransform.Size = new System.Drawing.Size(136, 24);
            this.cbxCsvFileTransform.TabIndex = 2;
            this.cbxCsvFileTransform.Text = "Transform Raw Data";
            // 
            // cbxCsvFileFilterable
            // 
            this.cbxCsvFileFilterable.AutoCheck = false;
            this.cbxCsvFileFilterable.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxCsvFileFilterable.Enabled = false;
            this.cbxCsvFileFilterable.Location = new System.Drawing.Point(8, 40);
            this.cbxCsvFileFilterable.Name = "cbxCsvFileFilterable";
            this.cbxCsvFileFilterable.Size = new System.Drawing.Size(136, 24);
            this.cbxCsvFileFilterable.TabIndex = 1;
            this.cbxCsvFileFilterable.Text = "Raw Data Filterable";
            // 
            // cbxCsvFileRead
            // 
            this.cbxCsvFileRead.AutoCheck = false;
            this.cbxCsvFileRead.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbxCsvFileRead.Enabled = false;
            this.cbxCsvFileRead.Location = new System.Drawing.Point(8, 16);
            this.cbxCsvFileRead.Name = "cbxCsvFileRead";
            this.cbxCsvFileRead.Size = new System.Drawing.Size(136, 24);
            this.cbxCsvFileRead.TabIndex = 0;
            this.cbxCsvFileRead.Text = "Read -> RawData";
            // 
            // btnCsvSettings
            // 
            this.btnCsvSettings.Location = new System.Drawing.Point(216, 176);
            this.btnCsvSettings.Name = "btnCsvSettings";
            this.btnCsvSettings.Size = new System.Drawing.Size(136, 23);
            this.btnCsvSettings.TabIndex = 9;
            this.btnCsvSettings.Text = "CSV &Settings";
            this.toolTip1.SetToolTip(this.btnCsvSettings, "Change the CSV settings.");
            this.btnCsvSettings.Click += new System.EventHandler(this.btnCsvSettings_Click);
            // 
            // btnCsvFileRead
            // 
            this.btnCsvFileRead.Location = new System.Drawing.Point(48, 176);
            this.btnCsvFileRead.Name = "btnCsvFileRead";
            this.btnCsvFileRead.Size = new System.Drawing.Size(136, 23);
            this.btnCsvFileRead.TabIndex = 8;
            this.btnCsvFileRead.Text = "&Read CSV File";
            this.toolTip1.SetToolTip(this.btnCsvFileRead, "Select the CSV file with your bus configuration.");
            this.btnCsvFileRead.Click += new System.EventHandler(this.btnCsvFileRead_Click);
            // 
            // lblStartHeader
            // 
            this.lblStartHeader.BackColor = System.Drawing.SystemColors.Window;
            this.lblStartHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartHeader.Location = new System.Drawing.Point(24, 16);
            this.lblStartHeader.Name = "lblStartHeader";
            this.lblStartHeader.Size = new System.Drawing.Size(392, 32);
            this.lblStartHeader.TabIndex = 7;
            this.lblStartHeader.Text = "Reading the exported CSV File from \"CMD\" or the \r\n\"HFI Device Explorer\"";
            // 
            // pbxCsvFileHeader
            // 
            this.pbxCsvFileHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxCsvFileHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbxCsvFileHeader.Image")));
            this.pbxCsvFileHeader.Location = new System.Drawing.Point(0, 0);
            this.pbxCsvFileHeader.Name = "pbxCsvFileHeader";
            this.pbxCsvFileHeader.Size = new System.Drawing.Size(500, 63);
            this.pbxCsvFileHeader.TabIndex = 6;
            this.pbxCsvFileHeader.TabStop = false;
            // 
            // lblCsvText_1
            // 
            this.lblCsvText_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCsvText_1.Location = new System.Drawing.Point(48, 88);
            this.lblCsvText_1.Name = "lblCsvText_1";
            this.lblCsvText_1.Size = new System.Drawing.Size(408, 68);
            this.lblCsvText_1.TabIndex = 5;
            this.lblCsvText_1.Text = resources.GetString("lblCsvText_1.Text");
            // 
            // gbxCsvFile_2
            // 
            this.gbxCsvFile_2.Controls.Add(this.lblCsvFileTransform);
            this.gbxCsvFile_2.Controls.Add(this.lblCsvFileFilterable);
            this.gbxCsvFile_2.Controls.Add(this.lblCsvFileRead);
            this.gbxCsvFile_2.Location = new System.Drawing.Point(200, 248);
            this.gbxCsvFile_2.Name = "gbxCsvFile_2";
            this.gbxCsvFile_2.Size = new System.Drawing.Size(152, 96);
            this.gbxCsvFile_2.TabIndex = 11;
            this.gbxCsvFile_2.TabStop = false;
            this.gbxCsvFile_2.Text = "Objects read";
            // 
            // lblCsvFileTransform
            // 
            this.lblCsvFileTransform.Location = new System.Drawing.Point(8, 68);
            this.lblCsvFileTransform.Name = "lblCsvFileTransform";
            this.lblCsvFileTransform.Size = new System.Drawing.Size(136, 16);
            this.lblCsvFileTransform.TabIndex = 15;
            this.lblCsvFileTransform.Text = "-";
            // 
            // lblCsvFileFilterable
            // 
            this.lblCsvFileFilterable.Location = new System.Drawing.Point(8, 44);
            this.lblCsvFileFilterable.Name = "lblCsvFileFilterable";
            this.lblCsvFileFilterable.Size = new System.Drawing.Size(136, 16);
            this.lblCsvFileFilterable.TabIndex = 14;
            this.lblCsvFileFilterable.Text = "-";
            // 
            // lblCsvFileRead
            // 
            this.lblCsvFileRead.Location = new System.Drawing.Point(8, 20);
            this.lblCsvFileRead.Name = "lblCsvFileRead";
            this.lblCsvFileRead.Size = new System.Drawing.Size(136, 16);
            this.lblCsvFileRead.TabIndex = 13;
            this.lblCsvFileRead.Text = "-";
            // 
            // tbxSelectGenMethod
            // 
            this.tbxSelectGenMethod.Controls.Add(this.txtControllerInstanceName);
            this.tbxSelectGenMethod.Controls.Add(this.lblControllerConnection);
            this.tbxSelectGenMethod.Controls.Add(this.txtControllerConnection);
            this.tbxSelectGenMethod.Controls.Add(this.lbxValidTemplates);
            this.tbxSelectGenMethod.Controls.Add(this.rbtnGenerateSingleFile);
            this.tbxSelectGenMethod.Controls.Add(this.rbtnGenerateProject);
            this.tbxSelectGenMethod.Controls.Add(this.lblGenMethodHeader);
            this.tbxSelectGenMethod.Controls.Add(this.pbxGenMethodHeader);
            this.tbxSelectGenMethod.Location = new System.Drawing.Point(4, 22);
            this.tbxSelectGenMethod.Name = "tbxSelectGenMethod";
            this.tbxSelectGenMethod.Size = new System.Drawing.Size(504, 354);
            this.tbxSelectGenMethod.TabIndex = 3;
            this.tbxSelectGenMethod.Text = "Select Gen. Metod";
            // 
            // txtControllerInstanceName
            // 
            this.txtControllerInstanceName.Location = new System.Drawing.Point(176, 328);
            this.txtControllerInstanceName.Name = "txtControllerInstanceName";
            this.txtControllerInstanceName.Size = new System.Drawing.Size(188, 20);
            this.txtControllerInstanceName.TabIndex = 17;
            this.toolTip1.SetToolTip(this.txtControllerInstanceName, "Insert the instance name for your controller class\r\n.");
            // 
            // lblControllerConnection
            // 
            this.lblControllerConnection.Location = new System.Drawing.Point(40, 332);
            this.lblControllerConnection.Name = "lblControllerConnection";
            this.lblControllerConnection.Size = new System.Drawing.Size(120, 16);
            this.lblControllerConnection.TabIndex = 16;
            this.lblControllerConnection.Text = "Controller Connection";
            this.lblControllerConnection.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtControllerConnection
            // 
            this.txtControllerConnection.Location = new System.Drawing.Point(176, 328);
            this.txtControllerConnection.Name = "txtControllerConnection";
            this.txtControllerConnection.Size = new System.Drawing.Size(152, 20);
            this.txtControllerConnection.TabIndex = 15;
            this.toolTip1.SetToolTip(this.txtControllerConnection, "Instert the IP address or the board number for the controlller conection.");
            // 
            // lbxValidTemplates
            // 
            this.lbxValidTemplates.Location = new System.Drawing.Point(176, 88);
            this.lbxValidTemplates.Name = "lbxValidTemplates";
            this.lbxValidTemplates.Size = new System.Drawing.Size(312, 225);
            this.lbxValidTemplates.TabIndex = 14;
            this.toolTip1.SetToolTip(this.lbxValidTemplates, "Please select a template for your code.");
            this.lbxValidTemplates.SelectedIndexChanged += new System.EventHandler(this.lbxValidTemplates_SelectedIndexChanged);
            // 
            // rbtnGenerateSingleFile
            // 
            this.rbtnGenerateSingleFile.Location = new System.Drawing.Point(16, 120);
            this.rbtnGenerateSingleFile.Name = "rbtnGenerateSingleFile";
            this.rbtnGenerateSingleFile.Size = new System.Drawing.Size(144, 24);
            this.rbtnGenerateSingleFile.TabIndex = 13;
            this.rbtnGenerateSingleFile.Text = "Generate &Variables";
            this.toolTip1.SetToolTip(this.rbtnGenerateSingleFile, "Generate only the code with the variables.");
            this.rbtnGenerateSingleFile.CheckedChanged += new System.EventHandler(this.rbtnGenerateSingleFile_CheckedChanged);
            // 
            // rbtnGenerateProject
            // 
            this.rbtnGenerateProject.Location = new System.Drawing.Point(16, 88);
            this.rbtnGenerateProject.Name = "rbtnGenerateProject";
            this.rbtnGenerateProject.Size = new System.Drawing.Size(136, 24);
            this.rbtnGenerateProject.TabIndex = 12;
            this.rbtnGenerateProject.Text = "Generate &Project";
            this.toolTip1.SetToolTip(this.rbtnGenerateProject, "Generate a complete project.");
            this.rbtnGenerateProject.CheckedChanged += new System.EventHandler(this.rbtnGenerateProject_CheckedChanged);
            // 
            // lblGenMethodHeader
            // 
            this.lblGenMethodHeader.BackColor = System.Drawing.SystemColors.Window;
            this.lblGenMethodHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenMethodHeader.Location = new System.Drawing.Point(26, 16);
            this.lblGenMethodHeader.Name = "lblGenMethodHeader";
            this.lblGenMethodHeader.Size = new System.Drawing.Size(392, 32);
            this.lblGenMethodHeader.TabIndex = 11;
            this.lblGenMethodHeader.Text = "Project or Variable generation.";
            // 
            // pbxGenMethodHeader
            // 
            this.pbxGenMethodHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxGenMethodHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbxGenMethodHeader.Image")));
            this.pbxGenMethodHeader.Location = new System.Drawing.Point(2, 0);
            this.pbxGenMethodHeader.Name = "pbxGenMethodHeader";
            this.pbxGenMethodHeader.Size = new System.Drawing.Size(500, 63);
            this.pbxGenMethodHeader.TabIndex = 10;
            this.pbxGenMethodHeader.TabStop = false;
            // 
            // tbxSelectProjectDirectory
            // 
            this.tbxSelectProjectDirectory.Controls.Add(this.btnChangeDir);
            this.tbxSelectProjectDirectory.Controls.Add(this.lblProjectDirectory_1);
            this.tbxSelectProjectDirectory.Controls.Add(this.tbxProjectDirectory);
            this.tbxSelectProjectDirectory.Controls.Add(this.lblSelectDirectoryHeader);
            this.tbxSelectProjectDirectory.Controls.Add(this.pbxSelectDirectoryHeader);
            this.tbxSelectProjectDirectory.Location = new System.Drawing.Point(4, 22);
            this.tbxSelectProjectDirectory.Name = "tbxSelectProjectDirectory";
            this.tbxSelectProjectDirectory.Size = new System.Drawing.Size(504, 354);
            this.tbxSelectProjectDirectory.TabIndex = 5;
            this.tbxSelectProjectDirectory.Text = "Select Project Directory";
            // 
            // btnChangeDir
            // 
            this.btnChangeDir.Location = new System.Drawing.Point(464, 96);
            this.btnChangeDir.Name = "btnChangeDir";
            this.btnChangeDir.Size = new System.Drawing.Size(24, 23);
            this.btnChangeDir.TabIndex = 14;
            this.btnChangeDir.Text = "...";
            this.btnChangeDir.Click += new System.EventHandler(this.btnChangeDir_Click);
            // 
            // lblProjectDirectory_1
            // 
            this.lblProjectDirectory_1.Location = new System.Drawing.Point(56, 96);
            this.lblProjectDirectory_1.Name = "lblProjectDirectory_1";
            this.lblProjectDirectory_1.Size = new System.Drawing.Size(100, 16);
            this.lblProjectDirectory_1.TabIndex = 13;
            this.lblProjectDirectory_1.Text = "Project Directory:";
            this.lblProjectDirectory_1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tbxProjectDirectory
            // 
            this.tbxProjectDirectory.Location = new System.Drawing.Point(168, 96);
            this.tbxProjectDirectory.Multiline = true;
            this.tbxProjectDirectory.Name = "tbxProjectDirectory";
            this.tbxProjectDirectory.Size = new System.Drawing.Size(288, 72);
            this.tbxProjectDirectory.TabIndex = 12;
            this.toolTip1.SetToolTip(this.tbxProjectDirectory, "Target directory for the code generation.");
            this.tbxProjectDirectory.TextChanged += new System.EventHandler(this.tbxProjectDirectory_TextChanged);
            // 
            // lblSelectDirectoryHeader
            // 
            this.lblSelectDirectoryHeader.BackColor = System.Drawing.SystemColors.Window;
            this.lblSelectDirectoryHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectDirectoryHeader.Location = new System.Drawing.Point(26, 16);
            this.lblSelectDirectoryHeader.Name = "lblSelectDirectoryHeader";
            this.lblSelectDirectoryHeader.Size = new System.Drawing.Size(392, 32);
            this.lblSelectDirectoryHeader.TabIndex = 11;
            this.lblSelectDirectoryHeader.Text = "Set the Project Directory.";
            // 
            // pbxSelectDirectoryHeader
            // 
            this.pbxSelectDirectoryHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxSelectDirectoryHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbxSelectDirectoryHeader.Image")));
            this.pbxSelectDirectoryHeader.Location = new System.Drawing.Point(2, 0);
            this.pbxSelectDirectoryHeader.Name = "pbxSelectDirectoryHeader";
            this.pbxSelectDirectoryHeader.Size = new System.Drawing.Size(500, 63);
            this.pbxSelectDirectoryHeader.TabIndex = 10;
            this.pbxSelectDirectoryHeader.TabStop = false;
            // 
            // tbxGenerate
            // 
            this.tbxGenerate.Controls.Add(this.lblGenerate_2);
            this.tbxGenerate.Controls.Add(this.cbxGenerateLaunchIde);
            this.tbxGenerate.Controls.Add(this.lblGenerate_1);
            this.tbxGenerate.Controls.Add(this.lblGenerateSourceHeader);
            this.tbxGenerate.Controls.Add(this.pbxGenerateSourceHeader);
            this.tbxGenerate.Location = new System.Drawing.Point(4, 22);
            this.tbxGenerate.Name = "tbxGenerate";
            this.tbxGenerate.Size = new System.Drawing.Size(504, 354);
            this.tbxGenerate.TabIndex = 4;
            this.tbxGenerate.Text = "Generate the Source";
            // 
            // lblGenerate_2
            // 
            this.lblGenerate_2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerate_2.Location = new System.Drawing.Point(48, 320);
            this.lblGenerate_2.Name = "lblGenerate_2";
            this.lblGenerate_2.Size = new System.Drawing.Size(200, 16);
            this.lblGenerate_2.TabIndex = 14;
            this.lblGenerate_2.Text = "To continue click \"Next\".";
            // 
            // cbxGenerateLaunchIde
            // 
            this.cbxGenerateLaunchIde.Location = new System.Drawing.Point(48, 296);
            this.cbxGenerateLaunchIde.Name = "cbxGenerateLaunchIde";
            this.cbxGenerateLaunchIde.Size = new System.Drawing.Size(128, 24);
            this.cbxGenerateLaunchIde.TabIndex = 13;
            this.cbxGenerateLaunchIde.Text = "&Launch IDE";
            this.toolTip1.SetToolTip(this.cbxGenerateLaunchIde, "Starts the development enviroment for the generated code.");
            // 
            // lblGenerate_1
            // 
            this.lblGenerate_1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerate_1.Location = new System.Drawing.Point(48, 96);
            this.lblGenerate_1.Name = "lblGenerate_1";
            this.lblGenerate_1.Size = new System.Drawing.Size(408, 16);
            this.lblGenerate_1.TabIndex = 12;
            this.lblGenerate_1.Text = "Click on \"Next\" to generate the source code.";
            // 
            // lblGenerateSourceHeader
            // 
            this.lblGenerateSourceHeader.BackColor = System.Drawing.SystemColors.Window;
            this.lblGenerateSourceHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGenerateSourceHeader.Location = new System.Drawing.Point(26, 16);
            this.lblGenerateSourceHeader.Name = "lblGenerateSourceHeader";
            this.lblGenerateSourceHeader.Size = new System.Drawing.Size(392, 32);
            this.lblGenerateSourceHeader.TabIndex = 11;
            this.lblGenerateSourceHeader.Text = "Generating the Source.";
            // 
            // pbxGenerateSourceHeader
            // 
            this.pbxGenerateSourceHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxGenerateSourceHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbxGenerateSourceHeader.Image")));
            this.pbxGenerateSourceHeader.Location = new System.Drawing.Point(2, 0);
            this.pbxGenerateSourceHeader.Name = "pbxGenerateSourceHeader";
            this.pbxGenerateSourceHeader.Size = new System.Drawing.Size(500, 63);
            this.pbxGenerateSourceHeader.TabIndex = 10;
            this.pbxGenerateSourceHeader.TabStop = false;
            // 
            // tbxCsvSettings
            // 
            this.tbxCsvSettings.Controls.Add(this.label2);
            this.tbxCsvSettings.Controls.Add(this.pictureBox5);
            this.tbxCsvSettings.Controls.Add(this.label1);
            this.tbxCsvSettings.Controls.Add(this.btnCsvSettingsOk);
            this.tbxCsvSettings.Controls.Add(this.gbxCsvSettings_3);
            this.tbxCsvSettings.Controls.Add(this.gbxCsvSettings_2);
            this.tbxCsvSettings.Controls.Add(this.gbxCsvSettings_1);
            this.tbxCsvSettings.Controls.Add(this.lblCsvSettingsHeader);
            this.tbxCsvSettings.Controls.Add(this.pbxCsvSettingsHeader);
            this.tbxCsvSettings.Location = new System.Drawing.Point(4, 22);
            this.tbxCsvSettings.Name = "tbxCsvSettings";
            this.tbxCsvSettings.Size = new System.Drawing.Size(504, 354);
            this.tbxCsvSettings.TabIndex = 2;
            this.tbxCsvSettings.Text = "CSV Settings";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(194, 267);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Default settings";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::RenbeTo.HFI.Tools.CodeGenerator.Properties.Resources.paperclip;
            this.pictureBox5.Location = new System.Drawing.Point(168, 263);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox5.TabIndex = 18;
            this.pictureBox5.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(165, 295);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(228, 13);
            this.label1.TabIndex = 15;
            this.label1.Text = "Click on \"Next\" to go to \"Read CSV file\" page.";
            // 
            // btnCsvSettingsOk
            // 
            this.btnCsvSettingsOk.Location = new System.Drawing.Point(168, 225);
            this.btnCsvSettingsOk.Name = "btnCsvSettingsOk";
            this.btnCsvSettingsOk.Size = new System.Drawing.Size(137, 23);
            this.btnCsvSettingsOk.TabIndex = 13;
            this.btnCsvSettingsOk.Text = "&Safe changes";
            this.btnCsvSettingsOk.Click += new System.EventHandler(this.btnCsvSettingsOk_Click);
            // 
            // gbxCsvSettings_3
            // 
            this.gbxCsvSettings_3.Controls.Add(this.pictureBox4);
            this.gbxCsvSettings_3.Controls.Add(this.rbtnCsvSet_PD_VertLine);
            this.gbxCsvSettings_3.Controls.Add(this.rbtnCsvSet_PD_Semicolon);
            this.gbxCsvSettings_3.Controls.Add(this.rbtnCsvSet_PD_Tab);
            this.gbxCsvSettings_3.Location = new System.Drawing.Point(168, 88);
            this.gbxCsvSettings_3.Name = "gbxCsvSettings_3";
            this.gbxCsvSettings_3.Size = new System.Drawing.Size(137, 100);
            this.gbxCsvSettings_3.TabIndex = 12;
            this.gbxCsvSettings_3.TabStop = false;
            this.gbxCsvSettings_3.Text = "Processdata delimiter";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::RenbeTo.HFI.Tools.CodeGenerator.Properties.Resources.paperclip;
            this.pictureBox4.Location = new System.Drawing.Point(99, 44);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(20, 20);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox4.TabIndex = 17;
            this.pictureBox4.TabStop = false;
            // 
            // rbtnCsvSet_PD_VertLine
            // 
            this.rbtnCsvSet_PD_VertLine.Location = new System.Drawing.Point(8, 72);
            this.rbtnCsvSet_PD_VertLine.Name = "rbtnCsvSet_PD_VertLine";
            this.rbtnCsvSet_PD_VertLine.Size = new System.Drawing.Size(76, 16);
            this.rbtnCsvSet_PD_VertLine.TabIndex = 2;
            this.rbtnCsvSet_PD_VertLine.Tag = "";
            this.rbtnCsvSet_PD_VertLine.Text = "|";
            this.rbtnCsvSet_PD_VertLine.Click += new System.EventHandler(this.rbtnPD_D_Click);
            // 
            // rbtnCsvSet_PD_Semicolon
            // 
            this.rbtnCsvSet_PD_Semicolon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnCsvSet_PD_Semicolon.Location = new System.Drawing.Point(8, 48);
            this.rbtnCsvSet_PD_Semicolon.Name = "rbtnCsvSet_PD_Semicolon";
            this.rbtnCsvSet_PD_Semicolon.Size = new System.Drawing.Size(76, 16);
            this.rbtnCsvSet_PD_Semicolon.TabIndex = 1;
            this.rbtnCsvSet_PD_Semicolon.Text = ";";
            this.rbtnCsvSet_PD_Semicolon.Click += new System.EventHandler(this.rbtnPD_D_Click);
            // 
            // rbtnCsvSet_PD_Tab
            // 
            this.rbtnCsvSet_PD_Tab.Location = new System.Drawing.Point(8, 24);
            this.rbtnCsvSet_PD_Tab.Name = "rbtnCsvSet_PD_Tab";
            this.rbtnCsvSet_PD_Tab.Size = new System.Drawing.Size(76, 16);
            this.rbtnCsvSet_PD_Tab.TabIndex = 0;
            this.rbtnCsvSet_PD_Tab.Text = "<TAB>";
            this.rbtnCsvSet_PD_Tab.Click += new System.EventHandler(this.rbtnPD_D_Click);
            // 
            // gbxCsvSettings_2
            // 
            this.gbxCsvSettings_2.Controls.Add(this.pictureBox3);
            this.gbxCsvSettings_2.Controls.Add(this.rbtnCsvSet_TD_Apostroph);
            this.gbxCsvSettings_2.Controls.Add(this.rbtnCsvSet_TD_Quote);
            this.gbxCsvSettings_2.Controls.Add(this.rbtnCsvSet_TD_None);
            this.gbxCsvSettings_2.Location = new System.Drawing.Point(24, 208);
            this.gbxCsvSettings_2.Name = "gbxCsvSettings_2";
            this.gbxCsvSettings_2.Size = new System.Drawing.Size(120, 100);
            this.gbxCsvSettings_2.TabIndex = 11;
            this.gbxCsvSettings_2.TabStop = false;
            this.gbxCsvSettings_2.Text = "Text delimiter";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::RenbeTo.HFI.Tools.CodeGenerator.Properties.Resources.paperclip;
            this.pictureBox3.Location = new System.Drawing.Point(83, 68);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(20, 20);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 17;
            this.pictureBox3.TabStop = false;
            // 
            // rbtnCsvSet_TD_Apostroph
            // 
            this.rbtnCsvSet_TD_Apostroph.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnCsvSet_TD_Apostroph.Location = new System.Drawing.Point(8, 72);
            this.rbtnCsvSet_TD_Apostroph.Name = "rbtnCsvSet_TD_Apostroph";
            this.rbtnCsvSet_TD_Apostroph.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_TD_Apostroph.TabIndex = 2;
            this.rbtnCsvSet_TD_Apostroph.Tag = "";
            this.rbtnCsvSet_TD_Apostroph.Text = "'";
            this.rbtnCsvSet_TD_Apostroph.Click += new System.EventHandler(this.rbtnTxt_D_Click);
            // 
            // rbtnCsvSet_TD_Quote
            // 
            this.rbtnCsvSet_TD_Quote.Location = new System.Drawing.Point(8, 46);
            this.rbtnCsvSet_TD_Quote.Name = "rbtnCsvSet_TD_Quote";
            this.rbtnCsvSet_TD_Quote.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_TD_Quote.TabIndex = 1;
            this.rbtnCsvSet_TD_Quote.Text = "\"";
            this.rbtnCsvSet_TD_Quote.Click += new System.EventHandler(this.rbtnTxt_D_Click);
            // 
            // rbtnCsvSet_TD_None
            // 
            this.rbtnCsvSet_TD_None.Location = new System.Drawing.Point(8, 24);
            this.rbtnCsvSet_TD_None.Name = "rbtnCsvSet_TD_None";
            this.rbtnCsvSet_TD_None.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_TD_None.TabIndex = 0;
            this.rbtnCsvSet_TD_None.Text = "<none>";
            this.rbtnCsvSet_TD_None.Click += new System.EventHandler(this.rbtnTxt_D_Click);
            // 
            // gbxCsvSettings_1
            // 
            this.gbxCsvSettings_1.Controls.Add(this.pictureBox1);
            this.gbxCsvSettings_1.Controls.Add(this.rbtnCsvSet_CD_VertLine);
            this.gbxCsvSettings_1.Controls.Add(this.rbtnCsvSet_CD_Comma);
            this.gbxCsvSettings_1.Controls.Add(this.rbtnCsvSet_CD_Tabulator);
            this.gbxCsvSettings_1.Location = new System.Drawing.Point(24, 88);
            this.gbxCsvSettings_1.Name = "gbxCsvSettings_1";
            this.gbxCsvSettings_1.Size = new System.Drawing.Size(120, 100);
            this.gbxCsvSettings_1.TabIndex = 10;
            this.gbxCsvSettings_1.TabStop = false;
            this.gbxCsvSettings_1.Text = "Column delimiter";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RenbeTo.HFI.Tools.CodeGenerator.Properties.Resources.paperclip;
            this.pictureBox1.Location = new System.Drawing.Point(83, 24);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 16;
            this.pictureBox1.TabStop = false;
            // 
            // rbtnCsvSet_CD_VertLine
            // 
            this.rbtnCsvSet_CD_VertLine.Location = new System.Drawing.Point(8, 72);
            this.rbtnCsvSet_CD_VertLine.Name = "rbtnCsvSet_CD_VertLine";
            this.rbtnCsvSet_CD_VertLine.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_CD_VertLine.TabIndex = 2;
            this.rbtnCsvSet_CD_VertLine.Tag = "";
            this.rbtnCsvSet_CD_VertLine.Text = "|";
            this.rbtnCsvSet_CD_VertLine.Click += new System.EventHandler(this.rbtnColumn_Click);
            // 
            // rbtnCsvSet_CD_Comma
            // 
            this.rbtnCsvSet_CD_Comma.Location = new System.Drawing.Point(8, 48);
            this.rbtnCsvSet_CD_Comma.Name = "rbtnCsvSet_CD_Comma";
            this.rbtnCsvSet_CD_Comma.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_CD_Comma.TabIndex = 1;
            this.rbtnCsvSet_CD_Comma.Text = ",";
            this.rbtnCsvSet_CD_Comma.Click += new System.EventHandler(this.rbtnColumn_Click);
            // 
            // rbtnCsvSet_CD_Tabulator
            // 
            this.rbtnCsvSet_CD_Tabulator.BackColor = System.Drawing.SystemColors.Control;
            this.rbtnCsvSet_CD_Tabulator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbtnCsvSet_CD_Tabulator.Location = new System.Drawing.Point(8, 24);
            this.rbtnCsvSet_CD_Tabulator.Name = "rbtnCsvSet_CD_Tabulator";
            this.rbtnCsvSet_CD_Tabulator.Size = new System.Drawing.Size(69, 16);
            this.rbtnCsvSet_CD_Tabulator.TabIndex = 0;
            this.rbtnCsvSet_CD_Tabulator.Text = "<TAB> ";
            this.rbtnCsvSet_CD_Tabulator.UseVisualStyleBackColor = false;
            this.rbtnCsvSet_CD_Tabulator.Click += new System.EventHandler(this.rbtnColumn_Click);
            // 
            // lblCsvSettingsHeader
            // 
            this.lblCsvSettingsHeader.BackColor = System.Drawing.SystemColors.Window;
            this.lblCsvSettingsHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCsvSettingsHeader.Location = new System.Drawing.Point(26, 16);
            this.lblCsvSettingsHeader.Name = "lblCsvSettingsHeader";
            this.lblCsvSettingsHeader.Size = new System.Drawing.Size(392, 32);
            this.lblCsvSettingsHeader.TabIndex = 9;
            this.lblCsvSettingsHeader.Text = "Special settings for the CSV File Parser.";
            // 
            // pbxCsvSettingsHeader
            // 
            this.pbxCsvSettingsHeader.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxCsvSettingsHeader.Image = ((System.Drawing.Image)(resources.GetObject("pbxCsvSettingsHeader.Image")));
            this.pbxCsvSettingsHeader.Location = new System.Drawing.Point(2, 0);
            this.pbxCsvSettingsHeader.Name = "pbxCsvSettingsHeader";
            this.pbxCsvSettingsHeader.Size = new System.Drawing.Size(500, 63);
            this.pbxCsvSettingsHeader.TabIndex = 8;
            this.pbxCsvSettingsHeader.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(432, 16);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Exit";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbxNavigation
            // 
            this.gbxNavigation.Controls.Add(this.btnAbout);
            this.gbxNavigation.Controls.Add(this.btnBack);
            this.gbxNavigation.Controls.Add(this.btnNext);
            this.gbxNavigation.Controls.Add(this.btnCancel);
            this.gbxNavigation.Location = new System.Drawing.Point(-8, 376);
            this.gbxNavigation.Name = "gbxNavigation";
            this.gbxNavigation.Size = new System.Drawing.Size(522, 48);
            this.gbxNavigation.TabIndex = 0;
            this.gbxNavigation.TabStop = false;
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(16, 16);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(72, 23);
            this.btnAbout.TabIndex = 5;
            this.btnAbout.Text = "&About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(272, 16);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(72, 23);
            this.btnBack.TabIndex = 4;
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(350, 16);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(72, 23);
            this.btnNext.TabIndex = 3;
            this.btnNext.Text = "&Next >";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(512, 421);
            this.Controls.Add(this.gbxNavigation);
            this.Controls.Add(this.tabctrlPages);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "HFI Code Generator";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.tabctrlPages.ResumeLayout(false);
            this.tbxStart.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxKullerkette)).EndInit();
            this.tbxSelectCsvFile.ResumeLayout(false);
            this.gbxCsvFile_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxCsvFileHeader)).EndInit();
            this.gbxCsvFile_2.ResumeLayout(false);
            this.tbxSelectGenMethod.ResumeLayout(false);
            this.tbxSelectGenMethod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxGenMethodHeader)).EndInit();
            this.tbxSelectProjectDirectory.ResumeLayout(false);
            this.tbxSelectProjectDirectory.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxSelectDirectoryHeader)).EndInit();
            this.tbxGenerate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxGenerateSourceHeader)).EndInit();
            this.tbxCsvSettings.ResumeLayout(false);
            this.tbxCsvSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.gbxCsvSettings_3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.gbxCsvSettings_2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.gbxCsvSettings_1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxCsvSettingsHeader)).EndInit();
            this.gbxNavigation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }


        #region Application events

        /// <summary>
        /// WinForms and the shell dialogs used here (open file, folder browser) need a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, which is why it comes before the form is
            // constructed.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }

        /// <summary>
        /// Shows the tabs as buttons at a fixed size of height 1, which hides the tab headers, so
        /// the user can change pages only with Back and Next.
        /// </summary>
        private void Form1_Load(object sender, System.EventArgs e)
        {
            tabctrlPages.Appearance = TabAppearance.Buttons;
            tabctrlPages.SizeMode = TabSizeMode.Fixed;
            tabctrlPages.ItemSize = new System.Drawing.Size(0, 1);
        }

        /// <summary>
        /// Next acts per page. On pages 0, 1 and 3 it simply advances, gated by the current page's
        /// flag. On page 2 it checks input and branches. On page 4 it generates. On page 5 it
        /// returns to the file page.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            switch (tabctrlPages.SelectedIndex)
            {
                // Variable mode jumps to page 4 and skips the directory page; project mode goes to
                // page 3. GoToPage(2) while already on page 2 is a no-op that leaves the error
                // marker showing. Example: variable mode, a template selected, name "Ctl": the
                // marker is cleared and GoToPage(4) succeeds because flag 2 is true and 4 is less
                // than the 6 pages.
                case 2:  // Select Gen. Method
                    if (rbtnGenerateSingleFile.Checked && txtControllerInstanceName.Visible == true)
                    {
                        if (txtControllerInstanceName.Text == "")
                        {
                            errorProvider1.SetError(txtControllerInstanceName, "Missing instance name");
                            this.GoToPage(2);
                        }
                        else
                        {
                            errorProvider1.SetError(txtControllerInstanceName, "");
                            this.GoToPage(4);
                        }
                    }
                    // Only one radio button can be checked, so at most one of these two blocks
                    // acts; with neither checked, Next does nothing on this page.
                    if (rbtnGenerateProject.Checked && txtControllerConnection.Visible == true)
                    {
                        if (txtControllerConnection.Text == "")
                        {
                            errorProvider1.SetError(txtControllerConnection, "Missing connection information");
                            this.GoToPage(2);
                        }
                        else
                        {
                            errorProvider1.SetError(txtControllerConnection, "");
                            this.GoToPage(3);
                        }
                    }
                    break;
                // Runs the generator that matches the chosen mode. Both receive the directory text
                // box value, which in variable mode may never have been set, because page 3 is
                // skipped.
                case 4:  // Generate Code
                    if (rbtnGenerateProject.Checked)
                    {
                        GenerateOneProject(tbxProjectDirectory.Text);
                    }
                    if (rbtnGenerateSingleFile.Checked)
                    {
                        GenerateOneFile(tbxProjectDirectory.Text);
                    }
                    break;
                // The settings page has no forward flag, so Next leaves it by moving back to the
                // file page, which GoToPage always allows.
                case 5: // Last page
                    this.GoToPage(1);
                    break;
                default:
                    this.GoToNextPage();
                    break;
            }
        }

        /// <summary>
        /// Back mirrors Next: from page 4 it returns to the page that led there (3 for project, 2
        /// for variables). On the settings page Back is inert, and other pages step back one.
        /// </summary>
        private void btnBack_Click(object sender, System.EventArgs e)
        {
            int pagenumber = tabctrlPages.SelectedIndex;
            switch (pagenumber)
            {
                case 4:
                    if (rbtnGenerateProject.Checked)
                    {
                        this.GoToPage(3);
                    }
                    if (rbtnGenerateSingleFile.Checked)
                    {
                        this.GoToPage(2);
                    }
                    break;
                case 5: // Last page
                    break;
                default:
                    this.GoToBackPage();
                    break;
            }
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        // Goto next/Previous page
        private void GoToNextPage()
        {
            // Guards against stepping from the settings page onto an index past the last page.
            if (tabctrlPages.SelectedIndex != 5)
            {
                GoToPage(tabctrlPages.SelectedIndex + 1);
            }
        }

        private void GoToBackPage()
        {
            if (tabctrlPages.SelectedIndex > 0)
            {
                GoToPage(tabctrlPages.SelectedIndex - 1);
            }
        }

        /// <summary>
        /// Rules: the same page is a no-op; a forward move needs the current page's flag and an
        /// index below the page count; any backward move to an index of 0 or more is allowed.
        /// Example: on page 1 before a file has parsed, flag 1 is false, so GoToPage(2) does
        /// nothing.
        /// </summary>
        private void GoToPage(int PageNumber)
        {
            if (PageNumber == tabctrlPages.SelectedIndex)
            {
                return;
            }
            if (PageNumber > tabctrlPages.SelectedIndex)
            {
                if ((_allowNextPage[tabctrlPages.SelectedIndex] == true) && (PageNumber < tabctrlPages.TabPages.Count))
                {
                    tabctrlPages.SelectedIndex = PageNumber;
                }
            }
            else if (PageNumber >= 0)
            {
                tabctrlPages.SelectedIndex = PageNumber;
            }
        }

        /// <summary>
        /// Same range checks as GoToPage but without the flags; used to jump from the file page to
        /// the settings page at index 5, which no flag would allow.
        /// </summary>
        private void GoToPageDirect(int PageNumber)
        {
            if (PageNumber == tabctrlPages.SelectedIndex)
            {
                return;
            }
            if (PageNumber > tabctrlPages.SelectedIndex)
            {
                if (PageNumber < tabctrlPages.TabPages.Count)
                {
                    tabctrlPages.SelectedIndex = PageNumber;
                }
            }
            else if (PageNumber >= 0)
            {
                tabctrlPages.SelectedIndex = PageNumber;
            }
        }

        private void btnAbout_Click(object sender, System.EventArgs e)
        {
            AboutForm.frmAbout AboutDialog = new AboutForm.frmAbout();
            AboutDialog.ShowDialog();
        }
        #endregion

        #region Application step 1 -> Read CSV File
        /// <summary>
        /// Runs the parse pipeline: read rows, check and filter entries, convert them to variables,
        /// and pair PCP entries. Each step ticks its checkbox and count label and stops on failure.
        /// Flag 1 is cleared first and set again only after every step succeeds, so a cancelled or
        /// failed read keeps Next blocked.
        /// </summary>
        private void btnCsvFileRead_Click(object sender, System.EventArgs e)
        {
            // The file dialog can change the process's current directory; it is restored on both
            // the OK path and the cancel path.
            string OriginalDirectory = System.IO.Directory.GetCurrentDirectory();

            FileStream FS = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "CSV Files (*.csv)|*.csv";

            // Set the display Labels
            cbxCsvFileRead.Checked = false;
            cbxCsvFileFilterable.Checked = false;
            cbxCsvFileTransform.Checked = false;
            lblCsvFileRead.Text = "0";
            lblCsvFileFilterable.Text = "0";
            lblCsvFileTransform.Text = "0 + 0 PCP";
            _allowNextPage[1] = false;

            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                System.IO.Directory.SetCurrentDirectory(OriginalDirectory);
                lblCsvFilePath.Text = openFileDialog1.FileName;

                object[][] objects;

                // Read CSV file...
                try
                {
                    // Any failure while opening or parsing shows the path and ends the application
                    // rather than returning to the page.
                    FS = new FileStream(openFileDialog1.FileName, FileMode.Open);
                    objects = Parsing.ReadCSV(FS, coldiv, pddiv, textdiv);
                    FS.Close();
                }
                catch (System.Exception)
                {
                    if (FS != null) { FS.Close(); }
                    MessageBox.Show("File open error " + System.IO.Path.GetFullPath(openFileDialog1.FileName), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return;
                }

                // File read und all entries read... collected...
                if (objects == null) { cbxCsvFileRead.Checked = false; return; } else { cbxCsvFileRead.Checked = true; }

                // For the jagged array this is the number of rows read.
                lblCsvFileRead.Text = objects.GetLength(0) + "";

                // Check the entries are filterable...
                Entries csvEntries = new Entries(objects);
                // If the entries are not filterable, the method returns with flag 1 still false.
                if (Parsing.isFilterable(csvEntries)) { cbxCsvFileFilterable.Checked = true; } else { cbxCsvFileFilterable.Checked = false; return; }

                // Filter the entries...
                csvEntries = Parsing.Filter(csvEntries);
                lblCsvFileFilterable.Text = csvEntries.Count + "";

                // Convert entries in variables...
                Vars = Parsing.toVariables(csvEntries, pddiv);
                // A null result ends the pipeline with the transform box unticked and Next
                // blocked.
                if (Vars == null) { cbxCsvFileTransform.Checked = false; return; }

                PCPs = Parsing.findPCPPartner(Vars);
                // Vars is cleared as well, so a half-built result is never left for the
                // generators.
                if (PCPs == null) { cbxCsvFileTransform.Checked = false; Vars = null; return; }

                cbxCsvFileTransform.Checked = true;
                // Example: 12 variables and 3 PCP partners show "12 + 3 PCP".
                lblCsvFileTransform.Text = Vars.Count + " + " + PCPs.Count + " PCP";
                _allowNextPage[1] = true;
            }
            System.IO.Directory.SetCurrentDirectory(OriginalDirectory);
        }

        /// <summary>
        /// Changing delimiters invalidates any earlier parse, so the indicators and flag 1 are
        /// reset before jumping directly to the settings page; Load_Config then syncs the radio
        /// buttons and delimiter fields from the saved file.
        /// </summary>
        private void btnCsvSettings_Click(object sender, System.EventArgs e)
        {
            // Set the display Labels
            cbxCsvFileRead.Checked = false;
            cbxCsvFileFilterable.Checked = false;
            cbxCsvFileTransform.Checked = false;
            lblCsvFileRead.Text = "0";
            lblCsvFileFilterable.Text = "0";
            lblCsvFileTransform.Text = "0 + 0 PCP";
            _allowNextPage[1] = false;

            this.GoToPageDirect(5);
            this.Load_Config();
        }
        #endregion

        #region Application step 2 -> CSV File Settings
        /// <summary>
        /// Persists the current radio states and delimiters; the new delimiters take effect on the
        /// next file read.
        /// </summary>
        private void btnCsvSettingsOk_Click(object sender, System.EventArgs e)
        {
            Save_Config();
        }

        private void rbtnColumn_Click(object sender, System.EventArgs e)
        {
            // The tab button's text is "<TAB> " with a trailing space, so Trim is needed before
            // the "<TAB>" comparison; "," and "|" are used as written.
            coldiv = ((RadioButton)sender).Text.Trim();
            if (coldiv == "<TAB>") { coldiv = "\t"; }
        }

        private void rbtnPD_D_Click(object sender, System.EventArgs e)
        {
            // The process-data tab button's text has no trailing space, so no trim is needed to
            // match "<TAB>".
            pddiv = ((RadioButton)sender).Text;
            if (pddiv == "<TAB>") { pddiv = "\t"; }
        }

        private void rbtnTxt_D_Click(object sender, System.EventArgs e)
        {
            textdiv = ((RadioButton)sender).Text;
            if (textdiv == "<none>") { textdiv = ""; }
        }
        #endregion

        #region Application step 3 -> Select Generated Code Target
        // One of the template was selected, actualize the state of the page...
        private void lstSelectControllerType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetStateSelectProjectPage();
        }
        // Actualize the choices of valid controller
        private void rbtnGenerateProject_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires on both buttons when the mode switches, so the work is done
            // only for the newly checked one. Both modes list the same template folder from
            // settings, and clearing the selection keeps flag 2 false until a template is picked
            // again.
            if (rbtnGenerateProject.Checked == true)
            {
                lbxValidTemplates.SelectedIndex = -1;       // deselcet items...
                lblControllerConnection.Text = "Controller Connection";

                ActualizeValidDirectories(Properties.Settings.Default.SourcePath_PrjTemplates);

                txtControllerConnection.Visible = true;
                // The connection and instance-name boxes sit at the same position, so only the one
                // for the current mode is visible; btnNext_Click checks this visibility.
                txtControllerInstanceName.Visible = false;
                txtControllerConnection.Text = "";

                cbxGenerateLaunchIde.Visible = true;        // only for projects can be demanded to show...
                SetStateSelectProjectPage();
            }
        }
        private void rbtnGenerateSingleFile_CheckedChanged(object sender, System.EventArgs e)
        {
            // The instance name is not cleared here; picking a template fills it from
            // Template.ini.
            if (rbtnGenerateSingleFile.Checked == true)
            {
                lbxValidTemplates.SelectedIndex = -1;       // deselcet items...
                lblControllerConnection.Text = "Controller class name";

                ActualizeValidDirectories(Properties.Settings.Default.SourcePath_PrjTemplates);

                txtControllerConnection.Visible = false;
                txtControllerInstanceName.Visible = true;

                cbxGenerateLaunchIde.Visible = false;       // only for projects, a demand to show can be send...
                SetStateSelectProjectPage();
            }
            // Runs on every change of this button, checked or not, so switching modes always
            // removes stale error markers.
            errorProvider1.SetError(txtControllerInstanceName, "");
            errorProvider1.SetError(txtControllerConnection, "");
        }
        // Define the path depending on the selected project type
        private void lbxValidTemplates_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // SelectedIndex becomes -1 when a mode switch clears the list, and there is nothing to
            // load then.
            if (lbxValidTemplates.SelectedIndex == -1) { return; }
            if (rbtnGenerateProject.Checked == true)
            {
                DefinePath(Properties.Settings.Default.SourcePath_PrjTemplates);
                // Proposes <Documents>\<template name> as the target. For example, template "Demo"
                // gives "...\Documents\Demo". Setting the text fires TextChanged, which enables
                // Next on the directory page.
                tbxProjectDirectory.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + lbxValidTemplates.SelectedItem.ToString();
            }
            if (rbtnGenerateSingleFile.Checked == true)
            {
                DefinePath(Properties.Settings.Default.SourcePath_PrjTemplates);
                // Pre-fills the instance name from the ControllerName key in the [Project] section
                // of the template's INI file.
                txtControllerInstanceName.Text = PrjIniFile.IniReadValue("Project", "ControllerName");
            }
            SetStateSelectProjectPage();
        }

        /// <summary>
        /// Flag 2 becomes true only when a mode is chosen and a template is selected.
        /// </summary>
        private void SetStateSelectProjectPage()
        {
            if ((rbtnGenerateSingleFile.Checked == true) || (rbtnGenerateProject.Checked == true))
            {
                _allowNextPage[2] = (lbxValidTemplates.SelectedIndex != -1);
            }
            else
            {
                _allowNextPage[2] = false;
            }
        }
        #endregion

        #region Application step 4 -> Select the Generated Code Target
        private void btnChangeDir_Click(object sender, System.EventArgs e)
        {
            string OriginalDirectory = System.IO.Directory.GetCurrentDirectory();

            // Cleared before the dialog, so cancelling leaves Next blocked until the text box
            // changes.
            _allowNextPage[3] = false;
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = "Please give the target folder for the generated project. This Wizard will not create a subdirectory.";
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                destination = folderBrowserDialog1.SelectedPath;
                tbxProjectDirectory.Text = destination;
                _allowNextPage[3] = true;
            }
            System.IO.Directory.SetCurrentDirectory(OriginalDirectory);
        }

        private void tbxProjectDirectory_TextChanged(object sender, System.EventArgs e)
        {
            _allowNextPage[3] = false;
            // Any non-empty text enables Next; whether the path exists is not checked here.
            if (tbxProjectDirectory.Text.Length > 0) { destination = tbxProjectDirectory.Text; _allowNextPage[3] = true; }
        }
        #endregion

        #region Application step 5 -> Generate Code, project or simple header file generation
        // Creates a build project
        private void GenerateOneProject(string TargetDirectory)
        {
            // Builds a project: checks the INI file, recreates the target folder, copies the
            // shared libraries and then the template files, lets CopyTemplate rewrite the
            // template's parse file with the variables, and optionally opens the solution. Errors
            // before generation end the application.
            string ProjectLibDir;
            string ErrorCFG = "";

            // The library folder lies inside the target, so it is recreated after the target is
            // wiped.
            ProjectLibDir = Path.Combine(TargetDirectory, Properties.Settings.Default.DestPath_PrjLibraries);

            // Check INI File...
            try
            {
                if (!File.Exists(IniFilePath)) { throw new System.Exception(String.Format("File \"{0}\" does not exist", IniFilePath)); }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error while open INI File! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Check directories, delete when exist...
            try
            {
                if (Directory.Exists(TargetDirectory))
                {
                    // The default button is Cancel; Cancel ends the whole application, while OK
                    // deletes the existing folder and all of its contents.
                    if (MessageBox.Show("Target project directory exist!\r\n" + TargetDirectory + "\r\nSelect OK to delete the directory,\r\n or Cancel to abort the code generation.", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2) == DialogResult.Cancel)
                    {
                        Application.Exit();
                        return;
                    }
                    else
                    {
                        Directory.Delete(TargetDirectory, true);
                    }
                }
                Directory.CreateDirectory(TargetDirectory);
                // Only delete library directory
                if (Directory.Exists(ProjectLibDir))
                {
                    Directory.Delete(ProjectLibDir, true);
                }
                Directory.CreateDirectory(ProjectLibDir);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Create project directory error! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Copy the libraries first, then the template ...
            string LibraryDir = Path.Combine(Application.StartupPath, "Libraries");
            // The libraries go into the library subfolder, then the template tree goes into the
            // target root. CopyRecursive leaves out Template.ini and .svn folders and has already
            // reported any failure.
            if (!CopyRecursive(LibraryDir, ProjectLibDir)) { Application.Exit(); return; }
            if (!CopyRecursive(SourceDirectory, TargetDirectory)) { Application.Exit(); return; }

            // Copy templates...
            _copyTemplates = new CopyTemplate();
            // In project mode the controller name comes from Template.ini, not from the text box.
            _copyTemplates.ControllerName = PrjIniFile.IniReadValue("Project", "ControllerName");
            _copyTemplates.IoDevices = Vars;
            _copyTemplates.PcpDevices = PCPs;

            // The INI value must parse as a Boolean such as "True" or "False"; otherwise Convert
            // throws and the global handler reports it.
            _copyTemplates.MinimasterCompression = Convert.ToBoolean(PrjIniFile.IniReadValue("Controller", "MinimasterCompression"));
            _copyTemplates.OnlyGenerateVariables = false;
            _copyTemplates.ControllerConnection = txtControllerConnection.Text;

            // PrgLanguage is stored as an integer and cast to CopyTemplate.FileType. The parse
            // file has the same relative name in the template folder (source) and in the target
            // (output).
            if (_copyTemplates.ModifyCodeFile((CopyTemplate.FileType)Convert.ToInt32(PrjIniFile.IniReadValue("Project", "PrgLanguage")), SourceDirectory + "\\" + PrjIniFile.IniReadValue("Project", "ParseFile"), TargetDirectory + "\\" + PrjIniFile.IniReadValue("Project", "ParseFile")))
            {
                MessageBox.Show("Generation successful.\n" + ErrorCFG, Application.ProductName);
                // The solution is expected to be named after the template folder, for example Demo
                // → <target>\Demo.sln.
                SolutionPath = TargetDirectory + "\\" + SelectedTemplate + ".sln";
                if (cbxGenerateLaunchIde.Checked == true)
                {
                    if (!File.Exists(SolutionPath))
                    {
                        MessageBox.Show("Solution dosn't exist \r\nPath: " + SolutionPath, Application.ProductName);
                    }
                    else
                    {
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(SolutionPath, null);
                        info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                        // Shell execution opens the .sln with whatever application the system
                        // associates with it; a launch failure is reported without undoing the
                        // generation.
                        info.UseShellExecute = true;
                        try
                        {
                            System.Diagnostics.Process.Start(info);
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show("Cannot start Visual Studio! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Closing the main form ends Application.Run in Main, which ends the program after
                // a successful project generation.
                this.Close();
            }
            else
            {
                MessageBox.Show("Code generation failed.", Application.ProductName);
            }
        }

        // Generates only the code with the variables and shows it...
        private void GenerateOneFile(string TargetDirectory)
        {
            // Builds only the variable code in memory with the instance name from the text box,
            // then shows it in a separate window instead of writing files.
            MemoryStream CodeMemory;
            string ErrorCFG = "";

            // Check INI File...
            try
            {
                if (!File.Exists(IniFilePath))
                {
                    throw new System.Exception("File does not exist");
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Error while open INI File! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return;
            }

            // Copy a codeblock, and insert it...
            _copyTemplates = new CopyTemplate();
            _copyTemplates.ControllerName = txtControllerInstanceName.Text;
            _copyTemplates.IoDevices = Vars;
            _copyTemplates.PcpDevices = PCPs;
            _copyTemplates.MinimasterCompression = Convert.ToBoolean(PrjIniFile.IniReadValue("Controller", "MinimasterCompression"));
            _copyTemplates.OnlyGenerateVariables = true;

            // Uses "/" as the separator here; Windows path handling accepts it alongside
            // backslash.
            CodeMemory = _copyTemplates.GetSourceFileWithCodeContent((CopyTemplate.FileType)Convert.ToInt32(PrjIniFile.IniReadValue("Project", "PrgLanguage")), SourceDirectory + "/" + PrjIniFile.IniReadValue("Project", "ParseFile"));

            if (CodeMemory != null)
            {
                MessageBox.Show("Generation successful.\n" + ErrorCFG, Application.ProductName);

                // Show
                tbxGeneratedCode GeneratedCodeForm = new tbxGeneratedCode();
                // Rewinds the stream so ReadToEnd starts at the first byte, whatever position the
                // generator left it at.
                CodeMemory.Seek(0, SeekOrigin.Begin);

                TextReader reader = new StreamReader(CodeMemory);
                GeneratedCodeForm.Content.Text = reader.ReadToEnd();

                // The wizard is reset to the start page and hidden; closing the code window runs
                // diag_Closed, which closes this form and ends the program.
                this.GoToPage(0);
                GeneratedCodeForm.Closed += new EventHandler(diag_Closed);
                GeneratedCodeForm.Show();
                this.Hide();
            }
            else
            {
                MessageBox.Show("Generation failed.", Application.ProductName);
            }
        }

        private void OutputCode_Closed(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Application generics
        private void DefinePath(string SourceDir)
        {
            // Example: StartupPath C:\App, settings folder "Templates", template "Demo" gives
            // SourceDirectory C:\App\Templates\Demo and IniFilePath
            // C:\App\Templates\Demo\Template.ini.
            AppDirectory = Application.StartupPath;
            if (lbxValidTemplates.SelectedIndex >= 0)
            {
                SelectedTemplate = lbxValidTemplates.SelectedItem.ToString();
                SourceDirectory = AppDirectory + "\\" + SourceDir + "\\" + SelectedTemplate;
                IniFilePath = SourceDirectory + "\\Template.ini";

                PrjIniFile = new IniFile(IniFilePath);
            }
            else
            {
                PrjIniFile = null;
            }
        }

        // Update directory list...
        private void ActualizeValidDirectories(string SubDirectory)
        {
            // Each subfolder of StartupPath\<SubDirectory> is listed by name as a template. If the
            // folder cannot be read, the error is shown and the list stays empty, so flag 2 cannot
            // become true.
            string[] Files = null;
            lbxValidTemplates.Items.Clear();
            try
            {
                Files = Directory.GetDirectories(Application.StartupPath + "\\" + SubDirectory);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Read directory error! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (Files != null)
            {
                foreach (string file in Files)
                {
                    lbxValidTemplates.Items.Add(Path.GetFileName(file));
                }
            }
        }
        #endregion

        #region Generics
        // Special class for csv configuration...
        [Serializable]
        class SaveData
        {
            /// <summary>
            /// DataContractSerializer writes the fields of this [Serializable] type. The col_1–3,
            /// pd_1–3 and text_1–3 flags map to the Tab/Comma/VertLine, Tab/Semicolon/VertLine and
            /// None/Quote/Apostroph radio buttons.
            /// </summary>
            public string coldiv;
            public string pddiv;
            public string textdiv;
            public bool text_1;
            public bool text_2;
            public bool text_3;
            public bool pd_1;
            public bool pd_2;
            public bool pd_3;
            public bool col_1;
            public bool col_2;
            public bool col_3;
        }

        /// <summary>
        /// FileMode.Create overwrites any earlier file at the path taken from the application
        /// settings; a write failure ends the application.
        /// </summary>
        private void Save_Config()
        {
            Stream FS = null;
            SaveData dataObject = new SaveData();

            dataObject.col_1 = rbtnCsvSet_CD_Tabulator.Checked;
            dataObject.col_2 = rbtnCsvSet_CD_Comma.Checked;
            dataObject.col_3 = rbtnCsvSet_CD_VertLine.Checked;
            dataObject.coldiv = coldiv;

            dataObject.pd_1 = rbtnCsvSet_PD_Tab.Checked;
            dataObject.pd_2 = rbtnCsvSet_PD_Semicolon.Checked;
            dataObject.pd_3 = rbtnCsvSet_PD_VertLine.Checked;
            dataObject.pddiv = pddiv;

            dataObject.text_1 = rbtnCsvSet_TD_None.Checked;
            dataObject.text_2 = rbtnCsvSet_TD_Quote.Checked;
            dataObject.text_3 = rbtnCsvSet_TD_Apostroph.Checked;
            dataObject.textdiv = textdiv;

            try
            {
                FS = new FileStream(Properties.Settings.Default.PathConfigurationFile, FileMode.Create);
                DataContractSerializer serializer = new DataContractSerializer(typeof(SaveData));
                serializer.WriteObject(FS, dataObject);
                FS.Close();
            }
            catch (System.Exception ex)
            {
                if (FS != null) { FS.Close(); }
                MessageBox.Show("File creation error \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }
        }

        /// <summary>
        /// Restores the radio states and delimiters from the saved file. Any failure (missing file,
        /// unreadable XML, wrong type) falls back to tab, semicolon and apostrophe, matching the
        /// field initializers, and writes those defaults back through Save_Config.
        /// </summary>
        private void Load_Config()
        {
            Stream FS = null;
            SaveData dataObject;
            DataContractSerializer deserializer;

            try
            {
                FS = new FileStream(Properties.Settings.Default.PathConfigurationFile, FileMode.Open);
                deserializer = new DataContractSerializer(typeof(SaveData));
                dataObject = (SaveData)deserializer.ReadObject(FS);
                FS.Close();

                rbtnCsvSet_CD_Tabulator.Checked = dataObject.col_1;
                rbtnCsvSet_CD_Comma.Checked = dataObject.col_2;
                rbtnCsvSet_CD_VertLine.Checked = dataObject.col_3;
                coldiv = dataObject.coldiv;

                rbtnCsvSet_PD_Tab.Checked = dataObject.pd_1;
                rbtnCsvSet_PD_Semicolon.Checked = dataObject.pd_2;
                rbtnCsvSet_PD_VertLine.Checked = dataObject.pd_3;
                pddiv = dataObject.pddiv;

                rbtnCsvSet_TD_None.Checked = dataObject.text_1;
                rbtnCsvSet_TD_Quote.Checked = dataObject.text_2;
                rbtnCsvSet_TD_Apostroph.Checked = dataObject.text_3;
                textdiv = dataObject.textdiv;
            }
            catch (System.Exception)
            {
                if (FS != null) { FS.Close(); }
                // reset to defaults...
                rbtnCsvSet_CD_Tabulator.Checked = true;
                rbtnCsvSet_CD_Comma.Checked = false;
                rbtnCsvSet_CD_VertLine.Checked = false;
                coldiv = "\t";

                rbtnCsvSet_PD_Tab.Checked = false;
                rbtnCsvSet_PD_Semicolon.Checked = true;
                rbtnCsvSet_PD_VertLine.Checked = false;
                pddiv = ";";

                rbtnCsvSet_TD_None.Checked = false;
                rbtnCsvSet_TD_Quote.Checked = false;
                rbtnCsvSet_TD_Apostroph.Checked = true;
                textdiv = "'";

                // safe default...
                Save_Config();
            }

        }

        // Copy directory recursive and ignore version control entries...
        private bool CopyRecursive(string source, string destination)
        {
            // Copies every file except Template.ini, overwriting existing ones, then recreates
            // each subfolder not ending in ".svn" and recurses into it. On an error it shows a
            // message, calls Application.Exit, and returns false so callers stop; Exit only asks
            // the message loop to end, so the return is what halts the copy.
            string[] Files = new string[0];
            string[] Directories = new string[0];

            try
            {
                Files = Directory.GetFiles(source + "\\", "*");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Read files error! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }
            foreach (string file in Files)
            {
                try
                {
                    if (Path.GetFileName(file) != "Template.ini")
                    {
                        File.Copy(file, Path.Combine(destination, Path.GetFileName(file)), true);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("File copy error! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    return false;
                }
            }

            try
            {
                Directories = Directory.GetDirectories(source);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Read directories error! \r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
                return false;
            }

            foreach (string directory in Directories)
            {
                int LastIndex = 0;
                string DirName = string.Empty;

                // Ignore svn entries (versioning)
                if (!directory.EndsWith(".svn"))
                {
                    try
                    {
                        LastIndex = directory.LastIndexOf("\\");
                        // Takes the text after the last backslash. For example,
                        // "C:\App\Templates\Demo\Src" gives "Src", created under the destination.
                        DirName = directory.Substring(LastIndex + 1, directory.Length - (LastIndex + 1));
                        Directory.CreateDirectory(Path.Combine(destination, DirName));
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("Create directories error!\r\nMessage: " + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        return false;
                    }
                    if (!CopyRecursive(directory, Path.Combine(destination, DirName))) { return false; }
                }
            }
            return true;
        }

        // Called after query of the source code... close
        void diag_Closed(object sender, EventArgs e)
        {
            // The main form is hidden while the code window is open; closing it here ends
            // Application.Run and the program.
            this.Close();
        }
        #endregion

        private void tabctrlPages_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
