/*
 * Plays a pre-level cutscene. Baron and Smartlee are spawned, a ShipBase is created and finished
 * with the building start X at 0, and the transition opens after a one-second wait. Five dialogs
 * alternate between the two, each with a SpeechBubble prop whose handle spea goes to RemoveProp.
 * Two slugs then walk in to 30, both heroes run to -15, and the scene fades, closes and ends.
 */
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Math.Geometry;


namespace NewBaron.Data.Levels
{
	class Level1_2Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();
			If.True(); Do.SetSandwichClosed(); Do.SpawnPlayerCreep("Baron", "Baron", 23); Do.SpawnPlayerCreep("Smartlee", "Smartlee", 12); Do.AnimateCreep("Smartlee", "IdleRight"); Do.AnimateCreep("Baron", "IdleLeft");Do.Audio.PlayDefaultSong(); Do.GameScreen.PlayerBuildingStartX = 0;
		    						Do.CreatePlayerBuilding("ShipBase"); Do.FinishPlayerBuildingConstruction("ShipBase");
					Do.Camera.MoveTo(15,0); 
					AfterTime(1f);
			Do.TransitionSandwichOpen();
// ShowProp takes the prop name, then 3, 6.0f and the speaker's creep name; the int it returns is
// the handle later given to RemoveProp.
AfterTime(startLevelTransitionTime); Do.DialogBox.ShowDialogTop("1", new[] { "T_Level1_2Pre1" }); Do.AnimateCreep("Baron", "TalkLeft"); int spea = Do.Props.ShowProp("SpeechBubble", 3, 6.0f, "Baron");  AfterThat(); Do.Props.RemoveProp(spea);Do.AnimateCreep("Baron", "IdleLeft");

  Do.AnimateCreep("Smartlee", "TalkRight"); 
    spea = Do.Props.ShowProp("SpeechBubble", 3, 6.0f, "Smartlee");   Do.DialogBox.ShowDialogTop("2", new[] { "T_Level1_2Pre2" }); AfterThat(); Do.Props.RemoveProp(spea);
            Do.AnimateCreep("Smartlee", "IdleRight"); 

                        // Baron turns right, left, right and left with gaps of 0.5, 0.7 and 0.4
                        // seconds before his next line.
                        Do.AnimateCreep("Baron", "IdleRight");
    AfterTime(.5f);Do.AnimateCreep("Baron", "IdleLeft");
AfterTime(.7f);Do.AnimateCreep("Baron", "IdleRight");
AfterTime(.4f);Do.AnimateCreep("Baron", "IdleLeft");AfterTime(.01f);Do.Props.RemoveProp(spea);
  Do.AnimateCreep("Baron", "TalkLeft");
spea = Do.Props.ShowProp("SpeechBubble", 3, 6.0f, "Baron");  Do.DialogBox.ShowDialogTop("3", new[] { "T_Level1_2Pre3" });AfterThat(); Do.Props.RemoveProp(spea);Do.AnimateCreep("Baron", "IdleLeft");

Do.AnimateCreep("Smartlee", "TalkRight");
    spea = Do.Props.ShowProp("SpeechBubble", 3, 6.0f, "Smartlee");   Do.DialogBox.ShowDialogTop("4", new[] { "T_Level1_2Pre4" }); AfterThat(); 
// The slugs spawn at 50 and 53 only after dialog 4, walk left, and are sent to X 30 once dialog 5
// is done.
Do.SpawnEnemyCreep("SlugGreen", "SlugA", 50); 
Do.SpawnEnemyCreep("SlugGreen", "SlugB", 53); 
Do.AnimateCreep("SlugA", "WalkLeft"); 
Do.AnimateCreep("SlugB", "WalkLeft"); 
Do.DialogBox.ShowDialogTop("5", new[] { "T_Level1_2Pre5" }); AfterThat(); int 
expoint = Do.Props.ShowProp("ExclamationPoint", 3, 6.0f, "Baron");Do.WalkTo("SlugA", 30); Do.WalkTo("SlugB", 30); Do.AnimateCreep("Baron", "IdleRight"); 
Do.Props.RemoveProp(spea); 
Do.Camera.MoveTo(30, 0.3f);
AfterTime(1);
Do.Props.RemoveProp(expoint);
Do.RunTo("Baron", -15); 
Do.RunTo("Smartlee", -15);
AfterThat();
			
			Do.Audio.FadeMusicOut(2);
		    						
					 Do.TransitionSandwichClose(); 
		AfterTime(endLevelTransitionTime); 
		Do.EndCinematic();
		}
	}
}
