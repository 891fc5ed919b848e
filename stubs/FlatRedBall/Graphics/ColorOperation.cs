// Stand-in for the FlatRedBall engine: how a sprite's colour and blending are applied (stored only).
namespace FlatRedBall.Graphics
{
    public enum ColorOperation
    {
        Texture,
        Color,
        Modulate
    }

    public enum BlendOperation
    {
        Regular
    }
}
