// Stand-in for the FlatRedBall engine: CameraSave, a copy of a camera's settings to put back later.
namespace FlatRedBall.Content.Scene
{
    public class CameraSave
    {
        float mX, mY, mZ;
        bool mOrthogonal;
        float mOrthogonalWidth, mOrthogonalHeight, mNearClipPlane, mFarClipPlane;

        public static CameraSave FromCamera(Camera camera)
        {
            return new CameraSave
            {
                mX = camera.X,
                mY = camera.Y,
                mZ = camera.Z,
                mOrthogonal = camera.Orthogonal,
                mOrthogonalWidth = camera.OrthogonalWidth,
                mOrthogonalHeight = camera.OrthogonalHeight,
                mNearClipPlane = camera.NearClipPlane,
                mFarClipPlane = camera.FarClipPlane,
            };
        }

        public void SetCamera(Camera camera)
        {
            camera.X = mX;
            camera.Y = mY;
            camera.Z = mZ;
            camera.Orthogonal = mOrthogonal;
            camera.OrthogonalWidth = mOrthogonalWidth;
            camera.OrthogonalHeight = mOrthogonalHeight;
            camera.NearClipPlane = mNearClipPlane;
            camera.FarClipPlane = mFarClipPlane;
        }
    }
}
