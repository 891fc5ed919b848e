/*
 * On the owner's death, cuts the player's cooldowns by CooldownReductionSeconds with both flags
 * on, whatever the owner's team, then runs the base death handling.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReduceCooldownOnDeath : CreepAbility
    {
        public float CooldownReductionSeconds;

        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {
            GlobalData.ProfileManager.PlayerSave.InGameData.ReduceCooldownByAmount(
                CooldownReductionSeconds, true, true);
            base.OnOwnerDeath(abilityOwner);
        }
    }
}
