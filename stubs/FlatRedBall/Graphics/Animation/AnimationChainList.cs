// Stand-in for the FlatRedBall engine: a list of animation chains loaded from a file.
namespace FlatRedBall.Graphics.Animation
{
    public partial class AnimationChainList
    {
        internal static AnimationChainList CreatePlaceholder(string assetName) => new AnimationChainList();
    }
}
