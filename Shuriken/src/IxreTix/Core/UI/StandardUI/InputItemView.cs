/*
 * Shows the current search state: the typed term, a result count, and one item's name with
 * hit-mask highlighting, its description and its icon. ShowDisplayItem fills all of these, but the
 * icon is drawn later by the panel's Paint handler from a stored key. ControlSelected switches the
 * details panel between highlighted and plain colors, and RegisterParentForm must be called before
 * ShowDisplayItem.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Shuriken.Base;
using System.Diagnostics;
using System.Drawing;
using Shuriken.Core.Store;

namespace Shuriken.Core.UI.StandardUI
{
    public partial class InputItemView : UserControl
    {
        /// <summary>
        /// Image key painted by IconPanel_Paint and set by ShowDisplayItem.
        /// </summary>
        private String ImageKey = string.Empty;

        public InputItemView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because both setters write to the labels it creates.
            SearchCount = 0;
            SearchTerm = string.Empty;
        } // End Constructor

        public String SearchTerm
        {
            get { return lblSearchTerm.Text; }
            set { lblSearchTerm.Text = value; }
        } // End Property SearchKey

        int m_ItemCount;

        public int SearchCount
        {
            get { return m_ItemCount; }
            set
            {
                m_ItemCount = value;

                UpdateItemCount(m_ItemCount);
            } // End Set

        } // End Property ItemCount

        private void UpdateItemCount(int itemCount)
        {
            // Example: 0 or any negative count shows No Items, 1 shows 1 Item, and 5 shows 5
            // Items.
            if (itemCount <= 0)
                lblNumberItem.Text = "No Items";
            else if (itemCount == 1)
                lblNumberItem.Text = "1 Item";
            else
                lblNumberItem.Text = itemCount + " Items";
        } // End private void UpdateItemCount(Int32 itemCount)

        bool m_ControlSelected = false;

        public bool ControlSelected
        {
            get { return m_ControlSelected; }
            set
            {
                m_ControlSelected = value;
                ControlSelectedChanged(m_ControlSelected);
            } // End Set
        } // End Property ControlSelected

        private void ControlSelectedChanged(bool controlSelected)
        {
            if (controlSelected)
            {
                this.detailsPanel.GradientHighColor = System.Drawing.Color.Linen;
                this.detailsPanel.GradientLowColor = System.Drawing.Color.Orange;
                this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Orange);

            }
            else
            {
                // The plain border is Gray, while the designer starts with the Control color, so
                // the look changes the first time this is set to false.
                this.detailsPanel.GradientHighColor = System.Drawing.Color.White;
                this.detailsPanel.GradientLowColor = System.Drawing.Color.LightSteelBlue;
                this.detailsPanel.BorderColor = new Ascend.BorderColor(System.Drawing.Color.Gray);

            }
        } // End private void ControlSelectedChanged(bool controlSelected)

        public void ShowDisplayItem(ISearchable DisplayItem, 
                                    string SearchKey, 
                                    int ItemCount)
        {
            // Requires RegisterParentForm to have run and a non-null item.
            Trace.Assert(m_ParentForm != null);
            Trace.Assert(DisplayItem != null);

            SearchTerm = SearchKey;
            SearchCount = ItemCount;

            //set text
            lbDisplaylItemDescription.Text = DisplayItem.Description;
            lblDisplayItemName.Text = DisplayItem.Name;
            lblDisplayItemName.HitMask = DisplayItem.HitMask;

            // Only the key is stored here; Invalidate schedules a repaint, and IconPanel_Paint
            // draws the image then.
            ImageKey = DisplayItem.Icon;
            IconPanel.Invalidate();
        }

        #region Form Events
       
        private void IconPanel_Paint(object sender, PaintEventArgs e)
        {
            if (!String.IsNullOrEmpty(ImageKey))
            {
                // Draws a 32-pixel image offset by one pixel inside the 34-pixel panel; nothing is
                // drawn while the key is null or empty.
                ImageStore.DrawImage(e.Graphics,1, 1, 32, 32, ImageKey);
            }
        }
        #endregion

        #region Contorl Handler Registration
        frmMain m_ParentForm = null;

        internal void RegisterParentForm(frmMain ParentForm)
        {
            m_ParentForm = ParentForm;
        }
        #endregion
    }
}
