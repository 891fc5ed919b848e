/*
 * At time zero, spawns a green wooden creep named "woodguy1" for the player and a white slug for
 * the enemy, leaving the building start positions as they are.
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
    class UnitWoodenGuyRed : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            If.AtTime(0);
            
            Do.SpawnPlayerCreep("WoodenGuyGreen", "woodguy1");
            Do.SpawnEnemyCreep("SlugWhite");
        }
    }
}
