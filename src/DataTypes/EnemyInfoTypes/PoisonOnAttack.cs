using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Each attack places a new Poison on the victim (one at a time unless Stacks), stronger on
    /// bonus colours.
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
            poisonAbility.ID = "PoisonOnAttack";

            // A new instance each hit, so with Stacks poisons pile up; without it a victim keeps
            // one at a time.
            if (Stacks || !victim.HasAbilityById(poisonAbility.ID))
            {
                victim.AddAbilityToThis(poisonAbility);
            }
        }
    }
}
