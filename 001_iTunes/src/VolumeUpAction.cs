using System;
using Shuriken.Base;
namespace iTunes
{
    [ActionName("Volume Up"), ActionSubjectType(typeof(IApplicationItem))]
    public class VolumeUpAction : BaseAction
    {
        public override bool CanExecuteOn(ISubject subject)
        {
            // The && short-circuits, so Name is read only for application items; null Name still
            // throws.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
