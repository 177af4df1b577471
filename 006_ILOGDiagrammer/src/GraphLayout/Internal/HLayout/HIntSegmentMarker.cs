/*
 * Stores one integer marker per HGraph segment, indexed by segment numeric ID.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	internal sealed class HIntSegmentMarker
	{
		private int[] _markers;
		internal HIntSegmentMarker(HGraph graph)
		{
			// The array is sized from the segment count, then the IDs used as indexes are updated.
			_markers = new int[graph.GetNumberOfSegments()];
			graph.UpdateSegmentIDs();
		}
		internal void Clean()
		{
			_markers = null;
		}
		internal void Set(HSegment segment, int markerNumber)
		{
			_markers[segment.GetNumID()] = markerNumber;
		}
		internal int Get(HSegment segment)
		{
			return _markers[segment.GetNumID()];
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
