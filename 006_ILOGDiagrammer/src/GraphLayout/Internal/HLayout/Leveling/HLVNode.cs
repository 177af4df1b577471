using System;
using System.Windows.Forms;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;
using ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling {
	/// <summary>
	/// Holds a level number in the ordering number, bounded by [min, max]; raising min or lowering
	/// max pushes the bound along edges and to the linked group node.
	/// </summary>
	internal sealed class HLVNode:HMANode {

		/*
		 * Constants
		 */

		// level number, if not specified explicitly
		internal const int UNSPECIFIED = -1;
		// constant specifying the minimal level number
		internal const int MIN = 0;
		// constant specifying the maximal level number
		internal const int MAX = Int32.MaxValue;

		/*
		 * instance variables
		 */

		private int _minLevelNumber;
		private int _maxLevelNumber;

		/// <summary>
		/// Links the start and end nodes of a group: positive distance marks a start node, negative
		/// an end node, and a null link marks neither.
		/// </summary>
		private HLVNode _otherGroupNode;
		private int _distToOtherGroupNode;

		// flags for efficient and safe propagation
		private short _flags;
		/*
		 * constructors
		 */

		internal HLVNode() {
			SetOrderingNumber(HLVNode.UNSPECIFIED);
			_minLevelNumber = HLVNode.MIN;
			_maxLevelNumber = HLVNode.MAX;
			_otherGroupNode = null;
			_distToOtherGroupNode = 0;
			_flags = 0;
		}
		
		/*
		 * methods
		 */

		// methods for represntation of constraints

		internal bool IsPropagationGroupStartNode() { 
			// Needs both a positive distance and a link; a zero distance makes the node neither
			// start nor end.
			return((_distToOtherGroupNode > 0) && (_otherGroupNode != null));
		}

		internal bool IsPropagationGroupEndNode() {
			return((_distToOtherGroupNode < 0) && (_otherGroupNode != null));
		}

		public void ConnectToOtherGroupNode( HLVNode node, int dist) {
			_otherGroupNode = node;
			_distToOtherGroupNode = dist;
		}

		// methods for querying node properties

		public int GetLevelNumber() { return( GetOrderingNumber()); }
		public int GetMinLevelNumber() { return( _minLevelNumber); }
		public int GetMaxLevelNumber() { return( _maxLevelNumber); }

		// returns 'val', if it is between '_minLevelNumber' and '_maxLevelNumber';
		// if 'val' is smaller than '_minLevelNumber', '_minLevelNumber' is returned,
		// otherwise '_maxLevelNumber'
		// does NOT assign 'val' to the level  number
		public int LimitLevelNumber( int val) {
			if( val < _minLevelNumber)
				return( _minLevelNumber);
			if( val > _maxLevelNumber)
				return( _maxLevelNumber);
			return( val);
		}

		// methods for assigning and propagating node properties

		public void SetLevelNumber( int val) {
			SetOrderingNumber( val);
			// A group start node skips the plain forward push here because
			// PropagateAfterSettingMinLevel below already pushes forward for it.
			if( !IsPropagationGroupStartNode())
				PropagateForward( val);
			PropagateAfterSettingMinLevel( val);
			PropagateAfterSettingMaxLevel( val);
		}

		public void SetMinLevelNumber( int val) {
			// Bounds only change while the level is still UNSPECIFIED, and only when they tighten
			// without crossing the max; this stops repeated propagation and ends recursion on
			// cycles.
			if( (GetLevelNumber() == HLVNode.UNSPECIFIED) &&
				(val <= _maxLevelNumber) &&
				(val > _minLevelNumber)) {
				_minLevelNumber = val;
				PropagateAfterSettingMinLevel( val);
			}
		}

		public void SetMaxLevelNumber( int val) {
			// Same guard as SetMinLevelNumber: only an unset level and a strictly lower max that
			// stays at or above the min.
			if( (GetLevelNumber() == HLVNode.UNSPECIFIED) &&
				(val >= _minLevelNumber) &&
				(val < _maxLevelNumber)) {
				_maxLevelNumber = val;
				PropagateAfterSettingMaxLevel( val);
			}
		}

		// methods for initializing edge iteration

		internal HLVEdgeIterator GetOutEdges() {
			return( new HLVOutEdgeIterator( this)); 
		}

		internal HLVEdgeIterator GetInEdges() {
			return( new HLVInEdgeIterator( this)); 
		}

		internal HLVEdgeIterator GetInAndOutEdges() {
			return( new HLVAdjEdgeIterator( this)); 
		}

		// methods for handling propagation flags

		private bool NeedsForwardPropagationToEndNodes() {
			return( (_flags & 0x0001) != 0); 
		}

		private void UseForwardPropagationToEndNodes() {
			_flags |= 0x0001;
		}

		private bool NeedsBackwardPropagationToStartNodes() {
			return( (_flags & 0x0002) != 0); 
		}

		private void UseBackwardPropagationToStartNodes() {
			_flags |= 0x0002; 
		} 

		/// <summary>
		/// Marks neighbours across group edges so later bound changes reach group nodes; call after
		/// all groups are connected, since the flags are only ever set, never cleared.
		/// </summary>
		internal void UpdatePropagationFlags() {

			if( IsPropagationGroupStartNode()) {
				HLVEdgeIterator itr = GetOutEdges();
				while( itr.HasNext()) {
					itr.Next().GetHLVTarget().UseBackwardPropagationToStartNodes();
				}
			}

			if( IsPropagationGroupEndNode()) {
				HLVEdgeIterator itr = GetInEdges();
				while( itr.HasNext()) {
					itr.Next().GetHLVSource().UseForwardPropagationToEndNodes();
				}
			}
		}

		// methods for propagating result of constraints

		internal void PropagateAfterSettingMinLevel( int val) {
			if( IsPropagationGroupStartNode())
				PropagateForward( val);
			else
			if( NeedsForwardPropagationToEndNodes())
				PropagateForwardToEndNodes( val);
			if( IsPropagationGroupEndNode()) {
				HLVNode n =  _otherGroupNode;
				// The end node's distance is negative, so the start node gets a min of val minus
				// the distance, e.g. val 7, distance -3 gives 4.
				val += _distToOtherGroupNode;
				n.SetMinLevelNumber( val);
			}
		}

		internal void PropagateAfterSettingMaxLevel( int val) {
			if( IsPropagationGroupEndNode())
				PropagateBackward( val);
			else
				if( NeedsBackwardPropagationToStartNodes())
				PropagateBackwardToStartNodes( val);

			if( IsPropagationGroupStartNode()) {
				HLVNode n =  _otherGroupNode;
				// The start node's distance is positive, so the end node gets a max of val plus
				// the distance, e.g. val 4, distance 3 gives 7.
				val += _distToOtherGroupNode;
				n.SetMaxLevelNumber( val);
			}
		}

		//  assign the level number to all target nodes,
		//  each edge has to specify the length in GetMinSpan()
		internal void PropagateForward( int val) {
			HLVEdgeIterator itr = GetOutEdges();
			while( itr.HasNext()) {
				HLVEdge e = itr.Next();
				int dist = e.GetMinSpan();
				HLVNode n = e.GetHLVTarget();
				// Target min becomes val plus the edge span, e.g. level 2 with span 1 gives 3; the
				// MAX constant (Int32.MaxValue) plus a span would wrap negative.
				n.SetMinLevelNumber( val+dist);
			}
		}

		internal void PropagateBackward( int val) {
			HLVEdgeIterator itr = GetInEdges();
			while( itr.HasNext()) {
				HLVEdge e = itr.Next();
				int dist = e.GetMinSpan();
				HLVNode n = e.GetHLVSource();
				// Source max becomes val minus the span; the setter rejects it if it falls below
				// the source's min.
				n.SetMaxLevelNumber( val-dist);
			}
		}

		//  assign the level number to all target nodes,
		//  which are end nodes of constraints
		internal void PropagateForwardToEndNodes( int val) {
			HLVEdgeIterator itr = GetOutEdges();
			while( itr.HasNext()) {
				HLVEdge e = itr.Next();
				int dist = e.GetMinSpan();
				HLVNode n = e.GetHLVTarget();
				// Only group end nodes are reached here, so propagation beyond the group goes
				// through their linked start node.
				if( n.IsPropagationGroupEndNode())
					n.SetMinLevelNumber( val+dist);
			}
		}

		internal void PropagateBackwardToStartNodes( int val) {
			HLVEdgeIterator itr = GetInEdges();
			while( itr.HasNext()) {
				HLVEdge e = itr.Next();
				int dist = e.GetMinSpan();
				HLVNode n = e.GetHLVSource();
				if( n.IsPropagationGroupStartNode())
					n.SetMaxLevelNumber( val-dist);
			}
		}

	} // of class HLVNode
}
