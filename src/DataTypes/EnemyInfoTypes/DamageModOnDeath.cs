/*
 * On the owner's death, nearby creeps of ColorToApplyTo get a DamageMod carrying this ability's
 * amount, target colour, duration and building or creep flags.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageModOnDeath : CreepAbility
    {
        public float Amount;
        public CreepColor TargetColor;
        public float SecondsLasting;
        public bool AppliesToBuildings;
        public bool AppliesToCreeps;
        public CreepColor ColorToApplyTo;

        public override void OnOwnerDeath(Entities.GameScreen.CreepBase abilityOwner)
        {
            var allCreepsModified = AddAbilityToNearbyCreeps<DamageMod>(abilityOwner, ColorToApplyTo, true);

            // With AbilitySource cleared, DamageMod.GetIsFinished ends each copy after its own
            // SecondsLasting instead of using the base ability's rule.
            foreach (var creep in allCreepsModified)
            {
                creep.Amount = Amount;
                creep.TargetColor = this.TargetColor;
                creep.SecondsLasting = this.SecondsLasting;
                creep.AppliesToBuildings = this.AppliesToBuildings;
                creep.AppliesToCreeps = this.AppliesToCreeps;
                // Don't inherit this, it breaks the shamanc
                creep.AbilitySource = null;
            }
        }
    }
}
