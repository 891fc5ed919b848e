/*
 * Runs the base script setup and then loads timed enemy spawns from CSV, adding no win condition
 * or trigger of its own.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level1_7Gold : GameScreenScriptEngine
	{
		public Level1_7Gold() : base() { }

        public override void Initialize()
        {
            base.Initialize();


            SetTimedSpawnsFromCsv();
        }
    }
}
