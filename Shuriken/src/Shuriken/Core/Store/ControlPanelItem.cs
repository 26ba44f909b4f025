/*
 * A shell folder item for control panel entries that narrows the actions offered for its type. It
 * reuses the base class's wrapping of a Shell32 folder item.
 */
using Shuriken.Base;
using Shuriken.Core.Utils;
using Shuriken.Core.Shell;

namespace Shuriken.Core.Store
{
    public class ControlPanelItem : Shell32FolderItem
    {
        #region Public Constructor
        public ControlPanelItem() { }

        public ControlPanelItem(Shell32.FolderItem folderItem)
            : base(folderItem)
        { }
        #endregion
        #region Image store indexes..
        int ShellImageStoreIndex = -1;
        #endregion

        #region IObject Methods
        /// <summary>
        /// Removes the actions that do not apply to a control panel item.
        /// </summary>
        public override void RegisterActions()
        {
            // Each action instance is built only to read its Name. Removal is keyed by this
            // runtime type, so subclasses also lose delete and reveal.
            ActionManager.GetDefaultInstance().RemoveAction(this.GetType(), new Shell32FolderItemDeleteAction().Name);
            ActionManager.GetDefaultInstance().RemoveAction(this.GetType(), new Shell32FolderItemRevealAction().Name);
        }
        #endregion
    }
}
