namespace RenbeTo.AboutForm
{
    partial class frmAbout
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAbout));
            this.l_lblHidden = new System.Windows.Forms.LinkLabel();
            this.pbxCompanyLogo = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblAddress_1 = new System.Windows.Forms.Label();
            this.lblAddress_2 = new System.Windows.Forms.Label();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.l_lbl_Company = new System.Windows.Forms.LinkLabel();
            this.l_lbl_Email = new System.Windows.Forms.LinkLabel();
            this.pbxUrlIcon = new System.Windows.Forms.PictureBox();
            this.pbxEmailIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.pbxCompanyLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbxUrlIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbxEmailIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbxCompanyLogo
            // 
            resources.ApplyResources(this.pbxCompanyLogo, "pbxCompanyLogo");
            this.pbxCompanyLogo.Name = "pbxCompanyLogo";
            this.pbxCompanyLogo.TabStop = false;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblAddress_1
            // 
            resources.ApplyResources(this.lblAddress_1, "lblAddress_1");
            this.lblAddress_1.Name = "lblAddress_1";
            // 
            // lblAddress_2
            // 
            resources.ApplyResources(this.lblAddress_2, "lblAddress_2");
            this.lblAddress_2.Name = "lblAddress_2";
            // 
            // lblSoftware
            // 
            resources.ApplyResources(this.lblSoftware, "lblSoftware");
            this.lblSoftware.Name = "lblSoftware";
            // 
            // l_lbl_Company
            // 
            this.l_lbl_Company.LinkVisited = true;
            resources.ApplyResources(this.l_lbl_Company, "l_lbl_Company");
            this.l_lbl_Company.Name = "l_lbl_Company";
            this.l_lbl_Company.TabStop = true;
            this.l_lbl_Company.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_lblLink_LinkClicked);
            // 
            // l_lblHidden
            // 
            resources.ApplyResources(this.l_lblHidden, "l_lblHidden");
            this.l_lblHidden.Name = "l_lblHidden";
            this.l_lblHidden.TabStop = true;
            // 
            // l_lbl_Email
            // 
            this.l_lbl_Email.LinkVisited = true;
            resources.ApplyResources(this.l_lbl_Email, "l_lbl_Email");
            this.l_lbl_Email.Name = "l_lbl_Email";
            this.l_lbl_Email.TabStop = true;
            this.l_lbl_Email.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.l_lblEmail_LinkClicked);
            // 
            // pbxUrlIcon
            // 
            resources.ApplyResources(this.pbxUrlIcon, "pbxUrlIcon");
            this.pbxUrlIcon.Name = "pbxUrlIcon";
            this.pbxUrlIcon.TabStop = false;
            // 
            // pbxEmailIcon
            // 
            resources.ApplyResources(this.pbxEmailIcon, "pbxEmailIcon");
            this.pbxEmailIcon.Name = "pbxEmailIcon";
            this.pbxEmailIcon.TabStop = false;
            // 
            // frmAbout
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.Controls.Add(this.pbxEmailIcon);
            this.Controls.Add(this.pbxUrlIcon);
            this.Controls.Add(this.l_lbl_Email);
            this.Controls.Add(this.l_lbl_Company);
            this.Controls.Add(this.lblSoftware);
            this.Controls.Add(this.lblAddress_2);
            this.Controls.Add(this.lblAddress_1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.l_lblHidden);
            this.Controls.Add(this.pbxCompanyLogo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmAbout_Load);
            ((System.ComponentModel.ISupportInitialize) (this.pbxCompanyLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbxUrlIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize) (this.pbxEmailIcon)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pbxCompanyLogo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblAddress_1;
        private System.Windows.Forms.Label lblAddress_2;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.LinkLabel l_lbl_Company;
        private System.Windows.Forms.LinkLabel l_lblHidden;
        private System.Windows.Forms.LinkLabel l_lbl_Email;
        private System.Windows.Forms.PictureBox pbxUrlIcon;
        private System.Windows.Forms.PictureBox pbxEmailIcon;
    }
}
