using System;
using Shuriken.Base;

namespace iTunes
{
    /// <summary>
    /// Offered only for application items; this class defines no execution, so the action itself
    /// comes from BaseAction.
    /// </summary>
    [ActionName("Next Song"), ActionSubjectType(typeof(IApplicationItem))]
    public class NextSongAction : BaseAction
    {
        public override bool CanExecuteOn(ISubject subject)
        {
            // Name match is exact and case-sensitive; a null Name throws rather than returning
            // false.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
