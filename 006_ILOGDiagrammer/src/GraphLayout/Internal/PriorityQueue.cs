namespace ILOG.Diagrammer.GraphLayout.Internal {

/// <summary>PriorityQueue describes a binary heap implementation of a minimum priority
/// heap that is used by various parts of the L&amp;F layout calculations.
/// 
/// 	The PriorityQueue uses a binary heap implementation to maintain a
/// priority queue.  This is a minimum priority queue, and removing elements
/// will return elements with minimum values first.  The ordering of the
/// elements is given by the values returned from GetValue().
/// </summary>
internal abstract class PriorityQueue {
	/// <summary> GetValue
	/// returns a value used for the decision should element swapped with another one in the queue
	/// </summary>
	public abstract float GetValue(object obj);
	/// <summary>
	/// Array-backed binary heap: the children of slot k are at 2k+1 and 2k+2, and its parent is at
	/// (k-1)/2.
	/// </summary>
	private object[] _queue; // Storage used by the priority queue.
	int	    _numElements; // Numbers of elements in queue.

	public void Init(int size) {
		// A size of 0 or less still allocates one slot, because Resize doubles the length and
		// doubling 0 would never grow the array.
		_queue = new object[size > 0 ? size : 1];
		_numElements = 0;
	}

	/// <summary>makeEmpty() -- Clear the contents of the queue.
	/// </summary>
    internal virtual void Clear() {
		if (_queue == null)
			return;
		for (int i = 0; i < _numElements; i++) {
			// Releases references so cleared elements can be collected; the array keeps its
			// length.
			_queue[i] = null; // zeroes out.
		}
		_numElements = 0;
	}
	
	/// <summary>resize() -- Expand the queue.
	/// 
	/// Resizes the queue -- private function no need for
	/// checks and precondition/postconditions.
	/// </summary>
	private void Resize() {
		// Doubling keeps repeated Add calls cheap on average; for example 4 slots grow to 8, then
		// 16.
		object[] newq = new object[2 * _queue.Length];
		for (int i = 0; i < _numElements; i++) {
			newq[i] = _queue[i];
		}
		_queue = newq;
	}

	/// <summary>size() -- Return the number of element in the queue.
	/// 
	/// @returns the number of elements in the queue.
	/// </summary>
	public int Size() {
		return _numElements;
	}

	/// <summary>isEmpty() -- test is queue is empty.
	/// 
	/// @returns true if queue empty, false otherwise.
	/// </summary>
	public bool IsEmpty() {
		return (_numElements == 0);
	}
	
	/// <summary>findMin() -- peek at the first (minimum) element.
	/// 
	/// @returns the first element in the queue if any, null otherwise.
	/// </summary>
	public object GetMin() {
		// Throws if Init was never called. When the queue has been emptied, slot 0 holds null, so
		// null is returned.
		return _queue[0];
	}

	/// <summary>deleteMin() -- return and remove element from queue.
	/// 
	/// @return the min element in the queue.
	/// </summary>
	public object PopMin() {
		object retval = GetMin();
		// Removing after reading is required, because RemoveMin overwrites slot 0 with the last
		// element.
		RemoveMin();
		return retval;
	}

	/// <summary>insert() -- adds a new element into the queue.
	/// 
	/// @param inserted element added
	/// </summary>
	public void Add(object obj) {
		// Grows only when every slot is full, so the new element always has room.
		if (_numElements == _queue.Length)
			Resize();
		_queue[_numElements++] = obj;
		if (_numElements > 1)
			ValidateInvariantsUpwards(_numElements-1);
	}
	
	/// <summary>deleteMin() -- peek at the first (minimum) element.
	/// 
	/// Delete the first element in the queue (if necessary).
	/// </summary>
	public void RemoveMin() {
		// Removing from an empty queue does nothing.
		if (IsEmpty())
			return;
		// Moves the last element to the root and then sifts it down to restore the heap order.
		_queue[0] = _queue[_numElements-1]; // copy last entry
		// initialize the popped off element
		_queue[--_numElements] = null;
		// With one element or none left, the order already holds.
		if (_numElements > 1)
			ValidateInvariantsDownwards(0);
	}


	// method to validate the constraints of the queue.  Once a
	// violation is found, we resolve it and check that
	// that subtree's invariants are valid.

	/// <summary>validateInvariantsUpwards() -- validate invariants
	/// 
	/// validate the invariants of an element placed in queue possibly
	/// in error.
	/// 
	/// @param invalid index.
	/// </summary>
	private void ValidateInvariantsUpwards(int k) {
		// The value is read once, so GetValue must return the same result for an element while
		// that element is in the queue.
		float kValue = GetValue(_queue[k]);
		while (k > 0) {
			// Parent index; for example the element at slot 5 has its parent at slot 2.
			int parent = (k-1) >> 1;
			float pValue = GetValue(_queue[parent]);

			// compare k with its parent, if invariant hold return
			if (pValue <= kValue)
				return;
				
			// Exchange elements
            object tmp = _queue[parent];
			_queue[parent] = _queue[k];
			_queue[k] = tmp;

			// move to the parent
			k = parent;
		}
	}


	/// <summary>validateInvariantsDownwards() -- validate invariants
	/// 
	/// validate the invariants of an element placed in queue possibly
	/// in error.
	/// 
	/// @param index.
	/// </summary>
	private void ValidateInvariantsDownwards(int k) {
		int left = (k<<1) + 1;
		float kValue = GetValue(_queue[k]);
		while(left < _numElements) {
			float lValue = GetValue(_queue[left]);
			if (left+1 < _numElements) {
				float rValue = GetValue(_queue[left+1]);
				// Picks the smaller child so that after the swap the parent is no larger than
				// either child.
				if (lValue > rValue) {
					// use right child instead.
					left++;
					lValue = rValue;
				}
			}
			// now left child has the smaller of left and right.
			if (kValue <= lValue) { // invariant holds
				return;
			}

            object tmp = _queue[left];
            _queue[left] = _queue[k];
            _queue[k] = tmp;

			k = left; // set index to next node
			left = (k<<1) + 1;
		}
	}

} 
}  
