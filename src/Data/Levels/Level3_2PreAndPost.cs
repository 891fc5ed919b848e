/*
 * Scripts the cutscenes before and after level 3-2. Level3_2Pre scatters a swarm of CinemaEgg
 * enemies, has Baron, Smartlee and Nora talk, and pans the camera out to a crate at x 135 and
 * back. Level3_2Post plays a longer exchange with several song switches. Each Initialize lays the
 * scene out in order as Do actions separated by If.True, AfterThat and AfterTime gates, and opens
 * and closes with the sandwich transition before EndCinematic. Bubbles are tracked through one int
 * id, sb1: each bubble or surprise call takes the previous id and returns the one to pass next,
 * and -1 is passed where there is no earlier bubble to give.
 */
#define WindowsPhone
using System;
using NewBaron;
using FlatRedBall;

#region Level 3_2 Prelevel

namespace NewBaron.Data.Levels
{
    using System;
    using FlatRedBall;
    using FlatRedBall.Gui;
    using FlatRedBall.Localization;
    using Microsoft.Xna.Framework;
    using NewBaron.ScreenScripting;

    class Level3_2Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        #region Wave1
        /// <summary>
        /// Spawns 20 CinemaEgg enemies named wave_0 to wave_19 at x = 22 + i × a random value in
        /// [0, 1), so the spread widens with i: wave_0 always lands at 22, wave_19 anywhere from 22
        /// to just under 41, and the eggs are not in order along x.
        /// </summary>
        public void Wave1()
        {
            int swarmMembers = 20;
            float swarmXOffset = 22f;
            int numExtraCreeps = 3;

            for (int i = 0; i < swarmMembers; i++)
            {
                Do.SpawnEnemyCreep("CinemaEgg", "wave_" + i, swarmXOffset + i * (float)FlatRedBall.FlatRedBallServices.Random.NextDouble());
            }

            for (int i = 0; i < numExtraCreeps; i++)
            {
            }
        }
        #endregion Wave1

        public override void Initialize()
        {
            base.Initialize();

            // Wave1 runs right after If.True, so the eggs are spawned in the same opening step as
            // the closed sandwich and the spawns below.
            If.True();

            //Do settings
            Wave1();
            Do.SetSandwichClosed();

            Do.Audio.PlayDefaultSong();

            // The crate at x 135 stands far to the right of the group; the camera pans out to it
            // after dialog "3" and back to 5 after dialog "4".
            Do.SpawnEnemyCreep("Crate", "crate", 135f);

            Do.SpawnPlayerCreep("Baron", "Baron", -10f);
            Do.AnimateCreep("Baron", "UpsetLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 0f);
			Do.AnimateCreep("Smartlee", "IdleLeft");

            Do.SpawnEnemyCreep("Nora", "Nora", 5f);
            Do.AnimateCreep("Nora", "IdleLeft");

            Do.Camera.MoveTo(0, 0);

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);
			
			// Do some banter
			int sb1 = Do.ShowExclamationBubble("Baron");

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			Do.DialogBox
				.ShowDialogTop("1", "T_3-2Pre_1");
			AfterThat();

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			// Nora walks to x 10 while dialog "2" shows, and the camera follows to 10 over 1
			// before the next gate.
			Do.WalkTo("Nora", 10);

			sb1 = Do.ShowSpeechBubble("Baron", sb1);
			Do.AnimateCreep("Baron", "TalkRight");

			Do.DialogBox
				.ShowDialogTop("2", "T_3-2Pre_2");
			Do.Camera.MoveTo(10, 1);
			AfterThat();

			// Baron's bubble is traded for an exclamation over Nora, with a ding, and held for 1.5
			// s before she speaks.
			sb1 = Do.ShowExclamationBubble("Nora", sb1);
			Do.Audio.PlaySound(GlobalContent.Ding);

			AfterTime(1.5f);

			Do.DialogBox
				.SetTextStyle(TextStyle.Emphasized);
			sb1 = Do.ShowSpeechBubble("Nora", sb1);

			Do.DialogBox
				.ShowDialogTop("3", "T_3-2Pre_3");
			AfterThat();

			// Pans to the crate at 135, gates on AfterThat and then holds for 1 s more before the
			// ding and Baron's line.
			Do.Camera.MoveTo(135, .5f);

			AfterThat();

			AfterTime(1);

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);

			Do.Audio.PlaySound(GlobalContent.Ding);

			sb1 = Do.ShowSpeechBubble("Baron", sb1);
			Do.AnimateCreep("Baron", "TalkRight");

			Do.DialogBox
				.ShowDialogTop("4", "T_3-2Pre_4");
			AfterThat();

			Do.Camera.MoveTo(5, .5f);
			AfterThat();
			Do.DialogBox
				.ShowDialogTop("5", "T_3-2Pre_5");
			AfterThat();

			Do.AnimateCreep("Baron", "IdleRight");

