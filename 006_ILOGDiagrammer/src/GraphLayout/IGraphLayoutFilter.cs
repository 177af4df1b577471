/*
 * Predicate telling whether a graphic object in a GraphicContainerAdapter model is accepted.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    public interface IGraphLayoutFilter
    {
        bool Accept(GraphicContainerAdapter model, GraphicObject obj);
    }
}
