/*
 * Declares Win32 entry points for formatting system messages, reading shell file information and
 * icons, freeing icons and launching files through the shell.
 */
using System;
using System.Runtime.InteropServices;

namespace Shuriken.Core.Utils
{
    public class Win32
    {
        public const uint SHGFI_ICON = 0x000000100;     // get icon
        /// <summary>
        /// Large icons have the value 0, so they are the default whenever SHGFI_SMALLICON is not
        /// set alongside SHGFI_ICON.
        /// </summary>
        public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon
        public const uint SHGFI_PIDL = 0x000000008;

        /// <summary>
        /// lpBuffer is passed by reference so the call can write a pointer back, as it does when
        /// told to allocate the message buffer itself.
        /// </summary>
        [DllImport("Kernel32.dll", SetLastError = true)]
        public static extern uint FormatMessage(
            uint dwFlags,
            IntPtr lpSource,
            uint dwMessageId,
            uint dwLanguageId,
            ref IntPtr lpBuffer,
            uint nSize,
            IntPtr pArguments);




        /// <summary>
        /// cbSizeFileInfo must be the marshalled size of SHFILEINFO; an icon handle returned when
        /// SHGFI_ICON is set has to be freed with DestroyIcon.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

        /// <summary>
        /// Frees an icon handle that SHGetFileInfo handed out.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// ShellExecute reports success with a return value greater than 32.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);
        
    }


}
