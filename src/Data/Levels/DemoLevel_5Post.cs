/*
 * Plays a post-level cutscene as a chain of steps. Each AfterThat() opens a new step that waits
 * for the step before it, so Initialize only queues the scene and then returns. Baron and Nora
 * talk, the music fades, Smartlee walks in and trades lines with Baron, Nora cuts in, and the
 * sandwich transition closes before EndCinematic. Speech bubbles are tracked through the single
 * ShowProp0 variable, so each RemoveProp has to be queued before the next ShowProp assigns a new
 * handle to it.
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
    class DemoLevel_5Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            // If #0
            If.True();

            Do.Audio.PlaySong(GameScreen.Beach1);

            // A camera at x 20 frames the two spawns, Baron at x 5 and Nora at x 14; closing the
            // sandwich first and then opening it reveals them already placed and facing each
            // other.
            Do.Camera.MoveTo(20, 0);

            Do.SetSandwichClosed();
            Do.SpawnPlayerCreep("Baron", "Baron", new float?(5));
            Do.SpawnPlayerCreep("Nora", "Nora", new float?(14));

            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Nora", "IdleLeft");
            Do.TransitionSandwichOpen();

            AfterThat();
            Do.AnimateCreep("Nora", "TalkLeft");
            // The returned handle is kept so that the next step's RemoveProp clears this exact
            // bubble; the last argument is the creep name given in SpawnPlayerCreep.
            var ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Nora");
            // The first argument is the dialog id, and the second is a localization key rather
            // than the text that is shown.
            Do.DialogBox.ShowDialogTop("1", "T_DemoLevel4_1");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "TalkRight");
            Do.AnimateCreep("Nora", "IdleLeft");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("2", "T_DemoLevel4_2");

            AfterThat();
            // A 0.5 s fade followed by a 0.6 s delay lets the fade finish before the next step
            // starts the Smartlee song.
            Do.Audio.FadeMusicOut(0.5f);
            Do.Time.Delay("wait1", 0.6f);

            AfterThat();
            Do.Audio.PlaySong(GameScreen.Smartlee2);

            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "IdleRight");
            // The camera pans left to x -5, the spot that Smartlee walks to after spawning further
            // left at x -15.
            Do.Camera.MoveTo(-5, 2);
            Do.SpawnEnemyCreep("Smartlee", "Smartlee", new float?(-15));
            Do.WalkTo("Smartlee", -5);

            AfterThat();
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "TalkRight");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.DialogBox.ShowDialogTop("3", "T_DemoLevel4_3");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("4", "T_DemoLevel4_4");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "TalkRight");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.DialogBox.ShowDialogTop("5", "T_DemoLevel4_5");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.Camera.MoveTo(5, 0.5f);

            AfterThat();
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Nora", "TalkLeft");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Nora");
            // The text color stays set across dialogs, so it is set back to Normal before
            // Smartlee's next line.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("6", "T_DemoLevel4_6");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "TalkRight");
            Do.AnimateCreep("Nora", "IdleLeft");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("7", "T_DemoLevel4_7");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");
            ShowProp0 = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            // Both localization keys are passed to the one dialog with id 8.
            Do.DialogBox.ShowDialogTop("8", "T_DemoLevel4_8", "T_DemoLevel4_9");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);
            Do.AnimateCreep("Baron", "CelebrateLeft");
            // Emphasize is not reset after this, so it stays on for the closing line.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("9", "T_DemoLevel4_10");

            AfterThat();
            Do.Props.RemoveProp(ShowProp0);


            // The closing sandwich, the fade and the delay share one step; the 2 s delay outlasts
            // the 1 s fade, so the music is silent before EndCinematic runs.
            Do.TransitionSandwichClose();

            Do.Audio.FadeMusicOut(1);
            Do.Time.Delay("b", 2);

            AfterThat();
            Do.EndCinematic();
        }
    }
}
