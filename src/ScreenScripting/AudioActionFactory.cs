/*
 * Queues music and sound script actions on whichever of two script engines it was built with. Each
 * public method captures its arguments in a lambda and registers it through the ScriptEngine
 * property, so the audio work happens when the script reaches that action. FadeMusicOut's action
 * stays running after it starts. It tweens MediaPlayer volume from 1 to 0, and its completion test
 * reads a per-fade flag that the tween's Ended handler sets, so the script waits for the fade to
 * finish before it goes on.
 */
using System;
using System.Collections.Generic;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using NewBaron.Actions.LevelActions;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using FlatRedBall.Audio;
using FlatRedBall.Glue.StateInterpolation;


namespace NewBaron.ScreenScripting
{
    class AudioActionFactory
    {
        GameScreenScriptEngine mScriptEngine;

        RoomFillingScriptEngine mRoomFillingScriptEngine;


        /// <summary>
        /// Prefers the game-screen engine, then the room-filling one. Each constructor sets only
        /// one of them, so the constructor used decides which engine is returned. It throws if
        /// neither is set.
        /// </summary>
        private FlatRedBall.Scripting.ScriptEngine ScriptEngine
        {
            get
            {
                if (mScriptEngine != null)
                {
                    return mScriptEngine;
                }
                else if (mRoomFillingScriptEngine != null)
                {
                    return mRoomFillingScriptEngine;
                }
                else
                {
                    throw new Exception("Bad things happend. We are trying to use the AudioActionFactory with a scripting engine that does not support audio scripts.");
                }
            }
        }

        /// <summary>
        /// Hands each fade a distinct key into fadeoutsComplete. It starts at 0 and rises by one on
        /// each FadeMusicOut call.
        /// </summary>
        int FadeOutId;
        /// <summary>
        /// Maps each fade's key to whether its tween has ended. Entries are added as false and
        /// later set to true, and nothing here removes them.
        /// </summary>
        Dictionary<int, bool> fadeoutsComplete = new Dictionary<int, bool>();

        public AudioActionFactory(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }

        public AudioActionFactory(RoomFillingScriptEngine scriptEngine)
        {
            mRoomFillingScriptEngine = scriptEngine;
        }

        public void FadeMusicOut(float timeToTake = 2)
        {
            // The key is copied to a local before the increment so the closures capture this
            // fade's key rather than the field, which later calls change. For example, the first
            // call uses key 0 and leaves FadeOutId at 1.
            int localValue = FadeOutId;
            FadeOutId++;

            fadeoutsComplete.Add(localValue, false);


                Action actionToCall = () =>
                    {
                        // Tweens from 1 to 0 over timeToTake (2 by default) and writes each value
                        // straight into MediaPlayer.Volume.
                        var tweener = new Tweener(1, 0, timeToTake, InterpolationType.Linear, Easing.Out);
                        tweener.PositionChanged = (newValue) => MediaPlayer.Volume = newValue;

                    StateInterpolationPlugin.TweenerManager.Self.Add(tweener);

                    tweener.Start();


                        // The song is stopped and this fade marked complete only when the tween
                        // ends, which lets the IsCompleteFunction below return true.
                        tweener.Ended += () => 
                        {
                            AudioManager.StopSong();
                            fadeoutsComplete[localValue] = true;
                        };

                    };

            var action = ScriptEngine.CreateGeneralAction(actionToCall);

            // Keeps the action unfinished until the Ended handler sets this fade's flag. The
            // ContainsKey check guards the dictionary read.
            action.IsCompleteFunction = () =>
                {
                    if (fadeoutsComplete.ContainsKey(localValue) &&
                        fadeoutsComplete[localValue])
                    {
                        return true;
                    }
                    return false;
                    
                };

        }

        public void PlayDefaultSong()
        {
            string songToPlay =
                GlobalData.LevelDataManager.CurrentLevel.MusicFile;


            // The song is resolved from the current level's music file when PlayDefaultSong is
            // called, not when the action runs.
            Song song = GameScreen.GetSong(songToPlay);


            PlaySong(song);
        }

        public void PlaySong(Song song)
        {
            Action actionToCall = () =>
                    {
                        // Nothing happens when the runtime settings are missing or music is off.
                        // Otherwise the current song stops first, so a null song leaves silence.
                        if (GlobalData.ProfileManager.RuntimeSettings != null && GlobalData.ProfileManager.RuntimeSettings.MusicOn)
                        {
                            FlatRedBall.Audio.AudioManager.StopSong();

                            if (song != null)
                            {
                                FlatRedBall.Audio.AudioManager.PlaySong(song, true, false);

                                // Volume is reset to 1, which undoes the 0 that an earlier
                                // FadeMusicOut leaves behind.
                                MediaPlayer.Volume = 1;
                            }
                        }
                    };

            ScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void PlaySound(SoundEffect sound)
        {
            Action actionToCall = () =>
            {
                // Plays only when runtime settings exist and sound effects are enabled.
                if (GlobalData.ProfileManager.RuntimeSettings != null && GlobalData.ProfileManager.RuntimeSettings.SoundEffectsOn)
                {
                    sound.Play();
                }
            };

            ScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void PlaySound(SoundEffectInstance sound)
        {
            Action actionToCall = () =>
            {
                if (GlobalData.ProfileManager.RuntimeSettings.SoundEffectsOn)
                {
                    sound.Play();
                }
            };

            ScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void StopSong()
        {
            Action actionToCall = () =>
                {
                    FlatRedBall.Audio.AudioManager.StopSong();
                };

            ScriptEngine.CreateGeneralAction(actionToCall);
        }

        public void SetPlayThunder(bool value)
        {
            Action actionToCall = () =>
                {
                    // The current screen is cast when the action runs, so the cast throws if a
                    // GameScreen is not current at that time.
                    GameScreen gameScreen = (GameScreen)FlatRedBall.Screens.ScreenManager.CurrentScreen;
                    gameScreen.SetPlayThunder(value);
                };

            ScriptEngine.CreateGeneralAction(actionToCall);
        }
    }

}
