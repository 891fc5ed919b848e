using FlatRedBall;
using FlatRedBall.Graphics.Animation;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using FlatRedBall.Screens;
using FlatRedBall.Math;
using NewBaron.Entities;
using NewBaron.Entities.GameScreen;
using NewBaron.Helpers;
using NewBaron.Screens;
using NewBaron.ScreenScripting;
using Color = Microsoft.Xna.Framework.Color;
using FlatRedBall.Glue.StateInterpolation;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Particle;


namespace NewBaron.Entities.GameScreen
{
	public partial class GiantNora
	{
    }
}
