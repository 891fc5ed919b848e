using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Localization;
#if FRB_MDX
#else
#endif
using NewBaron.Entities;
using NewBaron.Factories;
using NewBaron.DataTypes;

namespace NewBaron.Data.Levels
{
	internal class ImpossibleLevel : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
            If.AtTime(0);
			Do.CreateEnemyBuilding("Barracks", "Don't hit me");
            Do.AwardMoney(100);
            for (int i = 10; i < 100; i++)
			{
                If.AtTime(i);
                Do.SpawnEnemyCreep("WoodenGuyGreen");
			}
		}

        // Write your C# script below this line.
	}
}
