using System;
using System.Collections.Generic;
using Shuriken.Base;

namespace Shuriken.Modules
{
	/// <summary>
	/// Display a text subject as a large text notification
	/// </summary>
	[ActionSubjectType(typeof(ITextSubject))]
	[DefaultAction]
	[ActionName("Large Text")]
	public class LargeTextAction : BaseAction
	{
		public override void Execute(ISubject subject)
		{
			// The subject's Name becomes the notification text. A null subject throws before any
			// command is sent.
			ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "DisplayNotification", subject.Name);
		}
		
		public override bool CanExecuteOn(ISubject subject)
		{
			// Runtime-type check: any class implementing ITextSubject passes, including
			// subclasses. A null subject throws here rather than returning false.
			if (typeof(ITextSubject).IsAssignableFrom(subject.GetType()))
				return true;
			else
				return false;
		}
	}

	/// <summary>
	/// An application wrapper class
	/// </summary>
	public class ShurikenApplicationItem : IApplicationItem
	{
		#region IApplicationItem implementation of the ISubject interface
		/// <summary>
		/// Determine if the application has been started
		/// </summary>
		public bool IsRunning
		{
			// Always true, because this item stands for the launcher that is already running.
			get {return true;}
		}
		
		/// <summary>
		/// Returns a new empty list on every call. The nested actions below are not added to it.
		/// </summary>
		public List<IAction> GetListOfActions()
		{
			List<IAction> actions = new List<IAction>();
			
			return actions;
		}
		#endregion
	
		#region ISubject implementation of the IObject interface
		public string Name
		{
			// Name and Description are fixed, so every instance of this item looks the same.
			get {return "Shuriken";}
		}

		public string Description
		{
			get {return "Shuriken Launcher Application";}
		}

		public string Icon
		{
			get {return "shuriken_application_icon";}
			// Assignments are ignored; the getter always returns the same icon key.
			set {}
		}
		#endregion
		
		#region Actions Implementation
		[ActionSubjectType(typeof(ShurikenApplicationItem))]
		[ActionName("About")]
		public class ShurikenApplicationAboutAction : BaseAction
		{
			/// <summary>
			/// Execute about action
			/// </summary>
			/// <param name="subject">Referent subject item to activate the action</param>
			public override void Execute(ISubject subject)
			{
				// The "Application" target and command strings must match what the host handles;
				// nothing here checks them.
				ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "About");
			}
			
			/// <summary>
			/// Determine if the current action can be applied
			/// </summary>
			/// <param name="subject">an item</param>
			/// <returns>True if the action can be apply to the current subject</returns>
			public override bool CanExecuteOn(ISubject subject)
			{
				// Exact type match: a subclass of ShurikenApplicationItem is rejected, unlike the
				// assignability check in LargeTextAction. A null subject throws.
				if (subject.GetType().Equals(typeof(ShurikenApplicationItem)))
					return true;
				else
					return false;
			}
		}
		
		/// <summary>
		/// Marked default, so Settings is the action used when none is chosen for this item.
		/// </summary>
		[ActionSubjectType(typeof(ShurikenApplicationItem))]
		[DefaultAction]
		[ActionName("Settings")]
		public class ShurikenApplicationSettingAction : BaseAction
		{
			/// <summary>
			/// Execute settings action
			/// </summary>
			/// <param name="subject">Referent subject item to activate the action</param>
			public override void Execute(ISubject subject)
			{
				ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "Settings");
			}
			
			/// <summary>
			/// Determine if the current action can be applied
			/// </summary>
			/// <param name="subject">an item</param>
			/// <returns>True if the action can be apply to the current subject</returns>
			public override bool CanExecuteOn(ISubject subject)
			{
				// Exact type match as in About, so subclasses get no Settings action. A null
				// subject throws.
				if (subject.GetType().Equals(typeof(ShurikenApplicationItem)))
					return true;
				else
					return false;
			}
		}
		
		[ActionName("Exit")]
		[ActionSubjectType(typeof(ShurikenApplicationItem))]
		public class ShurikenApplicationExitAction : BaseAction
		{
			/// <summary>
			/// Execute exit action
			/// </summary>
			/// <param name="subject">Referent subject item to activate the action</param>
			public override void Execute(ISubject subject)
			{
				ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "Exit");
			}
			
			/// <summary>
			/// Determine if the current action can be applied
			/// </summary>
			/// <param name="subject">an item</param>
			/// <returns>True if the action can be apply to the current subject</returns>
			public override bool CanExecuteOn(ISubject subject)
			{
				// Exact type match; subclasses are rejected. A null subject throws.
				if (subject.GetType().Equals(typeof(ShurikenApplicationItem)))
					return true;
				else
					return false;
			}
		}
		
		[ActionName("Reveal")]
		[ActionSubjectType(typeof(ShurikenApplicationItem))]
		public class ShurikenApplicationRevealAction : BaseAction
		{
			/// <summary>
			/// Execute reveal executable action
			/// </summary>
			/// <param name="subject">Referent subject item to activate the action</param>
			public override void Execute(ISubject subject)
			{
				ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "RevealExecutable");
			}
			
			/// <summary>
			/// Determine if the current action can be applied
			/// </summary>
			/// <param name="subject">an item</param>
			/// <returns>True if the action can be apply to the current subject</returns>
			public override bool CanExecuteOn(ISubject subject)
			{
				// Exact type match; subclasses are rejected. A null subject throws.
				if (subject.GetType().Equals(typeof(ShurikenApplicationItem)))
					return true;
				else
					return false;
			}
		}
		
		[ActionName("Open Log File")]
		[ActionSubjectType(typeof(ShurikenApplicationItem))]
		public class ShurikenApplicationOpenLogFileAction : BaseAction
		{
			/// <summary>
			/// Execute open log file action
			/// </summary>
			/// <param name="subject">Referent subject item to activate the action</param>
			public override void Execute(ISubject subject)
			{
				ApplicationServiceHost.DefaultInstance.ExecuteCommand("Application", "OpenLogFile");
			}
			
			/// <summary>
			/// Determine if the current action can be applied
			/// </summary>
			/// <param name="subject">an item</param>
			/// <returns>True if the action can be apply to the current subject</returns>
			public override bool CanExecuteOn(ISubject subject)
			{
				// Exact type match; subclasses are rejected. A null subject throws.
				if (subject.GetType().Equals(typeof(ShurikenApplicationItem)))
					return true;
				else
					return false;
			}
		}
		#endregion
	}
}
