/*
 * Configures a room-filling screen with no tutorial. In a single step keyed on If.AtTime(0), frame
 * instance 1 is enabled and frame instance 2 is disabled and then cleared.
 */
using FlatRedBall.Screens;
using NewBaron.ScreenScripting;
using NewBaron.DataTypes;
using NewBaron.Screens;
using NewBaron.Actions;
using NewBaron.Entities.GeneralGui.Texts;
using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Instructions;
using FlatRedBall.Debugging;
using Microsoft.Xna.Framework;

namespace NewBaron.Data.RoomFilling
{
	class DenLocked : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            {
                Do.EnableRoomFillFrameInstance(1);
                Do.DisableRoomFillFrameInstance(2);
                Do.ClearRoomFillFrameInstance(2);
            }
        }
    }
}
