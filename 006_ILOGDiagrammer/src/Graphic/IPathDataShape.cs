/*
 * Exposes a read-only PathData describing a shape's path.
 */
namespace ILOG.Diagrammer.Graphic
{
    public interface IPathDataShape
    {
        PathData PathData { get; }
    }
}
