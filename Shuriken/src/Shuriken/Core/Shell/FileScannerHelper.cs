using System.Collections.Generic;
using System.IO;

namespace Shuriken.Core.Shell
{
    /// <summary>
    /// Finds the files that match any of the patterns in the given folders, down to Level levels of
    /// subfolders.
    /// </summary>
    public class FileScannerHelper
    {
        public const int UNLIMITED_LEVEL = -1;

        private List<string> m_Locations = new List<string>();
        private List<string> m_Pattern = new List<string>();
        private int m_Level = 0;

        public List<string> Locations
        {
            get { return m_Locations; }
        }

        public List<string> Pattern
        {
            get { return m_Pattern; }
        }

        /// <summary>
        /// How many levels of subfolders are scanned: 0 the folders alone, UNLIMITED_LEVEL all.
        /// </summary>
        public int Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }

        /// <summary>
        /// Full paths of the matching files; empty or missing locations are passed over.
        /// </summary>
        public List<string> Scan()
        {
            List<string> files = new List<string>();
            foreach (string location in m_Locations)
            {
                if (!string.IsNullOrEmpty(location) && Directory.Exists(location))
                {
                    ScanFolder(location, 0, files);
                }
            }
            return files;
        }

        private void ScanFolder(string folder, int level, List<string> files)
        {
            foreach (string pattern in m_Pattern)
            {
                files.AddRange(Directory.GetFiles(folder, pattern));
            }
            if (m_Level == UNLIMITED_LEVEL || level < m_Level)
            {
                foreach (string subFolder in Directory.GetDirectories(folder))
                {
                    ScanFolder(subFolder, level + 1, files);
                }
            }
        }
    }
}
