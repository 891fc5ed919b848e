/*
 * Plays a cutscene under one If.True trigger. With the sandwich transition closed, Baron, Smartlee
 * and Nora are placed at 18, 20 and 25 and the camera is moved. The first dialog is shown above
 * the transition layer, and then the transition opens. After that, Baron walks to 0, talks,
 * exclaims and celebrates, and then walks back while the music fades and the transition closes.
 * AfterThat and AfterTime set the order of the steps.
 */
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_3Pre : GameScreenScriptEngine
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

			Do.Camera.MoveTo(15, 0);

			Do.MoveDialogBoxToLayerAboveTransitionEntity();

			Do.DialogBox.ShowDialogTop("1",
				"T_3-3Pre_1");
			AfterThat();

			Do.TransitionSandwichOpen();
			Do.MoveDialogBoxBackToDefaultLayer();

			Do.WalkTo("Baron", 0);
			AfterThat();

			// Passing -1 starts a bubble with no earlier handle; the returned handle is then
			// passed to ShowExclamationBubble and later used with RemoveProp.
			int handle = Do.ShowSpeechBubble("Baron", -1);
			Do.AnimateCreep("Baron", "TalkLeft");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);

			Do.DialogBox.ShowDialogTop("2",
				"T_3-3Pre_2",
				"T_3-3Pre_3",
				"T_3-3Pre_4",
				"T_3-3Pre_5",
				"T_3-3Pre_6",
				"T_3-3Pre_7");
			AfterThat();

			handle = Do.ShowExclamationBubble("Baron", handle);
			Do.Audio.PlaySound(GlobalContent.exclamation);
			Do.Audio.PlaySong(GameScreen.Baron);
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);

			Do.AnimateCreep("Baron", "CelebrateLeft");
			Do.DialogBox.ShowDialogTop("8", "T_3-3Pre_8");
			AfterThat();

			Do.Props.RemoveProp(handle);
			Do.AnimateCreep("Baron", "IdleRight");

			AfterTime(0.5f);

			Do.Audio.FadeMusicOut(2);
			Do.WalkTo("Baron", 18);

			Do.Props.RemoveProp(handle);
			Do.TransitionSandwichClose();

			// The wait uses the shared endLevelTransitionTime so that EndCinematic comes only
			// after the closing transition has had that long.
			AfterTime(endLevelTransitionTime);

			Do.EndCinematic();

		}
	}
}
