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
    /// Test scenario: a black porcupine fights, then both creeps are killed and respawned together
    /// at 9 seconds.
    /// </summary>
    class UnitPorcupineBlack : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            /// Spawn the same unit at various times to verify that animations sync up
            If.AtTime(0);


            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            // The names "piney" and "baddie" let the later KillCreep calls target these creeps.
            Do.SpawnPlayerCreep("PorcupineBlack", "piney");
            Do.SpawnEnemyCreep("ClawstrichRed", "baddie");

            // Everything after this runs at 9 seconds, until the next If call.
            If.AtTime(9);

            Do.KillCreep("piney");
            Do.KillCreep("baddie");

            // Test the case where the player creep is removed before the enemy
            // and a new creep is spawned during the removal
            Do.SpawnPlayerCreep("PorcupineBlack", "piney");
            Do.SpawnEnemyCreep("BearGreen", "baddie");
        }
    }
}
