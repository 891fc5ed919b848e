/*
 * Sets up a creep matchup at time zero. It builds and finishes a player Barracks and replaces its
 * build menu with two bear units. It grants money, spawns one blue Moai creep on each side, then
 * spawns a green Moai for the player.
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
    class UnitMoaiGuyGreen : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            
            Do.CreatePlayerBuilding("Barracks");
            Do.FinishPlayerBuildingConstruction("Barracks");

            Do.BuildMenu.ClearAllBuildings();
            Do.BuildMenu.AddUnitToBuilding("BearGreen");
            Do.BuildMenu.AddUnitToBuilding("BearWhite");

            Do.AwardMoney(999);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("MoaiGuyBlue");
            Do.SpawnEnemyCreep("MoaiGuyBlue");

            // The player start X moves from -10 to -16 between the two player spawns, so the green
            // Moai gets a different start position from the blue one spawned before it.
            Do.GameScreen.PlayerBuildingStartX = -16;
            Do.SpawnPlayerCreep("MoaiGuyGreen");

        }
    }
}
