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
    /// <summary>
    /// Test scenario: a blue porcupine fights a red WoodenGuy, then both are killed and respawned
    /// with new opponents at 9 seconds.
    /// </summary>
    class UnitPorcupineBlue : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);


            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("PorcupineBlue", "piney");
            Do.SpawnEnemyCreep("WoodenGuyRed", "baddie");


            // Everything after this runs at 9 seconds, until the next If call.
            If.AtTime(9);

            Do.KillCreep("piney");
            Do.KillCreep("baddie");

            // Test the case where the player creep is removed before the enemy
            // and a new creep is spawned during the removal
            Do.SpawnPlayerCreep("PorcupineBlue", "piney");
            Do.SpawnEnemyCreep("BearWhite", "baddie");

        }
    }
}
