// Stand-in for the FlatRedBall engine: AudioManager, the sound switches and the song that is playing.
using FlatRedBall.Content;
using Microsoft.Xna.Framework.Media;

namespace FlatRedBall.Audio
{
    /// <summary>
    /// Keeps which song plays. Songs that were really decoded go through MediaPlayer; the silent
    /// placeholders that content loading gives are only recorded.
    /// </summary>
    public static class AudioManager
    {
        static bool mAreSongsEnabled = true;

        /// <summary>Read by the game before it plays a sound effect.</summary>
        public static bool AreSoundEffectsEnabled { get; set; } = true;

        /// <summary>Turning songs off stops the current one; while off, PlaySong plays nothing.</summary>
        public static bool AreSongsEnabled
        {
            get => mAreSongsEnabled;
            set
            {
                mAreSongsEnabled = value;
                if (!value) StopSong();
            }
        }

        /// <summary>The song PlaySong started, until StopSong; null when none plays.</summary>
        public static Song CurrentlyPlayingSong { get; private set; }

        public static Song CurrentSong => CurrentlyPlayingSong;

        /// <summary>
        /// Plays the song unless songs are off or it already plays (forceRestart starts it again).
        /// A null song is ignored. Looping is MediaPlayer.IsRepeating, which the game sets itself.
        /// </summary>
        public static void PlaySong(Song toPlay, bool forceRestart, bool isSongGlobalContent)
        {
            if (toPlay == null || !AreSongsEnabled) return;
            if (ReferenceEquals(toPlay, CurrentlyPlayingSong) && !forceRestart) return;
            StopSong();
            CurrentlyPlayingSong = toPlay;
            if (!ContentLoader.IsPlaceholder(toPlay)) MediaPlayer.Play(toPlay);
        }

        public static void StopSong()
        {
            var song = CurrentlyPlayingSong;
            CurrentlyPlayingSong = null;
            if (song != null && !ContentLoader.IsPlaceholder(song)) MediaPlayer.Stop();
        }

        /// <summary>Stops and disposes the current song unless it has the given name.</summary>
        public static void StopAndDisposeCurrentSongIfNameDiffers(string songName)
        {
            var song = CurrentlyPlayingSong;
            if (song != null && song.Name != songName)
            {
                StopSong();
                song.Dispose();
            }
        }
    }
}
