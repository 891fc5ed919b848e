using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Actions;
using ColorCategory = NewBaron.Entities.GeneralGui.Texts.TextAlphaBeta.ColorCategory;

namespace NewBaron.Data.Levels
{
    /// <summary>
    /// A Script for a Cinematic
    /// </summary>
    class DemoLevel_1Pre : GameScreenScriptEngine
    {
        /// <summary>
        /// Stand-alone start that puts Baron on screen when the cinematic is run without the
        /// walk-in.
        /// </summary>
        void RunTest()
        {
            // If we are testing we have to add some in manually
            If.True();
            Do.SpawnPlayerCreep("Baron", "Baron", -8);
            Do.AnimateCreep("Baron", "TalkRight");
            Do.DialogBox.ShowDialogTop("1", "T_DemoLevel1_1");
            AfterThat();
            Do.AnimateCreep("Baron", "CelebrateRight");
        }

        /// <summary>
        /// Opening cutscene: each AfterThat waits for the step before it, so each line of dialog
        /// waits until the one before it is dismissed.
        /// </summary>
        public override void Initialize()
        {
            // NOTE ABOUT CINEMATIC
            // 
            // when you start you have already walked out onto a fog of war
            // and then toggled back the battle HUD.

            // Wait for Baron to finish walking onto the screen
            // and show off the FOW.  
            base.Initialize();
            

            // This delay is only started further down, inside sequence 1, so this step waits on a
            // timer set later in the script.
            If.Time.DelayExpired("waitForBaron");

            Do.Camera.MoveTo(37, 2);


            If.True();
            // Start the music
            Do.Audio.PlaySong(GameScreen.Baron);

            // Return the camera
            Do.Camera.MoveTo(20, 0);

            // The sandwich is closed before Baron spawns and opened afterwards, so his spawn
            // happens behind it.
            Do.SetSandwichClosed();
            Do.Camera.SetSwaying();

            // Spawn Baron
            Do.SpawnPlayerCreep("Baron", "Baron", -8);

            // Transition to the cinematic screen
            Do.TransitionSandwichOpen();

            // Sequence 1 waits for the sandwich to open before the walk-in begins.
            AfterThat();

            // ------------------------- SEQUENCE 1 ----------------

            // After we've gone offscreen and back on, then spawn Smarty
            Do.Time.Delay("waitForBaron", 4);

            // Baron walks quickly in
            Do.WalkTo("Baron", 27);
            // Baron must reach 27 before he turns to talk.
            AfterThat();

            Do.AnimateCreep("Baron", "TalkRight");

            // Do some talking
            int baronTextId = Do.Props.ShowProp("ExclamationPoint", 3, 6, "Baron");
            Do.DialogBox.ShowDialogTop("1", "T_DemoLevel1_1");
            AfterThat();

            // upon final click, look back right again
            Do.AnimateCreep("Baron", "CelebrateRight", 6);
            // The colour stays set until it is changed, so the Normal call in sequence 2 is needed
            // to undo it.
            Do.DialogBox.SetTextColor(ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("1.5", "T_DemoLevel1_2");
            AfterThat();

            Do.Props.RemoveProp(baronTextId);
            Do.AnimateCreep("Baron", "IdleRight");


            // ------------------------- SEQUENCE 2 ----------------

            // Introduce Smarty
            Do.DialogBox.SetTextColor(ColorCategory.Normal);
            // Smartlee starts at 9 and walks left to 20, ending beside Baron.
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 9);
            Do.WalkTo("Smartlee", 20);
            AfterThat();

            // SMARTYS DOES A WORLD HEART STUFF
            Do.AnimateCreep("Smartlee", "TalkRight");
            var smarteeTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.DialogBox.ShowDialogTop("2", "T_DemoLevel1_3");
            AfterThat();

            // Each bubble is removed before the next speaker's one is shown, so only one is ever
            // on screen.
            Do.Props.RemoveProp(smarteeTextId);
            Do.AnimateCreep("Smartlee", "IdleRight");
            baronTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkRight");

            Do.DialogBox.ShowDialogTop("3", "T_DemoLevel1_4");
            AfterThat();
            
            // ------------------------- SEQUENCE 3 ----------------
            // Transition songs:
            Do.Audio.FadeMusicOut(.5f);
            Do.Props.RemoveProp(baronTextId);
            Do.Time.Delay("wait",.51);
            If.Time.DelayExpired("wait");

            Do.AnimateCreep("Smartlee", "TalkRight");
            smarteeTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Smartlee");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            Do.DialogBox.ShowDialogTop("4", "T_DemoLevel1_5");
            AfterThat();

            Do.Props.RemoveProp(smarteeTextId);
            Do.AnimateCreep("Smartlee", "IdleRight");

            baronTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "UpsetRight");
            // The Angry colour carries on until sequence 4 sets Normal again.
            Do.DialogBox.SetTextColor(ColorCategory.Angry);
            
