namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {

/// <summary>IndexSet keeps a list of the node indices from a list of nodes. It allows
/// to search for a specific node in that list, to insert a new node into the
/// list, remove a node from the list and iterate through all the elements of
/// the list.
/// 
/// @see HLSTNode
/// </summary>
internal sealed class IndexSet {
	/// <summary>
	/// Doubly linked list kept in arrays indexed by element; -1 means there is no neighbour.
	/// </summary>
	private int[] _preds;
	private int[] _succs;
	/// <summary>
	/// Head of the list, or -1 when the set is empty.
	/// </summary>
	private int _startIndex;

	/// <summary>
	/// The set is unusable until InitFull or InitEmpty is called, because both arrays start filled
	/// with 0 rather than -1.
	/// </summary>
	internal IndexSet(int size) {
		_startIndex = -1;
		_preds = new int[size];
		_succs = new int[size];
	}

	internal void InitFull() {
		_startIndex = 0;
		for (int i = 0; i < _preds.Length; i++) {
			_preds[i] = i - 1;
			_succs[i] = i + 1;
		}
		// The last index ends the chain; this throws if the set was created with size 0.
		_succs[_succs.Length - 1] = -1;
	}

	internal void InitEmpty() {
		_startIndex = -1;
		for (int i = 0; i < _preds.Length; i++) {
			_preds[i] = -1;
			_succs[i] = -1;
		}
	}

	/// <summary>
	/// After Clean, every other method throws, because the arrays are gone.
	/// </summary>
	internal void Clean() {
		_preds = null;
		_succs = null;
	}

	/// <summary>insert() -- inserts a node in the index set
	/// 
	/// Inserts a new index node into the IndexSet.
	///  
	/// @param index. 
	/// </summary>
	internal void Insert(int index) {
		if (index < 0 || index >= _succs.Length) {
			return;
		}
		if (Contains(index)) {
			return;
		}

		// New indices go at the front, so Elements yields them newest first.
		_succs[index] = _startIndex;
		if (_startIndex != -1)
			_preds[_startIndex] = index;
		_startIndex = index;
	}

	/// <summary>discard() -- discard a node from the index set
	/// 
	/// Removes the node out from the IndexSet.
	///  
	/// @param index. 
	/// </summary>
	internal void Discard(int index) {
		if (index < 0 || index >= _succs.Length) {
			return;
		}

		// Moves the head forward before unlinking, so the list stays reachable.
		if (index == _startIndex) {
			_startIndex = _succs[index];
		}

		if (_preds[index] != -1) {
			_succs[_preds[index]] = _succs[index];
		}

		if (_succs[index] != -1) {
			_preds[_succs[index]] = _preds[index];
		}

		// Resetting both links is what marks the index as absent for Contains. Discarding an index
		// that is not in the set changes nothing.
		_preds[index] = -1;
		_succs[index] = -1;
	}

	/// <summary>contains() -- checks if index is in index set
	/// 
	/// Checks if an index is in the IndexSet. Returns true if so, false if not.
	///  
	/// @param index. 
	/// </summary>
	internal bool Contains(int index) {
		if (index < 0 || index >= _succs.Length) {
			return false;
		}

		// An element with no neighbours is a member only if it is the head, which is the case for
		// a one-element set.
		if (index != _startIndex && _preds[index] == -1 && _succs[index] == -1)
			return false;

		return true;
	}

	/// <summary>elements() -- enumeration of elements in index set
	/// 
	/// Enumeration of elements in the index set.
	///  
	/// @return Java 2 IntEnumeration. 
	/// </summary>
	internal IntEnumeration Elements() {
		return new AnonClass_1(this);
	}

	/// <summary>
	/// Reads the successor links live, so changing the set while enumerating changes what follows.
	/// </summary>
	private class AnonClass_1 : IntEnumeration {
		private IndexSet __outerThis;
		internal int index;

		internal AnonClass_1(IndexSet input__outerThis) {
			__outerThis = input__outerThis;
			index = __outerThis._startIndex;
		}

		public bool HasMoreElements() {
			return index >= 0;
		}

		public int NextElement() {
			int retVal = index;
			// Calling this after HasMoreElements returns false indexes with -1 and throws.
			index = __outerThis._succs[retVal];
			return retVal;
		}
	}
}
}
