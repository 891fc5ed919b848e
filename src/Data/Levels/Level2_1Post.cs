/*
 * Plays a cutscene in which Baron, Smartlee and Norab, all spawned as player creeps, talk. Baron
 * and then Smartlee run onto the two catapults and away. AfterThat waits for the previous dialog
 * or movement, and AfterTime waits a fixed time. textProp carries the current bubble id from one
 * bubble call to the next and is removed before each run.
 */
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
	class Level2_1Post : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		/// <summary>
		/// The extra launch distance given to both catapults, at positions 27 and 30.
		/// </summary>
		float extraLaunchDistance = 20;
		public override void Initialize()
		{
			base.Initialize();
		
			If.True();
			Do.Camera.SetSwaying();
			// Enemy fighting AI is switched on in the same first step that closes the sandwich and
			// places the cast.
			Do.GameScreen.SetEnemyFightingAiEnabled(true);
			Do.SetSandwichClosed();
		
			Do.Audio.PlaySong(GameScreen.Norab);
		
			Do.SpawnPlayerCreep("Baron", "Baron", 15);
			Do.AnimateCreep("Baron", "IdleRight");
		
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 10);
			Do.AnimateCreep("Smartlee", "IdleRight");
		
			Do.SpawnPlayerCreep("Norab", "Norab", 37);
			Do.AnimateCreep("Norab", "IdleLeft");
		
			Do.Camera.MoveTo(20, 0);
			Do.CreatePlayerCatapult(27, extraLaunchDistance);
			Do.CreatePlayerCatapult(30, extraLaunchDistance);
		
			Do.TransitionSandwichOpen();
			AfterTime(startLevelTransitionTime);
		
		
			int textProp = Do.ShowSpeechBubble("Baron");
			Do.AnimateCreep("Baron", "TalkRight");
		
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_2-1Post_1");
		
			AfterThat();
			textProp = Do.ShowExclamationBubble("Norab", textProp);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Norab", "TalkLeft");
			Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
			Do.DialogBox.ShowDialogTop("2", "T_2-1Post_2");
		
			AfterThat();
			textProp = Do.ShowSpeechBubble("Norab", textProp);
			Do.DialogBox.ShowDialogTop("3", "T_2-1Post_3");
		
			AfterThat();
		
		
			textProp = Do.ShowExclamationBubble("Baron", textProp);
			Do.AnimateCreep("Norab", "IdleLeft");
		
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);
			Do.DialogBox.ShowDialogTop("4", "T_2-1Post_4");
		
			AfterThat();
		
			Do.Props.RemoveProp(textProp);
		
			// Baron runs to 27, where the first catapult stands, and 0.5 later runs on to 200. A
			// water splash plays 2 after that.
			Do.RunTo("Baron", 27);
			AfterThat();
		
			textProp = Do.ShowExclamationBubble("Baron", textProp);
			Do.AnimateCreep("Baron", "UpsetRight");
		
			AfterTime(.5f);
			Do.RunTo("Baron", 200);
		
			Do.Props.RemoveProp(textProp);
		
			AfterTime(2);
		
			Do.Audio.PlaySound(GameScreen.waterSplash);
		
			AfterTime(1);
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
		
			// The text color goes back to Normal here, after the Angry dialog 4.
			textProp = Do.PlayCharacterSurprise("Smartlee", textProp);
			Do.AnimateCreep("Smartlee", "RunRight", 2);
		
		
			Do.DialogBox.ShowDialogTop("5", "T_2-1Post_5");
		
			AfterThat();
		
			Do.Props.RemoveProp(textProp);
		
			Do.RunTo("Smartlee", 5);
		
			// c1 spawns at -5, behind Smartlee at 5, and attacks once that step ends. Smartlee
			// then runs to 30, the second catapult, and then to 100, ending on another splash.
			Do.SpawnPlayerCreep("ClawstrichBlue", "c1", -5);
			Do.Camera.MoveTo(15, 1);
		
			AfterThat();
		
			Do.AnimateCreep("c1", "AttackRight", 1);
	
			AfterTime(.25f);
		
			textProp = Do.PlayCharacterSurprise("Smartlee", textProp);
			Do.AnimateCreep("Smartlee", "RunLeft", 2);
		
			AfterTime(1);
		
		
			Do.Props.RemoveProp(textProp);
			Do.RunTo("Smartlee", 30);
		
			AfterThat();
		
			textProp = Do.ShowExclamationBubble("Smartlee", textProp);
		
			AfterTime(.25f);
		
			Do.RunTo("Smartlee", 100);
		
			AfterTime(.25f);
		
			Do.Props.RemoveProp(textProp);
		
			AfterTime(1);
		
			Do.Audio.PlaySound(GameScreen.waterSplash);
		
			AfterTime(1);
		
			Do.Audio.FadeMusicOut(2);
		
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		
		}
	}
}
