// Stand-in for iTunes' COM automation object (iTunesLib.iTunesApp), the host program the iTunes
// plug-in drives; iTunes does not exist here. Like the one running iTunes that every
// iTunesAppClass reaches, it keeps one player state (playing or not, track number, volume 0 to
// 100) and reports each change to iTunes.log in the shell stand-in's root folder and to stderr.
using System;
using System.IO;

namespace iTunesLib
{
    public interface iTunesApp
    {
        void PlayPause();
        void NextTrack();
        void PreviousTrack();
        int SoundVolume { get; set; }
    }

    public class iTunesAppClass : iTunesApp
    {
        private static bool s_Playing;
        private static int s_Track = 1;
        private static int s_Volume = 50;

        public static bool Playing
        {
            get { return s_Playing; }
        }

        public static int Track
        {
            get { return s_Track; }
        }

        public void PlayPause()
        {
            s_Playing = !s_Playing;
            Report();
        }

        public void NextTrack()
        {
            s_Track++;
            Report();
        }

        public void PreviousTrack()
        {
            s_Track = Math.Max(1, s_Track - 1);
            Report();
        }

        /// <summary>
        /// Kept between 0 and 100, as the player does.
        /// </summary>
        public int SoundVolume
        {
            get { return s_Volume; }
            set
            {
                s_Volume = Math.Max(0, Math.Min(100, value));
                Report();
            }
        }

        private static void Report()
        {
            string state = string.Format("iTunes: {0}, track {1}, volume {2}", s_Playing ? "playing" : "paused", s_Track, s_Volume);
            Console.Error.WriteLine(state);
            string root = Shell32.ShellClass.Root;
            if (Directory.Exists(root))
            {
                File.AppendAllText(Path.Combine(root, "iTunes.log"), state + Environment.NewLine);
            }
        }
    }
}
