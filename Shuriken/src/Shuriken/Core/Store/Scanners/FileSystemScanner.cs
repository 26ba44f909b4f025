/*
 * Turns file system paths into searchable shell items. Update asks the helper built from
 * locations, level and patterns for a path list. It then reads each path's system icon index and
 * wraps the path through CreateItem. The results live in one list that Items exposes and that each
 * Update clears and refills.
 */
using System;
using System.Collections.Generic;
using Shuriken.Base;
using System.Runtime.InteropServices;
using Shuriken.Core.Utils;
using Shuriken.Core.Shell;

namespace Shuriken.Core.Store.Scanners
{
    public class FileSystemScanner : IScanner
    {
        private FileScannerHelper scanner;
        private List<ISubject> m_ItemList;

        public FileSystemScanner(string[] locations, int level, string[] patterns)
        {
            scanner = new FileScannerHelper(locations, level, patterns);
            m_ItemList = new List<ISubject>();
        }

        /// <summary>
        /// Wraps the Shell32 folder item for link and registers the system image list index with
        /// ImageStore as the item's icon.
        /// </summary>
        public ISubject CreateItem(string link, int ShellImageIndex)
        {
            Shell32.FolderItem folderItem = null;
            folderItem = ShellUtils.GetFolderItemFromFile(link);

            return new Shell32FolderItem(folderItem)
            {
                Icon = ImageStore.AddSystemImageListIndex(ShellImageIndex),
            };
        }

        /// <summary>
        /// Retrieve the last Scan result.
        /// </summary>
        public List<ISubject> Items
        {
            // Returns the live list, not a copy, so anyone holding it sees it emptied and refilled
            // by each Update.
            get { return m_ItemList; }
        }

        /// <summary>
        /// Force this plugin to submit a new items.. Scan the folders..
        /// </summary>
        public void Update()
        {
            // Scan everything and create the new list of things..
            List<string> list = scanner.Scan();
            m_ItemList.Clear();

            foreach (string link in list)
            {
                // An exception for one path drops only that path, and the loop goes on with the
                // rest, so one bad file does not end the scan.
                try
                {
                    ShellAPI.SHFILEINFO shfInfo = new ShellAPI.SHFILEINFO();
                    // With SHGFI_SYSICONINDEX, iIcon receives an index into the system image list;
                    // SHGFI_SMALLICON selects the small icon size.
                    ShellAPI.SHGetFileInfo(link, 0, out shfInfo, (uint)Marshal.SizeOf(shfInfo), 
                                           ShellAPI.SHGFI.SHGFI_DISPLAYNAME | ShellAPI.SHGFI.SHGFI_SYSICONINDEX |
                                           ShellAPI.SHGFI.SHGFI_SMALLICON);

                    // Get the ShellImageIndex
                    int ShellImageIndex = shfInfo.iIcon;

                    ISubject item = CreateItem(link, ShellImageIndex);

                    m_ItemList.Add(item);
                }
                catch (Exception) { }
            }
        }

        public string Name
        {
            get { return "File System"; }
        }

        public string Description
        {
            get { return "Scanner for scanning the file system."; }
        }

        public string Icon
        {
            // There is no icon of its own, and the setter discards any value.
            get { return string.Empty; }
            set { }
        }
    }
}
