/*
 * Plays a short scene inside one If.True block. With the sandwich closed and music stopped, Baron
 * and Smartlee spawn left of 0 at -10 and -15. The camera pans while the sandwich opens and both
 * walk right. After three seconds, Baron's exclamation bubble and a persistent top dialog appear.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_8Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
                Do.SetSandwichClosed();
                Do.Audio.StopSong();

                /** Player Characters **/
                Do.SpawnPlayerCreep("Baron", "Baron", -10);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnEnemyCreep("Smartlee", "Smartlee", -15);
                Do.AnimateCreep("Smartlee", "IdleRight");
                /** End Player Characters **/

                Camera.MoveTo(0, 0);
                // The camera goes to 0, then pans to 33 with a time of 12, running alongside the
                // walks to 50 and 55.
                Camera.MoveTo(33, 12);
                Do.TransitionSandwichOpen();
                Do.WalkTo("Smartlee", 50);
                Do.WalkTo("Baron", 55);
                AfterTime(3);
                Do.ShowExclamationBubble(Specific.Baron);
                Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
                // ShowPersistentDialogTop takes no ID, unlike ShowDialogTop, and the bubble handle
                // above is not stored.
                Do.DialogBox.ShowPersistentDialogTop(new string[]{
                    "T_2-8Pre_1"
                });
            End();
        }
    }
}
