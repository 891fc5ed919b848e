/*
 * Scripts the first tutorial level as a chain of waits, where each If condition holds back the Do
 * calls that follow it. The conditions are a time, a dismissed dialog, a finished tutorial, enough
 * gold, or a creep that has spawned or died. The level starts with the HUDs, build menu button,
 * gold, energy and script timer all switched off, then turns each one on as the dialogs introduce
 * camera scrolling, summoning a WoodenGuyRed and fighting two slugs. Destroying the low-HP enemy
 * base at x 60 unlocks the unit and wins. The private methods below hold separate scripted test
 * setups that Initialize does not call.
 */
using FlatRedBall.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using NewBaron.Entities;
using BuildingNames = NewBaron.DataTypes.BuildingInfo;
using EnemyNames = NewBaron.DataTypes.EnemyInfo;

namespace NewBaron.Data.Levels
{
    class Level1_1 : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            // The unit's cost is read once here and drives both the starting money and the HasGold
            // wait, so the player starts exactly 10 short of one summon; with a cost of 50, for
            // example, the player gets 40 and gold earning runs until the balance reaches 50.
            var woodenGuyRedCost = GlobalContent.EnemyInfo[EnemyNames.WoodenGuyRed].BaseCost;
            
            If.AtTime(0);
            
            Do.BuildMenu.ClearAllBuildings();

            Do.HideFogOfWar();

            Do.GameScreen.EnemyBuildingStartX = 60;
            Do.GameScreen.PlayerBuildingStartX = 0;
            Do.CreatePlayerBuilding("TentBase");
            Do.FinishPlayerBuildingConstruction("TentBase");

            // The scripting timer is stopped along with income, so later AtTime checks count only
            // the stretches where the script restarts it, not the time spent reading dialogs.
            Do.StopScriptingTimer();
            Do.StopEnergyEarning();
            Do.StopGoldEarning();
            
            Do.Hud.HideEnergyHud();
            Do.Hud.HideMoneyHud();
            Do.BuildMenu.HideBuildMenuButton();
            
            Do.AwardMoney(woodenGuyRedCost - 10);

            // The bounds of 0 to 60 cover the player base at 0 and the enemy base at 60; scrolling
            // stays disabled until the intro dialog is dismissed.
            Do.Camera.SetBounds(0, 60);
            Do.Camera.MoveTo(12, 0);
            Do.Camera.SetSwaying();
            Do.Camera.DisableCameraScroll();
            
            Do.CreateEnemyBuilding("LowHPBase", "base");
            Do.FinishEnemyBuildingConstruction("LowHPBase");

            
            // let level designer set up the dialogs here
            // the last thing to do was spawn the base
          
