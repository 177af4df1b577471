/*
 * Exposes the children of a GraphicContainer to the graph layout framework as nodes, links,
 * inter-graph links and subgraphs, and writes layout results back to the shapes and links.
 * Membership looks through transparent nested containers, so their children count as direct
 * members, and it honours an optional filter or the ignore rules of the running layout. Geometry
 * is read and written in one of several coordinate modes, through transforms built from the
 * container chain and a reference view or transform. Around a top-level layout the adapter opens a
 * designer transaction and records numbered snapshots of node and link geometry in the container's
 * properties, which SetGraphState can later apply again. Container events are turned into model
 * change notifications, and EndUpdate is deferred until the next painting.
 */
namespace ILOG.Diagrammer.GraphLayout
{
    using ILOG.Diagrammer;
    using ILOG.Diagrammer.Graphic;
    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.GraphLayout;
    using ILOG.Diagrammer.Properties;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Several adapters may wrap the same container; each registers itself in a list kept in the
    /// container's properties, and Dispose must be called to detach its event handlers and leave
    /// that list.
    /// </summary>
    public class GraphicContainerAdapter : AbstractGraphModel, IEnumerable
    {
        private GraphicContainer grapher;
        private CoordinatesMode coordinatesMode;
        /// <summary>
        /// Used as the reference transform only when no reference view is set on this adapter or
        /// found on the container or any ancestor.
        /// </summary>
        private Transform _referenceTransform = Transform.Identity;
        private IGraphLayoutFilter _filter;
        /// <summary>
        /// Holds the enclosing layouts while a nested layout runs, so AfterLayout can make the
        /// outer one current again; it is null whenever no layout is stacked.
        /// </summary>
        private Stack<GraphLayout> _currentLayouts;
        /// <summary>
        /// The layout between BeforeLayout and AfterLayout; IsIgnored asks the topmost parent of
        /// this layout which objects to skip.
        /// </summary>
        private GraphLayout _currentLayout;
        private IDiagramView _referenceView;
        private IComparer _nodeComparer;
        /// <summary>
        /// The static object fields act as private keys into Properties dictionaries; being
        /// distinct instances, they cannot clash with string keys such as those used by
        /// SetProperty.
        /// </summary>
        private static readonly object _adaptersProperty = new object();
        /// <summary>
        /// The three save fields hold the coordinate mode, reference view and reference transform
        /// between SaveAndEnableViewCoordinates and RestoreAndDisableViewCoordinates.
        /// </summary>
        private CoordinatesMode saveCoordMode;
        private IDiagramView saveReferenceView;
        private Transform saveReferenceTransform;
        private static readonly object _beingRemovedProperty = new object();
        private GraphLayout originaringLayout;
        private static readonly object referenceViewProperty = new object();
        private EventHandler referenceViewChangedHandler;
        /// <summary>
        /// Opened in BeforeLayout for a top-level layout and committed in AfterLayout only when the
        /// same layout finishes.
        /// </summary>
        private DesignerTransaction transaction;
        private GraphLayout layoutThatStartedTransaction;
        /// <summary>
        /// Set whenever a change notification is fired and cleared once GrapherPainting has called
        /// EndUpdate or painting has finished.
        /// </summary>
        private bool _fireEndUpdate;
        private static readonly object _graphStateProperty = new object();
        private static readonly object _maxStateProperty = new object();

        public GraphicContainerAdapter(GraphicContainer container)
        {
            this.grapher = container;
            // The list is created lazily on first use, and the Contains check keeps the same
            // adapter from being added twice.
            List<GraphicContainerAdapter> list = container.Properties[_adaptersProperty] as List<GraphicContainerAdapter>;
            if (list == null)
            {
                list = new List<GraphicContainerAdapter>();
                container.Properties[_adaptersProperty] = list;
            }
            if (!list.Contains(this))
            {
                list.Add(this);
            }
            // These handlers keep the adapter alive as long as the container is; Dispose removes
            // each of them.
            container.ChildrenHierarchyChanged += new ChildrenHierarchyChangeEventHandler(this.ChildrenHierarchyChanged);
            container.ChildChanged += new GraphicChangeEventHandler(this.ChildChanged);
            container.IsUpdatingChanged += new EventHandler(this.IsUpdatingChanged);
            container.Painting += new EventHandler(this.GrapherPainting);
            container.Painted += new EventHandler(this.GrapherPainted);
        }

        public override void Dispose()
        {
            this.grapher.ChildrenHierarchyChanged -= new ChildrenHierarchyChangeEventHandler(this.ChildrenHierarchyChanged);
            this.grapher.ChildChanged -= new GraphicChangeEventHandler(this.ChildChanged);
            this.grapher.IsUpdatingChanged -= new EventHandler(this.IsUpdatingChanged);
            this.grapher.Painting -= new EventHandler(this.GrapherPainting);
            this.grapher.Painted -= new EventHandler(this.GrapherPainted);
            // Going through the property rather than the field fires ReferenceViewChanged and a
            // geometry change when a view was set.
            this.ReferenceView = null;
            List<GraphicContainerAdapter> list = this.grapher.Properties[_adaptersProperty] as List<GraphicContainerAdapter>;
            if (list != null)
            {
                list.Remove(this);
                // The list is dropped once empty, so GetAdapters returns null for a container that
                // no adapter wraps any more.
                if (list.Count == 0)
                {
                    this.grapher.Properties.Remove(_adaptersProperty);
                }
            }
            this._currentLayouts = null;
            this._currentLayout = null;
            base.Dispose();
        }

        internal static ICollection<GraphicContainerAdapter> GetAdapters(GraphicContainer grapher)
        {
            // Returns null when no adapter has been created for the container or all have been
            // disposed.
            return (grapher.Properties[_adaptersProperty] as ICollection<GraphicContainerAdapter>);
        }

        public GraphicContainer GraphicContainer
        {
            get
            {
                return this.grapher;
            }
        }

        public IGraphLayoutFilter Filter
        {
            get
            {
                return this._filter;
            }
            set
            {
                // A StructureChanged notification is fired even when the same filter is assigned
                // again, since membership of every object may depend on it.
                this._filter = value;
                if (this.grapher != null)
                {
                    this.FireEvent(null, GraphModelContentsChangedEventAction.StructureChanged, this.IsUpdating());
                }
            }
        }

        internal bool IsIgnored(object obj)
        {
            // A filter, when set, decides alone for every GraphicObject; the layout's ignore rules
            // are then not consulted for those objects.
            if (this._filter != null)
            {
                GraphicObject graphicObject = obj as GraphicObject;
                if (graphicObject != null)
                {
                    return !this._filter.Accept(this, graphicObject);
                }
            }
            if (this._currentLayout != null)
            {
                GraphLayout currentLayout = this._currentLayout;
                // Climbs to the outermost layout, so a nested sublayout sees the ignore settings
                // of the layout that started the whole run.
                for (GraphLayout parentLayout = currentLayout.GetParentLayout(); parentLayout != null; parentLayout = parentLayout.GetParentLayout())
                {
                    currentLayout = parentLayout;
                }
                return currentLayout.GetIgnored(obj);
            }
            return false;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new FilteredChildrenEnumerator(this);
        }

        public IComparer NodeComparer
        {
            get
            {
                return this._nodeComparer;
            }
            set
            {
                // Only a different comparer instance triggers a StructureChanged notification;
                // assigning the same one does nothing.
                if (!object.ReferenceEquals(value, this._nodeComparer))
                {
                    this._nodeComparer = value;
                    this.FireEvent(null, GraphModelContentsChangedEventAction.StructureChanged, this.IsUpdating());
                }
            }
        }

        public override ICollection Nodes
        {
            get
            {
                // Walks all members, including children of transparent containers, through
                // FilteredChildrenEnumerator; a fresh list is built on each access, so callers may
                // keep or change it.
                ArrayList list = new ArrayList();
                foreach (object item in this)
                {
                    if (this.IsNode(item))
                    {
                        list.Add(item);
                    }
                }
                if (this._nodeComparer != null)
                {
                    // With no comparer the nodes keep the logical child order produced by the
                    // enumerator.
                    list.Sort(this._nodeComparer);
                }
                return list;
            }
        }

