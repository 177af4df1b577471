/*
 * Shape defined by a settable start point and end point.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface ILineShape
    {
        Point2D EndPoint { get; set; }

        Point2D StartPoint { get; set; }
    }
}
