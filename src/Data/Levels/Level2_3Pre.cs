/*
 * Plays a cutscene in which Smartlee explains something to Baron, with all steps under a single
 * If.True() block. Both creeps walk in while the camera pans and the sandwich opens. AfterTime
 * holds the first line until the opening transition has had its time. The nine text keys then play
 * as dialog steps separated by AfterThat, with colours, bubbles and sounds switched between steps.
 * The scene ends with Baron celebrating to a new song, both walking off toward 100, and a music
 * fade and closing transition before EndCinematic.
 */
#region using Statements

using FlatRedBall.AI.Pathfinding;
using FlatRedBall.Math;


using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;

#endregion

namespace NewBaron.Data.Levels
{
    class Level2_3Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            {
                Do.SetSandwichClosed();
                Do.Audio.PlayDefaultSong();

                // Baron starts at -7 and Smartlee at -13; the WalkTo calls below move them to 7
                // and -3, so they arrive in view as the camera settles on 0.
                Do.SpawnPlayerCreep("Baron", "Baron", -7);
                Do.AnimateCreep("Baron", "IdleLeft");

                Do.SpawnPlayerCreep("Smartlee", "Smartlee", -13);
                Do.AnimateCreep("Smartlee", "IdleRight");

                Do.WalkTo("Baron", 7);
                Do.WalkTo("Smartlee", -3);
                
                // The time-0 move snaps the camera to -10, so the second move pans to 0 over the
                // same time the transition uses to open.
                Camera.MoveTo(-10, 0);
                Camera.MoveTo(0, startLevelTransitionTime);

                Do.TransitionSandwichOpen();

                AfterTime(startLevelTransitionTime);

                // -1 marks that no bubble exists yet; each later bubble or surprise call takes the
                // current index and returns the new one.
                int speechBubblePropIndex = Do.ShowSpeechBubble("Smartlee", -1);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("1", "T_2-3Pre_1");

                AfterThat();

                Do.AnimateCreep("Baron", "UpsetLeft");
                Do.AnimateCreep("Smartlee", "RunRight", 2);

                speechBubblePropIndex = Do.PlayCharacterSurprise("Baron", speechBubblePropIndex);

                // Baron's surprised line uses the Angry colour; the later lines switch back to
                // Normal or Emphasize before each dialog, because the colour set here stays in
                // effect until changed.
                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
                Do.DialogBox.ShowDialogTop("2", "T_2-3Pre_2");

                AfterThat();

                Do.AnimateCreep("Baron", "IdleLeft");
                Do.AnimateCreep("Smartlee", "TalkRight");

                speechBubblePropIndex = Do.ShowSpeechBubble("Smartlee", speechBubblePropIndex);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("3", "T_2-3Pre_3");

                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogTop("4", "T_2-3Pre_4");

                AfterThat();

                Do.AnimateCreep("Baron", "TalkLeft");
                Do.AnimateCreep("Smartlee", "IdleRight");

                speechBubblePropIndex = Do.ShowSpeechBubble("Baron", speechBubblePropIndex);

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogTop("5", "T_2-3Pre_5");

                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);

                // The ding plays alongside the emphasized sixth line.
                Do.Audio.PlaySound(GlobalContent.DingInstance);
                Do.DialogBox.ShowDialogTop("6", "T_2-3Pre_6");

                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                // Two text keys shown under dialog id 7 make one step. Key 8 is used up here, so
                // the next dialog step is id 9.
                Do.DialogBox.ShowDialogTop("7", "T_2-3Pre_7", "T_2-3Pre_8");

                AfterThat();

                // Baron moves a little further right and his speech bubble is removed; AfterThat
                // then holds the next steps until this is done.
                Do.WalkTo("Baron", 12);

                Do.Props.RemoveProp(speechBubblePropIndex);
                AfterThat();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);

                // The exclamation bubble gets its own variable so it can be removed on its own
                // once the ninth line is dismissed.
                int exclamationPropIndex = Do.ShowExclamationBubble("Baron", speechBubblePropIndex);

                // Switches from the default song to the Baron track for his celebration.
                Do.Audio.PlaySong(GameScreen.Baron);

                Do.AnimateCreep("Baron", "CelebrateRight");

                Do.Audio.PlaySound(GlobalContent.ExclamationInstance);

                Do.DialogBox.ShowDialogTop("9", "T_2-3Pre_9");
                AfterThat();

                Do.Props.RemoveProp(exclamationPropIndex);

                // Baron leaves first while the camera moves to 30 over 5; Smartlee follows 1.5
                // later, and after another 2 the music fades and the transition closes.
                Do.WalkTo("Baron", 100);

                Do.Camera.MoveTo(30, 5);

                AfterTime(1.5f);

                Do.WalkTo("Smartlee", 100);
                AfterTime(2.0f);
                Do.Audio.FadeMusicOut(2.0f);
                Do.TransitionSandwichClose();

                AfterTime(endLevelTransitionTime);

                Do.EndCinematic();
            }
        }
    }
}
