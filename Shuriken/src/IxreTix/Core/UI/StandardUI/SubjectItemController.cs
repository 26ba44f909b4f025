/*
 * Drives the subject slot of the main form. Whenever the selected subject changes, it reloads the
 * action slot for it, and it allows TAB only when a subject is selected and the action slot has
 * items. It also tracks whether the selection is a free-text item, and SwitchToTextEntry turns the
 * current search key into that single text item.
 */
using Shuriken.Core.Store;
using Shuriken.Base;
using Shuriken.Core.Store.Items;
using System.Diagnostics;
using Shuriken.Core.UI;

namespace Shuriken.Core.UI.StandardUI
{
    class SubjectItemController : BaseItemController
    {
        private bool m_IsTextEntry = false;

        public SubjectItemController(frmMain ParentForm, InputItemView UIControl)
            : base(ParentForm, UIControl)
        {
            UIControl.SearchTerm = "Subject";
            m_IsTextEntry = false;
        }	

        protected override void  ChangeSelectedItem(int NewIndex)
        {
 	        // The previous item is read before the base class changes the selection, so the old
 	        // and new items can be compared.
 	        ISearchable oldItem = SelectedDisplayItem;
            base.ChangeSelectedItem(NewIndex);
            Debug.Assert(SelectedDisplayItem != null, "Subject selection cannot be null!");
            ISearchable newItem = SelectedDisplayItem;
            m_IsTextEntry = newItem is TextItem;
            // References are compared, so reselecting the same object skips reloading unless the
            // action slot has no selection yet.
            if (m_ParentForm.ActionSlot.SelectedDisplayItem == null || oldItem != newItem)
            {
                m_ParentForm.ActionSlot.LoadActionsForSubject((ISubject)newItem);
            }
        }

        public override SortedDisplayItemList InitialDisplayItems
        {
            get { return new SortedDisplayItemList(); }
        }

        protected override bool TABPossible()
        {
            // A null selection passes through the cast and makes the method return false below.
            ISubject item = (ISubject)SelectedDisplayItem;
            if (null == item)
            {
                return false;
            }

            // The action slot lists the subject's own actions and the plug-in actions for it.
            return m_ParentForm.ActionSlot.InitialDisplayItems.Count > 0;

        }

        internal void SwitchToTextEntry()
        {
            // The guard keeps a second call from rebuilding the list while text entry is already
            // shown.
            if(! m_IsTextEntry)
            {
                m_IsTextEntry = true;
                TextItem item = new TextItem(SearchKey);
                SortedDisplayItemList textItems = new SortedDisplayItemList();
                textItems.Add(item);
                UpdateDisplaySlot(SearchKey, 0, textItems);
                
            }

        }
    }
}
