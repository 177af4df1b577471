/*
 * Internal predicate reporting whether a node object is fixed.
 */
namespace ILOG.Diagrammer.GraphLayout.Internal
{
    internal interface FixedNodeInterface
    {
        bool IsFixed(object node);
    }
}
