/*
 * Plays a dialog-only cutscene in which Baron speaks throughout. The first two lines appear over
 * the closed transition, the scene then opens, and the remaining lines follow while the camera
 * pans. All steps sit under one If.True() block and are gated by AfterThat or AfterTime. The
 * cinematic ends with a music fade and the closing transition.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_5Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                // The first two lines play while the sandwich is closed, so the dialog box is
                // raised above the transition entity until the opening has run for 2.75.
                Do.MoveDialogBoxToLayerAboveTransitionEntity();

                Do.SpawnPlayerCreep("Baron", "Baron", 90);
                Do.AnimateCreep("Baron", "TalkLeft");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 100);
                Do.AnimateCreep("Smartlee", "IdleRight");

                int speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                // A time of 0 puts the camera at x 60 at once, before anything is revealed.
                Camera.MoveTo(60, 0);

                Do.DialogBox.ShowDialogTop("1", "T_2-5Post_1");

                AfterThat();

                Do.DialogBox.ShowDialogTop("2", "T_2-5Post_2");

                AfterThat();

                Do.TransitionSandwichOpen();

                AfterTime(2.75f);

                Do.MoveDialogBoxBackToDefaultLayer();

                Do.DialogBox.ShowDialogTop("3", "T_2-5Post_3");

                AfterThat();

                Do.Camera.MoveTo(80, 10);

                // Three text keys play as the single dialog step with id 4; AfterThat waits for
                // all of them before the scene closes.
                string[] text2 = new string[] { "T_2-5Post_4", "T_2-5Post_5", "T_2-5Post_6" };
                Do.DialogBox.ShowDialogTop("4", text2);
                AfterThat();

                Do.Props.RemoveProp(speechBubblePropIndex);
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.Audio.FadeMusicOut(2.0f);
                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
