using System;
using System.Diagnostics;
using System.Collections.Generic;

using System.Windows.Forms;

using Shuriken.Base;

namespace Shuriken.Core.UI.StandardUI
{
    /// <summary>
    /// Windows Forms UI provider that wraps a single main form and turns manager actions into show,
    /// hide and slot changes.
    /// </summary>
    class SUIProvider : IUIProvider
    {
        /// <summary>
        /// Counted in DateTime ticks of 100 ns, so 1,800,000 ticks is 0.18 s.
        /// </summary>
        private const long SHOWHIDE_UI_THRESHOLD = 1800000 ; // 0.18 of a second;

        frmMain m_MainForm = null;

        #region UI Implementation

        public SUIProvider()
        {
            m_MainForm = new frmMain();
        }

        /// <summary>
        /// Subscribe to KeyDown
        /// </summary>
        /// <param name="Manager"></param>
        void IUIProvider.RegisterUIManager(UIManager Manager)
        {
            m_MainForm.KeyUp += new KeyEventHandler(Manager.UIManager_KeyUp);
            m_MainForm.KeyDown += new KeyEventHandler(Manager.UIManager_KeyDown);
            m_MainForm.KeyPress += new KeyPressEventHandler(Manager.UIManager_KeyPress);

        }


        /// <summary>
        /// Toggles the window. A show that comes from the notify icon within 0.18 s of the window
        /// losing focus is ignored. Clicking the icon first deactivates and hides the window, and
        /// without this check the same click would show it again.
        /// </summary>
        void IUIProvider.ShowHideAction(ShowHideReason reason)
        {
            Debug.WriteLine("ShowHideUI (StandardUIProvider.cs)", "UI");

            if (m_MainForm.Visible)
            {
                m_MainForm.HideUI();
            }
            else
            {
                // Before we show the UI, check to see if this was the result of a notitfy hide action.
                // If that is true, and it was recent to this one, user might have clicked top of the 
                // notify icon, so do not show it again.

                if (reason == ShowHideReason.NotifyIcon)
                {
                    // Get ticks since last deactivated
                    long ticks = DateTime.Now.Ticks - m_MainForm.GetLastDeactivatedInTicks();
                    Debug.WriteLine("NotifyIcon within HideShow " + ticks, "UI");

                    if (ticks < SHOWHIDE_UI_THRESHOLD)
                    {
                        // Do not show the form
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


        /// <summary>
        /// If user presses Escape
        /// </summary>
        void IUIProvider.EscapeAction()
        {
            Debug.WriteLine("EscapeAction (StandardUIProvider.cs)", "UI");

            if (m_MainForm.Visible)
            {
                // The first Escape closes the item list and a second one hides the window.
                if (m_MainForm.IsItemListVisible())
                {
                    m_MainForm.HideItemList();
                }
                else
                {
                    m_MainForm.Hide();
                }
            }
        }

        List<IUIDisplaySlot> IUIProvider.GetListOfUISlots()
        {
            return m_MainForm.GetDisplaySlots();
        }

        void IUIProvider.ActivateUISlot(int slotIndex)
        {
            Debug.Assert(slotIndex >= 0, "ActivateUISlot has a smaller than 0 slot index!");
            Debug.Assert(m_MainForm.GetDisplaySlots() != null, "ActivateUISLot has a null slot list!");

            // The slot switches first, so CurrentDisplaySlot below refers to the newly active
            // slot, and that slot's key is the one erased.
            m_MainForm.ActivateUISlot(slotIndex);

            // Erase previous slot
            ((IUIProvider)this).CurrentDisplaySlot.EraseSearchKey();
        }

        int SelectedUISlotIndex
        {
            get
            {
                return m_MainForm.GetCurrentDisplaySlotIndex();
            }
            // The setter does nothing on purpose; selection only changes through ActivateUISlot or
            // SelectNextUISlot.
            set
            {
            }
        }

        private void SelectNextUISlot()
        {
            m_MainForm.SelectNextUISlot();

            // Erase previous slot
            ((IUIProvider)this).CurrentDisplaySlot.EraseSearchKey();
        }

        IUIDisplaySlot IUIProvider.CurrentDisplaySlot
        {
            get
            {
                int CurrentDisplayIndex = m_MainForm.GetCurrentDisplaySlotIndex();
                return (m_MainForm.GetDisplaySlots())[CurrentDisplayIndex];
               
            }
        }

        void IUIProvider.TabAction()
        {
            // Select Next UI Slot
            SelectNextUISlot();
        }

        public void TextEntryAction()
        {
            SubjectItemController subjectController = m_MainForm.SubjectSlot;

            // Activate subject if not
            if (!subjectController.SelectedSlot)
            {
                // Slot 0 is taken to be the subject slot.
                m_MainForm.ActivateUISlot(frmMain.SUBJECTSLOT_INDEX);
            }

            subjectController.SwitchToTextEntry();
        }

        #endregion



       

    }
}
