using System.Diagnostics.CodeAnalysis;
using Shell32;
using Shuriken.Base;
using Shuriken.Core.Utils;

namespace Shuriken.Core.Store
{
    public class StartMenuItem : Shell32FolderItem
    {
        public StartMenuItem() : base() { }

        public StartMenuItem(FolderItem folderItem) : base(folderItem) {}

        /// <summary>
        /// This is the path of the shortcut file itself. ResolvedLinkPath gives the path of its
        /// target.
        /// </summary>
        public string ShortcutPath
        {
            get
            {
                return FolderItem.Path;
            }
        }

        public string ResolvedLinkPath
        {
            get
            {
                // Throws if the item is not a shell link, because the cast requires a
                // ShellLinkObject.
                ShellLinkObject linkObject = (ShellLinkObject)FolderItem.GetLink;
                return linkObject.Path;
            }
        }
    }
}
