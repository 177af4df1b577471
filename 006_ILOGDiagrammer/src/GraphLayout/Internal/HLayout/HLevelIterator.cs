/*
 * Bidirectional iterator over HLevel items, started from a given level by Init.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal interface HLevelIterator
    {
        bool HasNext();
        bool HasPrev();
        void Init(HLevel level);
        HLevel Next();
        HLevel Prev();
    }
}
