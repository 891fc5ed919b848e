/*
 * Lists plain and landscape target groups; Self aliases Friendly, value zero.
 */
namespace NewBaron.DataTypes
{
    public enum TargetType
    {
        Friendly,
        Hostile,
        FriendlyAndHostile,
        LandscapeFriendly,
        LandscapeHostile,
        LandscapeFriendlyAndHostile,
        Self = Friendly
    }
}
