/*
 * Link ends given as anchors and as points, each settable.
 */
namespace ILOG.Diagrammer
{
    public interface ILink
    {
        Anchor EndAnchor { get; set; }

        Point2D EndPoint { get; set; }

        Anchor StartAnchor { get; set; }

        Point2D StartPoint { get; set; }
    }
}
