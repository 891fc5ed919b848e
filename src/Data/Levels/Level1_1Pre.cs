/*
 * Plays the cutscene before level 1-1. Baron speaks alone behind a closed transition sandwich,
 * then the sandwich opens, Smartlee walks in, Nora arrives, and Baron runs off before the sandwich
 * closes and the cinematic ends. Each dialog is followed by AfterThat. The speechBubble prop id is
 * moved to whichever character speaks next, so each RemoveProp has to come before that variable is
 * reassigned. The dialog box is lifted above the transition layer for the opening lines and
 * returned to the default layer afterwards.
 */
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Entities;

namespace NewBaron.Data.Levels
{
    class Level1_1Pre : GameScreenScriptEngine
    {
        /// <summary>
        /// Initialize declares a local variable with the same name, which hides this property, so
        /// the ExclamationPoint prop id goes into that local and not into this property.
        /// </summary>
        public int exclamation { get; set; }
        public override void Initialize()
        {
            base.Initialize();

            If.True();

            Do.Audio.StopSong();
            // The first dialogs run while the sandwich is still closed, so the box is moved above
            // the transition entity; it goes back to the default layer after dialog 3.
            Do.MoveDialogBoxToLayerAboveTransitionEntity();
            Do.Camera.SetSwaying();
            
            Do.SetSandwichClosed();
            
            Do.SpawnPlayerCreep("Baron", "Baron", 30);
            Do.AnimateCreep("Baron", "TalkLeft");
            var speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            
            Do.Camera.MoveTo(30, 0);

            AfterTime(1);
            
            Do.DialogBox.ShowDialogTop("1", "T_Level1_1Pre1", "T_Level1_1Pre2");
            AfterThat();

            Do.TransitionSandwichOpen();
            Do.Audio.PlaySong(GameScreen.Baron);

            // Smartlee starts at x 62, 32 units to the right of Baron, and walks to x 36 during
            // dialog 4.
            Do.SpawnPlayerCreep("Smartlee", "Smartlee", 62);
            Do.AnimateCreep("Smartlee", "IdleLeft");

            Do.AnimateCreep("Baron", "CelebrateLeft");
            Do.DialogBox.ShowDialogTop("3", "T_Level1_1Pre3");
            AfterThat();
            Do.MoveDialogBoxBackToDefaultLayer();
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron","TalkLeft" );
            Do.DialogBox.ShowDialogTop("4", "T_Level1_1Pre4", "T_Level1_1Pre5");
            // WalkTo is issued in the same step as dialog 4, so Smartlee moves while that text is
            // on screen.
            Do.WalkTo("Smartlee", 36);
            AfterThat();
            Do.Audio.FadeMusicOut(0.1f);
            AfterTime(0.2f);
            AfterThat();
            
            Do.Props.RemoveProp(speechBubble);
            Do.Audio.PlaySong(GameScreen.Smartlee2);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Smartlee","TalkLeft" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Smartlee");
            
            Do.AnimateCreep("Baron","TalkLeft" );
            Do.DialogBox.ShowDialogTop("5", "T_Level1_1Pre6");
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Smartlee","IdleLeft" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            
            Do.AnimateCreep("Baron","TalkLeft" );
            Do.DialogBox.ShowDialogTop("6", "T_Level1_1Pre7","T_Level1_1Pre8");
            AfterThat();

            
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Baron","IdleRight" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Smartlee");
            
            Do.AnimateCreep("Smartlee","TalkLeft" );
            Do.DialogBox.ShowDialogTop("7", "T_Level1_1Pre9");
            AfterThat();

            Do.Audio.PlaySong(GameScreen.Baron);
            
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Smartlee","IdleLeft" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            
            Do.AnimateCreep("Baron","UpsetRight" );
            Do.DialogBox.ShowDialogTop("8", "T_Level1_1Pre10");
            AfterThat();
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.AnimateCreep("Baron", "TalkRight");
            Do.DialogBox.ShowDialogTop("9", "T_Level1_1Pre11");
            AfterThat();
            
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Baron","IdleRight" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Smartlee");
            
            Do.AnimateCreep("Smartlee","TalkLeft" );
            Do.DialogBox.ShowDialogTop("10", "T_Level1_1Pre12");
            AfterThat();
            
            // Nora appears at x 62, the spot Smartlee started from.
            Do.SpawnPlayerCreep("Nora", "Nora", 62);
            Do.AnimateCreep("Nora", "IdleLeft");

            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Smartlee","IdleLeft" );
            speechBubble = Do.Props.ShowProp("SpeechBubble", 3, 6,"Baron");
            
            Do.AnimateCreep("Baron","TalkRight" );
            Do.DialogBox.ShowDialogTop("11", "T_Level1_1Pre13");
            AfterThat();
            Do.Audio.FadeMusicOut(0.1f);
            AfterTime(0.2f);
            AfterThat();
            
            // PlayCharacterSurprise receives the current bubble id, and its result is stored back
            // into speechBubble, so the later RemoveProp(speechBubble) removes the prop it
            // returned.
            speechBubble = Do.PlayCharacterSurprise("Baron", speechBubble);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
            Do.Audio.PlaySong(GameScreen.Nora);
            Do.AnimateCreep("Baron","IdleRight" );
            Do.AnimateCreep("Nora","TalkLeft" );
            Do.DialogBox.ShowDialogTop("12", "T_Level1_1Pre14");
            AfterThat();
            
            Do.Camera.MoveTo(45, 0.8f);
            Do.Camera.Shake(3,6,0.1f);
            // The exclamation mark is kept in its own variable, so it can be shown alongside the
            // surprise prop and removed in a later step.
            var exclamation = Do.Props.ShowProp("ExclamationPoint",3,6,"Nora");
            Do.DialogBox.ShowDialogTop("13", "T_Level1_1Pre15");
            Do.Props.RemoveProp(speechBubble);
            AfterThat();

            Do.Props.RemoveProp(exclamation);
            Do.AnimateCreep("Nora","IdleLeft" );
            
            // Baron runs to x 62. After 0.7 seconds the music fades over 2 seconds and the
            // sandwich closes, and endLevelTransitionTime passes before EndCinematic.
            Do.RunTo("Baron", 62);
            
            AfterTime(0.7f);
            Do.Audio.FadeMusicOut(2);
            
            Do.TransitionSandwichClose();
            AfterTime(endLevelTransitionTime);
            
            Do.EndCinematic();
        }
    }
}
