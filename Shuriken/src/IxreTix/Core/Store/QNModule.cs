/*
 * Wraps an IModule so its types can be registered as subjects. The name, description, icon and
 * type list are passed straight to the wrapped module. Init walks the module's types and builds an
 * instance of each one that implements ISubject. It wraps that instance in a QNStoreItem, adds the
 * item to the default StoreManager and then registers the item's actions.
 */
namespace Shuriken.Core.Store
{
    using System;
    using System.Diagnostics;

    using Shuriken.Base;

    public class QNModule : IModule
    {
        // It is possible to add more functionality to QNModule (and avoid to break
        // applications that only depends on IModule)
        public QNModule(IModule module)
        {
            // Trace.Assert reports a null module; the delegating members below all dereference
            // m_module.
            Trace.Assert(module != null, "Null module is not allowed in QNModule's constructor!");
            m_module = module;
        }

        /// <summary>
        /// Initializes the module and registers its subjects with the StoreManager
        /// </summary>
        public void Init()
        {
            Type[] types = this.ImplementedTypeList();
            // A module with a null or empty type list registers nothing.
            if (types == null || types.Length == 0) return;

            foreach (Type t in types)
            {
                if (IsInterfaceImplemented(t, typeof(ISubject)))
                {
                    RegisterSubject(t);
                }


            }
        }

        private static void RegisterSubject(Type subject_type)
        {
            // The first public constructor returned is invoked with no arguments, so it must be
            // parameterless; types with no public constructor are skipped.
            System.Reflection.ConstructorInfo[] subject_constructors = subject_type.GetConstructors();
            if (subject_constructors.Length > 0)
            {
                Shuriken.Base.ISubject subject = (Shuriken.Base.ISubject)subject_constructors[0].Invoke(new Object[] { });
                QNStoreItem store_item = new QNStoreItem(subject);

                // The item is added to the store before its actions are registered.
                StoreManager.GetDefaultInstance().AddSubject(store_item);
                store_item.RegisterActions();
            }
        }

        private bool IsInterfaceImplemented(Type t, Type iface)
        {
            // GetInterfaces also lists interfaces inherited from base types, so a subclass of a
            // subject type matches too.
            foreach (Type currentIface in t.GetInterfaces())
            {
                if (iface.Equals(currentIface))
                {
                    return true;
                }
            }

            return false;
        }
        public Type[] ImplementedTypeList()
        {
            return m_module.ImplementedTypeList();
        }

        public String Name
        {
            get { return m_module.Name; }
        }

        public String Description
        {
            get { return m_module.Description; }
        }

        public String Icon
        {
            get { return m_module.Icon; }
            set { m_module.Icon = value; }
        }

        private IModule m_module = null;
    }
}
