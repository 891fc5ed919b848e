/*
 * At If.AtTime(0), disables and clears frame instances 1 and 2, then passes this engine's
 * InstructionScript to RequireAbilitiesInlevel.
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
	class HatcheryAndDenLocked : RoomFillingScriptEngine
	{
        public override void Initialize()
        {
            If.AtTime(0);
            {
                Do.DisableRoomFillFrameInstance(2);
                Do.DisableRoomFillFrameInstance(1);
                Do.ClearRoomFillFrameInstance(2);
                Do.ClearRoomFillFrameInstance(1);
                // InstructionScript comes from the base engine; in call order this comes after
                // both frames are disabled and cleared.
                Do.RequireAbilitiesInlevel(InstructionScript);
            }
        }
    }
}
