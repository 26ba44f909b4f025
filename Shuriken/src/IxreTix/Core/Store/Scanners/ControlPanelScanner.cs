/*
 * Builds the list of Control Panel entries offered for search. Update enumerates the Control Panel
 * shell folder through Shell32 and separately builds a map from display name to icon index with
 * ShellManager. It keeps only the entries whose name appears in that map and registers each kept
 * entry's icon with ImageStore. Items exposes the kept entries as subjects.
 */
using System;
using System.Collections.Generic;
using Shell32;

using Shuriken.Base;
using System.Drawing;
using Shuriken.Core.Shell;
using static Shuriken.Core.Shell.ShellAPI;

namespace Shuriken.Core.Store.Scanners
{
    public class ControlPanelScanner : IScanner
    {
        private List<ControlPanelItem> itemlist;

        public ControlPanelScanner()
        {
            itemlist = new List<ControlPanelItem>();
        }

        // returns the list of folder items in Control Panel
        public List<FolderItem2> Scan()
        {
            // new list
            List<FolderItem2> listFolderItem = new List<FolderItem2>();

            // get the folder items in Control Panel
            Object spec = Utils.ShellFolderSpecialConstants.ssfCONTROLS;
            FolderItems folder = Utils.ShellUtils.Shell().NameSpace(spec).Items();

            // add folder items to the list
            for (int i = 0; i < folder.Count; i++)
            {
                // The cast to FolderItem2 is a COM interface query and throws if an entry does not
                // support it, which aborts the whole scan.
                FolderItem2 folderItem = (FolderItem2)folder.Item(i);
                listFolderItem.Add(folderItem);
            }
            return listFolderItem;
        }

        private Dictionary<string, int> BuildImageList()
        {
            ShellManager shell = ShellManager.Instance;
            List<ShellItem> items = shell.GetShellItemsList(CSIDL.CSIDL_CONTROLS, false);
            Dictionary<string, int> imagedir = new Dictionary<string, int>();
            foreach (ShellItem shellItem in items)
            {
                // When display names repeat, the first icon index seen is kept.
                if (!imagedir.ContainsKey(shellItem.DisplayName))
                {
                    imagedir.Add(shellItem.DisplayName, shellItem.IconIndex);
                }
            }
            return imagedir;
        }

        #region IScanner Members

        public List<ISubject> Items
        {
            get
            {
                // Returns a new list on each read, so callers cannot add to or remove from the
                // scanner's own list.
                return itemlist.ConvertAll<ISubject>(delegate(ControlPanelItem p) { return p; });
            }
        }

        public void Update()
        {
            // This local shadows the field; the field is reached through this.itemlist below.
            List<FolderItem2> itemlist = Scan();

            Dictionary<String, int> mapping = BuildImageList();

            int i = 0;
            // Cleared only after both shell scans finish, so a throw in Scan or BuildImageList
            // leaves the previous items in place.
            this.itemlist.Clear();
            while (i < itemlist.Count)
            {
                // A failure while creating or registering one entry skips only that entry, and the
                // loop goes on with the next index.
                try
                {
                    FolderItem2 folder = itemlist[i];
                    ControlPanelItem item = new ControlPanelItem(folder);
                    
                    // Entries with no matching display name are dropped. Example: if 40 entries
                    // are scanned and 37 names match, Items holds 37.
                    if (mapping.ContainsKey(item.Name))
                    {
                        // Turns the system image list index into an ImageStore key for the item's
                        // icon.
                        string iconIndex = ImageStore.AddSystemImageListIndex(mapping[item.Name]);
                        item.Icon = iconIndex;
                        this.itemlist.Add(item);
                    }                    
                }
                catch 
                {
                }
                i++;
            }
        }

        #endregion

        #region IObject Members

        public string Name
        {
            get { return "Control Panel"; }
        }

        public string Description
        {
            get { return "Scanner for scanning control panel items."; }
        }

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
