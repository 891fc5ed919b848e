/*
 * Plays a cutscene in which Baron and Smartlee walk in toward Norab and Nora. Dialog lines follow,
 * with bubbles, text color changes and sounds, after which Nora and then Norab leave toward 100
 * before the transition closes and EndCinematic ends the scene. Everything hangs off one If.True,
 * with AfterThat and AfterTime ordering the later steps. textProp carries the current bubble id
 * from call to call until it is removed.
 */
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
	class Level2_10Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			
			If.True();
			Do.SetSandwichClosed();
			
			Do.Audio.StopSong();
			
			Do.SpawnEnemyCreep("Norab", "Norab", 10);
			Do.AnimateCreep("Norab", "IdleRight");
			
			Do.SpawnPlayerCreep("Baron", "Baron", -20);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", -25);
			Do.AnimateCreep("Smartlee", "IdleRight");
			
			Do.SpawnEnemyCreep("Nora", "Nora", 20);
			Do.AnimateCreep("Nora", "IdleLeft");
			
			Do.TransitionSandwichOpen();
			
			// Both walks start together, aiming at -10 and -15.
			Do.WalkTo("Baron", -10);
			Do.WalkTo("Smartlee", -15);
			
			// The first dialog waits for a creep to reach -10, the target of Baron's walk.
			// Smartlee's target of -15 is not tested.
			If.HasReachedPosition(-10);
			
			int textProp = Do.PlayCharacterSurprise("Nora");
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
			Do.AnimateCreep("Nora", "RunLeft", 2);
			
			Do.DialogBox.ShowDialogTop("1", "T_2-10Pre_1");
			
			AfterThat();
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.AnimateCreep("Baron", "CelebrateRight");
			
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			textProp = Do.ShowExclamationBubble("Baron", textProp);
			
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			
			Do.DialogBox.ShowDialogTop("2", "T_2-10Pre_2");
			
			AfterThat();
			
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Norab", "TalkLeft");
						
			textProp = Do.PlayCharacterSurprise("Norab", textProp);
			
			// Norab's song starts as he first speaks. The earlier StopSong left the scene silent
			// until now.
			Do.Audio.PlaySong(GameScreen.Norab);
			
			Do.DialogBox.ShowDialogTop("3", "T_2-10Pre_3");
			
			AfterThat();
			
			textProp = Do.ShowSpeechBubble("Norab", textProp);
			
			Do.DialogBox.ShowDialogTop("4", "T_2-10Pre_4");
			
			AfterThat();
			
			Do.AnimateCreep("Baron", "TalkRight");
			Do.AnimateCreep("Norab", "IdleLeft");
			
			textProp = Do.ShowExclamationBubble("Baron", textProp);
			Do.DialogBox.ShowDialogTop("5", "T_2-10Pre_5");
			
			AfterThat();
			
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Norab", "TalkLeft");
			
			textProp = Do.ShowExclamationBubble("Norab", textProp);
			
			// Angry applies to dialog 6 only, and the next step sets Emphasize before dialog 7.
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);
			Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
			
			Do.DialogBox.ShowDialogTop("6", "T_2-10Pre_6");
			
			AfterThat();
			
			textProp = Do.ShowSpeechBubble("Norab", textProp);
			
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			
			Do.DialogBox.ShowDialogTop("7", "T_2-10Pre_7");
			
			AfterThat();
			Do.Props.RemoveProp(textProp);
			
			// Norab walks to 20, Nora's spawn point, and AfterThat holds Nora's exclamation until
			// that step is done.
			Do.WalkTo("Norab", 20);
			AfterThat();
			
			textProp = Do.ShowExclamationBubble("Nora", textProp);
			Do.AnimateCreep("Nora", "RunLeft", 1);
			
			// Nora runs off first and Norab walks after her 1 later. After another 2 the music
			// fades and the transition closes.
			AfterTime(1);
			Do.RunTo("Nora", 100);
			
			AfterTime(1);
			
			Do.WalkTo("Norab", 100);
			
			AfterTime(2);
			
			Do.Audio.FadeMusicOut(2);
			
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
