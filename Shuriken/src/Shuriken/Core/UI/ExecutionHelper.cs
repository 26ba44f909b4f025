/*
 * Runs the action in the second display slot on the subject in the first, after recording a
 * ranking hit for that subject.
 */
using System.Collections.Generic;
using Shuriken.Core.Ranking;
using Shuriken.Core.Store;
using Shuriken.Core.Utils;
using Shuriken.Base;

namespace Shuriken.Core.UI
{
    class ExecutionHelper
    {
        public static void Execute(List<IUIDisplaySlot> slots)
        {
            System.Diagnostics.Trace.Assert(slots != null, "ExecutionHelper.Execute received a null object!");
            System.Diagnostics.Trace.Assert(slots.Count >= 2, "ExecutionHelper.Execute received an empty list!");
            System.Diagnostics.Trace.Assert(slots[0].SelectedDisplayItem != null, "ExecutionHelper.Execute received a list with null subject element!");
            System.Diagnostics.Trace.Assert(slots[1].SelectedDisplayItem != null, "ExecutionHelper.Execute received a list with null actionelement!");

            ISubject subject = (ISubject)slots[0].SelectedDisplayItem;
            IAction action = (IAction)slots[1].SelectedDisplayItem;

            // An attributed action reads its argument from the third slot, so the list then needs
            // at least three slots, beyond the two the asserts check.
            if (action.IsAttributed)
            {
                action.ActionAttribute = slots[2].DisplayText;
            }

            //Notify the ranker that the selected item got a hit!
            RankingService.DefaultInstance.RegisterHit((ISearchable)subject);

            //Execute the objects
            action.Execute(subject);

            //Trace out the match
            Tracer.WriteWarning(subject.Name + " is executed with " + action.Name + " action.");
        }
    }
}