        public override ICollection Links
        {
            get
            {
                // Links are never sorted, unlike nodes.
                ArrayList list = new ArrayList();
                foreach (object item in this)
                {
                    if (this.IsLink(item))
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        public override ICollection InterGraphLinks
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (object item in this)
                {
                    if (this.IsInterGraphLink(item))
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        private void CheckNode(object obj)
        {
            if (!this.IsNode(obj))
            {
                // Callers such as GetLinksTo and GetFrom rely on this to reject objects outside
                // the model before casting them.
                throw new ArgumentException(obj + " is not a node contained in graph " + this.grapher);
            }
        }

        private void CheckLink(object obj)
        {
            if (!this.IsLinkOrInterGraphLink(obj))
            {
                throw new ArgumentException(obj + " is not a link contained in graph " + this.grapher);
            }
        }

        /// <summary>
        /// An object belongs to a graph when its nearest non-transparent logical ancestor is that
        /// graph. For a graph G holding a transparent container T that holds node N, N belongs to G
        /// while T itself does not.
        /// </summary>
        internal static bool BelongsTo(object obj, GraphicContainer grapher)
        {
            GraphicObject graphicObject = obj as GraphicObject;
            if (graphicObject == null)
            {
                return false;
            }
            // Objects still parented but flagged by ChildrenHierarchyChanged as being removed are
            // treated as already gone.
            if (graphicObject.Properties.Contains(_beingRemovedProperty))
            {
                return false;
            }
            if (graphicObject.IsCollapsed)
            {
                return false;
            }
            GraphicContainer container = graphicObject as GraphicContainer;
            if ((container != null) && (GetNestedGraphMode(container) == NestedGraphMode.Transparent))
            {
                return false;
            }
            for (GraphicContainer parent = graphicObject.LogicalParent; parent != null; parent = parent.LogicalParent)
            {
                if (object.ReferenceEquals(parent, grapher))
                {
                    return true;
                }
                // The first non-transparent ancestor that is not the target graph ends the search,
                // so members of a nested subgraph do not belong to the outer graph.
                if (GetNestedGraphMode(parent) != NestedGraphMode.Transparent)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Containers that are not INestedGraph, and a null container, are treated as plain nodes.
        /// </summary>
        private static NestedGraphMode GetNestedGraphMode(GraphicContainer container)
        {
            if (container != null)
            {
                INestedGraph graph = container as INestedGraph;
                if (graph != null)
                {
                    return graph.NestedGraphMode;
                }
            }
            return NestedGraphMode.Node;
        }

        public override ICollection GetLinksTo(object node)
        {
            this.CheckNode(node);
            GraphicObject graphicObject = (GraphicObject)node;
            // Only links for which IsLink holds are kept, so inter-graph links and filtered links
            // ending at this node are left out.
            IList<ILink> links = graphicObject.GetLinks(LinkType.Ending);
            List<ILink> result = new List<ILink>();
            foreach (ILink link in links)
            {
                if (this.IsLink(link))
                {
                    result.Add(link);
                }
            }
            return result;
        }

        public override ICollection GetLinksFrom(object node)
        {
            this.CheckNode(node);
            GraphicObject graphicObject = (GraphicObject)node;
            // Mirrors GetLinksTo, but uses links that start at the node.
            IList<ILink> links = graphicObject.GetLinks(LinkType.Starting);
            List<ILink> result = new List<ILink>();
            foreach (ILink link in links)
            {
                if (this.IsLink(link))
                {
                    result.Add(link);
                }
            }
            return result;
        }

        public override bool IsSubgraph(object obj)
        {
            GraphicContainer container = obj as GraphicContainer;
            // A subgraph is a container in Subgraph mode that belongs to this graph and is not
            // filtered or ignored.
            return ((((container != null) && (GetNestedGraphMode(container) == NestedGraphMode.Subgraph)) && BelongsTo(container, this.grapher)) && !this.IsIgnored(container));
        }

        public override bool IsNode(object obj)
        {
            return (IsNode(obj, this.grapher) && !this.IsIgnored(obj));
        }

        private static bool IsNode(object obj, GraphicContainer grapher)
        {
            // Any graphic object except a link counts as a node when it belongs to the graph,
            // including containers in Node or Subgraph mode.
            return (((obj is GraphicObject) && !(obj is ILOG.Diagrammer.Graphic.Link)) && BelongsTo(obj, grapher));
        }

        public override bool IsLink(object obj)
        {
            ILOG.Diagrammer.Graphic.Link link = obj as ILOG.Diagrammer.Graphic.Link;
            // A link qualifies only when both ends are set and attached through non-default
            // anchors, the link and both ends belong to this graph, none of the three is ignored,
            // and neither end is itself a link.
            return ((((((((link != null) && (link.Start != null)) && (link.End != null)) && (!link.StartAnchor.IsDefault && !link.EndAnchor.IsDefault)) && (BelongsTo(link, this.grapher) && BelongsTo(link.Start, this.grapher))) && (BelongsTo(link.End, this.grapher) && !this.IsIgnored(obj))) && ((!this.IsIgnored(link.Start) && !this.IsIgnored(link.End)) && !(link.Start is ILOG.Diagrammer.Graphic.Link))) && !(link.End is ILOG.Diagrammer.Graphic.Link));
        }

        public override bool IsInterGraphLink(object obj)
        {
            return (IsInterGraphLink(obj, this.grapher) && !this.IsIgnored(obj));
        }

        private static bool IsInterGraphLink(object obj, GraphicContainer grapher)
        {
            ILOG.Diagrammer.Graphic.Link link = obj as ILOG.Diagrammer.Graphic.Link;
            // An inter-graph link belongs to this graph but has at least one end outside it, for
            // example an end inside a nested subgraph.
            return ((((link != null) && (link.Start != null)) && ((link.End != null) && (!link.StartAnchor.IsDefault && !link.EndAnchor.IsDefault))) && (BelongsTo(link, grapher) && ((!BelongsTo(link.Start, grapher) || !BelongsTo(link.End, grapher)) && !(link.Start is ILOG.Diagrammer.Graphic.Link))) && !(link.End is ILOG.Diagrammer.Graphic.Link));
        }

        public virtual bool IsLinkOrInterGraphLink(object obj)
        {
            return (IsLinkOrInterGraphLink(obj, this.grapher) && !this.IsIgnored(obj));
        }

        private static bool IsLinkOrInterGraphLink(object obj, GraphicContainer grapher)
        {
            ILOG.Diagrammer.Graphic.Link link = obj as ILOG.Diagrammer.Graphic.Link;
            // The union of both kinds: the link must belong to the graph, while its ends may lie
            // anywhere.
            return (((((link != null) && (link.Start != null)) && ((link.End != null) && (!link.StartAnchor.IsDefault && !link.EndAnchor.IsDefault))) && BelongsTo(link, grapher)) && !(link.Start is ILOG.Diagrammer.Graphic.Link)) && !(link.End is ILOG.Diagrammer.Graphic.Link);
        }

        public CoordinatesMode CoordinatesMode
        {
            get
            {
                return this.coordinatesMode;
            }
            set
            {
                if (value != this.coordinatesMode)
                {
                    // Only the two named modes or the enum's zero value are accepted; other values
                    // throw before any state changes.
                    if (!(((value == CoordinatesMode.ViewCoordinates) || (value == CoordinatesMode.GraphicContainerCoordinates)) || (value == 0)))
                    {
                        throw new ArgumentException("Invalid coordinates mode: " + value);
                    }
                    this.coordinatesMode = value;
                    this.FireEvent(null, GraphModelContentsChangedEventAction.GeometryChanged, this.IsUpdating());
                }
            }
        }

        public IDiagramView ReferenceView
        {
            get
            {
                return this._referenceView;
            }
            set
            {
                if (!object.ReferenceEquals(value, this._referenceView))
                {
                    this._referenceView = value;
                    // Internal listeners are told first, then layout listeners get a geometry
                    // change, since view coordinates depend on the view.
                    if (this.referenceViewChangedHandler != null)
                    {
                        this.referenceViewChangedHandler(this, EventArgs.Empty);
                    }
                    this.FireEvent(null, GraphModelContentsChangedEventAction.GeometryChanged, this.IsUpdating());
                }
            }
        }

        internal event EventHandler ReferenceViewChanged
        {
            // The synchronized accessors lock the adapter instance while changing the delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.referenceViewChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.referenceViewChangedHandler -= value;
            }
        }

        /// <summary>
        /// Stores a view on a container so that adapters for it or any of its descendants use that
        /// view when they have none of their own.
        /// </summary>
        internal static void SetReferenceView(GraphicContainer container, IDiagramView view)
        {
            if (view != null)
            {
                container.Properties[referenceViewProperty] = view;
            }
            else
            {
                container.Properties.Remove(referenceViewProperty);
            }
        }

        internal static IDiagramView GetReferenceView(GraphicContainer container)
        {
            return (container.Properties[referenceViewProperty] as IDiagramView);
        }

        public Transform ReferenceTransform
        {
            get
            {
                // Lookup order is this adapter's own view, then a view stored on the container or
                // the nearest ancestor; when one is found, the stored reference transform is not
                // used.
                IDiagramView referenceView = this._referenceView;
                if (referenceView == null)
                {
                    GraphicContainer graphicContainer = this.grapher;
                    while (graphicContainer != null)
                    {
                        IDiagramView view = GetReferenceView(graphicContainer);
                        if (view != null)
                        {
                            referenceView = view;
                            break;
                        }
                        graphicContainer = graphicContainer.Parent;
                    }
                }
                if (referenceView != null)
                {
                    return this.grapher.GetLogicalTransformToView(referenceView);
                }
                return this._referenceTransform;
            }
            set
            {
                // Setting the transform fires a geometry change, but the value only affects
                // results while no reference view is found.
                if (value != this._referenceTransform)
                {
                    this._referenceTransform = value;
                    this.FireEvent(null, GraphModelContentsChangedEventAction.GeometryChanged, this.IsUpdating());
                }
            }
        }

        private Transform GetObjectToViewTransform(GraphicObject obj)
        {
            // The container itself maps to view space through the reference transform alone.
            Transform transform = ReferenceEquals(obj, this.grapher) ? Transform.Identity : this.GetGeometryToGrapherTransform(obj);
            return (transform * this.ReferenceTransform);
        }

        private Transform GetGeometryToGrapherTransform(GraphicObject go)
        {
            Transform transform = Transform.Identity;
            // Composes the logical child transform and the transform of each container from the
            // object's parent up to, but not including, this graph. The object must be a logical
            // descendant of the graph for the loop to reach it.
            for (GraphicContainer container = go.LogicalParent; !object.ReferenceEquals(container, this.grapher); container = container.LogicalParent)
            {
                transform *= container.LogicalChildTransform;
                transform *= container.Transform;
            }
            return (go.Transform * transform);
        }

        private static Rectangle2D GetBounds(GraphicObject go, Transform t)
        {
            // An object can supply its own bounds for layout through IGraphLayoutBoundsProvider;
            // otherwise its styled bounds are used.
            IGraphLayoutBoundsProvider provider = go as IGraphLayoutBoundsProvider;
            if (provider != null)
            {
                return provider.GetGraphLayoutBounds(t);
            }
            return go.GetStyledBounds(t);
        }

        public override Rectangle2D BoundingBox(object obj)
        {
            // A non-GraphicObject becomes null here and is passed on to GetBounds.
            GraphicObject go = obj as GraphicObject;
            switch (this.coordinatesMode)
            {
                case CoordinatesMode.ViewCoordinates:
                    return GetBounds(go, this.GetObjectToViewTransform(go));

                case CoordinatesMode.GraphicContainerCoordinates:
                    return GetBounds(go, this.GetGeometryToGrapherTransform(go));

                // Bounds are measured in view space, so styled parts are sized at view scale, and
                // then mapped back through the inverse view transform and the object-to-graph
                // transform into graph coordinates.
                case CoordinatesMode.InverseViewCoordinates:
                {
                    Transform transform = this.GetObjectToViewTransform(go);
                    Transform geometryTransform = transform.Inverse() * this.GetGeometryToGrapherTransform(go);
                    return geometryTransform.TransformRectangle(GetBounds(go, transform));
                }
            }
            return GetBounds(go, this.GetGeometryToGrapherTransform(go));
        }

        public override Point2D[] GetLinkPoints(object link)
        {
            ILOG.Diagrammer.Graphic.Link diagramLink = link as ILOG.Diagrammer.Graphic.Link;
            // The array is a copy, so transforming it in place leaves the link's own points
            // unchanged.
            Point2D[] pointArray = diagramLink.Points.ToArray();
            Transform transform = Transform.Identity;
            switch (this.coordinatesMode)
            {
                case CoordinatesMode.ViewCoordinates:
                    transform = this.GetObjectToViewTransform(diagramLink);
                    break;

                case CoordinatesMode.GraphicContainerCoordinates:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;

                // Link points use graph coordinates in InverseViewCoordinates mode, the same as in
                // GraphicContainerCoordinates.
                case CoordinatesMode.InverseViewCoordinates:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;

                default:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;
            }
            if (!transform.IsIdentity)
            {
                transform.TransformPoints(pointArray);
            }
            return pointArray;
        }

        public override float GetLinkWidth(object link)
        {
            ILOG.Diagrammer.Graphic.Link diagramLink = link as ILOG.Diagrammer.Graphic.Link;
            Stroke stroke = diagramLink.Stroke;
            if (stroke == null)
            {
                // Without a stroke the base model's default width is used.
                return base.GetLinkWidth(diagramLink);
            }
            Transform transform;
            Transform scaleTransform;
            switch (this.coordinatesMode)
            {
                case CoordinatesMode.ViewCoordinates:
                    transform = scaleTransform = this.GetObjectToViewTransform(diagramLink);
                    break;

                // In this mode the stroke is measured with the view transform but scaled with the
                // object-to-graph transform.
                case CoordinatesMode.InverseViewCoordinates:
                    transform = this.GetObjectToViewTransform(diagramLink);
                    scaleTransform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;

                case CoordinatesMode.GraphicContainerCoordinates:
                default:
                    transform = scaleTransform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;
            }
            float width = stroke.GetWidth(transform) + diagramLink.GetBorderWidth(transform);
            // The smaller of the two axis scales is applied. A stroke width of 2 plus a border of
            // 1 under ScaleX 2 and ScaleY 0.5 gives 3 × 0.5 = 1.5.
            double scale = Math.Min(scaleTransform.ScaleX, scaleTransform.ScaleY);
            return (float)(width * scale);
        }

        public override object GetFrom(object link)
        {
            // Throws ArgumentException for objects that are neither links nor inter-graph links of
            // this model.
            this.CheckLink(link);
            return ((ILOG.Diagrammer.Graphic.Link)link).Start;
        }

        public override object GetTo(object link)
        {
            this.CheckLink(link);
            return ((ILOG.Diagrammer.Graphic.Link)link).End;
        }

        /// <summary>
        /// Moves a node so that the top-left corner of its bounds, measured in the current
        /// coordinate mode, lands on (x, y). For bounds at (10, 20) in graph coordinates and target
        /// (40, 20), the offset is (30, 0).
        /// </summary>
        public override void MoveNode(object node, float x, float y)
        {
            GraphicObject graphicObject = (GraphicObject)node;
            float tx;
            float ty;
            Rectangle2D bounds;
            switch (this.coordinatesMode)
            {
                case CoordinatesMode.ViewCoordinates:
                {
                    Transform transform = this.GetObjectToViewTransform(graphicObject);
                    bounds = GetBounds(graphicObject, transform);
                    // tx and ty hold the offset scaled back from view space. They are mapped into
                    // the parent's space below.
                    tx = (float)((x - bounds.X) / (transform.ScaleX / graphicObject.Transform.ScaleX));
                    ty = (float)((y - bounds.Y) / (transform.ScaleY / graphicObject.Transform.ScaleY));
                    break;
                }
                case CoordinatesMode.GraphicContainerCoordinates:
                {
                    Transform transform = this.GetGeometryToGrapherTransform(graphicObject);
                    bounds = GetBounds(graphicObject, transform);
                    tx = x - bounds.X;
                    ty = y - bounds.Y;
                    break;
                }
                case CoordinatesMode.InverseViewCoordinates:
                {
                    Transform transform = this.GetObjectToViewTransform(graphicObject);
                    bounds = GetBounds(graphicObject, transform);
                    transform = transform.Inverse() * this.GetGeometryToGrapherTransform(graphicObject);
                    bounds = transform.TransformRectangle(bounds);
                    tx = x - bounds.X;
                    ty = y - bounds.Y;
                    break;
                }
                default:
                {
                    Transform transform = this.GetGeometryToGrapherTransform(graphicObject);
                    bounds = GetBounds(graphicObject, transform);
                    tx = x - bounds.X;
                    ty = y - bounds.Y;
                    break;
                }
            }
            // A zero offset leaves the node untouched, so no change event is raised.
            if ((tx != 0f) || (ty != 0f))
            {
                Point2D vector = new Point2D(tx, ty);
                // The offset is converted from graph space into the frame of the node's parent
                // before Translate. Under a parent scaled by 2 relative to the graph, an offset of
                // (30, 0) becomes (15, 0).
                Transform transformToContainer = graphicObject.Parent.GetTransformToContainer(this.grapher);
                vector = transformToContainer.Inverse().TransformVector(vector);
                tx = (float)vector.X;
                ty = (float)vector.Y;
                graphicObject.Translate(tx, ty);
            }
        }

        /// <summary>
        /// Rewrites a link's points and end anchors from coordinates given in the current mode. The
        /// caller's points array is converted in place through the inverse transform, so it holds
        /// link-space values afterwards.
        /// </summary>
        public override void ReshapeLink(object link, ReshapeLinkStyle style, Point2D fromPoint, ReshapeLinkMode fromPointMode, Point2D[] points, int startIndex, int length, Point2D toPoint, ReshapeLinkMode toPointMode)
        {
            ILOG.Diagrammer.Graphic.Link diagramLink = (ILOG.Diagrammer.Graphic.Link)link;
            Transform transform = Transform.Identity;
            switch (this.coordinatesMode)
            {
                case CoordinatesMode.ViewCoordinates:
                    transform = this.GetObjectToViewTransform(diagramLink);
                    break;

                case CoordinatesMode.GraphicContainerCoordinates:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;

                case CoordinatesMode.InverseViewCoordinates:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;

                default:
                    transform = this.GetGeometryToGrapherTransform(diagramLink);
                    break;
            }
            if (!transform.IsIdentity)
            {
                transform = transform.Inverse();
                fromPoint = transform.TransformPoint(fromPoint);
                transform.TransformPoints(points);
                toPoint = transform.TransformPoint(toPoint);
            }
            Point2D[] pointArray = null;
            // With no intermediate points and a link that already has exactly two points, the
            // point list is kept; otherwise a new list of length + 2 entries is built, with the
            // end points at index 0 and length + 1.
            if ((length != 0) || (diagramLink.Points.Count != 2))
            {
                pointArray = new Point2D[length + 2];
                switch (fromPointMode)
                {
                    // Ignore, Fix and Clip keep the link's current first point; Empty is used when
                    // the link has no points.
                    case ReshapeLinkMode.Ignore:
                    case ReshapeLinkMode.Fix:
                    case ReshapeLinkMode.Clip:
                        if (diagramLink.Points.Count > 0)
                        {
                            pointArray[0] = diagramLink.Points[0];
                        }
                        else
                        {
                            pointArray[0] = Point2D.Empty;
                        }
                        break;

                    case ReshapeLinkMode.Move:
                    case ReshapeLinkMode.MoveAndClip:
                        pointArray[0] = fromPoint;
                        break;
                }
                switch (toPointMode)
                {
                    case ReshapeLinkMode.Ignore:
                    case ReshapeLinkMode.Fix:
                    case ReshapeLinkMode.Clip:
                        if (diagramLink.Points.Count > 0)
                        {
                            pointArray[length + 1] = diagramLink.Points[diagramLink.Points.Count - 1];
                        }
                        else
                        {
                            pointArray[length + 1] = Point2D.Empty;
                        }
                        break;

                    case ReshapeLinkMode.Move:
                    case ReshapeLinkMode.MoveAndClip:
                        pointArray[length + 1] = toPoint;
                        break;
                }
                if (points != null)
                {
                    // Copies length points from startIndex into slots 1..length. For length 2 and
                    // startIndex 3, points[3] and points[4] become pointArray[1] and
                    // pointArray[2].
                    Array.Copy(points, startIndex, pointArray, 1, length);
                }
            }
            switch (style)
            {
                case ReshapeLinkStyle.Ignore:
                    break;

                case ReshapeLinkStyle.Straight:
                    diagramLink.ShapeType = ILOG.Diagrammer.Graphic.LinkShapeType.Straight;
                    break;

                case ReshapeLinkStyle.Orthogonal:
                    // The orthogonal shape is used only when the transform IsScale; otherwise the
                    // link falls back to a free shape.
                    if (transform.IsScale)
                    {
                        diagramLink.ShapeType = ILOG.Diagrammer.Graphic.LinkShapeType.Orthogonal;
                        diagramLink.CanEditOrthogonalShape = true;
                    }
                    else
                    {
                        diagramLink.ShapeType = ILOG.Diagrammer.Graphic.LinkShapeType.Free;
                    }
                    break;

                default:
                    diagramLink.ShapeType = ILOG.Diagrammer.Graphic.LinkShapeType.Free;
                    break;
            }
            if (pointArray != null)
            {
                diagramLink.SetPoints(pointArray);
            }
            // Anchors run after SetPoints, so Fix and the orthogonal check below read the updated
            // points.
            if (diagramLink.StartAnchor.CanMove)
            {
                switch (fromPointMode)
                {
                    case ReshapeLinkMode.Move:
                        // The point next to the end gives the direction used by MoveAnchor: the
                        // first intermediate point, or the other end when there are none.
                        this.MoveAnchor(diagramLink, fromPoint, (length > 0) ? points[startIndex] : toPoint, true);
                        break;

                    case ReshapeLinkMode.MoveAndClip:
                        this.MoveAndClip(diagramLink, fromPoint, (length > 0) ? points[startIndex] : toPoint, true);
                        break;

                    case ReshapeLinkMode.Fix:
                        // Fix repositions the anchor at the link's current first point only for
                        // anchors that need a reference point.
                        if (diagramLink.StartAnchor.NeedsReferencePoint() && (diagramLink.Points.Count > 0))
                        {
                            this.MoveAnchor(diagramLink, diagramLink.Points[0], Point2D.Empty, true);
                        }
                        break;

                    case ReshapeLinkMode.Clip:
                        // Clip switches the end to a ShapeAnchor centred on the shape, since an
                        // invalid centre leaves the centre offset empty.
                        this.SetShapeAnchor(diagramLink, true, Point2D.Invalid);
                        break;
                }
            }
            if (diagramLink.EndAnchor.CanMove)
            {
                switch (toPointMode)
                {
                    case ReshapeLinkMode.Move:
                        this.MoveAnchor(diagramLink, toPoint, (length > 0) ? points[(startIndex + length) - 1] : fromPoint, false);
                        break;

                    case ReshapeLinkMode.MoveAndClip:
                        this.MoveAndClip(diagramLink, toPoint, (length > 0) ? points[(startIndex + length) - 1] : fromPoint, false);
                        break;

                    case ReshapeLinkMode.Fix:
                        if (diagramLink.EndAnchor.NeedsReferencePoint() && (diagramLink.Points.Count > 0))
                        {
                            this.MoveAnchor(diagramLink, diagramLink.Points[diagramLink.Points.Count - 1], Point2D.Empty, false);
                        }
                        break;

                    case ReshapeLinkMode.Clip:
                        this.SetShapeAnchor(diagramLink, false, Point2D.Invalid);
                        break;
                }
            }
            // An orthogonal link with no requested bends but more than two points is reduced to a
            // single dogleg. Ends (0, 0) and (10, 20) give p, (5, 10), (5, 10), q; ends sharing an
            // X or Y keep their points.
            if (((length == 0) && (diagramLink.Points.Count > 2)) && (diagramLink.ShapeType == ILOG.Diagrammer.Graphic.LinkShapeType.Orthogonal))
            {
                Point2D p = diagramLink.Points[0];
                Point2D q = diagramLink.Points[diagramLink.Points.Count - 1];
                if ((p.X != q.X) && (p.Y != q.Y))
                {
                    pointArray = new Point2D[4];
                    pointArray[0] = p;
                    Point2D middle = new Point2D((p.X + q.X) / 2f, (p.Y + q.Y) / 2f);
                    pointArray[1] = middle;
                    pointArray[2] = middle;
                    pointArray[3] = q;
                    diagramLink.SetPoints(pointArray);
                }
            }
        }

        /// <summary>
        /// Attaches the chosen link end to a BoundsAnchor on its node at the side nearest newPoint,
        /// reusing, finding or creating the anchor, and then moves it there.
        /// </summary>
        private void MoveAnchor(ILOG.Diagrammer.Graphic.Link link, Point2D newPoint, Point2D referencePoint, bool start)
        {
            Anchor anchor = start ? link.StartAnchor : link.EndAnchor;
            GraphicObject owner = anchor.Owner;
            BoundsAnchor boundsAnchor = anchor as BoundsAnchor;
            AnchorPosition position = AnchorPosition.Center;
            Rectangle2D bounds = GetBounds(owner, owner.Transform);
            // The tolerance is a tenth of the smaller side. For bounds (0, 0, 100, 40) it is 4, so
            // X = 2 selects Left. Sides are tested in the order left, right, top, bottom, so near
            // a corner the vertical sides win.
            float tolerance = Math.Min(bounds.Width, bounds.Height) / 10f;
            if ((newPoint.X > (bounds.X - tolerance)) && (newPoint.X < (bounds.X + tolerance)))
            {
                position = AnchorPosition.Left;
            }
            else if ((newPoint.X > (bounds.Right - tolerance)) && (newPoint.X < (bounds.Right + tolerance)))
            {
                position = AnchorPosition.Right;
            }
            else if ((newPoint.Y > (bounds.Y - tolerance)) && (newPoint.Y < (bounds.Y + tolerance)))
            {
                position = AnchorPosition.Top;
            }
            else if ((newPoint.Y > (bounds.Bottom - tolerance)) && (newPoint.Y < (bounds.Bottom + tolerance)))
            {
                position = AnchorPosition.Bottom;
            }
            else
            {
                position = AnchorPosition.Center;
            }
            // The current anchor is kept only when it is a BoundsAnchor that can be moved and
            // serves no more than one link; otherwise moving it would disturb other links.
            if ((boundsAnchor == null) || (!boundsAnchor.CanBeMoved() || (boundsAnchor.Links.Count > 1)))
            {
                boundsAnchor = null;
                foreach (Anchor candidate in owner.Anchors)
                {
                    // A free anchor must carry no links and have the computed position; the first
                    // match on the owner is taken.
                    if (candidate is BoundsAnchor && candidate.Links.Count == 0 && ((BoundsAnchor)candidate).Position == position)
                    {
                        boundsAnchor = (BoundsAnchor)candidate;
                        break;
                    }
                }
                if (boundsAnchor == null)
                {
                    boundsAnchor = new BoundsAnchor(position);
                    // A sited owner also gets the new anchor added to the site's container, so the
                    // anchor is a designer component like the existing ones.
                    if (owner.Site != null)
                    {
                        owner.Anchors.Add(boundsAnchor);
                        if (owner.Site.Container != null)
                        {
                            owner.Site.Container.Add(boundsAnchor);
                        }
                    }
                    else
                    {
                        owner.Anchors.Add(boundsAnchor);
                    }
                }
                if (start)
                {
                    link.StartAnchor = boundsAnchor;
                }
                else
                {
                    link.EndAnchor = boundsAnchor;
                }
            }
            else
            {
                // The reused anchor keeps its identity; only its position changes.
                boundsAnchor.Position = position;
            }
            // The point is taken through the link's own transform into the link's parent frame,
            // the frame MoveTo receives.
            newPoint = link.Transform.TransformPoint(newPoint);
            boundsAnchor.MoveTo(newPoint, referencePoint, link.Parent);
        }

        /// <summary>
        /// Clips newPoint to the outline of the end shape along the line from referencePoint,
        /// working in the frame of the shape's parent, and converts both points back to link space
        /// before MoveAnchor.
        /// </summary>
        private void MoveAndClip(ILOG.Diagrammer.Graphic.Link l, Point2D newPoint, Point2D referencePoint, bool start)
        {
            GraphicObject shape = start ? l.Start : l.End;
            Transform geometryToContainerTransform = l.GetGeometryToContainerTransform(shape.Parent);
            newPoint = geometryToContainerTransform.TransformPoint(newPoint);
            referencePoint = geometryToContainerTransform.TransformPoint(referencePoint);
            // Bounds under the identity transform are in the shape's own geometry space, passed
            // together with the shape to AnchorUtil.
            Rectangle2D bounds = GetBounds(shape, Transform.Identity);
            newPoint = AnchorUtil.GetPointOnOutline(shape, bounds, referencePoint, newPoint);
            geometryToContainerTransform = geometryToContainerTransform.Inverse();
            newPoint = geometryToContainerTransform.TransformPoint(newPoint);
            referencePoint = geometryToContainerTransform.TransformPoint(referencePoint);
            this.MoveAnchor(l, newPoint, referencePoint, start);
        }

        /// <summary>
        /// Attaches the chosen link end to a ShapeAnchor on its node with zero distance and the
        /// given centre; Point2D.Invalid leaves the offset empty, which places the anchor at the
        /// shape's centre.
        /// </summary>
        private void SetShapeAnchor(ILOG.Diagrammer.Graphic.Link link, bool start, Point2D center)
        {
            Anchor anchor = start ? link.StartAnchor : link.EndAnchor;
            GraphicObject owner = anchor.Owner;
            ShapeAnchor shapeAnchor = anchor as ShapeAnchor;
            Point2D centerOffset = Point2D.Empty;
            if (!center.IsInvalid)
            {
                center = link.GetGeometryToContainerTransform(owner.Parent).TransformPoint(center);
                Rectangle2D bounds = GetBounds(owner, Transform.Identity);
                Point2D boundsCenter = GeometryUtil.GetCenter(bounds);
                // The offset is a fraction of half the bounds, as ShapeAnchor reads it, so a point
                // 10 right of the centre of a 40 wide shape gives X = 0.5. A zero width or height
                // produces an infinite or undefined value.
                centerOffset = new Point2D((center.X - boundsCenter.X) / (bounds.Width / 2), (center.Y - boundsCenter.Y) / (bounds.Height / 2));
            }
            // The current ShapeAnchor is reused unless it is shared by several links and differs
            // in distance or offset, in which case changing it would move the other links.
            if ((shapeAnchor == null) || ((shapeAnchor.Links.Count > 1) && ((shapeAnchor.Distance != 0f) || (shapeAnchor.CenterOffset != centerOffset))))
            {
                shapeAnchor = null;
                foreach (Anchor candidate in owner.Anchors)
                {
                    // Any ShapeAnchor without links is taken, whatever its offset, because both
                    // settings are overwritten below.
                    if ((candidate is ShapeAnchor) && (candidate.Links.Count == 0))
                    {
                        shapeAnchor = (ShapeAnchor)candidate;
                        break;
                    }
                }
                if (shapeAnchor == null)
                {
                    shapeAnchor = new ShapeAnchor();
                    if (owner.Site != null)
                    {
                        owner.Anchors.Add(shapeAnchor);
                        if (owner.Site.Container != null)
                        {
                            owner.Site.Container.Add(shapeAnchor);
                        }
                    }
                    else
                    {
                        owner.Anchors.Add(shapeAnchor);
                    }
                }
                if (start)
                {
                    link.StartAnchor = shapeAnchor;
                }
                else
                {
                    link.EndAnchor = shapeAnchor;
                }
            }
            // These settings are applied to the reused, found or new anchor alike.
            shapeAnchor.Distance = 0f;
            shapeAnchor.CenterOffset = centerOffset;
        }

        public override bool HasPinnedConnectionPoint(object link, bool origin)
        {
            if (this.IsLinkOrInterGraphLink(link))
            {
                ILOG.Diagrammer.Graphic.Link diagramLink = link as ILOG.Diagrammer.Graphic.Link;
                BoundsAnchor anchor = (origin ? diagramLink.StartAnchor : diagramLink.EndAnchor) as BoundsAnchor;
                if (anchor != null)
                {
                    // A connection point counts as pinned when the end uses a BoundsAnchor with a
                    // fixed, non-automatic position that cannot move; every other case is left to
                    // the base model.
                    return ((anchor.Position != AnchorPosition.Automatic) && !anchor.CanMove);
                }
            }
            return base.HasPinnedConnectionPoint(link, origin);
        }

        public override IGraphModel Parent
        {
            get
            {
                // The root adapter has no parent; for nested adapters the Root must itself be a
                // GraphicContainerAdapter.
                GraphicContainerAdapter root = (GraphicContainerAdapter)this.Root;
                if ((root == null) || object.ReferenceEquals(root, this))
                {
                    return null;
                }
                object logicalParent = this.grapher.LogicalParent;
                // Transparent ancestors are skipped, but the walk stops at a container that has no
                // logical parent, even when that container is transparent.
                while ((logicalParent is GraphicContainer) && ((((GraphicContainer)logicalParent).LogicalParent != null) && (GetNestedGraphMode((GraphicContainer)logicalParent) == NestedGraphMode.Transparent)))
                {
                    logicalParent = ((GraphicContainer)logicalParent).LogicalParent;
                }
                if (logicalParent == null)
                {
                    return null;
                }
                if (!object.ReferenceEquals(root.grapher, logicalParent))
                {
                    // When the nearest non-transparent ancestor is not the root's container, the
                    // model for it is obtained through the root.
                    return root.GetGraphModel(logicalParent);
                }
                return root;
            }
        }

        public override ICollection Subgraphs
        {
            get
            {
                ArrayList list = new ArrayList();
                foreach (object item in this)
                {
                    if (this.IsSubgraph(item))
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        protected internal override AbstractGraphModel CreateGraphModel(object subgraph)
        {
            // Subgraph models are adapters for the subgraph container; each registers itself in
            // that container's adapter list.
            return new GraphicContainerAdapter((GraphicContainer)subgraph);
        }

        internal static string GraphLayoutTransactionDescription
        {
            get
            {
                return Resources.GraphLayout_GraphLayoutTransactionDescription;
            }
        }

        public override void BeforeLayout(GraphLayout layout)
        {
            // A layout started while another is running pushes the running one, so calls can nest.
            if (this._currentLayout != null)
            {
                if (this._currentLayouts == null)
                {
                    this._currentLayouts = new Stack<GraphLayout>();
                }
                this._currentLayouts.Push(this._currentLayout);
            }
            this._currentLayout = layout;
            // The model's coordinate mode is stored on the layout and replaced by the layout's
            // mode until AfterLayout restores it.
            layout.SetOriginalCoordModeOfModel((int)this.coordinatesMode);
            this.coordinatesMode = layout.CoordinatesMode;
            // A transaction is opened only for a sited container, outside painting, and only for
            // its top layout. The snapshot recorded here is the state before the layout moves
            // anything.
            if ((this.grapher.Site != null) && !this.InAutoLayout && this.grapher.IsTopLayout(layout))
            {
                this.transaction = DiagramUtil.CreateTransaction(this.grapher.Site, GraphLayoutTransactionDescription);
                this.layoutThatStartedTransaction = layout;
                this.RecordGraphState();
            }
        }

        public override void AfterLayout(GraphLayout layout)
        {
            // A subgraph is corrected only after its own GraphLayout has run, not after a layout
            // applied from elsewhere.
            if (object.ReferenceEquals(layout, this.grapher.GraphLayout))
            {
                INestedGraph graph = this.grapher as INestedGraph;
                if ((graph != null) && (graph.NestedGraphMode == NestedGraphMode.Subgraph))
                {
                    graph.CorrectSubgraph(layout);
                }
            }
            // Only the layout that opened the transaction closes it: the result is recorded as a
            // new graph state between component-changing and component-changed notifications for
            // "GraphState", and then committed.
            if ((this.transaction != null) && object.ReferenceEquals(this.layoutThatStartedTransaction, layout) && !this.InAutoLayout)
            {
                DiagramUtil.RaiseComponentChanging(this.grapher, "GraphState");
                this.RecordGraphState();
                DiagramUtil.RaiseComponentChanged(this.grapher, "GraphState");
                this.transaction.Commit();
                this.transaction = null;
            }
            // The coordinate mode is reset from the value saved on this layout, so nested layouts
            // restore their own saved modes in reverse order.
            this.coordinatesMode = (CoordinatesMode)layout.GetOriginalCoordModeOfModel();
            if (((this._currentLayouts != null) && (this._currentLayouts.Count > 0)))
            {
                this._currentLayout = this._currentLayouts.Pop();
                if (this._currentLayouts.Count == 0)
                {
                    // The stack is dropped once empty, keeping it null while no outer layout is
                    // waiting.
                    this._currentLayouts = null;
                }
            }
            else
            {
                this._currentLayout = null;
            }
        }

        private bool InAutoLayout
        {
            get
            {
                // True while the container or any ancestor is painting its content, in which case
                // BeforeLayout and AfterLayout skip transactions and recorded states.
                for (GraphicContainer container = this.grapher; container != null; container = container.Parent)
                {
                    if (container.InPaintContent)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal void SetOriginatingLayout(GraphLayout layout)
        {
            this.originaringLayout = layout;
        }

        public GraphLayout GetOriginatingLayout()
        {
            return this.originaringLayout;
        }

        /// <summary>
        /// Every change notification passes through here, so each one marks EndUpdate as due at the
        /// next painting.
        /// </summary>
        private bool IsUpdating()
        {
            this._fireEndUpdate = true;
            return true;
        }

        [PaintingEventPriority(true)]
        private void GrapherPainting(object sender, EventArgs e)
        {
            // Sends one EndUpdate for all notifications gathered since the last painting, then
            // clears the mark.
            if (this._fireEndUpdate)
            {
                this.EndUpdate();
                this._fireEndUpdate = false;
            }
        }

        private void GrapherPainted(object sender, EventArgs e)
        {
            // Clearing the mark after painting keeps it from carrying over to the next painting
            // pass.
            this._fireEndUpdate = false;
        }

        private void ChildChanged(object sender, GraphicChangeEventArgs e)
        {
            // Geometry changes are reported only for members of this model, tagged as link or node
            // changes; changes to other children are dropped.
            if (e.IsGeometryChangeEvent)
            {
                GraphicObject source = e.Source;
                GraphModelContentsChangedEventAction action = GraphModelContentsChangedEventAction.GeometryChanged;
                if (this.IsLinkOrInterGraphLink(source))
                {
                    action |= GraphModelContentsChangedEventAction.LinkGeometryChanged;
                }
                else
                {
                    if (!this.IsNode(source))
                    {
                        return;
                    }
                    action |= GraphModelContentsChangedEventAction.NodeGeometryChanged;
                }
                this.FireEvent(source, action, this.IsUpdating());
            }
            else if (e.IsVisibilityChangeEvent)
            {
                // A visibility change can alter which objects count as members, so it is reported
                // as a structure change.
                this.FireEvent(null, GraphModelContentsChangedEventAction.StructureChanged, this.IsUpdating());
            }
        }

        private void ChildrenHierarchyChanged(object sender, ChildrenHierarchyChangeEventArgs e)
        {
            foreach (GraphicObject child in e.Children)
            {
                GraphModelContentsChangedEventAction action = GraphModelContentsChangedEventAction.StructureChanged;
                bool isLink = this.IsLinkOrInterGraphLink(child);
                // Links are tested first, so an object is never reported as both a link and a
                // node.
                bool isNode = !isLink && this.IsNode(child);
                if (isLink || isNode)
                {
                    // A child removed while still parented is flagged so BelongsTo excludes it at
                    // once; the flag stays until its parent changes and obj_ParentChanged clears
                    // it.
                    if ((e.Action == ChildrenHierarchyChangeAction.Remove) && (child.Parent != null))
                    {
                        child.Properties[_beingRemovedProperty] = true;
                        child.ParentChanged += new GraphicChangeEventHandler(this.obj_ParentChanged);
                    }
                    if (isLink)
                    {
                        action |= (e.Action == ChildrenHierarchyChangeAction.Add) ? GraphModelContentsChangedEventAction.LinkAdded : GraphModelContentsChangedEventAction.LinkRemoved;
                    }
                    else if (isNode)
                    {
                        action |= (e.Action == ChildrenHierarchyChangeAction.Add) ? GraphModelContentsChangedEventAction.NodeAdded : GraphModelContentsChangedEventAction.NodeRemoved;
                    }
                    this.FireEvent(child, action, this.IsUpdating());
                }
            }
        }

        /// <summary>
        /// Runs once per flagged object: it clears the removal flag and unsubscribes itself.
        /// </summary>
        private void obj_ParentChanged(object sender, GraphicChangeEventArgs e)
        {
            GraphicObject graphicObject = (GraphicObject)sender;
            graphicObject.Properties.Remove(_beingRemovedProperty);
            graphicObject.ParentChanged -= new GraphicChangeEventHandler(this.obj_ParentChanged);
        }

        private void IsUpdatingChanged(object sender, EventArgs e)
        {
            if (!this.IsUpdating())
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Starts or ends an update on this container and, when withParents is true, on every
        /// ancestor; ending happens only while the container reports an update in progress.
        /// </summary>
        internal void SetContentsAdjusting(bool adjusting, bool withParents)
        {
            if (adjusting)
            {
                this.grapher.BeginUpdate();
                if (withParents)
                {
                    for (GraphicContainer container = this.grapher.Parent; container != null; container = container.Parent)
                    {
                        container.BeginUpdate();
                    }
                }
            }
            else if (this.grapher.IsUpdating)
            {
                this.grapher.EndUpdate();
                if (withParents)
                {
                    for (GraphicContainer container = this.grapher.Parent; container != null; container = container.Parent)
                    {
                        container.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// A null value removes the key, so GetProperty returns null for it afterwards.
        /// </summary>
        public override void SetProperty(object nodeOrLink, string key, object value)
        {
            if (value != null)
            {
                ((GraphicObject)nodeOrLink).Properties[key] = value;
            }
            else
            {
                ((GraphicObject)nodeOrLink).Properties.Remove(key);
            }
        }

        public override object GetProperty(object nodeOrLink, string key)
        {
            return ((GraphicObject)nodeOrLink).Properties[key];
        }

        /// <summary>
        /// Like the per-object overload, but works on the graph container's own properties.
        /// </summary>
        public override void SetProperty(string key, object value)
        {
            if (value != null)
            {
                this.grapher.Properties[key] = value;
            }
            else
            {
                this.grapher.Properties.Remove(key);
            }
        }

        public override object GetProperty(string key)
        {
            return this.grapher.Properties[key];
        }

        /// <summary>
        /// Switches this model to view coordinates in the frame of the root model. When the root
        /// has no reference view, the transform from this container to the root container becomes
        /// the reference transform. No change event is fired, and a second call before
        /// RestoreAndDisableViewCoordinates overwrites the saved values.
        /// </summary>
        public void SaveAndEnableViewCoordinates(IGraphModel rootGraphModel)
        {
            GraphicContainerAdapter adapter = (GraphicContainerAdapter)rootGraphModel;
            this.saveCoordMode = this.coordinatesMode;
            this.saveReferenceView = this._referenceView;
            this.saveReferenceTransform = this._referenceTransform;
            IDiagramView referenceView = adapter.ReferenceView;
            GraphicContainer rootContainer = adapter.GraphicContainer;
            if (referenceView == null)
            {
                GraphicContainer container = this.GraphicContainer;
                this._referenceView = null;
                this._referenceTransform = container.GetTransformToContainer(rootContainer);
            }
            else
            {
                this._referenceView = referenceView;
            }
            this.coordinatesMode = CoordinatesMode.ViewCoordinates;
        }

        /// <summary>
        /// Puts back the mode, view and transform saved by SaveAndEnableViewCoordinates without
        /// firing events.
        /// </summary>
        public void RestoreAndDisableViewCoordinates()
        {
            this.coordinatesMode = this.saveCoordMode;
            this._referenceView = this.saveReferenceView;
            this._referenceTransform = this.saveReferenceTransform;
        }

        /// <summary>
        /// Returns the highest state number recorded on the container, or 0 when none has been
        /// recorded.
        /// </summary>
        private static int GetMaxGraphState(GraphicContainer container)
        {
            object value = container.Properties[_maxStateProperty];
            if (value != null)
            {
                return (int)value;
            }
            return 0;
        }

        internal static int GetGraphState(GraphicContainer container)
        {
            object value = container.Properties[_graphStateProperty];
            if (value != null)
            {
                return (int)value;
            }
            return 0;
        }

        /// <summary>
        /// A number above the highest recorded one saves a new snapshot under it; a number at or
        /// below it applies the snapshot stored under that number. With a maximum of 3, setting 2
        /// restores state 2, while setting 4 records state 4 and raises the maximum.
        /// </summary>
        internal static void SetGraphState(GraphicContainer container, int graphState)
        {
            if (graphState != GetGraphState(container))
            {
                container.Properties[_graphStateProperty] = graphState;
                int maxGraphState = GetMaxGraphState(container);
                string prop = "_GraphicContainerAdapter_State_" + graphState;
                if (graphState > maxGraphState)
                {
                    container.Properties[_maxStateProperty] = graphState;
                    SaveGraphState(container, container, prop);
                }
                else
                {
                    try
                    {
                        // The restore runs inside BeginUpdate and EndUpdate, and the finally ends
                        // the update even if restoring throws.
                        container.BeginUpdate();
                        // Nodes are restored before links, so anchors moved while restoring links
                        // see node geometry already reset.
                        RestoreNodesState(container, container, prop);
                        RestoreLinksState(container, container, prop);
                    }
                    finally
                    {
                        container.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Stores a state object in the properties of each node, link and transparent container
        /// under prop, recursing into nested containers.
        /// </summary>
        private static void SaveGraphState(GraphicContainer grapher, GraphicContainer container, string prop)
        {
            foreach (GraphicObject child in container.LogicalChildren)
            {
                GraphicContainer childContainer = child as GraphicContainer;
                NestedGraphMode nestedGraphMode = GetNestedGraphMode(childContainer);
                IObjectState state;
                if ((childContainer != null) && (nestedGraphMode != NestedGraphMode.Node))
                {
                    // Transparent containers keep the outer graph as the reference for membership,
                    // while Subgraph containers become the reference for their own children.
                    SaveGraphState((nestedGraphMode == NestedGraphMode.Transparent) ? grapher : childContainer, childContainer, prop);
                    if (nestedGraphMode != NestedGraphMode.Transparent)
                    {
                        // A subgraph container is not saved here; its recursive call saves it as a
                        // node at the end.
                        continue;
                    }
                    // A transparent container only needs its transform saved, as its children are
                    // saved one by one.
                    state = new GroupState();
                }
                else if (IsNode(child, grapher))
                {
                    state = new NodeState();
                }
                else
                {
                    if (!IsLinkOrInterGraphLink(child, grapher))
                    {
                        continue;
                    }
                    state = new LinkState();
                }
                state.Save(grapher, child);
                child.Properties[prop] = state;
            }
            NestedGraphMode containerMode = GetNestedGraphMode(container);
            if (containerMode == NestedGraphMode.Subgraph)
            {
                IObjectState containerState = new NodeState();
                containerState.Save(grapher, container);
                container.Properties[prop] = containerState;
            }
        }

        /// <summary>
        /// The container's own saved state is applied first, then its children are visited in
        /// logical order.
        /// </summary>
        private static void RestoreNodesState(GraphicContainer grapher, GraphicContainer container, string prop)
        {
            IObjectState state = container.Properties[prop] as IObjectState;
            if (state != null)
            {
                state.Restore(grapher, container);
            }
            foreach (GraphicObject child in container.LogicalChildren)
            {
                GraphicContainer childContainer = child as GraphicContainer;
                NestedGraphMode nestedGraphMode = GetNestedGraphMode(childContainer);
                if ((childContainer != null) && (nestedGraphMode != NestedGraphMode.Node))
                {
                    // The same grapher choice as in SaveGraphState is made, so membership tests
                    // match those used when the states were saved.
                    RestoreNodesState((nestedGraphMode == NestedGraphMode.Transparent) ? grapher : childContainer, childContainer, prop);
                }
                else if ((nestedGraphMode == NestedGraphMode.Subgraph) || !IsNode(child, grapher))
                {
                    continue;
                }
                IObjectState childState = child.Properties[prop] as IObjectState;
                if (childState != null)
                {
                    childState.Restore(grapher, child);
                }
            }
        }

        /// <summary>
        /// Only links are restored here, after all nodes, using the same recursion through nested
        /// containers.
        /// </summary>
        private static void RestoreLinksState(GraphicContainer grapher, GraphicContainer container, string prop)
        {
            foreach (GraphicObject child in container.LogicalChildren)
            {
                GraphicContainer childContainer = child as GraphicContainer;
                NestedGraphMode nestedGraphMode = GetNestedGraphMode(childContainer);
                if ((childContainer != null) && (nestedGraphMode != NestedGraphMode.Node))
                {
                    RestoreLinksState((nestedGraphMode == NestedGraphMode.Transparent) ? grapher : childContainer, childContainer, prop);
                }
                else if (IsLinkOrInterGraphLink(child, grapher))
                {
                    IObjectState state = child.Properties[prop] as IObjectState;
                    if (state != null)
                    {
                        state.Restore(grapher, child);
                    }
                }
            }
        }

        private void RecordGraphState()
        {
            // Always records a new snapshot, since the number is one above the highest used so
            // far.
            SetGraphState(this.grapher, GetMaxGraphState(this.grapher) + 1);
        }

        /// <summary>
        /// Walks the container's logical children depth first and steps into transparent
        /// containers, returning their children in place of the containers themselves.
        /// </summary>
        internal class FilteredChildrenEnumerator : IEnumerator
        {
            private GraphicContainerAdapter adapter;
            private IEnumerator enumerator;
            private object current;
            private Stack<IEnumerator> stack = new Stack<IEnumerator>();

            internal FilteredChildrenEnumerator(GraphicContainerAdapter adapter)
            {
                this.adapter = adapter;
                // Starting with a fresh enumerator makes the walk begin at the first child.
                this.Reset();
            }

            public void Reset()
            {
                this.enumerator = this.adapter.grapher.LogicalChildren.GetEnumerator();
                this.stack = new Stack<IEnumerator>();
                this.current = null;
            }

            public object Current
            {
                get
                {
                    if (this.current == null)
                    {
                        // Throws both before the first MoveNext and after the walk has ended.
                        throw new InvalidOperationException("No current element");
                    }
                    return this.current;
                }
            }

            public bool MoveNext()
            {
                while (true)
                {
                    if (this.enumerator.MoveNext())
                    {
                        this.current = this.enumerator.Current;
                        GraphicContainer container = this.current as GraphicContainer;
                        if ((container != null) && (GetNestedGraphMode(container) == NestedGraphMode.Transparent))
                        {
                            // The outer enumerator is parked on the stack and resumed once the
                            // transparent container's children are exhausted.
                            this.stack.Push(this.enumerator);
                            this.enumerator = container.LogicalChildren.GetEnumerator();
                            continue;
                        }
                        return true;
                    }
                    if (this.stack.Count <= 0)
                    {
                        break;
                    }
                    // Resumes the enclosing level after the child just finished; the loop ends
                    // only when the outermost enumerator is exhausted.
                    this.enumerator = this.stack.Pop();
                }
                this.current = null;
                return false;
            }
        }

        /// <summary>
        /// Saves and restores only the transform of a transparent container.
        /// </summary>
        internal class GroupState : GraphicContainerAdapter.IObjectState
        {
            private Transform transform;

            public void Save(GraphicContainer grapher, GraphicObject obj)
            {
                this.transform = obj.Transform;
            }

            public void Restore(GraphicContainer grapher, GraphicObject obj)
            {
                obj.Transform = this.transform;
            }
        }

        /// <summary>
        /// Saves a link's transform, shape, points, end nodes and anchors, and puts them back
        /// later.
        /// </summary>
        internal class LinkState : GraphicContainerAdapter.IObjectState
        {
            private ILOG.Diagrammer.Graphic.LinkShapeType shapeType;
            private bool canEditOrthogonal;
            private Transform transform;
            private Point2D[] points;
            private GraphicObject start;
            private GraphicObject end;
            private string startAnchorName;
            private string endAnchorName;
            private AnchorPosition startAnchorPosition;
            private AnchorPosition endAnchorPosition;
            private Point2D startAnchorOffset;
            private Point2D endAnchorOffset;

            public void Save(GraphicContainer grapher, GraphicObject obj)
            {
                ILOG.Diagrammer.Graphic.Link link = obj as ILOG.Diagrammer.Graphic.Link;
                this.transform = link.Transform;
                this.shapeType = link.ShapeType;
                this.canEditOrthogonal = link.CanEditOrthogonalShape;
                // The points are copied into a new array, so later edits to the link do not change
                // the saved state.
                this.points = link.Points.ToArray();
                this.start = link.Start;
                this.end = link.End;
                if (link.StartAnchor != null)
                {
                    this.startAnchorName = link.StartAnchor.Name;
                    if (link.StartAnchor is BoundsAnchor)
                    {
                        this.startAnchorPosition = ((BoundsAnchor)link.StartAnchor).Position;
                        // An offset is saved only for movable bounds anchors; otherwise the
                        // default value is kept.
                        if (link.StartAnchor.CanBeMoved())
                        {
                            this.startAnchorOffset = ((BoundsAnchor)link.StartAnchor).Offset;
                        }
                    }
                }
                if (link.EndAnchor != null)
                {
                    this.endAnchorName = link.EndAnchor.Name;
                    if (link.EndAnchor is BoundsAnchor)
                    {
                        this.endAnchorPosition = ((BoundsAnchor)link.EndAnchor).Position;
                        if (link.EndAnchor.CanBeMoved())
                        {
                            this.endAnchorOffset = ((BoundsAnchor)link.EndAnchor).Offset;
                        }
                    }
                }
            }

            public void Restore(GraphicContainer grapher, GraphicObject obj)
            {
                ILOG.Diagrammer.Graphic.Link link = obj as ILOG.Diagrammer.Graphic.Link;
                link.Transform = this.transform;
                link.ShapeType = this.shapeType;
                link.CanEditOrthogonalShape = this.canEditOrthogonal;
                link.Points.Clear();
                link.Points.AddRange(this.points);
                ILOG.Diagrammer.Anchor startAnchor = link.StartAnchor;
                ILOG.Diagrammer.Anchor endAnchor = link.EndAnchor;
                // When the link's anchor is missing or has another name, the anchor is looked up
                // by its saved name among the site container's components and re-attached to the
                // saved end node when it belongs elsewhere. Without a site, nothing happens.
                if ((startAnchor == null) || (startAnchor.Name != this.startAnchorName))
                {
                    if ((link.Site != null) && (link.Site.Container != null))
                    {
                        startAnchor = link.Site.Container.Components[this.startAnchorName] as ILOG.Diagrammer.Anchor;
                        if ((startAnchor != null) && (this.start != null) && !object.ReferenceEquals(startAnchor.Owner, this.start))
                        {
                            this.start.Anchors.Add(startAnchor);
                        }
                        link.StartAnchor = startAnchor;
                    }
                }
                else if (startAnchor is BoundsAnchor)
                {
                    ((BoundsAnchor)startAnchor).Position = this.startAnchorPosition;
                }
                if ((endAnchor == null) || (endAnchor.Name != this.endAnchorName))
                {
                    if ((link.Site != null) && (link.Site.Container != null))
                    {
                        endAnchor = link.Site.Container.Components[this.endAnchorName] as ILOG.Diagrammer.Anchor;
                        if ((endAnchor != null) && (this.end != null) && !object.ReferenceEquals(endAnchor.Owner, this.end))
                        {
                            this.end.Anchors.Add(endAnchor);
                        }
                        link.EndAnchor = endAnchor;
                    }
                }
                else if (endAnchor is BoundsAnchor)
                {
                    ((BoundsAnchor)endAnchor).Position = this.endAnchorPosition;
                }
                // Movable bounds anchors get their saved offset back; other movable anchors are
                // moved to the saved first point, with the second point giving the direction, in
                // the link's parent frame.
                if ((startAnchor != null) && startAnchor.CanBeMoved())
                {
                    if (startAnchor is BoundsAnchor)
                    {
                        ((BoundsAnchor)startAnchor).Offset = this.startAnchorOffset;
                    }
                    else if (this.points.Length >= 2)
                    {
                        Point2D startPoint = this.points[0];
                        Point2D nextPoint = this.points[1];
                        Transform transform = link.Transform;
                        if (!transform.IsIdentity)
                        {
                            startPoint = transform.TransformPoint(startPoint);
                            nextPoint = transform.TransformPoint(nextPoint);
                        }
                        startAnchor.MoveTo(startPoint, nextPoint, link.Parent);
                    }
                }
                // The end anchor is handled like the start anchor, using the last and
                // second-to-last saved points.
                if ((endAnchor != null) && endAnchor.CanBeMoved())
                {
                    if (endAnchor is BoundsAnchor)
                    {
                        ((BoundsAnchor)endAnchor).Offset = this.endAnchorOffset;
                    }
                    else if (this.points.Length >= 2)
                    {
                        Point2D endPoint = this.points[this.points.Length - 1];
                        Point2D previousPoint = this.points[this.points.Length - 2];
                        Transform transform = link.Transform;
                        if (!transform.IsIdentity)
                        {
                            endPoint = transform.TransformPoint(endPoint);
                            previousPoint = transform.TransformPoint(previousPoint);
                        }
                        endAnchor.MoveTo(endPoint, previousPoint, link.Parent);
                    }
                }
            }
        }

        /// <summary>
        /// Saves a node's geometry bounds and transform.
        /// </summary>
        internal class NodeState : GraphicContainerAdapter.IObjectState
        {
            private Rectangle2D bounds;
            private Transform transform;

            public void Save(GraphicContainer grapher, GraphicObject obj)
            {
                this.bounds = obj.GeometryBounds;
                this.transform = obj.Transform;
            }

            public void Restore(GraphicContainer grapher, GraphicObject obj)
            {
                // The transform is set before the bounds, the reverse of the order used when
                // saving.
                obj.Transform = this.transform;
                obj.GeometryBounds = this.bounds;
            }
        }

        /// <summary>
        /// Each snapshot stores one state object per object under a property named after the state
        /// number.
        /// </summary>
        internal interface IObjectState
        {
            void Save(GraphicContainer grapher, GraphicObject obj);
            void Restore(GraphicContainer grapher, GraphicObject obj);
        }
    }
}
