using System;
using System.Collections.Generic;


using Shuriken.Base;
using Shuriken.Core.Shell;
using Shuriken.Core.Utils;

namespace Shuriken.Core.Store.Scanners
{
    /// <summary>
    /// Collects .lnk and .appref-ms shortcuts from the user's and the common Start Menu, at every
    /// depth.
    /// </summary>
    public class StartMenuScanner : IScanner
    {

        private FileScannerHelper scanner;
        private List<ISubject> itemlist;
        
        public StartMenuScanner()
        {
            scanner = new FileScannerHelper();
            
            scanner.Locations.Add(ShellUtils.folderStartMenu);
            scanner.Locations.Add(ShellUtils.folderCommonStartMenu);
            
            // Scan all levels.
            scanner.Level = FileScannerHelper.UNLIMITED_LEVEL;
            
            // Only links and only executables
            scanner.Pattern.Add("*.lnk");
            scanner.Pattern.Add("*.appref-ms");
            
            itemlist = new List<ISubject>();
                        
        }

        /// <summary>
        /// An empty path counts as valid, because some shortcuts have no resolvable target.
        /// Otherwise the target must exist as a file or a directory.
        /// </summary>
        private bool EvaluateLink(Shell32.FolderItem fItem)
        {

            string path = ShellUtils.GetFolderItemPath(fItem);


            // Check for emptu paths
            if (path.Length == 0)
            {
                // Flaw: Some app shortcuts do not have a path to actual executable.
                // For instance Notepad has %Systemroot to accomodate for 64/32 bit.
                return true;
            }

            if (System.IO.File.Exists(path))
            {
                return true;
            }

            if (System.IO.Directory.Exists(path))
            {
                return true;
            }

            // If we are here, does not contain one :(
            return false;
        }

        /// <summary>
        /// Maps each shell item path to its system image list index. When a path appears twice, the
        /// first entry wins, so the user's Start Menu takes precedence over the common one.
        /// </summary>
        private Dictionary<string, int> BuildImageList()
        {
            ShellManager shellManager = ShellManager.Instance;
            List<ShellItem> shellItems = shellManager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_STARTMENU, true);

            shellItems.AddRange(shellManager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_COMMON_STARTMENU, true));

            Dictionary<string, int> shellItemDictionary = new Dictionary<string, int>();
            foreach (ShellItem item in shellItems)
            {
                if (!shellItemDictionary.ContainsKey(item.Path))
                {
                    shellItemDictionary.Add(item.Path, item.IconIndex);
                }
            }

            return shellItemDictionary;
        }

        #region IScanner Members

        /// <summary>
        /// Scan sub menu for start menu items.
        /// </summary>
        /// <returns></returns>
        public List<string> Scan()
        {
            return scanner.Scan();
            
        }

        private ISubject CreateItem(string link, int ShellImageIndex)
        {
            Shell32.FolderItem fItem = null;

            fItem = ShellUtils.GetFolderItemFromFile(link);

            if (fItem == null)
            {
                Tracer.WriteWarning("Skipping null link : " + link);
                return null;
            }

            // Do not add the link if it points to a dead end
            if (EvaluateLink(fItem))
            {
                // Set 
                StartMenuItem subject = new StartMenuItem(fItem);

                subject.Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex);

                // Add item
                return subject;
            }

            return null;
        }


        public List<ISubject> Items
        {
            get
            {
                return itemlist;
            }
        }

        /// <summary>
        /// Files that have no icon entry are skipped. A failure on one file is swallowed, so the
        /// scan goes on. The list is rebuilt on each call, so deleted shortcuts disappear.
        /// </summary>
        public void Update()
        {
            itemlist.Clear();
            List<string> itemList = scanner.Scan();
            
            // Scan all system file for icons
            Dictionary<string, int> shellImageStoreList = this.BuildImageList();

            int Index = -1;
            ISubject subject;
            
            foreach (string item in itemList)
            {
                try
                {
                    if (shellImageStoreList.ContainsKey(item))
                    {
                        // Get Store Icon
                        Index = shellImageStoreList[item];

                        // Create Item
                        subject = CreateItem(item, Index);

                        if (subject != null)
                        {

                            // Add item
                            itemlist.Add(subject);
                        }
                    }

                }
                catch
                {
                }

            }

        }

        #endregion

        #region IObject Members

        public string Name
        {
            get { return "Start Menu"; }
        }

        public string Description
        {
            get { return "Scanner for scanning start menu items."; }
        }

        public string Icon
        {
            get
            {
                return string.Empty;
            }
            set
            {
                // Do not set
            }
        }

        #endregion

    }
}
