using System.Collections.Generic;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    /// <summary>
    /// Makes the abilities an aura hands out. NewAbilities is one list per ability type, shared
    /// by every aura of that type: an aura clears it, fills it through CreateInstance and its own
    /// adds, and reads it back at once.
    /// </summary>
    public static class CreepAbilityFactory<T> where T : CreepAbility, new()
    {
        public static List<T> NewAbilities = new List<T>();

        public static T CreateInstance()
        {
            return new T();
        }
    }
}
