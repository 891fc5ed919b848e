// Stand-in for the FlatRedBall engine: Scene, a named set of sprites and texts loaded from a file.
using FlatRedBall.Graphics;
using FlatRedBall.Math;

namespace FlatRedBall
{
    public partial class Scene
    {
        public PositionedObjectList<Sprite> Sprites { get; } = new PositionedObjectList<Sprite>();
        public PositionedObjectList<Text> Texts { get; } = new PositionedObjectList<Text>();

        internal static Scene CreatePlaceholder(string assetName) => new Scene();
    }
}
