/*
 * Scripts the two cutscenes around level 1-7: Level1_7Pre plays Nora, Baron and Smartlee's
 * conversation before the level, and Level1_7Post plays Norab's lines after it. Each Initialize
 * lays the scene out in order as Do actions, with If conditions, AfterThat and AfterTime calls
 * between them gating the actions that follow. Both scenes start from a closed sandwich, open it,
 * and close it again before EndCinematic. A bubble is tracked by the int id that ShowProp or
 * PlayCharacterSurprise returns, and that id must be kept to take the bubble down later. The
 * dialog ids given to ShowDialogTop are the names that If.DismissedDialog waits on.
 */
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using StateInterpolationPlugin;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using NewBaron.Entities.GeneralGui.Texts;
using CreepBase = NewBaron.Entities.GameScreen.CreepBase;

namespace NewBaron.Data.Levels
{
	/// <summary>
	/// Pre-level scene: Nora alone at x 20, then Baron and Smartlee walk in from the left, followed
	/// by a long exchange with bubble and song changes and the close transition.
	/// </summary>
	class Level1_7Pre : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            // Declared outside the braced block below because those braces are only a C# scope,
            // not a body of If.True; the steps after the block reuse the same bubble id.
            int propId;

            If.True();
            {
                // START setup cinematic
                Do.SetSandwichClosed();
                Do.Audio.PlaySong(GameScreen.Nora);
                Do.SpawnPlayerCreep("Nora", "Nora", 20);
                Do.AnimateCreep("Nora", "IdleRight");
                Do.TransitionSandwichOpen();

                Do.Camera.MoveTo(30, 1.5f);
                AfterTime(startLevelTransitionTime);

                // A further quarter-second pause after the opening transition, before the camera
                // shake and the first line.
                AfterTime(.25f);
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.Camera.Shake(2, 2, 0.05f);
                Do.DialogBox.ShowDialogTop("1", "T_1-7Pre_1");
                AfterThat();

                // ShowProp returns an id, which is stored so the bubble can be removed once dialog
                // "3" has been shown.
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Nora");
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("2", "T_1-7Pre_2");
                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogTop("3", "T_1-7Pre_3");
                AfterThat();
                Do.Props.RemoveProp(propId);

                // Baron at -10 and Smartlee at -15 appear to the left of Nora at 20, and the
                // camera then pans from 30 back to 0 toward them.
                Do.SpawnPlayerCreep("Baron", "Baron", -10);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", -15);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.Camera.MoveTo(0, 1.5f);
                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("4", "T_1-7Pre_4");

                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.AnimateCreep("Baron", "CelebrateRight");
                AfterThat();


                // Baron starts walking to 14 and a named 0.25 delay starts with him; the same name
                // "smartleeWalkDelay" is checked further down, so Smartlee sets off a quarter
                // second after Baron.
                Do.WalkTo("Baron", 14);
                Do.Time.RawDelay("smartleeWalkDelay", .25);

                // Baron's bubble id goes in and the id of what replaces it comes back, so propId
                // keeps pointing at the prop to remove next.
                propId = Do.PlayCharacterSurprise("Nora", propId);
                Do.AnimateCreep("Nora", "RunLeft", CreepBase.Weapons);
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogTop("5", "T_1-7Pre_5");
                If.Time.RawDelayExpired("smartleeWalkDelay");
                Do.WalkTo("Smartlee", 8);
                Do.Camera.MoveTo(18, 2);
                // Waits on the dialog shown with id "5"; the string must match the ShowDialogTop
                // id exactly.
                If.DismissedDialog("5");
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.Props.RemoveProp(propId);

                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Nora");
                Do.AnimateCreep("Nora", "TalkLeft");
                // The persistent line has no dialog id and is taken down by
                // DismissPersistentDialog after the group below.
                Do.DialogBox.ShowPersistentDialogTop("T_1-7Pre_6");
                // The scene goes on only once Baron has reached x 14, dialog "5" has been
                // dismissed and 0.4 s have passed, with all three grouped between AndGroup and
                // EndGroup.
                If.AndGroup();
                   If.HasReachedPosition(14, null, "Baron");
                   If.DismissedDialog("5");
                   AfterTime(.4f);
                If.EndGroup();
            }
            // The braces closed above are only a scope, so these steps continue the same chain:
            // they clear Nora's bubble and the persistent line before her exclamation and the
            // ding.
            Do.Props.RemoveProp(propId);
            Do.DialogBox.DismissPersistentDialog();
            propId = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Nora");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.Audio.PlaySound(GlobalContent.DingInstance);
            // Holds the exclamation for 0.65 s before swapping it for a speech bubble.
            AfterTime(.65f);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Nora");
            Do.AnimateCreep("Nora", "TalkLeft");
            Do.DialogBox.ShowDialogTop("7", "T_1-7Pre_7");

