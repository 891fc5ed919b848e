/*
 * Plays the opening cutscene. With the screen closed and the song stopped, it spawns two green
 * slugs and Norab on the right and Baron and Smartlee on the left, then opens the transition.
 * Dialogs run in id order, and each new bubble handle is kept in boider, passed into the next
 * bubble or surprise call, and handed to RemoveProp when a speaker stops. The slugs walk in and
 * attack, then the music fades, the transition closes and EndCinematic ends the scene.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			                           If.True(); Do.SetSandwichClosed();Do.Audio.StopSong(); 
   // X positions run 47 and 45 for the slugs, 29 for Norab, 13 for Baron and 5 for Smartlee; the
   // camera moves to 17 once Norab speaks and to 26 as the slugs advance.
   Do.SpawnEnemyCreep("SlugGreen","Slug1",47); 
   Do.SpawnEnemyCreep("SlugGreen","Slug2",45); 
   Do.SpawnEnemyCreep("Norab","Norab",29); 
   Do.AnimateCreep("Norab", "IdleLeft"); 
   Do.SpawnPlayerCreep("Baron","Baron",13); 
   Do.AnimateCreep("Baron", "IdleLeft"); 
   Do.SpawnPlayerCreep("Smartlee","Smartlee",5); 
   Do.AnimateCreep("Smartlee", "IdleRight"); Do.TransitionSandwichOpen(); 
   		AfterTime(startLevelTransitionTime); int boider = 
   		Do.ShowSpeechBubble("Smartlee"); 
        Do.AnimateCreep("Smartlee", "TalkRight"); 
   				Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);Do.DialogBox.ShowDialogTop("1", new[] { "T_1-10Pre_1" }); 
   		AfterThat(); 
        Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal); boider = 
   		Do.ShowSpeechBubble("Baron", boider); 
        // Dialog "2" shows two text keys, T_1-10Pre_2 and T_1-10Pre_3, so no dialog id "3"
        // follows; If.DismissedDialog("2") places the next step on that id rather than on
        // AfterThat.
        Do.AnimateCreep("Smartlee", "IdleRight"); Do.AnimateCreep("Baron", "TalkLeft"); Do.DialogBox.ShowDialogTop("2", new[] { "T_1-10Pre_2", "T_1-10Pre_3" }); If.DismissedDialog("2"); Do.AnimateCreep("Baron", "IdleLeft"); Do.Props.RemoveProp(boider); 
   Do.Camera.MoveTo(17, 1); 
   		AfterThat(); Do.AnimateCreep("Norab", "TalkLeft"); 
   // Norab's song starts here; the only later music call is the FadeMusicOut before closing.
   Do.Audio.PlaySong(Screens.GameScreen.Norab);Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);boider = 
   		Do.ShowSpeechBubble("Norab");Do.DialogBox.ShowDialogTop("4", new[] { "T_1-10Pre_4" }); 
   		AfterThat(); 
   		Do.AnimateCreep("Norab", "IdleLeft"); 
        Do.AnimateCreep("Baron", "RunRight", 1); 
        // PlayCharacterSurprise returns an int that is stored in boider, just like the bubble
        // calls, so the next bubble call receives it.
        Do.AnimateCreep("Smartlee", "RunRight", 2);   boider = 
        	Do.PlayCharacterSurprise("Smartlee", boider); 
   Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);Do.DialogBox.ShowDialogTop("5", new[] { "T_1-10Pre_5" }); 
   		AfterThat(); 
        Do.AnimateCreep("Norab", "TalkLeft"); 
        Do.AnimateCreep("Baron", "IdleRight"); 
        Do.AnimateCreep("Smartlee", "IdleRight"); boider = 
   		Do.ShowSpeechBubble("Norab", boider); 
   		// Dialog "6" likewise carries keys T_1-10Pre_6 and T_1-10Pre_7, which is why the next id
   		// is "8".
   		Do.DialogBox.ShowDialogTop("6", new[] { "T_1-10Pre_6", "T_1-10Pre_7" }); If.DismissedDialog("6"); 
   		Do.AnimateCreep("Norab", "IdleLeft"); 
   		Do.Props.RemoveProp(boider); 
   Do.AnimateCreep("Baron", "UpsetLeft",1); 
   AfterTime(1.5f); 
   Do.AnimateCreep("Baron", "CelebrateRight");     boider = 
        	Do.PlayCharacterSurprise("Baron", boider);  Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);Do.DialogBox.ShowDialogTop("8", new[] { "T_1-10Pre_8" }); 
   		AfterThat(); 
        Do.AnimateCreep("Norab", "TalkLeft"); 
        Do.AnimateCreep("Baron", "IdleRight"); 
        Do.AnimateCreep("Smartlee", "IdleRight"); boider = 
   		Do.ShowSpeechBubble("Norab", boider); Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
   		Do.DialogBox.ShowDialogTop("9", new[] { "T_1-10Pre_9" }); 
   		AfterThat(); 
   Do.Camera.MoveTo(26, .5f); 
   		Do.AnimateCreep("Norab", "IdleLeft"); 
   		Do.Props.RemoveProp(boider); 
   		// Slug1 walks from 47 to 38 and Slug2 from 45 to 36, keeping their 2-unit gap and stopping
   		// 9 and 7 units right of Norab at 29.
   		Do.WalkTo("Slug1",38); 
   		Do.WalkTo("Slug2",36); 
   		AfterThat(); 
		Do.AnimateCreep("Slug1", "AttackLeft"); 
		Do.AnimateCreep("Slug2", "AttackLeft");   boider = 
        	Do.PlayCharacterSurprise("Baron", boider);Do.AnimateCreep("Baron", "RunRight", 1); 
        Do.AnimateCreep("Smartlee", "RunRight", 2); Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);Do.DialogBox.ShowDialogTop("10", new[] { "T_1-10Pre_10" }); 
   		AfterThat(); 
   		Do.AnimateCreep("Baron", "IdleRight"); 
   		Do.AnimateCreep("Smartlee", "TalkRight"); 
   // The Ding sound plays together with Smartlee's dialog 11, which is shown in Normal color.
   boider = 
        	Do.ShowSpeechBubble("Smartlee", boider); Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);Do.Audio.PlaySound(GlobalContent.DingInstance);Do.DialogBox.ShowDialogTop("11", new[] { "T_1-10Pre_11" }); 
   		AfterThat(); 
   		Do.AnimateCreep("Smartlee", "IdleRight"); 
   		Do.AnimateCreep("Norab", "TalkLeft"); 
   		boider = 
   		Do.ShowSpeechBubble("Norab", boider); Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);
   		Do.DialogBox.ShowDialogTop("12", new[] { "T_1-10Pre_12" }); 
   		AfterThat(); 
   		Do.AnimateCreep("Norab", "IdleLeft"); 
   		Do.Props.RemoveProp(boider); 
   Do.Audio.FadeMusicOut(2f); 
   Do.TransitionSandwichClose(); 
   		AfterTime(endLevelTransitionTime); 
		Do.EndCinematic();
		}
	}
}
