/*
 * Adds a bonus to the modification of a creep-on-creep attack for each building on the attacker's
 * team that has all four rooms. The victim must first pass a color filter and an
 * associated-building filter. The bonus is added, so contributions from other abilities are kept.
 */
using FlatRedBall.Input;
using FlatRedBall.Localization;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework;
using NewBaron.Entities.GameScreen;
using NewBaron.Entities.GameScreen.Hud;
using NewBaron.Screens;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class DamageScalesWithCompletedBuildings : CreepAbility
    {
        public float AmountPerBuilding;

        public BuildingType BuildingToConsider;
        public CreepColor TargetColor;
        public BuildingType TargetBuildingType;

        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseAmount, ref float modification)
        {
            // NoColors turns off the color filter; otherwise the victim's color string must equal
            // the enum name.
            if (TargetColor == CreepColor.NoColors || victim.EnemyInfo.Color == TargetColor.ToString())
            {
                // RETURNTOBASE acts as a wildcard, here for the victim's building type and below
                // for the attacker's buildings.
                if (TargetBuildingType == BuildingType.RETURNTOBASE || victim.EnemyInfo.AssociatedBuilding == TargetBuildingType.ToString())
                {
                    foreach (var building in attacker.GameScreen.BuildingList)
                    {
                        if (building.TeamIndex == attacker.TeamIndex)
                        {
                            if (BuildingInfo.AreBuildingTypesEqual(building.BuildingInfo.Name, BuildingToConsider.ToString()) || BuildingToConsider == BuildingType.RETURNTOBASE)
                            {
                                // Only buildings with exactly four rooms count. Example: two such
                                // buildings with AmountPerBuilding 3 add 6.
                                if (building.NumberOfRooms == 4)
                                {
                                    modification += AmountPerBuilding;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
