/*
 * Marks an effect as a buff, a debuff, or neither.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public enum BuffDebuff
    {
        Neither,
        Buff,
        Debuff
    }
}
