/*
 * Forward-only iterator over HLink items through HasNext and Next.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.HLayout
{
    internal interface HLinkIterator
    {
        bool HasNext();
        HLink Next();
    }
}
