/*
 * Keeps one integer mark per node of an HGraph in a plain array indexed by each node's numeric ID,
 * so marks can be set, read, incremented or reset in constant time per node.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal sealed class HIntNodeMarker
    {
        private int[] _markers;

        internal HIntNodeMarker(HGraph graph)
        {
            // The array length is the node count at construction, and every access indexes it by
            // GetNumID, so the IDs renumbered next must fall within this length.
            _markers = new int[graph.GetNumberOfNodes()];
            //number nodes
            graph.UpdateNodeIDs();
        }

        internal void Clean()
        {
            // After Clean, every other method fails on the missing array.
            _markers = null;
        }

        internal void Set(HNode node, int markerNumber)
        {
            _markers[node.GetNumID()] = markerNumber;
        }

        internal int Get(HNode node)
        {
            return _markers[node.GetNumID()];
        }

        internal void Add(HNode node, int incNumber)
        {
            _markers[node.GetNumID()] += incNumber;
        }

        internal void SetAll(int markerNumber)
        {
            for (int i = 0; i < _markers.Length; i++)
            {
                _markers[i] = markerNumber;
            }
        }
    }
}
