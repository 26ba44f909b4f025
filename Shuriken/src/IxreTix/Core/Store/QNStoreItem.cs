/*
 * Adapts an ISubject to the store: the item keeps the subject, the store it belongs to, a rank and
 * a hit mask. Action calls become lookups in the default ActionManager, keyed by the subject's
 * runtime type. RegisterActions must run before ExecuteDefaultAction or GetListOfActions can find
 * anything for that type. Name comes from the subject, while Description and ToString also read
 * Store, so they need the item to be in a store.
 */
namespace Shuriken.Core.Store
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Diagnostics;

    using Shuriken.Base;
    using Shuriken.Core.Shell;
    using Shuriken.Core.Ranking;

    public class QNStoreItem : IStoreItem
    {
        #region Constants

        /// <summary>
        /// Sentinel for m_ImageIndex; the static constructor sets it before any instance field
        /// initializer copies it.
        /// </summary>
        protected static string IMAGE_NOT_LOADED;
        protected static string DEFAULT_IMAGE;

        #endregion

        #region Fields

        protected string m_ImageIndex = IMAGE_NOT_LOADED;

        #endregion

        #region Constructor

        static QNStoreItem()
        {
            IMAGE_NOT_LOADED = String.Empty;
            DEFAULT_IMAGE = String.Empty;
            DEFAULT_IMAGE = ImageStore.GetDefaultSubjectImage();
        }

        public QNStoreItem(ISubject subject)
        {
            Debug.Assert(subject != null, "QNStoreItem received a null subject!");
            m_Subject = subject;
        } 
        #endregion

        #region Public Access
        #region Store
        public IStore Store
        {
            get { return m_Store; }
            set { m_Store = value; }
        }

        public void RemoveItemFromStore()
        {
            // Store must be set here; the back reference is cleared only after the store has
            // dropped this item.
            this.Store.RemoveItem(this);
            m_Store = null;
        }
        #endregion

        #region Subject interface
        public void RegisterActions()
        {
            // Each subject action is wrapped in a QNAction and registered under the subject's
            // runtime type, which is the key ExecuteDefaultAction and GetListOfActions look up.
            List<IAction> actions = m_Subject.GetListOfActions();
            QNAction newQNAction;
            foreach (IAction action in actions)
            {
                newQNAction = new QNAction(action);
                ActionManager.GetDefaultInstance().RegisterAction(m_Subject.GetType(), newQNAction);
            }
        }

        public virtual void RegisterParentActions()
        {
            List<IAction> newActions = new List<IAction>();

            // GetType here is the store item's own type, not the subject's. This copies the
            // actions registered for the base class of a QNStoreItem subclass, when that base
            // implements ISubject.
            Type thisType = GetType();
            Type parentType = thisType.BaseType;
            if (this.IsInterfaceImplemented(parentType, typeof(ISubject)) == false)
            {
                return;
            }
            else
            {
                ActionManager.GetDefaultInstance().GetListOfActions(parentType, newActions);
                Debug.Assert(newActions.Count > 0, "No Action was returned for parent type!");

                // Register actions to this type
                ActionManager.GetDefaultInstance().RegisterActions(thisType, newActions);
            }
        }

        private bool IsInterfaceImplemented(Type baseType, Type iface)
        {
            Type[] baseInterfaces = baseType.GetInterfaces();
            foreach (Type innerIface in baseInterfaces)
            {
                if (innerIface.Equals(iface))
                {
                    return true;
                }
            }

            return false;
        }

        public void ExecuteDefaultAction()
        {
            IAction action = ActionManager.GetDefaultInstance().GetDefaultAction(m_Subject.GetType());
            // The action runs on this wrapper rather than on the inner subject.
            action.Execute(this);
        }

        public List<IAction> GetListOfActions()
        {
            List<IAction> actions = new List<IAction>();
            // A new list is filled on every call, so callers may change it without touching the
            // registered actions.
            ActionManager.GetDefaultInstance().GetListOfActions(m_Subject.GetType(), actions);
            return actions;
        }

        #endregion

        #region Common Settable Properties
        public String Name
        {
            get { return m_Subject.Name; }
        }

        public String Description
        {
            get
            {
                // Example: store name Apps and subject name Calc give Apps\Calc.
                return this.m_Store.StoreName + @"\" + m_Subject.Name;
            }
        }

        public String Icon
        {
            get
            {
                // An image key set on this item wins; else a null or empty subject icon falls
                // back to the default image.
                if (IsImageLoaded())
                {
                    return m_ImageIndex;
                }

                if (String.IsNullOrEmpty((m_Subject.Icon)))
                {
                    return DEFAULT_IMAGE;
                }

                return m_Subject.Icon;
            }
            // Setting Icon stores an image key on the item itself; setting it back to the
            // IMAGE_NOT_LOADED value restores the subject or default image.
            set { m_ImageIndex = value; }
        }

        public Double Rank
        {
            get { return m_Rank; }
            set { m_Rank = value; }
        }

        public MutableIndexSet HitMask
        {
            get { return m_HitMask; }
            set { m_HitMask = value; }
        }

        /// <summary>
        /// The wrapped subject.
        /// </summary>
        public ISubject InnerSubject
        {
            get { return m_Subject; }
        }

        #endregion

        protected static string StoreIcon(Icon icon)
        {
            // Adds the icon to ImageStore and returns the key it yields, ready to assign to Icon.
            return ImageStore.AddResourceImage(icon);
        }


        public bool IsImageLoaded()
        {
            // String != compares values, so any key equal to IMAGE_NOT_LOADED counts as not
            // loaded.
            return (m_ImageIndex != IMAGE_NOT_LOADED);
        }
        #endregion

        #region Private Access

        public override String ToString()
        {
            // Rank uses three decimals, so 0.75 prints as 0.750 before the store and item names.
            return this.Rank.ToString("0.000") + "." + Store.StoreName + "." + this.Name;
        }

        private Double m_Rank;
        private MutableIndexSet m_HitMask;
        private IStore m_Store;
        private ISubject m_Subject;
        #endregion
    }
}
