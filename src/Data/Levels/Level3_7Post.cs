/*
 * Plays a closing cinematic as one ordered script. With the transition closed, it places Baron,
 * Smartlee and Nora and shows an opening dialog on a raised layer. It then opens the transition
 * and runs Baron's lines and a short walk, and closes the transition before ending the cinematic.
 * AfterThat and AfterTime split the script into steps, each following the one before.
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
	class Level3_7Post
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			// If.True puts the whole script under a condition that holds from the start.
			If.True();
			
			Do.SetSandwichClosed();
			// #_7-P_1
			Do.Audio.PlayDefaultSong();
			Do.SpawnPlayerCreep("Baron", "Baron", 43);
			Do.AnimateCreep("Baron", "IdleLeft");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 50);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.SpawnEnemyCreep("Nora", "Nora", 55);
			Do.AnimateCreep("Nora", "IdleRight");
			Do.Camera.MoveTo(70);
			// The dialog box is lifted above the transition entity while the first line shows with
			// the transition still closed. It is moved back once the transition starts opening.
			Do.MoveDialogBoxToLayerAboveTransitionEntity();
			Do.DialogBox.ShowDialogTop("1", "T_3-7Post_1");
			AfterThat();

			//Baron back to original spot
			Do.Camera.MoveTo(40, 4);
			Do.TransitionSandwichOpen();
			Do.MoveDialogBoxBackToDefaultLayer();

			// Holds Baron's dialog until startLevelTransitionTime has passed after the transition
			// opens.
			AfterTime(startLevelTransitionTime);
			int selectedSpeachBubble = Do.ShowSpeechBubble("Baron");
			Do.AnimateCreep("Baron", "TalkLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("2", "T_3-7Post_2", "T_3-7Post_3", "T_3-7Post_4");
			AfterThat();
			// The bubble id returned by ShowSpeechBubble is kept so this call can remove that same
			// bubble before Baron walks to 35.
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.WalkTo("Baron", 35);
			AfterThat();
			// #_7-P_2
			Do.AnimateCreep("Baron", "TalkLeft");
			selectedSpeachBubble = Do.ShowSpeechBubble("Baron");
			Do.DialogBox.ShowDialogTop("5", "T_3-7Post_5");
			AfterThat();
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowDialogTop("6", "T_3-7Post_6");
			AfterThat();
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("7", "T_3-7Post_7");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.AnimateCreep("Baron", "IdleRight");
			AfterTime(0.5f);
			Do.Audio.FadeMusicOut(2);

			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
