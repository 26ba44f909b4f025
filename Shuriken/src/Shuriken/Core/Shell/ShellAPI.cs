namespace Shuriken.Core.Shell
{
    /// <summary>
    /// Shell constants the scanners name.
    /// </summary>
    public class ShellAPI
    {
        /// <summary>
        /// Special folder numbers; the same numbers as ShellFolderSpecialConstants.
        /// </summary>
        public enum CSIDL
        {
            CSIDL_CONTROLS = 3,
            CSIDL_FAVORITES = 6,
            CSIDL_STARTMENU = 11,
            CSIDL_COMMON_STARTMENU = 22,
            CSIDL_COMMON_FAVORITES = 31
        }
    }
}
