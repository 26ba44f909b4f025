/*
 * A list box that draws each search result as a fixed 40-pixel row with its icon, a bold name and
 * a gray description underneath.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Shuriken.Core.Store;

namespace Shuriken.Core.UI.StandardUI
{
    public class ctrlItemListBox : ListBox
    {
        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            e.ItemHeight = 40;
            e.ItemWidth = 300;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // An empty list is drawn as background only, since there is no item to cast.
            if (Items.Count > 0)
            {
                ISearchable itemData = (ISearchable)Items[e.Index];

                // The bold font is made and freed on every draw call.
                Font boldFont = new Font(Font, FontStyle.Bold);

                ImageStore.DrawImage(e.Graphics, e.Bounds.X + 15, e.Bounds.Y + 4, itemData.Icon);

                e.Graphics.DrawString(itemData.Name, boldFont, Brushes.Black, e.Bounds.X + 15 + 32 + 2, e.Bounds.Y + 8);
                // The description sits below the name, offset by the bold font's point size plus
                // 4.
                e.Graphics.DrawString(itemData.Description, Font, Brushes.Gray, e.Bounds.X + 15 + 32 + 2, e.Bounds.Y + 8 + boldFont.SizeInPoints + 4);
                boldFont.Dispose();

            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ctrlItemListBox
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Size = new System.Drawing.Size(120, 95);
            this.ResumeLayout(false);

        }
    }
}
