/*
 * Scripts this level's battle as a run of If calls, each followed by the calls placed under it. At
 * time 0 it calls ShowFogOfWar and a BigBearBlue Ambush, and it adds BigBearWhite Ambushes at 60
 * and 120. GrowthSerum is unlocked in the profile once an enemy building dies.
 */
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using Microsoft.Xna.Framework;
using NewBaron.Screens;
using NewBaron.Entities.GeneralGui;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Actions;

namespace NewBaron.Data.Levels
{
	class Level3_9 : GameScreenScriptEngine
	{
		private float PlayerBaseX;
		
		#region XML Starter Code
		
		public override void Initialize()
		{
			// Runs the base setup before any script statement below is added.
			base.Initialize();
			
			#endregion
			
			// Scripting code starts here
			
			SetTimedSpawnsFromCsv();
			
			If.AtTime(0);
			
			Do.ShowFogOfWar();
			
			Ambush( "BigBearBlue", 50, 30, 1 );
			
			If.AtTime( 60 );
			Ambush( "BigBearWhite", 50, 18, 2 );
			
			If.AtTime( 120 );
			Ambush( "BigBearWhite", 50, 24, 3 );
			
			// Only the building at index 0 of BuildingInfo.BuildingOrder is checked before
			// GrowthSerum is unlocked.
			If.EnemyBuildingIsDead( BuildingInfo.BuildingOrder[0] );
			
			Do.Profile.UnlockAbility("GrowthSerum");
			
		}
		
		public void TestSetup()
		{
			Do.BuildMenu.AddUnitToBuilding("BombGuyGreen");
			Do.BuildMenu.AddAbilityToBuilding("HoTSpell");
			Do.BuildMenu.AddUnitToBuilding("MoaiGuyGreen");
			Do.BuildMenu.AddAbilityToBuilding("LandMine");
			Do.BuildMenu.AddUnitToBuilding("SlugGreen");
			Do.BuildMenu.AddUnitToBuilding("ClawstrichGreen");
			Do.BuildMenu.AddUnitToBuilding("BearGreen");
			Do.BuildMenu.AddUnitToBuilding("PorcupineGreen");
		}
		
		private float EnemyBaseX = 120f;
		
	}
}
