// Stand-in for the FlatRedBall engine: the camera, which the world is seen through (nothing is drawn).
using Microsoft.Xna.Framework;

namespace FlatRedBall
{
    public class Camera : PositionedObject
    {
        public static Camera Main { get; } = new Camera();

        public Camera()
        {
            DestinationRectangle = new Rectangle(0, 0, 800, 480);
            Orthogonal = true;
            OrthogonalWidth = 800;
            OrthogonalHeight = 480;
            Z = 40;
        }

        public Rectangle DestinationRectangle { get; set; }
        public Color BackgroundColor { get; set; } = Color.Black;
        public bool Orthogonal { get; set; }
        public float OrthogonalWidth { get; set; }
        public float OrthogonalHeight { get; set; }
        public float NearClipPlane { get; set; } = 1;
        public float FarClipPlane { get; set; } = 1000;

        /// <summary>One unit is one pixel of the destination.</summary>
        public void UsePixelCoordinates()
        {
            Orthogonal = true;
            OrthogonalWidth = DestinationRectangle.Width;
            OrthogonalHeight = DestinationRectangle.Height;
        }

        /// <summary>The destination becomes width by height pixels, one unit each; the origin moves to the corner if asked.</summary>
        public void UsePixelCoordinates(bool moveCornerToOrigin, int width, int height)
        {
            DestinationRectangle = new Rectangle(DestinationRectangle.X, DestinationRectangle.Y, width, height);
            UsePixelCoordinates();
            if (moveCornerToOrigin)
            {
                X = width / 2f;
                Y = height / 2f;
            }
        }

        /// <summary>Keeps the orthogonal height and makes the width follow the destination's shape.</summary>
        public void FixAspectRatioYConstant()
        {
            if (DestinationRectangle.Height != 0)
            {
                OrthogonalWidth = OrthogonalHeight * DestinationRectangle.Width / DestinationRectangle.Height;
            }
        }

        public float AbsoluteLeftXEdgeAt(float z) => X - OrthogonalWidth / 2;
        public float AbsoluteRightXEdgeAt(float z) => X + OrthogonalWidth / 2;
        public float AbsoluteTopYEdgeAt(float z) => Y + OrthogonalHeight / 2;

        public void ClearBorders()
        {
        }

        public void ClearMinimumsAndMaximums()
        {
        }
    }
}
