using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Shuriken.Core.Utils;

namespace Shuriken.Core.Shell
{
    /// <summary>
    /// Lists the files of the shell's special folders and keeps the image list their icons are
    /// drawn from (one image for each file extension).
    /// </summary>
    public class ShellManager
    {
        private static ShellManager m_Instance;
        private ImageList m_ImageList;
        private Dictionary<string, int> m_ExtensionIndex;

        private ShellManager()
        {
            m_ImageList = new ImageList();
            m_ImageList.ColorDepth = ColorDepth.Depth32Bit;
            m_ImageList.ImageSize = new Size(32, 32);
            m_ExtensionIndex = new Dictionary<string, int>();
        }

        public static ShellManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new ShellManager();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Files of a special folder (and of its subfolders when recursive), with their shown
        /// names; Path is the path string the file scanners return for the same file.
        /// </summary>
        public List<ShellItem> GetShellItemsList(ShellAPI.CSIDL csidl, bool recursive)
        {
            List<ShellItem> items = new List<ShellItem>();
            string folder = ShellUtils.GetSpecialFolder((ShellFolderSpecialConstants)(int)csidl);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return items;
            }

            SearchOption option = recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            foreach (string file in Directory.GetFiles(folder, "*", option))
            {
                Shell32.FolderItem folderItem = ShellUtils.GetFolderItemFromFile(file);
                string displayName = (folderItem != null) ? folderItem.Name : Path.GetFileName(file);
                items.Add(new ShellItem(file, displayName, GetImageIndex(Path.GetExtension(file))));
            }
            return items;
        }

        /// <summary>
        /// Index of the image for files with this extension, added on first use.
        /// </summary>
        private int GetImageIndex(string extension)
        {
            int index;
            if (!m_ExtensionIndex.TryGetValue(extension.ToLowerInvariant(), out index))
            {
                index = m_ImageList.Images.Count;
                m_ImageList.Images.Add(Properties.Resources.DefaultApp);
                m_ExtensionIndex.Add(extension.ToLowerInvariant(), index);
            }
            return index;
        }

        public void DrawShellImage(Graphics g, int x, int y, int width, int height, int index)
        {
            if (index >= 0 && index < m_ImageList.Images.Count)
            {
                g.DrawImage(m_ImageList.Images[index], x, y, width, height);
            }
        }
    }
}
