/*
 * Wraps Windows shell services for finding and launching items. One Shell32 automation object and
 * the desktop namespace are created once, and Start Menu, Favorites and system folder paths are
 * resolved when the class is first touched. Icon helpers call SHGetFileInfo and return managed
 * icon copies. FolderItem helpers launch an item, resolve a shortcut to its target, select the
 * target in Explorer, or turn a full file path into a FolderItem through the desktop folder, which
 * WalkFolder does for every matching file in a tree.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Collections;
using System.IO;

namespace Shuriken.Core.Utils
{
    public class ShellUtils
    {
        #region Static Attributes and Properties
        /// <summary>
        /// These paths are resolved once in the static constructor and never refreshed.
        /// </summary>
        internal static string folderStartMenu;
        internal static string folderCommonStartMenu;
        internal static string folderFavorites;
        internal static string folderCommonFavorites;
        private static string folderSystem;

        private static Shell32.Folder desktopFolder;
        private static Shell32.Shell shell;
        #endregion

        #region Static Constructor
        /// <summary>
        /// Runs once, before any member is first used; if creating the shell object fails, every
        /// later access throws TypeInitializationException.
        /// </summary>
        static ShellUtils()
        {
            shell = new Shell32.ShellClass();
            // The desktop folder is the root namespace, so its ParseName can resolve absolute file
            // paths.
            desktopFolder = shell.NameSpace((int)Shell32.ShellSpecialFolderConstants.ssfDESKTOP);

            folderStartMenu = GetSpecialFolder(ShellFolderSpecialConstants.ssfSTARTMENU);
            folderCommonStartMenu = GetSpecialFolder(
                ShellFolderSpecialConstants.ssfCOMMONSTARTMENU);
            folderSystem = GetSpecialFolder(ShellFolderSpecialConstants.ssfSYSTEM);
            folderFavorites = GetSpecialFolder(
                ShellFolderSpecialConstants.ssfFAVORITES);
            folderCommonFavorites = GetSpecialFolder(
                ShellFolderSpecialConstants.ssfCOMMONFAVORITES);
        }
        #endregion

        #region SHGetFolderPath
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken,
           int dwFlags, System.Text.StringBuilder lpszPath);

        /// <summary>
        /// Capacity 260 is MAX_PATH, the buffer size SHGetFolderPath expects. A zero owner and
        /// token with flags 0 ask for the current user's current path. The returned HRESULT is not
        /// read, so the result is whatever the call wrote into the buffer.
        /// </summary>
        public static string GetSpecialFolder(
            ShellFolderSpecialConstants folder)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(260);
            SHGetFolderPath(IntPtr.Zero, (int)folder, IntPtr.Zero, 0, sb);

            return sb.ToString();
        }
        #endregion
        public static Shell32.Folder ShellNamespace(object vDir)
        {
            return shell.NameSpace(vDir);
        }

        public static Shell32.Shell Shell()
        {
            return shell;
        }
        
        public static System.Drawing.Icon LoadImage(string path)
        {
            IntPtr imageHandle;
            SHFILEINFO info = new SHFILEINFO();
            // With SHGFI_ICON the call fills info.hIcon and returns nonzero on success; zero means
            // no icon was obtained, and null is returned.
            imageHandle = Win32.SHGetFileInfo(path, 0, ref info, 
                (uint)Marshal.SizeOf(info),
                Win32.SHGFI_ICON);
            
            if (imageHandle == IntPtr.Zero)
            {
                return null;
            }

            // The copy owns its own handle, so the shell's handle is freed here.
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(info.hIcon).Clone();
            Win32.DestroyIcon(info.hIcon);
            return icon;
        }
        /// <summary>
        /// Runs the same steps and flags as LoadImage.
        /// </summary>
        public static System.Drawing.Icon LoadImageForControlPanel(string path)
        {
            IntPtr imageHandle;
            SHFILEINFO info = new SHFILEINFO();
            imageHandle = Win32.SHGetFileInfo(path, 0, ref info,
                (uint)Marshal.SizeOf(info),
                Win32.SHGFI_ICON);

            if (imageHandle == IntPtr.Zero)
            {
                return null;
            }

            // The copy owns its own handle, so the shell's handle is freed here.
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(info.hIcon).Clone();
            Win32.DestroyIcon(info.hIcon);
            return icon;
        }
        /// <summary>
        /// Also identical to LoadImage: one SHGetFileInfo call with SHGFI_ICON, then a cloned icon.
        /// </summary>
        public static System.Drawing.Icon LoadImageForFile(string path)
        {
            IntPtr imageHandle;
            SHFILEINFO info = new SHFILEINFO();
            imageHandle = Win32.SHGetFileInfo(path, 0, ref info,
                (uint)Marshal.SizeOf(info),
                Win32.SHGFI_ICON);

            if (imageHandle == IntPtr.Zero)
            {
                return null;
            }

            // The copy owns its own handle, so the shell's handle is freed here.
            System.Drawing.Icon icon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(info.hIcon).Clone();
            Win32.DestroyIcon(info.hIcon);
            return icon;
        }
        /// <summary>
        /// File-system items are started from their path through the shell association. Other items
        /// have no path to start, so the first verb in the item's verb list is invoked, and nothing
        /// happens when that list is empty.
        /// </summary>
        public static void LaunchFolderItem(Shell32.FolderItem fItem)
        {
            if (fItem.IsFileSystem)
            {
                System.Diagnostics.Process.Start(fItem.Path);
            }
            else
            {
                Shell32.FolderItemVerbs verbs = fItem.Verbs();
                if (verbs.Count > 0)
                {
                    verbs.Item(0).DoIt();
                }
            }
        }
        /// <summary>
        /// For a shortcut, returns the target path; e.g. a Start Menu .lnk yields the executable it
        /// points to. Any exception while reading the link is swallowed and the item's own path is
        /// kept.
        /// </summary>
        public static string GetFolderItemPath(Shell32.FolderItem fItem)
        {
            string actualPath = fItem.Path;
            try
            {
                if (fItem.IsLink)
                {
                    Shell32.ShellLinkObject link = (Shell32.ShellLinkObject)fItem.GetLink;
                    actualPath = link.Path;
                }
            }
            catch (Exception)
            {
            }
            return actualPath;
        }
        /// <summary>
        /// Only shortcuts are handled: Explorer opens the target's folder with the target selected,
        /// and the path is quoted for spaces. Other items are ignored.
        /// </summary>
        internal static void RevealFolderItem(Shell32.FolderItem folderItem)
        {
            if (folderItem.IsLink)
            {
                string path = GetFolderItemPath(folderItem);
                System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + path + "\"");
            }
        }
        /// <summary>
        /// Adds the folder's matching files first, then recurses depth-first into every
        /// subdirectory; searchPattern filters files only. I/O errors such as denied access
        /// propagate out of the whole walk.
        /// </summary>
        private static void WalkFolder(string folder, ArrayList al, string searchPattern)
        {
            string[] files = System.IO.Directory.GetFiles(folder, searchPattern);
            string[] dirs = System.IO.Directory.GetDirectories(folder);
            foreach (string file in files)
            {
                Shell32.FolderItem item = GetFolderItemFromFile(file);
                al.Add(item);
            }
            foreach (string dir in dirs)
            {
                WalkFolder(dir, al, searchPattern);
            }
        }
        /// <summary>
        /// Parses an absolute path relative to the desktop root into a shell FolderItem.
        /// </summary>
        public static Shell32.FolderItem GetFolderItemFromFile(string fileName)
        {
            return desktopFolder.ParseName(fileName);
        }
    }
}
