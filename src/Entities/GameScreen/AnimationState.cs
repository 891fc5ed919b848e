/*
 * Animation states: walk, attack, die, idle, and run.
 */
namespace NewBaron.Entities.GameScreen
{
    public enum AnimationState
    {
        Walk,
        Attack,
        Die,
        Idle,
        Run
    }
}
