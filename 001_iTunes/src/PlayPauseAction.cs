using System;
using Shuriken.Base;
namespace iTunes
{
    /// <summary>
    /// Only the availability check is overridden here; running the command is left to BaseAction.
    /// </summary>
    [ActionName("Play/Pause"),ActionSubjectType(typeof(IApplicationItem))]
    public class PlayPauseAction : BaseAction
    {
        public override bool CanExecuteOn(ISubject subject)
        {
            // Both checks must pass: an application item whose Name is exactly "iTunes",
            // case-sensitive.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
