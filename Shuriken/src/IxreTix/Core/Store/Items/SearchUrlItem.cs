using System;

using Shell32;

namespace Shuriken.Core.Store.Items
{
    /// <summary>
    /// URL item whose link holds a placeholder that is replaced by the user's search text.
    /// </summary>
    public class SearchUrlItem : UrlItem
    {
        //special token in url that will be replaced by user search
        public static string PLACEHOLDER = "***";

        public SearchUrlItem()
        {
        }

        public SearchUrlItem(FolderItem folderItem) : base(folderItem)
        {
        }

        public override void RegisterActions()
        {
            // Base registration runs first so the open action exists before it is removed below.
            base.RegisterActions();

            ActionManager am = ActionManager.GetDefaultInstance();
            am.RegisterAction(GetType(), 
                              new SearchUrlSearchForAction());

            //dont do the urlopenaction for this class. Replace it with another search one.
            am.RemoveAction(GetType(), new Shell32FolderItemOpenAction().Name);
        }

        // Replace the placeholder in the Url with the user typed search string
        public string ReplaceAndFormatQuery(string url, string query)
        {
            // The query is percent-escaped, so "a b&c" becomes "a%20b%26c" before substitution.
            string format = Uri.EscapeDataString(query);

            // Every occurrence of the placeholder is replaced; a URL without one opens unchanged.
            return url.Replace(PLACEHOLDER, format);
        }

        internal void ReplaceAndExecuteUrl(string attribute)
        {
            string formattedUrl = ReplaceAndFormatQuery(Url, attribute);
            ExecuteUrl(formattedUrl);
        }
    }
}
