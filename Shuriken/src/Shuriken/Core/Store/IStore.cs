using System.Collections.Generic;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// A kind of database where our searchable items will be stored..
    /// </summary>
    public interface IStore
    {
        /// <summary>
        /// Get the store category that this store implement..
        /// </summary>
        string StoreCategory { get; }

        /// <summary>
        /// Get the store Name..
        /// </summary>
        string StoreName { get; }

        /// <summary>
        /// Check if the store is enabled or not..
        /// </summary>
        bool StoreEnabled { get; set; }

        /// <summary>
        /// Get the number of items contained in the store.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// Dictionary of available items.
        /// </summary>
        IStoreItem this[string index] { get; set; }

        /// <summary>
        /// Exposes the backing dictionary's live key and value views; they change as items are
        /// added or removed.
        /// </summary>
        Dictionary<string, IStoreItem>.KeyCollection Keys { get; } 
        Dictionary<string, IStoreItem>.ValueCollection Values { get; }

        /// <summary>
        /// Implementations are expected to keep the item's Store reference consistent with
        /// membership.
        /// </summary>
        void RemoveItem(IStoreItem item);
        /// <summary>
        /// Returns an int whose meaning is defined by each implementation.
        /// </summary>
        int AddStoreItem(IStoreItem item);

        /// <summary>
        /// Adds the items that match the search term, with their rank and hit mask, to result.
        /// </summary>
        void GetResults(string searchTerm, SortedDisplayItemList result);
    }
}
