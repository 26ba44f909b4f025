using System;

namespace Shuriken.Base
{
    ///<summary>
    /// Base interface for each object in the Shuriken system
    ///</summary>
    public interface IObject
    {
        String Name
        {
            get;
        }
        String Description
        {
            get;
        }
        /// <summary>
        /// Settable, but BaseAction ignores sets, so a write may not persist.
        /// </summary>
        String Icon
        {
            get;
            set;
        }
    }

}
