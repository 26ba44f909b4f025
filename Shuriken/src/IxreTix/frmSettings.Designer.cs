namespace Shuriken
{
    partial class frmSettings
    {
        private System.Windows.Forms.Keys m_Hotkey;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("System", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Contacts", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "Test",
            "subitem",
            "subitem"}, -1);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] {
            "test2",
            "subitem1",
            "subitem2"}, -1);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "Test3",
            "subitem1",
            "subitem2"}, -1);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] {
            "Test4",
            "subitem2",
            "subitem3"}, -1);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.settingsTab = new System.Windows.Forms.TabControl();
            this.cfgGeneralPage = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkAutoStart = new System.Windows.Forms.CheckBox();
            this.hotkeyEditor1 = new Shuriken.Core.UI.Controls.HotkeyEditor();
            this.lblShortcut = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.storeRefreshValue = new System.Windows.Forms.NumericUpDown();
            this.cfgStorePage = new System.Windows.Forms.TabPage();
            this.listViewStore = new System.Windows.Forms.ListView();
            this.columnStoreName = new System.Windows.Forms.ColumnHeader();
            this.columnItemCount = new System.Windows.Forms.ColumnHeader();
            this.columnStoreEnabled = new System.Windows.Forms.ColumnHeader();
            this.settingsTab.SuspendLayout();
            this.cfgGeneralPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.storeRefreshValue)).BeginInit();
            this.cfgStorePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(186, 322);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Save";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(267, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // settingsTab
            // 
            this.settingsTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTab.Controls.Add(this.cfgGeneralPage);
            this.settingsTab.Controls.Add(this.cfgStorePage);
            this.settingsTab.Location = new System.Drawing.Point(4, 3);
            this.settingsTab.Name = "settingsTab";
            this.settingsTab.SelectedIndex = 0;
            this.settingsTab.Size = new System.Drawing.Size(338, 313);
            this.settingsTab.TabIndex = 2;            
            // 
            // cfgGeneralPage
            // 
            this.cfgGeneralPage.Controls.Add(this.groupBox1);
            this.cfgGeneralPage.Location = new System.Drawing.Point(4, 22);
            this.cfgGeneralPage.Name = "cfgGeneralPage";
            this.cfgGeneralPage.Padding = new System.Windows.Forms.Padding(3);
            this.cfgGeneralPage.Size = new System.Drawing.Size(330, 287);
            this.cfgGeneralPage.TabIndex = 0;
            this.cfgGeneralPage.Text = "General";
            this.cfgGeneralPage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkAutoStart);
            this.groupBox1.Controls.Add(this.hotkeyEditor1);
            this.groupBox1.Controls.Add(this.lblShortcut);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.storeRefreshValue);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(318, 141);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "General";
            // 
            // checkAutoStart
            // 
            this.checkAutoStart.AutoSize = true;
            this.checkAutoStart.Location = new System.Drawing.Point(100, 94);
            this.checkAutoStart.Name = "checkAutoStart";
            this.checkAutoStart.Size = new System.Drawing.Size(70, 17);
            this.checkAutoStart.TabIndex = 5;
            this.checkAutoStart.Text = "AutoStart";
            this.checkAutoStart.UseVisualStyleBackColor = true;
            // 
            // hotkeyEditor1
            // 
            this.hotkeyEditor1.Location = new System.Drawing.Point(100, 22);
            this.hotkeyEditor1.Name = "hotkeyEditor1";
            this.hotkeyEditor1.SelectionColor = System.Drawing.Color.LightBlue;
            this.hotkeyEditor1.Shortcut = System.Windows.Forms.Keys.None;
            this.hotkeyEditor1.Size = new System.Drawing.Size(127, 20);
            this.hotkeyEditor1.TabIndex = 4;
            this.hotkeyEditor1.Text = "None";
            // 
            // lblShortcut
            // 
            this.lblShortcut.AutoSize = true;
            this.lblShortcut.Location = new System.Drawing.Point(22, 25);
            this.lblShortcut.Name = "lblShortcut";
            this.lblShortcut.Size = new System.Drawing.Size(47, 13);
            this.lblShortcut.TabIndex = 3;
            this.lblShortcut.Text = "Shortcut";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Store Refresh";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(181, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "minutes.";
            // 
            // storeRefreshValue
            // 
            this.storeRefreshValue.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::Shuriken.Core.Properties.Settings.Default, "StoreRefreshInterval", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.storeRefreshValue.Location = new System.Drawing.Point(100, 58);
            this.storeRefreshValue.Name = "storeRefreshValue";
            this.storeRefreshValue.Size = new System.Drawing.Size(75, 20);
            this.storeRefreshValue.TabIndex = 1;
            this.storeRefreshValue.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});            
            // 
            // cfgStorePage
            // 
            this.cfgStorePage.Controls.Add(this.listViewStore);
            this.cfgStorePage.Location = new System.Drawing.Point(4, 22);
            this.cfgStorePage.Name = "cfgStorePage";
            this.cfgStorePage.Padding = new System.Windows.Forms.Padding(3);
            this.cfgStorePage.Size = new System.Drawing.Size(330, 287);
            this.cfgStorePage.TabIndex = 1;
            this.cfgStorePage.Text = "Store";
            this.cfgStorePage.UseVisualStyleBackColor = true;
            // 
            // listViewStore
            // 
            this.listViewStore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnStoreName,
            this.columnItemCount,
            this.columnStoreEnabled});
            this.listViewStore.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewStore.FullRowSelect = true;
            listViewGroup1.Header = "System";
            listViewGroup1.Name = "listViewSystemGroup";
            listViewGroup2.Header = "Contacts";
            listViewGroup2.Name = "listViewContactsGroup";
            this.listViewStore.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            listViewItem1.Group = listViewGroup1;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.Group = listViewGroup1;
            listViewItem3.Group = listViewGroup2;
            listViewItem4.Group = listViewGroup2;
            this.listViewStore.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.listViewStore.Location = new System.Drawing.Point(3, 3);
            this.listViewStore.Name = "listViewStore";
            this.listViewStore.Size = new System.Drawing.Size(324, 281);
            this.listViewStore.TabIndex = 0;
            this.listViewStore.UseCompatibleStateImageBehavior = false;
            this.listViewStore.View = System.Windows.Forms.View.Details;
            this.listViewStore.DoubleClick += new System.EventHandler(this.listViewStore_DoubleClick);
            // 
            // columnStoreName
            // 
            this.columnStoreName.Text = "Name";
            this.columnStoreName.Width = 180;
            // 
            // columnItemCount
            // 
            this.columnItemCount.Text = "Count";
            this.columnItemCount.Width = 50;
            // 
            // columnStoreEnabled
            // 
            this.columnStoreEnabled.Text = "Status";
            this.columnStoreEnabled.Width = 70;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 357);
            this.Controls.Add(this.settingsTab);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Shuriken settings";
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSettings_FormClosed);
            this.settingsTab.ResumeLayout(false);
            this.cfgGeneralPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.storeRefreshValue)).EndInit();
            this.cfgStorePage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TabControl settingsTab;
        private System.Windows.Forms.TabPage cfgGeneralPage;
        private System.Windows.Forms.TabPage cfgStorePage;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown storeRefreshValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListView listViewStore;
        private System.Windows.Forms.ColumnHeader columnStoreName;
        private System.Windows.Forms.ColumnHeader columnItemCount;
        private System.Windows.Forms.ColumnHeader columnStoreEnabled;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblShortcut;
        private Shuriken.Core.UI.Controls.HotkeyEditor hotkeyEditor1;
        private System.Windows.Forms.CheckBox checkAutoStart;
    }
}
