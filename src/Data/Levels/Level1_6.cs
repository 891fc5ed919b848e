/*
 * Sets up level 1-6 in three variants. Level1_6 loads CSV spawns, disables two build-menu frames
 * and shows fog of war. It then runs a one-time skull-meter intro keyed on the profile state
 * SkullIntroShown. A Barracks reminder tutorial follows if the Barracks is not at level 4 by 30 s,
 * and the level is won when the first enemy building falls. Each class makes one random roll in
 * Initialize for a CrateMonster spawn, with chances 0.3, 0.6 and 0.5 at 10, 35 and 20 s. Gold and
 * Silver add only fog of war and the roll, and Silver also adds the win condition.
 */
using System;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using StateInterpolationPlugin;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using FlatRedBall;
using FlatRedBall.Math;
using NewBaron.Actions;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall.Input;
using NewBaron.Data;
using LevelActions = NewBaron.Actions.LevelActions;


namespace NewBaron.Data.Levels
{
	class Level1_6 : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();

            If.True();
            {
                // Demo stuff:
                Do.BuildMenu.DisableBuildingFrameInstance(1);
                Do.BuildMenu.DisableBuildingFrameInstance(2);
                Do.ShowFogOfWar();
                
                If.AndGroup();
                    // The check runs against the profile state, which is enabled only after both
                    // skull dialogs are dismissed.
                    If.Profile.StateIsNew("SkullIntroShown");
                    If.AtTime(1);
                If.EndGroup();

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
                Do.DialogBox.ShowDialogBottom("skull", "T_DemoSkullMeter_4");
                // Arrow id 1 stays up through both skull dialogs and is hidden once the second one
                // is dismissed.
                Do.TutorialArrow.ShowTutorialArrow(1, 290, 37);
                Do.PauseGame();
                If.DismissedDialog("skull");

                Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
                Do.DialogBox.ShowDialogBottom("skull2", "T_DemoSkullMeter_2", "T_DemoSkullMeter_3");

                If.DismissedDialog("skull2");
                Do.TutorialArrow.HideTutorialArrow(1);

                Do.Profile.EnableState("SkullIntroShown");

                Do.UnpauseGame();

                // Starting the Barracks upgrade to 4 at any time sets SkipBarracksReminder, which
                // blocks the reminder group below.
                If.IsUpgradingBuilding("Barracks", 4);
                Do.EnableState("SkipBarracksReminder");

                // All three must hold. At 30 s with no level-4 Barracks and no upgrade started,
                // the reminder fires; if the upgrade began at 20 s, it never fires.
                If.AndGroup();
                    If.AtTime(30);
                    If.DoesntHaveBuilding("Barracks", 4);
                    If.IsStateDisabled("SkipBarracksReminder");
                If.EndGroup();

                // BarracksReminder is set only on this path, and the later build-menu group
                // requires it, so that follow-up runs only after the reminder.
                Do.EnableState("BarracksReminder");

                Do.DialogBox.ShowPersistentDialogTop("T_DemoLevel4_13");

                // in case there is lag
                Do.FinishPlayerBuildingConstruction("Barracks");

                Do.EnableTutorial(LevelActions.TutorialType.BringUpBuildMenu);
                Do.BuildMenu.ShowBuildMenuButton();                
                Do.TutorialArrow.ShowTutorialArrow(2, -340, -190);
                // Grants money equal to the Barracks ExpansionCost from GlobalContent while the
                // build-menu tutorial runs.
                Do.AwardMoney(GlobalContent.BuildingInfo["Barracks"].ExpansionCost);
                Do.PauseGame();

                If.AndGroup();
                    If.IsTutorialFinished(LevelActions.TutorialType.BringUpBuildMenu);
                    If.IsStateEnabled("BarracksReminder");
                If.EndGroup();

                Do.DialogBox.DismissPersistentDialog();
                Do.TutorialArrow.HideTutorialArrow(2);

                // Arrow id 2 is reused: it is moved once the build menu opens and hidden after it
                // closes.
                Do.TutorialArrow.ShowTutorialArrow(2, 290, 90);
                Do.EnableTutorial(LevelActions.TutorialType.CloseBuildMenu);
                If.IsTutorialFinished(LevelActions.TutorialType.CloseBuildMenu);

                Do.UnpauseGame();
                Do.TutorialArrow.HideTutorialArrow(2);

            }{
                //Start crate monster
                    double chance = 0.3;
                    bool performNext = FlatRedBallServices.Random.NextDouble() <= chance; 
                if(performNext)
                {
                    If.AtTime(10);
                    Do.SpawnEnemyCreep("CrateMonster");
                }
            }{
                //End crate monster
                    If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
                    
                    Do.EndLevelWin();
                }
            }
        }

    class Level1_6Gold : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();

            {
                If.True();
                Do.ShowFogOfWar();
            }{
                //Start crate monster
                    double chance = 0.6;
                    bool performNext = FlatRedBallServices.Random.NextDouble() <= chance; 
                if(performNext)
                {
                    If.AtTime(35);
                    Do.SpawnEnemyCreep("CrateMonster");
                }
            }
        }
    }

    class Level1_6Silver : GameScreenScriptEngine
	{


		public override void Initialize()
		{
            base.Initialize();

            SetTimedSpawnsFromCsv();

            {
                If.True();
                Do.ShowFogOfWar();
            }{
                //Start crate monster
                    double chance = 0.5;
                    bool performNext = FlatRedBallServices.Random.NextDouble() <= chance; 
                if(performNext)
                {
                    If.AtTime(20);
                    Do.SpawnEnemyCreep("CrateMonster");
                }
            }{
                //End crate monster
                    If.EnemyBuildingIsDead(BuildingInfo.BuildingOrder[0]);
                    Do.EndLevelWin();
            }
        }

    }
}
