/*
 * Collects shell items from a set of special folder locations through the shared ShellManager.
 * Locations and Recursive are set first. Scan then queries each location in list order and joins
 * the results into one list.
 */
namespace Shuriken.Core.Store.Scanners
{
    using System;
    using System.Collections.Generic;

    using Shuriken.Core.Shell;
    
    public class ShellScannerHelper
    {
        private List<Shuriken.Core.Shell.ShellAPI.CSIDL> m_Locations;
        private List<String> m_Pattern;
        private Boolean m_Recursive;
        private ShellManager manager;

        public ShellScannerHelper()
        {
             // All scans go through the ShellManager singleton held here.
             manager = ShellManager.Instance;
             List<Shuriken.Core.Shell.ShellItem> items = manager.GetShellItemsList(ShellAPI.CSIDL.CSIDL_CONTROLS, false);

        }

        public List<String> Pattern
        {
            get { return m_Pattern; }
            set { m_Pattern = value; }
        }

        public List<Shuriken.Core.Shell.ShellAPI.CSIDL> Locations
        {
            get { return m_Locations; }
            set { m_Locations = value; }
        }

        public Boolean Recursive
        {
            get { return m_Recursive; }
            set { m_Recursive = value; }
        }

        /// <summary>
        /// Scans the system based on initially provided search terms:
        /// 1. Locations
        /// 2. Recursive
        /// The returned item is a list of shell items
        /// </summary>
        /// <returns>List of shell items based on search terms</returns>
        public List<Shuriken.Core.Shell.ShellItem> Scan()
        {
            List<ShellItem> shellItems = new List <ShellItem>();
            // Locations must be assigned before Scan; a null list makes foreach throw
            // NullReferenceException, and an empty list yields an empty result.
            foreach (Shuriken.Core.Shell.ShellAPI.CSIDL csidl in m_Locations)
            {
                // Recursive is passed unchanged to each location's query.
                shellItems.AddRange(manager.GetShellItemsList(csidl, m_Recursive));
            }

            return shellItems;
        }
    }
}
