/*
 * Plays the scene before level 1-3. Baron, Smartlee and a crate are spawned while the screen is
 * closed, and the sandwich opens after one second. Six dialogs follow, each AfterThat waiting on
 * the step before it. Speech bubbles appear as a speaker talks and are removed through the handle
 * held in id. After the last dialog the music fades and the sandwich closes, and EndCinematic runs
 * once endLevelTransitionTime has passed.
 */
using NewBaron.ScreenScripting;

using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Input;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Entities.GeneralGui.Texts;

using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_3Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            
            
            Do.Audio.PlayDefaultSong();
            Do.SetSandwichClosed();
            
            Do.SpawnPlayerCreep("Baron", "Baron", 13);
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 21);
            Do.SpawnPlayerCreep("Crate", "Crate", 35);
            
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "TalkLeft");
            // Smartlee's bubble and talk animation are set before the sandwich opens, so they are
            // already showing when the first line appears.
            var id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");

            Do.Camera.MoveTo(15);
            AfterTime(1);
            Do.TransitionSandwichOpen();

            Do.DialogBox.ShowDialogTop("1", "T_Level1_3Pre1");
            AfterThat();
            Do.Props.RemoveProp(id);
            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Baron", "TalkRight");

            id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");

            Do.DialogBox.ShowDialogTop("2", "T_Level1_3Pre2");
            AfterThat();
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.Props.RemoveProp(id);

            // Pans to 30, near the crate spawned at 35, and the next dialog waits for the pan to
            // finish.
            Do.Camera.MoveTo(30, .3f);
            AfterThat();
            id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkRight");
            Do.DialogBox.ShowDialogTop("3", "T_Level1_3Pre3");
            AfterThat();
            // The return pan and dialog four start together, with no wait between them.
            Do.Camera.MoveTo(15, .3f);
            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.DialogBox.ShowDialogTop("4", "T_Level1_3Pre4");
            AfterThat();

            // The emphasis color applies only to dialog five and is set back to Normal right
            // after.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.AnimateCreep("Baron", "CelebrateRight");
            Do.DialogBox.ShowDialogTop("5", "T_Level1_3Pre5");
            AfterThat();
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", "TalkRight");
            Do.DialogBox.ShowDialogTop("6", "T_Level1_3Pre6");
            AfterThat();
            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);

            Do.EndCinematic();
        }
    }
}
