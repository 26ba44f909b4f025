/*
 * Hosts the owner-drawn result list, replaces its contents in one step, reports each selection
 * change to the main form and shows the position as "n of m". BeginUpdate and EndUpdate bracket
 * bulk changes to hold back redrawing.
 */
using System;
using System.Windows.Forms;
using Shuriken.Core.Store;

namespace Shuriken.Core.UI.StandardUI
{
    public partial class ItemListView : UserControl
    {
        public ItemListView()
        {
            InitializeComponent();
            // Owner-drawn variable mode makes the list box call its own item measuring and drawing
            // overrides.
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

        internal void SetItems(SortedDisplayItemList DisplayItems)
        {
            ctrlItemListBox.Items.Clear();
            ctrlItemListBox.Items.AddRange(DisplayItems.ToArray());
        }

        public int SelectedIndex
        {
            get { return ctrlItemListBox.SelectedIndex; }
            set { ctrlItemListBox.SelectedIndex = value; }
        }

        private void ctrlItemListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // FindForm gives null when the control is not on a form, hence the check; a host of
            // another form type makes the cast throw.
            frmMain mainForm = (frmMain)FindForm();
            if (mainForm != null)
            {
                mainForm.DetailsSelectIndexChanged(ctrlItemListBox.SelectedIndex);
            }
            // With no selection the index is -1, so the label reads "0 of N".
            lblCountMeasure.Text = (ctrlItemListBox.SelectedIndex + 1) + " of " + ctrlItemListBox.Items.Count;
        }

        private void ctrlItemListX_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ctrlItemListBox.Focus();
            }
        }
    }
}
