using System;
using System.Threading;
using System.Windows.Forms;

using Shuriken.Core;
using Shuriken.Core.Utils;

namespace Shuriken
{
    /// <summary>
    /// The start of the program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// One instance only; then the environment (data folder, plugins folder, log file) and the
        /// hidden form, whose Load scans the stores, loads the modules and registers the hotkey.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LimitSingleInstance singleInstance = new LimitSingleInstance("Shuriken.SingleInstance");
            if (singleInstance.IsAnotherInstanceRunning())
            {
                return;
            }

            ApplicationEnvironment.Initialize();
            ApplicationEnvironment.ProductNameShort = "Shuriken";

            // An exception escaping an event handler is logged, and the program goes on.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Application.Run(frmHidden.GetInstance());
            // The instance lock is held until the program ends.
            GC.KeepAlive(singleInstance);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Tracer.WriteError(ApplicationEnvironment.Diagnostics.FormatException(e.Exception), "Unhandled Exception");
        }
    }
}
