/*
 * Plays the cinematic after the silver result of level 3-10. It opens like the gold cinematic,
 * with the postman walking up to a hanging Nora on the CreditsLevel scene, but here the postman
 * says his lines and exits left, and the LoveLetter song opens the credits. Songs then rotate on
 * named raw delays while CreditsFinished stays off. After the credits, the music fades and Nora
 * speaks two lines, the second in the Angry style. The screen then closes and enables
 * Beat3_10Silver in the profile before the cinematic ends.
 */
#define WindowsPhone
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_10SilverPost : NewBaron.ScreenScripting.GameScreenScriptEngine
	{

		public override void Initialize()
		{
			base.Initialize();

            If.Profile.StateIsNew("Beat3_10Silver");


            Do.Hud.HideSkipButton();

            If.True();

            # region open transition

            Do.SetSandwichClosed();
            Do.SetLevelInfoScene("CreditsLevel");
            Do.Audio.SetPlayThunder(false);

            Do.SpawnEnemyCreep("Nora", "Nora", -31f);
            Do.AnimateCreep("Nora", "HangingLeft");

            Do.SpawnEnemyCreep("Postman", "Postman", -55f);

            AfterTime(1);
            Do.Camera.MoveTo(-25, 0);

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);
            # endregion

            Do.WalkTo("Postman", -34);
            AfterThat();
            AfterTime(.5f);

            Do.Audio.PlaySound(GlobalContent.Ding);
            int postmanExcl1 = Do.ShowExclamationBubble("Postman");
            AfterTime(2f);
            Do.Props.RemoveProp(postmanExcl1);

            AfterTime(1);

            Do.AnimateCreep("Postman", "HandLetterRight");

            AfterTime(1);
            // Unlike the gold cinematic, this bubble comes from ShowSpeechBubble on the postman;
            // its returned id is removed after the dialog.
            int sb1 = Do.ShowSpeechBubble("Postman");
            Do.DialogBox.SetTextStyle(ScreenScripting.TextStyle.Normal);
            Do.MoveDialogBoxToLayerAboveTransitionEntity();
            Do.DialogBox
                .ShowDialog(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "7", "T_3-10Post_7", "T_3-10Post_8", "T_3-10Post_9");
            AfterThat();

            Do.Props.RemoveProp(sb1);
            AfterTime(1);

            Do.ExitCameraLeft("Postman");

            AfterTime(2);

            Do.Audio.PlaySong(GameScreen.LoveLetter);
            // The name LoveLetterSongFinished is what the first AndGroup after ShowCredits waits
            // on. The delays 50, 122 and 111 add up to 283 before Beach1 starts, if credits are
            // still running.
            Do.Time.RawDelay("LoveLetterSongFinished", 50);
            AfterTime(3);

            Do.Camera.MoveToForAfterThat(-9, 5f);
            AfterThat();

            Do.ShowCredits();

            If.AndGroup();
            If.IsStateDisabled("CreditsFinished");
            If.Time.RawDelayExpired("LoveLetterSongFinished");
            If.EndGroup();

            Do.Audio.PlaySong(GameScreen.Happy1);
            Do.Time.RawDelay("Happy1SongFinished", 122);

            If.AndGroup();
            If.IsStateDisabled("CreditsFinished");
            If.Time.RawDelayExpired("Happy1SongFinished");
            If.EndGroup();

            Do.Audio.PlaySong(GameScreen.Snow2);
            Do.Time.RawDelay("Snow2SongFinished", 111);

            If.AndGroup();
            If.IsStateDisabled("CreditsFinished");
            If.Time.RawDelayExpired("Snow2SongFinished");
            If.EndGroup();

            Do.Audio.PlaySong(GameScreen.Beach1);

            If.CreditsAreFinished();

			// Enabling CreditsFinished turns off the IsStateDisabled half of every song-change
			// group above.
			Do.EnableState("CreditsFinished");

			Do.Audio.PlaySound(GlobalContent.Ding);
			Do.Audio.FadeMusicOut(.5f);
			int excl1 = Do.Props.ShowProp("ExclamationPoint", 3, 15, "Nora");
			AfterTime(1.5f);
            Do.Props.RemoveProp(excl1);
			int sb2 = Do.Props.ShowProp("SpeechBubble", 3, 15, "Nora");

			Do.DialogBox
				.ShowDialogBottom("10.9", "T_3-10Post_10.9");
			AfterThat();

			Do.Audio.PlaySound(GameScreen.haha1);
			// The text style stays set until it is changed, so it is put back to Normal once this
			// line is dismissed.
			Do.DialogBox.SetTextStyle(TextStyle.Angry);
			Do.DialogBox
				.ShowDialogBottom("10.10", "T_3-10Post_10.10");
			AfterThat();

			Do.Props.RemoveProp(sb2);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);

			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
            Profile.EnableState("Beat3_10Silver");
			Do.EndCinematic();
        }
    }
}
