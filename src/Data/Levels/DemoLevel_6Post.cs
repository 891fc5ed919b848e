/*
 * Plays a short closing cutscene in which Baron, alone on the beach, speaks a four-key dialog and
 * then an emphasized final line. After that the sandwich closes, the music fades, a website opens
 * and the cinematic ends. Steps are chained with AfterThat, and each one waits for the one before
 * it.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Data.Levels
{
    class DemoLevel_6Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.Audio.PlaySong(GameScreen.Beach1);

            Do.Camera.MoveTo(20, 0);

            Do.SetSandwichClosed();
            // Baron spawns at x 8 while the camera sits at x 20, and he faces right.
            Do.SpawnPlayerCreep("Baron", "Baron", new float?(8));

            Do.AnimateCreep("Baron", "IdleRight");
            Do.TransitionSandwichOpen();
                        AfterThat();
            Do.AnimateCreep("Baron", "TalkRight");
            var ShowProp0 = Do.Props.ShowProp( "SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("1", "T_EndDemo_0", "T_EndDemo_1", "T_EndDemo_2", "T_EndDemo_3");
            AfterThat();
            Do.AnimateCreep("Baron", "CelebrateRight");
            // Nothing resets Emphasize before the scene ends, so the final line and any later
            // dialog in this script use it.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("2", "T_EndDemo_4");
            AfterThat();
            Do.AnimateCreep("Baron", "IdleRight");
            Do.Props.RemoveProp(ShowProp0);

            Do.TransitionSandwichClose();
            Do.Audio.FadeMusicOut(1);
            // The 2 s delay covers the 1 s fade, so the website call and EndCinematic happen after
            // the music has stopped.
            Do.Time.Delay("b", 2);
            
            AfterThat();
            Do.GoToWebsite("http://www.game-site.example");
            Do.EndCinematic();
        }
    }
}
