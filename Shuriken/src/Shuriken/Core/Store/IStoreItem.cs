using System.Linq;
using Shuriken.Base;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// <para>Implementing IStoreItem allow a component to be considered as a "store item".</para>
    /// <para>An Store item can performs several taks:</para>
    /// <list type="bullet">
    /// <item>Being created through a <see cref="IModule"/> component.</item>
    /// <item>Being stored into a <see cref="IStore"/> component..</item>
    /// <item>Being submitted from a <see cref="IScanner"/> component..</item>
    /// </list>
    /// </summary>
    public interface IStoreItem : ISubject, ISearchable
    {
        /// <summary>
        /// The store holding this item; RemoveItemFromStore relies on it being set when the item
        /// was added.
        /// </summary>
        IStore Store { get; set; }

        /// <summary>
        /// This member is supposed to remove this item from the store in which it has been added..
        /// </summary>
        void RemoveItemFromStore();

        /// <summary>
        /// Register all parent actions..
        /// </summary>
        void RegisterParentActions();

        /// <summary>
        /// Register all actions of this item..
        /// </summary>
        void RegisterActions();

        /// <summary>
        /// Force a component to execute the default action that it can..
        /// </summary>
        void ExecuteDefaultAction();
    }
}
