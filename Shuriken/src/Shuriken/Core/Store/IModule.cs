using System;
using System.Linq;
using Shuriken.Base;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// <para>A module is task based component which has an implement method and a name..</para>
    /// <para>Implementing IModule means that a component will be able to create instance of several component 
    /// implementing the <see cref="ISearchable"/> interface, so that shuriken can search for and display
    /// the created instance.</para>
    /// </summary>
    public interface IModule : IObject
    {
        /// <summary>
        /// Get the implemented types from the module..
        /// </summary>
        /// <returns></returns>
        Type[] ImplementedTypeList();
    }
}
