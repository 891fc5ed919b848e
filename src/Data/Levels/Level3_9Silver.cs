using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;

namespace NewBaron.Data.Levels
{
	/// <summary>
	/// Silver difficulty: same as gold plus a fifth ambush at 300 s; the indices stay unique from 1
	/// to 5.
	/// </summary>
	class Level3_9Silver : GameScreenScriptEngine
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
			
			If.AtTime( 200 );
			Ambush( "BigBearWhite", 50, 33, 4 );
			
			// At 300 s this is the last wave; a longer battle gets no more ambushes from this
			// script.
			If.AtTime( 300 );
			Ambush( "BigBearBlue", 50, 44, 5 );
			
		}
		
	}
}
