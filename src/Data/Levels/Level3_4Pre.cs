/*
 * Plays a pre-level cutscene under one If.True trigger. Baron, Smartlee and Nora are all placed at
 * -30. Baron walks in first, and then the other two walk to their marks. The Baron and Nora lines
 * alternate with bubble and animation changes, and the scene ends with the closing transition.
 */
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_4Pre : GameScreenScriptEngine
	{
		public override void Initialize()
		{
			base.Initialize();

			If.True();

			Do.SetSandwichClosed();

			// spawn creeps at their initial positions
			Do.Audio.PlayDefaultSong();
			// All three characters start at the same x of -30 and are separated only by the WalkTo
			// targets that follow.
			Do.SpawnPlayerCreep("Baron", "Baron", -30);
			Do.AnimateCreep("Baron", "IdleRight");

			Do.SpawnPlayerCreep("Smartlee", "Smartlee", -30);
			Do.AnimateCreep("Smartlee", "IdleRight");

			Do.SpawnEnemyCreep("Nora", "Nora", -30);
			Do.AnimateCreep("Nora", "IdleLeft");

			Do.Camera.MoveTo(0, 0);

			Do.TransitionSandwichOpen();

			Do.WalkTo("Baron", -5);
			AfterThat();
			// With no AfterThat between them, Nora walking to -15 and Smartlee walking to -22
			// start together, right after Baron reaches -5.
			Do.WalkTo("Nora", -15);
			Do.WalkTo("Smartlee", -22);

			Do.AnimateCreep("Baron", "IdleRight");

			//have the baron feel seen
			Do.Audio.PlaySound(GlobalContent.Ding);
			// The ding and the exclamation bubble follow the walks that were just started, and the
			// AfterThat below waits before Baron's speech bubble.
			int baronHandle = Do.ShowExclamationBubble("Baron", -1);

			AfterThat();
			baronHandle = Do.ShowSpeechBubble("Baron", baronHandle);

			Do.AnimateCreep("Baron", "TalkLeft");

			Do.AnimateCreep("Nora", "IdleRight");
			Do.AnimateCreep("Smartlee", "IdleRight");
			Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
			Do.DialogBox.ShowDialogTop("1",
				"T_3-4Pre_1");
			AfterThat();

			// The baronHandle variable carries whichever bubble is current, including Nora's here,
			// so the single RemoveProp at the end takes away the last one shown.
			baronHandle = Do.ShowSpeechBubble("Nora", baronHandle);
			Do.AnimateCreep("Baron", "IdleLeft");
			Do.AnimateCreep("Nora", "TalkRight");

			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("2",
				"T_3-4Pre_2",
				"T_3-4Pre_3");
			AfterThat();

			baronHandle = Do.ShowExclamationBubble("Baron", baronHandle);
			Do.AnimateCreep("Baron", "TalkLeft");
			Do.AnimateCreep("Nora", "IdleRight");
			Do.DialogBox.SetTextStyle(TextStyle.Normal);
			Do.DialogBox.ShowDialogTop("4", "T_3-4Pre_4");
			AfterThat();

			Do.AnimateCreep("Baron", "IdleLeft");
			Do.Props.RemoveProp(baronHandle);

			Do.TransitionSandwichClose();

			AfterTime(endLevelTransitionTime);

			Do.EndCinematic();
		}
	}
}
