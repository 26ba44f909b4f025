using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using Shuriken.Base;
using Shuriken.WPFUIProvider;

namespace Shuriken.Core
{
    /// <summary>
    /// The service through which modules and plug-ins talk back to the program
    /// (ApplicationServiceHost.DefaultInstance): subject "Application", one of the commands
    /// About, Settings, Exit, RevealExecutable, OpenLogFile or DisplayNotification (with its text).
    /// </summary>
    public class ApplicationService : IApplicationService
    {
        private const string APPLICATION_SUBJECT = "Application";
        private Dictionary<string, ApplicationCommand> m_Commands;

        public ApplicationService()
        {
            m_Commands = new Dictionary<string, ApplicationCommand>();
            m_Commands.Add("About", new ApplicationCommand(ShowAbout));
            m_Commands.Add("Settings", new ApplicationCommand(ShowSettings));
            m_Commands.Add("Exit", new ApplicationCommand(Exit));
            m_Commands.Add("RevealExecutable", new ApplicationCommand(RevealExecutable));
            m_Commands.Add("OpenLogFile", new ApplicationCommand(OpenLogFile));
            m_Commands.Add("DisplayNotification", new ApplicationCommand(DisplayNotification));
        }

        #region IApplicationService Members

        public bool ExecuteCommand(string subject, string action)
        {
            return ExecuteCommand(subject, action, string.Empty);
        }

        /// <summary>
        /// Runs the command; false when the subject or the command is unknown.
        /// </summary>
        public bool ExecuteCommand(string subject, string action, string attribute)
        {
            ApplicationCommand command;
            if (subject != APPLICATION_SUBJECT || action == null || !m_Commands.TryGetValue(action, out command))
            {
                return false;
            }

            command(attribute);
            return true;
        }

        #endregion

        #region Commands

        private void ShowAbout(string param)
        {
            frmAbout frmAbout = new frmAbout();
            frmAbout.ShowDialog();
            frmAbout.Dispose();
        }

        private void ShowSettings(string param)
        {
            frmSettings frmSettings = new frmSettings();
            frmSettings.ShowDialog();
            frmSettings.Dispose();
        }

        /// <summary>
        /// Quits as the tray menu's Exit does.
        /// </summary>
        private void Exit(string param)
        {
            frmHidden.GetInstance().QuitApplication();
        }

        private void RevealExecutable(string param)
        {
            Process.Start("explorer.exe", "/n,/select,\"" + ApplicationEnvironment.ExecutablePath + "\"");
        }

        private void OpenLogFile(string param)
        {
            Process.Start("explorer.exe", "\"" + ApplicationEnvironment.LogFilePath + "\"");
        }

        /// <summary>
        /// Shows the text in the WPF notification window; where WPF cannot be loaded (Mono has no
        /// PresentationFramework), in a message box as large text does (TextItem.ActionLargeText).
        /// </summary>
        private void DisplayNotification(string text)
        {
            try
            {
                ShowNotificationWindow(text);
            }
            catch (TypeLoadException)
            {
                MessageBox.Show(text);
            }
        }

        /// <summary>
        /// Apart from DisplayNotification: the runtime loads the WPF types when it compiles the
        /// method that creates WPFProvider, so only a catch at this method's call sees it fail.
        /// </summary>
        private void ShowNotificationWindow(string text)
        {
            new WPFProvider().Show(text);
        }

        #endregion
    }
}
