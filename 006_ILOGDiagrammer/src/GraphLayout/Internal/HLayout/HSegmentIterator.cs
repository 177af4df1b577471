/*
 * Forward-only iterator yielding HSegment items through HasNext and Next.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal interface HSegmentIterator
    {
        bool HasNext();
        HSegment Next();
    }
}
