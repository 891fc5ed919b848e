/*
 * Plays the opening cinematic before the level. Baron and Smartlee stand left of Nora; Nora speaks
 * and walks, then Baron and Smartlee answer while the song changes with the speaker. One bubble
 * id, selectedSpeachBubble, is threaded through the script. Calls that take the previous id and
 * return a new one hand the bubble from one state or speaker to the next, and RemoveProp clears it
 * before characters move or the scene ends.
 */
using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;


using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
	class Level3_7Pre
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			Do.SetSandwichClosed();
			// #_7-P_1
			//Nora Black Forest
			//Baron and Smartlee Start small talk
			Do.Audio.PlaySong(GameScreen.Nora);
			// Positions are x values. Baron is at -4 with Smartlee behind him at -10, Nora faces
			// them at 3, and the camera starts at -5.
			Do.SpawnPlayerCreep("Baron", "Baron", -4);
			Do.AnimateCreep("Baron", "IdleRight");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", -10);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.SpawnEnemyCreep("Nora", "Nora", 3);
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.Camera.MoveTo(-5);
			Do.TransitionSandwichOpen();
			// AfterTime(startLevelTransitionTime) keeps Nora's first line back until the
			// transition has had that long to open.
			AfterTime(startLevelTransitionTime);
			int selectedSpeachBubble = Do.ShowSpeechBubble("Nora");
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_3-7Pre_1","T_3-7Pre_2");
			AfterThat();

			// #_7-P_2
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowDialogTop("3", "T_3-7Pre_3");
			AfterThat();
			// #_7-P_3
			Do.Props.RemoveProp(selectedSpeachBubble);
			// The camera move to 10 is issued together with Nora's walk to 12. AfterThat then
			// waits before she turns and talks again.
			Do.Camera.MoveTo(10, 3);
			Do.WalkTo("Nora", 12);
			AfterThat();
			Do.AnimateCreep("Nora", "TalkRight");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			selectedSpeachBubble = Do.ShowSpeechBubble("Nora");
			Do.DialogBox.ShowDialogTop("4", "T_3-7Pre_4");
			AfterThat();
			// The music fades out over 2 before Baron walks to 5. The Baron song starts only after
			// his exclamation, the Ding and a 1.5 pause.
			Do.Audio.FadeMusicOut(2);
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.AnimateCreep("Nora", "IdleRight");
			// #_7-P_4
			Do.WalkTo("Baron", 5);
			AfterThat();
			selectedSpeachBubble = Do.ShowExclamationBubble("Baron");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.Audio.PlaySound(GlobalContent.Ding);
			AfterTime(1.5f);
			Do.Audio.PlaySong(GameScreen.Baron);
			Do.AnimateCreep("Baron", "TalkLeft");
			// The exclamation bubble's id is passed in and the returned id replaces it, so the
			// single variable keeps tracking the current bubble.
			selectedSpeachBubble = Do.ShowSpeechBubble("Baron", selectedSpeachBubble);
			Do.DialogBox.ShowDialogTop("5", "T_3-7Pre_5");
			AfterThat();
			// #_7-P_5
			Do.AnimateCreep("Smartlee", "TalkRight");
			Do.AnimateCreep("Baron", "IdleLeft");
			selectedSpeachBubble = Do.ShowSpeechBubble("Smartlee", selectedSpeachBubble);
			Do.Audio.FadeMusicOut(1);
			Do.DialogBox.ShowDialogTop("6", "T_3-7Pre_6");
			AfterThat();
			// #_7-P_6
			selectedSpeachBubble = Do.PlayCharacterSurprise("Baron", selectedSpeachBubble);
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "UpsetLeft");
			AfterTime(1.5f);
			Do.Audio.PlaySong(GameScreen.Smartlee2);
			selectedSpeachBubble = Do.ShowExclamationBubble("Smartlee", selectedSpeachBubble);
			Do.Audio.PlaySound(GlobalContent.Ding);
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.AnimateCreep("Smartlee", "TalkRight");
			// #_7-P_7
			Do.DialogBox.ShowDialogTop("7", "T_3-7Pre_7");
			AfterThat();
			selectedSpeachBubble = Do.ShowSpeechBubble("Baron", selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "TalkLeft");
			// #_7-P_8
			Do.DialogBox.ShowDialogTop("8", "T_3-7Pre_8");
			AfterThat();
			Do.AnimateCreep("Baron", "IdleLeft");
			// One RemoveProp at the end clears whichever bubble the chain last produced, before
			// the transition closes.
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
