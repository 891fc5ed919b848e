/*
 * Computes a cost change for one creep type. Each completed four-room building whose selected
 * units include at least two of the given colour subtracts the reduction once. The instance method
 * passes its own fields to the static version and rounds the result to an int.
 */
using FlatRedBall.Math;

namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public class ReduceCostOnCompletedBuildingWithTwoColor : CreepAbility
    {
        public CreepColor Color;
        public string CreepToModify;
        public int CostReduction;

        public int GetModification(Screens.GameScreen gameScreen, string creep)
        {

            float modification = GetModification(gameScreen, creep, CreepToModify, CostReduction, Color);


            return MathFunctions.RoundToInt( modification);
        }

        public static float GetModification(Screens.GameScreen gameScreen, string creep, string creepToModify, float reduction, CreepColor color)
        {
            float modification = 0;
            // Any creep other than creepToModify gets 0 straight away.
            if (creep == creepToModify)
            {
                for (int i = 0; i < gameScreen.BuildingList.Count; i++)
                {
                    var building = gameScreen.BuildingList[i];

                    if (building.NumberOfRooms == 4 && building.ConstructionState == Entities.GameScreen.ConstructionState.Complete)
                    {
                        int numberOfColor = 0;
                        var buildingType = building.BuildingInfo.Name;

                        var list = GlobalData.ProfileManager.PlayerSave.InGameData.SelectedUnitsAndAbilities[buildingType];

                        foreach (var spawnableCreepType in list)
                        {
                            // Empty slots and names missing from EnemyInfo are not counted.
                            if (!string.IsNullOrEmpty(spawnableCreepType) && GlobalContent.EnemyInfo.ContainsKey(spawnableCreepType))
                            {
                                if (GlobalContent.EnemyInfo[spawnableCreepType].Color == color.ToString())
                                {
                                    numberOfColor++;
                                }
                            }
                        }

                        if (numberOfColor >= 2)
                        {
                            // Each qualifying building counts once: a reduction of 10 with two
                            // such buildings gives -20.
                            modification -= reduction;
                        }
                    }
                }
            }

            return modification;
        }
    }
}
