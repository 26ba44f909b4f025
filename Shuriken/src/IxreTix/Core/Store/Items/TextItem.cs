/*
 * Wraps a plain string as a searchable store item whose name is the text itself. It belongs to no
 * store, reports a rank of zero and an empty description, and shows a default application icon.
 * Its only action, registered through TextItemLargeTextAction, displays the text in a message box
 * via ActionLargeText, while calling ExecuteDefaultAction directly throws.
 */
using System;
using Shuriken.Base;
using Shuriken.Core.Ranking;
using System.Windows.Forms;

namespace Shuriken.Core.Store.Items
{
    public class TextItem : BaseStoreItem, ITextSubject
    {
        string m_Text;
        MutableIndexSet m_HitMask = new MutableIndexSet();
        public TextItem():this(string.Empty)
        {
        }
        public TextItem(string text)
        {
            // Each construction stores the resource icon again into the inherited DEFAULT_IMAGE
            // field; if the resource is null, the field keeps its previous value.
            System.Drawing.Icon ico = Properties.Resources.DefaultApp;
            if (ico != null)
            {
                DEFAULT_IMAGE = StoreIcon(ico);
            }
            m_Text = text;

        }
        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }
        #region IStoreItem Members

        /// <summary>
        /// The getter always returns null and the setter discards its value, so
        /// QNStore.AddStoreItem's assignment of the owning store has no effect on a TextItem.
        /// </summary>
        public override IStore Store
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        #endregion
        #region IStoreItem Members

        public override void ExecuteDefaultAction()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
        #region ISearchable Members

        public override string Name
        {
            get
            {
                return m_Text;
            }
        }

        /// <summary>
        /// The setter discards its value, so a score that QNStore.GetResults assigns is lost and
        /// reads always return 0.
        /// </summary>
        public override double Rank
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Unlike Rank, the hit mask is kept, so a search's matched positions stay available to
        /// whoever displays the item.
        /// </summary>
        public override MutableIndexSet HitMask
        {
            get
            {
                return m_HitMask;
            }
            set
            {
                m_HitMask = value;
            }
        }

        #endregion

        #region IStoreItem Members

        public override string Description
        {
            get
            {
                return string.Empty;
            }
        }

        public override string Icon
        {
            get
            {
                return DEFAULT_IMAGE;
            }
            set
            {
            }
        }
        #endregion

        #region IActionProvider Members

        /// <summary>
        /// A new action instance is created and registered on every call.
        /// </summary>
        public override void RegisterActions()
        {
            TextItemLargeTextAction action = new TextItemLargeTextAction();
            action.RegisterAction();
        }

        #endregion


        /// <summary>
        /// Called by TextItemLargeTextAction.Execute once that action has checked that the subject
        /// is a TextItem.
        /// </summary>
        internal void ActionLargeText()
        {
            MessageBox.Show(this.Text);
        }
    }
}
