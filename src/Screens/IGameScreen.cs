/*
 * Exposes the game screen's state and services to callers: lists of creeps, buildings,
 * projectiles, poison clouds, rising icons and attack particles, the HUD layer, the camera
 * controller, and the x positions where player and enemy buildings start. It also answers
 * questions about how many player-owned buildings exist and how many are allowed. It offers
 * operations to spawn creeps, perform abilities, show rising icons, create particle sprites and
 * show the end-level UI.
 */
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Math;
using NewBaron.DataTypes;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using System.Collections.Generic;
namespace NewBaron.Screens
{
    public interface IGameScreen
    {
        #region Creeps

        PositionedObjectList<CreepBase> CreepList { get; }
        PositionedObjectList<CreepBase> PlayerCreeps { get; }
        PositionedObjectList<CreepBase> EnemyCreeps { get; }

        #endregion


        #region Buildings

        PositionedObjectList<BuildingBase> BuildingList { get; }
        PositionedObjectList<BuildingBase> PlayerBuildings { get; }
        PositionedObjectList<BuildingBase> EnemyBuildings { get; }

        #endregion


        #region Hud Related

        Layer HudLayer { get; }

        #endregion


        Sprite CreateParticleSprite(PositionedObject source);

        List<FlatRedBall.Sprite> AttackParticleList { get; }

        void ShowEndLevelUi(WinOrLoseOrPlaying winOrLose, LossReason lossReason);
        int NumberOfPlayerOwnedInstances(string buildingType);
        /// <summary>
        /// The bool overload chooses whether only completed buildings are counted.
        /// </summary>
        int NumberOfPlayerOwnedInstances(string buildingType, bool mustBeComplete);

        BuildingBase GetPlayerOwnedBuildingInstance(string buildingType);
        int MaximumInstancesAllowed(string buildingType);
        PositionedObjectList<IconWithNumber> IconWithNumberList { get; }

        PositionedObjectList<HomingProjectile> ProjectileList { get; }
        PositionedObjectList<PoisonCloud> PoisonCloudList { get; }
        CameraController CameraControllerInstance { get; }

        float PlayerBuildingStartX { get; set;  }
        float EnemyBuildingStartX { get; set; }

        /// <summary>
        /// Fills a list the caller supplies instead of returning a new one; the radius is measured
        /// from the given building.
        /// </summary>
        void FillWithCreepsInRange(BuildingBase buildingToMeasureFrom, float radius, PositionedObjectList<CreepBase> listToFill, CreepTargetType targetType);

        /// <summary>
        /// abilitySource tags the ability as set off by the player, a creep or a script.
        /// </summary>
        void PerformAbility(AbilityInfo abilityInfo, CreepBase creepOver, ActionSource abilitySource, float worldX, float worldY);

        CreepBase SpawnCreep(string enemyType, Direction directionToWalk, ActionSource actionSource);

        IconWithNumber ShowRisingIcon(PositionedObject iconSpawnLocation, IconWithNumber.VariableState iconState);
    }
}
