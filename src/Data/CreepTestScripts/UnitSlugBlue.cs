/*
 * Sets up a blue slug test with energy earning stopped. A named player slug faces a Moai enemy set
 * to 50 health. Once that enemy dies, the slug is killed and a fresh pair of creeps is spawned.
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
    class UnitSlugBlue : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            Do.StopEnergyEarning();

            Do.GameScreen.PlayerBuildingStartX = -10;
            Do.GameScreen.EnemyBuildingStartX = 10;

            Do.SpawnPlayerCreep("SlugBlue", "slug1");
            Do.SpawnEnemyCreep("MoaiGuyGreen", "noob");
            Do.SetCreepHealth("noob", 50);

            // The actions after this condition wait until the creep named "noob" is dead rather
            // than running at time zero with the setup above.
            If.EnemyCreepIsDead("noob");
            Do.KillCreep("slug1");
            Do.SpawnEnemyCreep("MoaiGuyRed");

            Do.SpawnPlayerCreep("SlugBlue");
        }

    }
}
