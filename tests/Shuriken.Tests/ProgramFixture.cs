using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Shuriken.Core.Store;
using Shuriken.Core.UI;
using Shuriken.Core.UI.StandardUI;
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
            // The Run key that Windows always has, as start.sh makes it for Mono's registry.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();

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

        /// <summary>
        /// The search window, as UIManager's provider holds it.
        /// </summary>
        public frmMain MainForm
        {
            get
            {
                return Ui(delegate
                {
                    object provider = typeof(UIManager).GetField("m_UIProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(UIManager.GetDefaultInstance());
                    return (frmMain)provider.GetType().GetField("m_MainForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
                });
            }
        }

        public IStore Store(string name)
        {
            return Ui(delegate
            {
                foreach (IStore store in StoreManager.GetDefaultInstance().StoreList)
                {
                    if (store.StoreName == name)
                    {
                        return store;
                    }
                }
                return null;
            });
        }

        /// <summary>
        /// A key as the search window gets it from the keyboard: KeyDown, KeyPress, KeyUp; Tab
        /// goes through the form's dialog key processing (focus moves) instead of KeyDown.
        /// </summary>
        public void Press(Keys key, char character)
        {
            frmMain form = MainForm;
            Ui(delegate
            {
                if (key == Keys.Tab)
                {
                    typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { key });
                }
                else
                {
                    Invoke(form, "OnKeyDown", new KeyEventArgs(key));
                    if (character != '\0')
                    {
                        Invoke(form, "OnKeyPress", new KeyPressEventArgs(character));
                    }
                }
                Invoke(form, "OnKeyUp", new KeyEventArgs(key));
            });
        }

        public void Type(string text)
        {
            foreach (char character in text)
            {
                if (character == '.')
                {
                    Press(Keys.OemPeriod, '.');
                }
                else
                {
                    Press(Keys.A + (char.ToUpper(character) - 'A'), character);
                }
            }
        }

        private static void Invoke(Control control, string method, EventArgs args)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        /// <summary>
        /// Starts the action on the UI thread, waits for the dialog it opens, closes it and gives
        /// back its text (a message box's message, else the form's caption).
        /// </summary>
        public string CloseDialog(Action action, Func<Form, bool> match)
        {
            return OnDialog(action, match, delegate(Form form)
            {
                FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string shown = (message != null) ? (string)message.GetValue(form) : form.Text;
                form.Close();
                return shown;
            });
        }

        /// <summary>
        /// Starts the action on the UI thread and, once the dialog it opens shows, works it with
        /// handle (on the UI thread) and waits for the action to end.
        /// </summary>
        public string OnDialog(Action action, Func<Form, bool> match, Func<Form, string> handle)
        {
            IAsyncResult started = Hidden.BeginInvoke(action);
            for (int wait = 0; wait < 200; wait++)
            {
                Form dialog = Ui(delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Visible && match(form))
                        {
                            return form;
                        }
                    }
                    return null;
                });
                if (dialog != null)
                {
                    string text = Ui(delegate { return handle(dialog); });
                    Hidden.EndInvoke(started);
                    return text;
                }
                Thread.Sleep(50);
            }
            throw new TimeoutException("No dialog opened.");
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Waits (at most 10 s) until the explorer.exe stand-in has been asked the request.
        /// </summary>
        public bool ExplorerWasAsked(string request)
        {
            string log = Path.Combine(ShellRoot, "explorer.log");
            for (int wait = 0; wait < 200; wait++)
            {
                if (File.Exists(log) && File.ReadAllText(log).Contains(request))
                {
                    return true;
                }
                Thread.Sleep(50);
            }
            return false;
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
