/*
 * Plays a pre-battle scene. Norab, Baron and Smartlee are placed, the view opens, and dialog
 * introduces a red army and a black army, which are spawned with smoke and camera moves while the
 * game is paused. Play then resumes with enemy fighting AI enabled. Once the five named red creeps
 * are dead and a short delay passes, the game pauses for an exchange between Smartlee and Baron,
 * and then the view closes and the cinematic ends. One speechBubble variable tracks the current
 * bubble, and the old bubble is removed before a new one is shown.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;
using PropsActions = NewBaron.ScreenScripting.PropsActionFactory;
using static NewBaron.Data.Levels.Specific;

namespace NewBaron.Data.Levels
{
    class Level1_5Pre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();

            #region Cinematic

            // The view is closed first, so characters and camera are set before
            // TransitionSandwichOpen reveals them.
            Do.SetSandwichClosed();

            Do.Audio.StopSong();
            // Norab is an enemy creep at x 70; Baron stands at 25 and Smartlee at 15.
            Do.SpawnEnemyCreep("Norab", "Norab", startX: 70);
            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);
            // Norab here is the member brought in by the static import of Specific, not the creep
            // name string used in the spawn calls.
            var speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Norab);

            Do.SpawnPlayerCreep("Baron", "Baron", startX: 25);
            Do.AnimateCreep("Baron", CreepAnimations.IdleRight);

            Do.SpawnPlayerCreep("Smartlee", "Smartlee", startX: 15);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);

            Do.Camera.MoveTo(35, 0);

            Do.TransitionSandwichOpen();
            // Waits startLevelTransitionTime before the song and dialog begin.
            AfterTime(startLevelTransitionTime);

            Do.Audio.PlaySong(GameScreen.Norab);

            Do.Camera.MoveTo(53, 1);
            // Enemy fighting AI is switched on here, ahead of the battle that is spawned later in
            // the scene.
            Do.GameScreen.SetEnemyFightingAiEnabled(true);
            string introRedGuySection = "introRedGuys";
            Do.DialogBox.ShowDialogTop(introRedGuySection, new string[] { "T_Level1_5Pre1", "T_Level1_5Pre2" });
            AfterThat();

            Do.AnimateCreep("Norab", CreepAnimations.IdleLeft);
            Do.Props.RemoveProp(speechBubble);
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Baron);
            Do.AnimateCreep("Baron", CreepAnimations.TalkRight);

            // The camera returns to 35 while Baron speaks, before panning out to the spawn points.
            Do.Camera.MoveTo(35, 1);

            // These are the same spawn points used in Level1_5's intro, so the armies appear at
            // the same places.
            float firstSpawnPoint = 39;
            float lastSpawnPoint = 60;

            Do.DialogBox.ShowDialogTop("2", new string[] { "T_Level1_5Pre3", "T_Level1_5Pre4" });
            AfterThat();

            Do.AnimateCreep("Baron", CreepAnimations.CelebrateRight);
            Do.AnimateCreep("Smartlee", CreepAnimations.WalkRight, 1);
            Do.Props.RemoveProp(speechBubble);

            Do.Camera.MoveTo(firstSpawnPoint, 0.3f);
            string spawnDelay1 = "spawnDelay1";
            Do.Time.RawDelay(spawnDelay1, 0.7f);

            // Smoke puffs at x 36 and 40 cover the red creeps, which appear between 35 and 40.
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), firstSpawnPoint - 3, 1, 1, 1);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), firstSpawnPoint + 1, 1, 1, 1);
            If.Time.RawDelayExpired(spawnDelay1);


            string redGuy2 = "red2", redGuy3 = "red3", redGuy4 = "red4", redGuy5 = "red5", redGuy6 = "red6";
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy2, startX: 40);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy3, startX: 37);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy4, startX: 35);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy5, startX: 39);
            Do.SpawnPlayerCreep("WoodenGuyRed", redGuy6, startX: 39);

            // The game stays paused through the black army's arrival and the following dialog,
            // until UnpauseGame after dialogAfterArmies.
            Do.PauseGame();

            string rawDelayAfterRedArmy = "rawDelayAfterRedArmy";
            Do.Time.RawDelay(rawDelayAfterRedArmy, 0.75f);
            If.Time.RawDelayExpired(rawDelayAfterRedArmy);

            string introBlackGuys = "introBlackguys";
            Do.DialogBox.ShowDialogTop(introBlackGuys, new string[] { "T_Level1_5Pre5" });

            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Norab);
            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);

            // This step waits on the ID given to ShowDialogTop above, so Norab's bubble is taken
            // down only when that dialog is dismissed.
            If.DismissedDialog(introBlackGuys);
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Norab", CreepAnimations.IdleLeft);
            Do.AnimateCreep("Baron", CreepAnimations.IdleRight);
            Do.Camera.MoveTo(lastSpawnPoint, 0.15f);
            string rawDelayBeforeBlackArmy = "rawDelayBeforeBlackArmy";
            Do.Time.RawDelay(rawDelayBeforeBlackArmy, 0.5f);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), lastSpawnPoint, 1, 1, 1);
            Do.Particle.PlayParticleDuration(GameScreen.SmokePuffEmitter.FindByName("MediumArea"), lastSpawnPoint + 5, 1, 1, 1);

            If.Time.RawDelayExpired(rawDelayBeforeBlackArmy);

            // The black creeps are unnamed, so no later step checks them individually.
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 63);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 64);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 62);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 61);
            Do.SpawnEnemyCreep("WoodenGuyBlack", startX: 61);

            string rawDelayAfterBlackArmy = "rawDelayAfterBlackArmy";
            Do.Time.RawDelay(rawDelayAfterBlackArmy, 0.75f);
            If.Time.RawDelayExpired(rawDelayAfterBlackArmy);

            string dialogAfterArmies = "dialogAfterArmies";
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Norab);
            Do.AnimateCreep("Norab", CreepAnimations.TalkLeft);
            Do.DialogBox.ShowDialogTop(dialogAfterArmies, new string[] { "T_Level1_5Pre6" });
            If.DismissedDialog(dialogAfterArmies);
            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Norab", CreepAnimations.IdleLeft);



            // The camera settles at 48, between the armies at 39 and 60, before play resumes.
            Do.Camera.MoveTo(48, 0.15f);
            Do.UnpauseGame();

            // All five named creeps must be dead before the delay of 2 starts.
            If.AndGroup();
            If.EnemyCreepIsDead(redGuy2);
            If.EnemyCreepIsDead(redGuy3);
            If.EnemyCreepIsDead(redGuy4);
            If.EnemyCreepIsDead(redGuy5);
            If.EnemyCreepIsDead(redGuy6);
            If.EndGroup();
            string deathAnimDelay1 = "deathAnimDelay1";
            Do.Time.Delay(deathAnimDelay1, 2);

            If.Time.DelayExpired(deathAnimDelay1);
            // The fight is paused and the camera returns to 35 for the closing talk.
            Do.PauseGame();
            Do.Camera.MoveTo(35, 0.25f);

            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Smartlee);
            Do.AnimateCreep("Smartlee", CreepAnimations.TalkRight);
            Do.AnimateCreep("Baron", CreepAnimations.UpsetLeft);
            Do.DialogBox.ShowDialogTop("7", new string[] { "T_Level1_5Pre7" });
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Baron);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.DialogBox.ShowDialogTop("8", new string[] { "T_Level1_5Pre8" });
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Smartlee);
            Do.AnimateCreep("Smartlee", CreepAnimations.TalkRight);
            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            Do.DialogBox.ShowDialogTop("9", new string[] { "T_Level1_5Pre9" });
            AfterThat();

            // Angry applies to the two-page "10,11" dialog; Emphasize is set for "12" and Normal
            // for "13".
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Angry);
            Do.Props.RemoveProp(speechBubble);
            speechBubble = Do.PlayCharacterSurprise("Baron", speechBubble);
            Do.AnimateCreep("Smartlee", CreepAnimations.RunRight, 1);
            Do.AnimateCreep("Baron", CreepAnimations.UpsetLeft);
            Do.DialogBox.ShowDialogTop("10,11", new string[] { "T_Level1_5Pre10", "T_Level1_5Pre11" });
            // This waits on "10,11" by name, so the ID must match the one passed to ShowDialogTop
            // just above.
            If.DismissedDialog("10,11");

            Do.Props.RemoveProp(speechBubble);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Smartlee);
            Do.AnimateCreep("Smartlee", CreepAnimations.TalkRight);
            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            Do.DialogBox.ShowDialogTop("12", new string[] { "T_Level1_5Pre12" });
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            speechBubble = Do.Props.ShowProp(PropsActions.PropType.SpeechBubble, 3, 6, Baron);
            Do.AnimateCreep("Smartlee", CreepAnimations.IdleRight);
            Do.AnimateCreep("Baron", CreepAnimations.TalkLeft);
            Do.DialogBox.ShowDialogTop("13", new string[] { "T_Level1_5Pre13" });
            AfterThat();

            Do.Props.RemoveProp(speechBubble);
            Do.AnimateCreep("Baron", CreepAnimations.IdleLeft);
            // Unpauses, undoing the pause set after the fight, before the music fades and the view
            // closes.
            Do.UnpauseGame();
            Do.Audio.FadeMusicOut(2.0f);

            Do.TransitionSandwichClose();
            // Waits endLevelTransitionTime for the close to finish before EndCinematic.
            AfterTime(endLevelTransitionTime);
            Do.EndCinematic();

            #endregion

        }
    }
}
