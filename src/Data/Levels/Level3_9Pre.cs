/*
 * Plays the cinematic before the level. Baron and Smartlee run in from the left toward the enemy
 * creep Rob, spawned as RoboBaron, and Rob gives most of the dialog while Baron answers once. Two
 * bubble ids are kept. One is passed along the chain of speaker changes; the other holds
 * Smartlee's exclamation so it can be removed on its own.
 */
using NewBaron.Screens;
using FlatRedBall.Localization;


using NewBaron.ScreenScripting;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities;
using FlatRedBall.Localization;

namespace NewBaron.Data.Levels
{
	class Level3_9Pre
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			Do.SetSandwichClosed();

			// Rob stands at 28 facing left, while Baron and Smartlee start off to the left at -45
			// and -55.
			Do.SpawnEnemyCreep("RoboBaron","Rob",28);
			Do.AnimateCreep("Rob", "IdleLeft");

			Do.SpawnPlayerCreep("Baron","Baron",-45);
			Do.AnimateCreep("Baron", "IdleRight");

			Do.SpawnPlayerCreep("Smartlee","Smartlee",-55);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.Camera.MoveTo(-20);
			Do.TransitionSandwichOpen();
			// The camera moves to 15 while Baron runs to 0 and Smartlee to -5, and AfterThat
			// follows all three before the Ding.
			Do.Camera.MoveTo(15,4);
			Do.RunTo("Baron", 0);
			Do.RunTo("Smartlee", -5);
			AfterThat();
			Do.Audio.PlaySound(GlobalContent.Ding);
			int selectedSpeachBubble = Do.ShowExclamationBubble("Baron");
			// Smartlee's exclamation gets its own id because the main chain continues from Baron's
			// bubble. The temporary one is removed once Rob starts talking.
			int tempSelectedSpeachBubble = Do.ShowExclamationBubble("Smartlee");
			AfterTime(1f);
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleRight");
			// Rob's speech bubble takes over the id from Baron's exclamation.
			selectedSpeachBubble = Do.ShowSpeechBubble("Rob", selectedSpeachBubble);
			Do.Props.RemoveProp(tempSelectedSpeachBubble);
			Do.AnimateCreep("Rob", "TalkLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.Audio.PlayDefaultSong();
			Do.DialogBox.ShowDialogTop("1", "T_3-9Pre_1");
			AfterThat();
			// #_9-P_4
			selectedSpeachBubble = Do.PlayCharacterSurprise("Baron", selectedSpeachBubble);
			Do.AnimateCreep("Rob", "IdleLeft");			
			Do.AnimateCreep("Baron", "TalkRight");	
			Do.DialogBox.SetTextStyle(TextStyle.Angry);
			Do.DialogBox.ShowDialogTop("2", "T_3-9Pre_2");
			AfterThat();
			selectedSpeachBubble = Do.ShowSpeechBubble("Rob",selectedSpeachBubble);
			Do.AnimateCreep("Rob", "TalkLeft");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("3", "T_3-9Pre_3","T_3-9Pre_4","T_3-9Pre_5");
			AfterThat();
			
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			selectedSpeachBubble = Do.ShowExclamationBubble("Rob",selectedSpeachBubble);
			Do.Audio.PlaySound(GlobalContent.Ding);
			Do.DialogBox.ShowDialogTop("6", "T_3-9Pre_6");
			AfterThat();
			// #_9-P_6
			selectedSpeachBubble = Do.ShowSpeechBubble("Rob",selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("7", "T_3-9Pre_7");
			AfterThat();
			// #_9-P_7
			selectedSpeachBubble = Do.PlayCharacterSurprise("Rob", selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Angry);
			Do.DialogBox.ShowDialogTop("8", "T_3-9Pre_8");
			AfterThat();
			// #_9-P_8
			selectedSpeachBubble = Do.ShowSpeechBubble("Rob",selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("9", "T_3-9Pre_9");
			AfterThat();
			// #_9-P_9
			Do.WalkTo("Rob", 200);
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
