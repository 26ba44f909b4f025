namespace Shuriken.Core.UI.StandardUI
{
    partial class ItemListView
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
            this.gradientPanel1 = new Ascend.Windows.Forms.GradientPanel();
            this.lblCountMeasure = new System.Windows.Forms.Label();
            this.ctrlItemListBox = new ctrlItemListBox();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AntiAlias = true;
            this.gradientPanel1.Border = new Ascend.Border(2);
            this.gradientPanel1.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.AppWorkspace);
            this.gradientPanel1.Controls.Add(this.lblCountMeasure);
            this.gradientPanel1.Controls.Add(this.ctrlItemListBox);
            this.gradientPanel1.CornerRadius = new Ascend.CornerRadius(2);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.GradientHighColor = System.Drawing.Color.White;
            this.gradientPanel1.GradientLowColor = System.Drawing.Color.LightGray;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(269, 319);
            this.gradientPanel1.TabIndex = 0;
            // 
            // lblCountMeasure
            // 
            this.lblCountMeasure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCountMeasure.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountMeasure.Location = new System.Drawing.Point(5, 297);
            this.lblCountMeasure.Name = "lblCountMeasure";
            this.lblCountMeasure.Size = new System.Drawing.Size(259, 18);
            this.lblCountMeasure.TabIndex = 4;
            this.lblCountMeasure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ctrlItemListBox
            // 
            this.ctrlItemListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ctrlItemListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ctrlItemListBox.FormattingEnabled = true;
            this.ctrlItemListBox.Location = new System.Drawing.Point(5, 6);
            this.ctrlItemListBox.Margin = new System.Windows.Forms.Padding(0);
            this.ctrlItemListBox.Name = "ctrlItemListBox";
            this.ctrlItemListBox.Size = new System.Drawing.Size(259, 286);
            this.ctrlItemListBox.TabIndex = 3;
            this.ctrlItemListBox.SelectedIndexChanged += new System.EventHandler(this.ctrlItemListBox_SelectedIndexChanged);
            // 
            // ItemListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ctrlItemListX";
            this.Size = new System.Drawing.Size(269, 319);
            this.VisibleChanged += new System.EventHandler(this.ctrlItemListX_VisibleChanged);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ascend.Windows.Forms.GradientPanel gradientPanel1;
        public ctrlItemListBox ctrlItemListBox;
        private System.Windows.Forms.Label lblCountMeasure;
    }
}
