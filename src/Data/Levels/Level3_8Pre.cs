/*
 * Plays the cinematic before the level. Nora, Baron and Smartlee walk right in a line and stop
 * when Nora spots a green bear placed to the right as b1. The camera pans to the bear and back
 * before Nora speaks. Walks and camera pans are issued together ahead of a single AfterThat, which
 * marks where the next step begins.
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
	class Level3_8Pre
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			Do.SetSandwichClosed();
			Do.Audio.PlayDefaultSong();

			//Nora Black Forest
			//Baron and Smartlee Start small talk
			Do.SpawnEnemyCreep("BearGreen", "b1", 65);
			Do.SpawnPlayerCreep("Baron", "Baron", 19);
			Do.AnimateCreep("Baron", "IdleRight");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 13);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.SpawnEnemyCreep("Nora", "Nora", 25);
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.Camera.MoveTo(25);
			Do.TransitionSandwichOpen();
			// Each character walks 10 to the right, keeping the 6-unit gaps: Smartlee 13 to 23,
			// Baron 19 to 29, Nora 25 to 35.
			Do.WalkTo("Nora", 35);
			Do.WalkTo("Baron", 29);
			Do.WalkTo("Smartlee", 23);
			// Unlike the plain MoveTo calls in the other cinematics, the pans in this script use
			// MoveToForAfterThat ahead of AfterThat. This first one uses startLevelTransitionTime
			// as its second argument.
			Do.Camera.MoveToForAfterThat(35, startLevelTransitionTime);
			AfterThat();
			Do.Audio.FadeMusicOut(1);
			int selectedSpeachBubble = Do.ShowExclamationBubble("Nora");
			Do.AnimateCreep("Nora", "IdleRight");
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.Audio.PlaySound(GlobalContent.Ding);
			AfterTime(1.5f);
			Do.Props.RemoveProp(selectedSpeachBubble);
			// b1 steps from 65 to 63 while the camera pans to 50 with a second argument of .5.
			Do.WalkTo("b1", 63);
			Do.Camera.MoveToForAfterThat(50, .5f);
			AfterThat();

			Do.Audio.PlaySong(GameScreen.Nora);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_3-8Pre_1");
			AfterThat();
			// The camera pans back to 24 before Nora's emphasized line.
			Do.Camera.MoveToForAfterThat(24, .5f);
			AfterThat();

			selectedSpeachBubble = Do.ShowSpeechBubble("Nora");
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowDialogTop("2", "T_3-8Pre_2");
			AfterThat();
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
