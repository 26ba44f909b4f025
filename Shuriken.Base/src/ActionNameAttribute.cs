using System;

namespace Shuriken.Base
{
    /// <summary>
    /// Specify name of the action
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ActionNameAttribute : Attribute
    {
        /// <summary>
        /// Stored as given; a null name passes through and is not rejected here.
        /// </summary>
        protected string m_actionName;
        /// <summary>
        /// Name attribute constructor
        /// </summary>
        public ActionNameAttribute(string actionName) { m_actionName = actionName; }

        /// <summary>
        /// Gets name of the action
        /// </summary>
        public string ActionName
        {
            // BaseAction reads this through reflection on every Name access.
            get { return m_actionName; }
        }
    }
}
