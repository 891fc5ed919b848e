/*
 * Lists creep colors, led by the AllColors and NoColors entries.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public enum CreepColor
    {
        AllColors,
        NoColors,
        White,
        Blue,
        Black,
        Red,
        Green
    }
}
