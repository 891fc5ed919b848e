// Stand-in for the FlatRedBall engine: the graphics options held by FlatRedBallServices.
using FlatRedBall.Graphics;

namespace FlatRedBall
{
    public static partial class FlatRedBallServices
    {
        public static GraphicsOptions GraphicsOptions { get; } = new GraphicsOptions();
    }
}

namespace FlatRedBall.Graphics
{
    public class GraphicsOptions
    {
        /// <summary>The window is not resized.</summary>
        public void SetResolution(int width, int height)
        {
        }
    }
}
