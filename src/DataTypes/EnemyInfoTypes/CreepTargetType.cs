/*
 * Lists targeting sides; Civilian and Player alias Friendly, value zero.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public enum CreepTargetType
    {
        Friendly,
        Enemy,
        Both,
        Civilian = Friendly,
        Player = Friendly
    }
}
