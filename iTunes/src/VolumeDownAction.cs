/*
 * Lowers the iTunes volume by ten, only for an application item named "iTunes". Each Execute call
 * creates its own iTunesAppClass instance.
 */
using System;
using Shuriken.Base;
using iTunesLib;
namespace iTunes
{
    [ActionName("Volume Down"), ActionSubjectType(typeof(IApplicationItem))]
    public class VolumeDownAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            iTunesApp iTunes = new iTunesAppClass();
            // Clamps at zero: a volume of 6 gives Math.Max(0, -4) = 0.
            iTunes.SoundVolume = Math.Max(0, iTunes.SoundVolume - 10);
        }

        public override bool CanExecuteOn(ISubject subject)
        {
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
