/*
 * The lifecycle hooks here are empty; the only behaviour is that each set of Ratio, through the
 * handler PostInitialize subscribes, blends the bar between its Empty and Full layouts.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using FlatRedBall;
using FlatRedBall.Input;
using FlatRedBall.Instructions;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using SpriteManager = FlatRedBall.SpriteManager;
using Sprite = FlatRedBall.Sprite;

namespace NewBaron.Entities.RoomFilling
{
    public partial class StatBar
    {
        void CustomInitialize()
        {
        }

        void CustomActivity()
        {
        }

        void CustomDestroy()
        {
        }

        static void CustomLoadStaticContent(string contentManagerName)
        {
        }

        void OnAfterRatioSet(object sender, EventArgs e)
        {
            // Ratio 0.5 gives bar X -21 and right texture pixel 85, with CurrentState still Empty;
            // only Ratio 1 or more records Full.
            this.InterpolateBetween(VariableState.Empty, VariableState.Full, Ratio);
        }
    }
}
