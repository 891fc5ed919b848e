/*
 * Plays a cutscene in which the heroes confront Rob, spawned as RoboBaron. With the camera
 * swaying, Baron, Smartlee and Nora run right toward Rob while the camera pans, then the camera
 * shakes and all three react. Rob's song starts and nine dialog IDs, numbered 1 to 12, play; red
 * bears close in from both sides after the fourth. Most stages thread one variable, robBubble:
 * each bubble call takes the previous handle and stores its result back. The last stage reassigns
 * the three hero handles with fresh exclamations before the sandwich closes and EndCinematic runs
 * after endLevelTransitionTime.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level3_1Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
                Do.Camera.SetSwaying();
                Do.SetSandwichClosed();

                // Rob stands at 65 facing left, and the three start at 2 to 15 and stop at 35 to
                // 47, short of Rob.
                Do.SpawnEnemyCreep("RoboBaron", "Rob", 65);
                Do.AnimateCreep("Rob", "IdleLeft");
                /** Spawn player characters **/
                Do.SpawnPlayerCreep("Baron", "Baron", 15);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 8);
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.SpawnEnemyCreep("Nora", "Nora", 2);
                Do.AnimateCreep("Nora", "IdleRight");
                Do.Camera.MoveTo(5, 0);
                Do.TransitionSandwichOpen();
                // The pan to 48 uses startLevelTransitionTime as its time and runs alongside the
                // three runs below.
                Do.Camera.MoveTo(48, startLevelTransitionTime);
                Do.RunTo("Baron", 47);
                Do.RunTo("Smartlee", 40);
                Do.RunTo("Nora", 35);
            AfterThat();

            Do.Camera.Shake(2, 2, 0.05f);
            Do.Audio.PlaySound(GlobalContent.exclamation);
            Do.AnimateCreep("Baron", "RunRight", 1);
            Do.AnimateCreep("Rob", "IdleLeft");
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.AnimateCreep("Nora", "RunRight", 1);
            int baronBubble = Do.ShowExclamationBubble("Baron");
            int noraBubble =    Do.ShowExclamationBubble("Nora");
            int smartleeBubble = Do.ShowExclamationBubble("Smartlee");
            // The music fades with 0.4 and Rob's song starts after the 1 wait, so the fade has
            // ended by the time the song begins.
            Do.Audio.FadeMusicOut(0.4f);
            AfterTime( 1f );
            Do.Audio.PlaySong( GameScreen.Robaron);
            // Rob's speech bubble takes baronBubble's handle, while the Nora and Smartlee
            // exclamations are removed directly.
            int robBubble = Do.ShowSpeechBubble(Specific.Rob, baronBubble);
            Do.Props.RemoveProp(noraBubble);
            Do.Props.RemoveProp(smartleeBubble);
            Do.AnimateCreep("Rob", "TalkLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.AnimateCreep("Nora", "IdleRight" );
            Do.DialogBox.ShowDialogTop("1",
                new string[]{
                    "T_3-1Post_1"
                });
            AfterThat();
            Do.DialogBox.SetTextStyle(TextStyle.Angry);
            Do.Audio.PlaySound(GlobalContent.exclamation);
            Do.DialogBox.ShowDialogTop("2",
                new string[]{
                    "T_3-1Post_2"
                });
            AfterThat();
            Do.DialogBox.SetTextStyle(TextStyle.Normal);
            Do.DialogBox.ShowDialogTop("3",
                new string[]{
                    "T_3-1Post_3"
                });
            AfterThat();
            // Baron's exclamation is stored in robBubble, so that variable tracks Baron's bubble
            // until Rob speaks again.
            robBubble =  Do.ShowExclamationBubble(Specific.Baron, robBubble);
            Do.AnimateCreep("Rob", "IdleLeft");
            Do.AnimateCreep("Baron", "TalkRight");
            Do.Audio.PlaySound(GlobalContent.Ding);
            Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
            Do.DialogBox.ShowDialogTop("4",
                new string[]{
                    "T_3-1Post_4"
                });
            AfterThat();
            /** Spawn and setup enemies **/
            Do.SpawnEnemyCreep("BearRed", "b1", 18);
            Do.SpawnEnemyCreep("BearRed", "b2", 12);
            Do.SpawnEnemyCreep("BearRed", "b3", 78);
            Do.SpawnEnemyCreep("BearRed", "b4", 83);
            Do.WalkTo("b3", 59);
            Do.WalkTo("b4", 55);
            Do.WalkTo("b1", 29);
            Do.WalkTo("b2", 25);
            robBubble = Do.ShowSpeechBubble(Specific.Rob, robBubble);
            Do.AnimateCreep("Rob", "TalkLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.DialogBox.SetTextStyle(TextStyle.Normal);
            // Dialog 5 holds keys 5 and 6, so the next ID is 7; IDs 8 and 10 likewise hold two
            // keys each.
            Do.DialogBox.ShowDialogTop("5",
                new string[]{
                    "T_3-1Post_5",
                    "T_3-1Post_6"
                });
            AfterThat();
            // Nora's speech bubble is also kept in robBubble.
            robBubble =  Do.ShowSpeechBubble(Specific.Nora, robBubble);
            Do.AnimateCreep("Rob", "IdleLeft");
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.DialogBox.SetTextStyle(TextStyle.Normal);
            Do.DialogBox.ShowDialogTop("7", new string[]{
                            "T_3-1Post_7"
                        });
                AfterThat();
                // After dialog 7 there is a 0.75 pause while Baron faces left, before he turns
                // back right for dialog 8.
                AfterTime( 0.75f );
            Do.AnimateCreep("Baron", "IdleRight");
            Do.DialogBox.ShowDialogTop("8", new string[]{
                            "T_3-1Post_8",
                            "T_3-1Post_9"
                        });
            AfterThat();
            robBubble = Do.ShowSpeechBubble(Specific.Rob, robBubble);
            Do.AnimateCreep("Rob", "TalkLeft");
            Do.AnimateCreep("Nora", "IdleRight");
            Do.DialogBox.ShowDialogTop("10", new string[] {
                            "T_3-1Post_10",
                            "T_3-1Post_11"
                        });
            AfterThat();
            Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
            Do.Audio.PlaySound(GlobalContent.exclamation);
            Do.DialogBox.ShowDialogTop("12", new string[] {
                            "T_3-1Post_12"
                        });
            AfterThat();
            Do.AnimateCreep("Baron", "RunRight", 1);
            Do.AnimateCreep("Rob", "IdleLeft");
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.AnimateCreep("Nora", "RunRight", 1);
            // All three hero handles are reassigned here, and robBubble is passed into Baron's
            // exclamation.
            baronBubble = Do.ShowExclamationBubble(Specific.Baron, robBubble);
            noraBubble =    Do.ShowExclamationBubble("Nora");
            smartleeBubble =Do.ShowExclamationBubble("Smartlee");
            // The sandwich closes while the three are still in RunRight animations.
            Do.TransitionSandwichClose();
            AfterTime( endLevelTransitionTime );
            Do.EndCinematic();
            End();

        }
    }
}
