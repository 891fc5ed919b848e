/*
 * Plays the post-level cutscene with the camera at 30, 0. Baron at 35 and Smartlee at 28 spawn
 * behind the closed transition. Baron celebrates with an exclamation bubble and sound, then speaks
 * two dialogs in a speech bubble that reuses the same prop key. After dialog 2 is dismissed, the
 * camera pans to 70, 3 while both walk to 60 and the bubble is removed. Two seconds later the
 * transition closes and the cinematic ends.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_9Post : GameScreenScriptEngine
	{
        public Level1_9Post() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.SetSandwichClosed();
            Do.Audio.PlaySong(GameScreen.Baron);

            Do.Camera.MoveTo(30, 0);

            Do.SpawnPlayerCreep("Baron", "Baron", 35);
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 28);
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);

            int propKey = Do.ShowExclamationBubble("Baron", -1);

            Do.AnimateCreep("Baron", "CelebrateLeft");
            Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
            Do.DialogBox.ShowDialogTop("1", "T_1-9Post_1");            
            AfterThat();

            propKey = Do.ShowSpeechBubble("Baron", propKey);
            Do.DialogBox.ShowDialogTop("2", "T_1-9Post_2", "T_1-9Post_3");

            Do.AnimateCreep("Baron", "TalkLeft");
            If.DismissedDialog("2");

            Do.Camera.MoveTo(70, 3);
            Do.WalkTo("Baron", 60);
            Do.WalkTo("Smartlee", 60);

            Do.Props.RemoveProp(propKey);
            AfterTime(2);

            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();

            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }
	}
}
