/*
 * Holds application-wide constants and a centring helper for child windows, and provides the About
 * dialog that shows the application name and version from those constants. Def keeps the main
 * window size in a static field, and XPoint and YPoint centre a given window size inside it.
 * FrmAbout builds its controls from resources, fills the software label on Load and opens its link
 * targets through the shell.
 */
using System.Drawing;

namespace RenbeTo.HFI.DeviceExplorer
{
  internal class Def
  {
    /// <summary>
    /// Stays 0×0 until MainWindowSize is set, so until then XPoint and YPoint return 0 for any
    /// non-empty window because the negative offset is clamped.
    /// </summary>
    public static Size MainWindow;
    internal static class Settings
    {
          internal const string EventLogSourceName           = "Sample HFI Device Explorer";
          internal const string AppName                      = "HFI Device Explorer";
          internal const string AppVersion                   = "3.00";
          internal const string AppDataPath                  = "_Test";
          internal const string BackImage                    = "MainPageImage.jpg";
          internal const int    MinFormWidth                 = 1024;
          internal const int    MinFormHeight                = 768;
          internal const string LngDe                        = "de-DE";
          internal const string LngEn                        = "en-GB";
          internal const string UserData                     = "AppMgr.dat";
          internal const string SecretKey                    = "SECRET_KEY_PLACEHOLDER";
          internal const bool   DebugPrint                   = false;
          internal const char   PasswordChar                 = '#';
          /// <summary>
          /// The quoted separators are literals, so the dots, space and colons appear as written in
          /// any culture: day.month.year then hour:minute:second on a 24-hour clock.
          /// </summary>
          internal const string DateTimeFormat               = "dd'.'MM'.'yyyy' 'HH':'mm':'ss";
    }

    static Def() { }

    /// <summary>
		/// Set the main windows size. Call this before call the XPoint or YPoint methode.
		/// </summary>
    internal static  Size MainWindowSize
    {
      get { return MainWindow; }
      set { MainWindow = value; }
    }
    /// <summary>
    /// Calculates the X coordinate for the subwindow. Use this to place windows.
    /// </summary>
    internal static int XPoint (Size windowSize)
    {
      // Centres horizontally. For example, a main width of 1024 and a window width of 400 give
      // (1024 - 400) / 2 = 312. A window wider than the main window gives a negative offset, which
      // is clamped to 0.
      int xp = (MainWindow.Width - windowSize.Width) / 2;
      if (xp < 0) xp = 0;
      return xp;
    }
    /// <summary>
    /// Calculates the Y coordinate for the subwindow. Use this to place windows.
    /// </summary>
    internal static int YPoint(Size windowSize)
    {
      // Same calculation vertically: a main height of 768 and a window height of 300 give 234.
      int yp = (MainWindow.Height - windowSize.Height) / 2;
      if (yp < 0) yp = 0;
      return yp;
    }                    
  }
}

