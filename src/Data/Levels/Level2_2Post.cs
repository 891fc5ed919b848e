/*
 * Plays a short closing scene: the characters are placed and the camera is set behind a closed
 * transition, then the transition opens. Smartlee and then Baron speak with bubbles, after which
 * the music fades, the transition closes and EndCinematic runs. One bubble id passes from
 * Smartlee's bubble into Baron's and is removed at the end.
 */
namespace NewBaron.Data.Levels
{
	class Level2_2Post : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
		
			If.True();
			Do.SetSandwichClosed();
		
			Do.Audio.PlayDefaultSong();
		
			Do.SpawnPlayerCreep("Baron", "Baron", 92);
			Do.AnimateCreep("Baron", "IdleRight");
			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 102);
			Do.AnimateCreep("Smartlee", "IdleLeft");
		
			Do.Camera.MoveTo(100, 0);
		
			Do.TransitionSandwichOpen();
			AfterTime(startLevelTransitionTime);
		
			int textProp = Do.ShowSpeechBubble("Smartlee");
		
			Do.AnimateCreep("Smartlee", "TalkLeft");
			Do.DialogBox.SetTextColor(Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory.Normal);
			Do.DialogBox.ShowDialogTop("1", "T_2-2Post_1", "T_2-2Post_2");
		
			AfterThat();
		
			Do.AnimateCreep("Smartlee", "IdleLeft");
			Do.AnimateCreep("Baron", "TalkRight");
		
			textProp = Do.ShowSpeechBubble("Baron", textProp);
			Do.DialogBox.ShowDialogTop("3", "T_2-2Post_3");
		
			AfterThat();
		
			Do.AnimateCreep("Baron", "IdleRight");
		
			Do.Props.RemoveProp(textProp);
		
			Do.Audio.FadeMusicOut(2);
		
			Do.TransitionSandwichClose();
			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}
	}
}
