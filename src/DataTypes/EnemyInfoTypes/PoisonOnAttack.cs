using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Each attack places a new Poison on the victim, stronger on bonus colours.
    /// </summary>
    public class PoisonOnAttack : CreepAbility
    {
        public float Amount;
        public float BonusAmount;
        public bool Stacks;
        public float Duration = float.PositiveInfinity;
        public CreepColor BonusColor1 = CreepColor.NoColors;
        public CreepColor BonusColor2 = CreepColor.NoColors;

        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.CreepBase victim, float baseDamage, ref float modification)
        {
            var poisonAbility = new Poison();
            poisonAbility.Amount = this.Amount;
            // BonusAmount replaces Amount rather than adding to it.
            if(victim.EnemyInfo.Color == this.BonusColor1.ToString() || victim.EnemyInfo.Color == this.BonusColor2.ToString())
            {
                poisonAbility.Amount = this.BonusAmount;
            }
            poisonAbility.Duration = this.Duration;

            // A new instance each hit, so poisons pile up; Stacks is not read here.
            victim.AddAbilityToThis(poisonAbility);
        }
    }
}
