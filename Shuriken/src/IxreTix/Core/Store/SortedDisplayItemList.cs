/*
 * A list of searchables that sorts itself by ascending rank; List.Sort is unstable, so items with
 * equal ranks may change order.
 */
using System;
using System.Collections.Generic;

namespace Shuriken.Core.Store
{
    public class SortedDisplayItemList : List<ISearchable>
    {
        public SortedDisplayItemList()
            : base()
        {
        }

        public void SortDisplayItemList()
        {
            DisplayItemComparer comparer = new DisplayItemComparer();
            this.Sort(comparer);
        }
    }
}
