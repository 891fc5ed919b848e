/*
 * Plays a cutscene introducing Norab. Norab and two black slugs spawn on the right while Baron and
 * Smartlee walk in from the left, and the camera pans to Norab and back while six dialogs play.
 * The script sits in one If.True block, split into stages by AfterThat and AfterTime. The slugs
 * walk off to 90 after Norab's last line, as the music fades. Bubble handles pass between
 * baronBubble and norabBubble, each bubble call taking the previous handle. The last handle is
 * removed before the sandwich closes and EndCinematic runs.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_9Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
                Do.SetSandwichClosed();
                Do.Audio.StopSong();

                /** Spawn and setup enemies **/
                Do.SpawnEnemyCreep("Norab", "Norab", 65);
                Do.SpawnEnemyCreep("SlugBlack", "s1", 75);
                Do.SpawnEnemyCreep("SlugBlack", "s2", 73);

                Do.AnimateCreep("s1", "WalkLeft");
                Do.AnimateCreep("s2", "WalkLeft");
                Do.AnimateCreep("Norab", "IdleRight");

                /** Spawn player characters **/
                Do.Camera.MoveTo(15, 0);


                Do.SpawnPlayerCreep("Baron", "Baron", 7);
                Do.AnimateCreep("Baron", "IdleRight");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", -3);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.TransitionSandwichOpen();

                // Each walks 5 units right: Smartlee from -3 to 2, Baron from 7 to 12.
                Do.WalkTo("Smartlee", 2);
                Do.WalkTo("Baron", 12);

                // Position 12 matches Baron's walk target.
                If.HasReachedPosition(12);
                int baronBubble = Do.ShowExclamationBubble(Specific.Baron);


                Do.Audio.PlaySound(GlobalContent.DingInstance);

                Do.AnimateCreep("Baron", "IdleRight");
                Do.AnimateCreep("Smartlee", "IdleRight");
                AfterTime(1);
                Do.DialogBox.ShowDialogTop("1",
                    new string[]{
                        "T_2-9Pre_1"
                    });
                AfterThat();
                // The camera pans to Norab at 65 with a time of 0.5, and the next AfterThat holds
                // Norab's lines until that stage completes.
                Do.Camera.MoveTo(65, 0.5f);
                AfterThat();
            Do.Audio.PlaySong(GameScreen.Norab);
            // baronBubble is passed in and the result kept in norabBubble, which then carries the
            // handle through Norab's three lines.
            int norabBubble = Do.ShowExclamationBubble(Specific.Norab, baronBubble);
            Do.AnimateCreep("Norab", "TalkRight");
            Do.DialogBox.ShowDialogTop("2",
                new string[]{
                    "T_2-9Pre_2"
                });
            AfterThat();
            norabBubble = Do.ShowSpeechBubble( Specific.Norab, norabBubble );
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    Do.DialogBox.ShowDialogTop("3",
                        new string[]{
                            "T_2-9Pre_3"
                        });
                    AfterThat();
                    norabBubble = Do.ShowExclamationBubble(Specific.Norab, norabBubble);
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
                    Do.Audio.PlaySound(GlobalContent.DingInstance);
                    Do.DialogBox.ShowDialogTop("4",
                        new string[]{
                            "T_2-9Pre_4"
                        });
                    AfterThat();
                    // Norab's bubble is removed as the slugs head for 90, leaving no bubble on
                    // screen while the camera is away.
                    Do.Props.RemoveProp(norabBubble);
                    Do.WalkTo("s1", 90);
                    Do.WalkTo("s2", 90);
                    // The 2.4 fade outlasts the AfterTime(2) wait, so the fade is still running
                    // when the camera starts back to Baron at 7.
                    Do.Audio.FadeMusicOut(2.4f);
                    AfterTime(2);
                    Do.AnimateCreep("Baron", "IdleRight");
                    Do.Camera.MoveTo(7, 0.5f);
                    AfterThat();
                    Do.Audio.PlaySong(GameScreen.Baron);
                    // The result is stored back in baronBubble, the handle the final RemoveProp
                    // clears.
                    baronBubble = Do.ShowExclamationBubble(Specific.Baron, norabBubble);
                    Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    Do.AnimateCreep("Baron", "CelebrateLeft");
                    Do.DialogBox.ShowDialogTop("5",
                        new string[]{
                            "T_2-9Pre_5" 
                        });
                    AfterThat();
                    Do.AnimateCreep("Baron", "TalkLeft");
                    Do.DialogBox.ShowDialogTop("6",
                        new string[]{
                            "T_2-9Pre_6" 
                        });
                    AfterThat();
                    Do.Props.RemoveProp(baronBubble);
                    // This follows the closing order of fade, sandwich close, wait of
                    // endLevelTransitionTime, then EndCinematic.
                    Do.Audio.FadeMusicOut();
                    Do.TransitionSandwichClose();
                    AfterTime(endLevelTransitionTime);
                    Do.EndCinematic();
                End();
        }
    }
}
