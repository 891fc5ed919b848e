using System.Collections.Generic;

namespace NewBaron.Performance
{
    /// <summary>
    /// The instances a factory made ahead of time. AddToPool keeps one; Clear lets them all go.
    /// </summary>
    public class PoolList<T>
    {
        private readonly List<T> mPoolables = new List<T>();

        public void AddToPool(T poolableToAdd)
        {
            mPoolables.Add(poolableToAdd);
        }

        public void Clear()
        {
            mPoolables.Clear();
        }
    }
}
