/*
 * Sets up a white slug test with income stopped. The player slug faces a black Moai set to 60
 * health. When that enemy dies or 15 seconds pass, both named creeps are killed and an unnamed
 * slug and red Moai are spawned.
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
    class UnitSlugWhite : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);

            Do.StopEnergyEarning();
            Do.StopGoldEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("SlugWhite", "slug1");
            Do.SpawnEnemyCreep("MoaiGuyBlack", "enemy1");
            Do.SetCreepHealth("enemy1", 60);

            // The or-group releases the actions below as soon as either condition inside it holds,
            // so a surviving enemy still ends the first round at 15 seconds.
            If.OrGroup();
            If.EnemyCreepIsDead("enemy1");
            If.AtTime(15);
            If.EndGroup();

            Do.KillCreep("slug1");
            Do.KillCreep("enemy1");

            // Test the case where the player creep is removed before the enemy
            // and a new creep is spawned during the removal
            Do.SpawnPlayerCreep("SlugWhite");
            Do.SpawnEnemyCreep("MoaiGuyRed");
        }
    }
}
