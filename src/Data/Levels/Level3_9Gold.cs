/*
 * Repeats Level3_9's opening, with the CSV timed spawns and fog of war at time 0. It ambushes at
 * 0, 60, 120 and 200 with third arguments 25, 13, 19 and 33, and has no GrowthSerum unlock.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Data.Levels
{
	class Level3_9Gold : GameScreenScriptEngine
	{
		
		#region XML Starter Code
		
		public override void Initialize()
		{
			base.Initialize();
			
			#endregion
			
			// Scripting code starts here
			
			SetTimedSpawnsFromCsv();
			
			If.AtTime(0);
			
			Do.ShowFogOfWar();
			
			Ambush( "BigBearBlue", 50, 25, 1 );
			
			If.AtTime( 60 );
			Ambush( "BigBearWhite", 50, 13, 2 );
			
			If.AtTime( 120 );
			Ambush( "BigBearWhite", 50, 19, 3 );
			
			// Fourth ambush, which the base Level3_9 script does not have.
			If.AtTime( 200 );
			Ambush( "BigBearWhite", 50, 33, 4 );
			
		}
		
	}
}
