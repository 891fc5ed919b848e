/*
 * Sets up a white Moai test with energy and gold earning stopped. One white wooden creep spawns on
 * each side with the buildings at -10 and 10, then a white Moai is added for the player.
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
    class UnitMoaiGuyWhite : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);

            Do.StopEnergyEarning();
            Do.StopGoldEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = +10;
            Do.SpawnPlayerCreep("WoodenGuyWhite");
            Do.SpawnEnemyCreep("WoodenGuyWhite");

            // Only the player start X changes here, so the Moai is spawned with -14 while the
            // earlier pair used -10 and 10.
            Do.GameScreen.PlayerBuildingStartX = -14;
            Do.SpawnPlayerCreep("MoaiGuyWhite");
            

        }
    }
}
