/*
 * Defines the level 1-5 scripts, each built on GameScreenScriptEngine: Initialize calls
 * base.Initialize and then queues If conditions and Do actions. Level1_5Post is a cutscene. It
 * places Baron, three WoodenGuyBlack enemies and Smartlee, and plays dialogs T_1-5Post_1 to 13
 * with props and animations. It swaps to the 1-5PostChange scene behind a sandwich transition and
 * ends with EndCinematic. Steps are chained with AfterTime delays, AfterThat and
 * If.DismissedDialog gates. Gold and Silver load timed spawns from CSV, and Silver also wins when
 * the first enemy building falls.
 */
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using StateInterpolationPlugin;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Input;
using NewBaron.Data;
using CreepBase = NewBaron.Entities.GameScreen.CreepBase;


namespace NewBaron.Data.Levels
{
	class Level1_5Post : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            // propId is overwritten by every ShowProp, ShowSpeechBubble and PlayCharacterSurprise
            // call, so an older handle is lost once a new prop is shown; its RemoveProp has to be
            // queued before that.
            int propId;
            // Kept apart from propId so the exclamation prop can still be removed after Smartlee
            // leaves, even though propId has changed by then.
            int exclamationId;

            // The braces below are only C# scopes and do not group or end the script sequence;
            // calls after a closing brace still follow on from the steps inside it.
            If.True();
            {
                // START setup cinematic
                Do.SetSandwichClosed();
                Do.Audio.FadeMusicOut(0);
                Do.Audio.PlaySong(GameScreen.Smartlee2);

                // The third argument is the x position: Baron at 50, the three enemies beside him
                // at 47, 49 and 45, and Smartlee far back at 5.
                Do.SpawnPlayerCreep("Baron", "Baron", 50);
                Do.SpawnEnemyCreep("WoodenGuyBlack", "Black", 47);
                Do.SpawnEnemyCreep("WoodenGuyBlack", "Black2", 49);
                Do.SpawnEnemyCreep("WoodenGuyBlack", "Black3", 45);
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 5);

                Do.AnimateCreep("Baron", "IdleRight");
                Do.AnimateCreep("Smartlee", "IdleRight");

                // The camera is placed before the sandwich opens, so the scene is already framed
                // when it becomes visible.
                Do.Camera.MoveTo(15, 0);
                AfterTime(.25f);
                Do.TransitionSandwichOpen();

                // startLevelTransitionTime comes from the base engine; the first dialog waits that
                // long for the opening transition.
                AfterTime(startLevelTransitionTime);

                Do.DialogBox.ShowDialogTop("1", "T_1-5Post_1");
                Do.AnimateCreep("Smartlee", "TalkRight");
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
                AfterThat();
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.Props.RemoveProp(propId);

                //End setup cinematic

                Do.RunTo("Baron", -30);

                // The enemies walk toward x 0 while Baron runs to -30, so they trail behind him.
                Do.WalkTo("Black", 0);
                Do.WalkTo("Black2", 0);
                Do.WalkTo("Black3", 0);

                AfterTime(1.2f);

                // The game stays paused while dialog 2 is up; the bubble removal and unpause are
                // gated on the player dismissing that dialog.
                Do.PauseGame();
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.DialogBox.ShowDialogTop("2", "T_1-5Post_2");
                If.DismissedDialog("2");
                Do.Props.RemoveProp(propId);
                Do.UnpauseGame();

                AfterTime(.6f);

                Do.PauseGame();
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.DialogBox.ShowDialogTop("3", "T_1-5Post_3");
                If.DismissedDialog("3");
                Do.Props.RemoveProp(propId);
                Do.UnpauseGame();

                AfterTime(.9f);

