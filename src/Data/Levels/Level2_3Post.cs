/*
 * Plays a short cutscene between Baron and Smartlee, with every step under a single If.True()
 * block. The two creeps are placed and the camera pans while the sandwich transition opens. Once
 * position 42 is reached, five dialog lines alternate between the pair, each step gated by
 * AfterThat. One prop index follows whichever bubble is current and is removed before the music
 * fades, the transition closes and the cinematic ends.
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
    class Level2_3Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                // The scene starts closed so the later TransitionSandwichOpen reveals the creeps
                // after they have been placed.
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                Do.SpawnPlayerCreep("Baron", "Baron", 33);
                Do.AnimateCreep("Baron", "IdleLeft");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 27);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.WalkTo("Smartlee", 32);

                // A MoveTo with a time of 0 snaps the camera to x 40, so the following move to 50
                // pans from there over startLevelTransitionTime.
                Camera.MoveTo(40, 0);

                Camera.MoveTo(50, startLevelTransitionTime);

                Do.WalkTo("Baron", 42);

                Do.TransitionSandwichOpen();

                // The dialog waits here for position 42, which is the target Baron was just sent
                // to.
                If.HasReachedPosition(42);

                // -1 is passed because there is no earlier bubble yet; the returned index is kept
                // for the later bubble calls and the final RemoveProp.
                int speechBubblePropIndex = Do.ShowSpeechBubble("Baron", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

                Do.AnimateCreep("Baron", "RunRight", 1);
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.DialogBox.ShowDialogTop("1", "T_2-3Post_1");

                AfterThat();

                Do.AnimateCreep("Baron", "TalkLeft");

                Do.DialogBox.ShowDialogTop("2", "T_2-3Post_2");

                AfterThat();

                Do.AnimateCreep("Baron", "IdleLeft");
                Do.AnimateCreep("Smartlee", "TalkRight");

                // Passing the current index and storing the result keeps speechBubblePropIndex on
                // the latest bubble, so one RemoveProp at the end is enough.
                speechBubblePropIndex = Do.ShowSpeechBubble("Smartlee", speechBubblePropIndex);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("3", "T_2-3Post_3");

                AfterThat();

                Do.DialogBox.ShowDialogTop("4", "T_2-3Post_4");

                AfterThat();

                Do.AnimateCreep("Baron", "UpsetRight");
                Do.AnimateCreep("Smartlee", "IdleRight");

                // The surprise effect takes and returns the same index as the speech bubbles, so
                // it is the prop the RemoveProp below clears.
                speechBubblePropIndex = Do.PlayCharacterSurprise("Baron", speechBubblePropIndex);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("5", "T_2-3Post_5");

                AfterThat();

                Do.Props.RemoveProp(speechBubblePropIndex);

                Do.Audio.FadeMusicOut(2.0f);
                // The music fade and the closing transition start together, and
                // AfterTime(endLevelTransitionTime) then waits before EndCinematic.
                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
