/*
 * Spawns ten MagicShovel player creeps in one step, passing the loop index 0 through 9 as the
 * third argument.
 */
using NewBaron.ScreenScripting;



namespace NewBaron.Data.CreepTestScripts
{
	internal class UnitMagicShovel : GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);

            Do.GameScreen.PlayerBuildingStartX = -5;
            Do.GameScreen.EnemyBuildingStartX = 5;

            for(int i = 0; i < 10; i++)
            {
                Do.SpawnPlayerCreep("MagicShovel", "", i);
            }

		}
	}
}
