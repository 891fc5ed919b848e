/*
 * Plays a scene with the default song. Baron and Smartlee start left of 0 and walk to 95 and 90
 * while the camera pans. Two lines follow, three seconds apart: Baron's exclamation, then
 * Smartlee's speech. Each is shown as a persistent dialog, then dismissed, and its bubble is
 * removed before the next one appears. Four seconds later the music fades, the sandwich closes,
 * and after endLevelTransitionTime the cinematic ends.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_8Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                /** Player Characters **/
                Do.SpawnPlayerCreep("Baron", "Baron", -10);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnEnemyCreep("Smartlee", "Smartlee", -20);
                Do.AnimateCreep("Smartlee", "IdleRight");
                /** End Player Characters **/

                Camera.MoveTo(0, 0);
                Camera.MoveTo(37, 14);
                Do.TransitionSandwichOpen();
                Do.WalkTo("Smartlee", 90);
                Do.WalkTo("Baron", 95);
                AfterTime(3);
                // One int, bubble, holds each handle in turn, and the first bubble is removed
                // before the variable takes Smartlee's.
                int bubble = Do.ShowExclamationBubble(Specific.Baron);
                Do.DialogBox.ShowPersistentDialogTop(new string[]{
                    "T_2-8Pre_1"
                });
                AfterTime(3);
                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(bubble);
                AfterTime(3);
                bubble = Do.ShowSpeechBubble(Specific.Smartlee);
                Do.DialogBox.ShowPersistentDialogTop(new string[]{
                    "T_2-8Pre_2"
                });
                AfterTime(3);
                Do.DialogBox.DismissCurrentDialog();
                Do.Props.RemoveProp(bubble);
                AfterTime(4);
                Do.Audio.FadeMusicOut();
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
                Do.EndCinematic();
            End();
        }
    }
}
