/*
 * Set of a graph's segments kept as an index set over numeric segment IDs. The constructor
 * refreshes the IDs and stores the segments in iteration order, so the iterator can turn each
 * stored index back into a segment. Segments added to the graph afterwards are not covered.
 */
using System;

namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout {

  internal sealed class HSegmentSetMarker {

    private IndexSet _indexSet;
    private HSegment[] _segments;

    internal HSegmentSetMarker(HGraph graph, bool full) {
      _indexSet = new IndexSet(graph.GetNumberOfSegments());
      // The array filled below is indexed by ID, so the IDs must be refreshed before it is filled.
      graph.UpdateSegmentIDs();
      if (full) {
        _indexSet.InitFull();
      } else {
        _indexSet.InitEmpty();
      }
      _segments = new HSegment[graph.GetNumberOfSegments()];
      int i = 0;
      HSegmentIterator iter = graph.GetSegments();
      while (iter.HasNext()) {
        _segments[i++] = iter.Next();
      }
    }

    /// <summary>
    /// After Clean, Insert, Discard and GetElements cannot be used, because the index set is gone.
    /// </summary>
    internal void Clean() {
      if (_indexSet != null)
        _indexSet.Clean();
      _indexSet = null;
      _segments = null;
    }

    internal void Insert(HSegment segment) {
      _indexSet.Insert(segment.GetNumID());
    }
	
    internal void Discard(HSegment segment) {
      _indexSet.Discard(segment.GetNumID());
    }
	
    internal HSegmentIterator GetElements() {
      return new ElementIterator(this);
    }

    #region Nested Types

    private class ElementIterator: HSegmentIterator {
      private HSegmentSetMarker __outerThis;

      internal IntEnumeration e;

      internal ElementIterator(HSegmentSetMarker input__outerThis) {
        __outerThis = input__outerThis;
        e = __outerThis._indexSet.Elements();
      }

      public bool HasNext() {
        return e.HasMoreElements();
      }

      public HSegment Next() {
        // Relies on a segment's numeric ID being its position in the array filled by the
        // constructor.
        return __outerThis._segments[e.NextElement()];
      }

      public void Remove() {
        throw new Exception("HSegmentIterator.remove() in HSegmentSetMarker");
      }
    }

    #endregion Nested Types
  }

}
