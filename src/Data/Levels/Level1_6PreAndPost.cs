/*
 * Builds two cinematics for level 1-6, one shown before play and one after it. Each builds its
 * script in Initialize as one If.True() block of Do calls, paced by AfterTime and AfterThat, and
 * ends it with Do.EndCinematic. Both scenes start with the sandwich transition closed, place the
 * creeps, open the sandwich and wait startLevelTransitionTime. They close by fading the music,
 * closing the sandwich and waiting endLevelTransitionTime. Each prop is kept by the int id that
 * ShowProp or PlayCharacterSurprise returns, and is removed by that id before the variable holds
 * another.
 */
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using StateInterpolationPlugin;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using FlatRedBall.Math;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Input;
using NewBaron.Data;
using CreepBase = NewBaron.Entities.GameScreen.CreepBase;


namespace NewBaron.Data.Levels
{
    /// <summary>
    /// In the opening scene an enemy creep walks in and attacks, and Baron and Smartlee run off to
    /// the left.
    /// </summary>
    class Level1_6Pre : GameScreenScriptEngine
    {


        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                // START setup cinematic
                Do.SetSandwichClosed();
                Do.Audio.FadeMusicOut(.1f);
                // The enemy starts at x 30, well right of Smartlee at 7, so that it can walk in to
                // x 11 once the dialog ends.
                Do.SpawnEnemyCreep("WoodenGuyBlue", "enemy1", 30);
                Do.SpawnPlayerCreep("Baron", "Baron", 1);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 7);
                Do.AnimateCreep("Smartlee", "IdleLeft");

                Do.TransitionSandwichOpen();

                AfterTime(startLevelTransitionTime);

                Do.Audio.PlaySound(GameScreen.Hit);
                AfterTime(.4f);
                // Both exclamation points appear at the same moment and are removed together one
                // second later.
                int baronProp = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Baron");
                int smartleeProp = Do.Props.ShowProp("ExclamationPoint", 3f, 6, "Smartlee");
                AfterTime(1f);
                Do.Props.RemoveProp(baronProp);
                Do.Props.RemoveProp(smartleeProp);
                // The variable is reused for the speech bubble; the exclamation point it held was
                // removed just above.
                smartleeProp = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
                Do.AnimateCreep("Smartlee", "TalkLeft");
                Do.DialogBox.ShowDialogTop("1", "T_1-6Pre_1");
                AfterThat();
                Do.Props.RemoveProp(smartleeProp);
                Do.Camera.MoveTo(9,1);
                Do.AnimateCreep("Smartlee", "IdleRight");

                 //End setup cinematic
                Do.WalkTo("enemy1", 11);
                AfterThat();
                Do.AnimateCreep("enemy1", "AttackLeft", CreepBase.Weapons);
                AfterTime(.5f);
                
                Do.AnimateCreep("enemy1", "WalkLeft");
                // The bubble's id goes in and the surprise prop's id comes back into the same
                // variable, so the RemoveProp after the next dialog clears the prop now showing.
                smartleeProp = Do.PlayCharacterSurprise("Smartlee", smartleeProp);
                Do.AnimateCreep("Smartlee", "RunLeft");
                Do.AnimateCreep("Baron", "RunRight", CreepBase.Tools);

                // The song starts during the chase, after the music was faded out at the start of
                // the scene.
                Do.Audio.PlaySong(GameScreen.Smartlee2);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogTop("2", "T_1-6Pre_2");

                AfterThat();
                Do.Props.RemoveProp(smartleeProp);
                // Both run to the same target, x -20, left of Baron's start at 1, and AfterThat
                // holds the ending until they have gone.
                Do.RunTo("Smartlee", -20);
                Do.RunTo("Baron", -20);

                AfterThat();

                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
            }
            Do.EndCinematic();
        }
    }

    /// <summary>
    /// The closing scene is a dialogue between Baron and Smartlee, after which both run off to the
    /// right.
    /// </summary>
    class Level1_6Post : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                // START setup cinematic
                Do.SetSandwichClosed();

                Do.SpawnPlayerCreep("Baron", "Baron", 0);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 7);
                Do.AnimateCreep("Smartlee", "IdleLeft");

                Do.TransitionSandwichOpen();

                AfterTime(startLevelTransitionTime);

                //End setup cinematic

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("1", "T_1-6Post_1");
                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                // Each spoken line follows the same pattern: a bubble over the speaker, the talk
                // chain for the speaker and the idle chain for the listener.
                int propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.AnimateCreep("Baron", "TalkRight");
                Do.AnimateCreep("Smartlee", "IdleLeft");
                Do.DialogBox.ShowDialogTop("2", "T_1-6Post_2");
                AfterThat();
                Do.Props.RemoveProp(propId);

                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Smartlee");
                Do.AnimateCreep("Baron", "IdleRight");
                Do.AnimateCreep("Smartlee", "TalkLeft");
                Do.DialogBox.ShowDialogTop("3", "T_1-6Post_3");
                AfterThat();
                Do.Props.RemoveProp(propId);

                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.AnimateCreep("Baron", "TalkRight");
                Do.AnimateCreep("Smartlee", "IdleLeft");
                Do.DialogBox.ShowDialogTop("4", "T_1-6Post_4");
                AfterThat();
                Do.Props.RemoveProp(propId);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                // This line is shown with no bubble and no change of animation.
                Do.DialogBox.ShowDialogTop("5", "T_1-6Post_5");
                AfterThat();
                propId = Do.PlayCharacterSurprise("Smartlee", propId);
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.AnimateCreep("Baron", "RunRight", CreepBase.Tools);
                Do.DialogBox.ShowDialogTop("6", "T_1-6Post_6");
                Do.Audio.PlaySong(GameScreen.Baron);
                AfterThat();

                Do.Props.RemoveProp(propId);
                propId = Do.Props.ShowProp("SpeechBubble", 3f, 6, "Baron");
                Do.AnimateCreep("Baron", "TalkRight");
                Do.AnimateCreep("Smartlee", "IdleLeft");
                Do.DialogBox.ShowDialogTop("7", "T_1-6Post_7");
                AfterThat();
                Do.Props.RemoveProp(propId);

                // Smartlee starts 0.7 seconds after Baron toward the same x of 30, so the two run
                // off one behind the other.
                Do.RunTo("Baron", 30);
                AfterTime(.7f);
                Do.RunTo("Smartlee", 30);

                AfterThat();

                Do.Audio.FadeMusicOut(2);
                Do.TransitionSandwichClose();
                AfterTime(endLevelTransitionTime);
                
            }
            // Called after the If block closes, so the cinematic ends once its steps have run.
            Do.EndCinematic();
        }
    }
}
