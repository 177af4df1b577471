/*
 * Adjusts the proposedPenalty of a candidate link end point on a node side.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface ILongLinkTerminationPointFilter
    {
        int GetPenalty(IGraphModel graphModel, object link, bool origin, object node, Point2D point, NodeSide side, int proposedPenalty);
    }
}
