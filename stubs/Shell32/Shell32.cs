// Stand-in for Shell32, the Windows shell's COM library, which does not exist here.
// It answers the members Shuriken calls over the real file system: the special folders lie
// under one root folder (environment variable SHURIKEN_SHELL_ROOT, else ~/ShurikenShell).
// A shortcut here is a text file: "*.lnk" holds its target on the first line and its
// arguments on the second; "*.url" is the usual [InternetShortcut] text with a URL= line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Shell32
{
    /// <summary>
    /// Special folder numbers that NameSpace accepts.
    /// </summary>
    public enum ShellSpecialFolderConstants
    {
        ssfDESKTOP = 0,
        ssfCONTROLS = 3,
        ssfFAVORITES = 6,
        ssfSTARTMENU = 11,
        ssfCOMMONSTARTMENU = 22,
        ssfCOMMONFAVORITES = 31
    }

    /// <summary>
    /// The shell: hands out folders by special-folder number or by path.
    /// </summary>
    public interface Shell
    {
        Folder NameSpace(object vDir);
    }

    public class ShellClass : Shell
    {
        /// <summary>
        /// The root folder under which the special folders lie.
        /// </summary>
        public static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("SHURIKEN_SHELL_ROOT");
                if (string.IsNullOrEmpty(root))
                {
                    root = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? ".", "ShurikenShell");
                }
                return root;
            }
        }

        /// <summary>
        /// Path of a special folder (the same table as SHGetFolderPath in stubs/win32), or null.
        /// </summary>
        public static string SpecialFolderPath(int folder)
        {
            string name;
            switch ((ShellSpecialFolderConstants)folder)
            {
                case ShellSpecialFolderConstants.ssfDESKTOP: name = "Desktop"; break;
                case ShellSpecialFolderConstants.ssfCONTROLS: name = "Control Panel"; break;
                case ShellSpecialFolderConstants.ssfFAVORITES: name = "Favorites"; break;
                case ShellSpecialFolderConstants.ssfSTARTMENU: name = "Start Menu"; break;
                case ShellSpecialFolderConstants.ssfCOMMONSTARTMENU: name = "Common Start Menu"; break;
                case ShellSpecialFolderConstants.ssfCOMMONFAVORITES: name = "Common Favorites"; break;
                default: return null;
            }
            return Path.Combine(Root, name);
        }

        public Folder NameSpace(object vDir)
        {
            string path = vDir as string;
            if (path == null)
            {
                path = SpecialFolderPath(Convert.ToInt32(vDir));
            }
            if (path == null || !Directory.Exists(path))
            {
                return null;
            }
            return new Folder(path);
        }
    }

    public class Folder
    {
        private string m_Path;

        public Folder(string path)
        {
            m_Path = path;
        }

        /// <summary>
        /// The item of a file or folder named relative to this folder, or by a full path; null
        /// when there is none.
        /// </summary>
        public FolderItem ParseName(string bName)
        {
            string path = Path.Combine(m_Path, bName);
            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return null;
            }
            return new FolderItem2(path);
        }

        public FolderItems Items()
        {
            List<FolderItem> items = new List<FolderItem>();
            foreach (string entry in Directory.GetFileSystemEntries(m_Path))
            {
                items.Add(new FolderItem2(entry));
            }
            items.Sort(delegate(FolderItem a, FolderItem b) { return string.CompareOrdinal(a.Path, b.Path); });
            return new FolderItems(items);
        }
    }

    public class FolderItems
    {
        private List<FolderItem> m_Items;

        public FolderItems(List<FolderItem> items)
        {
            m_Items = items;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public FolderItem Item(object index)
        {
            return m_Items[Convert.ToInt32(index)];
        }
    }

    /// <summary>
    /// A file or folder of the file system.
    /// </summary>
    public class FolderItem
    {
        private string m_Path;

        public FolderItem(string path)
        {
            m_Path = path;
        }

        public string Path
        {
            get { return m_Path; }
        }

        /// <summary>
        /// The shown name: shortcuts without their extension, as Windows shows them.
        /// </summary>
        public string Name
        {
            get
            {
                return IsLink ? System.IO.Path.GetFileNameWithoutExtension(m_Path) : System.IO.Path.GetFileName(m_Path);
            }
        }

        public bool IsLink
        {
            get
            {
                string extension = System.IO.Path.GetExtension(m_Path).ToLowerInvariant();
                return extension == ".lnk" || extension == ".url" || extension == ".appref-ms";
            }
        }

        /// <summary>
        /// Plain files and folders; a shortcut is launched through its Open verb, since Mono does
        /// not start a document or a shortcut file the way Windows does.
        /// </summary>
        public bool IsFileSystem
        {
            get { return !IsLink; }
        }

        /// <summary>
        /// The shortcut behind a link item; anything else throws, as the shell does.
        /// </summary>
        public object GetLink
        {
            get
            {
                if (!IsLink)
                {
                    throw new InvalidOperationException(m_Path + " is not a link.");
                }
                return new ShellLinkObject(m_Path);
            }
        }

        public FolderItemVerbs Verbs()
        {
            return new FolderItemVerbs(this);
        }
    }

    public class FolderItem2 : FolderItem
    {
        public FolderItem2(string path) : base(path)
        {
        }
    }

    /// <summary>
    /// A shortcut file read as text.
    /// </summary>
    public class ShellLinkObject
    {
        private string m_Path = string.Empty;
        private string m_Arguments = string.Empty;

        public ShellLinkObject(string linkFile)
        {
            string[] lines = File.ReadAllLines(linkFile);
            if (linkFile.EndsWith(".url", StringComparison.OrdinalIgnoreCase))
            {
                foreach (string line in lines)
                {
                    if (line.StartsWith("URL=", StringComparison.OrdinalIgnoreCase))
                    {
                        m_Path = line.Substring(4).Trim();
                    }
                }
            }
            else
            {
                m_Path = lines.Length > 0 ? lines[0].Trim() : string.Empty;
                m_Arguments = lines.Length > 1 ? lines[1].Trim() : string.Empty;
            }
        }

        /// <summary>
        /// The target: a file path, or the URL of an internet shortcut.
        /// </summary>
        public string Path
        {
            get { return m_Path; }
        }

        public string Arguments
        {
            get { return m_Arguments; }
        }
    }

    public class FolderItemVerbs
    {
        private FolderItem m_Item;

        public FolderItemVerbs(FolderItem item)
        {
            m_Item = item;
        }

        /// <summary>
        /// One verb: Open.
        /// </summary>
        public int Count
        {
            get { return 1; }
        }

        public FolderItemVerb Item(object index)
        {
            return new FolderItemVerb(m_Item);
        }
    }

    /// <summary>
    /// The Open verb: starts a program target directly, and hands any other target (a URL, a
    /// document, a folder) to explorer.exe, the desktop's opener on PATH.
    /// </summary>
    public class FolderItemVerb
    {
        private FolderItem m_Item;

        public FolderItemVerb(FolderItem item)
        {
            m_Item = item;
        }

        public void DoIt()
        {
            string target = m_Item.Path;
            string arguments = string.Empty;
            if (m_Item.IsLink)
            {
                ShellLinkObject link = (ShellLinkObject)m_Item.GetLink;
                target = link.Path;
                arguments = link.Arguments;
            }
            if (File.Exists(target) && IsProgram(target))
            {
                Process.Start(target, arguments);
            }
            else
            {
                Process.Start("explorer.exe", "\"" + target + "\"");
            }
        }

        private static bool IsProgram(string path)
        {
            if (path.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            ProcessStartInfo test = new ProcessStartInfo("test", "-x \"" + path + "\"");
            test.UseShellExecute = false;
            using (Process process = Process.Start(test))
            {
                process.WaitForExit();
                return process.ExitCode == 0;
            }
        }
    }
}
