/*
 * Scripts a short camera intro: at start the camera jumps to 10, 0, a three-second delay named "1"
 * starts, and AfterThat chains a pan to 70, 13.
 */
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Entities.GeneralGui;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
	class Level1_7SilverPre : GameScreenScriptEngine
	{
        public Level1_7SilverPre() : base() { }

        public override void Initialize()
        {
            base.Initialize();

            If.True();
            Do.Camera.MoveTo(10, 0);

            Do.Time.Delay("1", 3);
            AfterThat();
            Do.Camera.MoveTo(70, 13);
        }
    }
}
