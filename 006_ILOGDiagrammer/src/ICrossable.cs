/*
 * Link crossing data: settable crossing points, read-only segments and an enabled flag.
 */
namespace ILOG.Diagrammer
{
    public interface ICrossable
    {
        CrossingPoint[] CrossingPoints { get; set; }

        Point2D[] CrossingSegments { get; }

        bool CrossingsEnabled { get; }
    }
}
