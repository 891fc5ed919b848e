/*
 * Replaces the attack modification with Amount when the victim's AssociatedBuilding equals
 * BuildingType exactly; otherwise the modification is left as it was.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageModVSCreepsFromBuilding : CreepAbility
    {
        public float Amount;
        public string BuildingType;

        public override void OnAttack(Entities.GameScreen.CreepBase attacker, Entities.GameScreen.CreepBase victim, float baseAmount, ref float modification)
        {
            if (victim.EnemyInfo.AssociatedBuilding == BuildingType)
            {
                modification = Amount;
            }
        }
    }
}
