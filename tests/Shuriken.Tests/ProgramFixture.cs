using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace Shuriken.Tests
{
    /// <summary>
    /// Starts the program as Program.Main does, on a UI thread of its own, over a shell root made
    /// for the tests: a Start Menu, Favorites and Control Panel with shortcuts in them.
    /// </summary>
    public class ProgramFixture : IDisposable
    {
        public string ShellRoot;
        public string RepositoryRoot;
        public frmHidden Hidden;
        private Thread m_UiThread;

        public ProgramFixture()
        {
            RepositoryRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location), "..", "..", ".."));
            ShellRoot = Path.Combine(Path.GetTempPath(), "shuriken-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Start Menu", "Programs"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Common Start Menu"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Favorites"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Common Favorites"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Control Panel"));
            Directory.CreateDirectory(Path.Combine(ShellRoot, "Desktop"));

            // A program that leaves a mark when it is started, and shortcuts to it.
            string program = Path.Combine(ShellRoot, "notepad.sh");
            File.WriteAllText(program, "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(ShellRoot, "notepad.started") + "\"\n");
            Run("chmod", "+x \"" + program + "\"");
            WriteShortcut("Start Menu/Programs/Notepad.lnk", program + "\nreadme.txt\n");
            WriteShortcut("Start Menu/Programs/Nowhere.lnk", Path.Combine(ShellRoot, "missing.sh") + "\n");
            WriteShortcut("Common Start Menu/Paint.lnk", program + "\n");
            WriteShortcut("Common Start Menu/iTunes.lnk", program + "\n");
            WriteShortcut("Favorites/Example.url", "[InternetShortcut]\nURL=http://example.org/\n");
            WriteShortcut("Favorites/Example Search.url", "[InternetShortcut]\nURL=http://example.org/search?q=***\n");
            WriteShortcut("Control Panel/Display.lnk", program + "\n");

            Environment.SetEnvironmentVariable("SHURIKEN_SHELL_ROOT", ShellRoot);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(ShellRoot, "data"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(ShellRoot, "config"));
            Environment.SetEnvironmentVariable("PATH", Path.Combine(RepositoryRoot, "stubs", "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));

            Environment.SetEnvironmentVariable("TMPDIR", ShellRoot);

            // Program.Main runs on a UI thread of its own; the entry assembly it finds is
            // Shuriken.exe, beside which Shuriken.Modules.dll and plugins/ lie.
            ManualResetEvent loaded = new ManualResetEvent(false);
            Exception failure = null;
            m_UiThread = new Thread(delegate()
            {
                try
                {
                    Application.Idle += delegate
                    {
                        Hidden = frmHidden.GetInstance();
                        loaded.Set();
                    };
                    AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location), "Shuriken.exe"));
                }
                catch (Exception exception)
                {
                    failure = exception;
                    loaded.Set();
                }
            });
            m_UiThread.SetApartmentState(ApartmentState.STA);
            m_UiThread.IsBackground = true;
            m_UiThread.Start();
            Assert.True(loaded.WaitOne(60000), "The hidden form did not load.");
            Assert.True(failure == null, "The start failed: " + failure);
        }

        public void WriteShortcut(string relativePath, string text)
        {
            File.WriteAllText(Path.Combine(ShellRoot, relativePath), text);
        }

        /// <summary>
        /// Runs the function on the program's UI thread.
        /// </summary>
        public T Ui<T>(Func<T> function)
        {
            return (T)Hidden.Invoke(function);
        }

        public void Ui(Action action)
        {
            Hidden.Invoke(action);
        }

        public static string Run(string file, string arguments)
        {
            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose()
        {
        }
    }

    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
