using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using System;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Gives back up to Amount of each hit from units of TargetColor, or from any unit when
    /// TargetColor is NoColors.
    /// </summary>
    public class ColorProtection :CreepAbility
    {
        public float Amount;
        public CreepColor TargetColor;
        public double Duration = double.PositiveInfinity;

        public override void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
            // A null source means damage not from a unit, which this ability ignores.
            if (owner != null && source != null) //null condition for source is used for building attacks that aren't from creeps.
            {
                if(TargetColor == CreepColor.NoColors || source.EnemyInfo.Color == TargetColor.ToString())
                {
                    // Gives back at most amount - 1, so a single hit always costs at least 1
                    // health; hits below 1 give back a negative amount.
                    var amountHealed = Math.Min(amount - 1, Amount); // -1 is to make sure the unit always has a minimum of 1 health
                        owner.CurrentHealth += amountHealed;
                }
            }
        }

        public override bool GetIsFinished(double timeAlive)
        {
            if (AbilitySource == null)
            {
                return timeAlive > Duration;
            }

            return base.GetIsFinished(timeAlive);
        }
    }
}
