using NewBaron.Actions.LevelActions;
using FlatRedBall.Instructions;
using FlatRedBall.Math.Geometry;
using FlatRedBall.IO;
using NewBaron.Screens;
using NewBaron.DataTypes;
using NewBaron.DataTypes.EnemyInfoTypes;

namespace NewBaron.ScreenScripting
{
    /// <summary>
    /// Script-facing set of actions a level script can run on the game screen; the grouped
    /// factories are entry points and the methods below act on the current screen.
    /// </summary>
    internal interface IGameScreenDo
    {
        #region Actions

        AbilityActionFactory Ability { get; }
        AudioActionFactory Audio { get; }
        CameraActionFactory Camera { get; }
        BuildMenuActionFactory BuildMenu { get; }
        HudActionFactory Hud { get; }
        DialogBoxActionFactory DialogBox { get; }
        /// <summary>
        /// The only factory with a setter, so the screen can replace it after the interface is
        /// handed to scripts.
        /// </summary>
        GameScreenActions GameScreen { get; set; }
        ProfileActions Profile { get; }
        TutorialArrowActionFactory TutorialArrow { get; }
        ObjectiveTextActionFactory ObjectiveText { get; }
        ParticleActionFactory Particle { get; }
        TimeActionFactory Time { get; }
        PropsActionFactory Props { get; }

        #endregion



        #region Add Enemy buildings

        /// <summary>
        /// Overloads differ only in what the script supplies; the name lets later calls such as
        /// DestroyBuilding refer to the instance.
        /// </summary>
        void CreateEnemyBuilding(string buildingType);
        void CreateEnemyBuilding(string buildingType, string buildingName);
        void CreateEnemyBuilding(string buildingType, string buildingName, float xPosition);
        void CreateTreasureChest(float xPosition);
        void CreateTreasureChest(float xPosition, string name);

        /// <summary>
        /// Takes a building type, not a name, unlike DestroyBuilding and AddRoomToBuilding.
        /// </summary>
        void UpgradeEnemyBuilding(string buildingType);

        void CreateEnemyMine(float location);
        void CreateEnemyMine(float location, string name);
        void CreatePlayerMine(float location, string name);

        /// <summary>
        /// extraLaunchDistance is added on top of the catapult's normal launch distance.
        /// </summary>
        void CreatePlayerCatapult(float location, string name, float extraLaunchDistance);
        void CreatePlayerCatapult(float location, float extraLaunchDistance);

        #endregion


        #region Add Player buildings
        void CreatePlayerBuilding(string buildingType);
        void CreatePlayerBuilding(string buildingType, string buildingName);

        /// <summary>
        /// Takes a BuildingInfo rather than a type string like the other player building calls.
        /// </summary>
        void UpgradePlayerBuildingTo4Rooms(BuildingInfo buildingInfo);

        void FinishPlayerBuildingConstruction(string buildingType);
        void FinishPlayerBuildingConstruction(string buildingType, bool showNotification);
        void FinishEnemyBuildingConstruction(string buildingType);

        void AddRoomToBuilding(string buildingName);
        #endregion

        #region Spawn Creeps

        /// <summary>
        /// The string overloads name a creep type; the optional name is what WalkTo, KillCreep and
        /// the creep conditions look it up by.
        /// </summary>
        void SpawnEnemyCreep(EnemyInfo enemyInfo);
        void SpawnEnemyCreep(string creepType);
        void SpawnEnemyCreep(string creepType, string creepName);
        /// <summary>
        /// A null startX lets the spawn position fall back to the default instead of a fixed x.
        /// </summary>
        void SpawnEnemyCreep(string creepType, string creepName = null, float? startX = null);

        void SpawnPlayerCreep(string creepType);
        void SpawnPlayerCreep(string creepType, string creepName);
        void SpawnPlayerCreep(string creepType, string creepName, float? startX);
        /// <summary>
        /// variableName stands where the location goes in the other overload, so a null third
        /// argument is ambiguous between the two.
        /// </summary>
        void SpawnPlayerCreep(string creepType, string creepName, string variableName);

        #endregion


        #region Handle Creep Behavior

        void WalkTo(string creepName, float location);
        void RunTo(string creepName, float location);
        void ExitCameraLeft(string creepName);
        void ExitCameraRight(string creepName);
        void ExitCameraLeftRunning(string creepName);
        void ExitCameraRightRunning(string creepName);

        #endregion


        #region Show Speech Bubbles

        /// <summary>
        /// prop defaults to -1, which is passed when the script gives no prop.
        /// </summary>
        int PlayCharacterSurprise(string character, int prop = -1);
        /// <param name="character">The character to show the speech bubble over.</param>
        /// <returns>How many game seconds to wait before the speech bubble will go away.</returns>
        int ShowSpeechBubble(string character, int prop = -1);

        /// <summary>
        /// Returns a count of game seconds like ShowSpeechBubble, so scripts can time the next step
        /// after it.
        /// </summary>
        int ShowExclamationBubble(string character, int prop = -1);

        #endregion


        #region Show Menus (Slide-in things)
        void PresentSlideInAbilityUnlockNotification(string abilityName);

        #endregion

        void GoToWebsite(string url);

