/*
 * Shared settings for abilities that cut cooldowns by a percentage, with a bonus percent for a
 * matching colour and filters for spells, units and target colour.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public abstract class CooldownMod : CreepAbility
    {
        public float PercentAmount;
        public float BonusPercent;
        public CreepColor BonusColor = CreepColor.NoColors;


        public CreepColor TargetColor;
        public bool AffectsSpells = true;
        public bool AffectsUnits = true;

    }
}
