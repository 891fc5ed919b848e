using Microsoft.Xna.Framework;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Damage modifier for attacks on creeps and/or buildings, optionally limited to one creep
    /// colour.
    /// </summary>
    public class DamageMod : CreepAbility
    {
        public float Amount;
        public CreepColor TargetColor;
        public bool AppliesToBuildings;
        public bool AppliesToCreeps;
        public float SecondsLasting = float.PositiveInfinity;

        public override bool GetIsFinished(double timeAlive)
        {
            // If this was created by the
            // on cast of a creep, then
            // SecondsLasting could very well
            // not be set. In this situation,
            // we use the SecondsLasting property
            // on the ability.
            if(AbilitySource == null)
            {
                // With the default infinite SecondsLasting this never finishes.
                return timeAlive > SecondsLasting;
            }
            else
            {
                return base.GetIsFinished(timeAlive);
            }
        }

        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.CreepBase victim, float baseAmount, ref float modification)
        {
            if(AppliesToCreeps)
            {
                // AllColors (the default) and NoColors both match every victim colour.
                if (victim.EnemyInfo.Color == TargetColor.ToString() || TargetColor == CreepColor.NoColors || TargetColor == CreepColor.AllColors)
                {
                    // Assigns, so the last ability to run wins over earlier modifications.
                    modification = Amount;
                }
            }
        }

        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.BuildingBase victim, float baseDamage, ref float modification)
        {
            if(AppliesToBuildings)
            {
                // Building attacks ignore TargetColor.
                modification = Amount;
            }
        }
    }
}
