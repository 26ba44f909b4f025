/*
 * Gathers .url shortcut files from the user and common favorites folders into a list of subjects,
 * each tagged with its shell icon. Update first scans the folders for files, then asks the shell
 * for the favorites with their icon indexes keyed by path. It keeps only files found in both,
 * turning each into a search-url item when its link holds the placeholder and a plain url item
 * otherwise. The list is cleared and refilled on every Update, and Items returns that same list
 * object, so callers holding it see its contents change.
 */
using System;
using System.Collections.Generic;
using Shuriken.Base;
using Shuriken.Core.Shell;
using Shuriken.Core.Shell.ShellAPI;
using Shuriken.Core.Store.Items;
using Shuriken.Core.Utils;
using Shell32;

namespace Shuriken.Core.Store.Scanners
{
    public class FavoritesScanner : IScanner
    {
        /// <summary>
        /// Configured once in the constructor with both favorites folders, unlimited depth and the
        /// *.url pattern; Update reuses it on each scan.
        /// </summary>
        FileScannerHelper scanner;
        List<ISubject> itemlist;
        
        public FavoritesScanner()
        {
            scanner = new FileScannerHelper();
            scanner.Locations.Add(ShellUtils.folderFavorites);
            scanner.Locations.Add(ShellUtils.folderCommonFavorites); //IMP : do this search cond always, works with win9x or win2k/xp
            scanner.Level = FileScannerHelper.UNLIMITED_LEVEL;
            scanner.Pattern.Add("*.url");
            itemlist = new List<ISubject>();
        }

        private ISubject CreateItem(string item, int ShellImageIndex)
        {
            FolderItem folderItem = ShellUtils.GetFolderItemFromFile(item);            
            string UrlLink = ShellUtils.GetFolderItemPath(folderItem);

            // IndexOf returns -1 only when the placeholder is absent, so any link containing it,
            // at any position, becomes a SearchUrlItem.
            if (UrlLink.IndexOf(SearchUrlItem.PLACEHOLDER, 0) != -1)
            {
                //Has search term, that needs to get expanded.
                SearchUrlItem itemUrl = new SearchUrlItem(folderItem);
                itemUrl.Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex);
                return itemUrl;
            }
            else
            {
                UrlItem itemUrl = new UrlItem(folderItem);
                itemUrl.Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex);
                return itemUrl;
            }
        }

        /// <summary>
        /// The user favorites are listed before the common ones, so when both hold the same path
        /// the user entry's icon index is kept and later duplicates are skipped. The ContainsKey
        /// check also keeps Dictionary.Add from throwing on a repeated path.
        /// </summary>
        private Dictionary<string, int> BuildImageList()
        {
            ShellManager shellManager = ShellManager.Instance;

            List<ShellItem> lst = shellManager.GetShellItemsList(CSIDL.CSIDL_FAVORITES, true);

            lst.AddRange(shellManager.GetShellItemsList(CSIDL.CSIDL_COMMON_FAVORITES, true));

            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (ShellItem item in lst)
            {
                if (!dic.ContainsKey(item.Path))
                {
                    dic.Add(item.Path, item.IconIndex);
                }
            }
            return dic;
        }

        #region IScanner Members

        public List<ISubject> Items
        {
            get { return itemlist; }
        }

        public void Update()
        {
            // Clearing first means a failed or empty scan leaves Items empty rather than holding
            // the previous results.
            itemlist.Clear();
            List<string> lstFavoriteItems = this.scanner.Scan();
            Dictionary<string, int> dicFavWithImageIdx = BuildImageList();
            int ImageIdx = -1;
            
            foreach (string item in lstFavoriteItems)
            {
                // An exception for one file skips only that file; the loop goes on with the rest.
                try
                {
                    // A scanned file whose path the shell listing did not return is skipped
                    // silently, since the dictionary uses exact, case-sensitive path keys.
                    if (dicFavWithImageIdx.ContainsKey(item))
                    {
                        ImageIdx = dicFavWithImageIdx[item];
                        ISubject SubjectItem = CreateItem(item, ImageIdx);
                        itemlist.Add(SubjectItem);                        
                    }
                }
                catch
                { } //just eat the exceptions for now.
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

        public string Icon
        {
            get { return string.Empty; }
            // Assignments are ignored, so Icon always reads as an empty string.
            set
            {
            }
        }
        #endregion
    }
}
