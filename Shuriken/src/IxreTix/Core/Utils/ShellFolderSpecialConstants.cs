/*
 * Gives names to numeric Windows Shell special folder identifiers, with each value set explicitly
 * so it matches the shell's fixed numbering rather than the order of declaration.
 */
namespace Shuriken.Core.Utils {
    public enum ShellFolderSpecialConstants {

        /// <summary>
        /// Members are listed alphabetically, not by value, and the numbers skip 1 and 12 through
        /// 15, so casting those integers yields an unnamed value.
        /// </summary>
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

        ssfWINDOWS = 36,
    }
}
