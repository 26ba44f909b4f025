/*
 * Adapts the main form to IUIProvider. It forwards the form's key events to the UIManager, toggles
 * the form's visibility, steps through its display slots, and tracks whether the subject slot is
 * in text entry mode. Hiding the form or tabbing to another slot also ends text entry, and
 * switching slots erases the newly current slot's search key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Shuriken.Core.Utils;

namespace Shuriken.Core.UI.StandardUI
{
    class SUIProvider : IUIProvider
    {
        bool m_TextEntryActive;

        /// <summary>
        /// DateTime ticks are 100 ns, so 1,800,000 ticks is 0.18 seconds.
        /// </summary>
        const long SHOWHIDE_UI_THRESHOLD = 1800000;

        private frmMain m_MainForm;

        public SUIProvider()
        {
            m_MainForm = new frmMain();
            m_TextEntryActive = false;
        }

        void IUIProvider.RegisterUIManager(UIManager Manager)
        {
            m_MainForm.KeyUp += new KeyEventHandler(Manager.UIManager_KeyUp);
            m_MainForm.KeyDown += new KeyEventHandler(Manager.UIManager_KeyDown);
            m_MainForm.KeyPress += new KeyPressEventHandler(Manager.UIManager_KeyPress);
        }

        void IUIProvider.ShowHideAction(ShowHideReason reason)
        {
            if (m_MainForm.Visible)
            {
                m_MainForm.HideUI();
                if (m_TextEntryActive)
                {
                    TextEntryMode(false);
                }
            }
            else
            {

				// A show request from the notify icon that comes within 0.18 seconds of the form's
				// last deactivation is ignored, so the form stays hidden.
				if (reason == ShowHideReason.NotifyIcon)
                {
                    long LastExitTimeInTicks =
                        (DateTime.Now.Ticks - m_MainForm.GetLastDeactivatedInTicks());

                    if (LastExitTimeInTicks < SHOWHIDE_UI_THRESHOLD)
                    {
                        //do nothing.
                        return;
                    }
                }

                m_MainForm.ShowUI();
            }
        }

        bool IUIProvider.IsUIVisible()
        {
            return m_MainForm.Visible;
        }

        void IUIProvider.EscapeAction()
        {
            if (m_MainForm.Visible)
            {
                // The first Escape closes an open item list; only a later one hides the form.
                if (m_MainForm.IsItemListVisible())
                {
                    m_MainForm.HideItemList();
                }
                else
                {
                    m_MainForm.Hide();
                    if (m_TextEntryActive)
                    {
                        TextEntryMode(false);
                    }
                }
            }
        }

        List<IUIDisplaySlot> IUIProvider.GetListOfUISlots()
        {
            return m_MainForm.GetDisplaySlots();
        }
        void IUIProvider.ActivateUISlot(int slotIndex)
        {
            // The search key erased is that of the slot just activated.
            m_MainForm.ActivateUISlot(slotIndex);
            ((IUIProvider)this).CurrentDisplaySlot.EraseSearchKey();
        }
        private int SelectedUISlotIndex
        {
            get
            {
                return m_MainForm.GetCurrentDisplaySlotIndex();
            }
            set
            {

            }
        }
        private void SelectNextUISlot()
        {
            m_MainForm.SelectNextUISlot();
            ((IUIProvider)this).CurrentDisplaySlot.EraseSearchKey();
        }

        IUIDisplaySlot IUIProvider.CurrentDisplaySlot
        {
            get
            {
                int index = m_MainForm.GetCurrentDisplaySlotIndex();
                return m_MainForm.GetDisplaySlots()[index];
            }
        }

        void IUIProvider.TabAction()
        {
            if (IsTextEntryActive)
            {
                TextEntryMode(false);
            }
            SelectNextUISlot();
        }

        public void TextEntryMode(bool enabled)
        {
            SubjectItemController sic = m_MainForm.SubjectSlot;
            // Text entry works through the subject slot, so that slot is activated first when
            // another slot is selected.
            if (!sic.SelectedSlot)
            {
                m_MainForm.ActivateUISlot(frmMain.SUBJECTSLOT_INDEX);
            }
            if (enabled)
            {
                sic.EnableTextEntryMode();
            }
            else
            {
                sic.DisableTextEntryMode();
            }
            // The flag records the last requested mode, so hiding and tabbing know whether to turn
            // text entry off.
            m_TextEntryActive = enabled;
        }

        public bool IsTextEntryActive
        {
            get { return m_TextEntryActive; }
        }
    }
}
