/*
 * Drives a borderless, top-most window with three input slots (subject, action and attribute),
 * each run by a controller, plus an item list beside them. Only one slot is selected at a time;
 * ActivateUISlot moves that selection and hides the list on each move. The Select...FromDetails
 * methods open the list for a slot's display items and keep the slot's selected index and the list
 * selection in step. They set m_IgnoreListSelectionChanges while doing so, so
 * DetailsSelectIndexChanged does not write back. The form hides itself whenever it loses
 * activation and records when that happened.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Shuriken.Core.Store;
using Shuriken.Core.Store.Items;
using Shuriken.Core.Utils;

namespace Shuriken.Core.UI.StandardUI
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// These indexes must match the order in which the constructor adds controllers to
        /// m_DisplaySlots, because the typed slot properties cast the entry at each index.
        /// </summary>
        internal const int SUBJECTSLOT_INDEX = 0;
        internal const int ACTIONSLOT_INDEX = 1;
        internal const int ATTRIBUTESLOT_INDEX = 2;

        /// <summary>
        /// While true, DetailsSelectIndexChanged ignores list selection callbacks, breaking the
        /// loop between setting a slot's index and the list's selection.
        /// </summary>
        private bool m_IgnoreListSelectionChanges = false;
                
        /// <summary>
        /// Last index chosen in the item list; moving up is capped by it and moving down is floored
        /// by it.
        /// </summary>
        private int m_DetailsSelectionIndex = 0;
        /// <summary>
        /// Holds the gradient panel's designer size, the base that ExpandUIBy adds to and
        /// ShrinkUIToOriginal restores.
        /// </summary>
        private Size m_StandardClientSize;
        
        /// <summary>
        /// DateTime ticks (100-nanosecond units) taken at the last deactivation.
        /// </summary>
        private long deactivated;

        List<IUIDisplaySlot> m_DisplaySlots;
        int m_CurrentDisplaySlot;

        public frmMain()
        {
            InitializeComponent();

            this.SuspendLayout();

            this.AttributeInputPanelX = new TextItemView();

            this.gradientPanel.Controls.Add(this.AttributeInputPanelX);
            // 
            // AttributeInputPanelX
            // 
            this.AttributeInputPanelX.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AttributeInputPanelX.ControlSelected = false;
            // Placed at y 167, right below the action panel, which starts at 87 and is 80 high.
            this.AttributeInputPanelX.Location = new System.Drawing.Point(3, 167);
            this.AttributeInputPanelX.Margin = new System.Windows.Forms.Padding(0);
            this.AttributeInputPanelX.Name = "AttributeInputPanelX";
            this.AttributeInputPanelX.Size = new System.Drawing.Size(359, 80);
            this.AttributeInputPanelX.TabIndex = 2;

            this.ResumeLayout(false);
            //---
            m_DisplaySlots = new List<IUIDisplaySlot>();

            SubjectItemController ctrlSubject = new SubjectItemController(this, this.SubjectInputPanelX);
            ActionItemController ctrlAction = new ActionItemController(this, this.ActionInputPanelX);
            AttributeItemController ctrlAttribute = new AttributeItemController(this, this.AttributeInputPanelX);
            
            m_DisplaySlots.Add(ctrlSubject);
            m_DisplaySlots.Add(ctrlAction);
            m_DisplaySlots.Add(ctrlAttribute);
            
            // The subject slot starts selected, and m_CurrentDisplaySlot must point at it, because
            // ActivateUISlot clears the flag on whichever slot that index names.
            ctrlSubject.SelectedSlot = true;
            m_CurrentDisplaySlot = SUBJECTSLOT_INDEX;

            // Captured after InitializeComponent, so it holds the designer size of 365 by 178.
            m_StandardClientSize = gradientPanel.Size;
        }

        internal ActionItemController ActionSlot
        {
            get { return (ActionItemController)m_DisplaySlots[ACTIONSLOT_INDEX]; }
        }

        internal SubjectItemController SubjectSlot
        {
            get { return (SubjectItemController)m_DisplaySlots[SUBJECTSLOT_INDEX]; }
        }

        internal AttributeItemController AttributeSlot
        {
            get { return (AttributeItemController)m_DisplaySlots[ATTRIBUTESLOT_INDEX]; }
        }

        internal bool IsItemListVisible()
        {
            return ctrlItemListX.Visible;
        }

        /// <summary>
        /// Has no effect while the list is hidden.
        /// </summary>
        internal void SelectItemOnItemList(int selIndex)
        {
            if (IsItemListVisible())
            {
                ctrlItemListX.SelectedIndex = selIndex;
            }
        }

        internal void HideItemList()
        {
            ctrlItemListX.Visible = false; 
        }

        internal void ShowItemList()
        {
            ctrlItemListX.Visible = true;
        }

        internal void UpdateListWithItems(SortedDisplayItemList DisplayItems)
        {
            this.ctrlItemListX.BeginUpdate();
            this.ctrlItemListX.SetItems(DisplayItems);
            this.ctrlItemListX.EndUpdate();
        }

        private void frmMain_Deactivate(object sender, EventArgs e)
        {
            // Stored before hiding so callers can compare the deactivation time with the current
            // time.
            deactivated = DateTime.Now.Ticks;
            Tracer.WriteVerbose("frmMain_Deactivate (frmMain.cs)", "UI");
            HideUI();
        }

        internal long GetLastDeactivatedInTicks()
        {
            return deactivated;
        }

        internal void PrepareItemList(BaseItemController baseUIDisplaySlot)
        {
            // Items are loaded only when the list opens; if it is already showing, the list just
            // gets focus and its contents are not refreshed.
            if (!IsItemListVisible())
            {
                UpdateListWithItems(baseUIDisplaySlot.DisplayItems);
                this.ShowItemList();
            }
            else
            {
                ctrlItemListX.ctrlItemListBox.Focus();
            }
        }
        #region Public Methods
        internal void HideUI()
        {
            Tracer.WriteInfo("HideUI (frmMain.cs)", "UI");
            if (IsItemListVisible())
            {
                HideItemList();
            }
            this.Hide();
        }

        internal void ShowUI()
        {
            Tracer.WriteInfo("ShowUI (frmMain.cs)", "UI");
            Show();
            Activate();
        }

        /// <summary>
        /// Writes the list choice into the current slot only when the list is visible and no other
        /// method is already syncing. The flag is raised during the write, so a callback caused by
        /// it returns at once.
        /// </summary>
        internal void DetailsSelectIndexChanged(int DetailsIndex)
        {
            if (!this.m_IgnoreListSelectionChanges)
            {
                if (IsItemListVisible())
                {
                    m_IgnoreListSelectionChanges = true;
                    m_DetailsSelectionIndex = DetailsIndex;
                    ((BaseItemController)m_DisplaySlots[m_CurrentDisplaySlot]).SelectedItemIndex = m_DetailsSelectionIndex;
                    m_IgnoreListSelectionChanges = false;
                }
            }
        }

        internal List<IUIDisplaySlot> GetDisplaySlots()
        {
            return m_DisplaySlots;
        }
        #endregion Public Methods

        #region Private Methods

        internal int GetCurrentDisplaySlotIndex()
        {
            return m_CurrentDisplaySlot;
        }

        internal void SelectNextUISlot()
        {
            // Moves forward only if the current slot is not the last one and allows tabbing;
            // otherwise it wraps to the subject slot. For example, from action (1) with tabbing
            // allowed it goes to attribute (2), and from attribute (2) back to subject (0).
            if (m_CurrentDisplaySlot < (m_DisplaySlots.Count - 1) && m_DisplaySlots[m_CurrentDisplaySlot].IsTABPossible)
            {
                ActivateUISlot(m_CurrentDisplaySlot + 1);                
            }
            else
            {
                ActivateUISlot(SUBJECTSLOT_INDEX);
            }
        }

        internal void ActivateUISlot(int SlotIndex)
        {
            Debug.WriteLine("ActivateUISlot (frmMain.cs)", "UI");
            this.HideItemList();
            // The old slot is cleared before the index changes, so the previous and new selections
            // never both stay set.
            m_DisplaySlots[m_CurrentDisplaySlot].SelectedSlot = false;
            m_CurrentDisplaySlot = SlotIndex;
            m_DisplaySlots[m_CurrentDisplaySlot].SelectedSlot = true;
        }

        internal void ExpandUIBy(int width, int height)
        {
            // For example, an expansion by 0 by 80 gives 365 by 258 from the designer size.
            this.gradientPanel.Size = m_StandardClientSize + new Size(width, height);
        }
        
        internal void ShrinkUIToOriginal()
        {
            this.gradientPanel.Size = m_StandardClientSize;
        }

        /// <summary>
        /// Returns true when it opens the list or when the slot has no display items at all. It
        /// returns false when the items are empty or the list is already visible.
        /// </summary>
        internal bool SelectCurrentItemFromDetails(BaseItemController DisplaySlot)
        {
            if (DisplaySlot.DisplayItems != null)
            {
                if (DisplaySlot.DisplayItems.Count > 0)
                {
                    if (!IsItemListVisible())
                    {
                        m_IgnoreListSelectionChanges = true;
                        PrepareItemList(DisplaySlot);
                        // Runs after PrepareItemList has loaded the items, so the slot's current
                        // index exists in the list.
                        SelectItemOnItemList(DisplaySlot.SelectedItemIndex);
                        m_IgnoreListSelectionChanges = false;
                        return true;
                    }
                    else
                    {
                        // Item List is already visible, dont handle the key.
                        return false;
                    }                    
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        internal bool SelectPreviousItemFromDetails(BaseItemController DisplaySlot)
        {
            if (DisplaySlot.DisplayItems != null)
            {
                if (DisplaySlot.DisplayItems.Count > 0)
                {
                    // At index 0 there is nothing above, so the key is not handled.
                    if (DisplaySlot.SelectedItemIndex > 0)
                    {
                        if (!this.IsItemListVisible())
                        {
                            m_IgnoreListSelectionChanges = true;
                            PrepareItemList(DisplaySlot);
                            //ATTENTION : Going up on the item details element should move the selection upwards.
                            //ATTENTION : For easy access which is the most distant one that one is more than halfreached.
                            DisplaySlot.SelectedItemIndex = Math.Min(DisplaySlot.SelectedItemIndex - 1, m_DetailsSelectionIndex);
                            //ugly but works, if the item is scrolled and is the first one, then it stays as it is. except for the first one, where it scrolls to top.
                            SelectItemOnItemList(DisplaySlot.SelectedItemIndex);
                            m_IgnoreListSelectionChanges = false;
                            return true;
                        }
                        else
                        {
                            // Item List is already visible, dont handle the key.
                            return false;
                        }                                            
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        internal bool SelectNextItemFromDetails(BaseItemController DisplaySlot)
        {
            if (DisplaySlot.DisplayItems != null)
            {
                if (DisplaySlot.DisplayItems.Count > 0)
                {
                    //this case can be handled better when focus isnt on the form level, control level will do the trick.
                    if (DisplaySlot.SelectedItemIndex < DisplaySlot.DisplayItems.Count - 1)
                    {
                        if (!this.IsItemListVisible())
                        {
                            m_IgnoreListSelectionChanges = true;
                            PrepareItemList(DisplaySlot);
                            // The slot moves down by one, but to at least the index last chosen in
                            // the list, and at most to the last item. For example, with the slot at 1
                            // and the last list choice at 4, the new index is 4.
                            DisplaySlot.SelectedItemIndex = Math.Min(Math.Max(DisplaySlot.SelectedItemIndex + 1, m_DetailsSelectionIndex), DisplaySlot.DisplayItems.Count - 1);
                            SelectItemOnItemList(DisplaySlot.SelectedItemIndex);
                            m_IgnoreListSelectionChanges = false;
                            return true;
                        }
                        else
                        {
                            // Item List is already visible, dont handle the key.
                            return false;
                        }                        
                    }
                    else
                    {
                        // Already at the last item, so there is nothing below and the key is not
                        // handled.
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // A null item list counts as handled, the same as in the other two Select methods.
            return true;
        }
        #endregion Private Methods        
    }
}
