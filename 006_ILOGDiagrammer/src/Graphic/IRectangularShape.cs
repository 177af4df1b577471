/*
 * Shape whose geometry is a settable Rectangle2D.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface IRectangularShape
    {
        Rectangle2D Rectangle { get; set; }
    }
}
