/*
 * Turns the .url shortcut files under the user's and the all-users favorites folders into
 * searchable URL items with shell icons. The constructor sets up a file scan of both folders;
 * Update rescans, maps each path to its shell icon index, and builds one item per scanned file
 * that has an icon entry. CreateItem picks the item type from the shortcut's target.
 */
using System;
using System.Collections.Generic;
using Shuriken.Base;
using Shuriken.Core.Shell;
using Shuriken.Core.Store.Items;
using Shuriken.Core.Utils;
using Shell32;

namespace Shuriken.Core.Store.Scanners
{
    /// <summary>
    /// Class creates Url items from favorites
    /// </summary>
    public class FavoritesScanner : IScanner 
    {
        private FileScannerHelper scanner;
        private List<ISubject> itemlist;

        public FavoritesScanner()
        {
            scanner = new FileScannerHelper();
            scanner.Locations.Add(ShellUtils.folderFavorites);
            scanner.Locations.Add(ShellUtils.folderCommonFavorites);
            scanner.Level = FileScannerHelper.UNLIMITED_LEVEL;
            // Only .url shortcut files are collected, at any depth below either folder.
            scanner.Pattern.Add("*.url");
            itemlist = new List<ISubject>();
        }

        private ISubject CreateItem(string item, int ShellImageIndex)
        {
            FolderItem fitem = ShellUtils.GetFolderItemFromFile(item);
            string fullpath = ShellUtils.GetFolderItemPath(fitem);
            string placeholder = SearchUrlItem.PLACEHOLDER;
            
            // A target containing the search placeholder becomes a search URL item. For example,
            // "…?q=" + PLACEHOLDER is one; a plain address becomes an ordinary UrlItem.
            if (fullpath.IndexOf(placeholder, 0) != -1)
            {
                return new SearchUrlItem(fitem) { Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex) };
            }
            else
            {
                return new UrlItem(fitem) { Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex) };
            }
        }

        /// <summary>
        /// Lists both favorites folders recursively through the shell and maps each item's path to
        /// its icon index.
        /// </summary>
        private Dictionary<string, int> BuildImageList()
        {
            ShellManager manager = ShellManager.Instance;
            List<ShellItem> imageSource = manager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_FAVORITES, true);
            imageSource.AddRange(manager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_COMMON_FAVORITES, true));
            Dictionary<string, int> shellImageList = new Dictionary<string, int>();

            foreach (ShellItem shellItem in imageSource)
            {
                // When a path appears twice, the first entry is kept, so the personal favorites
                // listing wins over the common one.
                if (shellImageList.ContainsKey(shellItem.Path) == false)
                {
                    shellImageList.Add(shellItem.Path, shellItem.IconIndex);
                }
            }
            return shellImageList;
        }

        #region IScanner Members

        /// <summary>
        /// Returns the live list, which each Update clears and refills.
        /// </summary>
        public List<ISubject> Items
        {
            get { return itemlist; }
        }

        public void Update()
        {
            // Items from the previous scan are dropped first, so a failed scan leaves the list
            // empty or partial.
            itemlist.Clear();
            List<string> filelist = scanner.Scan();
            Dictionary<string, int> shellImageList = BuildImageList();
            int shellImageIndex = -1;

            foreach (string item in filelist)
            {
                try
                {
                    // Lookup is an exact, case-sensitive string match between the scanned file
                    // path and the shell's path, so a file the shell did not list is skipped.
                    if (shellImageList.ContainsKey(item))
                    {
                        shellImageIndex = shellImageList[item];
                        ISubject subject = CreateItem(item, shellImageIndex);
                        itemlist.Add(subject);
                    }
                }
                catch
                {
                    //Errors are non recoverable and are silently discarded.
                }
            }
        }
        #endregion

        #region IObject Members

        public string Name
        {
            get { return "Favorites"; }
        }

        public string Description
        {
            get { return "Scanner for scanning shell favorites folder."; }
        }

        /// <summary>
        /// Scannners do not expose icons. There is no way to set icon of scanners.
        /// </summary>
        public string Icon
        {
            get { return String.Empty; }
            // Assignments are ignored.
            set { ;}
        }
        #endregion


    }

}
