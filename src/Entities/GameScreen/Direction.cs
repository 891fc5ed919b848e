/*
 * Facing direction enum, with Left and Right fixed at 0 and 1.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum Direction
    {
        Left = 0, Right = 1
    };
}
