/*
 * Makes tweening functions from an InterpolationType and an Easing. GetEaseIn picks a base curve
 * over 0 to 1, GetInterpolationFunction wraps it for the easing and returns a function of elapsed
 * time, start, change and duration. BounceOut supplies the bounce shape.
 */
using System;

namespace FlatRedBall.Glue.StateInterpolation
{
    public partial class Tweener
    {
        /// <summary>
        /// With this value the Back curve dips to about -0.1 near x 0.42 before rising to 1.
        /// </summary>
        const float BackOvershoot = 1.70158f;
        /// <summary>
        /// The length of one Elastic oscillation as a fraction of the 0 to 1 span.
        /// </summary>
        const float ElasticPeriod = 0.3f;

        /// <summary>
        /// Each InterpolationType is an ease-in curve on 0..1; Out plays it mirrored (fast start,
        /// slow end) and InOut plays it in over the first half and out over the second.
        /// </summary>
        public static TweeningFunction GetInterpolationFunction(InterpolationType type, Easing easing)
        {
            Func<float, float> easeIn = GetEaseIn(type);
            Func<float, float> curve;
            switch (easing)
            {
                case Easing.In:
                    curve = easeIn;
                    break;
                case Easing.Out:
                    curve = x => 1 - easeIn(1 - x);
                    break;
                default:
                    // The halves meet at 0.5; for Quadratic, x 0.25 gives 0.125 and x 0.75 gives
                    // 0.875.
                    curve = x => x < 0.5f ? easeIn(2 * x) / 2 : 1 - easeIn(2 - 2 * x) / 2;
                    break;
            }
            // A zero or negative duration returns the end value and avoids dividing by zero;
            // elapsed time is not clamped.
            return (timeElapsed, start, change, duration) =>
                duration <= 0 ? start + change : start + change * curve(timeElapsed / duration);
        }

        static Func<float, float> GetEaseIn(InterpolationType type)
        {
            switch (type)
            {
                case InterpolationType.Back:
                    return x => x * x * ((BackOvershoot + 1) * x - BackOvershoot);
                case InterpolationType.Bounce:
                    return x => 1 - BounceOut(1 - x);
                case InterpolationType.Circular:
                    return x => 1 - MathF.Sqrt(1 - x * x);
                case InterpolationType.Cubic:
                    return x => x * x * x;
                case InterpolationType.Elastic:
                    // Endpoints are returned as they are so the curve is exactly 0 and 1 there.
                    return x => x <= 0 || x >= 1
                        ? x
                        : -MathF.Pow(2, 10 * (x - 1)) * MathF.Sin((x - 1 - ElasticPeriod / 4) * 2 * MathF.PI / ElasticPeriod);
                case InterpolationType.Exponential:
                    // 2 to the power -10 is about 0.001, so 0 is returned exactly at the start.
                    return x => x <= 0 ? 0 : MathF.Pow(2, 10 * (x - 1));
                case InterpolationType.Quadratic:
                    return x => x * x;
                case InterpolationType.Quartic:
                    return x => x * x * x * x;
                case InterpolationType.Quintic:
                    return x => x * x * x * x * x;
                case InterpolationType.Sinusoidal:
                    return x => 1 - MathF.Cos(x * MathF.PI / 2);
                default:
                    return x => x;
            }
        }

        /// <summary>
        /// A ball dropped onto the end value: it lands at 4/11 of the time and bounces three
        /// times, each lower.
        /// </summary>
        static float BounceOut(float x)
        {
            // 7.5625 is 2.75 squared, so the first arc reaches 1 exactly at x 1/2.75.
            const float k = 7.5625f;
            if (x < 1 / 2.75f)
            {
                return k * x * x;
            }
            if (x < 2 / 2.75f)
            {
                // Each later arc is centred in its interval; x 1.5/2.75 gives the 0.75 peak.
                x -= 1.5f / 2.75f;
                return k * x * x + 0.75f;
            }
            if (x < 2.5f / 2.75f)
            {
                x -= 2.25f / 2.75f;
                return k * x * x + 0.9375f;
            }
            x -= 2.625f / 2.75f;
            return k * x * x + 0.984375f;
        }
    }
}
