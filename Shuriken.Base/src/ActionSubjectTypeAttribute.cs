using System;

namespace Shuriken.Base
{
    /// <summary>
    /// Specify subject type on which the specious action can be executed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class ActionSubjectTypeAttribute : Attribute
    {
        /// <summary>
        /// Any Type is accepted, with no check that it implements ISubject.
        /// </summary>
        protected Type m_subject;
        /// <summary>
        /// Action subject type extension
        /// </summary>
        public ActionSubjectTypeAttribute(Type subject) { m_subject = subject; }

        /// <summary>
        /// Gets Subject
        /// </summary>
        public Type ActionSubject
        {
            // Read by BaseAction each time SubjectType is requested; nothing caches it.
            get { return m_subject; }
        }
    }
}
