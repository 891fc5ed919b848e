/*
 * Plays a short cutscene between Baron and Smartlee instead of a battle. If.True starts one chain
 * at once. Each AfterThat waits for the steps before it, such as a dismissed dialog or a finished
 * run, and AfterTime waits a fixed span. The scene is staged behind a closed sandwich transition
 * and opened. It plays as alternating dialogs with speech-bubble props, then fades and closes
 * before EndCinematic.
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
    class Level1_3Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            
            
            Do.Audio.PlayDefaultSong();
            Do.SetSandwichClosed();
            
            Do.SpawnPlayerCreep("Baron", "Baron", 45);
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 53);
			

            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleLeft");


            Do.Camera.MoveTo(45);
            
			Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);


            Do.AnimateCreep("Smartlee", "TalkLeft");
            // ShowProp returns a handle kept in id. Each bubble is removed with it before id is
            // reassigned for the next speaker, since overwriting it first would lose the old
            // handle.
            var id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");

			Do.DialogBox.ShowDialogTop("1", "T_Level1_3Post1");
            AfterThat();
            Do.Props.RemoveProp(id);
            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Baron", "TalkRight");

            id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");

			Do.DialogBox.ShowDialogTop("2", "T_Level1_3Post2", "T_Level1_3Post3");
            AfterThat();
            Do.Props.RemoveProp(id);

            // The camera pan and the run both head to 48, and the next dialog waits until they
            // finish.
            Do.Camera.MoveTo(48, .3f);
			Do.RunTo("Baron", 48);
            AfterThat();
			
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", "TalkRight");
            id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("3", "T_Level1_3Post4");
            AfterThat();
            Do.Props.RemoveProp(id);

			Do.Camera.MoveTo(44, .68f);
			Do.WalkTo("Baron", 44);
			AfterThat();
            
			Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
			Do.AnimateCreep("Baron", "TalkLeft");
			id = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
			Do.DialogBox.ShowDialogTop("4", "T_Level1_3Post5");
			AfterThat();
			Do.Props.RemoveProp(id);

			// The music fades over 2 while the sandwich closes, and waiting endLevelTransitionTime
			// lets the close finish before EndCinematic.
			Do.Audio.FadeMusicOut(2);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			
            Do.EndCinematic();
        }
    }
}
