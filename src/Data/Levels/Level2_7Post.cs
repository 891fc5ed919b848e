/*
 * Plays a cutscene between Baron and Smartlee. The sandwich starts closed and the music stopped,
 * then both spawn and the sandwich opens. Once position 65 is reached they exchange five dialogs,
 * and Baron runs off with Smartlee following. The music then fades, the sandwich closes and
 * EndCinematic runs. Everything sits in one If.True block, with a nested HasReachedPosition block
 * whose stages are separated by AfterThat and AfterTime calls. A single int, baronBubble, carries
 * the bubble handle through every stage.
 */
using FlatRedBall;
using FlatRedBall.Math;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_7Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            If.True();
                Do.SetSandwichClosed();
                Do.Audio.StopSong();
                Do.Camera.MoveTo(50, 0);

                Do.SpawnPlayerCreep("Baron", "Baron", 55);
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 50);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.TransitionSandwichOpen();

                Do.WalkTo("Baron", 65);
                Do.WalkTo("Smartlee", 60);
                // This pan to 60, with a time of 3, starts alongside the two walks rather than
                // after them.
                Do.Camera.MoveTo(60, 3);
                // Position 65 is Baron's WalkTo target, so Smartlee has stopped at 60 by then.
                If.HasReachedPosition(65);
                    Do.AnimateCreep("Smartlee", "IdleRight");
                    Do.AnimateCreep("Baron", "IdleRight");
                    AfterTime(1);
                    // Later bubble calls pass this handle in and store their result back here, so
                    // the final RemoveProp gets whichever bubble was shown last.
                    int baronBubble = Do.ShowSpeechBubble(Specific.Baron);
                    Do.AnimateCreep("Baron", "TalkRight");
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    Do.Audio.PlaySound(GlobalContent.DingInstance);
                    Do.DialogBox.ShowDialogTop("1", new string[]{
                        "T_2-7Post_1"
                    });
                    AfterThat();
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    baronBubble = Do.ShowExclamationBubble(Specific.Baron, baronBubble);
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
                    Do.DialogBox.ShowDialogTop("2", new string[]{
                        "T_2-7Post_2"
                    });
                    AfterThat();
                    Do.Audio.PlaySong(GameScreen.Baron);
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    // One dialog ID carries three text keys, 3 to 5, which is why the next ID is
                    // 6.
                    Do.DialogBox.ShowDialogTop("3", new string[]{
                        "T_2-7Post_3",
                        "T_2-7Post_4",
                        "T_2-7Post_5"
                    });
                    AfterThat();
                    Do.RunTo("Baron", 100);
                    // Smartlee's bubble is also stored in baronBubble, so the RemoveProp below
                    // acts on this handle.
                    baronBubble = Do.ShowSpeechBubble(Specific.Smartlee, baronBubble);
                    Do.AnimateCreep("Smartlee", "TalkRight");
                    Do.DialogBox.ShowDialogTop("6", new string[]{
                        "T_2-7Post_6"
                    });
                    AfterThat();
                    Do.DialogBox.ShowDialogTop("7", new string[]{
                        "T_2-7Post_7"
                    });
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    AfterThat();
                    Do.Props.RemoveProp(baronBubble);
                    Do.WalkTo("Smartlee", 82);
                    AfterThat();
                    Do.AnimateCreep("Smartlee", "IdleRight");
                    // Smartlee idles right for 0.5 and left for 1 before walking off to 100, the
                    // spot Baron ran to.
                    AfterTime(0.5f);
                    Do.AnimateCreep("Smartlee", "IdleLeft");
                    AfterTime(1);
                    Do.WalkTo("Smartlee", 100);
                    Do.Audio.FadeMusicOut();
                    Do.TransitionSandwichClose();
                    // Waits endLevelTransitionTime after the close starts, then ends the
                    // cinematic.
                    AfterTime(endLevelTransitionTime);
                    Do.EndCinematic();
                End();
            End();
        }
    }
}
