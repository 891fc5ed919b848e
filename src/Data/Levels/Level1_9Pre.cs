/*
 * Plays the pre-level cutscene. Baron, Smartlee and Nora spawn at -3, -13 and -19, the transition
 * opens, and they trade dialogs, each speaker showing the speech bubble and a talk animation while
 * the last speaker goes idle. Partway through, Nora walks off to -30. A ding plays with Baron's
 * final dialog, and after it is dismissed the bubble is removed, the music fades and the cinematic
 * ends.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_9Pre : GameScreenScriptEngine
	{
        public Level1_9Pre() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.SetSandwichClosed();
            Do.Audio.PlayDefaultSong();

            Do.SpawnPlayerCreep("Baron", "Baron", -3);
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", -13);
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnPlayerCreep("Nora", "Nora", -19);
            Do.AnimateCreep("Nora", "IdleRight");

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);

            // -1 starts the bubble chain; each later ShowSpeechBubble gets the previous returned
            // key.
            int propKey = Do.ShowSpeechBubble("Baron", -1);

            Do.AnimateCreep("Baron", "TalkLeft");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("1", "T_1-9Pre_1");            
            AfterThat();

            propKey = Do.ShowSpeechBubble("Nora", propKey);

            Do.AnimateCreep("Nora", "TalkRight");
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.DialogBox.ShowDialogTop("2", "T_1-9Pre_2", "T_1-9Pre_3");
            // In this script, dialogs with more than one page are awaited with If.DismissedDialog
            // and single-page ones with AfterThat.
            If.DismissedDialog("2");

            propKey = Do.ShowSpeechBubble("Baron", propKey);
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Nora", "IdleRight");
            
            Do.DialogBox.ShowDialogTop("4", "T_1-9Pre_4");            
            AfterThat();

            Do.AnimateCreep("Baron", "IdleLeft");
            // The bubble is removed before Nora walks; propKey still holds the removed bubble's
            // key and is handed to the next ShowSpeechBubble.
            Do.Props.RemoveProp(propKey);
            Do.WalkTo("Nora", -30);
            AfterThat();

            propKey = Do.ShowSpeechBubble("Baron", propKey);

            Do.AnimateCreep("Baron", "TalkLeft");

            Do.DialogBox.ShowDialogTop("5", "T_1-9Pre_5", "T_1-9Pre_6");
            If.DismissedDialog("5");

            propKey = Do.ShowSpeechBubble("Smartlee", propKey);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "TalkRight");

            Do.DialogBox.ShowDialogTop("7", "T_1-9Pre_7", "T_1-9Pre_8");
            If.DismissedDialog("7");

            propKey = Do.ShowSpeechBubble("Baron", propKey);
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.Audio.PlaySound(GlobalContent.DingInstance);
            Do.DialogBox.ShowDialogTop("9", "T_1-9Pre_9", "T_1-9Pre_10");
            If.DismissedDialog("9");

            Do.Props.RemoveProp(propKey);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();

            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }
	}
}
