namespace Shuriken.Core.UI.StandardUI
{
    partial class frmMain
    {
        private Ascend.Windows.Forms.GradientPanel gradientPanel;
        private InputItemView SubjectInputPanelX;
        private InputItemView ActionInputPanelX;
        private ItemListView ctrlItemListX;
        private TextItemView AttributeInputPanelX;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gradientPanel = new Ascend.Windows.Forms.GradientPanel();
            this.ctrlItemListX = new ItemListView();

            this.ActionInputPanelX = new InputItemView();
            this.SubjectInputPanelX = new InputItemView();
            
            this.gradientPanel.SuspendLayout();
            
            this.SuspendLayout();
            // 
            // gradientPanel
            // 
            this.gradientPanel.Border = new Ascend.Border(2);
            this.gradientPanel.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.AppWorkspace);
            this.gradientPanel.Controls.Add(this.ActionInputPanelX);
            this.gradientPanel.Controls.Add(this.SubjectInputPanelX);
            this.gradientPanel.CornerRadius = new Ascend.CornerRadius(2);
            this.gradientPanel.GradientHighColor = System.Drawing.Color.White;
            this.gradientPanel.GradientLowColor = System.Drawing.Color.LightGray;
            this.gradientPanel.Location = new System.Drawing.Point(6, 2);
            this.gradientPanel.Margin = new System.Windows.Forms.Padding(0);
            this.gradientPanel.Name = "gradientPanel";
            this.gradientPanel.Size = new System.Drawing.Size(365, 178);
            this.gradientPanel.TabIndex = 3;
            this.ctrlItemListX.Location = new System.Drawing.Point(377, 2);
            this.ctrlItemListX.Name = "ctrlItemListX";
            this.ctrlItemListX.SelectedIndex = -1;
            this.ctrlItemListX.Size = new System.Drawing.Size(332, 276);
            this.ctrlItemListX.TabIndex = 4;
            this.ctrlItemListX.Visible = false;
            
            //ActionInputPanelX
            this.ActionInputPanelX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.ActionInputPanelX.ControlSelected = false;
            this.ActionInputPanelX.Location = new System.Drawing.Point(3, 87);
            this.ActionInputPanelX.Margin = new System.Windows.Forms.Padding(0);
            this.ActionInputPanelX.Name = "ActionInputPanelX";
            this.ActionInputPanelX.SearchCount = 0;
            this.ActionInputPanelX.SearchTerm = "";
            this.ActionInputPanelX.Size = new System.Drawing.Size(359, 80);
            this.ActionInputPanelX.TabIndex = 1;
            //
            // SubjectInputPanelX
            //
            this.SubjectInputPanelX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SubjectInputPanelX.ControlSelected = false;
            this.SubjectInputPanelX.Location = new System.Drawing.Point(3, 7);
            this.SubjectInputPanelX.Margin = new System.Windows.Forms.Padding(0);
            this.SubjectInputPanelX.Name = "SubjectInputPanelX";
            this.SubjectInputPanelX.SearchCount = 0;
            this.SubjectInputPanelX.SearchTerm = "";
            this.SubjectInputPanelX.Size = new System.Drawing.Size(359, 80);
            this.SubjectInputPanelX.TabIndex = 0;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.PaleTurquoise;
            this.ClientSize = new System.Drawing.Size(713, 297);
            this.Controls.Add(this.ctrlItemListX);
            this.Controls.Add(this.gradientPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmMain";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.PaleTurquoise;
            this.Deactivate += new System.EventHandler(this.frmMain_Deactivate);
            this.gradientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
