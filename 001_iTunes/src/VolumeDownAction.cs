using System;
using Shuriken.Base;
namespace iTunes
{
    [ActionName("Volume Down"), ActionSubjectType(typeof(IApplicationItem))]
    public class VolumeDownAction : BaseAction
    {
        public override bool CanExecuteOn(ISubject subject)
        {
            // Exact, case-sensitive comparison; any other spelling or a null Name hides or breaks
            // this action.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
