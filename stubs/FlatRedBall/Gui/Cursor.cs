// Stand-in for the FlatRedBall engine: the cursor (mouse or finger), its button and its place on the screen and in the world.
using System;
using FlatRedBall.Graphics;
using FlatRedBall.Math.Geometry;
using Microsoft.Xna.Framework.Input;

namespace FlatRedBall.Gui
{
    public class Cursor
    {
        /// <summary>Pixels the cursor may move between push and release for the release to be a click without a slide.</summary>
        const int SlideDistance = 8;

        bool mPrimaryDown;
        bool mWasPrimaryDown;
        int mLastScreenX;
        int mLastScreenY;
        int mPushScreenX;
        int mPushScreenY;
        bool mSlid;

        bool mHasGivenState;
        int mGivenScreenX;
        int mGivenScreenY;
        bool mGivenPrimaryDown;

        // The last position and button read, before any CustomUpdate handler changed them.
        int mReadScreenX;
        int mReadScreenY;
        bool mReadPrimaryDown;

        /// <summary>
        /// Called each frame instead of the cursor's own reading: the handler sets the values itself,
        /// usually through UpdateValuesFromMouse, and passes on what that returned.
        /// </summary>
        public event Func<Cursor, bool> CustomUpdate;

        /// <summary>Pixels from the left of the window.</summary>
        public int ScreenX { get; set; }

        /// <summary>Pixels from the top of the window.</summary>
        public int ScreenY { get; set; }

        public bool PrimaryDown => mPrimaryDown;

        /// <summary>True in the frame the button went down.</summary>
        public bool PrimaryPush { get; private set; }

        /// <summary>True in the frame the button was released, unless IgnoreNextClick swallowed it.</summary>
        public bool PrimaryClick { get; private set; }

        /// <summary>As PrimaryClick, when the cursor stayed where it was pushed.</summary>
        public bool PrimaryClickNoSlide { get; private set; }

        /// <summary>The next release is not reported as a click.</summary>
        public bool IgnoreNextClick { get; set; }

        public IWindow WindowOver { get; internal set; }

        /// <summary>The window the button went down over, until the button is released.</summary>
        public IWindow WindowPushed { get; internal set; }

        /// <summary>True in the frame the button was released, even when the click is ignored.</summary>
        internal bool PrimaryReleased { get; private set; }

        /// <summary>
        /// For tests: from the next frame on, the cursor reads this position and button state instead
        /// of the mouse, until it is given another.
        /// </summary>
        public void SetState(int screenX, int screenY, bool primaryDown)
        {
            mHasGivenState = true;
            mGivenScreenX = screenX;
            mGivenScreenY = screenY;
            mGivenPrimaryDown = primaryDown;
        }

        /// <summary>
        /// Sets the position and button from the state a test gave, else from MonoGame's mouse; with
        /// neither (no game running) it sets them again from the last reading and returns false.
        /// </summary>
        public bool UpdateValuesFromMouse()
        {
            bool read = true;
            if (mHasGivenState)
            {
                mReadScreenX = mGivenScreenX;
                mReadScreenY = mGivenScreenY;
                mReadPrimaryDown = mGivenPrimaryDown;
            }
            else if (FlatRedBallServices.Game != null)
            {
                var mouse = Mouse.GetState();
                mReadScreenX = mouse.X;
                mReadScreenY = mouse.Y;
                mReadPrimaryDown = mouse.LeftButton == ButtonState.Pressed;
            }
            else
            {
                read = false;
            }
            ScreenX = mReadScreenX;
            ScreenY = mReadScreenY;
            mPrimaryDown = mReadPrimaryDown;
            return read;
        }

        internal void Update()
        {
            mLastScreenX = ScreenX;
            mLastScreenY = ScreenY;
            mWasPrimaryDown = mPrimaryDown;

            if (CustomUpdate != null) CustomUpdate(this);
            else UpdateValuesFromMouse();

            PrimaryPush = mPrimaryDown && !mWasPrimaryDown;
            PrimaryReleased = !mPrimaryDown && mWasPrimaryDown;
            if (PrimaryPush)
            {
                mPushScreenX = ScreenX;
                mPushScreenY = ScreenY;
                mSlid = false;
                // A touch starts where the finger lands: no change from where the last one ended.
                mLastScreenX = ScreenX;
                mLastScreenY = ScreenY;
            }
            if ((mPrimaryDown || PrimaryReleased) &&
                (System.Math.Abs(ScreenX - mPushScreenX) > SlideDistance || System.Math.Abs(ScreenY - mPushScreenY) > SlideDistance))
            {
                mSlid = true;
            }

            PrimaryClick = PrimaryReleased && !IgnoreNextClick;
            if (PrimaryReleased) IgnoreNextClick = false;
            PrimaryClickNoSlide = PrimaryClick && !mSlid;
        }

        internal void Forget(IWindow window)
        {
            if (WindowOver == window) WindowOver = null;
            if (WindowPushed == window) WindowPushed = null;
        }

        /// <summary>True while the cursor is inside the game's window.</summary>
        public bool IsInWindow()
        {
            return Camera.Main.DestinationRectangle.Contains(ScreenX, ScreenY);
        }

        /// <summary>True if the cursor is inside the part of the screen the layer is drawn to (the whole view for no layer).</summary>
        public bool IsOn(Layer layer)
        {
            var view = View.Of(layer);
            return ScreenX >= view.Left && ScreenX <= view.Left + view.Width &&
                ScreenY >= view.Top && ScreenY <= view.Top + view.Height;
        }

        public float WorldXAt(float z, Layer layer = null) => View.Of(layer).WorldX(ScreenX);

