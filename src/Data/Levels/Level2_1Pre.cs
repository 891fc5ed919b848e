/*
 * Plays the pre-level cutscene on a swaying camera. Baron at 7, Smartlee at -3 and Norab at 27
 * spawn, Baron speaks, and the camera moves to 10, 1 as the music fades. Norab then speaks while
 * Smartlee and Baron react with exclamation bubbles and run animations. After Norab's last dialog,
 * two ClawstrichBlue creeps spawn at 37 and 38, Norab exits right, and the creeps walk in and
 * attack before the transition closes and EndCinematic runs.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level2_1Pre : GameScreenScriptEngine
	{
        public Level2_1Pre() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.SetSandwichClosed();
            
            Do.Camera.SetSwaying();
            Do.Audio.PlaySong(GameScreen.Baron);

            Do.SpawnPlayerCreep("Baron", "Baron", 7);
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", -3);
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnPlayerCreep("Norab", "Norab", 27);
            Do.AnimateCreep("Norab", "IdleLeft");

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);

            int propKey = Do.ShowSpeechBubble("Baron", -1);

            Do.AnimateCreep("Baron", "TalkLeft");

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("1", "T_2-1Pre_1", "T_2-1Pre_2", "T_2-1Pre_3");
            AfterThat();
            
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.Props.RemoveProp(propKey);
            Camera.MoveTo(10, 1);
            Do.Audio.FadeMusicOut(3);
            
            AfterThat();
            propKey = Do.ShowSpeechBubble("Norab", propKey);
            Do.Audio.PlaySound(GlobalContent.DingInstance);

            // Smartlee's exclamation starts its own chain from -1, so it can be removed on its own
            // while Baron's bubble continues on propKey.
            int smartleePropKey = Do.ShowExclamationBubble("Smartlee", -1);

            Do.DialogBox.ShowDialogTop("2", "T_2-1Pre_4");
            AfterThat();

            // Passing the chained key turns Baron's bubble into an exclamation, and Smartlee's
            // separate exclamation is removed in the same step.
            propKey = Do.ShowExclamationBubble("Baron", propKey);
            Do.Props.RemoveProp(smartleePropKey);

            Do.AnimateCreep("Baron", "TalkLeft");
            Do.AnimateCreep("Norab", "IdleLeft");
            // Smartlee's RunRight with argument 2 is issued again in the next two steps, until
            // Smartlee is set idle when Norab speaks.
            Do.AnimateCreep("Smartlee", "RunRight", 2);

            Do.DialogBox.ShowDialogTop("5", "T_2-1Pre_5");

            AfterThat();
            propKey = Do.ShowSpeechBubble("Baron", propKey);
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.DialogBox.ShowDialogTop("6", "T_2-1Pre_6");
            AfterThat();

            propKey = Do.PlayCharacterSurprise("Baron", propKey);
            Do.AnimateCreep("Baron", "RunRight", 1);
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.Audio.PlaySong(GameScreen.Norab);

            AfterTime(1);

            propKey = Do.ShowSpeechBubble("Norab", propKey);
            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Norab", "TalkLeft");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.DialogBox.ShowDialogTop("7", "T_2-1Pre_7", "T_2-1Pre_8");
            AfterThat();
            
            // Norab's bubble is removed first; Norab exits right while the creeps walk to 27 and
            // 28, where 27 is Norab's starting spot, then both attack left.
            Do.Props.RemoveProp(propKey);
            Do.SpawnEnemyCreep("ClawstrichBlue", "clawstrich1", 37);
            Do.SpawnEnemyCreep("ClawstrichBlue", "clawstrich2", 38);
            Do.ExitCameraRight("Norab");
            Do.WalkTo("clawstrich1", 27);
            Do.WalkTo("clawstrich2", 28);
            AfterThat();
            Do.AnimateCreep("clawstrich1", "AttackLeft", 1);
            Do.AnimateCreep("clawstrich2", "AttackLeft", 1);
            AfterThat();

            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();

            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }
	}
}
