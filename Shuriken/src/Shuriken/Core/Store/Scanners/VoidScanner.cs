/*
 * Supplies a scanner whose Update does nothing, so its Items list holds only what callers add to
 * it.
 */
using System.Collections.Generic;

using Shuriken.Base;

namespace Shuriken.Core.Store.Scanners
{
    /// <summary>
    /// Scanner that finds nothing: the store it feeds is filled by StoreManager.AddSubject.
    /// </summary>
    public class VoidScanner : IScanner
    {
        /// <summary>
        /// Items returns this same instance on every call and nothing here clears it, so entries
        /// added through Items stay.
        /// </summary>
        private List<ISubject> m_Items = new List<ISubject>();

        #region IScanner Members

        public List<ISubject> Items
        {
            get { return m_Items; }
        }

        /// <summary>
        /// Nothing is cleared or rescanned, so Items keeps its contents across updates.
        /// </summary>
        public void Update()
        {
        }

        #endregion

        #region IObject Members

        public string Name
        {
            get { return "Void"; }
        }

        public string Description
        {
            get { return "Scanner that finds no items."; }
        }

        public string Icon
        {
            get { return string.Empty; }
            // Assignments are ignored, and Icon always reads as an empty string.
            set { }
        }

        #endregion
    }
}
