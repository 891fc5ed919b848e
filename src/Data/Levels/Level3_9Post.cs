/*
 * Plays the cutscene after this level as one scripted timeline started by If.True(). The screen
 * starts closed, characters are spawned at fixed x positions, the camera moves to 60 and the
 * transition opens. Steps are separated by AfterThat and AfterTime calls, and each one closes a
 * batch of actions so the calls after it form the next batch. Speech and exclamation bubbles are
 * props whose ids are carried in idBubble and id3 and removed with RemoveProp. The timeline ends
 * with a closing transition and EndCinematic.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Actions;

namespace NewBaron.Data.Levels
{
	class Level3_9Post : GameScreenScriptEngine
	{
		
		#region XML Starter Code
		
		public override void Initialize()
		{
			base.Initialize();
			
			#endregion
			
			// Scripting code starts here
			
			If.True();
			
			// Closing here and opening at the end of this batch brackets the spawns and camera
			// move between the two transitions.
			Do.SetSandwichClosed();
			
			Do.Audio.PlaySong(GameScreen.Baron);
			
			// Player creeps sit at lower x (Smartlee 40, Baron 47) than the enemy creeps (Rob 69,
			// Nora 95), and the camera is moved to 60, between them.
			Do.SpawnEnemyCreep("RoboBaron", "Rob", 69);
			Do.AnimateCreep("Rob", "IdleLeft");
			
			Do.SpawnPlayerCreep("Baron", "Baron", 47);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 40);
			Do.AnimateCreep("Smartlee", "IdleRight");
			
			Do.SpawnEnemyCreep("Nora", "Nora", 95);
			Do.AnimateCreep("Nora", "IdleLeft");
			
			Do.Camera.MoveTo(60, 0);
			
			Do.TransitionSandwichOpen();
			
			// Waits out the opening transition's length before the first dialog.
			AfterTime( startLevelTransitionTime );
			
			// The second argument is -1 or an earlier bubble id. Each returned id overwrites
			// idBubble, so the next RemoveProp targets the latest bubble.
			int idBubble = Do.ShowExclamationBubble ( "Baron", -1 );
			Do.AnimateCreep("Baron", "TalkRight");
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			// The first argument is the dialog id and the rest are text keys; later calls pass
			// several keys under one id.
			Do.DialogBox.ShowDialogTop("1", "T_3-9Post_1");
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Baron", "CelebrateRight");
			
			// Four BombGuyRed creeps spawn at 25, 23, 21 and 18, below Baron's 47, and advance
			// toward Rob at 69 in three runs. For example, b1 goes from 25 to 50, then 55, then
			// 65.
			Do.SpawnPlayerCreep( "BombGuyRed", "b1", 25 );
			Do.SpawnPlayerCreep( "BombGuyRed", "b2", 23 );
			Do.SpawnPlayerCreep( "BombGuyRed", "b3", 21 );
			Do.SpawnPlayerCreep( "BombGuyRed", "b4", 18 );
			
			// The Baron song is faded here and replaced by PlayDefaultSong once the first run
			// ends.
			Do.Audio.FadeMusicOut(1);
			
			Do.RunTo( "b1", 50 );
			Do.RunTo( "b2", 47 );
			Do.RunTo( "b3", 55 );
			Do.RunTo( "b4", 44 );
			
			AfterThat();
			
			Do.AnimateCreep("Rob", "TalkLeft");
			
			Do.Audio.PlayDefaultSong();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			
			idBubble = Do.ShowSpeechBubble ( "Rob", -1 );
			Do.DialogBox.ShowDialogTop("1.1", "T_3-9Post_1.1");
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Rob", "IdleLeft");
			
			Do.RunTo( "b1", 55 );
			Do.RunTo( "b2", 56 );
			Do.RunTo( "b3", 58 );
			Do.RunTo( "b4", 50 );
			AfterThat();
			
			Do.AnimateCreep("Rob", "IdleRight");
			// Rob turns to IdleRight, and the Ding and exclamation bubble follow a quarter second
			// later.
			AfterTime( 0.25f );
			
			Do.Audio.PlaySound( GlobalContent.Ding );
			idBubble = Do.ShowExclamationBubble ( "Rob", idBubble );
			// The bubble stays up for one second, then is removed, with a 0.4 second pause before
			// Rob speaks.
			AfterTime( 1 );
			Do.Props.RemoveProp( idBubble );
			AfterTime( 0.4f );
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.AnimateCreep("Rob", "TalkLeft");
			idBubble = Do.PlayCharacterSurprise("Rob", -1);
			Do.DialogBox.ShowDialogTop("1.2", "T_3-9Post_1.2");
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			
			// The last run takes the bombs to 63 through 68, all within a few units of Rob at 69,
			// before they play DieRight.
			Do.RunTo( "b1", 65 );
			Do.RunTo( "b2", 68 );
			Do.RunTo( "b3", 63 );
			Do.RunTo( "b4", 64 );
			
			AfterThat();
			
			Do.AnimateCreep("b1", "DieRight");
			Do.AnimateCreep("b2", "DieRight");
			Do.AnimateCreep("b3", "DieRight");
			Do.AnimateCreep("b4", "DieRight");
			
			Do.DialogBox.SetTextStyle( TextStyle.Angry );
			idBubble = Do.ShowExclamationBubble ( "Rob", idBubble );
			Do.Audio.PlaySound( GlobalContent.exclamation );
			
			Do.Camera.Shake(2, 16, 0.05f);
			
			// This dialog has no id, so nothing waits on it; DismissCurrentDialog closes it after
			// the 1.5 second wait.
			Do.DialogBox.ShowPersistentDialogTop( "T_3-9Post_1.3" );
			
			AfterTime( 1.5f );
			Do.Audio.PlaySound( GameScreen.med_explode );
			
			Do.Props.RemoveProp( idBubble );
			Do.DialogBox.DismissCurrentDialog();
			
			// Each Explode prop is placed relative to Rob with its own offset pair and kept under
			// its own id, because these stay up until after the closing transition.
			int propID = Do.Props.ShowProp( "Explode", 0, 0, "Rob" );
			// Rob alternates RunRight and RunLeft between explosions, with waits of 0.6, 0.6, 0.5
			// and 0.6 seconds.
			Do.AnimateCreep("Rob", "RunRight", 1);
			
			AfterTime (0.6f);
			Do.Audio.PlaySound( GameScreen.large_explode );
			int propID2 = Do.Props.ShowProp( "Explode", 1, 4, "Rob" );
			Do.AnimateCreep("Rob", "RunLeft", 1);
			idBubble = Do.ShowExclamationBubble ( "Norab", idBubble );
			AfterTime( 0.6f );
			Do.Audio.PlaySound( GameScreen.med_explode );
			
			int propID3 = Do.Props.ShowProp( "Explode", -2, 2, "Rob" );
			Do.AnimateCreep("Rob", "RunRight", 1);
			AfterTime (0.5f);
			Do.Audio.PlaySound( GameScreen.med_explode );
			Do.AnimateCreep("Rob", "RunLeft", 1);
			AfterTime (0.6f);
			
			Do.Audio.PlaySound( GameScreen.large_explode );
			Do.AnimateCreep("Rob", "RunRight", 1);
			idBubble = Do.ShowExclamationBubble ( "Norab", idBubble );
			AfterThat();
			
			Do.Audio.PlaySound( GameScreen.large_explode );
			Do.Audio.FadeMusicOut(4);
			
			Do.AnimateCreep("Baron", "IdleRight");
			
			Do.Props.RemoveProp( idBubble );
			// The calls up to TransitionSandwichOpen run between the close and the reopen. In that
			// span the explosion props are removed and Rob and the bombs run to 200, beyond Nora
			// at 95.
			Do.TransitionSandwichClose();
			
			AfterTime( endLevelTransitionTime );
			
			Do.Props.RemoveProp( propID );
			Do.Props.RemoveProp( propID2 );
			Do.Props.RemoveProp( propID3 );
			
			Do.RunTo( "Rob", 200 );
			Do.RunTo( "b1", 200 );
			Do.RunTo( "b2", 200 );
			Do.RunTo( "b3", 200 );
			Do.RunTo( "b4", 200 );
			
			// Three seconds after they start running, the screen reopens and Nora walks from 95 to
			// 75.
			AfterTime( 3 );
			Do.TransitionSandwichOpen();
			
			Do.WalkTo( "Nora", 75 );
			AfterThat();
			
			idBubble = Do.ShowExclamationBubble ( "Smartlee", idBubble );
			// A second handle, id3, lets Baron's bubble exist alongside Smartlee's. It is removed
			// before dialog 2 and reused for Smartlee's bubble at the RunRight step.
			int id3 = Do.ShowExclamationBubble ( "Baron", -1 );
			Do.Audio.PlaySound( GlobalContent.Ding );
			
			AfterTime( 1 );
			Do.Audio.PlaySong( GameScreen.Baron );
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.AnimateCreep("Baron", "TalkRight");
			idBubble = Do.PlayCharacterSurprise("Baron", idBubble);
			Do.Props.RemoveProp( id3 );
			Do.DialogBox.ShowDialogTop("2", "T_3-9Post_2");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			Do.DialogBox.ShowDialogTop("3", "T_3-9Post_3");
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Baron", "IdleRight");
			Do.Audio.FadeMusicOut(2);
			
			AfterTime( 0.5f );
			Do.Audio.PlaySound( GlobalContent.Ding );
			idBubble = Do.ShowSpeechBubble ( "Nora", -1 );
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.DialogBox.ShowDialogTop("4", "T_3-9Post_4");
			AfterThat();
			Do.AnimateCreep("Nora", "IdleLeft");
			Do.AnimateCreep("Baron", "TalkRight");
			
			idBubble = Do.ShowSpeechBubble ( "Baron", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			Do.DialogBox.ShowDialogTop("5", "T_3-9Post_5", "T_3-9Post_6");
			AfterThat();
			
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.AnimateCreep("Baron", "IdleRight");
			
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("7", "T_3-9Post_7");
			AfterThat();
			
			idBubble = Do.PlayCharacterSurprise("Nora", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Angry );
			// The song changes to Nora2 here, to Smartlee2 at dialog 31 and back to Baron at
			// dialog 36.
			Do.Audio.PlaySong( GameScreen.Nora2 );
			Do.DialogBox.ShowDialogTop("8", "T_3-9Post_8");
			AfterThat();
			
			idBubble = Do.PlayCharacterSurprise( "Baron", idBubble );
			id3 = Do.ShowExclamationBubble ( "Smartlee", id3 );
			
			// The Baron and Smartlee run animations play for 1.5 seconds before both go back to
			// IdleRight.
			Do.AnimateCreep("Baron", "RunRight", 1);
			Do.AnimateCreep("Smartlee", "RunRight", 2);
			AfterTime( 1.5f );
			
			Do.Props.RemoveProp( id3 );
			Do.AnimateCreep("Baron", "IdleRight");
			Do.AnimateCreep("Smartlee", "IdleRight");
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			Do.DialogBox.ShowDialogTop("9", "T_3-9Post_9", "T_3-9Post_10", "T_3-9Post_11");
			AfterThat();
			
			Do.Audio.PlaySound( GlobalContent.Ding );
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			idBubble = Do.ShowExclamationBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("12", "T_3-9Post_12");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("13", "T_3-9Post_13", "T_3-9Post_14");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Angry );
			idBubble = Do.PlayCharacterSurprise( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("15", "T_3-9Post_15");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("16", "T_3-9Post_16", "T_3-9Post_17", "T_3-9Post_18");
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Nora", "IdleRight");
			
			AfterTime( 1 );
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("19", "T_3-9Post_19");
			Do.AnimateCreep("Nora", "TalkRight");
			AfterThat();
			
			idBubble = Do.PlayCharacterSurprise( "Baron", idBubble );
			Do.AnimateCreep("Nora", "IdleRight");
			Do.AnimateCreep("Baron", "RunRight", 1);
			
			AfterTime( 1.5f );
			Do.AnimateCreep("Nora", "TalkLeft");
			Do.AnimateCreep("Baron", "IdleRight");
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.ShowDialogTop("20", "T_3-9Post_20");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.Audio.PlaySound( GlobalContent.Ding );
			Do.DialogBox.ShowDialogTop("21", "T_3-9Post_21");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.PlayCharacterSurprise("Nora", idBubble );
			Do.DialogBox.ShowDialogTop("22", "T_3-9Post_22");
			AfterThat();
			
			idBubble = Do.ShowSpeechBubble ( "Nora", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.DialogBox.ShowDialogTop("23", "T_3-9Post_23");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			Do.DialogBox.ShowDialogTop("24", "T_3-9Post_24", "T_3-9Post_25");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.DialogBox.ShowDialogTop("26", "T_3-9Post_26");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Angry );
			Do.DialogBox.ShowDialogTop("27", "T_3-9Post_27");
			AfterThat();
			
			Do.Audio.FadeMusicOut(5);
			Do.Props.RemoveProp( idBubble );
			// Baron's next line waits 7.5 seconds after Nora is sent off camera to the right,
			// while the music fades over five.
			Do.ExitCameraRight("Nora");
			
			AfterTime( 7.5f );
			Do.AnimateCreep("Baron", "UpsetLeft");
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.PlayCharacterSurprise( "Baron", idBubble );
			Do.DialogBox.ShowDialogTop("28", "T_3-9Post_28", "T_3-9Post_29" );
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			// Smartlee walks from 40 to 42 before speaking.
			Do.WalkTo( "Smartlee", 42 );
			AfterThat();
			
			idBubble = Do.ShowSpeechBubble ( "Smartlee", idBubble );
			Do.AnimateCreep("Smartlee", "TalkRight");
			Do.DialogBox.ShowDialogTop("30", "T_3-9Post_30");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			idBubble = Do.ShowExclamationBubble ( "Smartlee", idBubble );
			Do.Audio.PlaySound( GlobalContent.Ding );
			Do.Audio.PlaySong( GameScreen.Smartlee2 );
			Do.DialogBox.ShowDialogTop("31", "T_3-9Post_31");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.ShowSpeechBubble ( "Smartlee", idBubble );
			Do.DialogBox.ShowDialogTop("32", "T_3-9Post_32");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			idBubble = Do.ShowExclamationBubble ( "Smartlee", idBubble );
			Do.Audio.PlaySound( GlobalContent.Ding );
			Do.DialogBox.ShowDialogTop("33", "T_3-9Post_33");
			AfterThat();
			
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			idBubble = Do.ShowSpeechBubble ( "Smartlee", idBubble );
			Do.DialogBox.ShowDialogTop("34", "T_3-9Post_34" );
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.Audio.FadeMusicOut(4);
			
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.AnimateCreep("Baron", "IdleLeft");
			
			AfterTime( 2 );
			Do.AnimateCreep("Baron", "TalkLeft");
			idBubble = Do.ShowSpeechBubble ( "Baron", -1 );
			Do.DialogBox.ShowDialogTop("35", "T_3-9Post_35" );
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Baron", "IdleLeft");
			
			AfterTime( 1 );
			idBubble = Do.PlayCharacterSurprise("Baron", -1 );
			Do.Audio.PlaySong( GameScreen.Baron );
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.AnimateCreep("Baron", "CelebrateLeft");
			// Smartlee's RunRight is set again for dialog 37 and only replaced by IdleRight after
			// that dialog.
			Do.AnimateCreep("Smartlee", "RunRight", 2);
			Do.DialogBox.ShowDialogTop("36", "T_3-9Post_36" );
			AfterThat();
			
			idBubble = Do.PlayCharacterSurprise("Baron", idBubble );
			Do.AnimateCreep("Smartlee", "RunRight", 2);
			Do.DialogBox.ShowDialogTop("37", "T_3-9Post_37" );
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Smartlee", "IdleRight");
			// Baron has not been moved since his spawn, so he walks from 47 to 52 before dialog
			// 38.
			Do.WalkTo( "Baron", 52 );
			AfterThat();
			
			idBubble = Do.ShowSpeechBubble ( "Baron", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Normal );
			Do.AnimateCreep("Baron", "TalkRight");
			Do.DialogBox.ShowDialogTop("38", "T_3-9Post_38" );
			AfterThat();
			
			Do.Props.RemoveProp( idBubble );
			Do.AnimateCreep("Baron", "IdleRight");
			
			AfterTime( 1 );
			Do.AnimateCreep("Baron", "TalkLeft");
			idBubble = Do.PlayCharacterSurprise("Baron", idBubble );
			Do.DialogBox.SetTextStyle( TextStyle.Emphasized );
			Do.DialogBox.ShowDialogTop("39", "T_3-9Post_39" );
			AfterThat();
			Do.AnimateCreep("Baron", "IdleLeft");
			
			Do.Props.RemoveProp( idBubble );
			// Smartlee leaves first and Baron 1.1 seconds later; the closing transition and a two
			// second fade start together.
			Do.ExitCameraRight("Smartlee");
			
			AfterTime( 1.1f );
			Do.ExitCameraRight("Baron");
			Do.TransitionSandwichClose();
			Do.Audio.FadeMusicOut(2);
			
			// EndCinematic is called only after the closing transition's full length has passed.
			AfterTime( endLevelTransitionTime );
			Do.EndCinematic();
			
			
		}
		
	}
}
