/*
 * Gives scripts one object for game-screen settings, screen content and the enemy AI switch. The
 * two building start-position setters and SetEnemyFightingAiEnabled queue general actions on the
 * shared engine, so their values apply only when the engine runs them. LoseIfPlayerHasNoBuildings
 * and the PlayerBuildingStartX getter touch the current GameScreen at once. The content region
 * hands out GameScreen's static songs, sound effects and emitter list.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Scripting;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System;

namespace NewBaron.ScreenScripting
{
    class GameScreenActions
	{
        GameScreenScriptEngine mScriptEngine;

        /// <summary>
        /// Write-only and not queued: the setter writes straight to the current GameScreen the
        /// moment a script assigns it.
        /// </summary>
        public bool LoseIfPlayerHasNoBuildings
        {
            set {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                screen.LoseIfPlayerHasNoBuildings = value;
            }
        }

        /// <summary>
        /// Write-only. The assigned value is captured and reaches the screen only when the queued
        /// action runs.
        /// </summary>
        public float EnemyBuildingStartX
        {
            set
            {
                Action action = () =>
                {
                    var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                    screen.EnemyBuildingStartX = value;
                };
                mScriptEngine.CreateGeneralAction(action);
            }
        }

        /// <summary>
        /// The getter reads the screen immediately while the setter is queued. Reading right after
        /// assigning can therefore return the earlier value until the queued action has run.
        /// </summary>
        public float PlayerBuildingStartX
        {
            get
            {
                var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                return screen.PlayerBuildingStartX;
            }
            set
            {
                Action action = () =>
                {
                    var screen = FlatRedBall.Screens.ScreenManager.CurrentScreen as NewBaron.Screens.GameScreen;
                    screen.PlayerBuildingStartX = value;
                };
                mScriptEngine.CreateGeneralAction(action);
            }
        }
        
        #region Screen content

        // The scripts name GameScreen's songs, sounds and emitter through this object (their
        // GameScreen member), so these hand on the screen's static content.
        public Song Baron { get { return Screens.GameScreen.Baron; } }
        public Song Beach1 { get { return Screens.GameScreen.Beach1; } }
        public Song FinalBoss { get { return Screens.GameScreen.FinalBoss; } }
        public Song Happy1 { get { return Screens.GameScreen.Happy1; } }
        public Song Jungle1 { get { return Screens.GameScreen.Jungle1; } }
        public Song Jungle2 { get { return Screens.GameScreen.Jungle2; } }
        public Song LoveLetter { get { return Screens.GameScreen.LoveLetter; } }
        public Song Nora { get { return Screens.GameScreen.Nora; } }
        public Song Nora2 { get { return Screens.GameScreen.Nora2; } }
        public Song Norab { get { return Screens.GameScreen.Norab; } }
        public Song Robaron { get { return Screens.GameScreen.Robaron; } }
        public Song Ship1 { get { return Screens.GameScreen.Ship1; } }
        public Song Smartlee2 { get { return Screens.GameScreen.Smartlee2; } }
        public Song Snow2 { get { return Screens.GameScreen.Snow2; } }
        public Song TitleTheme { get { return Screens.GameScreen.TitleTheme; } }

        public SoundEffect glassbreak { get { return Screens.GameScreen.glassbreak; } }
        public SoundEffect grow1 { get { return Screens.GameScreen.grow1; } }
        public SoundEffect haha1 { get { return Screens.GameScreen.haha1; } }
        public SoundEffect Hit { get { return Screens.GameScreen.Hit; } }
        public SoundEffect large_explode { get { return Screens.GameScreen.large_explode; } }
        public SoundEffect med_explode { get { return Screens.GameScreen.med_explode; } }
        public SoundEffect noooo { get { return Screens.GameScreen.noooo; } }
        public SoundEffect rustling { get { return Screens.GameScreen.rustling; } }
        public SoundEffect ShipCrashPlaceHolder { get { return Screens.GameScreen.ShipCrashPlaceHolder; } }
        public SoundEffect shot_ability { get { return Screens.GameScreen.shot_ability; } }
        public SoundEffect thunder_2 { get { return Screens.GameScreen.thunder_2; } }
        public SoundEffect waterSplash { get { return Screens.GameScreen.waterSplash; } }

        public EmitterList SmokePuffEmitter { get { return Screens.GameScreen.SmokePuffEmitter; } }

        #endregion

        /// <summary>
        /// Sets PerformEnemyAi on GlobalData.LevelDataManager rather than on the screen, when the
        /// queued action runs.
        /// </summary>
        public void SetEnemyFightingAiEnabled(bool isEnabled)
        {
            Action action = () => { GlobalData.LevelDataManager.PerformEnemyAi = isEnabled; };
            mScriptEngine.CreateGeneralAction(action);
        }

        /// <summary>
        /// Takes the engine that receives the queued actions for the two position setters and the
        /// AI switch.
        /// </summary>
        public GameScreenActions(GameScreenScriptEngine scriptEngine)
        {
            mScriptEngine = scriptEngine;
        }
    }
}
