using FlatRedBall.Math;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics;
using FlatRedBall;
using NewBaron.Screens;
using FlatRedBall.Localization;
using NewBaron.Entities.GeneralGui;
using FlatRedBall.Math.Geometry;

namespace NewBaron.Entities.GameScreen.Hud
{
}
