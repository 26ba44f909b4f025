/*
 * Default action for search-URL items: it puts the action's attribute text into the item's URL and
 * opens the result.
 */
namespace Shuriken.Core.Store.Items
{
    [ActionName("Search for")]
    [DefaultAction]
    [ActionSubjectType(typeof(SearchUrlItem))]
    public class SearchUrlSearchForAction : Shell32FolderItemBaseAction
    {
        public SearchUrlSearchForAction()
        {
            // Execute reads ActionAttribute, so this action reports IsAttributed as true.
            m_IsAttributed = true;
        }

        public override void Execute(Shell32FolderItem subject)
        {
            if (subject != null && subject is SearchUrlItem)
            {
                SearchUrlItem searchUrlItem = (SearchUrlItem)subject;
                searchUrlItem.ReplaceAndExecuteUrl(ActionAttribute);
            }
        }
    }
}
