/*
 * Collects shell items from a list of shell special-folder identifiers through the shared
 * ShellManager. Scan concatenates results in Locations order, passing Recursive through.
 */
using System.Collections.Generic;
using Shuriken.Core.Shell;

namespace Shuriken.Core.Store.Scanners
{
    public class ShellScannerHelper
    {

        private List<ShellAPI.CSIDL> m_Locations;
        private List<string> m_Pattern;
        private bool m_Recursive;
        private  ShellManager manager;

        public ShellScannerHelper()
        {
            manager = ShellManager.Instance;
            // The returned list is discarded.
            manager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_CONTROLS, false);
        }

        public  List<string> Pattern
        {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }

        /// <summary>
        /// Null until assigned, so it must be set before Scan runs.
        /// </summary>
        public  List<ShellAPI.CSIDL> Locations
        {
            get { return m_Locations; }
            set { m_Locations = value; }
        }

        public  bool Recursive
        {
            get { return m_Recursive; }
            set { m_Recursive = value; }
        }

        /// <summary>
        /// Duplicates across locations are kept, as no merging is done.
        /// </summary>
        public List<ShellItem> Scan()
        {
            List<ShellItem> result = new List<ShellItem>();

            foreach (ShellAPI.CSIDL item in m_Locations)
            {
                result.AddRange(manager.GetShellItemsList(item, m_Recursive));
            }

            return result;
        }
    }
}
