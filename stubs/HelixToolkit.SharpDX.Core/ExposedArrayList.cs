// Stand-in for ExposedArrayList<T> of the outside HelixToolkit 3D library: a growable list whose backing array
// callers may fill directly after reserving room with IncreaseCapacity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace HelixToolkit.SharpDX.Core
{
    public class ExposedArrayList<T> : IList<T>
    {
        private T[] items = new T[0];

        public int Count { get; private set; }

        public bool IsReadOnly => false;

        public T this[int index]
        {
            get => index < Count ? items[index] : throw new ArgumentOutOfRangeException(nameof(index));
            set => items[index < Count ? index : throw new ArgumentOutOfRangeException(nameof(index))] = value;
        }

        /// <summary>Adds room for <paramref name="count"/> more items, which then count as part of the list.</summary>
        public void IncreaseCapacity(int count)
        {
            EnsureCapacity(Count + count);
            Count += count;
        }

        /// <summary>The backing array; its first <see cref="Count"/> items are the list.</summary>
        public T[] GetInternalArray() => items;

        public void Add(T item)
        {
            EnsureCapacity(Count + 1);
            items[Count++] = item;
        }

        public void Clear()
        {
            Array.Clear(items, 0, Count);
            Count = 0;
        }

        public bool Contains(T item) => IndexOf(item) >= 0;

        public void CopyTo(T[] array, int arrayIndex) => Array.Copy(items, 0, array, arrayIndex, Count);

        public int IndexOf(T item) => Array.IndexOf(items, item, 0, Count);

        public void Insert(int index, T item)
        {
            if (index > Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            EnsureCapacity(Count + 1);
            Array.Copy(items, index, items, index + 1, Count - index);
            items[index] = item;
            Count++;
        }

        public bool Remove(T item)
        {
            int index = IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            if (index >= Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            Count--;
            Array.Copy(items, index + 1, items, index, Count - index);
            items[Count] = default;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return items[i];
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private void EnsureCapacity(int capacity)
        {
            if (capacity > items.Length)
                Array.Resize(ref items, Math.Max(capacity, items.Length * 2));
        }
    }
}
