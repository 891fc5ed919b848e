/*
 * Plays the cutscene before the level. A MoaiGuyRed named moai stands at 30 while Baron, Smartlee
 * and Nora, at 7, -3 and -9, talk, each speaker taking the shared speech bubble key. During
 * Baron's last dialog the moai walks to 15, and the script branches on whether it arrived before
 * dialog 10 was dismissed. If it did not, it is forced to 15, so both paths reach Smartlee's
 * surprise and dialog 12. The moai then attacks, everyone heads to -40 and the transition closes
 * before EndCinematic.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level1_8Pre : GameScreenScriptEngine
	{
        public Level1_8Pre() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.SetSandwichClosed();
            Do.Audio.StopSong();
            Do.Audio.PlaySong(GameScreen.Baron);

            Do.SpawnEnemyCreep("MoaiGuyRed", "moai", 30);

            Do.SpawnPlayerCreep("Baron", "Baron", 7);
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", -3);
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.SpawnPlayerCreep("Nora", "Nora", -9);
            Do.AnimateCreep("Nora", "IdleRight");

            Do.TransitionSandwichOpen();
            AfterTime(startLevelTransitionTime);

            int propKey = Do.ShowSpeechBubble("Baron", -1);

            Do.AnimateCreep("Baron", "TalkLeft");

            Do.DialogBox.ShowDialogTop("1", "T_1-8Pre_1", "T_1-8Pre_2", "T_1-8Pre_3");
            If.DismissedDialog("1");

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            propKey = Do.ShowSpeechBubble("Nora", propKey);

            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.AnimateCreep("Nora", "TalkRight");
            Do.DialogBox.ShowDialogTop("4", "T_1-8Pre_4");
            AfterThat();

            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            propKey = Do.ShowSpeechBubble("Smartlee", propKey);

            Do.AnimateCreep("Smartlee", "TalkLeft");
            Do.AnimateCreep("Nora", "IdleRight");
            Do.DialogBox.ShowDialogTop("5", "T_1-8Pre_5");
            AfterThat();

            propKey = Do.ShowSpeechBubble("Nora", propKey);
            Do.Audio.PlaySong(GameScreen.Nora);

            Do.AnimateCreep("Smartlee", "IdleLeft");
            Do.AnimateCreep("Nora", "TalkRight");

            Do.DialogBox.ShowDialogTop("6", "T_1-8Pre_6", "T_1-8Pre_7", "T_1-8Pre_8", "T_1-8Pre_9");
            If.DismissedDialog("6");

            // The 1-second raw delay starts when dialog 6 closes; its expiry, not dialog 10, sends
            // the moai walking, so the moai can arrive while dialog 10 is still open.
            Do.Time.RawDelay("moaiDelay", 1);

            propKey = Do.ShowSpeechBubble("Baron", propKey);

            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.AnimateCreep("Nora", "IdleRight");

            Do.AnimateCreep("Baron", "TalkLeft");
            Do.DialogBox.ShowDialogTop("10", "T_1-8Pre_10", "T_1-8Pre_11");

            If.Time.RawDelayExpired("moaiDelay");
            Do.WalkTo("moai", 15); 
            AfterThat();
            Do.AnimateCreep("moai", "WalkLeft");
           
            // First branch: dialog 10 is dismissed and the moai is already at 15; this check names
            // both the creep type and the creep name.
            If.AndGroup();
            If.DismissedDialog("10");
            If.HasReachedPosition(15, "MoaiGuyRed", "moai");
            If.EndGroup();
                      

            // The surprise key is kept apart from propKey so both props can be removed after the
            // run-off.
            int smartleeSurprisePropKey = Do.PlayCharacterSurprise("Smartlee", propKey);
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.DialogBox.ShowDialogTop("12", "T_1-8Pre_12");                

            // Second branch: dialog 10 is dismissed but the moai is short of 15, so it is forced
            // to 15 and the same surprise actions repeat, leaving both paths at dialog 12 with the
            // moai in place.
            If.AndGroup();
            If.DismissedDialog("10");
            If.HasNotReachedPosition(15, "moai");
            If.EndGroup();
            Do.ForceMoveToPosition(15, "moai");

            smartleeSurprisePropKey = Do.PlayCharacterSurprise("Smartlee", propKey);
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            Do.AnimateCreep("Baron", "IdleLeft");
            Do.AnimateCreep("Smartlee", "RunRight", 2);
            Do.DialogBox.ShowDialogTop("12", "T_1-8Pre_12");
            
            AfterThat();
            Do.AnimateCreep("moai", "AttackLeft", 1);
            AfterThat();

            propKey = Do.PlayCharacterSurprise("Baron", propKey);
            Do.AnimateCreep("Baron", "RunRight", 1); 

            // A one-second pause shows Baron's surprise and run before both props are cleared and
            // the characters head to -40.
            AfterTime(1); 

            Do.Props.RemoveProp(propKey);
            Do.Props.RemoveProp(smartleeSurprisePropKey);

            Do.RunTo("Baron", -40);
            Do.RunTo("Smartlee", -40);
            Do.AnimateCreep("moai", "WalkLeft");

            // The moai follows 0.25 later, and Nora leaves only after endLevelTransitionTime,
            // which staggers the exit.
            AfterTime(.25f);

            Do.WalkTo("moai", -40); 
            AfterTime(endLevelTransitionTime);
            Do.WalkTo("Nora", -40);

            AfterTime(2); 
            Do.Audio.FadeMusicOut(2);
            Do.TransitionSandwichClose();

            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();
        }
	}
}
