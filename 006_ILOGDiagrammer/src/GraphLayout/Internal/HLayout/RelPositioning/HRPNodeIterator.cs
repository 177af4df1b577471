/*
 * Bidirectional iterator for relative positioning, yielding HRPNode items; Init places it at an
 * HTBaseNode.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout.RelPositioning
{
    using ILOG.Diagrammer.GraphLayout.Internal.HLayout.GraphBase;

    internal interface HRPNodeIterator
    {
        bool HasNext();
        bool HasPrev();
        void Init(HTBaseNode node);
        HRPNode Next();
        HRPNode Prev();
    }
}
