/*
 * Cooldown counterpart of the cost ability: it reuses that class's static check and returns the
 * reduction unrounded, negative when it applies.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReduceCooldownOnCompletedBuildingWithTwoColor : CreepAbility
    {
        public CreepColor Color;
        public string CreepToModify;
        public int CooldownReduction;

        public float GetModification(Screens.GameScreen gameScreen, string creep)
        {
            var modification = ReduceCostOnCompletedBuildingWithTwoColor.GetModification(gameScreen, creep, CreepToModify, CooldownReduction, Color);
            return modification;
        }
    }
}
