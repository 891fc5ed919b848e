/*
 * Plays a cutscene that opens with two of Baron's lines shown over the closed transition, then
 * opens the scene for his remaining lines while Smartlee walks to 110. All steps sit in one
 * If.True() block and are gated by AfterThat or AfterTime. The cinematic ends with a music fade
 * and the closing transition. Steps after EndCinematic then wait for position 110 and have
 * Smartlee pace between 110 and 100 using named delays.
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
    class Level2_4Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                // The first two lines play while the sandwich is still closed, so the dialog box
                // is lifted above the transition entity and only returned to its default layer
                // once the opening has started.
                Do.MoveDialogBoxToLayerAboveTransitionEntity();

                Do.SpawnPlayerCreep("Baron", "Baron", 90);
                Do.AnimateCreep("Baron", "TalkLeft");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 100);
                Do.AnimateCreep("Smartlee", "IdleLeft");

                int speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                // A time of 0 places the camera on x 90 at once, where Baron stands.
                Camera.MoveTo(90, 0);

                Do.DialogBox.ShowDialogTop("1", "T_2-4Post_1");

                AfterThat();

                Do.DialogBox.ShowDialogTop("2", "T_2-4Post_2");
                AfterThat();

                Do.TransitionSandwichOpen();

                Do.MoveDialogBoxBackToDefaultLayer();

                AfterTime(startLevelTransitionTime);

                Do.WalkTo("Smartlee", 110);

                // Three text keys share dialog id 3, so the following step uses id 4 for key 6.
                string[] text34_26 = { "T_2-4Post_3", "T_2-4Post_4", "T_2-4Post_5" };
                Do.DialogBox.ShowDialogTop("3", text34_26);

                AfterThat();

                Do.Audio.PlaySound(GlobalContent.DingInstance);

                Do.DialogBox.ShowDialogTop("4", "T_2-4Post_6");

                AfterThat();

                Do.Audio.FadeMusicOut(2.0f);
                Do.Props.RemoveProp(speechBubblePropIndex);
                Do.AnimateCreep("Baron", "IdleRight");

                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
                
                // Once 110 is reached, Smartlee turns right and then walks back and forth between
                // 110 and 100, turning at each end.
                If.HasReachedPosition(110);

                Do.AnimateCreep("Smartlee", "IdleRight");

                // Each delay has its own name, and the DelayExpired call right after it checks for
                // that same name, so each leg of the pacing waits on its own delay.
                Do.Time.Delay("pace1", 2);
                If.Time.DelayExpired("pace1");
                Do.WalkTo("Smartlee", 100);

                Do.Time.Delay("pace2", 4);
                If.Time.DelayExpired("pace2");
                Do.AnimateCreep("Smartlee", "IdleLeft");

                Do.Time.Delay("pace3", 2);
                If.Time.DelayExpired("pace3");
                Do.WalkTo("Smartlee", 110);

                Do.Time.Delay("pace4", 4);
                If.Time.DelayExpired("pace4");
                Do.AnimateCreep("Smartlee", "IdleRight");
            }
        }
    }
}
