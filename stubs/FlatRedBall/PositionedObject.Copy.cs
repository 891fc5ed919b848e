// Stand-in for the FlatRedBall engine: copying the place and motion of an object into a clone.
namespace FlatRedBall
{
    public partial class PositionedObject
    {
        /// <summary>Gives the clone this object's name, place and motion; the clone stays unattached.</summary>
        internal T CopyPositionedObjectTo<T>(T clone) where T : PositionedObject
        {
            clone.Name = Name;
            clone.Position = Position;
            clone.Velocity = Velocity;
            clone.Acceleration = Acceleration;
            clone.RelativePosition = RelativePosition;
            clone.RelativeVelocity = RelativeVelocity;
            clone.RelativeAcceleration = RelativeAcceleration;
            clone.Drag = Drag;
            clone.RotationZ = RotationZ;
            clone.RotationZVelocity = RotationZVelocity;
            clone.RelativeRotationZ = RelativeRotationZ;
            clone.RelativeRotationZVelocity = RelativeRotationZVelocity;
            clone.IgnoreParentPosition = IgnoreParentPosition;
            return clone;
        }
    }
}
