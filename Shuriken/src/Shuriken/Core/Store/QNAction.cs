/*
 * Defines the actions offered on Shell32FolderItem subjects. Attributes give each action its
 * subject type and displayed name, and Open also carries DefaultAction. Each Execute forwards to
 * the matching method on the item. Open and Delete override CanExecuteOn to accept only
 * Shell32FolderItem subjects.
 */
using Shell32;
using System.Windows.Forms;

namespace Shuriken.Core.Store
{
    [ActionSubjectType(typeof(Shell32FolderItem))]
    [DefaultAction()]
    [ActionName("Open")]
    public class Shell32FolderItemOpenAction : Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionExecute();
        }


        /// <summary>
        /// A type check only; no other property of the subject is examined.
        /// </summary>
        public override bool CanExecuteOn(Shuriken.Base.ISubject subject)
        {
            return (subject is Shell32FolderItem);
        }
    }

    [ActionName("Reveal")]
    [ActionSubjectType(typeof(Shell32FolderItem))]
    public class Shell32FolderItemRevealAction : Shell32FolderItemBaseAction
    {
        public override void Execute(Shell32FolderItem subject)
        {
            subject.ActionReveal();
        }
    }

    [ActionName("Copy to (Clipboard)")]
    [ActionSubjectType(typeof(Shell32FolderItem))]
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

        public override bool CanExecuteOn(Shuriken.Base.ISubject subject)
        {
            return (subject is Shell32FolderItem);
        }
    }
}
