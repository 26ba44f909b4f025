/*
 * Wraps any IAction with search state of its own: each IAction and display member forwards to the
 * wrapped action, while Rank and HitMask live on the wrapper itself. The icon falls back to the
 * default action image when the wrapped action has none. BaseStoreItem is an abstract base for
 * store subjects. It keeps an image key, returns the actions registered for its runtime type,
 * copies its base type's actions into its own registration, and detaches itself from its store on
 * removal, while subclasses supply name, description, icon, rank, hit mask and store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Shuriken.Base;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{
    public class QNAction : IAction, ISearchable
    {
        IAction m_Action;
        double m_Rank;
        /// <summary>
        /// Not initialized, so HitMask is null until a caller sets it.
        /// </summary>
        MutableIndexSet m_Hitmask;


        /// <summary>
        /// Static field initializers run before this body, so the ImageStore value replaces the
        /// initial one declared further down.
        /// </summary>
        static QNAction()
        {
            DEFAULT_IMAGE = ImageStore.GetDefaultActionImage();
        }

        public QNAction(IAction action)
        {
            // Debug.Assert is compiled only into debug builds; in other builds a null action is
            // accepted and the first forwarded call throws NullReferenceException.
            Debug.Assert(action != null, "Null action passed to QNAction!");
            m_Action = action;
        }

        #region IAction Members

        public void Execute(ISubject subject)
        {
            // Exceptions from the wrapped action propagate, such as the wrong-type exception of
            // Shell32FolderItemBaseAction.
            m_Action.Execute(subject);
        }

        public bool CanExecuteOn(ISubject subject)
        {
            return m_Action.CanExecuteOn(subject);
        }

        public Type SubjectType
        {
            get
            {
                return m_Action.SubjectType;
            }
        }

        public bool IsDefault
        {
            get
            {
                return m_Action.IsDefault;
            }
        }

        public string ActionAttribute
        {
            get
            {
                return m_Action.ActionAttribute;
            }

            set
            {
                m_Action.ActionAttribute = value;
            }
        }

        public bool IsAttributed
        {
            get
            {
                return m_Action.IsAttributed;
            }
        }

        #endregion

        #region IObject Members

        public string Name
        {
            get
            {
                return m_Action.Name;
            }
        }

        public string Description
        {
            get
            {
                return m_Action.Description;
            }
        }

        public string Icon
        {
            get
            {
                // Covers both null and empty keys from the wrapped action.
                if (String.IsNullOrEmpty(m_Action.Icon))
                {
                    return DEFAULT_IMAGE;
                }
                else
                    return m_Action.Icon;
            }

            set
            {
                // The value goes to the wrapped action, whose setter may ignore it as BaseAction's
                // does; the getter then keeps returning the wrapped or default image.
                m_Action.Icon = value;
            }
        }

        #endregion


        #region ISearchable Members
        private static string DEFAULT_IMAGE = string.Empty;

        /// <summary>
        /// Kept per wrapper, so two wrappers around one action can rank differently when
        /// DisplayItemComparer sorts them.
        /// </summary>
        public double Rank
        {
            get
            {
                return m_Rank;
            }

            set
            {
                m_Rank = value;
            }
        }

        public MutableIndexSet HitMask
        {
            get
            {
                return m_Hitmask;
            }

            set
            {
                m_Hitmask = value;
            }
        }

        #endregion
    }

    public abstract class BaseStoreItem : IStoreItem
    {
        /// <summary>
        /// Static fields are initialized before any instance, so this starts equal to
        /// IMAGE_NOT_LOADED and IsImageLoaded reports false.
        /// </summary>
        protected string m_ImageIndex = IMAGE_NOT_LOADED;
        protected static string IMAGE_NOT_LOADED = string.Empty;
        protected static string DEFAULT_IMAGE = string.Empty;

        public BaseStoreItem()
        {
        }

        public virtual void RegisterParentActions()
        {
            List<IAction> actions = new List<IAction>();
            Type thistype = this.GetType();
            Type parentType = thistype.BaseType;
            // Stops at the root: a direct subclass of BaseStoreItem has no parent actions to copy.
            if (parentType == typeof(BaseStoreItem))//parent type of all basestoreitems
            {
                //parent type is of root type. Dont do anything.
            }
            else//not root type
            {
                // Copies one level only, namely the list the ActionManager returns for the
                // immediate base type.
                ActionManager.GetDefaultInstance().GetListOfActions(parentType,
                                                 actions);
                Debug.Assert(actions.Count != 0, "No Action was returned for parent type!");

                ActionManager.GetDefaultInstance().RegisterActions(thistype,
                                                                   actions);
            }
        }

        public virtual void RegisterActions()
        {
        }

        protected static String StoreIcon(System.Drawing.Icon icon)
        {
            return ImageStore.AddResourceImage(icon);
        }

        public bool IsImageLoaded()
        {
            return m_ImageIndex != IMAGE_NOT_LOADED;
        }


        #region ISubject Members

        public abstract string Name
        {
            get;
        }

        public abstract string Description
        {
            get;
        }

        public abstract string Icon
        {
            get;
            set;
        }

        public virtual List<IAction> GetListOfActions()
        {
            // A fresh list on each call, filled for the runtime type, so callers may change it
            // without affecting other callers.
            List<IAction> actions = new List<IAction>();
                ActionManager.GetDefaultInstance().GetListOfActions(GetType(),
                                                                    actions);
            return actions;
        }

        public abstract void ExecuteDefaultAction();

        public void RemoveItemFromStore()
        {
            // Store is cleared afterwards, so a second removal fails this assert.
            Trace.Assert(Store != null, "Store cannot be null!");
            Store.RemoveItem(this);
            Store = null;
        }

        #endregion

        #region ISearchable Members

        public abstract double Rank
        {
            get;
            set;
        }

        public abstract Ranking.MutableIndexSet HitMask
        {
            get;
            set;
        }

        #endregion
        public abstract IStore Store
        {
            get;
            set;
        }
    }
}
