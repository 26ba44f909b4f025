/*
 * Abstract base for items kept in a store that ties each item to ActionManager. When ActionManager
 * builds an instance of a subclass, RegisterParentActions copies the actions of the direct parent
 * type onto the subclass type, and RegisterActions can then add or replace its own. Icons are
 * string keys from ImageStore, and an item's identity combines its runtime type with its Name.
 */
using System;
using System.Collections.Generic;

using Shuriken.Base;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{
    public abstract class BaseStoreItem : IStoreItem
    {
        /// <summary>
        /// Starts as IMAGE_NOT_LOADED; IsImageLoaded compares against it by value.
        /// </summary>
        protected string m_ImageIndex = IMAGE_NOT_LOADED;
        protected static string IMAGE_NOT_LOADED = string.Empty;
        protected static string DEFAULT_IMAGE = string.Empty;

        /// <summary>
        /// Nothing is copied when the direct parent is BaseStoreItem itself. Otherwise, asking for
        /// the parent's actions makes ActionManager register that parent first, and its list is
        /// then registered under this type in the same order.
        /// </summary>
        public virtual void RegisterParentActions()
        {
            List<IAction> actions = new List<IAction>();
            Type thisType = this.GetType();
            Type parent = thisType.BaseType;

            if (parent == typeof(BaseStoreItem))
            {
                return;
            }

            ActionManager.GetDefaultInstance().GetListOfActions(parent, actions);
            ActionManager.GetDefaultInstance().RegisterActions(thisType, actions);
        }

        /// <summary>
        /// Empty by default; subclasses register their own actions here, after the parent's have
        /// been copied.
        /// </summary>
        public virtual void RegisterActions()
        {
        }

        /// <summary>
        /// Adds the icon to ImageStore on every call and returns the new key.
        /// </summary>
        protected static string StoreIcon(System.Drawing.Icon icon)
        {
            return ImageStore.AddResourceImage(icon);
        }


        #region Image Loading / Rendering related

        public bool IsImageLoaded()
        {
            return (m_ImageIndex != IMAGE_NOT_LOADED);
        }

        #endregion

        #region ISearchable Members

        public string SearchTerm { get; set; }

        #endregion

        #region ISubject Members

        /// <summary>
        /// Joins the runtime type's full name with Name; "A.B.Item" and "Calc" give
        /// "A.B.Item.Calc".
        /// </summary>
        public string UniqueIdentifier
        {
            get
            {
                return string.Format("{0}.{1}", this.GetType(), Name);
            }
        }

        /// <summary>
        /// Returns a new list from the per-type registry, which triggers registration of this type
        /// on first use.
        /// </summary>
        public virtual List<IAction> GetListOfActions()
        {
            List<IAction> actions = new List<IAction>();
            ActionManager.GetDefaultInstance().GetListOfActions(this.GetType(), actions);

            return actions;
        }

        #endregion

        #region IObject Members

        public abstract string Name
        {
            get;
        }

        public abstract string Description
        {
            get;
        }

        #endregion

        #region IDisplayable ----- Properties

        public abstract string Icon
        {
            get;
            set;
        }

        public abstract double Rank
        {
            get;
            set;
        }

        public abstract MutableIndexSet HitMask
        {
            get;
            set;
        }
        public abstract void ExecuteDefaultAction();

        #endregion

        #region IStoreItem Members

        /// <summary>
        /// Requires Store to be set; Store is cleared afterwards, so a second call fails the
        /// assertion.
        /// </summary>
        public void RemoveItemFromStore()
        {
            System.Diagnostics.Trace.Assert(Store != null, "Store cannot be null!");
            Store.RemoveItem(this);
            Store = null;
        }

        public abstract IStore Store
        {
            get; set;
        }

        #endregion
    }
}
