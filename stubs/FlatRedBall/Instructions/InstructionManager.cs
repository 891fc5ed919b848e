// Stand-in for the FlatRedBall engine: the global instruction list, and the pausing of the engine.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace FlatRedBall.Instructions
{
    public static class InstructionManager
    {
        static readonly InstructionList mInstructions = new InstructionList();
        static readonly List<Instruction> mSafeAdds = new List<Instruction>();
        static readonly HashSet<object> mIgnoredByPausing = new HashSet<object>(ReferenceEqualityComparer.Instance);
        static InstructionList mUnpauseInstructions;
        static double mTimePaused;

        public static void Add(Instruction instruction)
        {
            mInstructions.Add(instruction);
        }

        /// <summary>Adds from any thread; the instruction joins the list on the next frame.</summary>
        public static void AddSafe(Instruction instruction)
        {
            lock (mSafeAdds) mSafeAdds.Add(instruction);
        }

        /// <summary>The object keeps moving, animating and running its instructions while the screen is paused.</summary>
        public static void IgnorePausingFor(object objectToIgnore)
        {
            if (objectToIgnore != null) mIgnoredByPausing.Add(objectToIgnore);
        }

        internal static bool IsIgnoringPause(object value) => mIgnoredByPausing.Contains(value);

        /// <summary>Moves the object in a straight line so that it is at the point after secondsToTake.</summary>
        public static void MoveToAccurate(PositionedObject positionedObject, float x, float y, float z, double secondsToTake)
        {
            if (secondsToTake <= 0)
            {
                positionedObject.Position = new Vector3(x, y, z);
                positionedObject.Velocity = Vector3.Zero;
                return;
            }
            positionedObject.Velocity = (new Vector3(x, y, z) - positionedObject.Position) / (float)secondsToTake;
            positionedObject.Instructions.Add(new DelegateInstruction(() =>
            {
                positionedObject.Velocity = Vector3.Zero;
                positionedObject.Position = new Vector3(x, y, z);
            })
            { TimeToExecute = TimeManager.CurrentTime + secondsToTake });
        }

        internal static void Update()
        {
            lock (mSafeAdds)
            {
                mInstructions.AddRange(mSafeAdds);
                mSafeAdds.Clear();
            }
            mInstructions.ExecuteDue(TimeManager.CurrentTime);
        }

        /// <summary>Holds still every managed object that does not ignore pausing.</summary>
        internal static void PauseEngine()
        {
            if (mUnpauseInstructions != null) return;
            mUnpauseInstructions = new InstructionList();
            mTimePaused = TimeManager.CurrentTime;
            foreach (var positionedObject in SpriteManager.AllManagedObjects())
            {
                if (!IsIgnoringPause(positionedObject) && !positionedObject.IsFrozenByPause)
                {
                    positionedObject.Pause(mUnpauseInstructions);
                }
            }
        }

        /// <summary>Lets the held objects go; their waiting instructions move on by the time spent paused.</summary>
        internal static void UnpauseEngine()
        {
            if (mUnpauseInstructions == null) return;
            var pausedFor = TimeManager.CurrentTime - mTimePaused;
            foreach (var positionedObject in SpriteManager.AllManagedObjects())
            {
                if (positionedObject.IsFrozenByPause) positionedObject.Instructions.ShiftTimes(pausedFor);
            }
            var instructions = mUnpauseInstructions;
            mUnpauseInstructions = null;
            foreach (var instruction in instructions) instruction.Execute();
        }

        /// <summary>A new screen starts with nothing paused and nothing ignored.</summary>
        internal static void Reset()
        {
            UnpauseEngine();
            mIgnoredByPausing.Clear();
        }
    }
}
