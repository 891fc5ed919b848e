/*
 * On the owner's death, reduces a team 0 player's cooldowns by PercentAmount. BonusPercent is
 * added if the owner is strong against any creep that attacked it this frame.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class CooldownModOnDeath : CooldownMod
    {
        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {
            bool isBonus = false;
            // Stops at the first attacker that qualifies, since one is enough for the bonus.
            for (int i = 0; i < abilityOwner.AttackersThisFrame.Count; i++)
            {
                if (ColorMethods.IsStrongAgainst(abilityOwner, abilityOwner.AttackersThisFrame[i]))
                {
                    isBonus = true;
                    break;
                }
            }

            float percent = PercentAmount;
            if(isBonus)
            {
                percent += BonusPercent;
            }

            if (abilityOwner.TeamIndex == 0)
            {
                GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByPercentage(percent, AffectsSpells, AffectsUnits);
            }

        }

    }
}
