/*
 * Supplies a layout bounds rectangle computed for a given Transform.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using ILOG.Diagrammer;

    public interface IGraphLayoutBoundsProvider
    {
        Rectangle2D GetGraphLayoutBounds(Transform t);
    }
}
