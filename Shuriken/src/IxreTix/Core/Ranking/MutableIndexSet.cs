/*
 * Keeps a set of integer indexes, each stored as an equal key and value in a sorted dictionary, so
 * enumeration is always ascending, and reports them as runs of consecutive numbers. Callers add
 * single indexes or whole ranges, and duplicates are ignored. They then read the smallest and
 * largest index, or call GetRanges to get one Range per run. An empty set gives NOT_DEFINED for
 * both ends and no ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Shuriken.Core.Ranking
{
    // See Also: http://blogs.msdn.com/devviews/archive/2009/03/24/efficient-consecutive-grouping-using-yield.aspx
    /// <summary>
    /// Knocks out consecutive ints in a list.
    /// </summary>
    public class MutableIndexSet : SortedDictionary<int, int>
    {
        public static int NOT_DEFINED = -1; 

        /// <summary>
        /// Adds every index from Location up to but not including MaxRange, skipping any already
        /// present; for Location 3 and MaxRange 6 it adds 3, 4 and 5, and it adds nothing when
        /// MaxRange is not above Location.
        /// </summary>
        internal void addIndexesInRange(Range matchedRange)
        {
            for (int i = matchedRange.Location; i < matchedRange.MaxRange; i++)
            {
                if (!this.ContainsKey(i))
                {
                    this.Add(i, i);
                }
            }
        }

        public void AddIndex(int number)
        {
            if (!this.ContainsKey(number))
            {
                this.Add(number, number);
            }
        }

        /// <summary>
        /// Values come out in key order, so the copied array is sorted ascending, which firstIndex
        /// and lastIndex rely on to pick the smallest and largest entries.
        /// </summary>
        private int[] GetValueArray()
        {
            int[] valueArray = new int[this.Values.Count];

            this.Values.CopyTo(valueArray, 0);

            return valueArray;
        }

        //// Read Only /////
        public int firstIndex
        {
            get
            {
                int[] indexArray = GetValueArray();

                if (indexArray.Length > 0)
                {
                    return indexArray[0];
                }

                return NOT_DEFINED;
            }
        }

        public int lastIndex
        {
            get
            {
                int[] indexArray = GetValueArray();

                if (indexArray.Length > 0)
                {
                    return indexArray[indexArray.Length - 1];
                }

                return NOT_DEFINED;
            }
        }

        /// <summary>
        /// Walks the sorted values once, extending the current run while each number is one more
        /// than the previous and closing the run otherwise; for 2,3,4,7,8 it returns Range(2,3) and
        /// Range(7,2).
        /// </summary>
        public List<Range> GetRanges()
        {
            List<Range> rangeList = new List<Range>();

            int beginning = -1;
            int length = 0;
            int lastValue = -3;

            foreach (int number in GetValueArray())
            {
                if (beginning == -1)
                {
                    beginning = number;
                    length = 1;
                }
                else
                {
                    if (number == lastValue + 1)
                    {
                        length++;
                    }
                    else
                    {
                        rangeList.Add(new Range(beginning, length));

                        beginning = number;
                        length = 1;
                    }
                }
                lastValue = number;

            }

            // The final run is never closed inside the loop, so it is added here; an empty set
            // leaves beginning at -1 and the list comes back empty.
            if (beginning > -1 && length > 0)
            {
                // add rest
                rangeList.Add(new Range(beginning, length));
            }

            return rangeList;

        }

        /// <summary>
        /// Lists the keys in ascending order between brackets with commas only between items, for
        /// example [1,2,5], or [] when the set is empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            int Length = this.Count;

            sb.Append("[");

            foreach (int i in this.Keys)
            {
                if (this.ContainsKey(i))
                {
                    sb.Append(i);

                    Length--;
                    if (Length != 0)
                    {
                        sb.Append(",");
                    }
                }
            }

            sb.Append("]");

            return sb.ToString();
        }

    }

}
