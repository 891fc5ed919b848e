/*
 * Delegate mapping elapsed time, start, change and duration to a value.
 */
namespace FlatRedBall.Glue.StateInterpolation
{
    public delegate float TweeningFunction(float timeElapsed, float start, float change, float duration);
}
