/*
 * Action named "Large Text", marked as default and bound to TextItem subjects by its attributes,
 * that shows an item's text in a message box.
 */
using System;
using Shuriken.Base;

namespace Shuriken.Core.Store.Items
{
	[ActionSubjectType(typeof(TextItem)), DefaultAction, ActionName("Large Text")]
	public class TextItemLargeTextAction : BaseAction
	{
		#region IAction Members

		public override void Execute(ISubject subject)
		{
			// Any other subject type throws; CanExecuteOn applies the same type test, so callers
			// can check first.
			if (subject is TextItem)
			{
                TextItem item = subject as TextItem;
                item.ActionLargeText();
			}
            else
                throw new Exception("Wrong type of subject passed to action!");
		}
		public override bool CanExecuteOn(ISubject subject)
		{
			return (subject is TextItem);
		}

		#endregion
	}

}
