/*
 * Prologue script that shows a story dialog on a paused economy and wins the level when the dialog
 * is closed. At 0 s it creates the player base, stops the scripting timer and both income sources,
 * and sets up the camera. It then shows eight localization keys as dialog pro1, and dismissing
 * pro1 calls EndLevelWin.
 */
using FlatRedBall.Scripting;
using NewBaron.DataTypes;
using NewBaron.Localization;
using NewBaron.Actions.LevelActions;
using NewBaron.ScreenScripting;
using NewBaron.Screens;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GeneralGui.Texts;
using NewBaron.Entities;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Math;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall;

namespace NewBaron.Data.Levels
{
    class Prologue : GameScreenScriptEngine
    {
        public override void Initialize ()
        {

            // If #0
            If.AtTime(0d);
            Do.CreatePlayerBuilding(BuildingInfo.BuildingOrder[0]);
            // Only the first decision depends on time; the ending waits on the dialog id and not
            // on the timer.
            Do.StopScriptingTimer();
            Do.Camera.MoveTo(-20f, 0f);
            Do.StopEnergyEarning();
            Do.StopGoldEarning();
            Do.Camera.SetBounds(-35f, 200f);
            // The id pro1 is what the DismissedDialog check below waits for.
            Do.DialogBox.ShowDialogTop("pro1", "T_Prologue1", "T_Prologue2", "T_Prologue3", "T_Prologue4", "T_Prologue5", "T_Prologue6", "T_Prologue7", "T_Prologue8");
            // If #9
            If.DismissedDialog("pro1");
            Do.EndLevelWin();
        }
    }
}
