/*
 * Hidden, borderless, zero-opacity form that owns the tray icon and the window handle the global
 * hotkey is registered on. GetInstance keeps one instance. Its Load handler starts the
 * StoreManager, registers the hotkey and starts the UIManager, and WndProc turns hotkey messages
 * into show or hide requests. Closing unregisters the hotkey and clears the instance, while the
 * tray menu offers about, settings, update and exit.
 */
namespace Shuriken
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    using Shuriken.Core.UI;
    using Shuriken.Utils;
    using Shuriken.Core.Utils;
    using Shuriken.Core.Store;

    public class frmHidden : Form
    {
        private const int WM_HOTKEY = 0x0312;
        /// <summary>
        /// Singleton instance; cleared on close so a later GetInstance builds a new form.
        /// </summary>
        private static frmHidden m_ourselves = null;
        private NotifyIcon notifyIcon1;
        private IContainer components;
        private ContextMenu contextMenu1;
        private MenuItem menuItemExit;
        private MenuItem menuItemCheckForUpdate;
        private MenuItem menuItemSeparator;
        private MenuItem menuItemSettings;
        private MenuItem menuItemAbout;

        public frmHidden()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHidden));
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemSettings = new System.Windows.Forms.MenuItem();
            this.menuItemCheckForUpdate = new System.Windows.Forms.MenuItem();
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
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemAbout,
            this.menuItemSettings,
            this.menuItemCheckForUpdate,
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
            // menuItemCheckForUpdate
            // 
            this.menuItemCheckForUpdate.Index = 2;
            this.menuItemCheckForUpdate.Text = "Check for Update";
            this.menuItemCheckForUpdate.Click += new System.EventHandler(this.menuItemCheckForUpdate_Click);
            // 
            // menuItemSeparator
            // 
            this.menuItemSeparator.Index = 3;
            this.menuItemSeparator.Text = "-";
            // 
            // menuItemExit
            // 
            this.menuItemExit.Index = 4;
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
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.frmHidden_Load);
            this.Closed += new System.EventHandler(this.frmHidden_Closed);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Returns the singleton instance of the hidden window (or creates it)
        /// </summary>
        public static frmHidden GetInstance()
        {
            if (m_ourselves == null)
            {
                m_ourselves = new frmHidden();
            }

            return m_ourselves;
        }

        private void frmHidden_Closed(Object sender, EventArgs e)
        {
            // The hotkey is tied to this form's handle, so it is released before the form goes
            // away.
            Hotkey.UnregisterFormHotkey();
            m_ourselves = null;
        }

        // Override WndProc for filtering to handle hotkey messages.
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Hotkey messages are handled here and not passed to the base WndProc.
                case WM_HOTKEY:
                    {
                        HandleWmHotKey(ref m);
                        break;
                    }

                default:
                    {
                        base.WndProc(ref m);
                        break;
                    }
            }
        }

        private void HandleWmHotKey(ref Message m)
        {
            Debug.WriteLine("HandleWmHotKey (frmHidden.cs)", "UI");
            // For WM_HOTKEY, wParam is the id given at registration.
            int wParam = m.WParam.ToInt32();
            // The low word of lParam holds the modifier flags and the high word holds the
            // virtual-key code.
            uint lParam = (uint)(m.LParam.ToInt32() & 0xFFFF);
            uint lParamHiWord = (uint)m.LParam.ToInt32() >> 16;

            switch (wParam)
            {
                // Id 1 is the id Hotkey uses when it registers and unregisters the application
                // hotkey.
                case 1:
                    UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.Hotkey);
                    break;
            }
        }

        /// <summary>
        /// Public entry point that runs the same startup as the Load event.
        /// </summary>
        public void LoadForm(Object sender, EventArgs e)
        {
            frmHidden_Load(sender, e);
        }

        /// <summary>
        /// The three singletons are created here so the first hotkey press finds the store and UI
        /// ready. A failed hotkey registration shows a message rather than stopping startup.
        /// </summary>
        private void frmHidden_Load(object sender, EventArgs e)
        {
            // Make sure store is initiated.
            StoreManager storeManager = StoreManager.GetDefaultInstance();

            // Register hotkey at startup for current user.
            Hotkey.RegisterHotkeyAtStartup();

            // Make sure UI is initiated.
            Shuriken.Core.UI.UIManager uiManager = Shuriken.Core.UI.UIManager.GetDefaultInstance();
        }

        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            // The cast assumes the tray raises Click with MouseEventArgs. Only a left click
            // toggles the UI, leaving the right button to the context menu.
            MouseEventArgs me = (MouseEventArgs)e;

            Tracer.WriteVerbose("notifyIcon1_Click (frmHidden.cs)", "UI");

            if (me.Button == MouseButtons.Left)
            {
                UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.NotifyIcon);
            }
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            this.QuitApplication();
        }

        private void QuitApplication()
        {
            // The tray icon is hidden first so it does not linger after the process is killed.
            notifyIcon1.Visible = false;
            this.Close();
            this.Dispose();
            Process.GetCurrentProcess().Kill();
        }

        private void menuItemCheckForUpdate_Click(object sender, EventArgs e)
        {
            if (Deployment.CheckApplicationUpdate())
            {
                // The prompt's default button is No.
                if (MessageBox.Show("New version available. Would you like to update your Shuriken installation?",
                    "Checking for application update", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // After the update is downloaded, Application.Restart starts the application
                    // again.
                    Deployment.DownloadUpdate();
                    Application.Restart();
                }
            }
            else
            {
                MessageBox.Show("No new version available!",
                    "Checking for application update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void menuItemSettings_Click(object sender, EventArgs e)
        {
            // Settings and About are modal; each dialog is disposed once it closes.
            frmSettings dlg = new frmSettings();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            frmAbout dlg = new frmAbout();
            dlg.ShowDialog();
            dlg.Dispose();
        }
    }
}