        void AnimateCreep(string creepName, string animationName);
        /// <summary>
        /// Overload without timesToPlay leaves the play count to the animation's default.
        /// </summary>
        void AnimateCreep(string creepName, string animationName, int timesToPlay);

        void SetCreepHealth(string creepName, float health);

        void AwardMoney(int amount);
        void AwardEnergy(int amount);

        void KillCreep(string enemyName);

        void DestroyBuilding(string buildingName);

        void EndLevelWin();

        void EndLevelLose(LossReason lossReason);

        void EnableTutorial(NewBaron.Actions.LevelActions.TutorialType tutorialType);

        /// <summary>
        /// States enabled here are what IsStateEnabled and IsStateDisabled check in conditions.
        /// </summary>
        void EnableState(string state);

        void DisableScrolling();
        void EnableScrolling();

        /// <summary>
        /// Stops the scripting timer that keeps track of the current time. Stopping this will stop any event that is scheduled to occur by X time.
        /// </summary>
        void StopScriptingTimer();

        /// <summary>
        /// Starts the scripting timer that keeps track of the current time.
        /// </summary>
        void StartScriptingTimer();

        void StopGoldEarning();
        void StartGoldEarning();

        void StopEnergyEarning();
        void StartEnergyEarning();

        void StopCooldowns();
        /// <summary>
        /// Singular name, but it pairs with StopCooldowns.
        /// </summary>
        void StartCooldown();

        /// <summary>
        /// Pauses the game. No screen logic is run, including updating the scripting timer.
        /// </summary>
        void PauseGame();

        /// <summary>
        /// Starts the game. Game screen logic is updated, and script actions begin listening for updated timing info.
        /// </summary>
        void UnpauseGame();

        void SetNextLevelSelectionScript(string tutorialName);

        void UpgradePlayerBuilding(string buildingType);

        #region Earning income while paused

        /// <summary>
        /// These only matter while the game is paused; they pair with PauseGame and
        /// StopGoldEarning.
        /// </summary>
        void EnableGoldEarningWhilePaused();
        void DisableGoldEarningWhilePaused();

        void EnableEnergyEarningWhilePaused();
        void DisableEnergyEarningWhilePaused();

        #endregion

        /// <summary>
        /// Critical method for removing a condition. Normally FRB will generate an error if you add two triggers
        /// with the same (or equal) conditions, since it will never reach the second trigger. But this method allows
        /// you to explicitly remove a condition so you can add a trigger identical to that removed trigger.
        /// </summary>
        void RemoveCondition(FlatRedBall.Scripting.IScriptDecision decisionToRemove);

        void HideFogOfWar();
        void ShowFogOfWar();

        void AddContinuousSpawnPeriod(ContinuousSpawnPeriod cspToAdd);
        /// <summary>
        /// Removal by name or by instance; both refer to a period earlier given to
        /// AddContinuousSpawnPeriod.
        /// </summary>
        void RemoveContinuousSpawnPeriod(string name);
        void RemoveContinuousSpawnPeriod(ContinuousSpawnPeriod cspToRemove);

        void AddCspContainer(CspContainer container);
        void RemoveCspContainer(CspContainer container);

        void KillAllEnemyCreeps();
        void KillAllAllyCreeps();
        void KillAllCreepsSkipDeathAnimation();

        void StopAllEnemySpawns();

        void EliminateCooldowns();

        /// <summary>
        /// Value is compared later by IsScriptVariableEqualTo with the same name.
        /// </summary>
        void SetScriptVariable(string name, object value);

        void SetLevelConfigurationSize(LevelSize levelSize);

        /// <summary>
        /// delayName labels the timeout so it can be told apart from other scheduled delays.
        /// </summary>
        void SetMaxLevelTime(float numberOfSeconds, string delayName);

        /// <summary>
        /// Keeps running after the call, so every enemy that later passes x is killed too.
        /// </summary>
        void ContinuallyKillEnemiesPastX(float x);

        void ContinuallyKillPlayerUnitsPastX(float x);

        void SetShouldSpawnEvenIfNoEnemyBase(bool value);

        /// <summary>
        /// The Fast variants are the same transitions with a shorter duration; SetSandwichClosed
        /// jumps straight to the closed state.
        /// </summary>
        void TransitionSandwichClose();
        void TransitionSandwichCloseFast();

        void TransitionSandwichOpen();
        void TransitionSandwichOpenFast();

        void SetSandwichClosed();

        void EndCinematic();

        /// <summary>
        /// Needed so dialogs stay visible while a sandwich transition covers the screen; move back
        /// afterwards.
        /// </summary>
        void MoveDialogBoxToLayerAboveTransitionEntity();
        void MoveDialogBoxBackToDefaultLayer();

        void SetLevelInfoScene(string levelInfo);

        void SetBossReference(string bossName, string gameMode);

        void RandomizeBossColorClass();

        void ForceMoveToPosition(float xPosition, string creepName);


        void HideLevelTimer();
        void ShowLevelTimer();

        void HideSkullMeter();
        void ShowSkullMeter();

        void ShowCredits();
        void HideCredits();

        void StartBossDeathAnimationAfterTime(float timeToWait);
    }
}
