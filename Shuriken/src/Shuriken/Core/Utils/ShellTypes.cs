/*
 * Managed mirrors of shell interop types: the SHFILEINFO structure filled by SHGetFileInfo, the
 * Shell32 special folder identifiers and the window show command values. The numbers must match
 * the platform's definitions, since the platform reads them by value.
 */
using System;
using System.Runtime.InteropServices;
using Shuriken.Core.Shell;
using Shell32;

namespace Shuriken.Core.Utils
{
    /// <summary>
    /// Structure containing the informations..
    /// </summary>
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        /// <summary>
        /// Fixed inline buffers of 260 and 80 characters match the native structure layout.
        /// Changing either size shifts the fields and breaks marshalling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)] public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)] public string szTypeName;

    };

    /// <summary>
    /// The values are the Shell32 special folder identifiers, so members are not in numeric order
    /// and cannot be renumbered.
    /// </summary>
    public enum ShellFolderSpecialConstants
    {
        ssfALTSTARTUP = 29,
        ssfAPPDATA = 26,
        ssfBITBUCKET = 10,
        ssfCOMMONALTSTARTUP = 30,
        ssfCOMMONAPPDATA = 35,
        ssfCOMMONDESKTOPDIR = 25,
        ssfCOMMONFAVORITES = 31,
        ssfCOMMONPROGRAMS = 23,
        ssfCOMMONSTARTMENU = 22,
        ssfCOMMONSTARTUP = 24,
        ssfCONTROLS = 3,
        ssfCOOKIES = 33,
        ssfDESKTOP = 0,
        ssfDESKTOPDIRECTORY = 16,
        ssfDRIVES = 17,
        ssfFAVORITES = 6,
        ssfFONTS = 20,
        ssfHISTORY = 34,
        ssfINTERNETCACHE = 32,
        ssfLOCALAPPDATA = 28,
        ssfMYPICTURES = 39,
        ssfNETHOOD = 19,
        ssfNETWORK = 18,
        ssfPERSONAL = 5,
        ssfPRINTERS = 4,
        ssfPRINTHOOD = 27,
        ssfPROFILE = 40,
        ssfPROGRAMFILES = 38,
        ssfPROGRAMS = 2,
        ssfRECENT = 8,
        ssfSENDTO = 9,
        ssfSTARTMENU = 11,
        ssfSTARTUP = 7,
        ssfSYSTEM = 37,
        ssfTEMPLATES = 21,
        ssfWINDOWS = 36
    }

    public enum ShowCommands
    {
        SW_HIDE = 0,
        SW_SHOWNORMAL = 1,
        /// <summary>
        /// Several names share one value, so converting a number back to a name yields only one of
        /// the aliases.
        /// </summary>
        SW_NORMAL = 1,
        SW_SHOWMINIMIZED = 2,
        SW_SHOWMAXIMIZED = 3,
        SW_MAXIMIZE = 3,
        SW_SHOWNOACTIVATE = 4,
        SW_SHOW = 5,
        SW_MINIMIZE = 6,
        SW_SHOWMINNOACTIVE = 7,
        SW_SHOWNA = 8,
        SW_RESTORE = 9,
        SW_SHOWDEFAULT = 10,
        SW_FORCEMINIMIZE = 11,
        SW_MAX = 11
    }
}
