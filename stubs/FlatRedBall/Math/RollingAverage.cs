// Stand-in for the FlatRedBall engine: RollingAverage, the average of the last values added.
using System.Collections.Generic;

namespace FlatRedBall.Math
{
    public class RollingAverage
    {
        readonly Queue<float> mValues = new Queue<float>();
        int mCapacity;

        public RollingAverage(int capacity)
        {
            Capacity = capacity;
        }

        /// <summary>How many of the latest values are averaged; lowering it drops the oldest.</summary>
        public int Capacity
        {
            get => mCapacity;
            set
            {
                mCapacity = System.Math.Max(1, value);
                while (mValues.Count > mCapacity) mValues.Dequeue();
            }
        }

        /// <summary>0 while no value has been added.</summary>
        public float Average
        {
            get
            {
                if (mValues.Count == 0) return 0;
                float sum = 0;
                foreach (var value in mValues) sum += value;
                return sum / mValues.Count;
            }
        }

        public void AddValue(float value)
        {
            mValues.Enqueue(value);
            while (mValues.Count > mCapacity) mValues.Dequeue();
        }

        public void Clear()
        {
            mValues.Clear();
        }
    }
}
