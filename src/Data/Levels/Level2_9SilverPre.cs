/*
 * Places the camera at 10 and runs a 3-second delay tagged "1". A following AfterThat stage then
 * moves the camera to 70 with a time of 13.
 */
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level2_9SilverPre : GameScreenScriptEngine
    {
        public override void Initialize()
        {
            base.Initialize();

            If.True();
                Do.Camera.MoveTo(10, 0);
                Do.Time.Delay("1", 3);
            End();

            AfterThat();
                Do.Camera.MoveTo(70, 13);
            End();

        }
    }
}
