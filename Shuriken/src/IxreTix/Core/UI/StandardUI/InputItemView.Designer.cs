namespace Shuriken.Core.UI.StandardUI
{
    partial class InputItemView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblNumberItem = new System.Windows.Forms.Label();
            this.lblSearchTerm = new System.Windows.Forms.Label();
            this.detailsPanel = new Ascend.Windows.Forms.GradientPanel();
            this.IconPanel = new System.Windows.Forms.Panel();
            this.lblDisplayItemName = new Shuriken.Core.UI.Controls.HitMaskLabel();
            this.lbDisplaylItemDescription = new System.Windows.Forms.Label();
            this.panelTop.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblNumberItem);
            this.panelTop.Controls.Add(this.lblSearchTerm);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(296, 19);
            this.panelTop.TabIndex = 3;
            // 
            // lblNumberItem
            // 
            this.lblNumberItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumberItem.AutoSize = true;
            this.lblNumberItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumberItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblNumberItem.Location = new System.Drawing.Point(215, 3);
            this.lblNumberItem.Name = "lblNumberItem";
            this.lblNumberItem.Size = new System.Drawing.Size(0, 13);
            this.lblNumberItem.TabIndex = 1;
            this.lblNumberItem.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSearchTerm
            // 
            this.lblSearchTerm.AutoSize = true;
            this.lblSearchTerm.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchTerm.Location = new System.Drawing.Point(3, 3);
            this.lblSearchTerm.Name = "lblSearchTerm";
            this.lblSearchTerm.Size = new System.Drawing.Size(0, 13);
            this.lblSearchTerm.TabIndex = 0;
            // 
            // detailsPanel
            // 
            this.detailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsPanel.Border = new Ascend.Border(1);
            this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Control);
            this.detailsPanel.Controls.Add(this.IconPanel);
            this.detailsPanel.Controls.Add(this.lblDisplayItemName);
            this.detailsPanel.Controls.Add(this.lbDisplaylItemDescription);
            this.detailsPanel.CornerRadius = new Ascend.CornerRadius(8);
            this.detailsPanel.GradientHighColor = System.Drawing.Color.White;
            this.detailsPanel.GradientLowColor = System.Drawing.Color.LightSteelBlue;
            this.detailsPanel.Location = new System.Drawing.Point(3, 22);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(290, 50);
            this.detailsPanel.TabIndex = 4;
            // 
            // IconPanel
            // 
            this.IconPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
            this.IconPanel.Location = new System.Drawing.Point(12, 10);
            this.IconPanel.Name = "IconPanel";
            this.IconPanel.Size = new System.Drawing.Size(34, 34);
            this.IconPanel.TabIndex = 4;
            this.IconPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.IconPanel_Paint);
            // 
            // lblDisplayItemName
            // 
            this.lblDisplayItemName.AutoEllipsis = true;
            this.lblDisplayItemName.DisabledLinkColor = System.Drawing.Color.Black;
            this.lblDisplayItemName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDisplayItemName.HighlightColor = System.Drawing.Color.Black;
            this.lblDisplayItemName.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lblDisplayItemName.LinkColor = System.Drawing.Color.Black;
            this.lblDisplayItemName.Location = new System.Drawing.Point(58, 8);
            this.lblDisplayItemName.Name = "lblDisplayItemName";
            this.lblDisplayItemName.Size = new System.Drawing.Size(229, 16);
            this.lblDisplayItemName.TabIndex = 3;
            // 
            // lbDisplaylItemDescription
            // 
            this.lbDisplaylItemDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDisplaylItemDescription.AutoEllipsis = true;
            this.lbDisplaylItemDescription.Location = new System.Drawing.Point(58, 24);
            this.lbDisplaylItemDescription.Name = "lbDisplaylItemDescription";
            this.lbDisplaylItemDescription.Size = new System.Drawing.Size(229, 19);
            this.lbDisplaylItemDescription.TabIndex = 1;
            // 
            // InputItemView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.panelTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InputItemView";
            this.Size = new System.Drawing.Size(296, 75);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.detailsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label lblSearchTerm;
        private System.Windows.Forms.Label lblNumberItem;
        private Ascend.Windows.Forms.GradientPanel detailsPanel;
        private System.Windows.Forms.Label lbDisplaylItemDescription;
        private Shuriken.Core.UI.Controls.HitMaskLabel lblDisplayItemName;
        private System.Windows.Forms.Panel IconPanel;
    }
}
