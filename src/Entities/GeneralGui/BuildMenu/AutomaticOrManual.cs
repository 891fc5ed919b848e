/*
 * A choice between automatic and manual operation.
 */
namespace NewBaron.Entities.GeneralGui.BuildMenu
{
    public enum AutomaticOrManual
    {
        Automatic,
        Manual
    }
}
