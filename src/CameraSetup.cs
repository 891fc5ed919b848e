/*
 * Configures a FlatRedBall camera and which screen orientations the graphics device allows, and
 * clears a camera's motion. The two-argument SetupCamera passes 800 by 480, so it takes the
 * landscape branch.
 */
using FlatRedBall;
using FlatRedBall.Graphics;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NewBaron
{
    static class CameraSetup
    {
        static internal void SetupCamera (FlatRedBall.Camera cameraToSetUp, Microsoft.Xna.Framework.GraphicsDeviceManager graphicsDeviceManager)
        {
            SetupCamera(cameraToSetUp, graphicsDeviceManager, 800, 480);
        }

        static internal void SetupCamera (FlatRedBall.Camera cameraToSetUp, Microsoft.Xna.Framework.GraphicsDeviceManager graphicsDeviceManager, int width, int height)
        {
            // Only a strictly taller size selects portrait; equal width and height count as
            // landscape.
            if (height > width)
            {
                graphicsDeviceManager.SupportedOrientations = DisplayOrientation.Portrait;
            }
            else
            {
                graphicsDeviceManager.SupportedOrientations = DisplayOrientation.LandscapeLeft | DisplayOrientation.LandscapeRight;
            }
                        
            cameraToSetUp.UsePixelCoordinates(false, 800, 480);
        }

        static internal void ResetCamera (FlatRedBall.Camera cameraToReset)
        {
            // Only X, Y and their velocities are cleared; Z and any other motion values are left
            // as they were.
            cameraToReset.X = 0;
            cameraToReset.Y = 0;
            
            cameraToReset.XVelocity = 0;
            cameraToReset.YVelocity = 0;
        }
    }
}
