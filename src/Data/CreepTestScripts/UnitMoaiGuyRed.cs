/*
 * Sets up a creep matchup at time zero. It spawns one red wooden creep on each side with the
 * buildings at -10 and 10, then spawns a red Moai for the player.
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
    class UnitMoaiGuyRed : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;


            Do.SpawnPlayerCreep("WoodenGuyRed");
            Do.SpawnEnemyCreep("WoodenGuyRed");

            // The player start X is changed after the first pair spawns, so only the red Moai uses
            // -20.
            Do.GameScreen.PlayerBuildingStartX = -20;

            Do.SpawnPlayerCreep("MoaiGuyRed");


        }
    }
}
