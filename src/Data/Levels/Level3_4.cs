/*
 * Sets up the level from the shared setup and CSV spawns, shows fog of war, and sometimes adds a
 * CrateMonster at 20 seconds.
 */
using System;
using FlatRedBall;
using FlatRedBall.Gui;
using FlatRedBall.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace NewBaron.Data.Levels
{
	class Level3_4 : GameScreenScriptEngine
	{
		#region Methods

		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();

			If.True();
			Do.ShowFogOfWar();
			// NextDouble returns a value in [0, 1), so the test below succeeds about half the
			// time; the roll is made once while the script is built, not when the 20-second
			// trigger fires.
			double randomValue = FlatRedBallServices.Random.NextDouble();
			bool sendCrateMonster = randomValue <= 0.5;

			if (sendCrateMonster)
			{
				If.AtTime(20);
				Do.SpawnEnemyCreep("CrateMonster");
			}

		}
		#endregion
	}
}
