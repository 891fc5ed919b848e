using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Scripting;
using NewBaron.Actions.LevelActions;
using NewBaron.DataTypes;
using NewBaron.Entities.CreepProjectiles;
using NewBaron.Entities.Creeps;
using NewBaron.Entities.GameScreen.Abilities;
using NewBaron.Entities.GameScreen.BuildingPlacement;
using NewBaron.Entities.GameScreen.Buildings;
using NewBaron.Entities.GameScreen.GoalTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.GlobalData;
using NewBaron.ProfileData;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using NewBaron.StaticClasses;
using NewBaron.Utilities;
namespace NewBaron.Data.CreepTestScripts
{
    /// <summary>
    /// Empty scenario: nothing is scheduled.
    /// </summary>
    class UnitWoodenGuyBlue : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            
        }
    }
}
