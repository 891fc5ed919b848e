using FlatRedBall;
using FlatRedBall.Graphics;
using FlatRedBall.TileGraphics;

namespace NewBaron.Graphics
{
    /// <summary>
    /// A map layer taken out of its map and drawn as Repetitions copies, Spacing apart, that move
    /// with the camera at their parallax rate and scroll on their own at ScrollRate. Nothing is
    /// drawn; ScrollingActivity keeps the layer's position.
    /// </summary>
    public class RepeatingTileLayer : IDrawableBatch
    {
        float mScrollOffset;

        public MapDrawableBatch MapDrawableBatch { get; set; }

        public float X { get; set; }

        public float Y { get; set; }

        /// <summary>
        /// Distance between the starts of two copies.
        /// </summary>
        public float Spacing { get; set; }

        /// <summary>
        /// Part of the camera's movement the layer follows: 0 stays with the map, 1 stays with
        /// the camera.
        /// </summary>
        public float ParallaxMultplier { get; set; }

        /// <summary>
        /// Units per second the layer moves by itself.
        /// </summary>
        public float ScrollRate { get; set; }

        /// <summary>
        /// Copies drawn: one, and one on each side of it.
        /// </summary>
        public int Repetitions { get; set; } = 3;

        /// <summary>
        /// Starts the copies one Spacing further left.
        /// </summary>
        public bool ShiftByRepeatDistance { get; set; }

        /// <summary>
        /// The layer is placed from the camera offset ScrollingActivity is given, so the camera
        /// controller is not kept.
        /// </summary>
        public RepeatingTileLayer(PositionedObject cameraController)
        {
        }

        /// <summary>
        /// Called each frame with how far the camera is from the map's start and where the map is.
        /// The scrolled distance is kept within one Spacing, since the copies look the same after
        /// a whole Spacing.
        /// </summary>
        public void ScrollingActivity(float currentCameraOffset, float mapX)
        {
            mScrollOffset += ScrollRate * TimeManager.SecondDifference;
            if (Spacing > 0)
            {
                mScrollOffset %= Spacing;
            }
            float x = mapX + currentCameraOffset * ParallaxMultplier + mScrollOffset;
            if (ShiftByRepeatDistance)
            {
                x -= Spacing;
            }
            if (MapDrawableBatch != null)
            {
                MapDrawableBatch.X = x;
                MapDrawableBatch.Y = Y;
            }
        }
    }
}
