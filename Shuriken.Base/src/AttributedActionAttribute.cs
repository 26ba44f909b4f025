/*
 * Data-free class marker; BaseAction.IsAttributed reports whether an action's class carries it.
 */
namespace Shuriken.Base
{
    using System;

    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class AttributedActionAttribute : Attribute
    {
        public AttributedActionAttribute() { }
    }
}
