using Shuriken.Core;
using Shuriken.Core.Store;
using Shuriken.Core.Utils;

namespace Shuriken.Core.Store
{
    /// <summary>
    /// Shell folder item for control panel entries, with delete and reveal actions removed for this
    /// type.
    /// </summary>
    public class ControlPanelItem : Shell32FolderItem
    {
       private int ShellImageStoreIndex = -1;

        public ControlPanelItem()
            : base()
        {

        }

        public ControlPanelItem(Shell32.FolderItem folderItem)
            : base(folderItem)
        {
        }

        public override void RegisterActions()
        {

            // Do not register delete. We do not want to delete control panel items.
            ActionManager.GetDefaultInstance().RemoveAction(this.GetType(),
                new Shell32FolderItemDeleteAction().Name);

            // Do not register reveal!?
            ActionManager.GetDefaultInstance().RemoveAction(this.GetType(),
                new Shell32FolderItemRevealAction().Name);

        }
    }

}
