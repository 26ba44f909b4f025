using System;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// Basic attribute tagging for actions.
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class ActionNameAttribute : Attribute
    {
        protected string m_actionName;

        public ActionNameAttribute(string actionName)
        {
            m_actionName = actionName;
        }

        public string ActionName
        {
            get
            {
                return m_actionName;
            }
        }
    }

    /// <summary>
    /// Basic attribute tagging for subjects.
    /// Each subject/action now may specify which subject they 
    /// accept. In this way, actions can be filtered by subjects
    /// So when a user selects a new action, system can select the
    /// default action accordingly. 
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class ActionSubjectTypeAttribute : Attribute
    {
        protected Type m_subject;

        public ActionSubjectTypeAttribute(Type subject)
        {
            m_subject = subject;
        }

        /// <summary>
        /// Names the subject type an action accepts, so actions can be filtered by the selected
        /// subject.
        /// </summary>
        public Type ActionSubject
        {
            get
            {
                return m_subject;
            }
        }
    }

    /// <summary>
    /// This attribute indicates the user that a given action should be specified
    /// as default action when its type is specified in ActionSubjectTypeAttribute. 
    /// Adding this to two or more actions has undefined behavior.
    /// </summary>

    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class DefaultActionAttribute : Attribute
    {
        public DefaultActionAttribute()
        {
        }
    }
}