        public float WorldYAt(float z, Layer layer = null) => View.Of(layer).WorldY(ScreenY);

        /// <summary>How far the cursor moved in world units since the last frame.</summary>
        public float WorldXChangeAt(float z, Layer layer = null)
        {
            var view = View.Of(layer);
            return view.WorldX(ScreenX) - view.WorldX(mLastScreenX);
        }

        public float WorldYChangeAt(float z, Layer layer = null)
        {
            var view = View.Of(layer);
            return view.WorldY(ScreenY) - view.WorldY(mLastScreenY);
        }

        /// <summary>World units per second the cursor moved over the last frame.</summary>
        public float ActualXVelocityAt(float z, Layer layer = null)
        {
            float secondDifference = TimeManager.SecondDifference;
            return secondDifference == 0 ? 0 : WorldXChangeAt(z, layer) / secondDifference;
        }

        public float ActualYVelocityAt(float z, Layer layer = null)
        {
            float secondDifference = TimeManager.SecondDifference;
            return secondDifference == 0 ? 0 : WorldYChangeAt(z, layer) / secondDifference;
        }

        public bool IsOn3D(Sprite sprite, Layer layer)
        {
            return IsOnRectangle(sprite.X, sprite.Y, sprite.ScaleX, sprite.ScaleY, layer);
        }

        /// <summary>Over the text's extent, placed by its alignment (a top-aligned text hangs below its Y).</summary>
        public bool IsOn3D(Text text, Layer layer)
        {
            float scaleY = text.ScaleY;
            float centerY = text.VerticalAlignment == VerticalAlignment.Top ? text.Y - scaleY
                : text.VerticalAlignment == VerticalAlignment.Bottom ? text.Y + scaleY : text.Y;
            return IsOnRectangle(text.HorizontalCenter, centerY, text.ScaleX, scaleY, layer);
        }

        public bool IsOn3D(AxisAlignedRectangle rectangle, Layer layer)
        {
            return IsOnRectangle(rectangle.X, rectangle.Y, rectangle.ScaleX, rectangle.ScaleY, layer);
        }

        public bool IsOn3D(Circle circle, Layer layer)
        {
            var view = View.Of(layer);
            float x = view.WorldX(ScreenX) - circle.X;
            float y = view.WorldY(ScreenY) - circle.Y;
            return x * x + y * y <= circle.Radius * circle.Radius;
        }

        /// <summary>True if the cursor is over any visible sprite or text of the scene.</summary>
        public bool IsOn3D(Scene scene, Layer layer)
        {
            foreach (var sprite in scene.Sprites)
            {
                if (sprite.AbsoluteVisible && IsOn3D(sprite, layer)) return true;
            }
            foreach (var text in scene.Texts)
            {
                if (text.AbsoluteVisible && IsOn3D(text, layer)) return true;
            }
            return false;
        }

        bool IsOnRectangle(float centerX, float centerY, float scaleX, float scaleY, Layer layer)
        {
            var view = View.Of(layer);
            return System.Math.Abs(view.WorldX(ScreenX) - centerX) <= scaleX &&
                System.Math.Abs(view.WorldY(ScreenY) - centerY) <= scaleY;
        }

        /// <summary>
        /// Where a layer is drawn on the screen and how much of the world it shows: the layer's own
        /// camera settings when it has them, else the main camera's. A layer with its own destination
        /// clips the main camera's view: the world point at its centre is the one the main camera
        /// shows there.
        /// </summary>
        struct View
        {
            public float Left;
            public float Top;
            public float Width;
            public float Height;
            public float OrthogonalWidth;
            public float OrthogonalHeight;
            public float CenterX;
            public float CenterY;

            public static View Of(Layer layer)
            {
                var camera = Camera.Main;
                var destination = camera.DestinationRectangle;
                var view = new View
                {
                    Left = destination.Left,
                    Top = destination.Top,
                    Width = destination.Width,
                    Height = destination.Height,
                    OrthogonalWidth = camera.OrthogonalWidth,
                    OrthogonalHeight = camera.OrthogonalHeight,
                    CenterX = camera.X,
                    CenterY = camera.Y
                };
                var settings = layer?.LayerCameraSettings;
                if (settings != null)
                {
                    float left = settings.LeftDestination >= 0 ? settings.LeftDestination : destination.Left;
                    float right = settings.RightDestination >= 0 ? settings.RightDestination : destination.Right;
                    float top = settings.TopDestination >= 0 ? settings.TopDestination : destination.Top;
                    float bottom = settings.BottomDestination >= 0 ? settings.BottomDestination : destination.Bottom;
                    view.Left = left;
                    view.Top = top;
                    view.Width = right - left;
                    view.Height = bottom - top;
                    if (settings.OrthogonalWidth > 0) view.OrthogonalWidth = settings.OrthogonalWidth;
                    if (settings.OrthogonalHeight > 0) view.OrthogonalHeight = settings.OrthogonalHeight;
                    if (destination.Width > 0 && destination.Height > 0)
                    {
                        view.CenterX = camera.X + (left + right - destination.Left - destination.Right) / 2 * camera.OrthogonalWidth / destination.Width;
                        view.CenterY = camera.Y - (top + bottom - destination.Top - destination.Bottom) / 2 * camera.OrthogonalHeight / destination.Height;
                    }
                }
                return view;
            }

            public float WorldX(float screenX)
            {
                if (Width <= 0) return CenterX;
                return CenterX + (screenX - (Left + Width / 2)) * OrthogonalWidth / Width;
            }

            public float WorldY(float screenY)
            {
                if (Height <= 0) return CenterY;
                return CenterY - (screenY - (Top + Height / 2)) * OrthogonalHeight / Height;
            }
        }
    }
}
