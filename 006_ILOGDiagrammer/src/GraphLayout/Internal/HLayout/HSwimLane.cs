using ILOG.Diagrammer;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {
	/// <summary>
	/// Per-lane layout state: linked to the next lane, with bounds, border nodes per level, and
	/// placement ranges.
	/// </summary>
	internal sealed class HSwimLane {
		/*
		 * instance variables
		 */
		
		// the next swimlane
		private HSwimLane _next;

		// constraint belonging to this swim lane
		private HierarchicalSwimLaneConstraint _constraint;

		// ordering number used for horizontal leveling
		private int _orderingNumber;

		// marker, for temporarily applications
		private int _marker;

		// border nodes for that swimlane
		private HNode[] _bordernodes;

		// sorted array of partition nodes 
		private HNode[] _nodes;

		// one node of this swimlane, is a representative of that swimlane
		// connected by a single edge to other swimlanes
		private ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.HMANode _orderingNode;

		// average position of nodes in a partition before the crossing reduction
		// for transposing of swimlanes
		private float _avgPositionPrevLevel;

		// average position of nodes in a partition after the crossing reduction
		// for transposing of swimlanes
		private float _avgPositionActLevel;

		// free for swimlane placing
		private bool _freeToLeft;
		private bool _freeToRight;

		// min and max fixed position
		private float _minFixed;
		private float _maxFixed;

		// min and max position calculated by the fixed positions and fixed influencing positions
		private float _minInfluencedFromFixed;
		private float _maxInfluencedFromFixed;

		// min and max position of real nodes directly calculated from the transpose result
		private float _minNodePosition;
		private float _maxNodePosition;

		// shift value during placing
		private float _shiftValue;

		private float[] _coord;

		private float[] _size;

		/*
		 * constructors
		 */

		internal HSwimLane( HSwimLane next, HierarchicalSwimLaneConstraint constraint) {
			_next = next;
			_constraint = constraint;
			_orderingNode = null;
			_orderingNumber = 0;
			_marker = 0;
			_nodes = null;
			// -1 marks that no average position has been computed yet.
			_avgPositionPrevLevel = -1;
			_avgPositionActLevel = -1;
			_coord = new float[ 2];
			_size = new float[ 2];
		}
		
		/*
		 * methods
		 */

		internal HSwimLane GetNext() { return( _next); }

		// methods for getting and setting the marker or changing the marker relatively

		internal void SetMarker(int marker) {
			_marker = marker;
		}

		internal void AddMarker(int add) {
			_marker += add;
		}

		internal int GetMarker() {
			return _marker;
		}

		// instead of accessing _constraint directly

		internal int GetSpecPositionIndex() {
			// Unlike the other constraint accessors this has no null check, so it needs a lane
			// with a constraint.
			return _constraint.SpecPositionIndex;
		}
	  
		internal void SetCalcPositionIndex(int pos) {
			if(_constraint != null) {
				_constraint.SetCalcPositionIndex(pos);
			}
		}

		internal float GetMinMargin() {
			if(_constraint != null) {
				return( _constraint.MinMargin);
			}
			// Default margin when the lane has no constraint.
			return 5.0f;
		}

		
		internal float GetRelativeSize() {
			if(_constraint != null) {
				return( _constraint.RelativeSize);
			}
			return 0.0f;
		}

		// methods for representing position and size of nodes belonging to that swimlane
		
		internal void SetCoord( int index, float coord) {
			_coord[index] = coord;
		}

		internal float GetCoord( int index) {
			return( _coord[index]);
		}

		internal void SetSize( int index, float size) {
			_size[index] = size;
		}

		internal float GetSize( int index) {
			return( _size[index]);
		}

		internal void ShiftBy(float dx, float dy) {
			_coord[0] += dx;
			_coord[1] += dy;
		}

		internal void Mirror(int coordinateIndex) {
			// Reflects the interval about zero, e.g. coord 10, size 5 becomes -15, so it now
			// covers [-15, -10].
			_coord[coordinateIndex] = -_coord[coordinateIndex] - _size[coordinateIndex];
		}

		
		internal void AddBounds(int index, float coord)
		{
			// A negative size means the bounds are still empty; the first coordinate starts them
			// with zero size.
			if( _size[index] < 0) {
				_coord[index] = coord;
				_size[index] = 0;
			} else if( _coord[index] > coord) {
				// Grows downward while keeping the far edge fixed, e.g. coord 10, size 5 and new
				// coord 4 give coord 4, size 11.
				_size[index] += _coord[index] - coord;
				_coord[index] = coord;
			} else if( _coord[index] + _size[index] < coord) {
				_size[index] = coord - _coord[index];
			}
		}

		internal void SetBoundingBox() {
			if(_constraint != null) {
				InternalRect newBoundingBox = new InternalRect(
					_coord[0],
					_coord[1],
					_size[0],
					_size[1]);
				_constraint.SetCalcBoundingBox(newBoundingBox);
			}
		}

		// methods for handling ordering node/ordering number

		internal void SetOrderingNode(ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.HMANode orderingNode) {
			_orderingNode = orderingNode;
		}

		internal ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic.HMANode GetOrderingNode() {
			return _orderingNode;
		}

		internal void SetOrderingNumber(int number) {
			_orderingNumber = number;
		}

		internal int GetOrderingNumber() {
			return _orderingNumber;
		}

		// methods for handling average position

		internal void SetAvgPositionActLevel(float pos) {
			_avgPositionActLevel = pos;
		}

		internal void AddAvgPositionActLevel(float pos) {
			_avgPositionActLevel += pos;
		}

		internal float GetAvgPositionActLevel() {
			return _avgPositionActLevel;
		}
		internal float GetAvgPositionPrevLevel() {
			return _avgPositionPrevLevel;
		}

		internal void MoveToNextLevelDuringCrossingReduction() {
			_avgPositionPrevLevel = _avgPositionActLevel; 
		}

		// methods for handling border nodes

		internal void AllocateBorderNodes(HGraph graph, float width) {
			// For each level we need an invisible node which fills that
			// level. The space between the swimlanes is because of that
			// nodes. They are used for representing the swimlane itself on
			// each level, but cannot be represented by normal nodes, because
			// they are not allowed to cross any level.
			int flow = graph.GetLevelFlow();
			int numLevels = graph.GetNumberOfLevels();
			_bordernodes = new HNode[numLevels];
			for(int i = 0; i < numLevels; i++) {
				// One border node per level, indexed by level number, so GetBorderNode expects 0
				// <= level < numLevels.
				_bordernodes[i] = graph.NewHNode();
				_bordernodes[i].SetLevelNumber(i);
				_bordernodes[i].SetFixedForIncremental(flow);
				_bordernodes[i].SetSize(flow, width);
				_bordernodes[i].SetSize(1-flow, 0.0f);
				HLevel level = _bordernodes[i].GetLevel();
				// Centres the zero-size node in the level's extent across the flow direction.
				_bordernodes[i].SetCoord(1-flow,
					level.GetCoord(1-flow) + 0.5f *
					level.GetSize(1-flow));
			}
		}

		internal void RemoveBorderNodes(HGraph graph) {
			for(int i = 0; i < _bordernodes.Length; i++) {
				// Clears the level before removal so the node is detached from its level.
				_bordernodes[i].SetLevelNumber(-1);
				graph.RemoveNode(_bordernodes[i]);
			}
		}

		internal void SetBorderCoord(int dir, float coord) {
			int max = _bordernodes.Length;
			for(int i = 0; i < max; i++) {
				 _bordernodes[i].SetCoord(dir, coord);
			}
		}

		internal HNode GetBorderNode(int levelNumber) {
			return _bordernodes[levelNumber];
		}

		// methods for free to left/right state

		internal void SetFreeToRight(bool flag) {
			_freeToRight = flag;
		}

		internal bool IsFreeToRight() {
			return _freeToRight;
		}

		internal void SetFreeToLeft(bool flag) {
			_freeToLeft = flag;
		}

		internal bool IsFreeToLeft() {
			return _freeToLeft;
		}
		
		// methods for minimal and maximal fixed position

		internal void SetMinFixed(float pos) {
			_minFixed = pos;
		}

		internal void UpdateMinFixed(float pos) {
			if(pos < _minFixed) {
				_minFixed = pos;
			}
		}

		internal float GetMinFixed() {
			return _minFixed;
		}

		internal void SetMaxFixed(float pos) {
			_maxFixed = pos;
		}

		internal void UpdateMaxFixed(float pos) {
			if(pos > _maxFixed) {
				_maxFixed = pos;
			}
		}

		internal float GetMaxFixed() {
			return _maxFixed;
		}

		// methods for minimal and maximal position influenced from fixed

		internal void SetMinInfluencedFromFixed(float pos) {
			_minInfluencedFromFixed = pos;
		}

		internal void UpdateMinInfluencedFromFixed(float pos) {
			if(pos < _minInfluencedFromFixed) {
				_minInfluencedFromFixed = pos;
			}
		}

		internal float GetMinInfluencedFromFixed() {
			return _minInfluencedFromFixed;
		}

		internal void SetMaxInfluencedFromFixed(float pos) {
			_maxInfluencedFromFixed = pos;
		}

		internal void UpdateMaxInfluencedFromFixed(float pos) {
			if(pos > _maxInfluencedFromFixed) {
				_maxInfluencedFromFixed = pos;
			}
		}

		internal float GetMaxInfluencedFromFixed() {
			return _maxInfluencedFromFixed;
		}
		
		// methods for minimal and maximal node position directly printed from transpose

		internal void SetMinNodePosition(float pos) {
			_minNodePosition = pos;
		}
	 
		internal float GetMinNodePosition() {
			return _minNodePosition;
		}

		internal void SetMaxNodePosition(float pos) {
			_maxNodePosition = pos;
		}

		internal float GetMaxNodePosition() {
			return _maxNodePosition;
		}
		
		// methods for setting and getting the shift value during placement

		internal void SetShiftValue(float val) {
			_shiftValue = val;
		}
		internal void AddShiftValue(float val) {
			_shiftValue += val;
		}
		internal float GetShiftValue() {
			return _shiftValue;
		}

		// methods needed by HSwimLaneSifting

		// for storing the so called "equivalence classes", a pointer to
		// an array of nodes. we use the same array during the sifting
		// runs. its size is computed here, before the sifting takes place.
		internal void SetNodesCapacity(int capacity) {
			// Resets the marker, which AddNode uses as the write index; more additions than the
			// capacity overflow the array.
			_nodes = new HNode[capacity];
			_marker = 0;
		}
		
		// append a new node to the equivalence class at the location where
		// the marker points at.
		internal void AddNode(HNode node) {
			// Writes at the marker and then advances it; the marker shares storage with SetMarker
			// and AddMarker.
			_nodes[_marker++] = node;
		}

	} // HSwimLane
}
