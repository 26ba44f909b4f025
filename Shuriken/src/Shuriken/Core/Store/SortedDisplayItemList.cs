/*
 * A list of searchable items that sorts in place by ascending Rank. The comparer turns the rank
 * difference into -1, 0 or 1; ranks 2.5 and 1.0 give 1, so the lower rank comes first.
 */
using System;
using System.Collections.Generic;

namespace Shuriken.Core.Store
{
    public class SortedDisplayItemList : List<ISearchable>
    {
        public SortedDisplayItemList(): base()
        {
        }

        public void SortDisplayItemList()
        {
            DisplayItemComparer comparer = new DisplayItemComparer();
            this.Sort(comparer);
        }
    }

    public class DisplayItemComparer : Comparer<ISearchable>
    {
        public override int Compare(ISearchable x, ISearchable y)
        {
            return Math.Sign(x.Rank - y.Rank);
        }

    }
}
