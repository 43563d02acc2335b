/*
 * Displays generated source text in a resizable window whose only control is a multiline TextBox
 * docked to fill the client area with both scroll bars.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RenbeTo.HFI.Tools.CodeGenerator
{
    public class tbxGeneratedCode : Form
    {

        /// <summary>
        /// Public so callers can set or read the displayed text directly.
        /// </summary>
        public TextBox Content;
        private System.ComponentModel.Container components = null;

        public tbxGeneratedCode()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tbxGeneratedCode));
            this.Content = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Content
            // 
            this.Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Content.Location = new System.Drawing.Point(0, 0);
            this.Content.Multiline = true;
            this.Content.Name = "Content";
            this.Content.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Content.Size = new System.Drawing.Size(688, 510);
            this.Content.TabIndex = 0;
            // 
            // tbxGeneratedCode
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(688, 510);
            this.Controls.Add(this.Content);
            this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            this.Name = "tbxGeneratedCode";
            this.Text = "HFI Code Generator (Generated Sourcecode)";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
