/*
 * Wraps a shell folder item for a start menu shortcut and exposes its own path, the path its link
 * resolves to, and whether a process named after its target is running.
 */
using System.Diagnostics.CodeAnalysis;
using Shell32;
using Shuriken.Base;
using Shuriken.Core.Utils;

namespace Shuriken.Core.Store
{
    public class StartMenuItem : Shell32FolderItem, IApplicationItem
    {
        public StartMenuItem() : base() { }

        public StartMenuItem(FolderItem folderItem) : base(folderItem) {}

        public string ShortcutPath
        {
            get
            {
                return FolderItem.Path;
            }
        }

        /// <summary>
        /// True while a process of the shortcut's target runs.
        /// </summary>
        public bool IsRunning
        {
            get
            {
                // The process name is the target's file name without extension; a target ending in
                // notepad.exe gives "notepad", and any process by that name counts, not only one
                // started from this shortcut.
                string processName = System.IO.Path.GetFileNameWithoutExtension(ShellUtils.GetFolderItemPath(FolderItem));
                return System.Diagnostics.Process.GetProcessesByName(processName).Length > 0;
            }
        }

        public string ResolvedLinkPath
        {
            get
            {
                // The cast assumes the item is a shortcut whose link object is a ShellLinkObject.
                ShellLinkObject linkObject = (ShellLinkObject)FolderItem.GetLink;
                return linkObject.Path;
            }
        }
    }
}
