/*
 * Wraps ClickOnce deployment checks and updates. Every method does nothing, or returns false,
 * unless the application was network deployed, so a locally run build never contacts an update
 * server.
 */
namespace Shuriken.Utils
{
    public class Deployment
    { 
        public static bool CheckApplicationUpdate()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                // Asks the deployment server synchronously whether a newer version exists, and
                // returns true only when one does.
                if (System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CheckForUpdate())
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsNetworkDeployment()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                return true;
            }
            return false;
        }

        public static void DownloadUpdateAsync()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                // Starts the download in the background and returns at once; nothing here waits
                // for or observes its completion.
                System.Deployment.Application.ApplicationDeployment.CurrentDeployment.UpdateAsync();
            }
        }

        /// <summary>
        /// Downloads and installs the update before it returns, so a restart runs the new version.
        /// </summary>
        public static void DownloadUpdate()
        {
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                System.Deployment.Application.ApplicationDeployment.CurrentDeployment.Update();
            }
        }
    }
}
