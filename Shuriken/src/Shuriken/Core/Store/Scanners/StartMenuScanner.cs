/*
 * Collects start menu shortcuts as subjects. A FileScannerHelper searches the user and common
 * start menu folders at any depth for .lnk and .appref-ms files, while ShellManager lists the same
 * folders to give each path its system icon index. Update matches the two by path, builds a
 * StartMenuItem for each link whose target resolves, and keeps the results in Items until the next
 * Update.
 */
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using Shell32;
using Shuriken.Base;
using Shuriken.Core.Utils;

using Shuriken.Core.Shell;
using Shuriken.Core.Shell.ShellAPI;

namespace Shuriken.Core.Store.Scanners
{
    public class StartMenuScanner : IScanner
    {
        FileScannerHelper scanner;
        List<ISubject> itemlist;

        public StartMenuScanner()
        {
            scanner = new FileScannerHelper();
            scanner.Locations.Add(ShellUtils.folderStartMenu);
            scanner.Locations.Add(ShellUtils.folderCommonStartMenu);
            scanner.Level = FileScannerHelper.UNLIMITED_LEVEL;
            scanner.Pattern.Add("*.lnk");
            scanner.Pattern.Add("*.appref-ms");
            itemlist = new List<ISubject>();
        }

        /// <summary>
        /// Keeps a link when its target path is empty or names an existing file or folder; a link
        /// whose target is missing is rejected.
        /// </summary>
        bool EvaluateLink(FolderItem fItem)
        {
            string path = ShellUtils.GetFolderItemPath(fItem);

            if (path.Length == 0)
            {
                return true;
            }

            if (File.Exists(path))
            {
                return true;
            }

            if (Directory.Exists(path))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Maps each shell item path to its icon index. For a path listed twice, the first entry
        /// wins, and the user menu is read before the common one.
        /// </summary>
        Dictionary<string, int> BuildImageList()
        {
            var shellManager = ShellManager.Instance;

            List<ShellItem> StartmenuList = shellManager.GetShellItemsList(CSIDL.CSIDL_STARTMENU, true);
            StartmenuList.AddRange(shellManager.GetShellItemsList(CSIDL.CSIDL_COMMON_STARTMENU, true));

            Dictionary<string, int> dict = new Dictionary<string, int>();

            foreach (ShellItem item in StartmenuList)
            {
                if (!dict.ContainsKey(item.Path))
                {
                    dict.Add(item.Path, item.IconIndex);
                }
            }

            return dict;
        }

        /// <summary>
        /// Returns the raw file list without touching Items.
        /// </summary>
        public List<string> Scan()
        {
            return scanner.Scan();
        }

        /// <summary>
        /// Returns null when the link cannot be opened as a folder item or its target is missing.
        /// Otherwise the item gets an icon key for the given system image index.
        /// </summary>
        ISubject CreateItem(string link, int ShellImageIndex)
        {
            FolderItem fItem = null;
            
            fItem = ShellUtils.GetFolderItemFromFile(link);
            if (fItem == null)
            {
                Tracer.WriteWarning("Skipping null link : " + link);
                return null;
            }
            
            if (EvaluateLink(fItem))
            {
                return new StartMenuItem(fItem)
                {
                    Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex)
                };
            }
			
            return null;
        }
        #region IScanner Members

        public List<ISubject> Items
        {
            get  { return  itemlist; }
        }

        /// <summary>
        /// Items is cleared first and rebuilt on each call. Only links whose path exactly matches a
        /// shell item path are kept, and an exception from one link skips just that link.
        /// </summary>
        public void Update()
        {
            itemlist.Clear();
            List<string> list = scanner.Scan();
            Dictionary<string, int> dict = BuildImageList();
            int ShellImageIndex = -1;

            foreach (string link in list)
            {
                try
                {
                    if (dict.ContainsKey(link))
                    {

                        ShellImageIndex = dict[link];

                        ISubject relativeStoreItem = CreateItem(link, ShellImageIndex);
                        if (relativeStoreItem != null)
                        {
                            itemlist.Add(relativeStoreItem);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        public string Name
        {
            get { return "Start Menu"; }
        }

        public string Description
        {
            get { return "Scanner for scanning start menu items."; }
        }

        #endregion

        #region IObject Members

        /// <summary>
        /// No icon; the setter discards values.
        /// </summary>
        public string Icon
        {
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        #endregion
    }
}
