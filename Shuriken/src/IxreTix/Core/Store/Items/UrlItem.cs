/*
 * Shell item for a URL shortcut: the link's target path is read once at construction and later
 * opened through explorer.exe.
 */
using System;

using Shell32;


namespace Shuriken.Core.Store.Items
{
    public class UrlItem : Shell32FolderItem
    {
        String m_UrlString = String.Empty;


        public UrlItem()
        {
        }

        public UrlItem(FolderItem folderItem)
            : base(folderItem)
        {
            // GetLink is cast to ShellLinkObject, which throws if the item is not a shell link;
            // without a folder item, Url stays String.Empty.
            ShellLinkObject shellLink = (ShellLinkObject)FolderItem.GetLink;

            m_UrlString = shellLink.Path;
        }


        public string Url
        {
            get
            {
                return m_UrlString;
            }
        }

        /// <summary>
        /// Hands the URL to explorer.exe, which opens it with the registered handler.
        /// </summary>
        protected void ExecuteUrl(string url)
        {
            System.Diagnostics.Process.Start("explorer.exe", url);
        }

    }

}
