using System;
using System.Reflection;
using FlatRedBall.Glue.StateInterpolation;

namespace StateInterpolationPlugin
{
    public static class TweenerExtensions
    {
        /// <summary>
        /// Tweens a float property or field of any object, by name:
        /// obj.Tween("X").To(10).During(1).Using(type, easing) starts from the member's current
        /// value and sets it each frame through the TweenerManager.
        /// </summary>
        public static ITweenerTo Tween(this object owner, string member)
        {
            return new TweenerHolder(owner).Tween(member);
        }
    }

    /// <summary>
    /// Collects the steps of the fluent chain; Using starts the tween.
    /// </summary>
    class TweenerHolder : ITweenerTween, ITweenerTo, ITweenerDuring, ITweenerUsing
    {
        const BindingFlags MemberFlags =
            BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        readonly object mOwner;
        Func<float> mGetValue;
        Action<float> mSetValue;
        float mTo;
        double mDuration;

        public TweenerHolder(object owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// The most derived declaration of the member is used, so one hidden with "new" still
        /// resolves.
        /// </summary>
        public ITweenerTo Tween(string member)
        {
            for (Type type = mOwner.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo property = type.GetProperty(member, MemberFlags);
                if (property != null)
                {
                    mGetValue = () => Convert.ToSingle(property.GetValue(mOwner));
                    mSetValue = value => property.SetValue(mOwner, value);
                    return this;
                }
                FieldInfo field = type.GetField(member, MemberFlags);
                if (field != null)
                {
                    mGetValue = () => Convert.ToSingle(field.GetValue(mOwner));
                    mSetValue = value => field.SetValue(mOwner, value);
                    return this;
                }
            }
            throw new ArgumentException(mOwner.GetType().Name + " has no member " + member + " to tween");
        }

        public ITweenerDuring To(float value)
        {
            mTo = value;
            return this;
        }

        public ITweenerUsing During(double time)
        {
            mDuration = time;
            return this;
        }

        public Tweener Using(InterpolationType interpolation, Easing easing)
        {
            var tweener = new Tweener(mGetValue(), mTo, (float)mDuration, interpolation, easing);
            tweener.PositionChanged = mSetValue;
            TweenerManager.Self.Add(tweener);
            tweener.Start();
            return tweener;
        }
    }
}
