/*
 * An ability that deals a share of each hit back to the attacker, using a different share for
 * attackers of two chosen colors.
 */
using NewBaron.Entities.GameScreen;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReturnDamageTakenToAttacker : CreepAbility
    {
        public float Percentage;
        public float BonusPercentage;

        public CreepColor BonusColor1 = CreepColor.NoColors;
        public CreepColor BonusColor2 = CreepColor.NoColors;

        public override void OnTakeDamage(CreepBase owner, CreepBase source, float amount)
        {
            var percentage = Percentage;
            // With no source, nothing is returned. Example: 20 damage at Percentage 0.25 returns
            // 5. With the NoColors defaults, the bonus applies only if the attacker's Color is the
            // text "NoColors". The returned hit is dealt with a null source.
            if (source != null)
            {
                if(source.EnemyInfo.Color == BonusColor1.ToString() || source.EnemyInfo.Color == BonusColor2.ToString())
                {
                    percentage = BonusPercentage;
                }

                source.TakeDamage(amount * percentage, null);
            }
        }
    }
}
