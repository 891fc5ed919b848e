// Stand-in for the FlatRedBall engine: timed instructions.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FlatRedBall.Instructions
{
    public interface IInstructable
    {
        InstructionList Instructions { get; }
    }

    public abstract class Instruction
    {
        /// <summary>The TimeManager.CurrentTime at or after which the instruction runs.</summary>
        public double TimeToExecute { get; set; }

        public virtual object Target { get; set; }

        public abstract void Execute();

        public virtual void ExecuteOn(object target)
        {
            Execute();
        }
    }

    public class DelegateInstruction : Instruction
    {
        readonly Action mAction;

        public DelegateInstruction(Action action)
        {
            mAction = action;
        }

        public override void Execute()
        {
            mAction();
        }
    }

    public class DelegateInstruction<T> : Instruction
    {
        readonly Action<T> mAction;
        readonly T mArgument;

        public DelegateInstruction(Action<T> action, T argument)
        {
            mAction = action;
            mArgument = argument;
        }

        public override void Execute()
        {
            mAction(mArgument);
        }
    }

    /// <summary>Sets a property or field of the target, by name, when due.</summary>
    public class Instruction<TTarget, TValue> : Instruction
    {
        readonly string mMember;
        readonly TValue mValue;

        public Instruction(TTarget target, string member, TValue value, double timeToExecute)
        {
            Target = target;
            mMember = member;
            mValue = value;
            TimeToExecute = timeToExecute;
        }

        public override void Execute()
        {
            ExecuteOn(Target);
        }

        public override void ExecuteOn(object target)
        {
            MemberSetter.Set(target, mMember, mValue);
        }
    }

    static class MemberSetter
    {
        public static void Set(object target, string member, object value)
        {
            var type = target.GetType();
            var property = type.GetProperty(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (property != null)
            {
                property.SetValue(target, Convert(value, property.PropertyType));
                return;
            }
            var field = type.GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (field == null)
            {
                throw new MissingMemberException(type.FullName, member);
            }
            field.SetValue(target, Convert(value, field.FieldType));
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type);
        }
    }

    public class InstructionList : List<Instruction>
    {
        /// <summary>Runs and removes every instruction that is due, in time order.</summary>
        internal void ExecuteDue(double currentTime)
        {
            while (true)
            {
                Instruction due = null;
                foreach (var instruction in this)
                {
                    if (instruction.TimeToExecute <= currentTime && (due == null || instruction.TimeToExecute < due.TimeToExecute))
                    {
                        due = instruction;
                    }
                }
                if (due == null) return;
                Remove(due);
                due.Execute();
            }
        }

        internal void ShiftTimes(double seconds)
        {
            foreach (var instruction in this) instruction.TimeToExecute += seconds;
        }
    }
}
