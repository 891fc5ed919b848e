// Stand-in for the FlatRedBall engine: PositionedObject, the base of every object that has a place in the world.
using System.Collections.Generic;
using FlatRedBall.Instructions;
using FlatRedBall.Math;
using Microsoft.Xna.Framework;

namespace FlatRedBall
{
    public partial class PositionedObject : IAttachable, IInstructable
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Vector3 Acceleration;
        public Vector3 RelativePosition;
        public Vector3 RelativeVelocity;
        public Vector3 RelativeAcceleration;

        protected double mLastDependencyUpdate = -1;

        PositionedObject mParent;
        readonly List<IAttachableRemovable> mListsBelongingTo = new List<IAttachableRemovable>();
        readonly PositionedObjectList<PositionedObject> mChildren = new PositionedObjectList<PositionedObject>();
        readonly InstructionList mInstructions = new InstructionList();

        public PositionedObject()
        {
            mChildren.MakeOneWay();
        }

        public string Name { get; set; }

        public float X { get => Position.X; set => Position.X = value; }
        public float Y { get => Position.Y; set => Position.Y = value; }
        public float Z { get => Position.Z; set => Position.Z = value; }
        public float XVelocity { get => Velocity.X; set => Velocity.X = value; }
        public float YVelocity { get => Velocity.Y; set => Velocity.Y = value; }
        public float ZVelocity { get => Velocity.Z; set => Velocity.Z = value; }
        public float YAcceleration { get => Acceleration.Y; set => Acceleration.Y = value; }

        public float RelativeX { get => RelativePosition.X; set => RelativePosition.X = value; }
        public float RelativeY { get => RelativePosition.Y; set => RelativePosition.Y = value; }
        public float RelativeZ { get => RelativePosition.Z; set => RelativePosition.Z = value; }
        public float RelativeXVelocity { get => RelativeVelocity.X; set => RelativeVelocity.X = value; }
        public float RelativeYVelocity { get => RelativeVelocity.Y; set => RelativeVelocity.Y = value; }
        public float RelativeZVelocity { get => RelativeVelocity.Z; set => RelativeVelocity.Z = value; }
        public float RelativeXAcceleration { get => RelativeAcceleration.X; set => RelativeAcceleration.X = value; }
        public float RelativeYAcceleration { get => RelativeAcceleration.Y; set => RelativeAcceleration.Y = value; }

        /// <summary>Velocity lost per second, as a share of the velocity.</summary>
        public float Drag { get; set; }

        public float RotationZ { get; set; }
        public float RotationZVelocity { get; set; }
        public float RelativeRotationZ { get; set; }
        public float RelativeRotationZVelocity { get; set; }

        /// <summary>A child with this set keeps its own absolute position.</summary>
        public bool IgnoreParentPosition { get; set; }

        public PositionedObject Parent => mParent;
        public PositionedObjectList<PositionedObject> Children => mChildren;
        public InstructionList Instructions => mInstructions;
        public List<IAttachableRemovable> ListsBelongingTo => mListsBelongingTo;

        /// <summary>True while the engine holds this object still because the screen is paused.</summary>
        internal bool IsFrozenByPause { get; set; }
        internal bool IsManuallyUpdated { get; set; }

        public virtual void AttachTo(PositionedObject newParent, bool changeRelative)
        {
            if (newParent == this) return;
            if (mParent != null) Detach();
            if (newParent == null) return;
            if (changeRelative)
            {
                newParent.ForceUpdateDependencies();
                SetRelativeFromAbsolute(newParent);
            }
            mParent = newParent;
            newParent.mChildren.Add(this);
        }

        public void Detach()
        {
            if (mParent == null) return;
            mParent.mChildren.Remove(this);
            mParent = null;
        }

        void SetRelativeFromAbsolute(PositionedObject parent)
        {
            var offset = Position - parent.Position;
            if (parent.RotationZ != 0)
            {
                offset = Vector3.Transform(offset, Matrix.CreateRotationZ(-parent.RotationZ));
            }
            RelativePosition = offset;
            RelativeRotationZ = RotationZ - parent.RotationZ;
        }