			// Takes down the bubble still tracked in sb1 before the close transition.
			Do.Props.RemoveProp(sb1);


			// Do close transition

            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);

            Do.EndCinematic();
        }
    }
}
#endregion Level 3_2 Prelevel

#region Level 3_2 Postlevel

namespace NewBaron.Data.Levels
{
	using System;
	using FlatRedBall;
	using FlatRedBall.Gui;
	using FlatRedBall.Localization;
	using Microsoft.Xna.Framework;
	using FlatRedBall.Glue.StateInterpolation;
	using NewBaron.Entities.GeneralGui;
	using NewBaron.ScreenScripting;
	using NewBaron.Screens;
using Microsoft.Xna.Framework.Audio;

    /// <summary>
    /// Post-level scene with Smartlee at 52, Baron at 58 and Nora at 65, the camera jumped straight
    /// to 60.
    /// </summary>
    class Level3_2Post : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();

            //Do settings

            Do.SetSandwichClosed();
            Do.Audio.PlaySong(GameScreen.Nora);

			Do.SpawnPlayerCreep("Baron", "Baron", 58f);
			Do.AnimateCreep("Baron", "IdleLeft");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 52f);
			Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnEnemyCreep("Nora", "Nora", 65);
			Do.AnimateCreep("Nora", "IdleRight");

			Do.Camera.MoveTo(60, 0);

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);

            // Do banter here


			#region (1) - Nora starts the conversation

			int sb1 = Do.ShowSpeechBubble("Nora");
			Do.AnimateCreep("Nora", "TalkRight");
			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			Do.DialogBox
				.ShowDialogTop("1", "T_3-2Post_1");
			AfterThat();
			
			#endregion (1) - Nora starts the conversation

			#region (2) - Baron talks back

			sb1 = Do.ShowSpeechBubble("Baron", sb1);
			Do.AnimateCreep("Nora", "IdleRight");
			Do.AnimateCreep("Baron", "TalkRight");
			Do.DialogBox
				.ShowDialogTop("2", "T_3-2Post_2");
			AfterThat();

			#endregion (2) - Baron talks back

			#region (3) - Nora answers

			sb1 = Do.ShowSpeechBubble("Nora", sb1);
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.DialogBox
				.ShowDialogTop("3", "T_3-2Post_3");
			AfterThat();

			#endregion (3) - Nora answers

			#region (4) - Baron answers while the music fades out

			sb1 = Do.ShowSpeechBubble("Baron", sb1);
			Do.AnimateCreep("Nora", "IdleLeft");

			Do.AnimateCreep("Baron", "TalkRight");
			// The fade starts during Baron's line; the Baron song starts after that dialog and a 1
			// s pause.
			Do.Audio.FadeMusicOut(1);
			Do.DialogBox
				.ShowDialogTop("4", "T_3-2Post_4");
			AfterThat();
			Do.AnimateCreep("Baron", "IdleRight");
			Do.Props.RemoveProp(sb1);


			AfterTime(1);

			#endregion (4) - Baron answers while the music fades out

			#region (5) - Baron celebrates
			Do.Audio.PlaySong(GameScreen.Baron);

			sb1 = Do.ShowExclamationBubble("Baron", sb1);

			Do.AnimateCreep("Baron", "CelebrateRight");
			// One dialog id can carry several text keys: "5" shows keys 5 and 6, which is why the
			// next id is "7"; later "12" carries 12 and 13, and "16" carries 16 to 18.
			Do.DialogBox
				.ShowDialogTop("5", "T_3-2Post_5", "T_3-2Post_6");
			AfterThat();

			#endregion (5) - Baron celebrates

			#region (6) - Baron speaks up

			Do.DialogBox
				.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox
				.ShowDialogTop("7", "T_3-2Post_7");
			AfterThat();

			#endregion (6) - Baron speaks up

			#region (7) - Smartlee talks

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			sb1 = Do.ShowExclamationBubble("Smartlee", sb1);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Smartlee", "TalkRight");
			Do.DialogBox
				.ShowDialogTop("8", "T_3-2Post_8");
			AfterThat();

			#endregion (7) - Smartlee talks

			#region (8) - Nora talks while the music fades out

			Do.Audio.FadeMusicOut(1);
			Do.AnimateCreep("Nora", "TalkRight");
			Do.AnimateCreep("Smartlee", "IdleRight");
			sb1 = Do.ShowSpeechBubble("Nora", sb1);
			Do.DialogBox
				.ShowDialogTop("9", "T_3-2Post_9");
			AfterThat();
			
			#endregion (8) - Nora talks while the music fades out

			#region (9) - Baron and Smartlee are surprised, Nora talks

			Do.Audio.PlaySound(GlobalContent.Ding);

			Do.AnimateCreep("Nora", "IdleRight");

			// Baron's exclamation reuses sb1 while Smartlee's gets its own id, sb2, from -1, so
			// both show together for 1.5 s; sb2 is removed once Nora starts talking.
			sb1 = Do.ShowExclamationBubble("Baron", sb1);

			int sb2 = Do.ShowExclamationBubble("Smartlee", -1);

			AfterTime(1.5f);

			sb1 = Do.ShowSpeechBubble("Nora", sb1);
			Do.Props.RemoveProp(sb2);
			Do.AnimateCreep("Nora", "TalkRight");
			Do.DialogBox
				.ShowDialogTop("10", "T_3-2Post_10");
			AfterThat();
			Do.AnimateCreep("Nora", "IdleRight");
			Do.Props.RemoveProp(sb1);
			
			#endregion (9) - Baron and Smartlee are surprised, Nora talks

			#region (10) - Nora panics

			AfterTime(1.5f);

			Do.DialogBox
				.SetTextStyle(TextStyle.Emphasized);
			// sb1 was removed after dialog "10", so -1 is passed here instead of that removed id.
			sb1 = Do.ShowSpeechBubble("Nora", -1);
			Do.DialogBox
				.ShowDialogTop("11", "T_3-2Post_11");
			AfterThat();

			#endregion (10) - Nora panics

			#region (11) - Baron and Smartlee run right, Nora talks
			// Play surprise
			sb2 = Do.ShowExclamationBubble("Smartlee", -1);
			sb1 = Do.PlayCharacterSurprise("Baron", sb1);
			Do.AnimateCreep("Baron", "RunRight", 1);
			Do.AnimateCreep("Smartlee", "RunRight", 2);
			Do.AnimateCreep("Nora", "IdleRight");


			AfterTime(1);
			Do.Audio.PlaySong(GameScreen.Nora);
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.Props.RemoveProp(sb2);

			sb1 = Do.ShowSpeechBubble("Nora", sb1);

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);

			Do.DialogBox
				.ShowDialogTop("12", "T_3-2Post_12", "T_3-2Post_13");
			AfterThat();

			#endregion (11) - Baron and Smartlee run right, Nora talks

			#region (12) - Smartlee talks

			// The music fades while Smartlee talks; the Baron song starts after a further 1 s,
			// along with Baron's surprise and Smartlee running.
			Do.Audio.FadeMusicOut(1);
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.AnimateCreep("Smartlee", "TalkRight");
			Do.AnimateCreep("Baron", "IdleLeft");
			sb1 = Do.ShowSpeechBubble("Smartlee", sb1);
			Do.DialogBox
				.ShowDialogTop("14", "T_3-2Post_14");
			AfterThat();
			AfterTime(1);

			#endregion (12) - Smartlee talks
			Do.Audio.PlaySong(GameScreen.Baron);
			sb1 = Do.PlayCharacterSurprise("Baron", sb1);
			Do.AnimateCreep("Smartlee", "RunRight", 2);
			Do.AnimateCreep("Baron", "CelebrateRight");

			Do.DialogBox
				.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox
				.ShowDialogTop("15", "T_3-2Post_15");
			AfterThat();

			#region (14) - Nora talks

			// The 0.26 s wait outlasts the 0.25 s fade, so Nora's song starts only after the fade
			// has had its full length; the same pair comes again before Baron's song.
			Do.Audio.FadeMusicOut(.25f);
			AfterTime(.26f);
			Do.Audio.PlaySong(GameScreen.Nora);
			sb1 = Do.ShowSpeechBubble("Nora", sb1);
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleRight");

			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			Do.DialogBox
				.ShowDialogTop("16", "T_3-2Post_16", "T_3-2Post_17", "T_3-2Post_18");
			AfterThat();

			#endregion (14) - Nora talks

			#region (15) - Baron celebrates
			Do.Audio.FadeMusicOut(.25f);
			AfterTime(.26f);
			Do.Audio.PlaySong(GameScreen.Baron);

			Do.AnimateCreep("Nora", "IdleRight");

			Do.AnimateCreep("Baron", "CelebrateLeft");
			sb1 = Do.ShowSpeechBubble("Baron", sb1);

			Do.DialogBox
				.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox
				.ShowDialogTop("19", "T_3-2Post_19");
			AfterThat();

			#endregion (15) - Baron celebrates

			#region (16) - Smartlee answers

			Do.AnimateCreep("Smartlee", "IdleLeft");
			sb1 = Do.ShowSpeechBubble("Smartlee", sb1);
			Do.DialogBox
				.SetTextStyle(TextStyle.Normal);
			Do.DialogBox
				.ShowDialogTop("20", "T_3-2Post_20");
			AfterThat();
			// sb1 is removed after the last line, before the close transition and EndCinematic.
			Do.Props.RemoveProp(sb1);
			#endregion (16) - Smartlee answers
			
			Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);

            Do.EndCinematic();
        }
    }
}
#endregion Level 3_2 Postlevel
