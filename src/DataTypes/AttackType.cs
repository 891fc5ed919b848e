/*
 * Distinguishes melee attacks from missile attacks.
 */
namespace NewBaron.DataTypes
{
    public enum AttackType
    {
        Melee,
        Missile
    }
}
