using FlatRedBall;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	/// <summary>
	/// Silver variant: a 70% chance of the crate monster, arriving at 30 seconds.
	/// </summary>
	class Level3_4Silver : GameScreenScriptEngine
	{
		#region Methods

		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();

			If.True();
			Do.ShowFogOfWar();
			// The roll happens once when the script is built, not each time the step is checked.
			double randomValue = FlatRedBallServices.Random.NextDouble();
			bool sendCrateMonster = randomValue <= 0.7;

			if (sendCrateMonster)
			{
				If.AtTime(30);
				Do.SpawnEnemyCreep("CrateMonster");
			}

		}
		#endregion
	}
}
