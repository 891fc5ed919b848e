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
	internal class EasyLevel : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		private void CreepSurge(float time, float delay, int numCreeps, string creepType)
		{
			for (int i = 0; i < numCreeps; i++)
			{
				If.AtTime(time);
				Do.SpawnEnemyCreep(creepType);
				time += delay;
			}
		}

		public override void Initialize()
		{
            If.AtTime(0);
            Do.AwardMoney(150);
            Do.Camera.MoveTo(-60, 0);
            Do.CreatePlayerBuilding("Barracks");
            Do.CreateEnemyBuilding("Barracks");

            CreepSurge(25f, 15, 2, "WoodenGuyRed");

            for (int i = 10; i < 999; i++)
            {
                if (i % 10 == 0)
                {
                    If.AtTime(i);
                    Do.SpawnEnemyCreep("WoodenGuyGreen");
                }
            }
            CreepSurge(35f, 12, 5, "WoodenGuyRed");
            CreepSurge(65f, 15, 5, "WoodenGuyRed");

            If.AtTime(50);
            Do.CreateEnemyBuilding("Armory");
            If.AtTime(130);
            Do.CreateEnemyBuilding("MilitarySchool");

            for (int i = 150; i < 999; i++)
			{
				if (i % 60 == 0)
				{
					If.AtTime(i);
					Do.SpawnEnemyCreep("BurlyCreep");
				}
			}

            CreepSurge(180f, 60, 10, "ArtilleryCreep");
        }

        // Write your C# script below this line.
	}
}
