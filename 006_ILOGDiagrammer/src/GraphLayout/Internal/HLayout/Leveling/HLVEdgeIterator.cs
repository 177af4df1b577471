/*
 * Bidirectional leveling iterator yielding HLVEdge items; Init takes the HTBaseEdge to start from.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.Leveling
{
    using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

    internal interface HLVEdgeIterator
    {
        bool HasNext();
        bool HasPrev();
        void Init(HTBaseEdge edge);
        HLVEdge Next();
        HLVEdge Prev();
    }
}