            AfterThat();
           
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("8", "T_1-7Pre_8");
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkRight");
            Do.AnimateCreep("Nora", "IdleLeft");
            Do.DialogBox.ShowDialogTop("9", "T_1-7Pre_9");
            AfterThat();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            //Nora talks again
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Nora");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Nora", "TalkLeft");
            Do.DialogBox.ShowDialogTop("10", "T_1-7Pre_10");
            AfterThat();
            // Smartlee's song replaces Nora's while Smartlee takes over, and Nora's song returns
            // before dialog "15".
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.Props.RemoveProp(propId);
            // Nora's bubble id is handed to PlayCharacterSurprise on Smartlee, and the returned id
            // is what the next RemoveProp takes down.
            propId = Do.PlayCharacterSurprise("Smartlee", propId);
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Nora", "IdleLeft");
            Do.AnimateCreep("Smartlee", "RunRight", CreepBase.Tools);
            Do.DialogBox.ShowDialogTop("11", "T_1-7Pre_11");
            AfterThat();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Nora", "IdleLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.DialogBox.ShowDialogTop("12", "T_1-7Pre_12");
            AfterThat();
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Nora", "IdleLeft");
            Do.AnimateCreep("Smartlee", "TalkRight");
            Do.DialogBox.ShowDialogTop("13", "T_1-7Pre_13");
            AfterThat();
            Do.DialogBox.ShowDialogTop("14", "T_1-7Pre_14");
            AfterThat();
            Do.Audio.PlaySong(GameScreen.Nora);
            Do.Props.RemoveProp(propId);
            propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Nora");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Nora", "TalkLeft");
            Do.AnimateCreep("Smartlee", "RunRight", CreepBase.Kraken);
            // Kept in its own variable so Smartlee's exclamation can go after dialog "15" while
            // Nora's bubble in propId stays until after dialog "16".
            int exclamationId = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Smartlee");
            Do.DialogBox.ShowDialogTop("15", "T_1-7Pre_15");
            AfterThat();
            Do.Props.RemoveProp(exclamationId);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize); 
            Do.AnimateCreep("Smartlee", "IdleRight", CreepBase.Tools);
            Do.DialogBox.ShowDialogTop("16", "T_1-7Pre_16");
            AfterThat();
            Do.Props.RemoveProp(propId);
            Do.AnimateCreep("Nora", "IdleLeft");



            {

                // The music fades and the sandwich closes; the endLevelTransitionTime wait comes
                // before EndCinematic.
                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);

            }
            Do.EndCinematic();

		}
    }

    /// <summary>
    /// Post-level scene: Norab is spawned as an enemy at x 37 with the camera jumped straight to
    /// 30, says two lines and walks off to x 80.
    /// </summary>
    class Level1_7Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();


            If.True();
            {
                // START setup cinematic
                Do.SetSandwichClosed();
                Do.Audio.PlaySong(GameScreen.Norab);
                Do.Camera.MoveTo(30, 0);
                Do.SpawnEnemyCreep("Norab", "Norab", 37);
                Do.AnimateCreep("Norab", "IdleLeft");
                Do.TransitionSandwichOpen();

                AfterTime(startLevelTransitionTime);

                Do.AnimateCreep("Norab", "TalkLeft");
                int propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Norab");
                Do.DialogBox.ShowDialogTop("1", "T_1-7Post_1");
                AfterThat();
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
                Do.DialogBox.ShowDialogTop("2", "T_1-7Post_2");
                // Gating on dialog "2" itself, rather than using AfterThat, starts Norab's walk,
                // the bubble removal and a 1 s pause once that dialog is dismissed.
                If.DismissedDialog("2");

                //End setup cinematic
                Do.WalkTo("Norab", 80);
                Do.Props.RemoveProp(propId);
                AfterTime(1);
                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
            }

            Do.EndCinematic();
        }
    }
}
