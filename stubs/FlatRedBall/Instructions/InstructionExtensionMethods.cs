// Stand-in for the FlatRedBall engine: Call(action).After(seconds) and Set("Member").To(value).After(seconds) on positioned objects and screens.
using System;

namespace FlatRedBall.Instructions
{
    public class DelayedCall
    {
        readonly IInstructable mOwner;
        readonly Action mAction;

        internal DelayedCall(IInstructable owner, Action action)
        {
            mOwner = owner;
            mAction = action;
        }

        public Instruction After(double seconds)
        {
            var instruction = new DelegateInstruction(mAction) { TimeToExecute = TimeManager.CurrentTime + seconds };
            mOwner.Instructions.Add(instruction);
            return instruction;
        }
    }

    public class DelayedSet
    {
        readonly IInstructable mOwner;
        readonly string mMember;
        object mValue;

        internal DelayedSet(IInstructable owner, string member)
        {
            mOwner = owner;
            mMember = member;
        }

        public DelayedSet To(object value)
        {
            mValue = value;
            return this;
        }

        public Instruction After(double seconds)
        {
            var instruction = new Instruction<object, object>(mOwner, mMember, mValue, TimeManager.CurrentTime + seconds);
            mOwner.Instructions.Add(instruction);
            return instruction;
        }
    }

    public static class InstructionExtensionMethods
    {
        public static DelayedSet Set(this IInstructable instructable, string member)
        {
            return new DelayedSet(instructable, member);
        }
    }
}