            Do.DialogBox.ShowDialogTop("intro1", "T-1-1_1", "T-1-1_2", "T-1-1_3");
            If.DismissedDialog("intro1");
            Do.DialogBox.ShowPersistentDialogTop("T-1-1_4");
            Do.Camera.EnableCameraScroll();
            Do.DialogBox.ShowAllText();
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            // The camera tutorial is the next gate. Upgrading past 4 rooms is switched off here
            // and is not switched back on anywhere in this level's script.
            Do.EnableTutorial(TutorialType.MoveCamera);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);
            
            If.IsTutorialFinished(TutorialType.MoveCamera);


            // The stopped timer runs just long enough to pass AtTime(2), a short pause after the
            // camera tutorial, and is then frozen again for the dialogs that follow.
            Do.StartScriptingTimer();
            If.AtTime(2);
            Do.StopScriptingTimer();
            
            Do.Camera.MoveTo(67f, 0.3f);
            Do.DialogBox.DismissPersistentDialog();
            
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("Talk about summon1", "T-1-1_5", "T-1-1_6");
            If.DismissedDialog("Talk about summon1");
            // The WoodenGuyRed button is added to the build menu only after the first summon
            // dialog is dismissed.
            Do.BuildMenu.AddUnitToBuilding(EnemyNames.WoodenGuyRed);
            Do.TutorialArrow.ShowTutorialArrow(1, 0, 182);
            Do.DialogBox.ShowDialogBottom("Talk about summon2", "T-1-1_7", "T-1-1_8");
            If.DismissedDialog("Talk about summon2");
            Do.DialogBox.ShowDialogBottom("Talk about summon3", "T-1-1_9", "T-1-1_10", "T-1-1_11");
            Do.TutorialArrow.ShowTutorialArrow(1, -320, 120);
            Do.Hud.ShowMoneyHud();
            Do.Camera.MoveTo(12, 0.3f);
            If.DismissedDialog("Talk about summon3");
            // Gold runs only until the player can afford one WoodenGuyRed, then stops, so the
            // balance stays at the cost while the hint pointing at the button is shown.
            Do.StartGoldEarning();
            If.HasGold(woodenGuyRedCost);
            Do.StopGoldEarning();
            Do.DialogBox.DismissCurrentDialog();
            const string goldIsTooHighText = "T-1-1_12";
            // The English text is built with the cost filled in; language index 1 is the speaker
            // column, which names the portrait for that text.
            var goldIsTooHighTextEnglish = LocalizationManager.Translate(goldIsTooHighText, woodenGuyRedCost);
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            var goldIsTooHighTextSpeaker = LocalizationManager.TranslateForLanguage(goldIsTooHighText, 1);
            Do.DialogBox.ShowPreTranslatedPersistentDialogBottom(new []{goldIsTooHighTextEnglish}, new []{goldIsTooHighTextSpeaker});
            Do.TutorialArrow.ShowTutorialArrow(1, 0, 182);

            // Once the first summon appears, the game pauses for the praise dialog and unpauses
            // only after it is dismissed; the timer and gold income then stay on for the rest of
            // the level.
            If.HasSpawnedCreature(EnemyNames.WoodenGuyRed);

            Do.PauseGame();
            Do.Camera.MoveTo(12, 0.3f);
            Do.TutorialArrow.HideTutorialArrow(1);
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Normal);
            Do.DialogBox.ShowDialogTop("masterfullyDone", "T-1-1_13");
            If.DismissedDialog("masterfullyDone");
            Do.DialogBox.ShowPersistentDialogTop("T-1-1_14");
            Do.UnpauseGame();
            Do.StartScriptingTimer();
            Do.StartGoldEarning();
            
            If.AtTime(SecondsToSeconds * 6);
            Do.DialogBox.DismissCurrentDialog();
            // The first slug is spawned only once HasReachedPosition(5) holds, and the second one
            // waits for the first to die, found by its name.
            If.Player.HasReachedPosition(5);
            Do.SpawnEnemyCreep(EnemyNames.SlugGreen, "firstSlug");
            If.EnemyCreepIsDead("firstSlug");
            Do.SpawnEnemyCreep(EnemyNames.SlugGreen, "Slug2");
            If.IsAnyPlayerCreepAttacking();
            Do.Camera.MoveToFurthestLeftEnemy(0.3f, -5);
            // Each delay is identified by the string it is given, not by its variable name, so
            // Delay and DelayExpired must pass the same string.
            const string delayAfterAttackingFirstEnemy = "DelayAfterAttackingFirstEnemy";
            Do.Time.Delay(delayAfterAttackingFirstEnemy, SecondsToSeconds * 2.5);
            If.Time.DelayExpired(delayAfterAttackingFirstEnemy);
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.ShowPersistentDialogTop("T-1-1_15");
            
            const string anotherDelay = "anotherDelay";
            Do.Time.Delay(anotherDelay, SecondsToSeconds * 2);
            
            If.Time.DelayExpired(anotherDelay);
            
            Do.DialogBox.DismissPersistentDialog();
            Do.DialogBox.SetTextColor(TextAlphaBeta.ColorCategory.Emphasize);
            Do.DialogBox.ShowPersistentDialogTop("T-1-1_16");

            const string aDelay = "aFifthDelay";
            Do.Time.Delay(aDelay, SecondsToSeconds * 3);
            If.Time.DelayExpired(aDelay);
            Do.DialogBox.DismissPersistentDialog();

            // This arrow at (0, 180) stays up for the 5-second delay below and is then hidden.
            Do.TutorialArrow.ShowTutorialArrow(1, 0, 180);

            const string aThreeSecondDelay = "aThirdDelay";
            Do.Time.Delay(aThreeSecondDelay, SecondsToSeconds * 5);
            If.Time.DelayExpired(aThreeSecondDelay);

            Do.TutorialArrow.HideTutorialArrow(1);

            const string aFiveSecondDelay = "aFourthDelay";
            Do.Time.Delay(aFiveSecondDelay, SecondsToSeconds * 5);

            // The base is matched by both its type and the name it was created with. When it dies,
            // the remaining enemy creeps are cleared before the unit is unlocked and the level is
            // won.
            If.EnemyBuildingIsDead("LowHPBase", "base");
            Do.DialogBox.DismissCurrentDialog();
            Do.Camera.MoveTo(60, 0.25f);
            Do.KillAllEnemyCreeps();
            
            Do.Profile.UnlockUnit(EnemyNames.WoodenGuyRed);
            Do.EndLevelWin();
        }
        
        
        
        // This is where we do our actual level test
        private void DoTestScript()
        {
            DoTowerRangeTest();
        }

        private void TestTutorialArrows()
        {
            If.AtTime(3);
            Do.TutorialArrow.ShowTutorialArrow(1, 50, 70);
            If.AtTime(6);
            Do.TutorialArrow.ShowTutorialArrow(2, -2, -66);
        }

        private void TestUpgradeDisablingAndEnabling()
        {
            If.AtTime(0);
            Do.CreatePlayerBuilding("Barracks");
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(false);

            
            If.AtTime(15);
            Do.BuildMenu.SetUpgradingPast4RoomsAllowed(true);
        }

        private void TestDialogDismissal()
        {
            If.AtTime(3);
            Do.DialogBox.ShowDialogTop("ID", "ASDF ASDF");
        }

        private void SpawnSomeDudes()
        {
            If.AtTime(0);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlack);
            If.AtTime(5);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlack);
            If.AtTime(10);
            Do.SpawnEnemyCreep(EnemyNames.WoodenGuyBlack);
        }

        private void TestMines()
        {
            If.AtTime(0);
            Do.CreateEnemyMine(10);
            Do.CreateEnemyMine(15);
            Do.CreateEnemyMine(20);

            Do.SpawnPlayerCreep(EnemyNames.ClawstrichBlack);
            If.AtTime(3);
            Do.SpawnPlayerCreep(EnemyNames.ClawstrichBlack);
            If.AtTime(6);
            Do.SpawnPlayerCreep(EnemyNames.ClawstrichBlack);
        }

        private void DoTowerRangeTest()
        {
            If.AtTime(0);
            Do.SpawnPlayerCreep(EnemyNames.BombGuyBlue);
            Do.CreateEnemyBuilding(BuildingNames.WeakTower);
        }

        private void TestMoaiBlackVsRedDamage()
        {
            If.AtTime(0);
            // A player Moai at x -10 and an enemy Moai at x 10 start 20 apart, facing each other.
            Do.SpawnPlayerCreep(EnemyNames.MoaiGuyBlack, "", -10);
            Do.SpawnEnemyCreep(EnemyNames.MoaiGuyRed, "", 10);
        }

        private void ShowKillCount()
        {
            for (var i = 0; i < 3; i++)
            {
                // The x positions follow -5 - 3i, which places three player bears at -5, -8 and
                // -11.
                Do.SpawnPlayerCreep(EnemyNames.BearBlack, null, -5 - i* 3);
            }

            for (var i = 0; i < 10; i++)
            {
                // Ten enemies named "0" to "9" are placed at x 0, 7, … 63, so each one can be
                // checked by its name below.
                Do.SpawnEnemyCreep(EnemyNames.WoodenGuyGreen, i.ToString(), i*7);
            }
            for (var i = 0; i < 10; i++)
            {
                // Each pass of this loop adds a separate wait on one of those names.
                If.EnemyCreepIsDead(i.ToString());
            }
            
            
        }

        private void TestCatapult()
        {
            If.AtTime(0);
            Do.GameScreen.EnemyBuildingStartX = 16;
            Do.GameScreen.PlayerBuildingStartX = -26;
            // Build order indexes 0 and 1 give two player buildings, both finished at once; the
            // enemy gets the index 0 type.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[1]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[0]);
            Do.FinishPlayerBuildingConstruction(BuildingInfo.BuildingOrder[1]);
            Do.CreateEnemyBuilding(BuildingInfo.BuildingOrder[0]);
            Do.SpawnPlayerCreep(EnemyNames.BearBlack);
            Do.BuildMenu.ClearAllBuildings();
            Do.BuildMenu.AddAbilityToBuilding("Catapult");
            // Grants 10000 energy for trying out the Catapult ability added just above.
            Do.AwardEnergy(10000);
        }

        private void GameModeExample()
        {
            If.AtTime(0);
        }

        private void TestCatapultTower()
        {
            If.AtTime(0);
            Do.GameScreen.EnemyBuildingStartX = 15;
            Do.GameScreen.PlayerBuildingStartX = -15;
            Do.CreateEnemyBuilding(BuildingNames.WeakTower);
            Do.SpawnPlayerCreep(EnemyNames.MoaiGuyBlack);
        }
    }
}
