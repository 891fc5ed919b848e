/*
 * Extends the area health burst so that its radius and healing grow with the number of friendly
 * creeps of one chosen color near the ability's owner, capped at UnitCap. The count is taken at
 * two points. At end of turn it switches the ability between buff and neither, so the owner's buff
 * count shows whether any match is near. On attack it rewrites Radius and Amount before the base
 * burst reads them. Both paths fill the shared ListToFill through GetMatchedColorCount.
 */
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
    public class AoeHealthBurstScalesByNearbyColor : AOEHealthBurst
    {
        public float RadiusForScaling;
        public float BaseRadius;
        public float ExtraRadiusPerUnit;
        public float BaseHealing;
        public float ExtraHealingPerUnit;
        public CreepColor ColorToMatch;
        public int UnitCap;

        public override void OnEndTurn(CreepBase abilityOwner)
        {
            var matchedColor = GetMatchedColorCount(abilityOwner);
            // Only the Neither/Buff pair is toggled; an ability set to Debuff keeps that state
            // whatever the count.
            if (BuffOrDebuff == BuffDebuff.Neither && matchedColor > 0)
            {
                BuffOrDebuff = BuffDebuff.Buff;
            }
            else if(BuffOrDebuff == BuffDebuff.Buff && matchedColor == 0)
            {
                BuffOrDebuff = BuffDebuff.Neither;
            }

            abilityOwner.UpdateBuffDebuffCount();
            base.OnEndTurn(abilityOwner);
        }

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            ListToFill.Clear();
            int matchedColorCount = GetMatchedColorCount(attacker);

            // Example: BaseRadius 100, ExtraRadiusPerUnit 20 and 3 matches give a radius of 160.
            // The value stays on this instance until the next attack recomputes it.
            this.Radius = BaseRadius + (ExtraRadiusPerUnit * matchedColorCount);
            this.Amount = BaseHealing + (ExtraHealingPerUnit * matchedColorCount);

            // Must come after the two assignments above, because the base burst reads Radius and
            // Amount for both the modification and the nearby effect.
            base.OnAttack(attacker, victim, baseDamage, ref modification);
        }

        private int GetMatchedColorCount(CreepBase owner)
        {
            owner.GetAllCreepsWithinRangeOfThis(RadiusForScaling, ListToFill,
                         targetType: CreepTargetType.Friendly);

            int matchedColorCount = 0;
            for (int i = 0; i < ListToFill.Count; i++)
            {
                var creep = ListToFill[i];
                if (creep != owner)
                {
                    // NoColors counts every other nearby friendly creep; otherwise the enum name
                    // must equal the creep's color string.
                    if (ColorToMatch == CreepColor.NoColors || ColorToMatch.ToString() == creep.EnemyInfo.Color)
                    {
                        matchedColorCount++;
                    }
                }
            }

            // A UnitCap of 0 turns off all scaling, leaving only the base radius and healing.
            matchedColorCount = Math.Min(matchedColorCount, UnitCap);
            return matchedColorCount;
        }
    }
}
