using System;
using System.Collections;
using System.Collections.Generic;

namespace ILOG.Diagrammer.Util
{
    /// <summary>
    /// A list whose changes all go through a few overridable methods, working on ranges:
    /// <see cref="InsertItems"/>, <see cref="RemoveItems"/>, <see cref="SetItem"/>,
    /// <see cref="MoveItem"/>, <see cref="SortItems"/> and <see cref="ClearItems"/>.
    /// </summary>
    [Serializable]
    public class Collection<T> : IList<T>, IList
    {
        private readonly List<T> _items;

        public Collection()
        {
            _items = new List<T>();
        }

        /// <summary>A read view of the items for callers that hold a System.Collections.ObjectModel.Collection.</summary>
        public static implicit operator System.Collections.ObjectModel.Collection<T>(Collection<T> collection)
        {
            return collection == null ? null : new System.Collections.ObjectModel.Collection<T>(new List<T>(collection._items));
        }

        /// <summary>The underlying list; changing it directly raises no notification.</summary>
        protected IList<T> Items
        {
            get { return _items; }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
            set
            {
                if (index < 0 || index >= _items.Count) throw new ArgumentOutOfRangeException("index");
                SetItem(index, value);
            }
        }

        public void Add(T item)
        {
            InsertItems(_items.Count, new T[] { item });
        }

        public void AddRange(T[] items)
        {
            InsertRange(_items.Count, items);
        }

        public void AddRange(IEnumerable<T> items)
        {
            AddRange(new List<T>(items).ToArray());
        }

        public void Insert(int index, T item)
        {
            if (index < 0 || index > _items.Count) throw new ArgumentOutOfRangeException("index");
            InsertItems(index, new T[] { item });
        }

        public void InsertRange(int index, T[] items)
        {
            if (items == null) throw new ArgumentNullException("items");
            if (index < 0 || index > _items.Count) throw new ArgumentOutOfRangeException("index");
            if (items.Length != 0)
                InsertItems(index, items);
        }

        public bool Remove(T item)
        {
            int index = _items.IndexOf(item);
            if (index < 0) return false;
            RemoveItems(index, 1);
            return true;
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= _items.Count) throw new ArgumentOutOfRangeException("index");
            RemoveItems(index, 1);
        }

        public void RemoveRange(int index, int count)
        {
            if (index < 0 || count < 0 || index + count > _items.Count) throw new ArgumentOutOfRangeException("index");
            if (count != 0)
                RemoveItems(index, count);
        }

        public void Clear()
        {
            ClearItems();
        }

        /// <summary>Moves <paramref name="item"/> to <paramref name="newIndex"/>.</summary>
        public void Move(T item, int newIndex)
        {
            int oldIndex = _items.IndexOf(item);
            if (oldIndex < 0) throw new ArgumentException("item is not in the collection");
            if (newIndex < 0 || newIndex >= _items.Count) throw new ArgumentOutOfRangeException("newIndex");
            if (oldIndex != newIndex)
                MoveItem(oldIndex, newIndex);
        }

        public void Sort(IComparer<T> comparer)
        {
            SortItems(0, _items.Count, comparer);
        }

        public void Sort(Comparison<T> comparison)
        {
            Sort(Comparer<T>.Create(comparison));
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(T[] array, int index)
        {
            _items.CopyTo(array, index);
        }

        public T[] ToArray()
        {
            return _items.ToArray();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        protected virtual void ClearItems()
        {
            _items.Clear();
        }

        protected virtual void InsertItems(int index, IEnumerable<T> items)
        {
            _items.InsertRange(index, items);
        }

        protected virtual void RemoveItems(int index, int count)
        {
            _items.RemoveRange(index, count);
        }

        protected virtual void SetItem(int index, T item)
        {
            _items[index] = item;
        }

        protected virtual void MoveItem(int oldIndex, int newIndex)
        {
            T item = _items[oldIndex];
            _items.RemoveAt(oldIndex);
            _items.Insert(newIndex, item);
        }

        protected virtual void SortItems(int index, int count, IComparer<T> comparer)
        {
            _items.Sort(index, count, comparer);
        }

        #region Interfaces

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        bool IList.IsReadOnly
        {
            get { return false; }
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            return Count - 1;
        }

        bool IList.Contains(object value)
        {
            return value is T && Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            return value is T ? IndexOf((T)value) : -1;
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            if (value is T) Remove((T)value);
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return ((ICollection)_items).SyncRoot; }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)_items).CopyTo(array, index);
        }

        #endregion
    }

    /// <summary>A set of objects (reference or value equality), with the non-generic collection surface.</summary>
    [Serializable]
    public class HashSet : ICollection, ICloneable
    {
        private readonly Hashtable _table = new Hashtable();

        public int Count
        {
            get { return _table.Count; }
        }

        public bool Add(object item)
        {
            if (_table.ContainsKey(item)) return false;
            _table[item] = item;
            return true;
        }

        public bool Remove(object item)
        {
            if (!_table.ContainsKey(item)) return false;
            _table.Remove(item);
            return true;
        }

        public bool Contains(object item)
        {
            return item != null && _table.ContainsKey(item);
        }

        public void Clear()
        {
            _table.Clear();
        }

        public void CopyTo(Array array, int index)
        {
            _table.Keys.CopyTo(array, index);
        }

        public object Clone()
        {
            HashSet copy = new HashSet();
            foreach (object o in _table.Keys) copy.Add(o);
            return copy;
        }

        public IEnumerator GetEnumerator()
        {
            return _table.Keys.GetEnumerator();
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object ICollection.SyncRoot
        {
            get { return _table.SyncRoot; }
        }
    }
}
