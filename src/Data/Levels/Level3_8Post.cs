/*
 * Plays the cinematic after the level. Baron and Smartlee talk at the right of the stage; Baron
 * looks around and is startled, the pair argue, and both run off toward x 190 as the transition
 * closes. The script is one ordered chain: AfterThat waits for the last dialog or move, and
 * AfterTime adds fixed pauses. selectedSpeachBubble holds the current bubble's id. Some calls
 * receive it and return the next one, while others start a fresh bubble after an explicit
 * RemoveProp.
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
	class Level3_8Post
		: GameScreenScriptEngine
	{
		
		public override void Initialize()
		{
			base.Initialize();
			If.True();
			
			Do.SetSandwichClosed();
			Do.Audio.PlaySong(GameScreen.Baron);

			// Baron stands at 100 facing left toward Smartlee at 90, with the camera placed at 86.
			Do.SpawnPlayerCreep("Baron", "Baron", 100);
			Do.AnimateCreep("Baron", "IdleLeft");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 90);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.Camera.MoveTo(86);
			Do.TransitionSandwichOpen();
			// Dialog begins only once startLevelTransitionTime has passed after the transition
			// starts opening.
			AfterTime(startLevelTransitionTime);
			int selectedSpeachBubble = Do.ShowSpeechBubble("Baron");
			Do.AnimateCreep("Baron", "CelebrateLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_3-8Post_1");
			AfterThat();

			Do.AnimateCreep("Baron", "TalkLeft");
			Do.DialogBox.ShowDialogTop("2", "T_3-8Post_2");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);

			// Baron alternates IdleLeft and IdleRight with 0.5 pauses, turning back and forth
			// while the music fades over 2.
			Do.AnimateCreep("Baron", "IdleLeft");
			AfterTime(.5f);
			Do.Audio.FadeMusicOut(2);
			Do.AnimateCreep("Baron", "IdleRight");
			AfterTime(.5f);
			Do.AnimateCreep("Baron", "IdleLeft");
			AfterTime(.5f);
			Do.AnimateCreep("Baron", "IdleRight");

			// The camera moves to 93 with a second argument of 1, and AfterTime(1) pauses for the
			// same amount before the Ding and exclamation.
			Do.Camera.MoveTo(93, 1);
			AfterTime(1);

			Do.Audio.PlaySound(GlobalContent.Ding);
			selectedSpeachBubble = Do.ShowExclamationBubble("Baron");
			AfterTime(1);
			Do.AnimateCreep("Baron", "TalkRight");
			selectedSpeachBubble = Do.ShowSpeechBubble("Baron", selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowDialogTop("3", "T_3-8Post_3");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.AnimateCreep("Baron", "IdleRight");
			AfterTime(.5f);
			// The camera returns to 86 with a second argument of .5 as Baron turns left to talk to
			// Smartlee again.
			Do.Camera.MoveTo(86, .5f);
			Do.AnimateCreep("Baron", "TalkLeft");
			selectedSpeachBubble = Do.ShowSpeechBubble("Baron");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("4", "T_3-8Post_4");
			AfterThat();
			Do.AnimateCreep("Baron", "IdleLeft");
			Do.AnimateCreep("Smartlee", "TalkRight");
			// Smartlee's bubble takes over the id of Baron's, so only one bubble is tracked. It is
			// removed before Smartlee's next line starts a new one.
			selectedSpeachBubble = Do.ShowSpeechBubble("Smartlee", selectedSpeachBubble);
			Do.DialogBox.ShowDialogTop("5", "T_3-8Post_5");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.AnimateCreep("Smartlee", "IdleRight");
			AfterTime(.5f);
			selectedSpeachBubble = Do.ShowSpeechBubble("Smartlee");
			Do.Audio.PlaySound(GlobalContent.Ding);
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.AnimateCreep("Smartlee", "TalkRight");
			Do.DialogBox.ShowDialogTop("6", "T_3-8Post_6");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.AnimateCreep("Smartlee", "IdleRight");
			AfterTime(1);
			// PlayCharacterSurprise is called without a previous id here because the last bubble
			// was already removed.
			selectedSpeachBubble = Do.PlayCharacterSurprise("Baron");
			Do.AnimateCreep("Baron", "UpsetLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Angry);
			Do.DialogBox.ShowDialogTop("7", "T_3-8Post_7");
			AfterThat();

			Do.AnimateCreep("Smartlee", "TalkRight");
			selectedSpeachBubble = Do.ShowSpeechBubble("Smartlee", selectedSpeachBubble);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("8", "T_3-8Post_8");
			AfterThat();
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.AnimateCreep("Baron", "TalkLeft");
			selectedSpeachBubble = Do.ShowExclamationBubble("Baron", selectedSpeachBubble);
			// The Baron song is started again; it was faded out earlier in this scene.
			Do.Audio.PlaySong(GameScreen.Baron);
			Do.DialogBox.ShowDialogTop("9", "T_3-8Post_9");
			AfterThat();
			Do.Props.RemoveProp(selectedSpeachBubble);

			// Baron starts running to 190 first. After 0.5 Smartlee gets an exclamation, and 0.5
			// later she runs after him while the camera moves to 130 with a second argument of 4.
			Do.RunTo("Baron", 190);
			AfterTime(.5f);
			selectedSpeachBubble = Do.ShowExclamationBubble("Smartlee");
			AfterTime(.5f);
			Do.RunTo("Smartlee", 190);
			Do.Props.RemoveProp(selectedSpeachBubble);
			Do.Camera.MoveTo(130, 4);
			AfterTime(1.5f);
			// The transition closes 1.5 after the camera move begins, and EndCinematic follows a
			// further endLevelTransitionTime later.
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
