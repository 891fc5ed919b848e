/*
 * Plays a cutscene with Nora and two white bears. Baron and Smartlee run in from the far left
 * while the camera pans, react with exclamations, and then trade four dialogs with Nora. The text
 * style is switched between Emphasized, Normal and Angry ahead of lines, and Nora's song starts
 * with her first line. The bears walk in, then advance on the heroes as Nora exits right. Baron
 * and Smartlee are left in RunRight animations while the sandwich closes, and EndCinematic runs
 * after endLevelTransitionTime.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
        class Level3_10Pre : GameScreenScriptEngine
    {
            public override void Initialize()
            {
                base.Initialize();
                If.True();
                    Do.SetSandwichClosed();

                    Do.SpawnEnemyCreep("Nora", "Nora", 28);
                    Do.AnimateCreep("Nora", "IdleRight");
                    // Baron and Smartlee start off to the left at -45 and -55 and run to 0 and -5,
                    // while the camera moves from -20 to 15 with a time of 4.
                    Do.SpawnPlayerCreep("Baron", "Baron", -45);
                    Do.AnimateCreep("Baron", "IdleRight");
                    Do.SpawnPlayerCreep("Smartlee", "Smartlee", -55);
                    Do.AnimateCreep("Smartlee", "IdleRight");
                    Do.Camera.MoveTo(-20, 0);
                    Do.TransitionSandwichOpen();
                    Do.Camera.MoveTo(15, 4);
                    Do.RunTo("Baron", 0);
                    Do.RunTo("Smartlee", -5);
                // This waits for the runs and the pan. The two exclamations are removed after 2,
                // before Baron's speech bubble appears 1 later.
                AfterThat();
                Do.Audio.PlaySound(GlobalContent.Ding);
                int baronBubble = Do.ShowExclamationBubble(Specific.Baron);
                int smartleeBubble = Do.ShowExclamationBubble(Specific.Smartlee);
                AfterTime(2);
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.AnimateCreep("Baron", "IdleRight" );
                Do.Props.RemoveProp(baronBubble);
                Do.Props.RemoveProp(smartleeBubble);
                AfterTime( 1 );
                // The result replaces baronBubble and is removed right after Baron's line.
                baronBubble = Do.ShowSpeechBubble(Specific.Baron, baronBubble);
                Do.AnimateCreep("Baron", "TalkRight");
                // Emphasized is set for Baron's line and reset to Normal afterwards. It is set
                // again for Nora's third line, and Angry for her fourth.
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.DialogBox.ShowDialogTop("1", new string[]{
                            "T_3-10Pre_1"
                        });
                AfterThat();
                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.Props.RemoveProp(baronBubble);
                Do.AnimateCreep("Baron", "IdleRight");
                AfterTime(2);
                int noraBubble = Do.ShowSpeechBubble(Specific.Nora);
                Do.AnimateCreep("Nora", "TalkPotionRight");
                Do.Audio.PlaySong(GameScreen.Nora2);
                Do.DialogBox.ShowDialogTop("2", new string[]{
                            "T_3-10Pre_2"
                        });
                AfterThat();    
                Do.Props.RemoveProp(noraBubble);
                Do.AnimateCreep("Nora", "IdleRight");
                AfterTime(2);
                Do.AnimateCreep("Nora", "TalkPotionRight");
                noraBubble = Do.PlayCharacterSurprise(Specific.Nora, noraBubble);
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.DialogBox.ShowDialogTop("3", new string[]{
                            "T_3-10Pre_3"
                        });
                AfterThat();
                Do.Props.RemoveProp(noraBubble);
                Do.AnimateCreep("Nora", "IdleRight");
                // The bears spawn right of Nora at 39 and 43 and each walks 17 units left, to 22
                // and 26, placing them between Nora at 28 and the heroes.
                Do.SpawnEnemyCreep("BearWhite", "b1", 39);
                Do.SpawnEnemyCreep("BearWhite", "b2", 43);
                Do.WalkTo("b1", 22);
                Do.WalkTo("b2", 26);
                AfterThat();
                // Angry is set in its own stage, ahead of the 2 wait and Nora's last line.
                Do.DialogBox.SetTextStyle(TextStyle.Angry);
                AfterTime( 2);
                Do.AnimateCreep("Nora", "TalkPotionRight");
                // -1 is passed here rather than noraBubble, whose bubble was removed in the stage
                // before.
                noraBubble = Do.PlayCharacterSurprise(Specific.Nora, -1);
                Do.DialogBox.ShowDialogTop("4", new string[]{
                            "T_3-10Pre_4"
                        });
                AfterThat();
                Do.Props.RemoveProp(noraBubble);
                // Nora leaves to the right while the bears walk on to 0 and 4, Baron's spot and
                // just right of it.
                Do.ExitCameraRight("Nora");
                Do.WalkTo("b1", 0);
                Do.WalkTo("b2", 4);
                AfterTime(1.5f);
                // These bubbles are looked up by name strings rather than Specific values.
                baronBubble = Do.ShowExclamationBubble("Baron");
                smartleeBubble = Do.ShowExclamationBubble("Smartlee");
                Do.AnimateCreep("Baron", "RunRight", 1);
                Do.AnimateCreep("Smartlee", "RunRight", 2);
                AfterTime(1);
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
                Do.EndCinematic();
            End();
        }
    }
}
