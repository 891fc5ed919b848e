/*
 * Plays a cutscene. With the screen closed, it spawns two WoodenGuyBlack enemies, Norab, Baron and
 * Smartlee, sets the camera at 120 and opens the transition. Dialogs "1" to "9" then alternate
 * with animations, bubbles, camera moves and walks, each step placed after the last by AfterThat,
 * AfterTime or a dialog dismissal. The int xc carries each bubble's prop handle into the next Show
 * call and into RemoveProp. The scene ends with a music fade, the closing transition and
 * EndCinematic.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_10Post : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			                           If.True(); Do.SetSandwichClosed(); Do.Audio.PlayDefaultSong(); 
   // Spawn X values put the enemies at 148 and 146, right of Norab at 130, with Baron at 115 and
   // Smartlee at 106 to the left, so the camera at 120 sits among them.
   Do.SpawnEnemyCreep("WoodenGuyBlack","w1",148); 
   Do.SpawnEnemyCreep("WoodenGuyBlack","w2",146); 
   Do.SpawnEnemyCreep("Norab","Norab",130); 
   Do.AnimateCreep("Norab", "IdleLeft"); 
   Do.SpawnPlayerCreep("Baron","Baron",115); 
   Do.AnimateCreep("Baron", "CelebrateRight"); 
   Do.SpawnPlayerCreep("Smartlee","Smartlee",106); 
   Do.AnimateCreep("Smartlee", "IdleRight"); 
   Do.Camera.MoveTo(120,0); 
   Do.TransitionSandwichOpen(); 
   		AfterTime(startLevelTransitionTime); 
   // The first bubble is shown without a previous handle; every later bubble call passes xc back
   // in and stores the new result in it.
   int xc = 
   		Do.ShowExclamationBubble("Norab"); 
        Do.AnimateCreep("Norab", "TalkLeft"); 
   		// Text color is set before the dialogs it precedes: Angry here, Normal before dialog 2,
   		// Emphasize before 4, Normal before 5 and Emphasize before 8.
   		Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Angry);Do.DialogBox.ShowDialogTop("1", new[] { "T_1-10Post_1" }); 
   		AfterThat(); xc = 
   		Do.ShowSpeechBubble("Norab",xc); 
        Do.AnimateCreep("Baron", "IdleRight"); 
        Do.AnimateCreep("Norab", "TalkLeft"); 
        Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
   		Do.DialogBox.ShowDialogTop("2", new[] { "T_1-10Post_2" }); 
   		AfterThat(); 
   		xc = 
   		Do.ShowExclamationBubble("Norab",xc); 
   		Do.DialogBox.ShowDialogTop("3", new[] { "T_1-10Post_3" }); 
   		AfterThat(); Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize); xc = 
   		Do.ShowSpeechBubble("Norab",xc); 
   		Do.DialogBox.ShowDialogTop("4", new[] { "T_1-10Post_4" }); 
   		AfterThat(); 		xc = 
   		Do.ShowExclamationBubble("Norab",xc); 
   		Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal); 
   		Do.AnimateCreep("Norab", "TalkRight"); 
   Do.Camera.MoveTo(130,.5f); 
   		Do.DialogBox.ShowDialogTop("5", new[] { "T_1-10Post_5" }); 
   		AfterThat(); 
   		Do.Props.RemoveProp(xc); 
   		Do.AnimateCreep("Norab", "IdleRight"); 
   Do.AnimateCreep("w1", "AttackLeft",1); 
   Do.AnimateCreep("w2", "AttackLeft",1); 
   		AfterThat(); 
   		AfterTime(.25f); 
   		xc = Do.ShowSpeechBubble("Norab", xc); 
   		Do.AnimateCreep("Norab", "TalkRight"); 
   		Do.DialogBox.ShowDialogTop("6", new[] { "T_1-10Post_6" }); 
   		AfterThat(); 
   		Do.Props.RemoveProp(xc); Do.AnimateCreep("Norab", "IdleRight"); 
   		// Norab, Baron and Smartlee are later sent to X 200 as well, the same target given to w1
   		// and w2 here.
   		Do.WalkTo("w1",200); 
   		Do.WalkTo("w2",200); 
   AfterTime(1f); 
   Do.Camera.MoveTo(120,.5f); 
   		AfterThat(); 
   		xc = Do.ShowExclamationBubble("Norab", xc); 
   		Do.AnimateCreep("Norab", "TalkLeft"); 
   		Do.DialogBox.ShowDialogTop("7", new[] { "T_1-10Post_7" }); 
   		AfterThat(); 
   		Do.WalkTo("Norab",200); Do.Audio.FadeMusicOut(2f);
   		xc = Do.ShowExclamationBubble("Smartlee", xc); 
   		Do.AnimateCreep("Smartlee", "TalkRight"); Do.Audio.PlaySound(GlobalContent.DingInstance);
   		Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Emphasize);
   		Do.DialogBox.ShowDialogTop("8", new[] { "T_1-10Post_8" }); 
   		// Uses If.DismissedDialog with the id "8" given to ShowDialogTop just above, instead of
   		// AfterThat, to place the next steps.
   		If.DismissedDialog("8"); 
   		Do.AnimateCreep("Smartlee", "IdleRight"); AfterTime(endLevelTransitionTime); xc = 
   		Do.ShowSpeechBubble("Baron", xc); 
   		Do.AnimateCreep("Baron", "TalkLeft"); 
   		Do.AnimateCreep("Smartlee", "IdleRight"); 
   		// The music fades out as Norab walks off, then the Screens.GameScreen.Baron song starts
   		// with Baron's line.
   		Do.Audio.PlaySong(Screens.GameScreen.Baron); 
   		Do.DialogBox.ShowDialogTop("9", new[] { "T_1-10Post_9" }); 
   		AfterThat(); 
   		Do.Props.RemoveProp(xc); 
   		Do.AnimateCreep("Baron", "IdleRight"); 
   AfterTime(1.5f); Do.RunTo("Baron",200); 
   		Do.Props.RemoveProp(xc); 
   AfterTime(.5f); Do.AnimateCreep("Smartlee", "IdleLeft"); 
   AfterTime(.5f); Do.AnimateCreep("Smartlee", "IdleRight"); xc = 
   		Do.ShowExclamationBubble("Smartlee", xc); 
   AfterTime(.5f); Do.RunTo("Smartlee",200); Do.Props.RemoveProp(xc); 
   // The camera moves to 140 after both heroes run off, before the final music fade and the
   // closing transition.
   AfterTime(.5f); Do.Camera.MoveTo(140,4); 
   AfterTime(1.25f); 
   		Do.Audio.FadeMusicOut(2f); 
   		Do.TransitionSandwichClose(); 
   		AfterTime(endLevelTransitionTime); 
		Do.EndCinematic();
		}
	}
}
