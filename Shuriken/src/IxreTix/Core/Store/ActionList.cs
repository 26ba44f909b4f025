/*
 * Keeps actions in a rank-sortable list and picks the one to run by default: the first action
 * marked default, or else the first entry.
 */
using System.Collections.Generic;

using Shuriken.Base;

namespace Shuriken.Core.Store
{
    public class ActionList : SortedDisplayItemList
    {
        private static bool FindDefaultAction(ISearchable item)
        {
            if (!(item is IAction))
                return false;

            return ((IAction)item).IsDefault;
        }

        public int DefaultActionIndex
        {
            get
            {
                int index = base.FindIndex(FindDefaultAction);
                // With no action marked default, FindIndex gives -1 and a non-empty list falls
                // back to 0; an empty list still returns -1.
                if ((-1 == index) && (Count > 0))
                {
                    index = 0;
                }
                return index;
            }
        }

        public void Add(IAction action)
        {
            base.Add((ISearchable)action);
        }

        public void AddRange(IEnumerable<IAction> actions)
        {
            foreach (IAction action in actions)
            {
                Add(action);
            }
        }
    }
}
