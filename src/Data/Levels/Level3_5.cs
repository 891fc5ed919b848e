/*
 * Level script that runs the shared base setup, loads timed enemy spawns from CSV, and then shows
 * the fog of war under an always-true trigger.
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
    internal class Level3_5 : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		
		
		public override void Initialize()
		{
			base.Initialize();
            		SetTimedSpawnsFromCsv();
If.True();
Do.ShowFogOfWar();
		}
    }
}
