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
    /// Test scenario: a green slug fights a green WoodenGuy, then both are killed and respawned at
    /// 9 seconds.
    /// </summary>
    class UnitSlugGreen : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);


            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("SlugGreen", "slug");
            Do.SpawnEnemyCreep("WoodenGuyGreen", "baddie");


            // Everything after this runs at 9 seconds, until the next If call.
            If.AtTime(9);

            Do.KillCreep("slug");
            Do.KillCreep("baddie");

            // Test the case where the player creep is removed before the enemy
            // and a new creep is spawned during the removal
            Do.SpawnPlayerCreep("SlugGreen", "slug");
            Do.SpawnEnemyCreep("WoodenGuyBlue", "baddie");

        }
    }
}
