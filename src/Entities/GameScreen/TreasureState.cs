/*
 * Two treasure states, Closed and Open, with implicit values zero and one.
 */
using FlatRedBall.Math;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework.Graphics;
using NewBaron.Entities.GeneralGui.BuildMenu;
using FlatRedBall.Instructions;

namespace NewBaron.Entities.GameScreen
{
public enum TreasureState
{
	Closed,
	Open
}
}
