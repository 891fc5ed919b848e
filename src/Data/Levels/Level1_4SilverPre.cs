/*
 * Scripts a short camera pan at level start: one camera move, a delay named "1" with length 3,
 * then a second camera move in the following step.
 */
using FlatRedBall.Graphics.Animation;
using FlatRedBall;
using FlatRedBall.Audio;
using FlatRedBall.Screens;
using FlatRedBall.Input;
using NewBaron.Actions;
using NewBaron.DataTypes;
using NewBaron.Screens;
using FlatRedBall.Math;
using NewBaron.ScreenScripting;

namespace NewBaron.Data.Levels
{
    class Level1_4SilverPre : GameScreenScriptEngine
    {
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
