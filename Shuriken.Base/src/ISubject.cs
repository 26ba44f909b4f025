namespace Shuriken.Base
{
    using System.Collections.Generic;

    /// <summary>
    /// Searchable item; its actions come from GetListOfActions.
    /// </summary>
    public interface ISubject : IObject
    {
        /// <summary>
        /// This method is used for getting list of features exposed by this 
        /// subject instance
        /// </summary>
        List<IAction> GetListOfActions();
    }
}
