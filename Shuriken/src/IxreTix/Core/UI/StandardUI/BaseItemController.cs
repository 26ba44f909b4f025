using System;
using System.Collections.Generic;

using Shuriken.Core.Store;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.UI.StandardUI
{
    /// <summary>
    /// Basic implementation of IUIDisplaySlot - implements the basic operations that a UIDisplaySlot - which
    /// shows the details for the currently selected item in ItemList - could need.
    /// </summary>
    class BaseItemController : IUIDisplaySlot
    {
        #region Member variables

        private MutableIndexSet m_HitMask;
        private string m_SearchKey;
        private SortedDisplayItemList m_DisplayItems;
        private int m_SelectedItemIndex;
        private bool m_Visible;

        /// <summary>
        /// Pointer to the input panel (view) - used to show/hide and inform it of changes.
        /// </summary>
        protected InputItemView m_InputPanel;
        /// <summary>
        /// Pointer to the parent - used to close/hide and to inform it of changes.
        /// </summary>
        protected frmMain m_ParentForm;
        /// <summary>
        /// Contains the IStore-Item that is currently displayed. Changed by ChangeSelectedItem.
        /// </summary>
        private ISearchable m_CurrentDisplayItem;
                
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="ParentForm">The view that wants to use the base Controller class</param>
        /// <param name="UIControlPanel">The panel showing detailed information</param>
        public BaseItemController(frmMain ParentForm, InputItemView UIControlPanel)
        {
            m_InputPanel = UIControlPanel;
            m_InputPanel.RegisterParentForm(ParentForm);
            m_ParentForm = ParentForm;
        }

        #region IUIDisplaySlot Members

        /// <summary>
        /// Is the IStore-Item in this Slot currently the selected one?
        /// </summary>
        public bool SelectedSlot
        {
            get { return m_InputPanel.ControlSelected; }
            set { m_InputPanel.ControlSelected = value; }
        }

        /// <summary>
        /// The list describing where the item matched the search string and how good
        /// </summary>
        public MutableIndexSet HitMask
        {
            get { return m_HitMask; }
        }

        /// <summary>
        /// The string to search for. When changed, the InputPanel gets notified
        /// </summary>
        public string SearchKey
        {
            get { return m_SearchKey; }
            set 
            { 
                m_SearchKey = value;
                // An empty key is stored but not passed on to the panel, so clearing the search
                // leaves the panel's last term in place.
                if (m_SearchKey.Length > 0)
                {
                    m_InputPanel.SearchTerm = m_SearchKey;
                }
            }
        }

        /// <summary>
        /// The list of items that result from the search - the max number of items is defined in the ItemList.SearchResultMaxCount - Property
        /// </summary>
        public SortedDisplayItemList DisplayItems
        {
            get { return m_DisplayItems; }
        }

        /// <summary>
        /// The list of items that are shown after TAB or on initial display. 
        /// To be overridden in derived classes, else returns an empty list
        /// </summary>
        public virtual SortedDisplayItemList InitialDisplayItems 
        {
            // A new empty list is returned on each call, so changes to the result are never kept.
            get { return new SortedDisplayItemList(); }
        }

        /// <summary>
        /// The index of the currently selected item - on DisplayItems
        /// </summary>
        public int SelectedItemIndex 
        {
            get { return m_SelectedItemIndex; }
            set 
            {
                ChangeSelectedItem(value);
            }
        }

        /// <summary>
        /// Is pressing the TAB key currently supported for this controller?
        /// </summary>
        public bool IsTABPossible
        {
            get { return TABPossible(); }
        }

        /// <summary>
        /// Is pressing the TAB key currently supported for this controller?
        /// Does not support TAB by default
        /// </summary>
        /// <returns></returns>
        protected virtual bool TABPossible()
        {
            return false;
        }

        /// <summary>
        /// Changes the currently selected item to the given index - default method, should be overridden if actions needed to be done
        /// </summary>
        /// <param name="NewIndex">Index into DisplayItems</param>
        protected virtual void ChangeSelectedItem(int NewIndex)
        {
            m_SelectedItemIndex = NewIndex;
            // NewIndex must be a valid index into m_DisplayItems. The value -1 used as "no
            // selection" in BackKeyPressed must never reach this method.
            m_CurrentDisplayItem = m_DisplayItems[m_SelectedItemIndex];
            m_InputPanel.ShowDisplayItem(m_CurrentDisplayItem as ISearchable, SearchKey, DisplayItems.Count);
        }

        /// <summary>
        /// Returns the Item that is associated with the currently selected item.
        /// </summary>
        public ISearchable SelectedDisplayItem
        {
            get { return m_CurrentDisplayItem; }
        }

        /// <summary>
        /// Is this IStore-Item currently visible?
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        /// <summary>
        /// Called by UIController if the user presses BACK to perform 
        /// needed action, like erasing the search key, and return false
        /// to signal completion of the event or return true if event is 
        /// still to be handled
        /// </summary>
        /// <returns></returns>
        public virtual bool BackKeyPressed()
        {
            m_SearchKey = string.Empty;
            m_HitMask = new MutableIndexSet();
            // SelectedDisplayItem must be non-null here. That means ChangeSelectedItem has to have
            // run at least once before BACK is pressed.
            SelectedDisplayItem.HitMask = m_HitMask;
            // The field is set directly so that ChangeSelectedItem, which would index the list, is
            // skipped.
            m_SelectedItemIndex = -1; // signal "no selection"!
            m_DisplayItems.Clear();
            m_InputPanel.ShowDisplayItem(SelectedDisplayItem, SearchKey, DisplayItems.Count);
            
            // BackKeyPressed always returns true, so the caller still treats the event as
            // unhandled.
            m_ParentForm.HideItemList();
            return true;
        }

        /// <summary>
        /// Notifies the UIDisplaySlot about changes that should be shown. Called immediately after a InputMode step.
        /// </summary>
        /// <param name="SearchKey">The current search key.</param>
        /// <param name="CurrentIndex">The index into DisplayItems that is currently selected.</param>
        /// <param name="DisplayItems">The list of items matching the current search key.</param>
        public void UpdateDisplaySlot(string SearchKey, int CurrentIndex, List<ISearchable> DisplayItems)
        {
            this.m_SearchKey = SearchKey;
            // This assigns the field to itself through the property, so the hit mask stays as it
            // was.
            m_HitMask = HitMask;
            // The cast throws unless the caller passes a SortedDisplayItemList.
            m_DisplayItems = (SortedDisplayItemList)DisplayItems;
            // The display items must be assigned before this call, because ChangeSelectedItem
            // indexes into them.
            ChangeSelectedItem(CurrentIndex);
            if (SelectedSlot)
            {
                if (m_ParentForm.IsItemListVisible())
                {
                    m_ParentForm.UpdateListWithItems(m_DisplayItems);
                }
                m_ParentForm.SelectItemOnItemList(CurrentIndex);
            }
        }

        /// <summary>
        /// Selects the next item from item details.
        /// </summary>
        /// <returns></returns>
        public bool SelectNextItemFromDetails()
        {
            return m_ParentForm.SelectNextItemFromDetails(this);
        }

        /// <summary>
        /// Selects the previous item from item details.
        /// </summary>
        /// <returns></returns>
        public bool SelectPreviousItemFromDetails()
        {
            return m_ParentForm.SelectPreviousItemFromDetails(this);
        }

        /// <summary>
        /// Selects the current item from item details.
        /// </summary>
        public bool SelectCurrentItemFromDetails()
        {
            return m_ParentForm.SelectCurrentItemFromDetails(this);
        }

        /// <summary>
        /// Are we currently searching for an IStore-Item?
        /// </summary>
        public bool IsInSearchMode
        {
            get { return true; }
        }

        /// <summary>
        /// The text to show in the text box - the Name
        /// </summary>
        public string DisplayText
        {
            // This throws if called before any item has been selected.
            get { return this.m_CurrentDisplayItem.Name; }
        }

        /// <summary>
        /// Method to erase the search key currently stored in the view.
        /// </summary>
        public void EraseSearchKey()
        {
            this.SearchKey = string.Empty;
        }

        #endregion
    }
}
