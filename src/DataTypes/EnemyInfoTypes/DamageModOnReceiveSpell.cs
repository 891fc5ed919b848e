/*
 * Each spell the owner receives adds a new DamageMod lasting DamageModSecondsLasting, with no
 * check for an existing one, so several can pile up.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageModOnReceiveSpell : CreepAbility
    {
        public CreepTargetType targetType;
        public float DamageModSecondsLasting;
        public float Amount;

        public override void OnReceiveSpell(Entities.GameScreen.CreepBase abilityOwner)
        {
            var damageMod = new DamageMod();
            damageMod.Owner = abilityOwner;
            damageMod.SecondsLasting = DamageModSecondsLasting;
            damageMod.Amount = Amount;
            // As DamageModOnSpellCast's, the modifier applies to both buildings and creeps.
            damageMod.AppliesToBuildings = true;
            damageMod.AppliesToCreeps = true;
            // Added straight to CreepAbilitiesPlacedOnThis rather than through AddAbilityToThis.
            abilityOwner.CreepAbilitiesPlacedOnThis.Add(damageMod);
        }
    }
}
