using System.Collections.Generic;
using Ascend;

namespace Shuriken.Core.UI
{
    /// <summary>
    /// EnterKey is pinned to 0; the other reasons follow as 1 and 2.
    /// </summary>
    public enum ShowHideReason { EnterKey=0, Hotkey, NotifyIcon}
    /// <summary>
    /// Provide a GUI independent interface for handling OS considerations like HotKeys or systray
    /// icon notification... Also a consistent way of controlling MOST of the shuriken GUI..
    /// .. in order to avoid weird mixture of code between UIWPFProvider and UIManager..
    /// </summary>
    interface IUIProvider
    {
        // Registration of the UIManager to the UIProvider..
        void RegisterUIManager(UIManager Manager);

        // Should show/hide the GUi.
        void ShowHideAction(ShowHideReason reason);

        // check if the GUi is visible or not..
        bool IsUIVisible();

        /// <summary>
        /// Execute escape action..
        /// Send informations to the UIManager to be handle accordingly..
        /// </summary>
        void EscapeAction();

        /// <summary>
        /// User asked for the TAB key..
        /// This function being the switch we called everytime that there isn't any
        /// more text to autocomplete..
        /// </summary>
        void TabAction();

        /// <summary>
        /// Activate the display slot at the given index..
        /// </summary>
        void ActivateUISlot(int slotIndex);

        /// <summary>
        /// Get the list of display slots of the UI..
        /// </summary>
        List<IUIDisplaySlot> GetListOfUISlots();

        // Return the current display slot..
        IUIDisplaySlot CurrentDisplaySlot { get; }

        /// <summary>
        /// Switches the subject slot to free text entry.
        /// </summary>
        void TextEntryAction();
    }
}
