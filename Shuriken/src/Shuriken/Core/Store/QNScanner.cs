using System.Collections.Generic;
using Shuriken.Base;

namespace Shuriken.Core.Store
{
	/// <summary>
	/// Scanner wrapper that hands out its items wrapped as QNStoreItem.
	/// </summary>
	public class QNScanner : IScanner
	{
		private IScanner scan;
		private bool registered;

		public QNScanner(IScanner scanner)
		{
			scan = scanner;
		}

		public List<ISubject> Items
		{
			get
			{
				return GetListOfQNItems();
			}
		}

		private List<ISubject> GetListOfQNItems()
		{
			List<ISubject> QNSubjects = new List<ISubject>();
			// Every call builds new wrappers, but the actions are registered only on the first
			// pass that has items, so later refreshes do not register them twice.
			foreach (ISubject subject in this.scan.Items)
			{
				QNStoreItem qnSubject = new QNStoreItem(subject);
				QNSubjects.Add(qnSubject);
				if (!registered)
				{
					qnSubject.RegisterActions();
				}
			}
			registered |= QNSubjects.Count > 0;
			return QNSubjects;
		}

		public void Update()
		{
			this.scan.Update();
		}

		#region IObject Members

		public string Name
		{
			get
			{
				return scan.Name;
			}
		}

		public string Description
		{
			get
			{
				return scan.Description;
			}
		}

		public string Icon
		{
			get
			{
				return scan.Icon;
			}
			set
			{
				scan.Icon = value;
			}
		}

		#endregion
	}
}
