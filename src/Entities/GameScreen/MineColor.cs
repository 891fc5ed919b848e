/*
 * Mine colors, either red or green, with no others.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum MineColor
    {
        Red,
        Green
    }
}
