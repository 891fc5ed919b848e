// Stand-in for the FlatRedBall engine: a bitmap font; texts measure themselves with it.
namespace FlatRedBall.Graphics
{
    public partial class BitmapFont
    {
        internal static BitmapFont CreatePlaceholder(string assetName) => new BitmapFont();
    }

    /// <summary>Something the engine draws as a whole, such as a layer of a tile map.</summary>
    public interface IDrawableBatch
    {
    }
}
