/*
 * Graph abstraction for layouts: it tells nodes, links and subgraphs apart, reads endpoints,
 * bounds, link points and widths, and takes results through MoveNode and ReshapeLink. Nested
 * models form a tree through Parent, Root and GetGraphModel. OnAttach/OnDetach and
 * BeforeLayout/AfterLayout take the GraphLayout concerned, and ContentsChanged reports edits.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using System.Collections;

    public interface IGraphModel
    {
        void AfterLayout(GraphLayout layout);
        void BeforeLayout(GraphLayout layout);
        Rectangle2D BoundingBox(object nodeOrLink);

        event GraphModelContentsChangedEventHandler ContentsChanged;

        void Dispose();

        object GetFrom(object link);
        object GetTo(object link);
        IGraphModel GetGraphModel(object subgraph);
        System.Collections.ICollection GetLinksFrom(object node);
        System.Collections.ICollection GetLinksTo(object node);
        /// <summary>
        /// The two overloads of GetProperty and SetProperty address one node or link, or the model
        /// itself.
        /// </summary>
        object GetProperty(object nodeOrLink, string key);
        object GetProperty(string key);
        Point2D[] GetLinkPoints(object link);

        bool IsDisposed();

        bool IsInterGraphLink(object obj);
        bool IsLayoutNeeded(GraphLayout layout);
        bool IsLink(object obj);
        bool IsNode(object obj);
        bool IsSubgraph(object obj);
        float GetLinkWidth(object link);
        void MoveNode(object node, float x, float y);

        void OnAttach(GraphLayout layout);
        void OnDetach(GraphLayout layout);

        bool HasMoveableConnectionPoint(object link, bool origin);
        bool HasPinnedConnectionPoint(object link, bool origin);

        IGraphModel Parent { get; }
        IGraphModel Root { get; }

        /// <summary>
        /// The bends come as a slice of points, given by startIndex and length, between fromPoint
        /// and toPoint, and each end point has its own ReshapeLinkMode.
        /// </summary>
        void ReshapeLink(object link, ReshapeLinkStyle style, Point2D fromPoint, ReshapeLinkMode fromPointMode, Point2D[] points, int startIndex, int length, Point2D toPoint, ReshapeLinkMode toPointMode);

        void SetProperty(object nodeOrLink, string key, object val);
        void SetProperty(string key, object val);

        System.Collections.ICollection InterGraphLinks { get; }
        System.Collections.ICollection Links { get; }
        System.Collections.ICollection Nodes { get; }
        System.Collections.ICollection Subgraphs { get; }
    }
}
