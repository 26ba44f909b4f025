using System;

namespace Shuriken.Base
{
    ///<summary>
    /// Delegure of action executor
    ///</summary>
    public delegate void ActionExecuteDelegate(ISubject subject);

    ///<summary>
    /// Basic action inteface. Each shuriken action
    /// should inherit this interface, in order to provide execution,
    /// and creation of action.
    ///</summary>
    public interface IAction : IObject
	{
        ///<summary>
        /// Action executor
        ///</summary>
        void Execute(ISubject subject);

        ///<summary>
        /// Action executor status delegate.
        ///</summary>
        bool CanExecuteOn(ISubject subject);

        ///<summary>
        /// Subject (type)  on which can the action be executed
        ///</summary>
		System.Type SubjectType
		{
            // GeneralAction may return null here, while BaseAction throws instead.
            get;
        }

        ///<summary> 
        /// Action will be the default action for the subject type and will autmaticly 
        /// execute when double click performed on desktop item 
        ///</summary>
		bool IsDefault
		{
			get;
		}

        /// <summary>
        /// Implementations differ: GeneralAction keeps the value, BaseAction discards it.
        /// </summary>
        string ActionAttribute
        {
            get;
            set;
        }

        /// <summary>
        /// For BaseAction this reflects AttributedActionAttribute; for GeneralAction it is the
        /// constructor flag.
        /// </summary>
        bool IsAttributed
        {
            get;
        }
	}
}
