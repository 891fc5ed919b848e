/*
 * Runs a short camera pan: it starts at x 0 and, after a three-unit delay, moves to x 60 with
 * argument 13.
 */
using NewBaron.Screens;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_3SilverPre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
            Do.Camera.MoveTo(0,0);
            Do.Time.Delay("1", 3);
            AfterThat();
            Do.Camera.MoveTo(60, 13);
        }
    }
}
