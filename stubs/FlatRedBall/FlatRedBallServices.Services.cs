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
        public int ResolutionWidth { get; private set; }
        public int ResolutionHeight { get; private set; }

        /// <summary>The window is not resized: only the values are kept.</summary>
        public void SetResolution(int width, int height)
        {
            ResolutionWidth = width;
            ResolutionHeight = height;
        }
    }
}
