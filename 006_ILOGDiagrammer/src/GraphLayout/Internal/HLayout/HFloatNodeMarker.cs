/*
 * Stores one float per node of an HGraph in an array sized from the graph's node count and indexed
 * by each node's GetNumID, with the IDs refreshed in the constructor; Set, Get and Add work on one
 * node's slot and SetAll fills every slot.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal sealed class HFloatNodeMarker
    {


        private float[] _markers;

        internal HFloatNodeMarker(HGraph graph)
        {
            _markers = new float[graph.GetNumberOfNodes()];
            graph.UpdateNodeIDs();
        }


        internal void Clean()
        {
            // After this, every other call fails on the missing array until a new marker is built.
            _markers = null;
        }


        internal void Set(HNode node, float markerNumber)
        {
            _markers[node.GetNumID()] = markerNumber;
        }


        internal float Get(HNode node)
        {
            return (_markers[node.GetNumID()]);
        }


        internal void Add(HNode node, float incNumber)
        {
            _markers[node.GetNumID()] += incNumber;
        }


        internal void SetAll(float markerNumber)
        {
            for (int i = 0; i < _markers.Length; i++)
            {
                _markers[i] = markerNumber;
            }
        }
    }
}
