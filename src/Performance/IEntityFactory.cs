/*
 * A factory that returns new objects, optionally on a given graphics layer.
 */
namespace NewBaron.Performance
{
    public interface IEntityFactory
    {
        object CreateNew();
        object CreateNew(FlatRedBall.Graphics.Layer layer);
    }
}
