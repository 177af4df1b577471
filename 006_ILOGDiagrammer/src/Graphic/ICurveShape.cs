/*
 * Poly-point shape with a float tension for its curve.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface ICurveShape : IPolyPointsShape
    {
        float Tension { get; set; }
    }
}
