/*
 * Plays a cutscene in which Smartlee says two timed persistent lines as both creeps walk right.
 * Baron answers once he reaches 95, and then both leave toward 150. All steps sit under one
 * If.True() block. The walks run alongside the dialog, and HasReachedPosition holds Baron's reply
 * until his walk is done. The scene ends with a music fade, the closing transition and
 * EndCinematic.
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
    class Level2_6Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                Do.SpawnPlayerCreep("Baron", "Baron", 50);
                Do.AnimateCreep("Baron", "IdleLeft");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 40);
                Do.AnimateCreep("Smartlee", "IdleRight");

                // The walks start before the dialog and keep going during it: Baron goes from 50
                // to 95 and Smartlee from 40 to 85, keeping the same 10-unit gap.
                Do.WalkTo("Baron", 95);
                Do.WalkTo("Smartlee", 85);

                // The camera snaps to 50, then pans to 83 over 9, roughly following the walkers.
                Camera.MoveTo(50, 0);
                Camera.MoveTo(83, 9);

                Do.TransitionSandwichOpen();

                AfterTime(startLevelTransitionTime);

                int speechBubblePropIndex = Do.ShowSpeechBubble("Smartlee", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                // Persistent lines are not gated by AfterThat; each one stays up for a fixed time,
                // 2 for the first and 3.5 for the second, before DismissCurrentDialog closes it.
                Do.DialogBox.ShowPersistentDialogTop("T_2-6Post_1");

                AfterTime(2f);

                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(speechBubblePropIndex);

                AfterTime(1.5f);

                speechBubblePropIndex = Do.ShowSpeechBubble("Smartlee", -1);

                Do.DialogBox.ShowPersistentDialogTop("T_2-6Post_2");

                AfterTime(3.5f);

                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(speechBubblePropIndex);

                // Holds Baron's reply until position 95, his walk target, is reached; if he got
                // there during Smartlee's lines, the reply can follow right away.
                If.HasReachedPosition(95);

                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);
                Do.AnimateCreep("Baron", "TalkLeft");
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.DialogBox.ShowDialogTop("3", "T_2-6Post_3");

                AfterThat();

                Do.Props.RemoveProp(speechBubblePropIndex);
                // Baron leaves first and Smartlee follows 1.5 later; one more second passes before
                // the fade and closing transition begin.
                Do.WalkTo("Baron", 150);

                AfterTime(1.5f);

                Do.WalkTo("Smartlee", 150);

                AfterTime(1.0f);

                Do.Audio.FadeMusicOut(2.0f);
                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
