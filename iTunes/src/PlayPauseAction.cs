/*
 * Offers a Play/Pause action for the iTunes application item. Each Execute call creates a fresh
 * iTunesAppClass instance and asks it to switch playback.
 */
using System;
using Shuriken.Base;
using iTunesLib;
namespace iTunes
{
    /// <summary>
    /// Toggles iTunes between playing and paused.
    /// </summary>
    [ActionName("Play/Pause"),ActionSubjectType(typeof(IApplicationItem))]
    public class PlayPauseAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            iTunesApp iTunes = new iTunesAppClass();
            iTunes.PlayPause();
        }

        public override bool CanExecuteOn(ISubject subject)
        {
            // The name match is case-sensitive, so an item named "itunes" is rejected.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
