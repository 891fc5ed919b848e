/*
 * Builds a tween as a chain of calls: Tween picks a member by name, To sets a target value, During
 * sets a time, and Using sets interpolation and easing to yield a Tweener. Each step returns the
 * next interface, so the calls must come in this order.
 */
using FlatRedBall.Glue.StateInterpolation;

namespace StateInterpolationPlugin
{
    public interface ITweenerDuring
    {
        ITweenerUsing During(double time);
    }

    public interface ITweenerTo
    {
        ITweenerDuring To(float value);
    }

    public interface ITweenerUsing
    {
        Tweener Using(InterpolationType interpolation, Easing easing);
    }

    public interface ITweenerTween
    {
        ITweenerTo Tween(string member);
    }
}
