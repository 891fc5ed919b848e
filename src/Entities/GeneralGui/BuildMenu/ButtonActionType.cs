/*
 * What a build-menu button does: construct, perform a special, or create a unit.
 */
namespace NewBaron.Entities.GeneralGui.BuildMenu
{
    public enum ButtonActionType
    {
        ConstructBuilding,
        PerformSpecial,
        CreateUnit
    }
}
