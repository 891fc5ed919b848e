/*
 * Raises the modification of a creep-on-creep attack by AmountPerRoom times the room count of each
 * attacker-team building that matches BuildingToConsider. This applies only when the victim passes
 * the color and associated-building filters.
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
    public class DamageScalesWithUnlockedRooms : CreepAbility
    {
        public float AmountPerRoom;

        public BuildingType BuildingToConsider;
        public CreepColor TargetColor;
        public BuildingType TargetBuildingType;


        public override void OnAttack(CreepBase attacker, CreepBase victim, float baseDamage, ref float modification)
        {
            if(TargetColor == CreepColor.NoColors || victim.EnemyInfo.Color == TargetColor.ToString())
            {
                // RETURNTOBASE here accepts any victim building type, and in BuildingToConsider it
                // accepts any of the attacker's buildings.
                if(TargetBuildingType == BuildingType.RETURNTOBASE || victim.EnemyInfo.AssociatedBuilding == TargetBuildingType.ToString())
                {
                    foreach (var building in attacker.GameScreen.BuildingList)
                    {
                        if (building.TeamIndex == attacker.TeamIndex)
                        {
                            if (BuildingInfo.AreBuildingTypesEqual(building.BuildingInfo.Name, BuildingToConsider.ToString()) || BuildingToConsider == BuildingType.RETURNTOBASE)
                            {
                                // Partly built buildings count too. Example: buildings with 2 and
                                // 3 rooms at AmountPerRoom 1.5 add 7.5.
                                modification += building.NumberOfRooms * AmountPerRoom;
                            }
                        }
                    }
                }

            }
        }
    }
}
