/*
 * Offers a "Previous Song" action, valid only for the application item named exactly "iTunes",
 * that tells iTunes to step back one track.
 */
using System;
using Shuriken.Base;
using iTunesLib;
namespace iTunes
{
    [ActionName("Previous Song"), ActionSubjectType(typeof(IApplicationItem))]
    public class PreviousSongAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            // A fresh iTunes object is made on each run, so the action holds no state between
            // calls.
            iTunesApp iTunes = new iTunesAppClass();
            iTunes.PreviousTrack();
        }

        public override bool CanExecuteOn(ISubject subject)
        {
            // Exact, case-sensitive name match; subject.Name being null would throw
            // NullReferenceException here.
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
