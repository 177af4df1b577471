/*
 * Caches each node's centre in two float arrays indexed by the layout data's integer node ID and
 * writes positions back to the graph model. Initialize reads centres from bounding boxes;
 * IdentifyFixedAndMoveableNodes fills _vectNodesIds with fixed IDs first and moveable IDs after;
 * PlaceNodesAtPosition then moves only the moveable range, optionally shifted by the offset from
 * the barycentre of all cached centres to a given point. RecordMove tracks the largest single-axis
 * step between resets.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
	internal sealed class PositionData
	{
		private GraphLayout _layout;
		private IGraphModel _graphModel;
		private GraphLayoutData _layoutData;
		private TopologicalData _topologicalData;
		private float _nx;
		private float _ny;
		private InternalRect _nbbox;
		private float[] _vectNodesPositionX;
		private float[] _vectNodesPositionY;
		/// <summary>
		/// Largest deltaX or deltaY passed to RecordMove since ResetMaxMovementCounter.
		/// </summary>
		private float _maxDelta;
		private bool _atLeastOneNodeMoved;
		/// <summary>
		/// Node IDs in two back-to-back ranges, fixed ones from index 0 and moveable ones after
		/// them; every ID lands in exactly one range.
		/// </summary>
		private int[] _vectNodesIds;
		private int _firstIndexOfMoveableNodes;
		private int _firstIndexOfFixedNodes;
		private int _numberOfMoveableNodes;
		private int _numberOfFixedNodes;
		private bool[] _vectFixedNodesFlags;
		internal PositionData(GraphLayout layout, GraphLayoutData layoutData)
		{
			_layout = layout;
			_layoutData = layoutData;
			Initialize();
		}
		internal void Initialize()
		{
			_graphModel = _layout.GetGraphModel();
			_topologicalData = _layoutData.GetTopologicalData();
			_atLeastOneNodeMoved = false;
			int numberOfNodes = _topologicalData.GetNumberOfNodes();
			// The arrays are reallocated only when the node count changes; _vectNodesIds must hold
			// every ID, so its length tracks the count.
			if (_vectNodesIds == null || numberOfNodes != _vectNodesIds.Length)
			{
				_vectNodesPositionX = new float[numberOfNodes];
				_vectNodesPositionY = new float[numberOfNodes];
				_vectNodesIds = new int[numberOfNodes];
			}
			ComputeVectNodesPosition();
		}
		public bool IsAtLeastOneNodeMoved()
		{
			return _atLeastOneNodeMoved;
		}
		public float GetXofNode(int nodeId)
		{
			return _vectNodesPositionX[nodeId];
		}
		public float GetYofNode(int nodeId)
		{
			return _vectNodesPositionY[nodeId];
		}
		public void SetNodePosition(int nodeId, float x, float y)
		{
			_vectNodesPositionX[nodeId] = x;
			_vectNodesPositionY[nodeId] = y;
		}
		public float GetDistX(int nodeId1, int nodeId2)
		{
			return _vectNodesPositionX[nodeId1] - _vectNodesPositionX[nodeId2];
		}
		public float GetDistY(int nodeId1, int nodeId2)
		{
			return _vectNodesPositionY[nodeId1] - _vectNodesPositionY[nodeId2];
		}
		private void ComputeVectNodesPosition()
		{
			object[] allNodes = _topologicalData.GetNodes();
			if (allNodes == null)
			{
				return;
			}
			object node;
			int nodeId;
			for (int i = 0; i < allNodes.Length; i++)
			{
				node = allNodes[i];
				// Centres are stored by integer ID, not by position in allNodes.
				nodeId = _layoutData.GetIntIdentifier(node);
				ComputeNodePosition(node);
				_vectNodesPositionX[nodeId] = _nx;
				_vectNodesPositionY[nodeId] = _ny;
			}
		}
		/// <summary>
		/// A box at (10, 20) of size 40 by 10 gives the centre (30, 25).
		/// </summary>
		private void ComputeNodePosition(object node)
		{
			_nbbox = GraphModelUtil.BoundingBox(_graphModel, node);
			_nx = _nbbox.X + _nbbox.Width * 0.5f;
			_ny = _nbbox.Y + _nbbox.Height * 0.5f;
		}
		public void ResetMaxMovementCounter()
		{
			_maxDelta = 0f;
		}
		public float GetMaxMovement()
		{
			return _maxDelta;
		}
		public void RecordMove(float deltaX, float deltaY)
		{
			if (deltaX > _maxDelta)
			{
				_maxDelta = deltaX;
			}
			if (deltaY > _maxDelta)
			{
				_maxDelta = deltaY;
			}
		}
		public int GetNumberOfMoveableNodes()
		{
			return _numberOfMoveableNodes;
		}
		public int GetNumberOfFixedNodes()
		{
			return _numberOfFixedNodes;
		}
		public int GetFirstIndexOfMoveableNodes()
		{
			return _firstIndexOfMoveableNodes;
		}
		public int GetFirstIndexOfFixedNodes()
		{
			return _firstIndexOfFixedNodes;
		}
		public int GetNodeId(int k)
		{
			return _vectNodesIds[k];
		}
		/// <summary>
		/// Returns false, with zero fixed and moveable counts, when the layout or topological data
		/// is missing or there are no nodes. Fixed nodes are split off only when the layout
		/// preserves fixed nodes or hasAlwaysFixedNodes is set; otherwise all nodes are moveable.
		/// Example: four nodes with node 1 fixed give IDs [1, 0, 2, 3], one fixed and three
		/// moveable from index 1.
		/// </summary>
		public bool IdentifyFixedAndMoveableNodes(bool hasAlwaysFixedNodes, bool storeFixedNodesFlags)
		{
			_numberOfMoveableNodes = 0;
			_firstIndexOfFixedNodes = 0;
			_numberOfFixedNodes = 0;
			if (_layout == null)
			{
				return false;
			}
			if (_topologicalData == null)
			{
				return false;
			}
			int numberOfNodes = _topologicalData.GetNumberOfNodes();
			if (numberOfNodes < 1)
			{
				return false;
			}
			bool allowFixedNodes = _layout.PreserveFixedNodes;
			bool storeFlags = false;
			int i;
			if (allowFixedNodes || hasAlwaysFixedNodes)
			{
				if (storeFixedNodesFlags)
				{
					storeFlags = true;
					// The flag array is filled only when storeFixedNodesFlags is set;
					// HasBeenIdentifiedAsFixed reads it when both ranges are non-empty.
					if (_vectFixedNodesFlags == null || numberOfNodes != _vectFixedNodesFlags.Length)
					{
						_vectFixedNodesFlags = new bool[numberOfNodes];
					}
				}
				for (i = 0; i < numberOfNodes; i++)
				{
					if (_layoutData.IsFixed(i))
					{
						_vectNodesIds[_numberOfFixedNodes++] = i;
						if (storeFlags)
						{
							_vectFixedNodesFlags[i] = true;
						}
					}
				}
			}
			_firstIndexOfMoveableNodes = _firstIndexOfFixedNodes + _numberOfFixedNodes;
			for (i = 0; i < numberOfNodes; i++)
			{
				if (!(allowFixedNodes || hasAlwaysFixedNodes) || !_layoutData.IsFixed(i))
				{
					_vectNodesIds[_firstIndexOfMoveableNodes + _numberOfMoveableNodes++] = i;
					if (storeFlags)
					{
						_vectFixedNodesFlags[i] = false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// With no moveable nodes every node counts as fixed and with no fixed nodes none does,
		/// before the flags are consulted.
		/// </summary>
		public bool HasBeenIdentifiedAsFixed(int nodeId)
		{
			if (_numberOfMoveableNodes == 0)
			{
				return true;
			}
			if (_numberOfFixedNodes == 0)
			{
				return false;
			}
			return _vectFixedNodesFlags[nodeId];
		}
		/// <summary>
		/// Averages the cached centres of all nodes, fixed ones included; zero nodes throws.
		/// </summary>
		public InternalPoint GetNodesBarycenter()
		{
			int numberOfNodes = _topologicalData.GetNumberOfNodes();
			if (numberOfNodes < 1)
			{
				throw new Exception("bad number of nodes: " + numberOfNodes);
			}
			float gX = 0f;
			float gY = 0f;
			for (int i = 0; i < numberOfNodes; i++)
			{
				gX += _vectNodesPositionX[i];
				gY += _vectNodesPositionY[i];
			}
			return new InternalPoint(gX / numberOfNodes, gY / numberOfNodes);
		}
		public bool PlaceNodesAtPositionInAnimation(bool redraw)
		{
			return PlaceNodesAtPositionInAnimation(redraw, null);
		}
		public bool PlaceNodesAtPositionInAnimation(bool redraw, InternalPoint centerPoint)
		{
			bool status = false;
			TranslateUtil.Noop();
			try
			{
				status = PlaceNodesAtPosition(redraw, centerPoint);
			}
			finally
			{
				TranslateUtil.Noop();
			}
			return status;
		}
		public bool PlaceNodesAtPosition(bool redraw)
		{
			return PlaceNodesAtPosition(redraw, null);
		}
		public bool PlaceNodesAtPosition(bool redraw, InternalPoint centerPoint)
		{
			float translateDeltaX = 0f;
			float translateDeltaY = 0f;
			// The barycentre is computed only for a non-null centre point; with barycentre (50,
			// 50) and centre (100, 80) every moveable node shifts by (50, 30).
			InternalPoint g = ((centerPoint)!= null)?GetNodesBarycenter():null;
			if (g != null)
			{
				translateDeltaX = centerPoint.X - g.X;
				translateDeltaY = centerPoint.Y - g.Y;
			}
			bool status = true;
			for (int matrixNodesIndex = _firstIndexOfMoveableNodes, nodeId; matrixNodesIndex < _firstIndexOfMoveableNodes + _numberOfMoveableNodes; matrixNodesIndex++)
			{
				nodeId = _vectNodesIds[matrixNodesIndex];
				if (!MoveNode(nodeId, GetXofNode(nodeId) + translateDeltaX, GetYofNode(nodeId) + translateDeltaY, redraw))
				{
					status = false;
				}
			}
			return status;
		}
		/// <summary>
		/// x and y are the centre; the top-left corner is found with the node's current box size,
		/// the model is moved and the cache updated, and the result is always true.
		/// </summary>
		public bool MoveNode(int nodeId, float x, float y, bool redraw)
		{
			object node = _topologicalData.GetNode(nodeId);
			InternalRect nodeBox = GraphModelUtil.BoundingBox(_graphModel, node);
			_graphModel.MoveNode(node, x - nodeBox.Width * 0.5f, y - nodeBox.Height * 0.5f);
			_atLeastOneNodeMoved = true;
			SetNodePosition(nodeId, x, y);
			return true;
		}
	}
}
