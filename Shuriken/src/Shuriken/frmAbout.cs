/*
 * Builds a fixed-size modal dialog whose OK button is both the accept and the cancel button, so
 * Enter, Escape and a click all close it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

using Shuriken.Core;

namespace Shuriken
{
    /// <summary>
    /// About box: the product's name and version, as ApplicationEnvironment reads them from the
    /// executable.
    /// </summary>
    public class frmAbout : Form
    {
        public frmAbout()
        {
            // This must run first, because it creates the labels that the next lines write to.
            this.InitializeComponent();
            this.Text = "About " + ApplicationEnvironment.ProductNameShort;
            this.lblProductName.Text = ApplicationEnvironment.ProductName;
            this.lblVersion.Text = "Version " + ApplicationEnvironment.ProductVersion +
                                   " (build " + ApplicationEnvironment.ProductBuildNumber + ")";
        }

        #region Member Variables
        private Label lblProductName;
        private Label lblVersion;
        private Button btnOk;
        #endregion

        #region Designer Code
        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 14F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(12, 12);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(260, 28);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 44);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(260, 20);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(197, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(284, 111);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
