/*
 * Presents a Shell32 folder item as a searchable subject held in a store. It carries the search
 * rank and hit mask, an icon key that falls back to the default subject image, and the shell
 * operations called by the registered actions: launch, copy path to the clipboard, reveal in
 * Explorer and delete. Actions are kept per runtime type in the default ActionManager.
 * RegisterActions files the four standard actions, RegisterParentActions copies the base type's
 * list, and GetListOfActions and ExecuteDefaultAction read that list back. Description and removal
 * both need Store to be set.
 */
using System;
using System.Collections.Generic;

using System.Diagnostics;
using Shell32;
using Shuriken.Base;

using Shuriken.Core.Utils;
using Shuriken.Core.Ranking;
using System.IO;
using System.Windows.Forms;

namespace Shuriken.Core.Store
{
    public class Shell32FolderItem : ISubject,
                                      IStoreItem
    {
        protected Shell32.FolderItem m_folderItem;

        protected string m_ImageIndex = IMAGE_NOT_LOADED;
        protected static string IMAGE_NOT_LOADED = string.Empty;
        protected static string DEFAULT_IMAGE = string.Empty;

        private double m_Rank;
        private MutableIndexSet m_HitMask;
        private IStore m_Store;

        /// <summary>
        /// Runs once before first use of the type and sets the fallback icon key that Icon returns.
        /// </summary>
        static Shell32FolderItem()
        {
            DEFAULT_IMAGE = ImageStore.GetDefaultSubjectImage();
        }

        public Shell32FolderItem()
        {
            // With no folder item, reading Name throws, and the actions that check for null do
            // nothing.
            m_folderItem = null;
        }

        public Shell32FolderItem(FolderItem folderItem)
        {
            if (folderItem == null)
                throw new Exception("Folder Item passed to constructor is null!");

            m_folderItem = folderItem;
        }

        public Shell32FolderItem(Shell32FolderItem item)
        {
            Trace.Assert(item != null, "Container constructor called with null parameter!");

            //dereference and make this point to the same thing as what item is pointing to.
            m_folderItem = item.m_folderItem;
            // Shares the same COM folder item and icon key; rank, hit mask and store are not
            // copied and start at their defaults.
            m_ImageIndex = item.m_ImageIndex;
        }

        #region ISubject Members

        public virtual string Name
        {
            get { return m_folderItem.Name; }
        }

        public string Description
        {
            // Store must be set. Example: store name Documents and item name report.txt give
            // Documents\report.txt.
            get { return Store.StoreName + "\\" + Name; }
        }

        public bool IsImageLoaded()
        {
            return m_ImageIndex != IMAGE_NOT_LOADED;
        }

        public string Icon
        {
            get
            {
                //default is special image
                if (!IsImageLoaded())
                {
                    // Stores the fallback, so later reads return it directly.
                    m_ImageIndex = DEFAULT_IMAGE;
                }
                return m_ImageIndex;
            }

            set
            {
                m_ImageIndex = value;
            }
        }

        internal FolderItem FolderItem
        {
            get
            {
                return m_folderItem;
            }
        }

        // Action

        public virtual void ActionExecute()
        {
            if (FolderItem != null)
            {
                ShellUtils.LaunchFolderItem(FolderItem);
            }
        }

        public virtual void ActionCopyTo()
        {
            // Clipboard.SetText throws ArgumentNullException for a null or empty string and needs
            // an STA thread.
            string folderPath = ShellUtils.GetFolderItemPath(FolderItem);
            Clipboard.SetText(folderPath);
        }

        public virtual void ActionReveal()
        {
            if (FolderItem != null)
            {
                string path = FolderItem.Path;
                if (FolderItem.IsLink)
                {
                    // Internet and ClickOnce shortcuts are selected as the shortcut file itself.
                    // EndsWith is case-sensitive here, so other casings take the next branch.
                    if (path.EndsWith(".url") || path.EndsWith(".appref-ms"))
                    {
                        // /n opens a new Explorer window and /select highlights the quoted path
                        // inside its folder.
                        System.Diagnostics.Process.Start("explorer.exe", "/n,/select,\"" + path + "\"");                    
                    }
                    else
                    {
                        // Other links select the path that ShellUtils resolves for the item.
                        path = ShellUtils.GetFolderItemPath(FolderItem);
                        System.Diagnostics.Process.Start("explorer.exe", "/n,/select,\"" + path + "\"");
                    }
                }
                else
                {
                    // File.Exists is false for directories and for missing paths, so only existing
                    // files are revealed.
                    if (!String.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        System.Diagnostics.Process.Start("explorer.exe", "/n,/select,\"" + path + "\"");
                    }
                }
            }
        }

        public virtual void ActionDelete()
        {
            if (FolderItem != null)
            {
                string path = FolderItem.Path;
                // Directories fail File.Exists and are never deleted here. File.Delete bypasses
                // the Recycle Bin, and if it throws, the item stays in the store.
                if (File.Exists(path))
                {
                    File.Delete(path);
                    RemoveItemFromStore();
                }
            }
        }

        public List<IAction> GetListOfActions()
        {
            List<IAction> actions = new List<IAction>();
            ActionManager.GetDefaultInstance().GetListOfActions(GetType(),
                                                                actions);
            return actions;
        }

        public void ExecuteDefaultAction()
        {
            // The lookup uses the runtime type, so a subclass gets its own default action, which
            // is then executed with this item as subject.
            IAction action = ActionManager.GetDefaultInstance().GetDefaultAction(this.GetType());
            action.Execute(this);
        }

        public IStore Store
        {
            get
            {
                return m_Store;
            }

            set
            {
                m_Store = value;
            }
        }

        public void RemoveItemFromStore()
        {
            Trace.Assert(Store != null, "Store cannot be null!");
            Store.RemoveItem(this);
            Store = null;
        }

        #endregion

        public virtual void RegisterParentActions()
        {
            List<IAction> actions = new List<IAction>();
            Type thistype = this.GetType();
            Type parentType = thistype.BaseType;
            // Direct subclasses of object have no parent actions to copy; a subclass such as
            // UrlItem copies Shell32FolderItem's list.
            if ( parentType == typeof(object) )//parent type of most classes
            {
               //parent type is of root type. Dont do anything.
            }
            else//not root type
            {
                ActionManager.GetDefaultInstance().GetListOfActions(parentType,
                                                 actions);
                Debug.Assert(actions.Count != 0, "No Action was returned for parent type!");

                ActionManager.GetDefaultInstance().RegisterActions(thistype, 
                                                                   actions);
            }
        }

        public virtual void RegisterActions()
        {
            Shell32FolderItemCopyToAction copyToAction = new Shell32FolderItemCopyToAction();
            Shell32FolderItemOpenAction openAction = new Shell32FolderItemOpenAction();
            Shell32FolderItemRevealAction revealAction = new Shell32FolderItemRevealAction();
            Shell32FolderItemDeleteAction deleteAction = new Shell32FolderItemDeleteAction();
            
            // Each action registers under its own ActionSubjectType attribute, which is not
            // necessarily this item's type.
            openAction.RegisterAction();
            copyToAction.RegisterAction();
            revealAction.RegisterAction();
            deleteAction.RegisterAction();
        }

        #region ISearchable Members

        public double Rank
        {
            get
            {
                return m_Rank;
            }

            set
            {
                m_Rank = value;
            }
        }

        public MutableIndexSet HitMask
        {
            get
            {
                return m_HitMask;
            }

            set
            {
                m_HitMask = value;
            }
        }

        #endregion
    }
    
}
