// Stand-in for the FlatRedBall engine: lists that know their members. A two-way list is known by each
// member, so removing an object from the engine takes it out of every two-way list that holds it.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace FlatRedBall.Math
{
    public interface IAttachableRemovable
    {
        void RemoveGuaranteedContain(IAttachable attachable);
    }

    public interface IAttachable
    {
        string Name { get; set; }
        List<IAttachableRemovable> ListsBelongingTo { get; }
    }

    /// <summary>
    /// This stub's Axis has only X; FlatRedBall's Axis also has Y and Z.
    /// </summary>
    public enum Axis
    {
        X
    }

    public class AttachableList<T> : IList<T>, IAttachableRemovable, INotifyCollectionChanged where T : IAttachable
    {
        protected readonly List<T> mInternalList = new List<T>();
        bool mIsTwoWay = true;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public string Name { get; set; }

        public int Count => mInternalList.Count;
        public bool IsReadOnly => false;

        public T Last => mInternalList.Count == 0 ? default(T) : mInternalList[mInternalList.Count - 1];

        public T this[int index]
        {
            get => mInternalList[index];
            set => mInternalList[index] = value;
        }

        public void MakeOneWay()
        {
            if (!mIsTwoWay) return;
            mIsTwoWay = false;
            foreach (var item in mInternalList) item.ListsBelongingTo.Remove(this);
        }

        public void MakeTwoWay()
        {
            if (mIsTwoWay) return;
            mIsTwoWay = true;
            foreach (var item in mInternalList)
            {
                if (!item.ListsBelongingTo.Contains(this)) item.ListsBelongingTo.Add(this);
            }
        }

        public void Add(T item)
        {
            Insert(mInternalList.Count, item);
        }

        public void Insert(int index, T item)
        {
            mInternalList.Insert(index, item);
            if (mIsTwoWay && item != null && !item.ListsBelongingTo.Contains(this)) item.ListsBelongingTo.Add(this);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        public bool Remove(T item)
        {
            int index = mInternalList.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = mInternalList[index];
            mInternalList.RemoveAt(index);
            if (mIsTwoWay && item != null && !mInternalList.Contains(item)) item.ListsBelongingTo.Remove(this);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        void IAttachableRemovable.RemoveGuaranteedContain(IAttachable attachable)
        {
            Remove((T)attachable);
        }

        public void Clear()
        {
            while (mInternalList.Count != 0) RemoveAt(mInternalList.Count - 1);
        }

        public bool Contains(T item) => mInternalList.Contains(item);
        public int IndexOf(T item) => mInternalList.IndexOf(item);
        public void CopyTo(T[] array, int arrayIndex) => mInternalList.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => mInternalList.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => mInternalList.GetEnumerator();

        public virtual T FindByName(string name)
        {
            foreach (var item in mInternalList)
            {
                if (item != null && item.Name == name) return item;
            }
            return default(T);
        }

        public override string ToString() => Name + " (" + Count + ")";
    }

    public class PositionedObjectList<T> : AttachableList<T> where T : PositionedObject
    {
        /// <summary>Sorts by X, smallest first, keeping the order of equal values.</summary>
        public void SortXInsertionAscending()
        {
            for (int i = 1; i < mInternalList.Count; i++)
            {
                var item = mInternalList[i];
                int j = i - 1;
                while (j >= 0 && mInternalList[j].X > item.X)
                {
                    mInternalList[j + 1] = mInternalList[j];
                    j--;
                }
                mInternalList[j + 1] = item;
            }
        }

        /// <summary>
        /// In a list sorted ascending on X (the only axis), the index of the first item between
        /// lowBound and upperBound whose X is greater than value (upperBound if none).
        /// </summary>
        public int GetFirstAfter(float value, Axis axis, int lowBound, int upperBound)
        {
            // The axis argument is never read, so X is always compared; FlatRedBall's
            // GetFirstAfter compares along whichever axis it is given.
            int low = lowBound, high = upperBound;
            while (low < high)
            {
                int middle = (low + high) / 2;
                if (mInternalList[middle].X > value) high = middle;
                else low = middle + 1;
            }
            return low;
        }
    }
}
