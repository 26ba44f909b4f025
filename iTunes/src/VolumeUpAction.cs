/*
 * Raises the iTunes volume by ten, only for an application item named "iTunes". Each Execute call
 * creates its own iTunesAppClass instance.
 */
using System;
using Shuriken.Base;
using iTunesLib;
namespace iTunes
{
    [ActionName("Volume Up"), ActionSubjectType(typeof(IApplicationItem))]
    public class VolumeUpAction : BaseAction
    {
        public override void Execute(ISubject subject)
        {
            iTunesApp iTunes = new iTunesAppClass();
            // Clamps at 100: a volume of 95 gives Math.Min(100, 105) = 100.
            iTunes.SoundVolume = Math.Min(100, iTunes.SoundVolume + 10);
        }

        public override bool CanExecuteOn(ISubject subject)
        {
            if (subject is IApplicationItem && subject.Name.Equals("iTunes"))
                return true;
            return false;
        }
    }
}
