/*
 * Layout constraint relating two collections of graphic objects; Add and Remove attach it to or
 * detach it from a GraphLayout, and it carries a float priority, subject descriptions and a
 * node-group support check.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using ILOG.Diagrammer.Util;

    public interface IGraphLayoutConstraint
    {
        void Add(GraphLayout layout);

        ILOG.Diagrammer.Util.Collection<GraphicObject> FirstSubject { get; }

        float Priority { get; set; }

        void Remove(GraphLayout layout);

        ILOG.Diagrammer.Util.Collection<GraphicObject> SecondSubject { get; }

        string[] SubjectDescriptions { get; }

        bool SupportsNodeGroups();
    }
}
