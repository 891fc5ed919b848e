/*
 * Turns a decision name into a new IDecision bound to the given creep, so a creep's behavior can
 * be chosen from a string. Only the three names in the switch are recognized, and any other value
 * throws.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using FlatRedBall.Audio;
using FlatRedBall.Graphics.Animation;
using FlatRedBall.Graphics.Particle;
using FlatRedBall.Graphics;
using FlatRedBall.Input;
using FlatRedBall.IO.Csv;
using FlatRedBall.IO;
using FlatRedBall.Screens;
using FlatRedBall.Math.Geometry;
using FlatRedBall.Debugging;

using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Factories;
using NewBaron.Screens;
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;


using FlatRedBall.AI.Pathfinding;
using NewBaron.AI;
using NewBaron.AI.CreepBaseDecisions;
using NewBaron.Entities.GameScreen;

namespace NewBaron.Factories
{
    public class BehaviorFactory
    {
        public static IDecision Createnew(string decisionName, CreepBase parentCreep)
        {
            // Matching is exact and case-sensitive. For example, "attackEnemyDecision" falls to
            // default and throws. A null name also reaches default, and its message is "Unknown
            // Decision Type: " with nothing after it.
            switch (decisionName)
            {
                case "MoveIntoRangeDecision":
                    {
                        return new MoveIntoRangeDecision(parentCreep);
                    }
                case "AttackBuildingDecision":
                    {
                        return new AttackBuildingDecision(parentCreep);
                    }
                case "AttackEnemyDecision":
                    {
                        return new AttackEnemyDecision(parentCreep);
                    }
                default:
                    {
                        throw new System.Exception("Unknown Decision Type: " + decisionName);

                    }
            }
        }
    }
}
