/*
 * Supplies the shared behavior of actions: each concrete action declares its display name, its
 * subject type and whether it is the default through class attributes, which the properties read
 * back by reflection on each access. RegisterAction files the instance with the default
 * ActionManager under that subject type. Rank and hit mask carry per-instance search state, and
 * every action reports the same static icon. Shell32FolderItemBaseAction limits execution to
 * Shell32 folder items by checking the subject's type and dispatching to a typed overload.
 */
using System;

using Shuriken.Base;
using Shuriken.Core.Ranking;

namespace Shuriken.Core.Store
{  
    //base class which implements IACtion
    public abstract class BaseAction : IAction, ISearchable
    {
        #region instance vars
        private double m_Rank;
        /// <summary>
        /// Created in the constructor, so HitMask is non-null until a caller replaces it.
        /// </summary>
        private MutableIndexSet m_HitMask;
        /// <summary>
        /// Set by subclasses, as SearchUrlSearchForAction does in its constructor; the base
        /// constructor starts it false and nothing here changes it later.
        /// </summary>
        protected bool m_IsAttributed;
        private string m_Attribute;
        #endregion

        #region class vars
        protected static string IMAGE_NOT_LOADED = string.Empty;
        protected static string DEFAULT_IMAGE = string.Empty;
        #endregion

        #region static initializers
        /// <summary>
        /// Runs once before first use of the type and replaces the initial value of DEFAULT_IMAGE
        /// with the store's default action image.
        /// </summary>
        static BaseAction()
        {
            DEFAULT_IMAGE = ImageStore.GetDefaultActionImage();
        }
        #endregion

        public BaseAction()
        {
            m_IsAttributed = false;
            m_Attribute = String.Empty;
            m_HitMask = new MutableIndexSet();
        }

        public virtual void RegisterAction()
        {
            // SubjectType comes from the ActionSubjectType attribute, so registering a class
            // without that attribute throws.
            ActionManager.GetDefaultInstance().RegisterAction(SubjectType, this);
        }


        protected virtual String RetrieveActionNameAttribute()
        {
            // Actions specify their 'display name' in a .NET attribute that's name is ActionName.

            ActionNameAttribute name = (ActionNameAttribute)
                                       Attribute.GetCustomAttribute(GetType(), typeof(ActionNameAttribute));

            // GetCustomAttribute returns null when the class lacks the attribute, and a missing
            // name is raised as an error rather than defaulted.
            if (null == name)
            {
                throw new Exception("Name attribute is not defined for this action!");
            }

            return name.ActionName;
        }

        protected virtual Type RetrieveSubjectTypeAttribute()
        {
            // An action may be applicable only to a subtype of a subject. We specify this
            // subject type via the .NET attribute ActionSubjectType.
            // Only this type (and its subtypes) can have this action applied to them.

            ActionSubjectTypeAttribute restrict = (ActionSubjectTypeAttribute)
                                                  Attribute.GetCustomAttribute(GetType(), typeof(ActionSubjectTypeAttribute));
            if (null == restrict)
            {
                throw new Exception("Subject type is not defined for this action!");
            }

            return restrict.ActionSubject;
        }

        protected virtual bool RetrieveDefaultAttribute()
        {
            // .NET attribute to define DefaultAction.

            DefaultActionAttribute defaultAction = (DefaultActionAttribute)
                                                    Attribute.GetCustomAttribute(GetType(), typeof(DefaultActionAttribute));
            // Only the attribute's presence matters; none of its members are read.
            if (null == defaultAction)
            {
                return false;
            }
            else
            {
                return true;
            }
        }


        #region IAction Members

        /// <summary>
        /// Not cached: every read repeats the reflection lookup and can throw if the attribute is
        /// missing.
        /// </summary>
        public string Name
        {
            get
            {
                return RetrieveActionNameAttribute();
            }
        }

        public Type SubjectType
        {
            get
            {
                return RetrieveSubjectTypeAttribute();
            }
        }

        public bool IsDefault
        {
            get
            {
                return RetrieveDefaultAttribute();
            }
        }

        public string ActionAttribute
        {
            get
            {
                return m_Attribute;
            }

            set
            {
                m_Attribute = value;
            }
        }

        public bool IsAttributed
        {
            get { return m_IsAttributed; }
        }

        #endregion IAction Members

        public string Description { get { return string.Empty; } }

        /// <summary>
        /// Every BaseAction reports the same static default image, and assignments are discarded by
        /// the empty setter.
        /// </summary>
        public string Icon
        {
            get
            {
                return DEFAULT_IMAGE;
            }

            set
            {
            }
        }

        public abstract void Execute(ISubject subject);
        public abstract bool CanExecuteOn(ISubject subject);

        #region ISearchable Members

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
                return m_HitMask;
            }

            set
            {
                m_HitMask = value;
            }
        }

        #endregion
    }

    public abstract class Shell32FolderItemBaseAction : BaseAction
    {
        /// <summary>
        /// Any subject that is not a Shell32FolderItem or a subclass of it is rejected with an
        /// exception; callers can test CanExecuteOn first.
        /// </summary>
        public override void Execute(ISubject subject)
        {
            if (subject is Shell32FolderItem)
            {
                Shell32FolderItem shell32Item = (Shell32FolderItem)subject;
                // The cast selects the Execute(Shell32FolderItem) overload; passing the ISubject
                // as it is would call this method again without end.
                Execute(shell32Item);
            }
            else
            {
                throw new Exception("Wrong type of subject passed to action!");
            }
        }

        public abstract void Execute(Shell32FolderItem subject);

        /// <summary>
        /// Uses the same type test as Execute, so a true result means Execute will not throw its
        /// wrong-type exception.
        /// </summary>
        public override bool CanExecuteOn(ISubject subject)
        {
            if (subject is Shell32FolderItem)
                return true;
            else
                return false;
        }
    }
}
