/*
 * Plays a long cutscene: Baron, Smartlee, Norab and Nora talk, and Baron fires on Norab amid
 * explosions and smoke. Behind the closed transition, Norab is swapped for a RoboBaron named Rob,
 * who calls in two red bears that run at the pair. AfterThat follows the previous dialog or
 * action, while AfterTime waits a fixed time. textProp holds the current bubble id and is passed
 * into, and reassigned from, each bubble call. Props that must overlap it keep their own ids.
 */
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
	class Level2_10Post : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			
			If.True();
			Do.SetSandwichClosed();
			
			Do.Audio.PlayDefaultSong();
			
			// Smartlee at 40 and Baron at 47 face right, while Norab at 65 and Nora at 77 face
			// left.
			Do.SpawnEnemyCreep("Norab", "Norab", 65);
			Do.AnimateCreep("Norab", "IdleLeft");
			Do.SpawnPlayerCreep("Baron", "Baron", 47);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 40);
			Do.AnimateCreep("Smartlee", "IdleRight");	
			Do.SpawnEnemyCreep("Nora", "Nora", 77);
			Do.AnimateCreep("Nora", "IdleLeft");
			
			Do.Camera.MoveTo(60,0);
			
			Do.TransitionSandwichOpen();
			
			AfterTime(startLevelTransitionTime);
			int textProp = Do.ShowSpeechBubble("Norab");
			Do.AnimateCreep("Norab", "TalkLeft");
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			// The first argument to ShowDialogTop matches the number of its first text key, for
			// example "4" with keys 4 to 6 below.
			Do.DialogBox.ShowDialogTop("1", "T_2-10Post_1");
			
			AfterThat();
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.AnimateCreep("Norab", "IdleLeft");
			textProp = Do.ShowExclamationBubble("Nora", textProp);
			Do.DialogBox.ShowDialogTop("2", "T_2-10Post_2", "T_2-10Post_3");
			AfterThat();
			Do.AnimateCreep("Norab", "TalkLeft");
			Do.AnimateCreep("Nora", "IdleLeft");
			textProp = Do.ShowSpeechBubble("Norab", textProp);
			Do.DialogBox.ShowDialogTop("4", "T_2-10Post_4", "T_2-10Post_5", "T_2-10Post_6");
			
			AfterThat();
			
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			Do.AnimateCreep("Norab", "IdleLeft");
			textProp = Do.ShowExclamationBubble("Baron", textProp);
			Do.Audio.FadeMusicOut(1f);
			
			AfterTime(1);
			
			// Emphasize stays set for dialog 7, and the Baron song replaces the faded music.
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
			Do.Audio.PlaySong(GameScreen.Baron);
			Do.AnimateCreep("Baron", "CelebrateRight");
			Do.DialogBox.ShowDialogTop("7", "T_2-10Post_7");
			
			AfterThat();
			
			Do.AnimateCreep("Baron", "ShootRight", 1);
			Do.Audio.PlaySound(GameScreen.shot_ability);
			Do.Camera.Shake(2, 2, 0.05f);
			
			// The current bubble is removed before the shot sequence, and a new chain is started
			// from the same variable at the next bubble.
			Do.Props.RemoveProp(textProp);
			
			// Each explosion keeps its own id because they overlap. Explosion 1 is shown at 0 and
			// removed at 0.75, explosion 2 at 0.25 and 1.0, and explosion 3 at 0.5 and 1.5, each
			// time counted from the shot.
			int explodeProp1 = Do.Props.ShowProp("Explode", 0, 0, "Norab");
			AfterTime(0.25f);
			int explodeProp2 = Do.Props.ShowProp("Explode", 1, 4, "Norab");
			// From here Norab alternates RunLeft and RunRight every 0.25 until the transition
			// closes, 2.0 after the shot.
			Do.AnimateCreep("Norab", "RunLeft", 1);
			textProp = Do.ShowExclamationBubble("Norab", textProp);
			AfterTime(0.25f);
			int explodeProp3 = Do.Props.ShowProp("Explode", -2, 2, "Norab");
			Do.AnimateCreep("Norab", "RunRight", 1);
			Do.AnimateCreep("Baron", "IdleGunRight");
			AfterTime(0.25f);
			
			Do.AnimateCreep("Norab", "RunLeft", 1);
			Do.Props.RemoveProp(explodeProp1);
			textProp = Do.ShowExclamationBubble("Nora", textProp);
			Do.AnimateCreep("Nora", "RunLeft", 1);
			
			// Two smoke emitters from the MediumArea group start together, at 63 and 67.
			Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 63, 1.5f, 1, 2.5, Screens.TimerType.AbsoluteTime);
			Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 67, 1.5f, 1, 2.5, Screens.TimerType.AbsoluteTime);
			
			AfterTime(0.25f);
			Do.Props.RemoveProp(explodeProp2);
			Do.AnimateCreep("Norab", "RunRight", 1);
			
			AfterTime(0.25f);
			Do.AnimateCreep("Norab", "RunLeft", 1);
			Do.Props.RemoveProp(textProp);
			
			AfterTime(0.25f);
			Do.Props.RemoveProp(explodeProp3);
			Do.AnimateCreep("Norab", "RunRight", 1);
			
			AfterTime(0.25f);
			Do.AnimateCreep("Norab", "RunLeft", 1);
			
			AfterTime(0.25f);
			Do.AnimateCreep("Norab", "RunRight", 1);
			
			Do.Audio.FadeMusicOut(2);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			
			// With the transition closed, Norab runs off to 200 and Rob spawns at 65, Norab's
			// starting position. The swap stays out of view until the transition opens 1.5 later.
			Do.RunTo("Norab", 200);
			
			Do.SpawnEnemyCreep("RoboBaron", "Rob", 65);
			Do.AnimateCreep("Rob", "IdleLeft");
			
			AfterTime(1.5f);
			
			Do.TransitionSandwichOpen();
			AfterTime(startLevelTransitionTime);
		
			textProp = Do.ShowExclamationBubble("Smartlee", textProp);
			Do.AnimateCreep("Smartlee", "RunRight", 1);

			Do.AnimateCreep("Nora", "RunLeft", 1);
			// Nora's exclamation gets its own id because textProp is already on Smartlee's bubble.
			// It is removed on its own one step later.
			int norasExclamation = Do.ShowExclamationBubble("Nora");
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			
			AfterTime(1.5f);
			
			textProp = Do.PlayCharacterSurprise("Baron", textProp);
			Do.Props.RemoveProp(norasExclamation);
			Do.AnimateCreep("Baron", "RunRight", 1);
			
			AfterTime(.5f);
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
			Do.DialogBox.ShowDialogTop("9", "T_2-10Post_9");
			Do.Audio.PlaySong(GameScreen.Robaron);
			
			AfterThat();
			textProp = Do.PlayCharacterSurprise("Baron", textProp);
			// Dialog 10 switches back to Normal, so only dialog 9 is emphasized.
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			Do.DialogBox.ShowDialogTop("10", "T_2-10Post_10");
			
			AfterThat();
			
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.AnimateCreep("Rob", "TalkLeft");
			
			textProp = Do.ShowSpeechBubble("Rob", textProp);
			Do.DialogBox.ShowDialogTop("11", "T_2-10Post_11", "T_2-10Post_12", "T_2-10Post_13", "T_2-10Post_14");
			
			AfterThat();
			
			textProp = Do.ShowExclamationBubble("Rob", textProp);
			
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
			Do.DialogBox.ShowDialogTop("15", "T_2-10Post_15", "T_2-10Post_16");
			
			AfterThat();
			
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			
			Do.Props.RemoveProp(textProp);
			
			Do.AnimateCreep("Rob", "IdleLeft");
			AfterTime(.5f);
			Do.AnimateCreep("Rob", "IdleRight");
			
			// Two BearRed creeps spawn at 85 and 89, to the right of Nora at 77. Rob then speaks
			// while the camera moves to 68.
			Do.SpawnEnemyCreep("BearRed", "b1", 85);
			Do.SpawnEnemyCreep("BearRed", "b2", 89);
			
			AfterTime(.25f);
			
			Do.AnimateCreep("Rob", "TalkRight");
			Do.Camera.MoveTo(68, .33f);
			textProp = Do.ShowSpeechBubble("Rob", textProp);
			Do.DialogBox.ShowDialogTop("17", "T_2-10Post_17");
			AfterThat();
			
			Do.AnimateCreep("Rob", "IdleRight");
			
			textProp = Do.ShowExclamationBubble("b1", textProp);
			Do.Audio.PlaySound(GlobalContent.DingInstance);
			AfterTime(1);
			
			Do.Props.RemoveProp(textProp);
			
			Do.AnimateCreep("Rob", "IdleLeft");
			// b2 runs to 49 and b1 to 42, just past Baron at 47 and Smartlee at 40. The two
			// position checks below react to each arrival.
			Do.RunTo("b2", 49);
			Do.RunTo("b1", 42);
			
			Do.Camera.MoveTo(60, 1);
			
			If.Enemy.HasReachedPosition(49);
			Do.AnimateCreep("Baron", "RunRight", 1);
			// A new chain starts here without a previous id, since the earlier one was removed.
			// Smartlee's surprise is then given this id.
			textProp = Do.PlayCharacterSurprise("Baron");
			If.Enemy.HasReachedPosition(42);
			Do.AnimateCreep("Smartlee", "RunRight", 1);
			textProp = Do.PlayCharacterSurprise("Smartlee", textProp);
			
			AfterThat();
			
			// This closing step follows the reaction at position 42. EndCinematic runs after the
			// end transition time.
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
			
			
			
			
		}
	}
}
