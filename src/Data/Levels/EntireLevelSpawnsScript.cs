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
	internal class EntireLevelSpawnsScript : NewBaron.ScreenScripting.GameScreenScriptEngine
	{
		public override void Initialize()
		{
            var fs = mEntireLevelSpawns;
            fs.Tower1.Add("SlugBlack", 10);
            fs.Tower2.Add("MoaiGuyBlue", 10);
            fs.Tower3.Add("FurBallWhite", 5);
            fs.FinalBase.Add("BearGreen", 3);
            fs.ApplyTo(this);
		}

        // Write your C# script below this line.
	}
}
