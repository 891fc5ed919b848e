/*
 * Plays the cinematic after the gold result of level 3-10, in two scenes. On the CreditsLevel
 * scene the postman walks up to a hanging Nora and a chain of dialogs runs. The credits then start
 * while songs rotate: each song change waits on a named raw delay and on CreditsFinished still
 * being off. Once credits finish, the screen closes and is rebuilt as the 2_1 scene with a
 * celebrating cast. Three top dialogs play, and the profile state Beat3_10Gold, which the opening
 * check tests for newness, is enabled before the cinematic ends.
 */
#define WindowsPhone
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level3_10GoldPost : NewBaron.ScreenScripting.GameScreenScriptEngine
    {

		public override void Initialize()
		{
			base.Initialize();

            If.Profile.StateIsNew("Beat3_10Gold");

            Do.Hud.HideSkipButton();

            If.True();

# region open transition

            // The scene is built while the sandwich transition is closed; TransitionSandwichOpen
            // at the end of the region reveals it, and startLevelTransitionTime is waited out
            // before the walk begins.
            Do.SetSandwichClosed();
            Do.SetLevelInfoScene("CreditsLevel");
            Do.Audio.SetPlayThunder(false);

            // Spawn takes a creep type, a name and an x position; later calls such as AnimateCreep
            // and WalkTo find the creep by the name, not the type.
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
            // The returned prop id is kept so this bubble can be removed once the dialog is
            // dismissed.
            int sb1 = Do.Props.ShowProp("SpeechBubble", 3, 15, "Nora");
            Do.DialogBox.SetTextStyle(ScreenScripting.TextStyle.Normal);
            Do.MoveDialogBoxToLayerAboveTransitionEntity();
            Do.DialogBox
                .ShowDialog(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "10.4", "T_3-10Post_10.4");
            AfterThat();

            Do.Props.RemoveProp(sb1);
            int noraExcl1 = Do.PlayCharacterSurprise("Postman", sb1);
            AfterTime(2);
            Do.Props.RemoveProp(noraExcl1);

            int sb2 = Do.Props.ShowProp("SpeechBubble", 3, 15, "Nora");
            Do.DialogBox
                .ShowDialog(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "10.5", "T_3-10Post_10.5", "T_3-10Post_10.6", "T_3-10Post_10.7");
            AfterThat();
            Do.Props.RemoveProp(sb2);


            int excl = Do.Props.ShowProp("ExclamationPoint", 3, 15, "Nora");
            Do.Audio.PlaySound(GlobalContent.ExclamationInstance);
            // The third shake argument, 50f / 1000, evaluates to 0.05f.
            Do.Camera.Shake(2f, 2, 50f / 1000);
            Do.DialogBox
                .ShowDialog(NewBaron.Entities.GeneralGui.DialogBox.ScreenPosition.FarBottom, "10.8", "T_3-10Post_10.8");
            AfterThat();

            Do.Props.RemoveProp(excl);
            int sb3 = Do.Props.ShowProp("SpeechBubble", 3, 15, "Nora");
            Do.Audio.PlaySong(GameScreen.Nora2);
            // The delay name Nora2SongFinished must match the string the first AndGroup after
            // ShowCredits checks.
            Do.Time.RawDelay("Nora2SongFinished", 53);
            AfterTime(1);

            Do.Camera.MoveToForAfterThat(-12, 5f);
            AfterThat();

            Do.ShowCredits();

            // The song changes only when both conditions hold: credits still running and the
            // previous song's delay expired. With delays of 53, 122 and 111, Beach1 starts 286
            // after Nora2 if credits are still going.
            If.AndGroup();
            If.IsStateDisabled("CreditsFinished");
            If.Time.RawDelayExpired("Nora2SongFinished");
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

            // Enabling CreditsFinished makes the IsStateDisabled half of every song-change group
            // above false.
            Do.EnableState("CreditsFinished");


# region close transition

            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);

            // The same screen is reused: the first scene's creeps are killed without death
            // animations, and a new cast is spawned on the 2_1 scene.
            Do.SetLevelInfoScene("2_1");
            Do.Audio.SetPlayThunder(false);

            Do.KillAllCreepsSkipDeathAnimation();
            Do.Camera.SetSwaying();
            Do.SetSandwichClosed();

            Do.Audio.PlaySong(GameScreen.Baron);

            Do.SpawnEnemyCreep("RoboBaron", "Rob", 73f);
            Do.AnimateCreep("Rob", "IdleLeft");

            Do.SpawnPlayerCreep("Baron", "Baron", 40f);
            Do.AnimateCreep("Baron", "CelebrateRight");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 36f);
			Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnEnemyCreep("Nora", "Nora2", 77f);
            Do.AnimateCreep("Nora2", "UpsetLeft");

            Do.SpawnPlayerCreep("Postman", "Postman", 32f);
			Do.SpawnPlayerCreep("SpanielGreen", "Spaniel", 46f);
            Do.SpawnPlayerCreep("Elecorn", "Elecorn", 50f);


            Do.SpawnEnemyCreep("CrateMonster", "Crate", 63f);
			Do.SpawnEnemyCreep("CorgiRed", "Corgi", 69f);

            Do.Camera.MoveTo(55, 0);

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);
#endregion

            Do.DialogBox.SetTextStyle(ScreenScripting.TextStyle.Normal);
            Do.DialogBox
                .ShowDialogTop("23", "T_3-10Post_23");
            AfterThat();

            AfterTime(1);

            Do.DialogBox
                .ShowDialogTop("24", "T_3-10Post_24");
            AfterThat();


            AfterTime(1);

            Do.DialogBox
                .ShowDialogTop("25", "T_3-10Post_25");
            AfterThat();


            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);
	// This is Profile.EnableState, not the Do.EnableState used for CreditsFinished; it sets the
	// profile state that the opening StateIsNew check reads.
	Profile.EnableState("Beat3_10Gold");
            AfterTime(2);
            Do.EndCinematic();

        }

    }
}
