/*
 * Keeps one integer counter per level of an HGraph, indexed by the level numeric IDs that the
 * constructor updates before any lookup.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
	internal sealed class HIntLevelMarker
	{
		private int[] _markers;
		internal HIntLevelMarker(HGraph graph)
		{
			_markers = new int[graph.GetNumberOfLevels()];
			graph.UpdateLevelIDs();
		}
		internal void Clean()
		{
			_markers = null;
		}
		internal int Get(HLevel level)
		{
			return _markers[level.GetNumID()];
		}
		internal void Add(HLevel level, int incNumber)
		{
			_markers[level.GetNumID()] += incNumber;
		}
	}
}
