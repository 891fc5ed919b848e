/*
 * Horizontal facing, either left or right, with no vertical values.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum Direction
    {
        Left,
        Right
    }
}
