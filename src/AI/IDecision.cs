/*
 * Declares an AI decision that pairs a condition check, ConditionsAreMet, with the action to carry
 * out, DoAction, in a single contract.
 */
using Microsoft.Xna.Framework.Graphics;
using FlatRedBall;
using FlatRedBall.Math.Geometry;
using FlatRedBall.TileGraphics;
using NewBaron.Entities;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Math;
using Microsoft.Xna.Framework;
using FlatRedBall.Graphics.Particle;
using NewBaron.Entities.GameScreen;
using NewBaron.Data;

namespace NewBaron.AI
{
    public interface IDecision
    {
        bool ConditionsAreMet();
        void DoAction();
    }
}