        public void SetRelativeFromAbsolute()
        {
            if (mParent != null) SetRelativeFromAbsolute(mParent);
        }

        public void CopyAbsoluteToRelative()
        {
            RelativePosition = Position;
            RelativeRotationZ = RotationZ;
        }

        /// <summary>Places this object from its parent's position and its relative values.</summary>
        public virtual void UpdateDependencies(double currentTime)
        {
            if (mLastDependencyUpdate == currentTime) return;
            mLastDependencyUpdate = currentTime;
            if (mParent == null) return;
            mParent.UpdateDependencies(currentTime);
            if (!IgnoreParentPosition)
            {
                var offset = RelativePosition;
                // Only the parent's Z rotation turns the offset here; FlatRedBall's
                // PositionedObject also has X and Y rotation and places children with the parent's
                // full rotation matrix.
                if (mParent.RotationZ != 0)
                {
                    offset = Vector3.Transform(offset, Matrix.CreateRotationZ(mParent.RotationZ));
                }
                Position = mParent.Position + offset;
            }
            RotationZ = mParent.RotationZ + RelativeRotationZ;
        }

        public void ForceUpdateDependencies()
        {
            mLastDependencyUpdate = -1;
            if (mParent != null) mParent.ForceUpdateDependencies();
            UpdateDependencies(TimeManager.CurrentTime);
        }

        public void ForceUpdateDependenciesDeep()
        {
            ForceUpdateDependencies();
            UpdateChildrenDeep();
        }

        void UpdateChildrenDeep()
        {
            for (int i = 0; i < mChildren.Count; i++)
            {
                var child = mChildren[i];
                child.mLastDependencyUpdate = -1;
                child.UpdateDependencies(TimeManager.CurrentTime);
                child.UpdateChildrenDeep();
            }
        }

        /// <summary>Integrates motion over secondDifference: velocity, acceleration, drag and rotation.</summary>
        protected internal virtual void TimedActivity(float secondDifference)
        {
            float secondDifferenceSquaredDividedByTwo = secondDifference * secondDifference / 2;
            if (Drag != 0)
            {
                Velocity -= Velocity * Drag * secondDifference;
            }
            Position += Velocity * secondDifference + Acceleration * secondDifferenceSquaredDividedByTwo;
            Velocity += Acceleration * secondDifference;
            RelativePosition += RelativeVelocity * secondDifference + RelativeAcceleration * secondDifferenceSquaredDividedByTwo;
            RelativeVelocity += RelativeAcceleration * secondDifference;
            if (RotationZVelocity != 0) RotationZ += RotationZVelocity * secondDifference;
            RelativeRotationZ += RelativeRotationZVelocity * secondDifference;
        }

        /// <summary>
        /// Called when the screen pauses the engine. The object stops moving and its instructions
        /// wait; what brings it back goes into instructions, which the engine runs on unpause.
        /// </summary>
        public virtual void Pause(InstructionList instructions)
        {
            // Unlike FlatRedBall, whose Pause zeroes the object's velocities and puts an
            // instruction into the list that restores them, this stub leaves velocity and
            // acceleration as they are and only sets a flag, cleared again by the instruction it
            // adds.
            IsFrozenByPause = true;
            instructions.Add(new DelegateInstruction(() => IsFrozenByPause = false));
        }

        public DelayedCall Call(System.Action action)
        {
            return new DelayedCall(this, action);
        }

        public DelayedSet Set(string member)
        {
            return new DelayedSet(this, member);
        }

        /// <summary>Takes this object out of every two-way list that holds it.</summary>
        public void RemoveSelfFromListsBelongingTo()
        {
            foreach (var list in mListsBelongingTo.ToArray()) list.RemoveGuaranteedContain(this);
            mListsBelongingTo.Clear();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
