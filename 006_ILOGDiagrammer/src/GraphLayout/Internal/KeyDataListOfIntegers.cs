namespace  ILOG.Diagrammer.GraphLayout.Internal
{
	/// <summary>
	/// This class implements a key data structure with
	/// an integer key, ListOfIntegers data.
	/// It can be implemented in two ways, either as a Hashtable
	/// or as an Array of ListOfIntegers.
	/// The second method is faster, but not memory efficient.
	/// </summary>
	sealed internal class KeyDataListOfIntegers
	{
		/// <summary>
		/// This class implements an object divided out of an integer.
		/// </summary>
		private sealed class KeyDataObject
		{
			private int _intValue;
			
			internal KeyDataObject(int intValue)
			{
				_intValue = intValue;
			}
			
			public override int GetHashCode()
			{
				// The key value itself is the hash, so equal keys land in the same bucket.
				return _intValue;
			}
			
			public override bool Equals(object obj)
			{
				// Equals casts without checking the type, so only KeyDataObject keys may be stored
				// in the table.
				return _intValue == ((KeyDataObject)obj).Get ();
			}
			
			internal void Set(int intValue)
			{
				_intValue = intValue;
			}
			
			internal int Get()
			{
				return _intValue;
			}
		}

		private System.Collections.Hashtable _hash;
		private ListOfIntegers[] _vectHash;
		// stores the isMemorySavings as a private member,
		// since it is necessary to create exactly the same hashtable
		// in all methods.
		private bool isMemorySavings;
		/// <summary>
		/// One reused probe key for lookups avoids an allocation on every Get; the class is
		/// therefore not safe to share across threads.
		/// </summary>
		private KeyDataObject _objKey = (new KeyDataObject(-1));

		/// <summary>
		/// Constructor for KeyDataListOfIntegers.
		/// </summary>
		/// <param name="size">the maximum element key </param>
		/// <param name="isMemorySavings">if to use hashtable</param>
		internal KeyDataListOfIntegers ( int size, bool isMemorySavings)
		{
			this.isMemorySavings = isMemorySavings;
			if (isMemorySavings)
				_hash = new System.Collections.Hashtable(ComputeInitialSizeOfHashtable(size,isMemorySavings));
			else
				_vectHash = new ListOfIntegers[size];
		}
		
		private int ComputeInitialSizeOfHashtable(int size,bool isMemorySavings)
		{
			if (size<100)
				return 50;
			return 200;
		}

		/// <summary>
		/// Puts an integer key/value integer pair into the table.
		/// </summary>
		/// <param name="intKey">key that identifies data</param>
		/// <param name="val">data to store</param>
		public void Put( int intKey  , ListOfIntegers val )
		{
			if (isMemorySavings)
				_hash[new KeyDataObject(intKey)] = val;
			else
				_vectHash[intKey] = val;
		}

		/// <summary>
		/// Gets a ListOfIntegers for a given index.
		/// </summary>
		/// <param name="intKey">key that identifies data in Hashtable</param>
		/// <returns>retrieved data </returns>
		public ListOfIntegers Get ( int intKey )
		{
			if (isMemorySavings)
			{
				_objKey.Set(intKey);
				return (ListOfIntegers) _hash [_objKey];
			}
			else
				return _vectHash[intKey];
		}

		/// <summary>
		/// Stores the intersection parameter
		/// </summary>
		/// <param name="cycleId1">cycleId1</param>
		/// <param name="cycleId2">cycleId2</param>
		/// <param name="begin">begin</param>
		/// <param name="end">end</param>
		/// <param name="numberOfNodes">numberOfNodes</param>
		public void SetBeginEndInters( int cycleId1, int cycleId2, int begin, int end, int numberOfNodes )
		{
			// Both id orders map to the same entry, and the order picks the slot: (2,5) writes the
			// small-to-big pair and (5,2) the big-to-small one.
			int key = TopologicalData.ComputeUniqueIndex(cycleId1,cycleId2,numberOfNodes);
			// The entry must already have been put; this method does not create it.
			ListOfIntegers intList = Get(key);
			if ( cycleId1 < cycleId2 )
			{
				intList.SetBeginIntersSmallBig(begin);
				intList.SetEndIntersSmallBig(end);
			}
			else
			{
				intList.SetBeginIntersBigSmall(begin);
				intList.SetEndIntersBigSmall(end);
			}
		}
		
		/// <summary>
		/// Get the begin intersection.
		/// </summary>
		/// <param name="cycleId1">cycleId1</param>
		/// <param name="cycleId2">cycleId2</param>
		/// <param name="numberOfNodes">number of Nodes</param>
		public int GetBeginInters ( int cycleId1, int cycleId2, int numberOfNodes )
		{
			int key = TopologicalData.ComputeUniqueIndex(cycleId1,cycleId2,numberOfNodes);
			ListOfIntegers intList = Get(key);
			if ( cycleId1 < cycleId2 )
				return intList.GetBeginIntersSmallBig();
			else
				return intList.GetBeginIntersBigSmall();
		}
		
		/// <summary>
		/// Gets the end intersection.
		/// </summary>
		/// <param name="cycleId1">cycleId1</param>
		/// <param name="cycleId2">cycleId2</param>
		/// <param name="numberOfNodes">number of Nodes</param>
		public int GetEndInters ( int cycleId1, int cycleId2, int numberOfNodes )
		{
			int key = TopologicalData.ComputeUniqueIndex(cycleId1,cycleId2,numberOfNodes);
			ListOfIntegers intList = Get(key);
			if ( cycleId1 < cycleId2 )
				return intList.GetEndIntersSmallBig();
			else
				return intList.GetEndIntersBigSmall();
		}
	} // KeyDataListOfIntegers
} // namespace
