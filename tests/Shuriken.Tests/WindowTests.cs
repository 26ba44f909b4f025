/*
 * Exercises what lies around the search window: the hidden form's hotkey message, real key chords
 * sent to the X server with xdotool, Escape, a tray-icon click, preferences kept in props.xml, the
 * Settings and About dialogs, and a hotkey clash with a second Shuriken process. Most tests hide
 * the window first, so each toggle starts from a known state, and read visibility on the UI
 * thread. Dialogs are opened asynchronously through the fixture's OnDialog and worked by control
 * name. Hotkey, auto-start and Run-key changes are set back in finally blocks, so later tests on
 * the shared program find Ctrl+Space again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Microsoft.Win32;
using Shuriken.Core;
using Shuriken.Core.Preferences;
using Shuriken.Core.UI;
using Shuriken.Core.Utils;
using Xunit;

namespace Shuriken.Tests
{
    /// <summary>
    /// Global hotkey, tray icon, About and Settings.
    /// </summary>
    [Collection("Program")]
    public class WindowTests
    {
        /// <summary>
        /// The Windows message the hidden form's WndProc takes as a hotkey press; the tests send it
        /// with a wParam of 1.
        /// </summary>
        private const int WM_HOTKEY = 0x0312;
        private ProgramFixture m_Program;

        public WindowTests(ProgramFixture program)
        {
            m_Program = program;
        }

        private bool SearchWindowVisible
        {
            get { return m_Program.Ui(delegate { return m_Program.MainForm.Visible; }); }
        }

        /// <summary>
        /// HideUI hides the window whatever its state, unlike the hotkey toggle.
        /// </summary>
        private void HideSearchWindow()
        {
            m_Program.Ui(delegate { m_Program.MainForm.HideUI(); });
        }

        /// <summary>
        /// Polls for at most 100 × 50 ms = 5 s and returns the last reading, so a change that comes
        /// just in time still counts.
        /// </summary>
        private bool WaitForSearchWindow(bool visible)
        {
            for (int wait = 0; wait < 100 && SearchWindowVisible != visible; wait++)
            {
                Thread.Sleep(50);
            }
            return SearchWindowVisible == visible;
        }

        /// <summary>
        /// xdotool sends a real key event through X, so the program's own hotkey registration is
        /// what has to catch it; the output is not used.
        /// </summary>
        private static void XdoTool(string arguments)
        {
            ProgramFixture.Run("xdotool", arguments);
        }

        [Fact]
        public void WmHotkeyTogglesTheSearchWindow()
        {
            HideSearchWindow();
            // WndProc is protected, so it is called by reflection, on the UI thread, with a
            // message built for the hidden form's handle.
            MethodInfo wndProc = typeof(frmHidden).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
            m_Program.Ui(delegate
            {
                wndProc.Invoke(m_Program.Hidden, new object[] { Message.Create(m_Program.Hidden.Handle, WM_HOTKEY, (IntPtr)1, IntPtr.Zero) });
            });
            Assert.True(SearchWindowVisible);
            // The same message a second time hides the window again: WM_HOTKEY toggles.
            m_Program.Ui(delegate
            {
                wndProc.Invoke(m_Program.Hidden, new object[] { Message.Create(m_Program.Hidden.Handle, WM_HOTKEY, (IntPtr)1, IntPtr.Zero) });
            });
            Assert.False(SearchWindowVisible);
        }

        [Fact]
        public void KeyPressOfTheRegisteredHotkeyShowsTheWindow()
        {
            HideSearchWindow();
            // Ctrl+Space is the default hotkey, the same value the malformed props.xml below reads
            // as.
            XdoTool("key ctrl+space");
            Assert.True(WaitForSearchWindow(true));
            HideSearchWindow();
        }

        [Fact]
        public void EscapeClosesTheListThenHidesTheWindow()
        {
            HideSearchWindow();
            m_Program.Ui(delegate { UIManager.GetDefaultInstance().ShowHideAction(ShowHideReason.Hotkey); });
            m_Program.Type("e");
            // Right opens the item list for the selected subject.
            m_Program.Press(Keys.Right, '\0');
            Assert.True(m_Program.Ui(delegate { return m_Program.MainForm.IsItemListVisible(); }));

            // No KeyPress: Mono on X raises none for Escape when X gives it no input method.
            m_Program.Press(Keys.Escape, '\0');
            Assert.False(m_Program.Ui(delegate { return m_Program.MainForm.IsItemListVisible(); }));
            Assert.True(SearchWindowVisible);
            // With the list closed, the second Escape hides the window.
            m_Program.Press(Keys.Escape, '\0');
            Assert.False(SearchWindowVisible);
        }

        [Fact]
        public void TrayIconLeftClickTogglesTheWindow()
        {
            HideSearchWindow();
            // The tray icon raises its click events from the mouse button's release.
            NotifyIcon trayIcon = (NotifyIcon)typeof(frmHidden).GetField("notifyIcon1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_Program.Hidden);
            MethodInfo mouseUp = typeof(NotifyIcon).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            m_Program.Ui(delegate
            {
                // A left-button release, one click, at 0,0, is enough to show the window.
                mouseUp.Invoke(trayIcon, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            });
            Assert.True(SearchWindowVisible);
            HideSearchWindow();
        }

        [Fact]
        public void HotkeyAndAutoStartAreKeptInPropsXml()
        {
            CorePreferences preferences = new CorePreferences();
            Keys hotkey = preferences.HotKey;
            bool autoStart = preferences.AutoStart;
            try
            {
                preferences.HotKey = Keys.Control | Keys.Alt | Keys.J;
                preferences.AutoStart = !autoStart;

                // A second CorePreferences reads the new values, so the setters have written them
                // out rather than only keeping them in memory.
                CorePreferences readAgain = new CorePreferences();
                Assert.Equal(Keys.Control | Keys.Alt | Keys.J, readAgain.HotKey);
                Assert.Equal(!autoStart, readAgain.AutoStart);
                string props = Path.Combine(ApplicationEnvironment.LocalApplicationDataDirectory, "props.xml");
                Assert.True(File.Exists(props));

                // A value props.xml cannot hold is refused, and the file keeps the others.
                Assert.False(new ConfigPreferencesBackend("Core").TrySet<object>("Anything", new object()));
                Assert.Equal(Keys.Control | Keys.Alt | Keys.J, new CorePreferences().HotKey);

                // A malformed file (a key twice) reads as the defaults.
                string kept = File.ReadAllText(props);
                File.WriteAllText(props, "<dictionary><property key=\"Shuriken.Core.HotKey\" value=\"F2\" /><property key=\"Shuriken.Core.HotKey\" value=\"F3\" /></dictionary>");
                try
                {
                    // Ctrl+Space is what a file with a duplicated key reads as, not F2 or F3.
                    Assert.Equal(Keys.Control | Keys.Space, new CorePreferences().HotKey);
                }
                finally
                {
                    // The saved text goes back before the outer finally restores the original
                    // hotkey and auto-start through the setters.
                    File.WriteAllText(props, kept);
                }
            }
            finally
            {
                preferences.HotKey = hotkey;
                preferences.AutoStart = autoStart;
            }
        }

        [Fact]
        public void SettingsChangesTheHotkeyAtOnceAndAutoStart()
        {
            // Settings is modal, so OnDialog starts it asynchronously, sets the hotkey editor and
            // the auto-start box on the shown form and accepts it, then waits for the command to
            // return.
            m_Program.OnDialog(delegate { new ApplicationService().ExecuteCommand("Application", "Settings"); },
                delegate(Form form) { return form is frmSettings; },
                delegate(Form form)
                {
                    ((Shuriken.Core.UI.Controls.HotkeyEditor)form.Controls.Find("hotkeyEditor1", true)[0]).Shortcut = Keys.Control | Keys.Alt | Keys.K;
                    ((CheckBox)form.Controls.Find("checkAutoStart", true)[0]).Checked = true;
                    ((Button)form.Controls.Find("btnAccept", true)[0]).PerformClick();
                    return null;
                });
            try
            {
                Assert.Equal(Keys.Control | Keys.Alt | Keys.K, new CorePreferences().HotKey);
                Assert.True(new CorePreferences().AutoStart);
                // The fixture created the Run key, so OpenSubKey finds it; accepting with
                // auto-start on writes the executable path under the value name "Shuriken".
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                {
                    Assert.Equal(ApplicationEnvironment.ExecutablePath, run.GetValue("Shuriken"));
                }

                HideSearchWindow();
                // The new chord works at once, with no restart of the program.
                XdoTool("key ctrl+alt+k");
                Assert.True(WaitForSearchWindow(true));
                HideSearchWindow();
            }
            finally
            {
                // Settings is accepted again with Ctrl+Space and auto-start off, so the shared
                // program ends up where it began even when an assertion above fails.
                m_Program.OnDialog(delegate { new ApplicationService().ExecuteCommand("Application", "Settings"); },
                    delegate(Form form) { return form is frmSettings; },
                    delegate(Form form)
                    {
                        ((Shuriken.Core.UI.Controls.HotkeyEditor)form.Controls.Find("hotkeyEditor1", true)[0]).Shortcut = Keys.Control | Keys.Space;
                        ((CheckBox)form.Controls.Find("checkAutoStart", true)[0]).Checked = false;
                        ((Button)form.Controls.Find("btnAccept", true)[0]).PerformClick();
                        return null;
                    });
            }
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
            {
                // Turning auto-start off removes the Run value rather than leaving it empty.
                Assert.Null(run.GetValue("Shuriken"));
            }

            // Closed by its close box, Settings gives the hotkey back too.
            m_Program.OnDialog(delegate { new ApplicationService().ExecuteCommand("Application", "Settings"); },
                delegate(Form form) { return form is frmSettings; },
                delegate(Form form) { form.Close(); return null; });
            HideSearchWindow();
            XdoTool("key ctrl+space");
            Assert.True(WaitForSearchWindow(true));
            HideSearchWindow();
        }

        [Fact]
        public void CombinationAnotherProgramHoldsCannotBeRegistered()
        {
            // A second Shuriken (its own data folder and lock) holds Ctrl+Alt+G.
            string other = Path.Combine(m_Program.ShellRoot, "other");
            string data = Path.Combine(other, "data", "Shuriken");
            Directory.CreateDirectory(data);
            // Written in the Keys converter's invariant form, so the other process reads it back
            // as Ctrl+Alt+G.
            string hotkey = TypeDescriptor.GetConverter(typeof(Keys)).ConvertToInvariantString(Keys.Control | Keys.Alt | Keys.G);
            File.WriteAllText(Path.Combine(data, "props.xml"),
                "<dictionary><property key=\"Shuriken.Core.HotKey\" value=\"" + hotkey + "\" /></dictionary>");

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(WindowTests).Assembly.Location), "Shuriken.exe") + "\"");
            start.UseShellExecute = false;
            // TMPDIR and the XDG folders point into "other", so the second process has its own
            // lock and its own props.xml and starts next to this one.
            start.EnvironmentVariables["TMPDIR"] = other;
            start.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(other, "data");
            start.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(other, "config");
            // Tries to register the chord from this program and unregisters it at once on success;
            // any exception counts as refused.
            Func<bool> refused = delegate
            {
                return m_Program.Ui(delegate
                {
                    try
                    {
                        Hotkey.RegisterFormHotkey(Keys.Control | Keys.Alt | Keys.G);
                        Hotkey.UnregisterFormHotkey();
                        return false;
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                });
            };
            // Before the other process starts the chord is free, so a later refusal can only come
            // from that process.
            Assert.False(refused());

            using (Process holder = Process.Start(start))
            {
                try
                {
                    bool held = false;
                    // Gives the process up to 60 × 500 ms = 30 s to start and register the chord.
                    for (int wait = 0; wait < 60 && !held; wait++)
                    {
                        Thread.Sleep(500);
                        held = refused();
                    }
                    Assert.True(held);
                }
                finally
                {
                    holder.Kill();
                    // The probes registered and unregistered through the same static Hotkey calls
                    // the program uses, so the program's hotkey is acquired again once the other
                    // process is killed.
                    m_Program.Ui(delegate { Hotkey.AcquireHotkeyAgain(); });
                }
            }
        }

        [Fact]
        public void AboutShowsProductNameAndVersion()
        {
            string caption = m_Program.OnDialog(delegate { new ApplicationService().ExecuteCommand("Application", "About"); },
                delegate(Form form) { return form is frmAbout; },
                delegate(Form form)
                {
                    // The caption and the two labels are joined with "|", so one assertion checks
                    // all three texts.
                    string shown = form.Text + "|" + form.Controls.Find("lblProductName", true)[0].Text + "|" + form.Controls.Find("lblVersion", true)[0].Text;
                    form.Close();
                    return shown;
                });
            Assert.Equal("About Shuriken|Shuriken|Version 0.4 (build 0)", caption);
        }
    }
}
