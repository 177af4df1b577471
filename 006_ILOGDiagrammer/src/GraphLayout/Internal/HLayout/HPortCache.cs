
/*
 * Caches port data for one node of a hierarchical layout: the set number of ports on each of the
 * four sides, the highest port numbers used by outgoing and incoming segments, and links to
 * auxiliary east and west port nodes. The highest numbers are kept apart for east, west and all
 * other sides, and -1 marks a value not yet computed. Each getter recomputes its direction lazily
 * from the node's segments, and InvalidateFrom or InvalidateTo resets a direction to -1 after its
 * segments change. The cache holds no node itself, so callers must pass the same node each time.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	internal sealed class HPortCache {
		//
		// private Data.
		//
		private int[]	_numPorts;
		private int	_numFromPorts;
		private int	_numEastFromPorts;
		private int	_numWestFromPorts;
		private int	_numToPorts;
		private int	_numEastToPorts;
		private int	_numWestToPorts;

		private HNode	_eastPortAuxNode;
		private HNode	_westPortAuxNode;

		private bool	_isEastWestAuxNode;

		//
		// constructor.
		//
		internal HPortCache() {
			// The array is indexed by the DgType side constants and sized by DgType.kNUMPORTS.
			_numPorts = new int[DgType.kNUMPORTS];

			// Assume default ordering of Sides: North, East, South, West
			_numPorts[DgType.kNORTH_PORT] = 0;
			_numPorts[DgType.kEAST_PORT]  = 0;
			_numPorts[DgType.kSOUTH_PORT] = 0;
			_numPorts[DgType.kWEST_PORT]  = 0;

			// -1 means not computed, unlike 0, which means computed with no port number above 0.
			_numFromPorts      = -1;
			_numEastFromPorts  = -1;
			_numWestFromPorts  = -1;
			_numToPorts        = -1;
			_numEastToPorts    = -1;
			_numWestToPorts    = -1;

			_eastPortAuxNode = null;
			_westPortAuxNode = null;

			_isEastWestAuxNode = false;
		}

		//
		// Invalidate port cache for outgoing segments.
		//
		internal void InvalidateFrom() {
			// Only the outgoing counters are reset; the incoming ones stay valid.
			_numFromPorts     = -1;
			_numEastFromPorts = -1;
			_numWestFromPorts = -1;
		}

		//
		// Invalidate port cache for incoming segments.
		//
		internal	void InvalidateTo() {
			_numToPorts     = -1;
			_numEastToPorts = -1;
			_numWestToPorts = -1;
		}

		//
		// Recalculate port cache for outgoing  segments.
		//
		internal void RecalculateFrom(HNode node) {
			// Counters restart at 0 so only the maximum over current segments remains. Any side
			// other than east or west, north and south included, goes to the shared counter.
			// Example: outgoing ports east 2, east 5 and south 3 give east 5, west 0 and 3 for the
			// shared counter.
			_numFromPorts     = 0;
			_numEastFromPorts = 0;
			_numWestFromPorts = 0;

			HSegmentIterator i = node.GetSegmentsFrom();
			while (i.HasNext()) {
				HSegment segment = i.Next();

				int portSide	  = segment.GetFromPortSide();
				int portNumber	  = segment.GetFromPortNumber();

				if (portSide == DgType.kEAST_PORT) {
					if (portNumber > _numEastFromPorts) {
						_numEastFromPorts = portNumber;
					}
				}
				else if (portSide == DgType.kWEST_PORT) {
					if (portNumber > _numWestFromPorts) {
						_numWestFromPorts = portNumber;
					}
				}
				else if (portNumber > _numFromPorts) {
					_numFromPorts = portNumber;
				}
			}
		}

		//
		// Recalculate port cache for incoming  segments.
		//
		internal	void RecalculateTo(HNode node) {
			_numToPorts     = 0;
			_numEastToPorts = 0;
			_numWestToPorts = 0;

			HSegmentIterator i = node.GetSegmentsTo();
			while (i.HasNext()) {
				HSegment segment = i.Next();

				int portSide	  = segment.GetToPortSide();
				int portNumber	  = segment.GetToPortNumber();

				if (portSide == DgType.kEAST_PORT) {
					if (portNumber > _numEastToPorts) {
						_numEastToPorts = portNumber;
					}
				}
				else if (portSide == DgType.kWEST_PORT) {
					if (portNumber > _numWestToPorts) {
						_numWestToPorts = portNumber;
					}
				}
				else if (portNumber > _numToPorts) {
					_numToPorts = portNumber;
				}
			}
		}

		//
		// Returns the number of ports on a given side of a node
		//
		internal	int GetMaxNorthSouthFromPortNumber(HNode node) {
			// One recalculation fills all three outgoing counters, so later calls for east or west
			// reuse them without another pass.
			if (_numFromPorts < 0) {
				RecalculateFrom(node);
			}
			return _numFromPorts;
		}

		internal	int GetMaxEastFromPortNumber(HNode node) {
			if (_numEastFromPorts < 0) {
				RecalculateFrom(node);
			}
			return _numEastFromPorts;
		}

		internal	int GetMaxWestFromPortNumber(HNode node) {
			if (_numWestFromPorts < 0) {
				RecalculateFrom(node);
			}
			return _numWestFromPorts;
		}

		internal int GetMaxNorthSouthToPortNumber(HNode node) {
			if (_numToPorts < 0) {
				RecalculateTo(node);
			}
			return _numToPorts;
		}

		internal int GetMaxEastToPortNumber(HNode node) {
			if (_numEastToPorts < 0) {
				RecalculateTo(node);
			}
			return _numEastToPorts;
		}

		internal int GetMaxWestToPortNumber(HNode node) {
			if (_numWestToPorts < 0) {
				RecalculateTo(node);
			}
			return _numWestToPorts;
		}

		/// <summary>
		/// A null array leaves the counts unchanged, and only the four side entries are copied.
		/// </summary>
		internal void SetNumberOfPorts(int[] numPorts) {
			if (numPorts != null) {
				_numPorts[DgType.kNORTH_PORT] = numPorts[DgType.kNORTH_PORT];
				_numPorts[DgType.kEAST_PORT]  = numPorts[DgType.kEAST_PORT];
				_numPorts[DgType.kSOUTH_PORT] = numPorts[DgType.kSOUTH_PORT];
				_numPorts[DgType.kWEST_PORT]  = numPorts[DgType.kWEST_PORT];
			}
		}

		/// <summary>
		/// The side is used directly as an index, so a value outside the array throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal	void SetNumberOfPorts(int side, int numPorts) {
			_numPorts[side] = numPorts;
		}

		internal int GetNumberOfPorts(int side) {
			return _numPorts[side];
		}

		internal HNode GetEastPortAuxNode() {
			return _eastPortAuxNode;
		}

		internal HNode GetWestPortAuxNode() {
			return _westPortAuxNode;
		}

		internal void SetEastPortAuxNode(HNode node) {
			_eastPortAuxNode = node;
		}

		internal void SetWestPortAuxNode(HNode node) {
			_westPortAuxNode = node;
		}

		internal bool IsEastWestAuxNode() {
			return _isEastWestAuxNode;
		}

		/// <summary>
		/// The flag is set one way only; no method here clears it.
		/// </summary>
		internal void MarkEastWestAuxNode() {
			_isEastWestAuxNode = true;
		}
	}
}
