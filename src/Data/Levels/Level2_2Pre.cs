/*
 * Plays a conversation between Baron and Smartlee as steps chained with AfterTime and AfterThat,
 * each starting once the previous dialog or action ends. Each bubble call takes the current
 * textProp id and returns the one to keep, and RemoveProp clears it before movement. Text color is
 * set to Normal once at the start. The music fades mid-scene and the LoveLetter song starts later.
 */
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
	class Level2_2Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
		
			If.True();
			Do.SetSandwichClosed();
		
			Do.SpawnPlayerCreep("Baron", "Baron", 2);
			Do.AnimateCreep("Baron", "UpsetRight");
		
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 15);
			Do.AnimateCreep("Smartlee", "IdleLeft");
		
			// Both camera moves are queued in the setup step, the first to 50 and the second to 5.
			Do.Camera.MoveTo(50, 0);
			Do.Camera.MoveTo(5, 4);
		
			Do.TransitionSandwichOpen();
		
			AfterTime(startLevelTransitionTime);
		
			int textProp = Do.ShowSpeechBubble("Baron");
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_2-2Pre_1");
		
			AfterThat();
		
			textProp = Do.ShowSpeechBubble("Smartlee", textProp);
			Do.AnimateCreep("Smartlee", "TalkLeft");
			Do.AnimateCreep("Baron", "IdleRight");
		
			Do.DialogBox.ShowDialogTop("2", "T_2-2Pre_2");
		
			AfterThat();
		
			Do.AnimateCreep("Smartlee", "IdleLeft");
			Do.AnimateCreep("Baron", "UpsetRight");
		
			textProp = Do.PlayCharacterSurprise("Baron", textProp);
		
			Do.DialogBox.ShowDialogTop("3", "T_2-2Pre_3");
		
			AfterThat();
		
			Do.AnimateCreep("Baron", "TalkRight");
			textProp = Do.ShowSpeechBubble("Baron", textProp);
			Do.DialogBox.ShowDialogTop("4", "T_2-2Pre_4", "T_2-2Pre_5");
		
			// The fade starts alongside dialog 4 rather than after it. LoveLetter starts only
			// after dialog 7, so the exchange in between runs as the music dies away.
			Do.Audio.FadeMusicOut(4);
		
			AfterThat();
		
			Do.AnimateCreep("Smartlee", "TalkLeft");
			Do.AnimateCreep("Baron", "UpsetRight");
			textProp = Do.ShowSpeechBubble("Smartlee", textProp);
			Do.DialogBox.ShowDialogTop("6", "T_2-2Pre_6");
		
			AfterThat();
		
			Do.DialogBox.ShowDialogTop("7", "T_2-2Pre_7");
		
			AfterThat();
		
			Do.AnimateCreep("Baron", "IdleRight");
		
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			// The ding and the new song play together in the same step as Smartlee's exclamation
			// and dialog 8.
			Do.Audio.PlaySong(GameScreen.LoveLetter);
		
			textProp = Do.ShowExclamationBubble("Smartlee", textProp);
		
			Do.DialogBox.ShowDialogTop("8", "T_2-2Pre_8");
		
			AfterThat();
		
			Do.AnimateCreep("Smartlee", "IdleLeft");
			Do.AnimateCreep("Baron", "TalkRight");
		
			textProp = Do.ShowSpeechBubble("Baron", textProp);
			Do.DialogBox.ShowDialogTop("9", "T_2-2Pre_9");
		
			AfterThat();
		
			Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
		
			textProp = Do.ShowExclamationBubble("Baron", textProp);
		
			Do.AnimateCreep("Baron", "CelebrateRight");
			Do.DialogBox.ShowDialogTop("10", "T_2-2Pre_10");
		
			AfterThat();
		
			textProp = Do.ShowSpeechBubble("Baron", textProp);
			Do.AnimateCreep("Baron", "TalkRight");
			Do.DialogBox.ShowDialogTop("11", "T_2-2Pre_11");
		
			AfterThat();
		
			Do.AnimateCreep("Baron", "IdleRight");
		
			Do.Props.RemoveProp(textProp);
		
			// Smartlee walks to 10, and AfterThat holds her exclamation and the ding until that
			// step is done.
			Do.WalkTo("Smartlee", 10);
			AfterThat();
		
			Do.AnimateCreep("Smartlee", "IdleLeft");
		
			textProp = Do.ShowExclamationBubble("Smartlee", textProp);
		
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			AfterTime(1);
		
			Do.AnimateCreep("Smartlee", "TalkLeft");
			Do.DialogBox.ShowDialogTop("12", "T_2-2Pre_12");
		
			AfterThat();
		
			Do.AnimateCreep("Baron", "UpsetRight");
			// Smartlee's RunLeft with 2 and Baron's surprise share this step with dialog 13, the
			// last line before the fade and close.
			Do.AnimateCreep("Smartlee", "RunLeft", 2);
		
			textProp = Do.PlayCharacterSurprise("Baron", textProp);
			Do.DialogBox.ShowDialogTop("13", "T_2-2Pre_13");
		
			AfterThat();
		
			Do.Props.RemoveProp(textProp);
		
			Do.AnimateCreep("Smartlee", "IdleLeft", 2);
		
			Do.Audio.FadeMusicOut(2);
		
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
