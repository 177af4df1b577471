/*
 * Records a true/false flag for each node of an HGraph in an array indexed by the node's numeric
 * ID, sized to the node count when the marker is created.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	/// <summary>
	/// Mark nodes as boolean values.
	/// </summary>
	internal sealed class HBooleanNodeMarker
	{
		private bool[] _markers;

		// --------------------------------------------------------------
		internal HBooleanNodeMarker(HGraph graph) : base()
		{
			_markers = new bool[graph.GetNumberOfNodes()];
			// Renumbering the nodes keeps each GetNumID inside the bounds of the array just
			// allocated.
			graph.UpdateNodeIDs();
		}


		// --------------------------------------------------------------
		internal void Clean()
		{
			_markers = null;
		}


		// --------------------------------------------------------------
		internal void Set(HNode node, bool marked)
		{
			_markers[node.GetNumID()] = marked;
		}


		// --------------------------------------------------------------
		internal bool Get(HNode node)
		{
			return _markers[node.GetNumID()];
		}
	}
}
