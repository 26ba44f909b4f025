namespace Shuriken.Core.Shell
{
    /// <summary>
    /// A file found in a special folder: its full path, the name the shell shows and its index in
    /// the ShellManager image list.
    /// </summary>
    public class ShellItem
    {
        private string m_Path;
        private string m_DisplayName;
        private int m_IconIndex;

        public ShellItem(string path, string displayName, int iconIndex)
        {
            m_Path = path;
            m_DisplayName = displayName;
            m_IconIndex = iconIndex;
        }

        public string Path
        {
            get { return m_Path; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
        }

        public int IconIndex
        {
            get { return m_IconIndex; }
        }
    }
}
