/*
 * Shows one text value in two controls stacked at the same spot inside a rounded gradient panel: a
 * multiline text box for editing and a label for display. The ControlSelected setter stores the
 * flag and calls ControlSelectedChanged, which swaps which of the two is shown, recolours the
 * panel and, when editing ends, copies the box's text into the label. TextContent reads from the
 * text box and writes to both controls. The constructor must run InitializeComponent before any
 * state change, because every later step uses the controls it creates.
 */
using System;
using System.Windows.Forms;

namespace Shuriken.Core.UI.StandardUI
{
    /// <summary>
    /// A text slot that shows an editable text box while selected and a read-only label with the
    /// same text while not selected.
    /// </summary>
    public class TextItemView : UserControl
    {
        /// <summary>
        /// Only the constructor and the ControlSelected setter change this flag, and each follows
        /// it with ControlSelectedChanged so the look always matches it.
        /// </summary>
        private bool m_ControlSelected;
        private Ascend.Windows.Forms.GradientPanel detailsPanel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds the current value; the label only copies it when TextContent is set or editing
        /// ends.
        /// </summary>
        private TextBox txtText;
        private Label lblText;

        #region Constructors

        public TextItemView()
        {
            this.InitializeComponent();
            this.m_ControlSelected = false;
            this.txtText.Text = string.Empty;
            // Called from the constructor so that the initial look matches the unselected state.
            ControlSelectedChanged(this.m_ControlSelected);
        }
        #endregion Constructors

        #region Properties

        public string TextContent
        {
            get
            {
                // Reads the text box, not the label, so text typed during editing is returned
                // before the slot loses selection.
                return txtText.Text;
            }
            set
            {
                TextContentChanged(value);
            }
        }

        /// <summary>
        /// Both controls are written so that the new value shows whichever of them is visible.
        /// </summary>
        private void TextContentChanged(string content)
        {
            txtText.Text = content;
            lblText.Text = content;
        }

        public bool ControlSelected
        {
            get
            {
                return this.m_ControlSelected;
            }
            set
            {
                this.m_ControlSelected = value;
                ControlSelectedChanged(this.m_ControlSelected);
            }
        }

        #endregion Properties

        private void ControlSelectedChanged(bool controlSelected)
        {
            if (controlSelected)
            {
                this.detailsPanel.GradientHighColor = System.Drawing.Color.Linen;
                this.detailsPanel.GradientLowColor = System.Drawing.Color.Orange;
                this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Orange);
                this.lblText.Visible = false;
                this.txtText.Enabled = true;
                this.txtText.Visible = true;
                // The existing text is selected so that typing replaces it.
                this.txtText.SelectAll();
                // Focus comes after the box is made visible and enabled, since a hidden or
                // disabled control cannot take keyboard focus.
                this.txtText.Focus();
            }
            else
            {
                // Disabling as well as hiding keeps the box from taking keystrokes while the label
                // is shown.
                this.txtText.Enabled = false;
                this.txtText.Visible = false;
                this.lblText.Visible = true;
                // The label takes the text as it stood when editing ended.
                this.lblText.Text = txtText.Text;
                this.detailsPanel.GradientHighColor = System.Drawing.Color.White;
                this.detailsPanel.GradientLowColor = System.Drawing.Color.LightSteelBlue;
                this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Gray);
            }
        }

        internal void HandleBackKeyPressed()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
        private void InitializeComponent()
        {
            this.detailsPanel = new Ascend.Windows.Forms.GradientPanel();
            this.txtText = new System.Windows.Forms.TextBox();
            this.lblText = new System.Windows.Forms.Label();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // detailsPanel
            // 
            this.detailsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.detailsPanel.Border = new Ascend.Border(1);
            this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.SystemColors.Control);
            this.detailsPanel.Controls.Add(this.txtText);
            this.detailsPanel.Controls.Add(lblText);
            this.detailsPanel.CornerRadius = new Ascend.CornerRadius(8);
            this.detailsPanel.GradientHighColor = System.Drawing.Color.White;
            this.detailsPanel.GradientLowColor = System.Drawing.Color.LightSteelBlue;
            this.detailsPanel.Location = new System.Drawing.Point(3, 7);
            this.detailsPanel.Name = "detailsPanel";
            this.detailsPanel.Size = new System.Drawing.Size(290, 61);
            this.detailsPanel.TabIndex = 5;            
            // 
            // txtText
            //             
            this.txtText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtText.Location = new System.Drawing.Point(5, 5);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(280, 51);
            this.txtText.TabIndex = 0;            
            // 
            // lblText
            //
            this.lblText.Location = new System.Drawing.Point(5, 5);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(280, 51);
            this.lblText.TabIndex = 1;
            this.lblText.Visible = false;
            // 
            // ctrlTextPanelX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.detailsPanel);

            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ctrlTextPanelX";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.Size = new System.Drawing.Size(296, 75);
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
