using System;
using System.Reflection;

namespace Shuriken.Base
{
    /// <summary>
    /// Base implementation of an Action used in shuriken framework
    /// </summary>
    public abstract class BaseAction : IAction
    {
        #region IAction members
        /// <summary>
        /// Executor of this Action
        /// </summary>
        public abstract void Execute(ISubject subject);
        /// <summary>
        /// Check can executor execute this action
        /// </summary>
        public abstract bool CanExecuteOn(ISubject subject);

        #endregion

        /// <summary>
        /// Retrieve Action name from attributes
        /// </summary>
        protected virtual string RetrieveActionNameAttribute()
        {
            // Reflection runs on every call, and because the attributes are Inherited, a subclass
            // picks up its base class's name unless it declares its own.
            ActionNameAttribute actionName =
                (ActionNameAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(ActionNameAttribute));
            if (null == actionName)
            {
                // Name is mandatory; any read of Name on an unannotated action throws.
                throw new Exception("Name attribute is not defined for this action!");
            }

            return actionName.ActionName;
        }
        /// <summary>
        /// Retrieve Action icon from attribute
        /// </summary>
        protected virtual string RetrieveActionIconAttribute()
        {
            // Icon is optional, so a missing attribute gives an empty string instead of throwing.
            ActionIconAttribute actionicon =
                (ActionIconAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(ActionIconAttribute));
            if (null == actionicon)
                return string.Empty;
            else
                return actionicon.ActionIcon;
        }

        /// <summary>
        /// Retrieve Action subject type from attribute
        /// </summary>
        protected virtual Type RetrieveSubjectTypeAttribute()
        {
            ActionSubjectTypeAttribute subject =
            (ActionSubjectTypeAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(ActionSubjectTypeAttribute));
            if (null == subject)
            {
                // Subject type is mandatory, in the same way as Name.
                throw new Exception("Subject type is not defined for this action!");
            }
            return subject.ActionSubject;
        }

        /// <summary>
        /// True only when DefaultActionAttribute is present on the runtime type or inherited from a
        /// base.
        /// </summary>
        protected virtual bool RetrieveDefaultAttribute()
        {
            DefaultActionAttribute subject =
                (DefaultActionAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(DefaultActionAttribute));
            if (null == subject)
                return false;

            return true;
        }

        /// <summary>
        /// True only when AttributedActionAttribute is present on the runtime type or inherited
        /// from a base.
        /// </summary>
        protected virtual bool RetrieveAttributedAttribute()
        {
            AttributedActionAttribute subject =
                (AttributedActionAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(AttributedActionAttribute));
            if (null == subject)
                return false;

            return true;
        }
        #region IAction members
        /// <summary>
        /// Type of subject on which can the action be executed
        /// </summary>
        public Type SubjectType
        {
            get { return RetrieveSubjectTypeAttribute(); }
        }
        /// <summary> Action will be the default action for the subject type and will autmaticly 
        /// execute when double click performed on desktop item 
        /// </summary>
        public bool IsDefault
        {
            get { return RetrieveDefaultAttribute(); }
        }
        /// <summary>
        /// Always empty and the setter discards values, so an assigned attribute is never kept.
        /// </summary>
        public string ActionAttribute
        {
            get { return string.Empty; }
            set { }
        }
        public bool IsAttributed
        {
            get { return RetrieveAttributedAttribute(); }
        }
        #endregion

        #region IObject members

        /// <summary>
        /// Name of the action
        /// </summary>
        public string Name
        {
            get { return RetrieveActionNameAttribute(); }
        }
        /// <summary>
        /// Not Implemented!
        /// </summary>
        public string Description
        {
            get { return string.Empty; }
        }
        /// <summary>
        /// Icon of the action
        /// </summary>
        public string Icon
        {
            get { return RetrieveActionIconAttribute(); }
            // Assignments are ignored; the icon always comes from the class attribute.
            set { }
        }
        #endregion
    }

}
