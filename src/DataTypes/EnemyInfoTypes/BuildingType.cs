/*
 * Lists building kinds; RETURNTOBASE aliases AllBuildingTypes, both zero.
 */
namespace NewBaron.DataTypes.EnemyInfoTypes
{
    public enum BuildingType
    {
        AllBuildingTypes,
        Workshop,
        Hatchery,
        Den,
        RETURNTOBASE = AllBuildingTypes
    }
}
