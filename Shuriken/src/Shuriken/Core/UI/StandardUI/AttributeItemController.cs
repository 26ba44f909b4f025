/*
 * Display slot that shows free text in a TextItemView inside the main form. Its search key and
 * display text both read the panel's text, and selection and visibility are forwarded to the
 * panel. It takes no part in navigation: TAB, the back key and the detail selection methods all
 * report that nothing happened, and it is never in search mode.
 */
using System;
using System.Collections.Generic;
using Shuriken.Core.Ranking;
using Shuriken.Core.Store;

namespace Shuriken.Core.UI.StandardUI
{
    public class AttributeItemController : IUIDisplaySlot
    {
        TextItemView m_TextPanel;

        protected frmMain m_ParentForm;

        public AttributeItemController(frmMain ParentForm, TextItemView UIControlPanel)
        {
            m_ParentForm = ParentForm;
            m_TextPanel = UIControlPanel;
            // The slot starts hidden until a caller makes it visible.
            Visible = false;
        }
        #region IUIDisplaySlot Members

        public bool IsTABPossible
        {
            get { return false; }
        }

        public MutableIndexSet HitMask
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Reads and writes the panel text directly, so it always matches DisplayText.
        /// </summary>
        public string SearchKey
        {
            get
            {
                return m_TextPanel.TextContent;
            }
            set
            {
                m_TextPanel.TextContent = value;
            }
        }

        /// <summary>
        /// A new empty list on every read; the slot offers no items.
        /// </summary>
        public SortedDisplayItemList DisplayItems
        {
            get { return new SortedDisplayItemList(); }
        }

        public SortedDisplayItemList InitialDisplayItems
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public int SelectedItemIndex
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public bool SelectedSlot
        {
            get
            {
                return m_TextPanel.ControlSelected;
            }
            set
            {
                ChangeSelectedSlot(value);
            }
        }

        /// <summary>
        /// Selecting shows the panel before marking it selected. Deselecting only clears the mark
        /// and leaves the panel visible.
        /// </summary>
        private void ChangeSelectedSlot(bool value)
        {
            if (value == true)
            {
                m_TextPanel.Show();
            }
            m_TextPanel.ControlSelected = value;

        }

        public ISearchable SelectedDisplayItem
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool Visible
        {
            get
            {
                return m_TextPanel.Visible;
            }
            set 
            {
                m_TextPanel.Visible = value;
            }
        }

        /// <summary>
        /// False tells the caller that the slot did not handle the key.
        /// </summary>
        public bool BackKeyPressed()
        {
            return false;
        }

        public void UpdateDisplaySlot(string SearchKey, int CurrentIndex, List<ISearchable> DisplayItems)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool SelectNextItemFromDetails()
        {
            return false;
        }

        public bool SelectPreviousItemFromDetails()
        {
            return false;
        }

        public bool SelectCurrentItemFromDetails()
        {
            return false;
        }

        public bool IsInSearchMode
        {
            get { return false; }
        }

        public string DisplayText
        {
            get { return m_TextPanel.TextContent; }
        }


        /// <summary>
        /// Leaves the panel text as it is.
        /// </summary>
        public void EraseSearchKey()
        {
        }

        #endregion
    }
}
