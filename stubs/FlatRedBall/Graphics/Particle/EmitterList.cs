// Stand-in for the FlatRedBall engine: a list of particle emitters loaded from a file.
namespace FlatRedBall.Graphics.Particle
{
    public partial class EmitterList
    {
        internal static EmitterList CreatePlaceholder(string assetName) => new EmitterList();
    }
}
