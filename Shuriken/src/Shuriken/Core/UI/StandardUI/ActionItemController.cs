/*
 * Drives the action slot. For a chosen subject it gathers the subject's own actions plus the
 * plugin actions registered for it, clears their hit masks, and shows them with the default action
 * selected. When the selected action is attributed, the window grows by the input panel's height;
 * otherwise the attribute slot is hidden and the window shrinks back.
 */
using System;
using System.Collections.Generic;

using Shuriken.Base;
using Shuriken.Core.Store;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.UI.StandardUI
{
    class ActionItemController :
        BaseItemController
    {
        private SortedDisplayItemList m_InitialActionItems;

        public ActionItemController(frmMain ParentForm, InputItemView UIControl)
            :base(ParentForm,UIControl)
        {
            UIControl.SearchTerm = "Action";
        }

        internal void LoadActionsForSubject(ISubject subject)
        {
            ActionList InitialActionItems = new ActionList();

            InitialActionItems.AddRange(subject.GetListOfActions());

            // When the subject is a QNStoreItem, plugin actions are looked up with the subject it
            // wraps.
            ISubject TrueSubject = subject;
            if (subject is QNStoreItem)
                TrueSubject = ((QNStoreItem)subject).InnerSubject;

            List<IAction> PluginActions = PluginActionManager.DefaultInstance.GetListOfActions(TrueSubject);

            InitialActionItems.AddRange(PluginActions);

            // Fresh empty masks mean no characters are highlighted before a search is typed.
            foreach (ISearchable si in InitialActionItems)
                si.HitMask = new MutableIndexSet();

            m_InitialActionItems = InitialActionItems;

            // Trace.Assert only reports a list without a default action; execution continues.
            System.Diagnostics.Trace.Assert(
                InitialActionItems.DefaultActionIndex != -1,
                "No Default Action for subject!"
                );

            this.UpdateDisplaySlot(
                string.Empty,
                InitialActionItems.DefaultActionIndex,
                InitialActionItems
                );
        }

        protected override void ChangeSelectedItem(int NewIndex)
        {
            base.ChangeSelectedItem(NewIndex);

            if (TABPossible())
            {
                this.m_ParentForm.ExpandUIBy(0, this.m_InputPanel.Height);
            }
            else
            {
                this.m_ParentForm.AttributeSlot.Visible = false;
                this.m_ParentForm.ShrinkUIToOriginal();
            }
        }

        public override SortedDisplayItemList InitialDisplayItems
        {
            get
            {
                return this.m_InitialActionItems;
            }
        }

        /// <summary>
        /// Backing out resets the search to the full action list but keeps the selected action,
        /// at its index in that list, then closes the dropdown; returning true reports the key as
        /// handled.
        /// </summary>
        public override bool BackKeyPressed()
        {
            // The cast relies on LoadActionsForSubject having stored an ActionList.
            ActionList InitialActionItems = (ActionList)this.InitialDisplayItems;
            foreach (ISearchable si in InitialActionItems)
                si.HitMask = new MutableIndexSet();
            
            this.UpdateDisplaySlot(
                string.Empty,
                InitialActionItems.IndexOf(this.SelectedDisplayItem),
                InitialActionItems
                );

            m_ParentForm.HideItemList();

            return true;
        }

        protected override bool TABPossible()
        {

            // With no selection, or with an action that has no attributes, TAB is not possible and
            // ChangeSelectedItem hides the attribute slot.
            IAction selectedItem = (IAction)this.SelectedDisplayItem;

            if (selectedItem == null)
                return false;

            return selectedItem.IsAttributed;
        }
    }
}
