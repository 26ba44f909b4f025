/*
 * Finds module assemblies and starts them. DLLs in the plugin directory, plus an internal modules
 * assembly beside the executable, are each wrapped in a QNModule, and each wrapper is then
 * initialized. GetDefaultInstance lazily creates one shared instance, though the public
 * constructor allows separate ones.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Reflection;
using Shuriken.Base;
using Shuriken.Core.Utils;

namespace Shuriken.Core
{
    using Shuriken.Core.Store;

    public class RegistrationManager
    {
        private static RegistrationManager m_default = null;
        private List<QNModule> m_Modules;
        public static RegistrationManager GetDefaultInstance()
        {
            if (m_default == null)
            {
                m_default = new RegistrationManager();
            }
            return m_default;
        }
        public RegistrationManager()
        {
            m_Modules = new List<QNModule>();
        }
        public void LoadModules()
        {
            // The service host is initialized before any QNModule is created or initialized.
            ApplicationServiceHost.InitializeService(new ApplicationService());
            List<Assembly> moduleAssemblies = GetPluginAssemblies();
            Assembly internalModule = this.GetInternalModuleAssembly();
            // Plugins come before the internal assembly in the list, so they are wrapped and
            // initialized first.
            moduleAssemblies.Add(internalModule);
            foreach (Assembly a in moduleAssemblies)
            {
                m_Modules.Add(new QNModule(a));
            }

            // All wrappers exist before any Init runs. An Init failure is logged and the loop
            // moves on to the next module; exceptions from the QNModule constructor are not caught
            // and stop LoadModules.
            foreach (QNModule module in m_Modules)
            {
                try
                {
                    module.Init();
                }
                catch (Exception ex)
                {
                    Tracer.WriteError("Failed to initialize " + module.Name + " module. Reason: " + ex.ToString(), "Module");
                }
            }
        }
        /// <summary>
        /// Scans only the top level of the plugin directory, and a missing directory gives an empty
        /// list. A DLL that fails to load is logged with its message and skipped.
        /// </summary>
        private List<Assembly> GetPluginAssemblies()
        {
            List<Assembly> assemblies = new List<Assembly>();
            string path = ApplicationEnvironment.ApplicationPluginDirectory;
            if (Directory.Exists(path))
            {
                string[] fileNames = Directory.GetFiles(path, "*.dll");
                foreach (string fileName in fileNames)
                {
                    try
                    {
                        Assembly module = Assembly.LoadFrom(fileName);
                        assemblies.Add(module);
                    }
                    catch (Exception ex)
                    {
                        Tracer.WriteWarning("Failed to load plugin: " + fileName + ". Error: " + ex.Message);
                    }
                }
            }
            return assemblies;
        }
        /// <summary>
        /// Looks for Shuriken.Modules.dll in the entry executable's directory and loads it by exact
        /// path; any load failure is logged and yields null.
        /// </summary>
        private Assembly GetInternalModuleAssembly()
        {
            Assembly assembly = null;
            string filePath = Assembly.GetEntryAssembly().Location;
            string dir = Path.GetDirectoryName(filePath);
            string modulesPath = Path.Combine(dir, "Shuriken.Modules.dll");
            try
            {
                assembly = Assembly.LoadFile(modulesPath);
            }
            catch (Exception)
            {
                Tracer.WriteWarning("Could not load internal modules assembly!");
                assembly = null;
            }
            return assembly;
        }
    }
}
