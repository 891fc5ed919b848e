/*
 * Two timed FlatRedBall instructions that overwrite a positioned object's relative position or
 * relative velocity with a vector captured at construction. Each one keeps a target and a value,
 * and the constructor's time argument is stored as the inherited TimeToExecute. Execute applies
 * the value to the stored target. ExecuteOn applies the same value to whatever object is passed
 * in.
 */
using FlatRedBall;
using FlatRedBall.Instructions;
using Microsoft.Xna.Framework;

namespace NewBaron.Entities.GameScreen
{
    public class RelativePositionInstruction : Instruction
    {
        #region Fields

        PositionedObject mPositionedObject;

        Vector3 mValue;

        public override object Target
        {
            get
            {
                return mPositionedObject;
            }
            set
            {
                // Anything that is not a PositionedObject is stored as null here.
                mPositionedObject = value as PositionedObject;
            }
        }

        #endregion

        public RelativePositionInstruction(PositionedObject positionedObject, 
            Vector3 valueToSet, double time)
        {
            mPositionedObject = positionedObject;
            this.TimeToExecute = time;
            mValue = valueToSet;

        }

        public override void Execute()
        {
            // Writes to the target stored at construction or through Target, not to any object
            // given to ExecuteOn.
            mPositionedObject.RelativePosition = mValue;
        }

        public override void ExecuteOn(object target)
        {
            PositionedObject positionedObject = target as PositionedObject;
            // A null or non-PositionedObject target is skipped without changing anything.
            if (positionedObject != null)
            {
                positionedObject.RelativePosition = mValue;
            }
        }
    }

    /// <summary>
    /// Mirrors RelativePositionInstruction field for field, but writes RelativeVelocity instead of
    /// RelativePosition.
    /// </summary>
    public class RelativeVelocityInstruction : Instruction
    {
        #region Fields

        PositionedObject mPositionedObject;

        Vector3 mValue;

        public override object Target
        {
            get
            {
                return mPositionedObject;
            }
            set
            {
                mPositionedObject = value as PositionedObject;
            }
        }

        #endregion

        public RelativeVelocityInstruction(PositionedObject positionedObject,
            Vector3 valueToSet, double time)
        {
            mPositionedObject = positionedObject;
            this.TimeToExecute = time;
            mValue = valueToSet;

        }

        public override void Execute()
        {
            mPositionedObject.RelativeVelocity = mValue;
        }

        public override void ExecuteOn(object target)
        {
            PositionedObject positionedObject = target as PositionedObject;
            if (positionedObject != null)
            {
                positionedObject.RelativeVelocity = mValue;
            }
        }
    }
}
