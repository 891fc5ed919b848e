/*
 * At the end of each turn, puts a new HealthDot on every creep that attacked the owner this frame
 * and whose color matches ColorStrongAgainst; NoColors accepts any color. Each qualifying attacker
 * gets its own DOT lasting HealthDotSecondsLasting, applying HealingPerSecond per second to that
 * attacker.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.DataTypes.EnemyInfoTypes;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;
using FlatRedBall;
using FlatRedBall.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageTriggeredHealthDot : CreepAbility
    {
        public CreepColor ColorStrongAgainst;
        public float HealthDotSecondsLasting;
        public float HealingPerSecond;

        public override void OnEndTurn(CreepBase abilityOwner)
        {
            for(int i = 0; i < abilityOwner.AttackersThisFrame.Count; i++)
            {
                var attackerThisFrame = abilityOwner.AttackersThisFrame[i];

                if(attackerThisFrame.EnemyInfo.Color == ColorStrongAgainst.ToString() || ColorStrongAgainst == CreepColor.NoColors)
                {
                    var healthDot = new HealthDot();
                    healthDot.Owner = attackerThisFrame;
                    healthDot.SecondsLasting = HealthDotSecondsLasting;
                    healthDot.Amount = HealingPerSecond;

                    // The DOT is added straight to the list with no check for an existing one, so
                    // an attacker listed on several turns carries several DOTs at once.
                    attackerThisFrame.CreepAbilitiesPlacedOnThis.Add(healthDot);
                }
            }
        }
    }
}
