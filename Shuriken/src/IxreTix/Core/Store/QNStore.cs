/*
 * Holds a named, categorized collection of store items keyed by item name and ranks them against a
 * search term. UpdateStore asks the scanner to refresh, clears the dictionary, re-adds the
 * scanner's non-null items and stamps the update time. AddStoreItem keeps the first item under a
 * given name and points that item back at this store. GetResults scores each key with a
 * QSRankProvider and adds items with a non-zero score, carrying their rank and hit mask, to the
 * caller's sorted list.
 */
using System;
using System.Collections.Generic;
using Shuriken.Core.Ranking;
using Shuriken.Base;


namespace Shuriken.Core.Store
{
    public class QNStore : IStore
	{
        private DateTime mLastUpdated = new DateTime();
        /// <summary>
        /// Keys are the names items were added under, normally their Name; it is protected so
        /// derived stores can reach the dictionary directly.
        /// </summary>
        protected Dictionary<string, IStoreItem> mItemList = null;

        private IScanner mScanner = null;
        private string mStoreCategory = string.Empty;
        private string mStoreName = string.Empty;
        private bool mStoreEnabled = false;

        public QNStore(string category, string name, bool enabled, IScanner scanner)
        {
            this.mStoreCategory = category;
            this.mStoreName = name;
            this.mStoreEnabled = enabled;
            this.mItemList = new Dictionary<string, IStoreItem>();

            // Category and name are assigned before this line so ToString can include them in the
            // message; the assert only reports a null scanner and does not stop construction.
            System.Diagnostics.Trace.Assert(scanner != null, "Store " + this.ToString() + " received a null scanner!");
            this.mScanner = scanner;
        }
		public void GetResults(string searchTerm, SortedDisplayItemList result)
		{
			double score;
            IRankProvider rankProvider = new QSRankProvider();
			MutableIndexSet hits;
			foreach (string key in this.mItemList.Keys)
			{
				// calculate score
				hits = new MutableIndexSet();
				// A fresh index set per key lets CalculateRank record hits for that key alone, and
				// the set is handed to the item only when the score is non-zero.
				score = rankProvider.CalculateRank(key, searchTerm, hits);
				// add results to bag
				if (score != 0)
				{
					// Rank and HitMask are overwritten on the shared item, so each item carries
					// the results of the latest search only.
					ISearchable sbr = this.mItemList[key] as ISearchable;
					sbr.Rank = score;
					sbr.HitMask = hits;
					result.Add(sbr);
				}
			}
		}
        public override string ToString()
        {
            // For example, FavoritesStore gives "qn.store.System.Favorites".
            return "qn.store." + StoreCategory + "." + StoreName;
        }
        #region Properties
        public string StoreCategory
        {
            get
            {
                return mStoreCategory;
            }
        }
        public string StoreName
        {
            get
            {
                return mStoreName;
            }
        }
        public bool StoreEnabled
        {
            get
            {
                return this.mStoreEnabled;
            }
            set
            {
                this.mStoreEnabled = value;
            }
        }

        public int Count
        {
            get
            {
                return this.mItemList.Keys.Count;
            }
        }

        public Dictionary<string, IStoreItem>.KeyCollection Keys
        {
            get
            {
                return this.mItemList.Keys;
            }
        }

        public Dictionary<string, IStoreItem>.ValueCollection Values
        {
            get
            {
                return this.mItemList.Values;
            }
        }

        /// <summary>
        /// The getter returns null for unknown names; the setter adds or replaces an entry without
        /// setting the item's Store, unlike AddStoreItem.
        /// </summary>
        public IStoreItem this[string index]
        {
            get
            {
                IStoreItem item = null;
                if (this.mItemList.TryGetValue(index, out item))
                    return item;

                return null;
            }
            set
            {
                this.mItemList[index] = value;
            }
        }

        /// <summary>
        /// Removal is by the item's current Name, so an item added under a different name through
        /// the two-argument overload is not removed.
        /// </summary>
        public void RemoveItem(IStoreItem item)
        {
            string key = item.Name;

            // remove the item from the hash
            this.mItemList.Remove(key);
        }

        public DateTime LastUpdated
        {
            get
            {
                return this.mLastUpdated;
            }
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// The scanner is refreshed before the dictionary is cleared, so if Update throws, the
        /// previous items stay in place.
        /// </summary>
        public void UpdateStore()
        {
            // scan for files
            mScanner.Update();
            // clear
            this.mItemList.Clear();

            // add items to store
            foreach (IStoreItem item in mScanner.Items)
            {
                if (item != null)
                    this.AddStoreItem(item);
            }
            // Until the first update, LastUpdated holds DateTime.MinValue.
            this.mLastUpdated = DateTime.Now;
        }

        public int AddStoreItem(IStoreItem item)
        {
            return this.AddStoreItem(item, item.Name);
        }

        /// <summary>
        /// Adds an item to the store under the given name, unless that name is already taken.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public int AddStoreItem(IStoreItem item, string name)
        {
            // The returned value is -1 in every case, whether or not the item was added, so it
            // cannot tell callers if the name was free.
            int itemID = -1;

            if (!this.mItemList.ContainsKey(name))
            {
                // Store is set only on a successful add; with a duplicate name the existing item
                // stays and the new item is left untouched.
                item.Store = this;
                this.mItemList.Add(name, item);
            }
            return itemID;
        }

        #endregion
    }
}
