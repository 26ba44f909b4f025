using System;

namespace Shuriken.Base
{
    ///<summary>
    /// Specify default action for each subject.
    /// Default action is executed when double click was performed on desktop object or item of the result list.
    ///</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited=true, AllowMultiple=false)]
    public class DefaultActionAttribute : Attribute
    {
        /// <summary>
        /// Presence alone marks the action as default; the attribute carries no data.
        /// </summary>
        public DefaultActionAttribute(){ }
    }
}
