/*
 * Runs the chosen action on the chosen subject, taking both from the first two UI slots.
 */
namespace Shuriken.Core.UI
{
    using System.Collections.Generic;

    using Shuriken.Core.Store;
    using Shuriken.Utils;
    using Shuriken.Base;
    using Shuriken.Core.Utils;

    using System.Diagnostics;
    using System.Xml.Serialization;

    class ExecutionHelper
    {
        public static void Execute(List<IUIDisplaySlot> slots)
        {
            Trace.Assert(slots != null, "ExecutionHelper.Execute received a null object!");
            // Slot 0 holds the subject and slot 1 the action; Trace.Assert reports violations but
            // does not stop execution.
            Trace.Assert(slots.Count >= 2, "ExecutionHelper.Execute received an empty list!");
            Trace.Assert(slots[0].SelectedDisplayItem != null, "ExecutionHelper.Execute received a list with null subject element!");
            Trace.Assert(slots[1].SelectedDisplayItem != null, "ExecutionHelper.Execute received a list with null actionelement!");

            ISubject subject = (ISubject)slots[0].SelectedDisplayItem;
            IAction action = (IAction)slots[1].SelectedDisplayItem;

            if (action.IsAttributed)
            {
                // An attributed action reads its attribute from the third slot's text, so that
                // slot must exist then.
                action.ActionAttribute = slots[2].DisplayText;
            }

            action.Execute(subject);
        }
    }
}
