// Stand-in for the FlatRedBall engine: LateBinder, which reads members of an object by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FlatRedBall.Instructions.Reflection
{
    public class LateBinder
    {
        static readonly Dictionary<Type, LateBinder> mInstances = new Dictionary<Type, LateBinder>();

        readonly Type mType;

        LateBinder(Type type)
        {
            mType = type;
        }

        public static LateBinder GetInstance(Type type)
        {
            if (!mInstances.TryGetValue(type, out var binder))
            {
                binder = new LateBinder(type);
                mInstances.Add(type, binder);
            }
            return binder;
        }

        /// <summary>The value of the public field or property with that name.</summary>
        public object GetValue(object target, string memberName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
            var field = mType.GetField(memberName, flags);
            if (field != null) return field.GetValue(target);
            var property = mType.GetProperty(memberName, flags)
                ?? throw new MemberAccessException(mType.Name + " has no field or property " + memberName);
            return property.GetValue(target);
        }
    }
}
