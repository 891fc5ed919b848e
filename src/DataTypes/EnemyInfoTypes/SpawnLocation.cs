/*
 * Gives where spawns appear: friendly base, enemy base, or trigger location.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public enum SpawnLocation
    {
        FriendlyBase,
        EnemyBase,
        LocationWhereTriggered
    }
}
