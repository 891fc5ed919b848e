/*
 * The axis to sort along: none, X, or Y.
 */
namespace FlatRedBall.TileGraphics
{
    public enum SortAxis
    {
        None,
        X,
        Y
    }
}
