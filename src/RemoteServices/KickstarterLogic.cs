using NewBaron.DataTypes;

namespace NewBaron.RemoteServices
{
    /// <summary>
    /// Kickstarter backer rewards. SendEmail and SendKey talk to the backer service; a redeemed
    /// key sets the backer flags in RuntimeSettings, which every profile shares.
    /// </summary>
    public static partial class KickstarterLogic
    {
        /// <summary>
        /// Gives the current profile what the backer flags grant: a unit backer gets every
        /// Kickstarter-exclusive playable unit unlocked, an ability backer every
        /// Kickstarter-exclusive ability. The profile is saved only if this changed it.
        /// </summary>
        public static void PerformUnlockingLogic()
        {
            RuntimeSettings settings = GlobalData.ProfileManager.RuntimeSettings;
            var playerSave = GlobalData.ProfileManager.PlayerSave;
            bool changeMade = false;

            if (settings.IsKickstarterUnitBacker)
            {
                foreach (var enemy in GlobalContent.EnemyInfo)
                {
                    if (enemy.Value.IsKickstarterExclusive && !enemy.Value.IsNotPlayable)
                    {
                        // AddAdditionalInfoToProfile gives every playable unit a status entry.
                        var status = playerSave.GetCreepUnlockStatusFor(enemy.Key);
                        if (!status.UnlockedThroughScript)
                        {
                            status.UnlockedThroughScript = true;
                            changeMade = true;
                        }
                    }
                }
            }

            if (settings.IsKickstarterAbilityBacker)
            {
                foreach (var ability in GlobalContent.AbilityInfo)
                {
                    if (ability.Value.IsKickstarterExclusive && !playerSave.UnlockedAbilities.Contains(ability.Key))
                    {
                        playerSave.UnlockedAbilities.Add(ability.Key);
                        changeMade = true;
                    }
                }
            }

            if (changeMade)
            {
                GlobalData.ProfileManager.Save();
            }
        }
    }
}
