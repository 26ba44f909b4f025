/*
 * Hosts the item list box inside a gradient panel and fills it from a SortedDisplayItemList. It
 * reports selection changes to the owning main form and shows the selected position in a count
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ascend.Windows.Forms;

namespace Shuriken.Core.UI.StandardUI
{
    using Shuriken.Core.Store;

    public partial class ItemListView : UserControl
    {

        #region Constructor
        public ItemListView()
        {
            InitializeComponent();
            // With variable-height owner draw, each item is measured and painted through
            // MeasureItem/DrawItem instead of default text rendering.
            ctrlItemListBox.DrawMode = DrawMode.OwnerDrawVariable;
        }
        internal void BeginUpdate()
        {
            ctrlItemListBox.BeginUpdate();
        }
        internal void EndUpdate()
        {
            ctrlItemListBox.EndUpdate();
        }
        /// <summary>
        /// Replaces the whole item list; callers can bracket this with BeginUpdate/EndUpdate to
        /// hold off repainting.
        /// </summary>
        internal void SetItems(SortedDisplayItemList DisplayItems)
        {
            ctrlItemListBox.Items.Clear();
            ctrlItemListBox.Items.AddRange(DisplayItems.ToArray());
        }
        #endregion
        public int SelectedIndex
        {
            get
            {
                return ctrlItemListBox.SelectedIndex;
            }
            set
            {
                ctrlItemListBox.SelectedIndex = value;
            }
        }

        private void ctrlItemListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The direct cast throws if the control sits on a form of another type. FindForm gives
            // null when the control is on no form, and then only the label is updated.
            frmMain main = (frmMain)this.FindForm();
            
            if (main != null)
            {
                main.DetailsSelectIndexChanged(this.ctrlItemListBox.SelectedIndex);
            }
            // Example: index 2 of 10 items shows "3 of 10"; with nothing selected the index is -1
            // and the label reads "0 of 10".
            lblCountMeasure.Text = (this.ctrlItemListBox.SelectedIndex + 1) + " of " + ctrlItemListBox.Items.Count;
        }

        private void ctrlItemListX_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.ctrlItemListBox.Focus();
            }
        }

    }
}
