/*
 * Plays a scripted scene as one linear chain: three characters are placed, the view opens, and
 * then a run of dialogs follows, with animations, speech bubbles, music and sounds changing
 * between them. AfterThat and AfterTime split the chain into steps, so the order of calls here is
 * the order in which the scene unfolds. A single speechBubble variable is carried through the
 * whole chain: each Show call is handed the current bubble and returns the one to track next. The
 * scene ends by closing the view and ending the cinematic.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;
using PropsActions = NewBaron.ScreenScripting.PropsActionFactory;

namespace NewBaron.Data.Levels
{
    class Level1_4Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            // The cinematic hangs off If.True(), so it is not tied to any in-game event.
            If.True();

            #region Cinematic
            {
                // The view is closed first, so the creeps can be placed and the camera moved
                // before TransitionSandwichOpen reveals the scene.
                Do.SetSandwichClosed();
                // Norab is spawned with SpawnPlayerCreep here, at x 108, to the right of Baron at
                // 80 and Smartlee at 73.
                Do.SpawnPlayerCreep("Baron", "Baron", startX: 80);
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", startX: 73);
                Do.SpawnPlayerCreep("Norab", "Norab", startX: 108);
                Do.AnimateCreep("Norab", "IdleLeft");
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.Camera.MoveTo(80, 0);
            }
            Do.TransitionSandwichOpen();
            // Waits startLevelTransitionTime so the first dialog does not begin while the view is
            // still opening.
            AfterTime(startLevelTransitionTime);

            // The returned prop handle is kept in speechBubble so that later steps can remove or
            // replace this bubble.
            var speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Specific.Baron);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.DialogBox.ShowDialogTop("1", new string[] { "T_1-4Post_1" });
            AfterThat();

            // The music fades over 1.5 while Norab walks from 108 to 99, and the Norab song starts
            // in the step after.
            Do.Audio.FadeMusicOut(1.5f);
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            Do.WalkTo("Norab", 99);
            AfterThat();

            Do.Audio.PlaySong(GameScreen.Norab);

            // Passing the current bubble in and storing the result back keeps exactly one bubble
            // handle in the variable for the next removal or swap.
            speechBubble = Do.ShowSpeechBubble("Norab", speechBubble);
            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);
            Do.AnimateCreep("Smartlee", CreepAnimations.RunRight, 2);
            Do.DialogBox.ShowDialogTop("2", new string[] { "T_1-4Post_2" });
            AfterThat();

            Do.AnimateCreep("Norab", CreepAnimations.IdleLeft);
            speechBubble = Do.PlayCharacterSurprise("Baron", speechBubble);
            Do.AnimateCreep("Baron", CreepAnimations.RunRight, 1);
            Do.AnimateCreep("Smartlee", CreepAnimations.RunRight, 2);
            // A fixed wait of 1, not AfterThat, lets the run animations play before Norab speaks
            // again.
            AfterTime(1);

            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);
            Do.AnimateCreep("Baron", CreepAnimations.IdleRight);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);
            speechBubble = Do.ShowSpeechBubble("Norab", speechBubble);
            Do.DialogBox.ShowDialogTop("3", new string[] { "T_1-4Post_2.5" });
            AfterThat();

            speechBubble = Do.ShowExclamationBubble("Baron", speechBubble);
            // The text colour is set before the dialogs that need it; after the Angry line below,
            // it is set back to Normal before Baron speaks again.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Norab", CreepAnimations.IdleLeft);
            Do.AnimateCreep("Baron", CreepAnimations.TalkRight);
            Do.DialogBox.ShowDialogTop("6", new string[] { "T_1-4Post_6", "T_1-4Post_7" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", CreepAnimations.IdleRight);
            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);
            speechBubble = Do.ShowSpeechBubble("Norab", speechBubble);
            Do.DialogBox.ShowDialogTop("8", new string[] { "T_1-4Post_8", "T_1-4Post_8.5" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
            Do.DialogBox.ShowDialogTop("9", new string[] { "T_1-4Post_9" });
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            // The bubble is removed before Norab walks out to x 110.
            Do.WalkTo("Norab", 110);
            AfterThat();

            // The fade lasts 1 and the wait lasts 1.1, so Jungle1 starts only after the old song
            // has fully faded.
            Do.Audio.FadeMusicOut(1);
            AfterTime(1.1f);
            AfterThat();

            Do.Audio.PlaySong(GameScreen.Jungle1);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            speechBubble = Do.ShowSpeechBubble("Baron", speechBubble);
            Do.AnimateCreep("Baron", CreepAnimations.UpsetRight);
            Do.DialogBox.ShowDialogTop("10", new string[] { "T_1-4Post_10" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.DialogBox.ShowDialogTop("11", new string[] { "T_1-4Post_11" });
            AfterThat();

            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            Do.AnimateCreep("Smartlee", CreepAnimations.TalkRight);
            speechBubble = Do.ShowSpeechBubble("Smartlee", speechBubble);
            Do.DialogBox.ShowDialogTop("12", new string[] { "T_1-4Post_12" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);
            // The ding plays in the same step as Baron's line "13", and the exclamation sound
            // plays with line "14".
            Do.Audio.PlaySound(GlobalContent.DingInstance);
            speechBubble = Do.ShowSpeechBubble("Baron", speechBubble);
            Do.DialogBox.ShowDialogTop("13", new string[] { "T_1-4Post_13" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            Do.AnimateCreep("Smartlee", CreepAnimations.TalkRight);
            speechBubble = Do.ShowSpeechBubble("Smartlee", speechBubble);
            Do.DialogBox.ShowDialogTop("13.5", new string[] { "T_1-4Post_13.5" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);
            Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
            speechBubble = Do.ShowSpeechBubble("Baron", speechBubble);
            Do.DialogBox.ShowDialogTop("14", new string[] { "T_1-4Post_14", "T_1-4Post_14.5" });
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.AnimateCreep("Baron", CreepAnimations.CelebrateRight);
            Do.DialogBox.ShowDialogTop("15", new string[] { "T_1-4Post_15" });
            Do.ShowExclamationBubble("Baron", speechBubble);
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            Do.Audio.FadeMusicOut(2);

            // Closing mirrors the opening: the script waits endLevelTransitionTime for the close
            // before calling EndCinematic.
            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
            #endregion
        }
    }
}
