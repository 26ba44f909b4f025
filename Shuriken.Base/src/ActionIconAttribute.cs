using System;

namespace Shuriken.Base
{
    /// <summary>
    /// Specify icon of the action
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class ActionIconAttribute : Attribute
    {
        /// <summary>
        /// Stored as given; BaseAction returns this value or an empty string when the attribute is
        /// absent.
        /// </summary>
        protected string m_actionIcon;
        /// <summary>
        /// Action icon extension
        /// </summary>
        public ActionIconAttribute(string actionIcon) { m_actionIcon = actionIcon; }

        /// <summary>
        /// Gets icon of the action
        /// </summary>
        public string ActionIcon
        {
            get { return m_actionIcon; }
        }
    }
}
