/*
 * Declares the conditions a game-screen level script can test, on top of IIfScriptEngine: unit
 * positions, buildings, gold, dialogs, tutorials, deaths, abilities, script variables and states,
 * and continuous spawn periods. Profile, Player and Enemy expose more decision factories, and Time
 * exposes the same action factory type that the action side uses. AtTime alone returns an
 * IScriptDecision, which is the type IGameScreenDo.RemoveCondition accepts.
 */
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.ScreenScripting
{
    internal interface IGameScreenIf : IIfScriptEngine
    {
        ProfileDecisions Profile { get; }
        /// <summary>
        /// Player and Enemy share one factory type, one property per side.
        /// </summary>
        PlayerOrEnemyDecisionFactory Player { get; }
        PlayerOrEnemyDecisionFactory Enemy { get; }


        TimeActionFactory Time { get; }



        IScriptDecision AtTime(double time);

        #region Game looking conditions

        void HasReachedPosition(float xPosition);
        void HasReachedPosition(float xPosition, string creepType);
        /// <summary>
        /// Takes a creep name, while the two-argument HasReachedPosition takes a creep type; the
        /// three-argument form takes both.
        /// </summary>
        void HasNotReachedPosition(float xPosition, string creepName);

        /// <summary>
        /// Pairs a building type with a room count; DoesntHaveBuilding takes the same pair.
        /// </summary>
        void HasBuilding(string buildingType, int requiredRooms);
        void DoesntHaveBuilding(string buildingType, int requiredRooms);

        void HasGold(int amount);

        void HasReachedPosition(float xPosition, string creepType, string name);

        void HasSpawnedCreature(string creatureType);

        void HasUsedAbility(string ability);

        void IsScriptVariableEqualTo(string name, object value);
        void IsStateEnabled(string state);
        void IsStateDisabled(string state);

        void IsUpgradingBuilding(string buildingType, int upgradingToRoom);

        void OwnsAtLeastNumberOfUnits(int number);
        void OwnsAtLeastNumberOfUnits(int number, string creepType);
        #endregion


        void BuildingIsBeingAttacked(string buildingName);

        void DismissedDialog(string messageId);

        void NotDismissedDialog(string messageId);

        void EnemyBuildingIsDead(string buildingType);
        void EnemyBuildingIsDead(string buildingType, string name);

        void EnemyCreepIsDead(string creepName);

        void CreditsAreFinished();

        void SlidingUnlockWasDismissed();

        void IsTutorialFinished(NewBaron.Actions.LevelActions.TutorialType tutorialType);

        void IsAnyPlayerCreepAttacking();

        void IsAbilityActive(string ability);
        void HasKilledXEnemies(string creepType, int requirement);
        void EnemyHealthLessThan(string name, float amount);

        void HasFinished(ContinuousSpawnPeriod spawnPeriod);
        void HasFinished(CspContainer cspContainer);
        void True();

        void IsBuildingUnderConstruction(string buildingType);

        void IsBossShowingDeathAnimation();
    }
}
