/*
 * Plays a walk-and-talk cutscene in which Baron stops at x 0, 10 and 20 to say a line at each
 * stop, while Smartlee goes on to 30. Smartlee then answers with an exclamation, and the camera
 * glances ahead to 45 before both walk off to 100. Everything sits under one If.True() block.
 * Stops are gated by HasReachedPosition, persistent lines by fixed AfterTime waits, and regular
 * dialog and camera moves by AfterThat. The scene closes with a music fade, the closing transition
 * and EndCinematic.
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
    class Level2_4Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            // Baron's three stops. Each value is used both as a WalkTo target and in the matching
            // HasReachedPosition check, so changing one here changes both together.
            const float startingBaronPosX = 0;
            const float baronFirstStopX = 10;
            const float baronSecondStopX = 20;
 
            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                Do.SpawnPlayerCreep("Baron", "Baron", -10);
                Do.AnimateCreep("Baron", "IdleRight");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", -15);
                Do.AnimateCreep("Smartlee", "IdleRight");

                // The camera snaps to x 0, then moves to 28 with a duration of 12 while the creeps
                // walk in.
                Camera.MoveTo(0, 0);

                Camera.MoveTo(28, 12);

                Do.TransitionSandwichOpen();

                Do.WalkTo("Smartlee", 30);
                Do.WalkTo("Baron", startingBaronPosX);

                // The creep arguments tie this check to Baron rather than to Smartlee, who also
                // passes x 0 on her way to 30.
                If.HasReachedPosition(startingBaronPosX, "Baron", "Baron");

                int speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

                Do.AnimateCreep("Baron", "RunRight", 1);
                // Persistent dialog is not waited on with AfterThat. It stays up for the fixed
                // AfterTime below and is then closed with DismissCurrentDialog.
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_1");

                AfterTime(2f);

                Do.DialogBox.DismissCurrentDialog();
                // The bubble is removed before Baron moves on, so the next stop creates a fresh
                // one from -1 instead of reusing this index.
                Do.Props.RemoveProp(speechBubblePropIndex);

                Do.WalkTo("Baron", baronFirstStopX);

                If.HasReachedPosition(baronFirstStopX, "Baron", "Baron");

                Do.AnimateCreep("Baron", "RunRight", 1);

                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_2");

                AfterTime(2f);

                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(speechBubblePropIndex);

                Do.WalkTo("Baron", baronSecondStopX);

                If.HasReachedPosition(baronSecondStopX, "Baron", "Baron");

                Do.AnimateCreep("Baron", "RunRight", 1);
                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowPersistentDialogTop("T_2-4Pre_3");

                AfterTime(1f);

                Do.DialogBox.DismissCurrentDialog();
                // After his third line Baron turns left toward Smartlee, and one more second
                // passes before she answers.
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.Props.RemoveProp(speechBubblePropIndex);

                AfterTime(1f);

                Do.AnimateCreep("Smartlee", "TalkRight");

                // The exclamation reuses speechBubblePropIndex, which is free again after the
                // removal above.
                speechBubblePropIndex = Do.ShowExclamationBubble("Smartlee", -1);

                Do.Audio.PlaySound(GlobalContent.DingInstance);

                Do.DialogBox.ShowDialogTop("4", "T_2-4Pre_4");

                AfterThat();

                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.Props.RemoveProp(speechBubblePropIndex);

                // The camera pans to 45 over 1, holds for 0.5, then returns to 28 over 0.5. The
                // AfterThat after each move holds the next step until that move is done.
                Do.Camera.MoveTo(45, 1f);

                AfterThat();

                AfterTime(0.5f);

                Do.Camera.MoveTo(28, 0.5f);

                AfterThat();

                Do.AnimateCreep("Smartlee", "IdleLeft");

                AfterTime(1.5f);

                // Both creeps walk to 100 together while the camera follows to 60 over 15; after 2
                // the music fades and the transition closes.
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
