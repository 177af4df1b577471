/*
 * Bidirectional iterator yielding HMAEdge items, started by Init with an HTBaseEdge.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.MakeAcyclic
{
    using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

    internal interface HMAEdgeIterator
    {
        bool HasNext();
        bool HasPrev();
        void Init(HTBaseEdge edge);
        HMAEdge Next();
        HMAEdge Prev();
    }
}
