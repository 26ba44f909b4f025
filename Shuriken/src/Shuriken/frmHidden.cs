/*
 * Runs as the main form passed to Application.Run. Its Load handler creates the store manager,
 * then registers the hotkey, then creates the UI manager. After that, two paths reach the UI
 * manager's show/hide action: a WM_HOTKEY message with id 1 arriving through WndProc, and a left
 * click on the tray icon. The tray menu opens About and Settings as modal dialogs. Exit hides the
 * icon, closes and disposes the form, then kills the process. The static m_ourselves holds the one
 * shared instance.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using Shuriken.Core.Utils;
using Shuriken.Core.UI;
using Shuriken.Core.Store;

namespace Shuriken
{
    /// <summary>
    /// Invisible window (opacity 0, no border, not in the taskbar). It owns the tray icon and
    /// receives WM_HOTKEY messages.
    /// </summary>
    public class frmHidden : Form
    {
        /// <summary>
        /// The Windows message number sent when a registered hotkey is pressed; WndProc compares
        /// each incoming message against it.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;

        public frmHidden()
        {
            this.InitializeComponent();
        }
        #region Member Variables
        private NotifyIcon notifyIcon1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The shared instance handed out by GetInstance; it is null before the first call and
        /// again after the form closes.
        /// </summary>
        private static frmHidden m_ourselves = null;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItemExit;
        private System.Windows.Forms.MenuItem menuItemSeparator;
        private System.Windows.Forms.MenuItem menuItemSettings;
        private System.Windows.Forms.MenuItem menuItemAbout;
        
        #endregion

        #region Methods
        /// <summary>
        /// The components container owns the tray icon, so disposing it here removes the icon;
        /// base.Dispose then releases the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer Code
        /// <summary>
        /// The tray icon becomes visible here, at construction and before Load runs. The menu text
        /// "-" turns the third item into a separator line, and "E&amp;xit" makes x the access key.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHidden));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItemSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenu = this.contextMenu1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Shuriken";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout,
            this.menuItemSettings,
            this.menuItemSeparator,
            this.menuItemExit});
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Index = 0;
            this.menuItemAbout.Text = "About";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemSettings
            // 
            this.menuItemSettings.Index = 1;
            this.menuItemSettings.Text = "Settings";
            this.menuItemSettings.Click += new System.EventHandler(this.menuItemSettings_Click);
            // 
            // menuItemSeparator
            // 
            this.menuItemSeparator.Index = 2;
            this.menuItemSeparator.Text = "-";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 3;
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // frmHidden
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(376, 112);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHidden";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmHidden_Load);
            this.Closed += new System.EventHandler(this.frmHidden_Closed);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Lazily created single instance. It is cleared on close, so the next call creates a new
        /// form.
        /// </summary>
        public static frmHidden GetInstance()
        {
            if (m_ourselves == null)
            {
                m_ourselves = new frmHidden();
            }
            return m_ourselves;
        }

        private void frmHidden_Closed(object sender, EventArgs e)
        {
            // Unregisters the hotkey and clears the instance, so GetInstance builds a fresh form
            // after this one closes.
            Hotkey.UnregisterFormHotkey();
            m_ourselves = null;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Hotkey messages are consumed here and not passed on to base.WndProc.
                case WM_HOTKEY:
                    HandleWmHotKey(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }
        private void HandleWmHotKey(ref Message m)
        {
            // WParam holds the id the hotkey was registered with. Only id 1 triggers an action.
            int id = (int)m.WParam;

            switch (id)
            {
                case 1:
                    UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.Hotkey);
                    break;
            }
        }
        #region Load Functions

        /// <summary>
        /// Lets callers run the load logic without the Load event firing.
        /// </summary>
        public void LoadForm(object sender, EventArgs e)
        {
            // A second call, or a call after Load has fired, repeats each start-up step, including
            // the hotkey registration.
            this.frmHidden_Load(sender, e);
        }
        private void frmHidden_Load(object sender, EventArgs e)
        {
            // Only the call matters here; the returned store manager is discarded.
            StoreManager.GetDefaultInstance();

            // Load Defaults...
            Hotkey.RegisterHotkeyAtStartup();
            // Called only to force creation of the UI manager.
            UIManager.GetDefaultInstance();
        }
        #endregion

        #region Event Handlers
        
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // The tray icon's MouseClick passes MouseEventArgs. Only the left button toggles the
            // window; the right button opens the context menu.
            MouseEventArgs meargs = (MouseEventArgs)e;
            if (meargs.Button == MouseButtons.Left)
            {
                UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.NotifyIcon);
            }
        }
        private void menuItemExit_Click(object sender, EventArgs e)
        {
            QuitApplication();
        }
        internal void QuitApplication()
        {
            // Hides the icon first so it does not linger in the tray after the process is killed.
            notifyIcon1.Visible = false;
            // Close raises Closed, whose handler unregisters the hotkey and clears the shared
            // instance before the process is killed.
            this.Close();
            base.Dispose();
            // Kill ends the process at once, so no later cleanup runs.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        /// <summary>
        /// On Yes, DownloadUpdate finishes installing before Application.Restart starts the new
        /// process; No keeps the running version. When the app is not network deployed, the check
        /// reports false and the "no new version" box is shown.
        /// </summary>
        private void menuItemCheckForUpdate_Click(object sender, System.EventArgs e)
        {
            if (Shuriken.Utils.Deployment.CheckApplicationUpdate())
            {
                if (MessageBox.Show("New version available. Would you like to update your Shuriken installation?", "Checking for application update", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Shuriken.Utils.Deployment.DownloadUpdate();
                    Application.Restart();
                }
            }
            else
            {
                MessageBox.Show("No new version available!", "Checking for application update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void menuItemSettings_Click(object sender, System.EventArgs e)
        {
            
            // ShowDialog blocks until the dialog closes. Dispose is needed because a form shown
            // modally is not disposed when it closes.
            frmSettings frmSettings = new frmSettings();
            frmSettings.ShowDialog();
            frmSettings.Dispose();
            
        }
        private void menuItemAbout_Click(object sender, System.EventArgs e)
        {
            // Follows the same pattern as Settings: a new About box for each click, disposed once
            // the modal loop returns.
            frmAbout frmAbout = new frmAbout();
            frmAbout.ShowDialog();
            frmAbout.Dispose();
        }
        #endregion

        #endregion
       
    }
}
