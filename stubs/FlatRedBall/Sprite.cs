// Stand-in for the FlatRedBall engine: Sprite (nothing is drawn; the values the game reads back are kept).
using FlatRedBall.Graphics;
using Microsoft.Xna.Framework.Graphics;

namespace FlatRedBall
{
    public partial class Sprite : PositionedObject, IVisible
    {
        Texture2D mTexture;
        float mTextureScale;
        float mLeftTextureCoordinate;
        float mRightTextureCoordinate = 1;
        float mTopTextureCoordinate;
        float mBottomTextureCoordinate = 1;
        float mAlpha = 1;
        float mRed = 1;
        float mGreen = 1;
        float mBlue = 1;

        public virtual bool Visible { get; set; } = true;

        public bool IgnoresParentVisibility { get; set; }

        public bool AbsoluteVisible =>
            Visible && (Parent == null || IgnoresParentVisibility || !(Parent is IVisible visibleParent) || visibleParent.AbsoluteVisible);

        IVisible IVisible.Parent => Parent as IVisible;

        public float Alpha { get => mAlpha; set => mAlpha = Clamp(value); }
        public float Red { get => mRed; set => mRed = Clamp(value); }
        public float Green { get => mGreen; set => mGreen = Clamp(value); }
        public float Blue { get => mBlue; set => mBlue = Clamp(value); }

        /// <summary>Change of Alpha per second.</summary>
        public float AlphaRate { get; set; }

        /// <summary>Change of Red per second.</summary>
        public float RedRate { get; set; }

        /// <summary>
        /// Only stored in this stub, since nothing is drawn; in FlatRedBall these choose how the
        /// texture's colors mix with Red, Green and Blue and how the sprite blends when drawn.
        /// </summary>
        public ColorOperation ColorOperation { get; set; }
        public BlendOperation BlendOperation { get; set; }

        /// <summary>Half the width.</summary>
        public float ScaleX { get; set; } = 1;

        /// <summary>Half the height.</summary>
        public float ScaleY { get; set; } = 1;

        public float ScaleXVelocity { get; set; }

        public float Width { get => ScaleX * 2; set => ScaleX = value / 2; }
        public float Height { get => ScaleY * 2; set => ScaleY = value / 2; }

        /// <summary>Moves the sprite (relative to its parent) so that its bottom edge is at the value.</summary>
        public float RelativeBottom { get => RelativeY - ScaleY; set => RelativeY = value + ScaleY; }

        public Texture2D Texture
        {
            get => mTexture;
            set
            {
                mTexture = value;
                UpdateScaleFromTexture();
            }
        }

        /// <summary>
        /// World units per texture pixel: while it is not 0, the size follows the shown part of the
        /// texture. At 0 the sprite keeps the size it was given.
        /// </summary>
        public float TextureScale
        {
            get => mTextureScale;
            set
            {
                mTextureScale = value;
                UpdateScaleFromTexture();
            }
        }

        /// <summary>The same factor as TextureScale.</summary>
        public float PixelSize { get => TextureScale; set => TextureScale = value; }

        public float LeftTextureCoordinate { get => mLeftTextureCoordinate; set { mLeftTextureCoordinate = value; UpdateScaleFromTexture(); } }
        public float RightTextureCoordinate { get => mRightTextureCoordinate; set { mRightTextureCoordinate = value; UpdateScaleFromTexture(); } }
        public float TopTextureCoordinate { get => mTopTextureCoordinate; set { mTopTextureCoordinate = value; UpdateScaleFromTexture(); } }
        public float BottomTextureCoordinate { get => mBottomTextureCoordinate; set { mBottomTextureCoordinate = value; UpdateScaleFromTexture(); } }

        // Pixels are coordinates times the texture's size (a sprite without texture counts as one pixel).
        public float LeftTexturePixel { get => LeftTextureCoordinate * TextureWidth; set => LeftTextureCoordinate = value / TextureWidth; }
        public float RightTexturePixel { get => RightTextureCoordinate * TextureWidth; set => RightTextureCoordinate = value / TextureWidth; }
        public float TopTexturePixel { get => TopTextureCoordinate * TextureHeight; set => TopTextureCoordinate = value / TextureHeight; }
        public float BottomTexturePixel { get => BottomTextureCoordinate * TextureHeight; set => BottomTextureCoordinate = value / TextureHeight; }

        float TextureWidth => mTexture != null && mTexture.Width > 0 ? mTexture.Width : 1;
        float TextureHeight => mTexture != null && mTexture.Height > 0 ? mTexture.Height : 1;

        void UpdateScaleFromTexture()
        {
            if (mTextureScale == 0 || mTexture == null) return;
            ScaleX = System.Math.Abs(mTextureScale * mTexture.Width * (mRightTextureCoordinate - mLeftTextureCoordinate) / 2);
            ScaleY = System.Math.Abs(mTextureScale * mTexture.Height * (mBottomTextureCoordinate - mTopTextureCoordinate) / 2);
        }

        protected internal override void TimedActivity(float secondDifference)
        {
            base.TimedActivity(secondDifference);
            if (AlphaRate != 0) Alpha += AlphaRate * secondDifference;
            if (RedRate != 0) Red += RedRate * secondDifference;
            if (ScaleXVelocity != 0) ScaleX += ScaleXVelocity * secondDifference;
            AnimateOnceAt(TimeManager.CurrentTime, secondDifference);
        }

        /// <summary>A new sprite with the same values, not attached and not in the engine.</summary>
        public Sprite Clone()
        {
            var clone = CopyPositionedObjectTo(new Sprite());
            clone.Visible = Visible;
            clone.IgnoresParentVisibility = IgnoresParentVisibility;
            clone.mAlpha = mAlpha;
            clone.mRed = mRed;
            clone.mGreen = mGreen;
            clone.mBlue = mBlue;
            clone.AlphaRate = AlphaRate;
            clone.RedRate = RedRate;
            clone.ColorOperation = ColorOperation;
            clone.BlendOperation = BlendOperation;
            clone.ScaleX = ScaleX;
            clone.ScaleY = ScaleY;
            clone.ScaleXVelocity = ScaleXVelocity;
            clone.mTexture = mTexture;
            clone.mTextureScale = mTextureScale;
            clone.mLeftTextureCoordinate = mLeftTextureCoordinate;
            clone.mRightTextureCoordinate = mRightTextureCoordinate;
            clone.mTopTextureCoordinate = mTopTextureCoordinate;
            clone.mBottomTextureCoordinate = mBottomTextureCoordinate;
            CopyAnimationTo(clone);
            return clone;
        }

        static float Clamp(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
    }
}
