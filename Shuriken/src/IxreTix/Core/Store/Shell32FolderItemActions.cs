/*
 * Declares the actions offered for Shell32FolderItem subjects, each named and bound to that
 * subject type through attributes, with Open marked as the default action. Every Execute forwards
 * to the matching method on the subject.
 */
namespace Shuriken.Core.Store
{
    using Shuriken.Base;
    using Shuriken.Core.Shell;
    using System.Windows.Forms;

    #region Actions

    [ActionName("Open")]
    [ActionSubjectType(typeof(Shell32FolderItem))]
    [DefaultAction()]
    public class Shell32FolderItemOpenAction : Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionExecute();
        }

        /// <summary>
        /// Open and Delete override this check to accept just Shell32FolderItem subjects; Reveal
        /// and Copy keep the base class rule.
        /// </summary>
        public override bool CanExecuteOn(ISubject subject)
        {
            return subject is Shell32FolderItem;
        }
    }

    [ActionName("Reveal")]
    [ActionSubjectType(typeof(Shell32FolderItem))]
    public class Shell32FolderItemRevealAction: Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionReveal();
        }
    }

    [ActionSubjectType(typeof(Shell32FolderItem))]
    [ActionName("Copy to (Clipboard)")]
    public class Shell32FolderItemCopyToAction : Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionCopyTo();
        }
    }

    [ActionSubjectType(typeof(Shell32FolderItem))]
    [ActionName("Delete (Shortcut)")]
    public class Shell32FolderItemDeleteAction : Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionDelete();
        }

        public override bool CanExecuteOn(ISubject subject)
        {
            return subject is Shell32FolderItem;
        }
    }

    #endregion

}