namespace RenbeTo.AboutForm
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using RenbeTo.HFI.DeviceExplorer;

	/// <summary>
	/// Zusammenfassung für FrmAbout.
	/// </summary>
	public class FrmAbout : Form
	{
		private PictureBox _pbxCompanyLogo;
		private Button _btnOk;        
		private Label _lblAddress1;
		private Label _lblAddress2;
		private Label _lblSoftware;
		private LinkLabel _lLblCompany;
		private LinkLabel _lLblHidden;
		private LinkLabel _lLblEmail;
		private PictureBox _pbxUrlIcon;
		private PictureBox _pbxEmailIcon;
		private Container _components = null;        

		public FrmAbout()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( _components != null )
					_components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAbout));
            this._pbxCompanyLogo = new System.Windows.Forms.PictureBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._lblAddress1 = new System.Windows.Forms.Label();
            this._lblAddress2 = new System.Windows.Forms.Label();
            this._lblSoftware = new System.Windows.Forms.Label();
            this._lLblCompany = new System.Windows.Forms.LinkLabel();
            this._lLblHidden = new System.Windows.Forms.LinkLabel();
            this._lLblEmail = new System.Windows.Forms.LinkLabel();
            this._pbxUrlIcon = new System.Windows.Forms.PictureBox();
            this._pbxEmailIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pbxCompanyLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUrlIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxEmailIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // _pbxCompanyLogo
            // 
            resources.ApplyResources(this._pbxCompanyLogo, "_pbxCompanyLogo");
            this._pbxCompanyLogo.Name = "_pbxCompanyLogo";
            this._pbxCompanyLogo.TabStop = false;
            // 
            // _btnOk
            // 
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._btnOk, "_btnOk");
            this._btnOk.Name = "_btnOk";
            this._btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // _lblAddress1
            // 
            resources.ApplyResources(this._lblAddress1, "_lblAddress1");
            this._lblAddress1.Name = "_lblAddress1";
            // 
            // _lblAddress2
            // 
            resources.ApplyResources(this._lblAddress2, "_lblAddress2");
            this._lblAddress2.Name = "_lblAddress2";
            // 
            // _lblSoftware
            // 
            resources.ApplyResources(this._lblSoftware, "_lblSoftware");
            this._lblSoftware.Name = "_lblSoftware";
            // 
            // _lLblCompany
            // 
            this._lLblCompany.LinkVisited = true;
            resources.ApplyResources(this._lLblCompany, "_lLblCompany");
            this._lLblCompany.Name = "_lLblCompany";
            this._lLblCompany.TabStop = true;
            this._lLblCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_lblLink_LinkClicked);
            // 
            // _lLblHidden
            // 
            resources.ApplyResources(this._lLblHidden, "_lLblHidden");
            this._lLblHidden.Name = "_lLblHidden";
            this._lLblHidden.TabStop = true;
            // 
            // _lLblEmail
            // 
            this._lLblEmail.LinkVisited = true;
            resources.ApplyResources(this._lLblEmail, "_lLblEmail");
            this._lLblEmail.Name = "_lLblEmail";
            this._lLblEmail.TabStop = true;
            this._lLblEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_lblEmail_LinkClicked);
            // 
            // _pbxUrlIcon
            // 
            resources.ApplyResources(this._pbxUrlIcon, "_pbxUrlIcon");
            this._pbxUrlIcon.Name = "_pbxUrlIcon";
            this._pbxUrlIcon.TabStop = false;
            // 
            // _pbxEmailIcon
            // 
            resources.ApplyResources(this._pbxEmailIcon, "_pbxEmailIcon");
            this._pbxEmailIcon.Name = "_pbxEmailIcon";
            this._pbxEmailIcon.TabStop = false;
            // 
            // FrmAbout
            // 
            this.AcceptButton = this._btnOk;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this._btnOk;
            this.Controls.Add(this._pbxEmailIcon);
            this.Controls.Add(this._pbxUrlIcon);
            this.Controls.Add(this._lLblEmail);
            this.Controls.Add(this._lLblCompany);
            this.Controls.Add(this._lblSoftware);
            this.Controls.Add(this._lblAddress2);
            this.Controls.Add(this._lblAddress1);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._lLblHidden);
            this.Controls.Add(this._pbxCompanyLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize)(this._pbxCompanyLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxUrlIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._pbxEmailIcon)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Appends the product name to the resource-set title and builds the software label from
        /// Def.Settings: the app name, then "Version : " with AppVersion, each followed by a
        /// newline.
        /// </summary>
        private void frmAbout_Load(object sender, EventArgs e)
        {
            // set project name
            Text += " HFI Device Explorer";
            this._lblSoftware.Text = Def.Settings.AppName + Environment.NewLine + String.Format("Version : {0}", Def.Settings.AppVersion) + Environment.NewLine;
        }

		private void btnOK_Click(object sender, EventArgs e)
		{			
			// _btnOk is both AcceptButton and CancelButton with DialogResult Cancel, so Enter and
			// Escape also end the dialog.
			Close(); 
		}

		private void l_lblLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Hands the target to the shell's default handler. Any exception is caught and
				// ignored, so if no handler starts, the dialog stays open with no message.
				System.Diagnostics.Process.Start("http://www.vendor.example");
			}
			catch 
			{
			}
		}

		private void l_lblEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Same pattern for the mail link, which the default mail handler opens.
				System.Diagnostics.Process.Start("mailto:service@vendor.example");
			}
			catch 
			{
			}
		}
	}
}
