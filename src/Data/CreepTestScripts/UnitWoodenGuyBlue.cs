/*
 * Creep test script whose Initialize override adds no conditions or actions, so running it
 * schedules nothing on the game screen.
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
    class UnitWoodenGuyBlue : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            
        }
    }
}
