/*
 * Level script that runs the shared base setup and loads its timed enemy spawns from CSV, with no
 * other scripted events.
 */
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.AI.Pathfinding;
using FlatRedBall;
using FlatRedBall.Screens;
using NewBaron.Entities;
using NewBaron.Screens;
namespace NewBaron.Data.Levels
{
    internal class Level3_5Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		
		
		public override void Initialize()
		{
			base.Initialize();
            		SetTimedSpawnsFromCsv();		}
    }
}
