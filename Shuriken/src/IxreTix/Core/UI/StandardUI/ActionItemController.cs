/*
 * Drives the action slot of the standard UI. It fills the slot with the actions of the chosen
 * subject and restores the full list on Back. It grows or shrinks the form depending on whether
 * the selected action takes an attribute typed into an extra slot.
 */
namespace Shuriken.Core.UI.StandardUI
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System;

    using Shuriken.Core.Utils;
    using Shuriken.Base;
    using Shuriken.Core.Store;

    class ActionItemController : BaseItemController
    {
        public ActionItemController(frmMain ParentForm, InputItemView UIControl)
            :
            base(ParentForm, UIControl)
        {
            UIControl.SearchTerm = "Action";
        } 
        
        internal void LoadActionsForSubject(ISubject subject)
        {
            Store.ActionList actions = new Store.ActionList();
            actions.AddRange(subject.GetListOfActions());

            // Hit masks are reset so no highlight left from an earlier search carries over.
            foreach (ISearchable action in actions)
            {
                action.HitMask = new Ranking.MutableIndexSet();
            }

            this.m_InitialActionItems = actions;

            Trace.Assert(actions.DefaultActionIndex != -1, "No Default Action for subject!");
            Debug.Assert(actions.Count > 0, "Empty Action list is not allowed!");
            // The list opens with an empty search key and the default action selected.
            this.UpdateDisplaySlot(String.Empty, actions.DefaultActionIndex, actions);
        }

        public override SortedDisplayItemList InitialDisplayItems
        {
            get { return m_InitialActionItems; }
        }

        public override bool BackKeyPressed()
        {
            // InitialDisplayItems is the ActionList saved by LoadActionsForSubject, so this cast
            // holds once actions have been loaded.
            Store.ActionList tempList = (Store.ActionList) InitialDisplayItems;
            foreach (ISearchable action in tempList)
            {
                action.HitMask = new Ranking.MutableIndexSet();
            }

            // The current selection is kept while the filter is cleared: its index in the full list.
            this.UpdateDisplaySlot(String.Empty, tempList.IndexOf(SelectedDisplayItem), tempList);
            m_ParentForm.HideItemList();
            // Returning true tells UIManager the Back key was handled.
            return true;
        }

        protected override bool TABPossible()
        {
            IAction action = (IAction)SelectedDisplayItem;
            if (action == null) return false;
            return action.IsAttributed;
        }

        protected override void ChangeSelectedItem(int NewIndex)
        {
            base.ChangeSelectedItem(NewIndex);

            if (TABPossible())
            {
                // An attributed action needs room for the attribute input, so the form grows by
                // the input panel's height.
                m_ParentForm.ExpandUIBy(0, m_InputPanel.Height);
            }
            else
            {
                m_ParentForm.AttributeSlot.Visible = false;
                m_ParentForm.ShrinkUIToOriginal();
            }
        }

        private SortedDisplayItemList m_InitialActionItems = null;
    }
}
