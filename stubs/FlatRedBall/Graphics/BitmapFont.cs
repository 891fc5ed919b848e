// Stand-in for the FlatRedBall engine: a bitmap font, and drawable batches.
namespace FlatRedBall.Graphics
{
    /// <summary>A font that texts are drawn with; nothing is drawn, so it holds nothing.</summary>
    public class BitmapFont
    {
    }

    /// <summary>Something the engine draws as a whole, such as a layer of a tile map.</summary>
    public interface IDrawableBatch
    {
    }
}
