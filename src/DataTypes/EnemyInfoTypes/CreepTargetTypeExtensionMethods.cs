/*
 * Maps a creep target type to the opposite side: Friendly and Enemy swap, Both stays Both, and any
 * other value throws.
 */
using System;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public static class CreepTargetTypeExtensionMethods
    {
        public static CreepTargetType ToInverted(this CreepTargetType targetType)
        {
            switch (targetType)
            {
                case CreepTargetType.Friendly:
                    return CreepTargetType.Enemy;
                case CreepTargetType.Enemy:
                    return CreepTargetType.Friendly;
                case CreepTargetType.Both:
                    return CreepTargetType.Both;
                default:
                    // Reached for values outside the three named members, such as an integer cast
                    // to the enum.
                    throw new Exception();
            }
        }
    }
}
