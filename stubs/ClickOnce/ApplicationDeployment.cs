// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono ships
// empty: a program started here is never network deployed, so there is never an update.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        /// <summary>
        /// Throws as ClickOnce does for a program that is not network deployed.
        /// </summary>
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Application is not network deployed."); }
        }

        public bool CheckForUpdate()
        {
            return false;
        }

        public void UpdateAsync()
        {
        }

        public bool Update()
        {
            return false;
        }
    }
}
