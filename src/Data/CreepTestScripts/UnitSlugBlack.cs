/*
 * Sets up a black slug test at time zero. A player slug faces an enemy crocodile whose health is
 * set to 50, and two more enemy creeps are spawned with a third argument of 55 and 65. An enemy
 * cave base is then created at X 45.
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
namespace NewBaron.Data.CreepTestScripts
{
    class UnitSlugBlack : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("SlugBlack");

            Do.SpawnEnemyCreep("CrocRed", "dude");
            // The name "dude" given in the spawn call above is how this call finds the creep whose
            // health it sets.
            Do.SetCreepHealth("dude", 50);

            Do.SpawnEnemyCreep("WoodenGuyRed", "wood", 55);
            Do.SpawnEnemyCreep("MoaiGuyRed", "wood", 65);

            Do.GameScreen.EnemyBuildingStartX = 45;
            Do.CreateEnemyBuilding("CaveBase");

        }
    }
}
