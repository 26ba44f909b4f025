/*
 * Holds the process-wide list of searchable stores and answers search terms against them. The
 * first call to GetDefaultInstance puts the internal command store first, then adds the start
 * menu, favorites and control panel stores, scans them all and loads outside modules. A search
 * either asks every enabled store for results when the caller's list is empty, or re-ranks and
 * narrows the existing list. In both cases the list is then sorted and reversed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Diagnostics;

using Shuriken.Core;
using Shuriken.Core.Store.Scanners;
using Shuriken.Core.Utils;

using Shuriken.Core.Ranking;

using Shuriken.Core.Properties;

namespace Shuriken.Core.Store
{
    public class StoreManager
    {
        
        private static StoreManager m_ourselves;
        private List<IStore> m_storeList;




        // Subject Store should get the highest prio. And should be added first.
        private QNStore m_SubjectStore; 

        public StoreManager()
        {
            m_storeList = new List<IStore>();

            // This is the store that AddSubject fills with extra items.
            m_SubjectStore = new QNStore("System", "Internal Commands", true, // cannot be disabled
                new Shuriken.Core.Store.Scanners.VoidScanner());

            m_storeList.Add(m_SubjectStore); // should be the first in list
        }

        public static StoreManager GetDefaultInstance()
        {
            if (m_ourselves == null)
            {
                m_ourselves = new StoreManager();
                // Initialize runs only after the instance is stored in m_ourselves, so a call back
                // into GetDefaultInstance during a store update or module load gets this instance
                // rather than building a second one.
                m_ourselves.Initialize();
            }

            return m_ourselves;
        }

        private void Initialize()
        {
           

            m_storeList.Add(new StartMenuStore());

            m_storeList.Add(new FavoritesStore());

            m_storeList.Add(new ControlPanelStore());

            this.UpdateStores();

            // Load outside modules

            RegistrationManager.GetDefaultInstance().LoadModules();

        }

        private void UpdateStores()
        {
            // The loop casts each entry to QNStore, so every store in the list when this runs must
            // be a QNStore or the cast throws.
            foreach (QNStore store in m_storeList)
            {
                // for now, we dont differentiate between optional and critical group of stores.
                // we can do async scans when we need to opt-out one of the scanners.
                store.UpdateStore();
            }
        }
        
        public List<IStore> StoreList
        {
            get
            {
                return m_storeList;
            }
        }
        
        /// <summary>
        /// A null or empty term returns at once, leaving the list unchanged and unsorted.
        /// </summary>
        internal void UpdateListWithSearchTerm(ref SortedDisplayItemList resultList, string searchTerm)
        {
            if (searchTerm == null)
            {
                return;
            }

            if (searchTerm.Equals(String.Empty))
            {
                return;
            }

            // An empty list means a fresh search, so every enabled store appends its matches.
            // Otherwise the term refines the current results, and the ref parameter is pointed at
            // a new narrowed list, so the caller's variable sees the replacement.
            if (resultList.Count == 0)
            {
                // Ask for every single item
                foreach (IStore s in m_storeList)
                {
                    // Check if store is enabled
                    if (!s.StoreEnabled)
                    {
                        continue;
                    }

                    s.GetResults(searchTerm, resultList);

                }
            }
            else
            {
                // Search within list
                SortedDisplayItemList newList = SearchWithinList(resultList, searchTerm);

                // Assign new list
                resultList = newList;

            }

            // Sort search results
            resultList.SortDisplayItemList();

            // Reverse
            resultList.Reverse();

        }

        private SortedDisplayItemList SearchWithinList(SortedDisplayItemList resultList, string searchTerm)
        {

            SortedDisplayItemList searchWithinList = new SortedDisplayItemList();

            IRankProvider rankProvider = new QSRankProvider();

            foreach (ISearchable item in resultList)
            {
                // A new hit mask for each item keeps the matched positions of one name out of
                // another's.
                MutableIndexSet hitMask = new MutableIndexSet();

                double rank = rankProvider.CalculateRank(item.Name, searchTerm, hitMask);

                // Items that score zero do not match the term and are dropped; the rest take the
                // new rank and hit mask before being added.
                if (rank == 0)
                {
                    continue;
                }

                item.Rank = rank;
                item.HitMask = hitMask;

                searchWithinList.Add(item);
            }

            return searchWithinList;

        }

        internal void AddSubject(QNStoreItem qnStoreItem)
        {
            Trace.Assert(qnStoreItem != null, "Null subject has been passed!");

            // Add store item
            m_SubjectStore.AddStoreItem(qnStoreItem);
        }
    }

  
}
