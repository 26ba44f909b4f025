/*
 * Defines the Large Text action, marked as the default action for TextItem subjects, which
 * displays an item's text in a message box.
 */
using Shuriken.Actions;
using System;
using Shuriken.Base;

namespace Shuriken.Core.Store.Items
{
    [DefaultAction]
    [ActionName("Large Text")]
    [ActionSubjectType(typeof(TextItem))]
    public class TextItemLargeTextAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            // Only TextItem subjects are handled; anything else, including null, throws.
            if(subject is TextItem)
            {
                TextItem actionitem = (TextItem)subject;
                actionitem.ActionLargeText();
            }
            else
            {
                throw (new Exception("Wrong type of subject passed to action!"));
            }
        }
        public override bool CanExecuteOn(ISubject subject)
        {
            return  (subject is Shuriken.Core.Store.Items.TextItem);
        }
    }
}
