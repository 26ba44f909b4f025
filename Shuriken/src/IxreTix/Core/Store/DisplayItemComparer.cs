/*
 * Orders searchables by ascending Rank; Math.Sign turns the rank difference into -1, 0 or 1.
 */
using System;
using System.Collections.Generic;

namespace Shuriken.Core.Store
{
    public class DisplayItemComparer : Comparer<ISearchable>
    {
        public override int Compare(ISearchable x, ISearchable y)
        {
            return Math.Sign(x.Rank - y.Rank);
        }
    }
}
