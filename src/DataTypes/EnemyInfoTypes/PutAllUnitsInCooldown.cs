/*
 * When applied to a team 0 owner, puts every player unit into cooldown after the base handling
 * runs.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class PutAllUnitsInCooldown : CreepAbility
    {

        public override void OnApply(Entities.GameScreen.CreepBase owner)
        {
            base.OnApply(owner);
            if (owner.TeamIndex == 0)
                GlobalData.ProfileManager.PlayerSave.InGameData.PutAllInCooldown();
        }

    }
}
