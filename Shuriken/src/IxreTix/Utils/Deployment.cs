/*
 * Wraps ClickOnce updating. Each method first checks IsNetworkDeployed, because CurrentDeployment
 * throws when the application was not deployed through ClickOnce.
 */
using System.Deployment.Application;

namespace Shuriken.Utils
{
    public class Deployment
    {
        public static bool CheckApplicationUpdate()
        {
            // CheckForUpdate blocks while it contacts the deployment server; a local install
            // always reports false.
            if (ApplicationDeployment.IsNetworkDeployed && ApplicationDeployment.CurrentDeployment.CheckForUpdate())
                return true;
            else
                return false;
        }

        public static bool IsNetworkDeployment()
        {
            if (ApplicationDeployment.IsNetworkDeployed)
                return true;
            else
                return false;
        }

        public static void DownloadUpdateAsync()
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                // Returns at once; progress and completion are reported through events on
                // CurrentDeployment.
                ApplicationDeployment.CurrentDeployment.UpdateAsync();
            }
        }

        /// <summary>
        /// Downloads and installs the update before it returns, so a restart runs the new version.
        /// </summary>
        public static void DownloadUpdate()
        {
            if (ApplicationDeployment.IsNetworkDeployed)
            {
                ApplicationDeployment.CurrentDeployment.Update();
            }
        }
    }
}
