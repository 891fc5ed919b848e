// Stand-in for the FlatRedBall engine: how a text sits on its position and fits its width.
namespace FlatRedBall.Graphics
{
    public enum HorizontalAlignment
    {
        Left,
        Center
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    public enum MaxWidthBehavior
    {
        /// <summary>Lines longer than MaxWidth are cut off.</summary>
        Chop,

        /// <summary>Lines longer than MaxWidth break between words.</summary>
        Wrap,

        DoNotWrap
    }
}
