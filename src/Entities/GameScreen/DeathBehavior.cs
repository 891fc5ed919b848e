/*
 * On death, either play an animation or simply disappear.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum DeathBehavior
    {
        PlayAnimation,
        Disappear
    }
}
