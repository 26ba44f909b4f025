/*
 * Holds one process-wide IApplicationService in a static field. InitializeService must run before
 * any read of DefaultInstance, which throws while the field is null.
 */
using System;

namespace Shuriken.Base
{
    /// <summary>
    /// Holder of the application service
    /// </summary>
    public class ApplicationServiceHost
    {
        public static IApplicationService DefaultInstance
        {
            get 
            {
                if( m_appService == null )
                    throw new Exception("Application service host has not been initialized!");

                return m_appService; 
            }
        }

        /// <summary>
        /// Passing null here resets the host, so later reads throw again.
        /// </summary>
        public static void InitializeService(IApplicationService appService)
        {
            m_appService = appService;
        }

        static private IApplicationService m_appService=null;
    }
}
