/*
 * When a team 0 owner takes damage from a creep of AttackerColor, or from any creep when
 * AttackerColor is NoColors, the player's cooldowns drop by PercentAmount plus any colour bonus.
 * The owner's own type is skipped unless AffectsSelf is set.
 */
using System.Collections.Generic;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class CooldownModOnDamaged : CooldownMod
    {
        public CreepColor AttackerColor;
        public bool AffectsSelf;

        /// <summary>
        /// Static, so all instances share one ignore list; each call clears and refills it before
        /// use.
        /// </summary>
        static List<string> mTypesToIgnore = new List<string>();

        public override void OnTakeDamage(Entities.GameScreen.CreepBase owner, Entities.GameScreen.CreepBase source, float amount)
        {
            mTypesToIgnore.Clear();
            if(!AffectsSelf)
            {
                mTypesToIgnore.Add(owner.EnemyInfo.Name);
            }

            // Damage with no source creep changes no cooldowns.
            if(source == null)
            {
                return;
            }

            if(AttackerColor == CreepColor.NoColors || 
                source.EnemyInfo.Color == this.AttackerColor.ToString())
            {
                float percent = PercentAmount;
                if(BonusColor == CreepColor.NoColors ||
                    source.EnemyInfo.Color == BonusColor.ToString())
                {
                    percent += BonusPercent;
                }



                // Any TargetColor other than NoColors leaves cooldowns untouched here.
                if (owner.TeamIndex == 0 && TargetColor == CreepColor.NoColors )
                {
                    GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByPercentage(percent, AffectsSpells, AffectsUnits, mTypesToIgnore);
                }
            }
        }

    }
}
