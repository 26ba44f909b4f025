namespace Shuriken.Core.UI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml.Serialization;

    using Shuriken.Core.Store;
    using Shuriken.Base;
    using Shuriken.Core.Utils;
    using Shuriken.Utils;
    

    /// <summary>
    /// UI Manager class implementing the singleton pattern.
    /// The class is responsible for:
    /// 1. Handling the core keyboard events and manipulating the UI accordingly.
    /// 2. Manage the different UI providers.
    /// </summary>
    internal class UIManager
    {
        /// <summary>
        /// The provider gets a reference back to this manager so it can route its input events
        /// here.
        /// </summary>
        private UIManager()
        {
            m_UIProvider = new Shuriken.Core.UI.StandardUI.SUIProvider();
            m_UIProvider.RegisterUIManager(this);
        }

        /// <summary>
        /// Created on first use; later calls return the same instance.
        /// </summary>
        public static UIManager GetDefaultInstance()
        {
            if (m_defaultInstance == null)
            {
                m_defaultInstance = new UIManager();
            }

            return m_defaultInstance;
        }

        #region Core UI Events Handlers
        public void UIManager_KeyDown(object sender, KeyEventArgs e)
        {
            Tracer.WriteVerbose("InputForm_KeyDown [KeyCode: " + e.KeyCode.ToString() + ",KeyData: " + e.KeyData.ToString() + ",KeyValue: " + e.KeyValue + "].", "UI Manager");
            // KeyPress carries only the character, so the key code from the preceding KeyDown is
            // kept for KeyPress to dispatch on.
            m_LastKeyDown = e;

            // Escape is handled on KeyDown: Mono on X raises no KeyPress for it when X gives it no
            // input method. The KeyPress it would raise elsewhere is suppressed.
            if (e.KeyCode == Keys.Escape)
            {
                m_UIProvider.EscapeAction();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        public void UIManager_KeyPress(object sender, KeyPressEventArgs e)
        {
            Debug.Write("UIManager_KeyPress (UIManager.cs) [" + (int)e.KeyChar + "]", "UI");
            // Depends on KeyDown having fired first; m_LastKeyDown is null until the first KeyDown
            // arrives.
            switch (m_LastKeyDown.KeyCode)
            {
                case Keys.Back:
                    // Backspace clears the whole buffer, not just the last character.
                    m_InputBuffer = String.Empty;
                    e.Handled = m_UIProvider.CurrentDisplaySlot.BackKeyPressed();
                    break;
                case Keys.Return:
                        // Do the action correspond to the item highlighted and hide form
                        m_UIProvider.ShowHideAction(ShowHideReason.EnterKey);
                        // Slot 0 holds the subject, slot 1 the action, and slot 2 the attribute
                        // text for attributed actions.
                        List<IUIDisplaySlot> slots = m_UIProvider.GetListOfUISlots();
                        ExecutionHelper.Execute(slots);
                        e.Handled = true;
                        break;

                // A period switches to text entry and is never added to the search key.
                case Keys.OemPeriod:
                        m_UIProvider.TextEntryAction();
                        e.Handled = true;
                        break;

                    default:
                        AddToInputBuffer(e.KeyChar);
                        break;
            }
        }

        public void UIManager_KeyUp(object sender, KeyEventArgs e)
        {
            // Navigation and Tab are handled on key release, not on KeyDown or KeyPress.
            switch (e.KeyCode)
            {
                case Keys.Up:
                        e.Handled = m_UIProvider.CurrentDisplaySlot.SelectPreviousItemFromDetails();
                        break;

                case Keys.Down:
                        e.Handled = m_UIProvider.CurrentDisplaySlot.SelectNextItemFromDetails();
                        break;

                case Keys.Right:
                        e.Handled = m_UIProvider.CurrentDisplaySlot.SelectCurrentItemFromDetails();
                        break;

                case Keys.Tab:
                        m_UIProvider.TabAction();
                        e.Handled = true;
                        break;
            }
        }
        #endregion


        #region Private Helper Methods
        /// <summary>
        /// Supplies a letter to input buffer and start the UI working.
        /// </summary>
        /// <param name="letter">A letter entered by the user</param>
        private void AddToInputBuffer(Char letter)
        {
            // Each keypress adds exactly one character.
            InputBufferChanged(letter.ToString());
        }

        private void InputBufferChanged(String txt)
        {
            // Typed characters are ignored when the current slot is not in search mode.
            if (m_UIProvider.CurrentDisplaySlot.IsInSearchMode == true)
            {
                // The buffer is rebuilt from the slot's stored key, so the slot's SearchKey is the
                // source of truth. Letters are upper-cased.
                m_InputBuffer = m_UIProvider.CurrentDisplaySlot.SearchKey;
                m_InputBuffer += txt.ToUpper();
                // The new character is dropped once the key would reach 14 characters. A
                // 13-character key therefore stays at 13, which is the effective maximum.
                if (m_InputBuffer.Length >= MAXIMUM_SEARCHKEY_LENGTH) return;

                m_UIProvider.CurrentDisplaySlot.SearchKey = m_InputBuffer;

                SortedDisplayItemList template;
                // The first character searches the initial list. Later characters narrow the
                // current results, for example "N" searches all items and "NO" searches the
                // results for "N".
                if (m_UIProvider.CurrentDisplaySlot.DisplayItems != null && m_UIProvider.CurrentDisplaySlot.DisplayItems.Count > 0 && m_InputBuffer.Length > 1)
                    template = m_UIProvider.CurrentDisplaySlot.DisplayItems;
                else
                    template = m_UIProvider.CurrentDisplaySlot.InitialDisplayItems;

                // Passed by ref, so the call may replace the list that template refers to.
                StoreManager.GetDefaultInstance().UpdateListWithSearchTerm(ref template, m_InputBuffer);

                // With no matches the displayed list is left unchanged, although SearchKey already
                // holds the new key.
                if (template.Count > 0)
                {
                    m_UIProvider.CurrentDisplaySlot.UpdateDisplaySlot(m_InputBuffer, 0, template);
                }
            }
        }
        #endregion

        #region Interal Interface
        internal void ShowHideAction(ShowHideReason reason)
        {
            // Only checked in debug builds.
            Debug.Assert(m_UIProvider.CurrentDisplaySlot != null, "HotkeyAction found null CurrentDisplaySlot");
            Debug.WriteLine("ShowHideAction (UIManager.cs)", "UI");
            
            // If no UI is active, load the default one. In case already loaded then, it's silently ignored.
            if (!m_UIProvider.IsUIVisible())
            {
                m_UIProvider.ActivateUISlot(UISlots.MainUISlot);
            }

            m_UIProvider.ShowHideAction(reason);
        }
        #endregion

        private const int MAXIMUM_SEARCHKEY_LENGTH = 14;

        private static UIManager m_defaultInstance = null;
        // m_UIProvider provides access to target UI (may not be a real reference)
        private IUIProvider m_UIProvider = null;
        /// <summary>
        /// Null until the first KeyDown event.
        /// </summary>
        private KeyEventArgs m_LastKeyDown = null;
        private string m_InputBuffer = String.Empty;
    }
}
