/*
 * Internal predicate deciding whether a graphic object counts as visible.
 */
namespace ILOG.Diagrammer
{
    using ILOG.Diagrammer.Graphic;

    internal delegate bool IsObjectVisible(GraphicObject obj);
}
