using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Shuriken.Core.Ranking;
using Shuriken.Core.Store;

namespace Shuriken.Core.UI
{
    /// <summary>
    /// DisplaySlot represent a part of the GUI where several ISearchable items will be displayed..
    /// </summary>
    interface IUIDisplaySlot
    {
        /// <summary>
        /// Hit mask requested by the UI..
        /// </summary>
        MutableIndexSet HitMask { get; }

        /// <summary>
        /// Current searchkey into the searchbox..
        /// </summary>
        string SearchKey { get; set; }
        
        /// <summary>
        /// List of items to be displayed..
        /// </summary>
        SortedDisplayItemList DisplayItems { get; }

        /// <summary>
        /// Return the items that were originally in the slot..
        /// </summary>
        SortedDisplayItemList InitialDisplayItems { get; }

        /// <summary>
        /// Index of the item that is selected..
        /// </summary>
        int SelectedItemIndex { get; }

        /// <summary>
        /// Check if this slot is the selected slot..
        /// </summary>
        bool SelectedSlot { get; set; }

        /// <summary>
        /// Return the current selected ISearchable item displayed from the slot..
        /// </summary>
        ISearchable SelectedDisplayItem { get; }

        /// <summary>
        /// Get/Sets the visibility of the display..
        /// </summary>
        bool Visible { get; set; }
        
        /// <summary>
        /// Check if tab is possible on this slot..
        /// </summary>
        bool IsTABPossible { get; }

        /// <summary>
        /// User asked for BACK from his keyboard
        /// </summary>
        /// <returns>return false if provider was able to process the 
        /// key press, true if can't process it</returns>
        bool BackKeyPressed();

        /// <summary>
        /// Update the content of the DisplaySlot..
        /// </summary>
        /// <param name="CurrentIndex"></param>
        /// <param name="DisplayItems"></param>
        void UpdateDisplaySlot(string SearchKey, int CurrentIndex, List<ISearchable> DisplayItems);

        /// <summary>
        /// Select the next item from the details displayer..
        /// </summary>
        bool SelectNextItemFromDetails();

        /// <summary>
        /// Select the previous item from the detaisl displayer..
        /// </summary>
        bool SelectPreviousItemFromDetails();

        /// <summary>
        /// Select the current item from the details displayer..
        /// </summary>
        bool SelectCurrentItemFromDetails();

        /// <summary>
        /// Check if the slot is currently in search mode..
        /// </summary>
        bool IsInSearchMode { get; }
        /// <summary>
        /// Text the slot shows for its current state, separate from the raw SearchKey.
        /// </summary>
        string DisplayText { get; }

        /// <summary>
        /// This function should be called when we leave the current slot for any other one..
        /// </summary>
        void EraseSearchKey();

    }
}
