/*
 * Defines the gold and silver variants of level 3-1, whose bodies are identical: both load timed
 * spawns from the CSV and set the camera swaying at time zero.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	#region 3_1 Gold
    class Level3_1Gold : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();

			If.AtTime(0);

			Do.Camera.SetSwaying();
		}
    }
    #endregion 3_1 Gold

    #region 3_1 Silver
    class Level3_1Silver : NewBaron.ScreenScripting.GameScreenScriptEngine
    {
		public override void Initialize()
		{
			base.Initialize();

			SetTimedSpawnsFromCsv();

			If.AtTime(0);

			Do.Camera.SetSwaying();
		}
    }
    #endregion 3_1 Silver

}
