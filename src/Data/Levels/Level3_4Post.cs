/*
 * Plays a cutscene with two parallel tracks. The If.True block places the three characters and the
 * porcupine p1, opens the transition and starts introDelay. It then runs a chase between Baron and
 * p1, followed by dialog and the closing transition. The earlier blocks form a chain of raw
 * delays. introDelay expiring shows the first speech bubble, and each later delay dismisses a line
 * or starts the next one. So the Baron and Smartlee lines play over the chase, although those
 * blocks come first in the source.
 */
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_4Post: GameScreenScriptEngine
	{

		#region Methods

		public override void Initialize()
		{
			base.Initialize();

			// introDelay is started only at the end of the If.True block below, so this block
			// waits for that call.
			If.Time.RawDelayExpired("introDelay");

			int handle = Do.ShowSpeechBubble("Baron", -1);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowPersistentDialogTop("T_3-4Post_1");
			// The chain runs as introDelay 0.75, then 3, 0.5, 3, 0.5 and 3 seconds, so the last
			// line is dismissed about 10.75 seconds after introDelay starts.
			Do.Time.RawDelay("delay2", 3);

			If.Time.RawDelayExpired("delay2");

			Do.DialogBox.DismissCurrentDialog();
			Do.Props.RemoveProp(handle);
			Do.Time.RawDelay("delay3", 0.5);

			If.Time.RawDelayExpired("delay3");

			handle = Do.ShowSpeechBubble("Baron", -1);
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowPersistentDialogTop("T_3-4Post_2");
			Do.Time.RawDelay("delay4", 3);

			If.Time.RawDelayExpired("delay4");

			Do.DialogBox.DismissCurrentDialog();
			Do.Props.RemoveProp(handle);
			Do.Time.RawDelay("delay5", 0.5);
			If.Time.RawDelayExpired("delay5");

			handle = Do.ShowSpeechBubble("Smartlee", -1);
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.Audio.PlaySong(GameScreen.Smartlee2);
			Do.DialogBox.ShowPersistentDialogTop("T_3-4Post_3");
			Do.Time.RawDelay("delay6", 3);

			If.Time.RawDelayExpired("delay6");
			Do.DialogBox.DismissCurrentDialog();
			Do.Props.RemoveProp(handle);

			// Scene setup: Baron and Smartlee start at 75, Nora at 20 and the porcupine p1 at 60,
			// and the camera is moved to 40.
			If.True();
			Do.SetSandwichClosed();
			Do.Audio.PlaySong(GameScreen.Baron);

			Do.SpawnPlayerCreep("Baron", "Baron", 75);
			Do.AnimateCreep("Baron", "IdleLeft");


			Do.SpawnPlayerCreep("Smartlee", "Smartlee", 75);
			Do.AnimateCreep("Smartlee", "IdleLeft");

			Do.SpawnPlayerCreep("Nora", "Nora", 20);
			Do.AnimateCreep("Nora", "IdleRight");

			Do.SpawnEnemyCreep("PorcupineBlack", "p1",  60);

			Do.Camera.MoveTo(40, 0);


			Do.TransitionSandwichOpen();

			// This delay is what the first block waits on, so it starts the speech chain at the
			// same time as the chase below.
			Do.Time.RawDelay("introDelay", 0.75);

			Do.RunTo("Baron", 28);

			// p1 and Baron swap sides: p1 runs to 25, 65, 25 and 53, and Baron follows 1.25
			// seconds behind each leg to 60, 28 and 50, so he keeps arriving after p1 has left.
			Do.RunTo("p1", 25);
			AfterThat();
			Do.RunTo("p1", 65);
			AfterTime(1.25f);
			Do.RunTo("Baron", 60);
			AfterThat();
			Do.RunTo("p1", 25);
			AfterTime(1.25f);
			Do.RunTo("Baron", 28);
			AfterThat();
			Do.RunTo("p1", 53);
			AfterTime(1.25f);
			Do.RunTo("Smartlee", 58);
			Do.RunTo("Baron", 50);
			AfterThat();

			Do.AnimateCreep("Smartlee", "IdleLeft");
			Do.AnimateCreep("Baron", "IdleRight");
			AfterTime(0.4f);

			Do.AnimateCreep("p1", "AttackLeft", 4);
			AfterTime(0.5f);


			// The handle variable is passed in and replaced by the returned value, so each new
			// bubble or surprise takes over from the last one.
			handle = Do.PlayCharacterSurprise("Baron", handle);
			Do.AnimateCreep("Baron", "RunLeft", 2);

			AfterTime(0.5f);

			Do.DialogBox.SetTextStyle(TextStyle.Angry);
			Do.DialogBox.ShowDialogTop("4", "T_3-4Post_4");

			AfterThat();
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			handle = Do.ShowSpeechBubble("Smartlee", handle);
			// p1 runs off to the right while Smartlee's line plays, before Nora's two lines.
			Do.ExitCameraRightRunning("p1");
			Do.DialogBox.ShowDialogTop("5", "T_3-4Post_5");

			AfterThat();
			handle = Do.ShowSpeechBubble("Nora", handle);
			Do.DialogBox.ShowDialogTop("6", "T_3-4Post_6", "T_3-4Post_7");

			AfterThat();
			Do.AnimateCreep("Nora", "IdleRight");

			Do.Props.RemoveProp(handle);
			Do.TransitionSandwichClose();

			AfterTime(endLevelTransitionTime);
			Do.EndCinematic();
		}

		#endregion
	}
}