            Do.DialogBox.ShowDialogTop("5", "T_DemoLevel1_6");
            AfterThat();

            Do.Props.RemoveProp(baronTextId);

            // ------------------------- SEQUENCE 4 ----------------

            // Introduce Nora
            Do.Camera.MoveTo(14, 1);
            // Nora enters from the left at -6 while the camera moves to 14 to meet her.
            Do.SpawnPlayerCreep("Nora", "Nora", -6);
            Do.WalkTo("Nora", 14);
            Do.AnimateCreep("Smartlee", "IdleLeft");
            AfterThat();

            // Nora does a world heart stuff
            // Transition songs:
            Do.Audio.FadeMusicOut(.5f);
            // Each delay needs its own name, hence wait, wait1, wait2 and wait3.
            Do.Time.Delay("wait1", .51);
            If.Time.DelayExpired("wait1");
            
            Do.AnimateCreep("Baron", "IdleLeft");

            Do.AnimateCreep("Nora", "TalkRight");
            var noraTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Nora");
            Do.DialogBox.SetTextColor(ColorCategory.Normal);
            Do.Audio.PlaySong(GameScreen.Nora);
            Do.DialogBox.ShowDialogTop("6", "T_DemoLevel1_7", "T_DemoLevel1_8");
            AfterThat();


            // ------------------------- SEQUENCE 5 ----------------

            Do.Props.RemoveProp(noraTextId);

            // Noo bolts over
            Do.Camera.MoveTo(35, 1);
            Do.AnimateCreep("Nora", "IdleRight");
            // Norab spawns at 50, right of the others, and walks left to 40.
            Do.SpawnPlayerCreep("Norab", "Norab", 50);
            Do.WalkTo("Norab", 40);
            AfterThat();
            // Transition songs:
            Do.Audio.FadeMusicOut(.5f);
            Do.Time.Delay("wait2", .51);
            If.Time.DelayExpired("wait2");

            Do.AnimateCreep("Norab", "TalkLeft");
            var noraBTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Norab");

            Do.AnimateCreep("Baron", "IdleRight");
            Do.AnimateCreep("Smartlee", "IdleRight");
            Do.Audio.PlaySong(GameScreen.Norab);
            Do.DialogBox.ShowDialogTop("7", "T_DemoLevel1_9", "T_DemoLevel1_10");
            AfterThat();

            // ------------------------- SEQUENCE 6 ----------------
            Do.Props.RemoveProp(noraBTextId);

            // Transition songs:
            Do.Audio.FadeMusicOut(.5f);
            Do.Time.Delay("wait3", .51);
            If.Time.DelayExpired("wait3");

            Do.AnimateCreep("Norab", "IdleLeft");
            baronTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "TalkRight");
            Do.Audio.PlaySong(GameScreen.Baron);
            Do.DialogBox.ShowDialogTop("8", "T_DemoLevel1_11", "T_DemoLevel1_12","T_DemoLevel1_13"); 
           
            AfterThat();

            Do.Props.RemoveProp(baronTextId);

            // ------------------------- SEQUENCE 7 ----------------
            // "Hey Nora get that"
            Do.AnimateCreep("Nora", "TalkRight");
            noraTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Nora");
            Do.AnimateCreep("Baron", "IdleRight");
            Do.DialogBox.ShowDialogTop("10", "T_DemoLevel1_14");
            AfterThat();

            Do.Props.RemoveProp(noraTextId);

            // ------------------------- SEQUENCE 8 ----------------
            // "Will do Baron fear not.  And leave this to me.  Will TEST YOUR MIGHT"
            Do.AnimateCreep("Nora", "IdleRight");
            baronTextId = Do.Props.ShowProp("SpeechBubble", 3, 6, "Baron");
            Do.AnimateCreep("Baron", "CelebrateRight", 6);
            // The Emphasize colour carries over into the closing steps.
            Do.DialogBox.SetTextColor(ColorCategory.Emphasize);
            Do.DialogBox.ShowDialogTop("11", "T_DemoLevel1_15");
            AfterThat();
            Do.Props.RemoveProp(baronTextId);

            // ------------------------- FINAL SEQUENCE 9 ----------------

            // End the cinematic
            Do.TransitionSandwichClose();
            Do.Audio.FadeMusicOut(1.5f);
            Do.Time.Delay("b", 2);
            AfterThat();

            Do.EndCinematic();
        }// End of Initialize
    }
}
