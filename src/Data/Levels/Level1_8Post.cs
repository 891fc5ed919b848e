/*
 * Plays a post-level cutscene. With the sandwich transition closed, Baron, Smartlee and Nora spawn
 * at 7, -3 and -9, facing each other, and then the transition opens. In the dialogue, each speaker
 * takes the speech bubble and a talk animation while the previous speaker goes idle. One prop key
 * is passed through every ShowSpeechBubble call, each new bubble being given the previous key, and
 * the final key is removed before the closing transition and EndCinematic.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_8Post : GameScreenScriptEngine
	{
        public Level1_8Post() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.SetSandwichClosed();
            Do.Audio.PlayDefaultSong();

            Do.SpawnPlayerCreep("Baron", "Baron", 7);
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", -3);
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnPlayerCreep("Nora", "Nora", -9);
            Do.AnimateCreep("Nora", "IdleRight");

            Do.TransitionSandwichOpen();
            // Holds the dialogue until the opening transition time has passed.
            AfterTime(startLevelTransitionTime);

            // -1 is passed for the first bubble; the returned key is what the next
            // ShowSpeechBubble call receives.
            int propKey = Do.ShowSpeechBubble("Smartlee", -1);

            Do.AnimateCreep("Smartlee", "TalkRight");
            Do.DialogBox.ShowDialogTop("1", "T_1-8Post_1");            
            AfterThat();

            propKey = Do.ShowSpeechBubble("Baron", propKey);

            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.DialogBox.ShowDialogTop("2", "T_1-8Post_2");            
            AfterThat();

            propKey = Do.ShowSpeechBubble("Nora", propKey);

            Do.AnimateCreep("Nora", "TalkRight");
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.DialogBox.ShowDialogTop("3", "T_1-8Post_3");            
            AfterThat();

            Do.Audio.FadeMusicOut(.25f);
            propKey = Do.ShowSpeechBubble("Baron", propKey);
            Do.AnimateCreep("Nora", "IdleRight");

            Do.AnimateCreep("Baron", "TalkLeft");
            // Dialog 4 is awaited with If.DismissedDialog; its dismissal switches to the Baron
            // song and the emphasis text color used for dialog 6.
            Do.DialogBox.ShowDialogTop("4", "T_1-8Post_4", "T_1-8Post_5");
            If.DismissedDialog("4");
            Do.Audio.PlaySong(GameScreen.Baron);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);

            Do.AnimateCreep("Baron", "CelebrateRight");
            Do.DialogBox.ShowDialogTop("6", "T_1-8Post_6");            
            AfterThat();

            Do.AnimateCreep("Baron", "TalkLeft");
            // Color goes back to Normal so dialog 7 and later are not emphasized.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);

            Do.DialogBox.ShowDialogTop("7", "T_1-8Post_7", "T_1-8Post_8", "T_1-8Post_9");
            If.DismissedDialog("7");

            propKey = Do.ShowSpeechBubble("Smartlee", propKey);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("10", "T_1-8Post_10");
            AfterThat();

            Do.Props.RemoveProp(propKey);
            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();

            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }
	}
}
