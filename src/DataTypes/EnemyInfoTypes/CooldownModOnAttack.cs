/*
 * On each attack by a right-facing team 0 owner, shortens the player's cooldowns by PercentAmount.
 * BonusPercent is added when the victim matches BonusColor, or always when BonusColor is NoColors.
 * With no TargetColor, every cooldown is reduced in one call. Otherwise, unit cooldowns are cut
 * one by one for creeps of TargetColor, then spells are reduced with units excluded.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class CooldownModOnAttack : CooldownMod
    {
        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.CreepBase victim, float baseDamage, ref float modification)
        {
            // Only attacks made while facing right count; an attacker facing any other way changes
            // nothing.
            if(attacker.Direction == Entities.GameScreen.Direction.Right)
            {
                float percent = PercentAmount;
                if(BonusColor == CreepColor.NoColors ||
                    victim.EnemyInfo.Color == BonusColor.ToString())
                {
                    percent += BonusPercent;
                }


                if (attacker.TeamIndex == 0)
                {
                    if(TargetColor == CreepColor.NoColors)
                    {
                        GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByPercentage(percent, AffectsSpells, AffectsUnits);
                    }
                    else
                    {
                        // With AffectsUnits off, only the spell pass below runs.
                        if(AffectsUnits)
                        {
                            // do the specific colors:
                            for(int i = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns.Count - 1; i > -1; i--)
                            {
                                string creep = GlobalData.ProfileManager.PlayerSave.InGameData.mAddedCooldowns[i];
                                // Names in the added-cooldown list that have no EnemyInfo entry
                                // are skipped.
                                if(GlobalContent.EnemyInfo.ContainsKey(creep))
                                {
                                    if(TargetColor == CreepColor.NoColors || 
                                        GlobalContent.EnemyInfo[creep].Color == TargetColor.ToString())
                                    {
                                        double cooldown = GlobalData.ProfileManager.PlayerSave.InGameData.GetCooldown(creep);
                                        // Keeps the part of the cooldown left after the cut:
                                        // percent 0.25 on an 8 second cooldown gives 6.
                                        cooldown *= (1 - percent);

                                        GlobalData.ProfileManager.PlayerSave.InGameData.SetCooldown(creep, cooldown);

                                    }
                                }
                            }
                        }

                        // now spells:
                        GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByPercentage(percent, AffectsSpells, false);

                    }
                }
            }
        }

    }
}
