/*
 * Plays a longer cutscene that starts in silence. Smartlee reacts with an exclamation and the
 * camera pans ahead to 65 as her song starts, then comes back to 7 for a back-and-forth
 * conversation between her and Baron. All steps sit under one If.True() block. Dialog steps are
 * separated by AfterThat, and a single prop index is passed from bubble to bubble so that one
 * RemoveProp clears the last of them. The scene ends with a music fade, the closing transition and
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
    class Level2_7Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                Do.SetSandwichClosed();

                // The song is stopped instead of playing the default one, so the scene opens
                // silent until Smartlee2 starts after the camera pan.
                Do.Audio.StopSong();

                Do.SpawnPlayerCreep("Baron", "Baron", -3);

                Do.AnimateCreep("Baron", "IdleRight");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 7);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.TransitionSandwichOpen();

                // Both creeps walk 5 units right while the sandwich opens, keeping the 10-unit gap
                // between Baron at 2 and Smartlee at 12.
                Do.WalkTo("Smartlee", 12);
                Do.WalkTo("Baron", 2);

                AfterTime(startLevelTransitionTime);

                // scene 1
                int exclamationPropIndex = Do.ShowExclamationBubble("Smartlee");
                Do.Audio.PlaySound(GlobalContent.DingInstance);
                
                // Wait a tiny moment so that the player can read what happened:
                AfterTime(1.0f);

                // Pans to x 65 over 0.5, and AfterThat holds the song and first line until the pan
                // is done.
                Do.Camera.MoveTo(65, 0.5f);

                AfterThat();

                Do.Audio.PlaySong(GameScreen.Smartlee2);
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.AnimateCreep("Smartlee", "TalkLeft");
                Do.DialogBox.ShowDialogTop("1", "T_2-7Pre_1");

                AfterThat();

                Do.AnimateCreep("Smartlee", "IdleLeft");

                AfterTime(1);

                // scene 2
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogTop("2", "T_2-7Pre_2");
                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("3", "T_2-7Pre_3");
                AfterThat();

                // After the two lines shown at 65, the camera returns to 7 over 0.5 so the pair is
                // back in view for the conversation.
                Do.Camera.MoveTo(7, 0.5f);

                AfterThat();

                {
                    // The braces only group the conversation; they add no condition, so these
                    // steps run in sequence like the rest of the block.
                    Do.AnimateCreep("Smartlee", "TalkLeft");
    				
                    Do.DialogBox.ShowDialogTop("4", "T_2-7Pre_4");

                    AfterThat();

                    Do.AnimateCreep("Smartlee", "IdleLeft");

                    Do.AnimateCreep("Baron", "TalkRight");
                    // scene 3                
                    exclamationPropIndex = Do.ShowSpeechBubble("Baron", exclamationPropIndex);
                    Do.DialogBox.ShowDialogTop("5", "T_2-7Pre_5");
                    AfterThat(); 
				
                    Do.DialogBox.ShowDialogTop("6", "T_2-7Pre_6");
                    // The ding is started right after dialog 6 is shown, so both begin in the same
                    // step.
                    Do.Audio.PlaySound(GlobalContent.DingInstance);
                    AfterThat();
				
                    Do.DialogBox.ShowDialogTop("7", "T_2-7Pre_7");
                    AfterThat();

                    Do.AnimateCreep("Smartlee", "TalkLeft");
                    Do.AnimateCreep("Baron", "IdleRight");
                    // scene 4                
                    exclamationPropIndex = Do.ShowSpeechBubble("Smartlee", exclamationPropIndex);
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

                    Do.DialogBox.ShowDialogTop("8", "T_2-7Pre_8");
                    AfterThat();

                    Do.AnimateCreep("Smartlee", "IdleLeft");
                    Do.AnimateCreep("Baron", "TalkRight");

                    // scene 5
                    exclamationPropIndex = Do.ShowSpeechBubble("Baron", exclamationPropIndex);
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                    Do.DialogBox.ShowDialogTop("9", "T_2-7Pre_9");

                    AfterThat();

                    Do.AnimateCreep("Smartlee", "TalkLeft");
                    Do.AnimateCreep("Baron", "IdleRight");

                    // scene 6
                    exclamationPropIndex = Do.ShowSpeechBubble("Smartlee", exclamationPropIndex); 
                    // Keys 10 and 11 play together as the single step with id 10, so the next step
                    // is id 12.
                    string[] text270_20 = { "T_2-7Pre_10", "T_2-7Pre_11" };
                    Do.DialogBox.ShowDialogTop("10", text270_20);
                    AfterThat();

                    // scene 7
                    Do.AnimateCreep("Smartlee", "IdleLeft");
                    Do.AnimateCreep("Baron", "TalkRight");

                    // The last bubble is an exclamation on Baron, still tracked through the same
                    // index so the RemoveProp after the block clears it.
                    exclamationPropIndex = Do.ShowExclamationBubble("Baron", exclamationPropIndex);
                    Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
                    Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

                    Do.DialogBox.ShowDialogTop("12", "T_2-7Pre_12");
                    AfterThat();
                }

                Do.Audio.FadeMusicOut(2.0f);
                Do.TransitionSandwichClose();

                // The final bubble is removed only after the fade and closing transition have been
                // started, and Baron is reset to idle before the wait for endLevelTransitionTime.
                Do.Props.RemoveProp(exclamationPropIndex);
                Do.AnimateCreep("Baron", "IdleRight");

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
