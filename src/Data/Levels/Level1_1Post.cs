/*
 * Plays the cutscene after level 1-1 as a timed sequence. Characters are spawned at fixed x
 * positions and animated, and a speech-bubble prop follows whoever is speaking. Each AfterThat or
 * AfterTime call marks where the next step begins. The screen starts with the transition sandwich
 * closed, opens it one second in, and closes it again before the cinematic ends.
 */
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Entities;

namespace NewBaron.Data.Levels
{
    class Level1_1Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            // If.True lets the script start without waiting on any game condition.
            If.True();

            Do.Audio.PlaySong(GameScreen.Baron);
            
            Do.BuildMenu.DisableBuildingFrameInstance(1);
            Do.BuildMenu.DisableBuildingFrameInstance(2);
            Do.Camera.SetSwaying();
            
            Do.SetSandwichClosed();
            
            Do.SpawnPlayerCreep("Baron", "Baron", 45);
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 30);
            Do.SpawnPlayerCreep("Nora", "Nora", 35);
            Do.AnimateCreep("Baron", "CelebrateLeft");
            Do.AnimateCreep("Nora", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleRight");

            Do.Camera.MoveTo(30, 0);
            // The sandwich opens one second in, and the first line then waits for
            // startLevelTransitionTime so the dialog comes up once the opening transition has run.
            AfterTime(1);
            Do.TransitionSandwichOpen();

            AfterTime(startLevelTransitionTime);
            // ShowProp returns an id, and speechBubble is reused for every new bubble, so the old
            // bubble has to be removed by that id before the variable is overwritten.
            var speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            Do.DialogBox.ShowDialogTop("1", "T_Level1_1Post1");
            AfterThat();
            // This is the music swap pattern: a 0.1-second fade inside a 0.2-second wait, so the
            // old song has faded out before PlaySong starts the next one.
            Do.Audio.FadeMusicOut(0.1f);
            AfterTime(0.2f);
            AfterThat();

            Do.Audio.PlaySong(GameScreen.Nora);
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Baron", "IdleLeft");
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Nora");
            Do.AnimateCreep("Nora", "TalkRight");
            Do.DialogBox.ShowDialogTop("2", "T_Level1_1Post2");
            AfterThat();
            Do.Audio.FadeMusicOut(0.1f);
            AfterTime(0.2f);
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            Do.Audio.PlaySong(GameScreen.Baron);
            Do.AnimateCreep("Nora", "IdleRight");
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            Do.AnimateCreep("Baron", "TalkLeft");
            Do.DialogBox.ShowDialogTop("3", "T_Level1_1Post3");
            AfterThat();
            Do.Audio.FadeMusicOut(0.3f);
            AfterTime(0.2f);
            AfterThat();

            // Five WoodenGuyRed creeps are spawned at x 66–73 under the names Robucket1 to
            // Robucket5, so AnimateCreep can address each one.
            Do.SpawnPlayerCreep("WoodenGuyRed", "Robucket1", 70);
            Do.SpawnPlayerCreep("WoodenGuyRed", "Robucket2", 72);
            Do.SpawnPlayerCreep("WoodenGuyRed", "Robucket3", 69);
            Do.SpawnPlayerCreep("WoodenGuyRed", "Robucket4", 66);
            Do.SpawnPlayerCreep("WoodenGuyRed", "Robucket5", 73);
            
            // Staggered waits of 0.1, 0.2, 0.05, 0.15 and 0.01 seconds, 0.51 in total, start the
            // attack animations one at a time instead of all together.
            Do.AnimateCreep("Robucket1", "AttackLeft");
            AfterTime(0.1f);
            Do.AnimateCreep("Robucket2", "AttackLeft");
            AfterTime(0.2f);
            Do.AnimateCreep("Robucket3", "AttackRight");
             AfterTime(0.05f);
             Do.AnimateCreep("Robucket4", "AttackRight");
             AfterTime(0.15f);
             Do.AnimateCreep("Robucket5", "AttackLeft");
             AfterTime(0.01f);
            
            Do.Props.RemoveProp(speechBubble);
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.AnimateCreep("Baron", "IdleLeft");
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Nora");
            Do.AnimateCreep("Nora", "TalkRight");
            Do.DialogBox.ShowDialogTop("4", "T_Level1_1Post4");
            AfterThat();
            Do.Camera.MoveTo(50, 1f);
            Do.Audio.FadeMusicOut(0.1f);
            AfterTime(0.2f);
            AfterThat();

            var exclamation = 0;
            // PlayCharacterSurprise takes and returns a prop id; the returned id is removed after
            // dialog 5.
            exclamation = Do.PlayCharacterSurprise("Baron", exclamation);
            
            Do.Audio.PlaySong(GameScreen.Jungle2);
            
            // The smoke puffs at x 68 and 72 sit among the Robuckets placed between 66 and 73.
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 68, 1.5f, 1f, 999, TimerType.AbsoluteTime);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), 72, 1.5f, 1f, 999, TimerType.AbsoluteTime);
            
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Nora", "IdleRight");
            Do.AnimateCreep("Baron", "UpsetRight");
            Do.DialogBox.ShowDialogTop("5", "T_Level1_1Post5");
            AfterThat();

            Do.Props.RemoveProp(exclamation);
            Do.AnimateCreep("Smartlee", "TalkRight");
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("6", "T_Level1_1Post6");
            AfterThat();
            
            Do.Camera.Shake(1,60,0.08f);

            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Smartlee", "IdleRight");
            
            AfterTime(0.7f);
            
            Do.Audio.PlaySound(GameScreen.ShipCrashPlaceHolder);
            
            // The music fades over 2 seconds while the camera moves to x 100, and the script waits
            // out endLevelTransitionTime for the closing sandwich before EndCinematic.
            Do.Camera.MoveTo(100, 2f);
            Do.Audio.FadeMusicOut(2);
            
            Do.TransitionSandwichClose();
            
            AfterTime(endLevelTransitionTime);
            
            Do.EndCinematic();

        }
    }
}