                Do.PauseGame();
                // Emphasize stays in effect for dialog 4 and is only reset to Normal before dialog
                // 5, after the scene change.
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                exclamationId = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Baron");
                Do.DialogBox.ShowDialogTop("4", "T_1-5Post_4");
                // Unlike dialogs 2 and 3, this step uses AfterThat rather than If.DismissedDialog
                // before the camera moves and the game unpauses.
                AfterThat();
                Do.Camera.MoveTo(0, 3);
                Do.UnpauseGame();
                AfterTime(.7f);
            }
            Do.ExitCameraLeftRunning("Smartlee");
            Do.Props.RemoveProp(exclamationId);
            Do.Props.RemoveProp(propId);


            {
                // START transition circle
                AfterTime(.5f);

                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                AfterTime(2f);

                // The 2 s wait lets the closing transition finish, so the creep removal, scene
                // swap and Baron's respawn at 50 happen off screen.
                Do.KillAllCreepsSkipDeathAnimation();
                Do.SetLevelInfoScene("1-5PostChange");
                Do.SpawnPlayerCreep("Baron", "Baron", 50);
                AfterTime(1);
                Do.TransitionSandwichOpen();

                // END transition circle
                Do.RunTo("Baron", 1);
                AfterThat();
                AfterTime(.25f);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("5", "T_1-5Post_5");
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.AnimateCreep("Baron", "TalkLeft");
                AfterThat();

                // spawn smartlee here
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 50);
                Do.AnimateCreep("Baron", "IdleLeft");
                Do.Props.RemoveProp(propId);
                Do.RunTo("Smartlee", 7);
                AfterThat();

                Do.AnimateCreep("Smartlee", "TalkLeft");
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
                Do.DialogBox.ShowDialogTop("6", "T_1-5Post_6");
                AfterThat();
                Do.Props.RemoveProp(propId);
            }
            // PlayCharacterSurprise takes the current handle and returns a new one, which replaces
            // propId so that later removals target it.
            propId = Do.PlayCharacterSurprise("Baron", propId);
            Do.AnimateCreep("Smartlee", "IdleLeft");
            // CreepBase.Tools is passed only for this RunRight animation.
            Do.AnimateCreep("Baron", "RunRight", CreepBase.Tools);

            AfterTime(1f);
            Do.DialogBox.ShowDialogTop("7", "T_1-5Post_7");
            propId = Do.ShowSpeechBubble("Baron", propId);
            Do.AnimateCreep("Baron", "TalkRight");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            AfterThat();
            Do.Props.RemoveProp(propId);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("8", "T_1-5Post_8");
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkRight");
            AfterThat();

            Do.AnimateCreep("Smartlee", "TalkLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
            Do.DialogBox.ShowDialogTop("9", "T_1-5Post_9");
            AfterThat();

            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Baron", "UpsetRight");
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Baron");
            Do.Camera.Shake(2f, 2, 0.05f);
            // Angry applies to dialog 10 only; Normal is restored before dialogs 11 and 12.
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
            Do.DialogBox.ShowDialogTop("10", "T_1-5Post_10");
            AfterThat();

            Do.AnimateCreep("Smartlee", "TalkLeft");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            // One dialog id, "11,12", carries two text keys.
            Do.DialogBox.ShowDialogTop("11,12", "T_1-5Post_11", "T_1-5Post_12");
            // Smartlee2 is started again here because the music was faded out before the scene
            // change.
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            AfterThat();

            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Baron", "CelebrateRight");
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
            Do.DialogBox.ShowDialogTop("13", "T_1-5Post_13");
            AfterThat();




            {
                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                // EndCinematic is queued after endLevelTransitionTime so the closing transition
                // can play out first.
                AfterTime(endLevelTransitionTime);
            }
            Do.EndCinematic();

		}
	}

	/// <summary>
	/// Adds only the CSV timed spawns; no If/Do steps of its own, including no win condition.
	/// </summary>
	class Level1_5Gold : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();
        }
    }

    /// <summary>
    /// Camera pan for the Silver intro: move to x 10, wait for a 3 s timer named "1", then move to
    /// (70, 13).
    /// </summary>
    class Level1_5SilverPre : GameScreenScriptEngine
    {


        public override void Initialize()
        {
            base.Initialize();

            If.True();
            Do.Camera.MoveTo(10, 0);
            Do.Time.Delay("1", 3);
            AfterThat();
            Do.Camera.MoveTo(70, 13);
        }

    }

    class Level1_5Silver : GameScreenScriptEngine
    {


        public override void Initialize()
        {
            base.Initialize();

            SetTimedSpawnsFromCsv();
            
            // BuildingOrder[0] is the first entry in BuildingInfo's order list; its death ends the
            // level as a win.
            If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
            Do.EndLevelWin();
            
        }

    }

}
