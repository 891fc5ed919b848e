namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Each spell received adds a new timed DamageMod to the owner.
    /// </summary>
    public class DamageModOnReceiveSpell : CreepAbility
    {
        public CreepTargetType targetType;
        public float DamageModSecondsLasting;
        public float Amount;

        public override void OnReceiveSpell(Entities.GameScreen.CreepBase abilityOwner)
        {
            // Neither AppliesToCreeps nor AppliesToBuildings is set, so both stay false.
            var damageMod = new DamageMod();
            damageMod.Owner = abilityOwner;
            damageMod.SecondsLasting = DamageModSecondsLasting;
            damageMod.Amount = Amount;
            abilityOwner.CreepAbilitiesPlacedOnThis.Add(damageMod);
        }
    }
}
