using System.Collections.Generic;

namespace Shuriken.Base
{
    ///<summary>
    /// Base interface for each basic operation concerning searches
    ///</summary>
    public interface IScanner : IObject
    {
        ///<summary>
        /// Gets list of found subjects
        ///</summary>
        List<ISubject> Items
        {
            get;
        }

        /// <summary>
        /// Expected to refresh Items; the contract does not say whether the same list instance is
        /// reused.
        /// </summary>
        void Update();
    }
}
