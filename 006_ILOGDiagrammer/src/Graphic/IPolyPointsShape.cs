/*
 * Shape built from a Point2D collection, reporting whether it is closed and whether its point
 * count is fixed.
 */
namespace ILOG.Diagrammer.Graphic
{
    using ILOG.Diagrammer.Util;

    public interface IPolyPointsShape
    {
        bool HasFixedNumberOfPoints { get; }

        bool IsClosed { get; }

        Collection<Point2D> Points { get; }
    }
}
