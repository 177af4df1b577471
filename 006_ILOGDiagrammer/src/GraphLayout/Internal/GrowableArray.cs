using System;

namespace ILOG.Diagrammer.GraphLayout.Internal {
    /// <summary>
    /// A growable array of objects.
    /// </summary>
    internal sealed class GrowableArray {
        // must have an initial size
        private object[] _elementData;
        /// <summary>
        /// Values of 0 or less mean the capacity doubles on growth.
        /// </summary>
        private int _capacityIncrement;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="size">The initial size of the array.</param>
        /// <param name="capacityIncrement">The capacity increment. If 0, the size doubles when the capacity is too low.</param>
        internal GrowableArray(int size, int capacityIncrement) {
            // A size of 0 can never double, since 0 * 2 is 0. EnsureCapacity then falls back to
            // minCapacity.
            _elementData = new object[size];
            _capacityIncrement = capacityIncrement;
        }

        /// <summary>
        /// Ensures that the array has at least the capacity minCapacity.
        /// </summary>
        /// <param name="minCapacity">The minimal capacity.</param>
        public void EnsureCapacity(int minCapacity) {
            int oldCapacity = _elementData.Length;
            if (minCapacity > oldCapacity) {
                object[] oldData = _elementData;
                // Example: capacity 10 grows to 20 with increment 0, or to 15 with increment 5.
                // Either way a larger minCapacity, such as 32, wins.
                int newCapacity = _capacityIncrement > 0 ? oldCapacity + _capacityIncrement : oldCapacity * 2;
                if (newCapacity < minCapacity) {
                    newCapacity = minCapacity;
                }
                _elementData = new object[newCapacity];
                // Existing elements keep their indices, and new slots are null.
                Array.Copy(oldData, 0, _elementData, 0, oldData.Length);
            }
        }

        /// <summary>
        /// Sets an element at a certain index.
        /// </summary>
        /// <param name="obj">The object to set.</param>
        /// <param name="index">The index of the element to set.</param>
        /// <exception cref="ArgumentException">The index is outside the allowed range.</exception> 
        public void SetElement(Object obj, int index) {
            // Only the upper bound is checked. A negative index reaches the array access and
            // throws IndexOutOfRangeException there.
            if (index > _elementData.Length - 1) {
                throw new ArgumentException("index " + index + " cannot be larger than current capacity - 1 (" + (_elementData.Length - 1) + ")");
            }
            _elementData[index] = obj;
        }

        /// <summary>
        /// Gets an element at a certain index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The object at that index.</returns>
        /// <exception cref="ArgumentException">The index is outside the allowed range.</exception> 
        public object GetElement(int index) {
            if (index > _elementData.Length - 1) {
                throw new ArgumentException("index " + index + " cannot be larger than current capacity - 1 (" + (_elementData.Length - 1) + ")");
            }
            return _elementData[index];
        }

        /// <summary>
        /// The current length of the array.
        /// </summary>
        public int Length() {
            // This is the capacity, not a count of stored elements.
            return _elementData.Length;
        }
    } // GrowableArray class
}
