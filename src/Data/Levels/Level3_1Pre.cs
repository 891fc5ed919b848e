/*
 * Plays an opening cutscene with camera sway and the default song. Two blue porcupines chase two
 * red bears off to the right, then Baron, Smartlee and Nora walk in and three dialogs play before
 * the sandwich closes. Five creeps spawn between 0 and 2 while the bears stand at 25 and 30.
 * Stages are split by AfterTime and AfterThat, and the last bubble handle is removed before the
 * closing transition.
 */
using FlatRedBall;
using NewBaron.Localization;
using NewBaron.ScreenScripting;
using NewBaron.Screens;

namespace NewBaron.Data.Levels
{
    class Level3_1Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();
            If.True();
                Do.SetSandwichClosed();
                Do.Camera.SetSwaying();
                Do.Audio.PlayDefaultSong();
                Do.SpawnEnemyCreep("BearRed", "b1", 30);
                Do.SpawnEnemyCreep("BearRed", "b2", 25);
                Do.AnimateCreep("b1", "WalkRight", 1);
                Do.AnimateCreep("b2", "WalkRight", 1);

                Do.SpawnPlayerCreep("PorcupineBlue", "p1", 2);
                Do.SpawnPlayerCreep("PorcupineBlue", "p2", 0);
                Do.SpawnPlayerCreep("Smartlee", "Smartlee", 0);
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.SpawnPlayerCreep("Baron", "Baron", 0);
                Do.AnimateCreep("Baron", "IdleRight");
                Do.SpawnEnemyCreep("Nora", "Nora", 0);
                Do.AnimateCreep("Nora", "IdleLeft");
                Do.Camera.MoveTo(30, 0);
                Do.TransitionSandwichOpen();

                // The porcupines wait startLevelTransitionTime, then walk to 22 and 27, just short
                // of the bears at 25 and 30.
                AfterTime( startLevelTransitionTime );

                Do.WalkTo("p1", 22);
                Do.WalkTo("p2", 27);
                AfterThat();
                Do.AnimateCreep("p1", "AttackRight", 2);
                Do.AnimateCreep("p2", "AttackRight", 2);
                AfterThat();
                // b1 gets an exclamation and b2 a surprise; both handles are removed after 1 as
                // the bears run off to the right.
                int bear1Bubble = Do.ShowExclamationBubble("b1");
                int bear2Bubble = Do.PlayCharacterSurprise("b2");
                AfterTime( 1 );
                Do.Props.RemoveProp(bear1Bubble);
                Do.Props.RemoveProp(bear2Bubble);
                Do.ExitCameraRightRunning("b1");
                Do.ExitCameraRightRunning("b2");

                AfterTime( 1 );
                // The porcupines switch to WalkLeft and get 1 more before Baron starts walking.
                Do.AnimateCreep("p1", "WalkLeft", 1);
                Do.AnimateCreep("p2", "WalkLeft", 1 );
                AfterTime( 1 );

                Do.WalkTo("Baron", 18);
                // A 0.35 stagger sets Smartlee off after Baron, and the AfterThat below waits for
                // both walks.
                AfterTime( 0.35f );
                Do.WalkTo("Smartlee", 24);
                AfterThat();

                // Nora's walk to 12 starts in the same stage as Smartlee's first line, so it plays
                // out during the dialog.
                Do.WalkTo("Nora", 12);
                    Do.AnimateCreep("Smartlee", "TalkRight");
                    int smartleeBubble = Do.ShowExclamationBubble("Smartlee");
                Do.DialogBox.SetTextStyle(TextStyle.Emphasized);
                Do.Audio.PlaySound(GlobalContent.Ding);
                Do.DialogBox.ShowDialogTop("1", 
                    new string[]{
                        "T_3_1Pre_1"
                    });
                AfterThat();
                Do.AnimateCreep("Baron", "IdleRight");
                Do.AnimateCreep("Nora", "IdleRight" );
                Do.DialogBox.SetTextStyle(TextStyle.Normal);
                Do.AnimateCreep("Smartlee", "TalkLeft");
                Do.DialogBox.ShowDialogTop("2",
                    new string[]{
                        "T_3_1Pre_2"
                    });
                AfterThat();
                Do.AnimateCreep("Smartlee", "IdleRight");
                Do.Audio.PlaySong(GameScreen.Baron);
                // smartleeBubble is passed in and the result kept in baronBubble, the handle
                // removed before the close.
                int baronBubble = Do.ShowExclamationBubble("Baron", smartleeBubble);
                Do.AnimateCreep("Baron", "CelebrateRight");
                Do.DialogBox.ShowDialogTop("3",
                    new string[]{
                        "T_3_1Pre_3"
                    });
                AfterThat();
                Do.Props.RemoveProp(baronBubble);
                Do.TransitionSandwichClose();
                AfterTime( endLevelTransitionTime );
                Do.EndCinematic();
            End();
        }
    }
}
