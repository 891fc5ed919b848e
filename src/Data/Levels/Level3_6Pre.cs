/*
 * Pre-level cutscene in which Baron, Smartlee and Nora walk in and talk under timed and dismissed
 * dialogs. A furball placed off to the right is revealed, reacts with surprise and runs off camera
 * to the right, and then the three characters continue the conversation. The scene ends with the
 * transition closing and the cinematic ending. speechBubbleId is passed into each new bubble call
 * and overwritten with its result, so it always holds the current bubble for RemoveProp.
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
    internal class Level3_6Pre : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		
		
		public override void Initialize()
		{
			base.Initialize();

			If.True();


Do.Audio.PlayDefaultSong();
// The transition starts closed so the characters and camera can be placed out of sight before it
// opens.
Do.SetSandwichClosed();

// The furball starts at 38, right of where the camera first sits at -11, so it is revealed later
// when the camera pans to 20.
Do.SpawnEnemyCreep("FurBallWhite", "fb", 38);
Do.SpawnPlayerCreep("Baron", "Baron", -35);
Do.AnimateCreep("Baron", "IdleRight");
Do.SpawnPlayerCreep("Smartlee", "Smartlee", -25);
Do.AnimateCreep("Smartlee", "IdleRight");
Do.SpawnEnemyCreep("Nora", "Nora", -19);
Do.AnimateCreep("Nora", "IdleLeft");

Do.Camera.MoveTo(-11);

Do.TransitionSandwichOpen();

Do.Camera.MoveTo(6, 9);


Do.Time.RawDelay("dialogDelay1", 2);

// The three walks are started together, and the AfterThat below holds the next steps until they
// finish.
Do.WalkTo("Baron", -10);
Do.WalkTo("Smartlee", 0);
Do.WalkTo("Nora", 5);

AfterThat();

Do.EnableState("doneWalking"); 

If.AtTime(2);
int speechBubbleId = Do.ShowSpeechBubble("Baron");
Do.DialogBox.SetTextStyle(TextStyle.Normal);
// Persistent dialogs are not dismissed by the player: the second line replaces the first at time
// 5, and both are cleared at time 8.
Do.DialogBox.ShowPersistentDialogTop(
    "T_3-6Pre_1"
    );

If.AtTime(5);
Do.DialogBox.ShowPersistentDialogTop(
    "T_3-6Pre_2"
    );

If.AtTime(8);
Do.DialogBox.DismissCurrentDialog();

Do.Props.RemoveProp(speechBubbleId);







If.AtTime(9.5);
// Passing the previous id lets the new bubble stand in for the old one, and the returned id is
// kept for later removal.
speechBubbleId = Do.ShowSpeechBubble("Nora", speechBubbleId);

Do.AnimateCreep("Smartlee", "IdleRight");
Do.AnimateCreep("Baron", "IdleRight");
Do.AnimateCreep("Nora", "TalkLeft");

Do.DialogBox.ShowDialogTop("3",
    "T_3-6Pre_3"
    );

AfterThat();
speechBubbleId = Do.ShowExclamationBubble("Smartlee", speechBubbleId);
Do.AnimateCreep("Smartlee", "TalkRight");
Do.AnimateCreep("Nora", "IdleRight");
Do.DialogBox.SetTextStyle(TextStyle.Emphasized);

// The ding sound and the emphasized style go with Smartlee's exclamation bubble.
Do.Audio.PlaySound(GlobalContent.Ding);
Do.DialogBox.ShowDialogTop("4", "T_3-6Pre_4");

AfterThat();

// This camera move is made so the following AfterThat waits for the pan to x 20, which brings the
// furball into view.
Do.Camera.MoveToForAfterThat(20, .5f);

AfterThat();



AfterTime(.5f);

// The furball shows surprise for one second, and its bubble is removed before it runs off to the
// right.
speechBubbleId = Do.PlayCharacterSurprise("fb", speechBubbleId);

AfterTime(1);

Do.Props.RemoveProp(speechBubbleId);

Do.ExitCameraRightRunning("fb");

AfterTime(1);

Do.AnimateCreep("Smartlee", "IdleRight");
Do.AnimateCreep("Nora", "IdleRight");
Do.AnimateCreep("Baron", "IdleRight");

// The camera pans back to x 5 and the AfterThat waits for it, so the dialog resumes on the
// characters.
Do.Camera.MoveToForAfterThat(5, 1);
AfterThat();

speechBubbleId = Do.ShowSpeechBubble("Baron");
Do.AnimateCreep("Baron", "TalkRight");

Do.DialogBox.SetTextStyle(TextStyle.Normal);

Do.DialogBox.ShowDialogTop("5",
    "T_3-6Pre_5"
    );

AfterThat();
speechBubbleId = Do.ShowSpeechBubble("Nora", speechBubbleId);

Do.AnimateCreep("Baron", "IdleRight");
Do.AnimateCreep("Nora", "TalkLeft");
Do.DialogBox.ShowDialogTop("6",
    "T_3-6Pre_6"
    );

AfterThat();

Do.DialogBox.SetTextStyle(TextStyle.Emphasized);

Do.DialogBox.ShowDialogTop("7",
    "T_3-6Pre_7"
    );

AfterThat();
Do.DialogBox.SetTextStyle(TextStyle.Normal);

speechBubbleId = Do.PlayCharacterSurprise("Smartlee", speechBubbleId);

Do.AnimateCreep("Smartlee", "TalkLeft");
Do.AnimateCreep("Nora", "IdleLeft");

Do.DialogBox.SetTextStyle(TextStyle.Normal);

Do.DialogBox.ShowDialogTop("8",
    "T_3-6Pre_8"
    );

AfterThat();

// This call uses the engine's own ShowSpeechBubble, but it follows the same id hand-off as the Do
// calls.
speechBubbleId = this.ShowSpeechBubble("Smartlee", speechBubbleId);

Do.DialogBox.ShowDialogTop("9",
    "T_3-6Pre_9"
    );

AfterThat();

Do.DialogBox.SetTextStyle(TextStyle.Emphasized);

Do.DialogBox.ShowDialogTop("10",
    "T_3-6Pre_10"
    );

AfterThat();


Do.AnimateCreep("Smartlee", "IdleLeft");

// Only the last bubble is removed here, because each earlier one was handed off through
// speechBubbleId.
Do.Props.RemoveProp(speechBubbleId);

            Do.TransitionSandwichClose();
            // Waiting endLevelTransitionTime lets the closing transition finish before the
            // cinematic ends.
            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
		}
    }
}
