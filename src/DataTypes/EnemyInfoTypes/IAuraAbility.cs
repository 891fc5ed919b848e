namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Marks a creep ability that affects the creeps around its carrier; a creep carrying one
    /// shows an aura (CreepBase.AbilityInitialize).
    /// </summary>
    public interface IAuraAbility
    {
    }
}
