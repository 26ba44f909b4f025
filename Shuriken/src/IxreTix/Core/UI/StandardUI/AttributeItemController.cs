/*
 * Backs one display slot of the main form with a text panel, passing the search key, visibility
 * and selection straight through to that panel.
 */
using System;
using System.Collections.Generic;
using Shuriken.Core.Store;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.UI.StandardUI
{
    /// <summary>
    /// Never offers tab completion or search mode, and its back-key and detail navigation methods
    /// always return false.
    /// </summary>
    public class AttributeItemController : IUIDisplaySlot
    {
        private TextItemView m_TextPanel;
        protected frmMain m_ParentForm;

        public AttributeItemController(frmMain ParentForm, TextItemView UIControlPanel)
        {
            m_ParentForm = ParentForm;

            m_TextPanel = UIControlPanel;

            // Writes through the Visible property, so the panel starts hidden.
            Visible = false;
        }


        #region IUIDisplaySlot Members

        public bool IsTABPossible
        {
            get { return false ; }
        }

        public MutableIndexSet HitMask
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// Reads and writes the panel's text directly, so DisplayText always returns the same
        /// value.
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
        /// Each read builds a new empty list, so the slot shows no items and changes made to the
        /// returned list are lost.
        /// </summary>
        public SortedDisplayItemList DisplayItems
        {
            get { 
                return new SortedDisplayItemList();
            }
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
        /// Selecting shows the panel before marking it selected; deselecting only clears the flag
        /// and leaves the panel visible.
        /// </summary>
        private void ChangeSelectedSlot(bool value)
        {
            // Make my panel visible if not

            if (value)
            {
                m_TextPanel.Show();
            }

            m_TextPanel.ControlSelected = value;
        }

        public ISearchable SelectedDisplayItem
        {
            get { throw new Exception("The method or operation is not implemented."); }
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
            get { return false ; }
        }

        public string DisplayText
        {
            get { return m_TextPanel.TextContent; }
        }

        /// <summary>
        /// Does nothing, so the panel text survives when the UI provider erases the current slot's
        /// key after a slot change.
        /// </summary>
        public void EraseSearchKey()
        {
            
        }

        #endregion
    }
}
