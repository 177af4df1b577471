/*
 * Rectangular shape with start and sweep angles for an arc.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface IArcShape : IRectangularShape
    {
        float StartAngle { get; set; }

        float SweepAngle { get; set; }
    }
}
