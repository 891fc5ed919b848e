/*
 * Declares LevelDefinition, a class with no members.
 */
namespace NewBaron.DataTypes
{
    using Microsoft.Xna.Framework;
    using NewBaron.DataTypes;

    public class LevelDefinition
    {
    }
}
