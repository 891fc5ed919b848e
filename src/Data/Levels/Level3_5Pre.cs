/*
 * Pre-level cutscene in which Baron, Smartlee and Nora are placed and the camera is positioned
 * while the transition is still closed. It then opens on a first dialog, has Baron walk to the
 * left and speak, and walks him back to the right while the music fades. It ends by closing the
 * transition and ending the cinematic. Each AfterThat or AfterTime makes the steps after it wait,
 * so the order of calls is the order of the scene.
 */
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
namespace NewBaron.Data.Levels
{
    internal class Level3_5Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		
		
		public override void Initialize()
		{
			base.Initialize();
			
If.True();		
Do.SetSandwichClosed();

Do.Audio.PlayDefaultSong();
Do.SpawnPlayerCreep("Baron", "Baron", 18);
Do.AnimateCreep("Baron", "IdleLeft");
Do.SpawnPlayerCreep("Smartlee", "Smartlee", 20);
Do.AnimateCreep("Smartlee", "IdleRight");
Do.SpawnEnemyCreep("Nora", "Nora", 25);
Do.AnimateCreep("Nora", "IdleLeft");


Do.Camera.MoveTo(15);



// The dialog is raised above the transition entity so the first line can be read while the
// transition is still closed; it is moved back once the transition has opened.
Do.MoveDialogBoxToLayerAboveTransitionEntity();
Do.DialogBox.ShowDialogTop("1",
    "T_3-5Pre_1");
AfterThat();
Do.TransitionSandwichOpen();
Do.MoveDialogBoxBackToDefaultLayer();



Do.WalkTo("Baron", 0);

AfterThat();


int speechBubbleId = Do.ShowSpeechBubble("Baron");
Do.AnimateCreep("Baron", "TalkLeft");
Do.DialogBox.SetTextStyle(TextStyle.Normal);

Do.DialogBox.ShowDialogTop("2", 
    "T_3-5Pre_2",
    "T_3-5Pre_3",
"T_3-5Pre_4",
    "T_3-5Pre_5"
    );

AfterThat();

Do.Props.RemoveProp(speechBubbleId);

Do.AnimateCreep("Baron", "IdleRight");
// The half-second wait separates Baron turning right from the fade-out and the walk back to x 18,
// where he started.
AfterTime(.5f);

Do.Audio.FadeMusicOut(2);


Do.WalkTo("Baron", 18);
Do.Props.RemoveProp(speechBubbleId);

Do.TransitionSandwichClose();
// Ending the cinematic only after endLevelTransitionTime lets the closing transition play out
// first.
AfterTime(endLevelTransitionTime);
Do.EndCinematic();
		}
    }
}
