/*
 * Loads a plugin assembly and registers what it exports. Init walks the exported types, and for
 * each one implementing IScanner, ISubject or IAction it builds an instance with the first public
 * constructor and no arguments, wraps it, and hands it to the matching shared manager. A type
 * implementing several of these interfaces is instantiated once for each of them. Subject icons
 * are looked up by name in the assembly's resources through the one ResourceManager built in the
 * constructor.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Diagnostics;
using System.Drawing;

using Shuriken.Base;
using Shuriken.Core.Utils;

namespace Shuriken.Core.Store
{
	public class QNModule : IModule
	{
		Assembly m_ModuleAssembly;
		string m_ModuleName;
		ResourceManager m_ResourceManager;

		public QNModule(Assembly asm)
		{
			Trace.Assert(asm != null, "Null module is not allowed in QNModule's constructor!");
			this.m_ModuleAssembly = asm;
			// The resource base name is the module file name without ".dll", followed by
			// ".Properties.Resources"; for "Foo.dll" that is "Foo.Properties.Resources".
			this.m_ModuleName = asm.ManifestModule.Name.Replace(".dll", string.Empty);
			string resourceFilename = m_ModuleName + ".Properties.Resources";
			this.m_ResourceManager = new ResourceManager(resourceFilename, this.m_ModuleAssembly);
		}

		public void Init()
		{
			Type[] TypeList = ImplementedTypeList();
			if ((TypeList == null) || (TypeList.Length == 0))
				return;
			foreach (Type t in TypeList)
			{
				if (IsInterfaceImplemented(t, typeof(IScanner))) RegisterScanner(t);
				if (IsInterfaceImplemented(t, typeof(ISubject))) RegisterSubject(t);
				if (IsInterfaceImplemented(t, typeof(IAction))) RegisterAction(t);
			}
		}

		private void RegisterAction(Type action_type)
		{
			ConstructorInfo[] ctors = action_type.GetConstructors();
			// Types with no public constructor, such as exported interfaces, are skipped.
			if (ctors.Length > 0)
			{
				IAction action = (IAction)ctors[0].Invoke(new object[] { });
				QNAction qnact = new QNAction(action);

				PluginActionManager.DefaultInstance.AddAction(qnact);
			}
		}

		private void RegisterScanner(Type scanner_type)
		{
			ConstructorInfo[] ctors = scanner_type.GetConstructors();
			if (ctors.Length > 0)
			{
				IScanner scanner = (IScanner)ctors[0].Invoke(new object[] { });
				QNStore store = new QNStore("Plugin", scanner.Name, true, new QNScanner(scanner));
				// The store is filled once before it joins the shared store list.
				store.UpdateStore();
				StoreManager.GetDefaultInstance().StoreList.Add(store);
			}
		}

		private void RegisterSubject(Type subject_type)
		{
			ConstructorInfo[] ctors = subject_type.GetConstructors();
			if (ctors.Length > 0)
			{
				ISubject subject = (ISubject)ctors[0].Invoke(new object[] { });
				QNStoreItem qnSubject = new QNStoreItem(subject);
				// The icon is resolved before the subject is added to the store, and its actions
				// are registered only after it is in the store.
				TryRegisterIcon(qnSubject);
				StoreManager.GetDefaultInstance().AddSubject(qnSubject);
				qnSubject.RegisterActions();
			}
		}

		private void TryRegisterIcon(QNStoreItem qnSubject)
		{
			// The subject's Icon is read as a resource name. A blank name, an absent resource or
			// an object that is not an Icon all fall back to the default subject image, and the
			// last case also logs the exception.
			string subjectIconFilename = qnSubject.Icon;
			string defaultIconFilename = ImageStore.GetDefaultSubjectImage();

			if (string.IsNullOrEmpty(subjectIconFilename))
			{
				qnSubject.Icon = defaultIconFilename;
				return;
			}

			object retrieved = null;
			try
			{
				retrieved = this.m_ResourceManager.GetObject(subjectIconFilename);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (retrieved == null)
			{
				qnSubject.Icon = defaultIconFilename;
				return;
			}

			try
			{
				Icon iconObject = (Icon)retrieved;
				// A found icon is added to the image store, and the name the store returns
				// replaces the subject's Icon.
				string resourceIconFilename = ImageStore.AddResourceImage(iconObject);
				qnSubject.Icon = resourceIconFilename;
			}
			catch (InvalidCastException iceEx)
			{
				string message = ApplicationEnvironment.Diagnostics.FormatException(iceEx);
				Tracer.WriteError(message, "Unexpected Error");
				qnSubject.Icon = defaultIconFilename;
			}
		}

		private bool IsInterfaceImplemented(Type t, Type iface)
		{
			// Matches only the exact interface type; GetInterfaces also lists interfaces inherited
			// through base classes or other interfaces.
			foreach (Type interf in t.GetInterfaces())
				if (iface.Equals(interf)) return true;
			return false;
		}

		public Type[] ImplementedTypeList()
		{
			return m_ModuleAssembly.GetExportedTypes();
		}

		#region IObject Members

		public string Name
		{
			get { return string.Empty; }
		}

		public string Description
		{
			get { return string.Empty; }
		}

		public string Icon
		{
			get { return string.Empty; }
			set { }
		}

		#endregion
	}
}
