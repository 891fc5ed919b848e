/*
 * Plays a walk-and-talk cutscene in which Baron stops at x 0, 10 and 20 to say a line at each
 * stop. Smartlee is spawned with SpawnEnemyCreep and sent to 50. After a pause of
 * endLevelTransitionTime, Smartlee answers with an exclamation and the camera glances ahead to 64
 * before both walk off to 100. Everything sits under one If.True() block, with HasReachedPosition,
 * fixed AfterTime waits and AfterThat gating the steps, and the scene closes with a music fade,
 * the closing transition and EndCinematic.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Entities.GeneralGui;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_4PreBugged : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            // Baron's three stops, each used as a WalkTo target and again in the matching
            // HasReachedPosition check.
            const float startingBaronPosX = 0;
            const float baronFirstStopX = 10;
            const float baronSecondStopX = 20;
 
            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                Do.SpawnPlayerCreep("Baron", "Baron", -10);
                Do.AnimateCreep("Baron", "IdleRight");

                Do.SpawnEnemyCreep("Smartlee", "Smartlee", -15);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Camera.MoveTo(0, 0);

                // The camera snaps to x 0, then moves to 33 with a duration of 12 while the creeps
                // walk in.
                Camera.MoveTo(33, 12);

                Do.TransitionSandwichOpen();

                Do.WalkTo("Smartlee", 50);
                Do.WalkTo("Baron", startingBaronPosX);

                If.HasReachedPosition(startingBaronPosX);

                int speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

                Do.AnimateCreep("Baron", "IdleRight");
                // Persistent dialog stays up for the AfterTime that follows and is then closed
                // with DismissCurrentDialog instead of waiting on AfterThat.
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_1");

                AfterTime(2f);

                Do.DialogBox.DismissCurrentDialog();
                // Each bubble is removed before Baron walks on, and the next stop creates a new
                // one from -1.
                Do.Props.RemoveProp(speechBubblePropIndex);

                Do.WalkTo("Baron", baronFirstStopX);

                If.HasReachedPosition(baronFirstStopX);

                Do.AnimateCreep("Baron", "RunRight", 1);

                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_2");

                AfterTime(2f);

                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(speechBubblePropIndex);

                Do.WalkTo("Baron", baronSecondStopX);

                If.HasReachedPosition(baronSecondStopX);

                Do.AnimateCreep("Baron", "RunRight", 1);
                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_3");

                AfterTime(1f);

                Do.DialogBox.DismissCurrentDialog();
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.Props.RemoveProp(speechBubblePropIndex);

                // The pause between Baron's last line and Smartlee's reply reuses
                // endLevelTransitionTime as its length.
                AfterTime(endLevelTransitionTime);

                Do.AnimateCreep("Smartlee", "TalkRight");

                // The exclamation reuses speechBubblePropIndex, which is free after the removal
                // above, and is itself removed once dialog 4 is dismissed.
                speechBubblePropIndex = Do.ShowExclamationBubble("Smartlee", -1);

                Do.Audio.PlaySound(GlobalContent.DingInstance);

                Do.DialogBox.ShowDialogTop("4", "T_2-4Pre_4");

                AfterThat();

                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.Props.RemoveProp(speechBubblePropIndex);

                // The camera pans to 64 over 1, holds for 0.5, then comes back to 31 over 0.5,
                // with AfterThat waiting on each move.
                Do.Camera.MoveTo(64, 1f);

                AfterThat();

                AfterTime(0.5f);

                Do.Camera.MoveTo(31, 0.5f);

                AfterThat();

                Do.AnimateCreep("Smartlee", "IdleLeft");

                AfterTime(1.5f);

                // Both creeps head for 100 while the camera drifts to 60 over 15; after 2 the
                // music fades and the transition closes.
                Do.WalkTo("Baron", 100);
                Do.WalkTo("Smartlee", 100);

                Do.Camera.MoveTo(60, 15);

                AfterTime(2.0f);
                Do.Audio.FadeMusicOut(2.0f);
                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
