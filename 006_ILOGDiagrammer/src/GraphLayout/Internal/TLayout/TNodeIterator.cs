/*
 * Forward-only iterator over TNode items through HasNext and Next.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal.TLayout
{
    internal interface TNodeIterator
    {
        bool HasNext();
        TNode Next();
    }
}
