/*
 * Wraps the Windows shell: it resolves special folder paths, turns file paths into shell folder
 * items, resolves shortcut targets, launches or reveals items and loads large icons. The static
 * constructor creates one Shell32 shell and binds the desktop folder before any member runs. Every
 * path-to-item lookup then goes through that desktop folder. The icon loaders copy the icon the
 * shell returns and free the shell's handle, so callers own what they receive.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.IO;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.InteropServices;

using Shell32; 

namespace Shuriken.Core.Utils
{
    public class ShellUtils
    {
        /// <summary>
        /// Native call that fills a caller-supplied buffer with the path of the special folder
        /// identified by the given folder number.
        /// </summary>
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr hwndOwner,
           int nFolder, IntPtr hToken, int dwFlags,
           System.Text.StringBuilder lpszPath);


        private static Shell32.Shell shell;
        internal static string folderStartMenu;
        internal static string folderCommonStartMenu;
        internal static string folderFavorites;
        internal static string folderCommonFavorites;
        private static string folderSystem;

        private static Shell32.Folder desktopFolder;

        // Constructor
        static ShellUtils()
        {
            // Create the shell instance
            shell = new Shell32.Shell();
            // Namespace 0 is the desktop, the root of the shell namespace, whose ParseName accepts
            // full file paths as GetFolderItemFromFile requires.
            desktopFolder = shell.NameSpace(0);

            // Get start menu directories
            folderStartMenu = 
                ShellUtils.GetSpecialFolder(ShellFolderSpecialConstants.ssfSTARTMENU);
            folderCommonStartMenu =
                ShellUtils.GetSpecialFolder(ShellFolderSpecialConstants.ssfCOMMONSTARTMENU);

            folderSystem = ShellUtils.GetSpecialFolder(ShellFolderSpecialConstants.ssfSYSTEM);

            folderFavorites = 
                ShellUtils.GetSpecialFolder(ShellFolderSpecialConstants.ssfFAVORITES);
            folderCommonFavorites = 
                ShellUtils.GetSpecialFolder(ShellFolderSpecialConstants.ssfCOMMONFAVORITES);

        }


        /// <summary>
        /// Passes no owner window, no token and flags 0, and returns whatever path the call wrote
        /// into a 260-character buffer, the classic MAX_PATH size.
        /// </summary>
        public static string GetSpecialFolder(ShellFolderSpecialConstants folder)
        {
            System.Text.StringBuilder buildResult = new
            System.Text.StringBuilder(260);
            SHGetFolderPath(IntPtr.Zero, (int) folder, IntPtr.Zero, 0, buildResult);
            string value = buildResult.ToString();
            return value;
        }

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
            IntPtr _hImgSmall;

            SHFILEINFO shinfo = new SHFILEINFO();
            Debug.Write("Loaded Image for " +  path, "Shell");
            // With SHGFI_ICON set, a zero return means failure; on success the icon handle itself
            // comes back in shinfo.hIcon.
            _hImgSmall = Win32.SHGetFileInfo(path, 0, ref shinfo,
                    (uint) Marshal.SizeOf(shinfo),
                        (uint) Win32.SHGFI.SHGFI_ICON | (uint) Win32.SHGFI.SHGFI_LARGEICON); 

            if (_hImgSmall == IntPtr.Zero)
            {
                return null;
            }

            // Convert the image to a System.Drawing.Icon object that owns its own handle, and
            // free the shell's handle
            System.Drawing.Icon newIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
            // The clone must come first because an Icon made by FromHandle does not own the
            // handle; destroying the handle afterwards keeps each call from leaking one icon
            // handle.
            Win32.DestroyIcon(shinfo.hIcon);

            return newIcon;
        }

        public static System.Drawing.Icon LoadImageForControlPanel(string path)
        {
            IntPtr _hImgSmall;

            SHFILEINFO shinfo = new SHFILEINFO();
            Debug.Write("Loaded Image for " + path, "Shell");
            // Same as LoadImage, but also sets SHGFI_OPENICON to ask for the item's open-state
            // icon.
            _hImgSmall = Win32.SHGetFileInfo(path, 0, ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                        (uint)Win32.SHGFI.SHGFI_ICON | 
                            (uint)Win32.SHGFI.SHGFI_LARGEICON |
                                (uint)Win32.SHGFI.SHGFI_OPENICON);

            if (_hImgSmall == IntPtr.Zero)
            {
                return null;
            }

            // Convert the image to a System.Drawing.Icon object that owns its own handle, and
            // free the shell's handle
            System.Drawing.Icon newIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);

            return newIcon;
        }

        public static System.Drawing.Icon LoadImageForFile(string path)
        {
            IntPtr _hImgSmall;

            SHFILEINFO shinfo = new SHFILEINFO();
            Debug.Write("Loaded Image for " + path, "Shell");
            _hImgSmall = Win32.SHGetFileInfo(path, 0, ref shinfo,
                    (uint)Marshal.SizeOf(shinfo),
                        (uint)Win32.SHGFI.SHGFI_ICON | (uint)Win32.SHGFI.SHGFI_LARGEICON);

            if (_hImgSmall == IntPtr.Zero)
            {
                return null;
            }

            // Convert the image to a System.Drawing.Icon object that owns its own handle, and
            // free the shell's handle
            System.Drawing.Icon newIcon = (System.Drawing.Icon)System.Drawing.Icon.FromHandle(shinfo.hIcon).Clone();
            Win32.DestroyIcon(shinfo.hIcon);

            return newIcon;
        }
  
        /// <summary>
        /// File system items start through Process.Start with their path; virtual shell items run
        /// their first verb, and nothing happens when they have none.
        /// </summary>
        public static void LaunchFolderItem(Shell32.FolderItem fItem)
        {
            if (fItem.IsFileSystem)
            {
                System.Diagnostics.Process.Start(fItem.Path);
            }
            else
            {
                // Launch the shortcut
                Shell32.FolderItemVerbs verbs = fItem.Verbs();

                if (verbs.Count > 0)
                {
                    verbs.Item(0).DoIt();	// First item (0) should be the default verb
                }
            }
        }


        public static string GetFolderItemPath(Shell32.FolderItem fItem)
        {

            // Starts from the item's own path, so a failed link lookup still returns a path.
            string path = fItem.Path;

            try
            {

                // If the file is a link, check to see the path is good. Sometimes shortcuts are messed up,
                // and we need to validate otherwise the menu can crash.
                if (fItem.IsLink)
                {
                    // For a shortcut, the target path replaces the shortcut's path; if reading it
                    // throws, the error is traced and the shortcut's own path is kept.
                    ShellLinkObject fLink = (ShellLinkObject)fItem.GetLink;
                    // Get path
                    path = fLink.Path;
                }


            }
            catch (Exception e)
            {
                Tracer.WriteVerbose("ShellLinkObject.Path failed. Message: " + e.Message + " for Item (" + fItem.Path + ")!", "Shell");
            }

            return path;

        }

        internal static void RevealFolderItem(Shell32.FolderItem folderItem)
        {

            // Only shortcuts are revealed, by opening Explorer with the link target selected; any
            // other item is ignored.
            if (folderItem.IsLink)
            {
                string path = ShellUtils.GetFolderItemPath(folderItem);

                Process.Start("explorer.exe", "/select," + path);
            }
        }

        /// <summary>
        /// Traverses for all files in folder and all subfolders
        /// </summary>
        /// <param name="folder">Current directory to start with</param>
        /// <param name="al">List of any child directory and files found</param>
        private static void WalkFolder(string folder, ArrayList al, string searchPattern)
        {
            // Files matching the pattern in this folder are added before recursing into every
            // subdirectory, and directory names are not filtered, so the list comes out in
            // depth-first order.
            string[] children = Directory.GetFiles(folder, searchPattern);
            string[] childDirectories = Directory.GetDirectories(folder);

            foreach (string childNode in children)
            {
                FolderItem fileNode = ShellUtils.GetFolderItemFromFile(childNode);
                al.Add(fileNode);
            }

            foreach (string directoryName in childDirectories)
            {
                WalkFolder(directoryName, al, searchPattern);
            }

        }


        /// <summary>
        /// Resolves a full path through the desktop folder; the result can be null, which
        /// StartMenuScanner.CreateItem checks for.
        /// </summary>
        public static Shell32.FolderItem GetFolderItemFromFile(string fileName)
        {

            // Bind to the namespace for the folder and return the FolderItem

            Shell32.FolderItem item = desktopFolder.ParseName(fileName);

            return item;
        }



    }
}
