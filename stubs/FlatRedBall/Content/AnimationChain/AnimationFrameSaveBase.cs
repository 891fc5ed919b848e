// Stand-in for the FlatRedBall engine: the saved form of an animation frame, which the game's tile data names.
namespace FlatRedBall.Content.AnimationChain
{
    public class AnimationFrameSaveBase
    {
    }
}
