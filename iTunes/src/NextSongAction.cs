using System;
using Shuriken.Base;
using iTunesLib;

namespace iTunes
{
    /// <summary>
    /// Offered only for application items; moves iTunes on to the next track.
    /// </summary>
    [ActionName("Next Song"), ActionSubjectType(typeof(IApplicationItem))]
    public class NextSongAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            iTunesApp iTunes = new iTunesAppClass();
            iTunes.NextTrack();
        }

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
