/*
 * Same setup as the base level, but the CrateMonster chance rises to 0.95 and it arrives at 40
 * seconds.
 */
using System;
using FlatRedBall;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level3_4Gold : GameScreenScriptEngine
	{
		#region Methods

		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();

			If.True();
			Do.ShowFogOfWar();
			// The roll happens once per build of the script: for example, a value of 0.96 fails
			// the test and no AtTime(40) trigger is registered at all.
			double randomValue = FlatRedBallServices.Random.NextDouble();
			bool sendCrateMonster = randomValue <= 0.95;

			if (sendCrateMonster)
			{
				If.AtTime(40);
				Do.SpawnEnemyCreep("CrateMonster");
			}

		}
		#endregion
	}
}
