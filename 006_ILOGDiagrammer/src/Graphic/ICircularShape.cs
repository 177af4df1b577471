/*
 * Shape defined by a center point and a float radius.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface ICircularShape
    {
        Point2D Center { get; set; }

        float Radius { get; set; }
    }
}
