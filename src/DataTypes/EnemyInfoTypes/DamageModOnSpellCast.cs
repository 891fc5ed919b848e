namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// On a spell cast within Radius of the owner, gives the owner a timed DamageMod once.
    /// </summary>
    public class DamageModOnSpellCast : CreepAbility
    {
        public float DamageModSecondsLasting;
        public float Amount;
        public float Radius;

        public override void OnSpellCast(Entities.GameScreen.CreepBase abilityOwner, float worldX, float worldY)
        {
            // Compares squared distances to skip a square root.
            var dx = worldX - abilityOwner.X;
            var dy = worldY - abilityOwner.Y;
            var isInRangeSquared = (dx * dx + dy * dy < Radius * Radius);

            if (isInRangeSquared)
            {
                // Looks up by this id; if none is found, a new DamageMod is added.
                var creepAbility = abilityOwner.GetAbilityById("DamageModOnSpellCast") as DamageMod;
                if (creepAbility == null)
                {
                    creepAbility = new DamageMod();
                    creepAbility.Owner = abilityOwner;
                    creepAbility.SecondsLasting = DamageModSecondsLasting;
                    creepAbility.Amount = Amount;
                    creepAbility.AppliesToBuildings = true;// this ability should apply to both buildings and creeps
                    creepAbility.AppliesToCreeps = true;
                    abilityOwner.CreepAbilitiesPlacedOnThis.Add(creepAbility);
                }
            }
        }
    }
}
