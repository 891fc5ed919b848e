/*
 * Lists the vertical and centered placements an icon can take.
 */
namespace NewBaron.DataTypes
{
    public enum IconAlignment
    {
        Top,
        Center,
        Bottom,
        CenterBottom,
        CenterCenterBottom,
        CenterTop
    }
}
