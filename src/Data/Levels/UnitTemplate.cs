/*
 * Starting script for a unit test level. At time zero it creates the first player building in the
 * build order and an enemy Armory named "base". It then stops income and spawns one creep per
 * side.
 */
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
namespace NewBaron.Data.Levels
{
    class UnitTemplate : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);

            // Takes the building type from position 0 of the BuildingInfo order rather than naming
            // it directly.
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);

            Do.CreateEnemyBuilding("Armory", "base");

            Do.StopEnergyEarning();
            Do.StopGoldEarning();

            Do.SpawnPlayerCreep("SlugWhite");
            Do.SpawnEnemyCreep("WoodenGuyGreen");


        }
    }
}
