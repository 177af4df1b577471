using System;
using System.Collections;
using ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree;

namespace ILOG.Diagrammer.GraphLayout.Internal
{
    /// <summary>
    /// The data a layout builds from its graph model before running: an integer identifier for
    /// each node and link, the topology (<see cref="TopologicalData"/>), the node positions
    /// (<see cref="PositionData"/>) and which nodes are fixed.
    /// </summary>
    internal sealed class GraphLayoutData
    {
        private readonly GraphLayout _layout;
        private readonly Hashtable _ids = new Hashtable();
        private TopologicalData _topologicalData;
        private PositionData _positionData;
        private bool[] _fixed;

        internal GraphLayoutData(GraphLayout layout)
        {
            _layout = layout;
        }

        /// <summary>Builds the topology (one connected component or the whole graph) and, when asked, the positions.</summary>
        internal void BeforeLayout(bool positions, bool oneConnectedComponent, bool memorySavings, bool unused)
        {
            _ids.Clear();
            _topologicalData = new TopologicalData(_layout, this, oneConnectedComponent);
            int n = _topologicalData.GetNumberOfNodes();
            _fixed = new bool[n];
            bool preserveFixed = _layout.PreserveFixedNodes;
            for (int i = 0; i < n; i++)
                _fixed[i] = preserveFixed && _layout.GetFixed(_topologicalData.GetNode(i));
            _positionData = positions ? new PositionData(_layout, this) : null;
        }

        internal TopologicalData GetTopologicalData() { return _topologicalData; }

        internal PositionData GetPositionData() { return _positionData; }

        internal void SetIntIdentifier(object nodeOrLink, int id)
        {
            _ids[nodeOrLink] = id;
        }

        internal int GetIntIdentifier(object nodeOrLink)
        {
            object id = _ids[nodeOrLink];
            return id != null ? (int)id : -1;
        }

        internal bool IsFixed(int nodeId)
        {
            return _fixed != null && nodeId >= 0 && nodeId < _fixed.Length && _fixed[nodeId];
        }
    }

    /// <summary>
    /// Depth-first traversal of a graph model from a node, following links in both directions;
    /// visited nodes and links are marked with a temporary property. Subclasses hear each mark.
    /// </summary>
    internal class GraphModelDFS
    {
        protected internal IGraphModel _graphModel;
        protected internal string _propName;
        private static readonly object Marked = new object();

        internal GraphModelDFS(IGraphModel graphModel, string temporaryPropName)
        {
            _graphModel = graphModel;
            _propName = temporaryPropName;
        }

        /// <summary>Visits everything reachable from startNode, then removes the marks when clean is set.</summary>
        internal void Execute(object startNode, bool clean)
        {
            Stack stack = new Stack();
            if (_graphModel.GetProperty(startNode, _propName) == null)
            {
                MarkNode(startNode);
                stack.Push(startNode);
            }
            while (stack.Count > 0)
            {
                object node = stack.Pop();
                foreach (ICollection links in new ICollection[] { _graphModel.GetLinksFrom(node), _graphModel.GetLinksTo(node) })
                {
                    if (links == null)
                        continue;
                    foreach (object link in links)
                    {
                        if (_graphModel.GetProperty(link, _propName) != null)
                            continue;
                        MarkLink(link);
                        object from = _graphModel.GetFrom(link);
                        object other = ReferenceEquals(from, node) ? _graphModel.GetTo(link) : from;
                        if (other != null && _graphModel.IsNode(other) && _graphModel.GetProperty(other, _propName) == null)
                        {
                            MarkNode(other);
                            stack.Push(other);
                        }
                    }
                }
            }
            if (clean)
                Clean();
        }

        protected internal virtual void MarkNode(object node)
        {
            _graphModel.SetProperty(node, _propName, Marked);
        }

        protected internal virtual void MarkLink(object link)
        {
            _graphModel.SetProperty(link, _propName, Marked);
        }

        /// <summary>Removes the marks from all nodes and links of the model.</summary>
        protected internal virtual void Clean()
        {
            foreach (object n in _graphModel.Nodes)
                _graphModel.SetProperty(n, _propName, null);
            foreach (object l in _graphModel.Links)
                _graphModel.SetProperty(l, _propName, null);
        }
    }

    /// <summary>
    /// One connected component of a graph model, seen as a graph model of its own: the given nodes
    /// and links, everything else delegated to the original model.
    /// </summary>
    internal sealed class ConnectedComponentAdapter : InternalFlatBaseGraphModel
    {
        private readonly IGraphModel _model;
        private readonly ArrayList _nodes;
        private readonly ArrayList _links;
        private readonly Hashtable _properties = new Hashtable();

        internal ConnectedComponentAdapter(IGraphModel model, ArrayList nodes, ArrayList links)
        {
            _model = model;
            _nodes = nodes;
            _links = links;
        }

        public override ICollection Nodes { get { return _nodes; } }
        public override ICollection Links { get { return _links; } }
        public override ICollection GetLinksFrom(object node) { return _model.GetLinksFrom(node); }
        public override ICollection GetLinksTo(object node) { return _model.GetLinksTo(node); }
        public override object GetFrom(object link) { return _model.GetFrom(link); }
        public override object GetTo(object link) { return _model.GetTo(link); }
        public override bool IsNode(object obj) { return _nodes.Contains(obj); }
        public override bool IsLink(object obj) { return _links.Contains(obj); }
        public override void SetProperty(object nodeOrLink, string key, object val) { _model.SetProperty(nodeOrLink, key, val); }
        public override object GetProperty(object nodeOrLink, string key) { return _model.GetProperty(nodeOrLink, key); }
        public override void SetProperty(string key, object val) { _properties[key] = val; }
        public override object GetProperty(string key) { return _properties[key]; }
        public override void MoveNode(object node, float x, float y) { _model.MoveNode(node, x, y); }
        public override Rectangle2D BoundingBox(object nodeOrLink) { return _model.BoundingBox(nodeOrLink); }
        public override Point2D[] GetLinkPoints(object link) { return _model.GetLinkPoints(link); }

        public override void ReshapeLink(object link, ReshapeLinkStyle style, Point2D fromPoint, ReshapeLinkMode fromPointMode, Point2D[] points, int startIndex, int length, Point2D toPoint, ReshapeLinkMode toPointMode)
        {
            _model.ReshapeLink(link, style, fromPoint, fromPointMode, points, startIndex, length, toPoint, toPointMode);
        }
    }
    /// <summary>
    /// Connectivity helpers for a layout: whether a graph model is connected, and its connected
    /// components as one graph model whose nodes are the components.
    /// </summary>
    internal static class GraphLayoutUtil
    {
        private const string ComponentProperty = "__GraphLayoutUtil_ConnectedComponent";

        /// <summary>True when every node is reached from the first one; an empty model counts as connected.</summary>
        internal static bool IsConnected(IGraphModel graphModel)
        {
            ICollection nodes = graphModel.Nodes;
            if (nodes == null || nodes.Count == 0)
                return true;
            object first = null;
            foreach (object n in nodes) { first = n; break; }
            ComponentCollector dfs = new ComponentCollector(graphModel);
            dfs.Execute(first, true);
            return dfs._nodes.Count == nodes.Count;
        }

        /// <summary>
        /// One <see cref="ConnectedComponentAdapter"/> per connected component, in node order,
        /// held by a <see cref="ConnectedComponentCollectionAdapter"/>.
        /// </summary>
        internal static IGraphModel GetConnectedComponents(IGraphModel graphModel, bool isConnectivityTestDone)
        {
            ConnectedComponentCollectionAdapter components = new ConnectedComponentCollectionAdapter();
            ComponentCollector dfs = new ComponentCollector(graphModel);
            try
            {
                foreach (object node in graphModel.Nodes)
                {
                    if (graphModel.GetProperty(node, ComponentProperty) != null)
                        continue;
                    dfs._nodes = new ArrayList();
                    dfs._links = new ArrayList();
                    dfs.Execute(node, false);
                    components.AddNode(new ConnectedComponentAdapter(graphModel, dfs._nodes, dfs._links));
                }
            }
            finally
            {
                dfs.Clean();
            }
            return components;
        }

        private sealed class ComponentCollector : GraphModelDFS
        {
            internal ArrayList _nodes = new ArrayList();
            internal ArrayList _links = new ArrayList();

            internal ComponentCollector(IGraphModel graphModel) : base(graphModel, ComponentProperty) { }

            protected internal override void MarkNode(object node)
            {
                base.MarkNode(node);
                _nodes.Add(node);
            }

            protected internal override void MarkLink(object link)
            {
                base.MarkLink(link);
                _links.Add(link);
            }
        }
    }
}

namespace ILOG.Diagrammer.GraphLayout.Internal.GenericQuadtree
{
    /// <summary>
    /// The spatial index of a <see cref="GenericIndexedSet"/>: answers which objects contain a
    /// point, or lie inside or intersect a rectangle, using the set's bounding boxes. Objects are
    /// kept in insertion order so that the last added object wins a point query.
    /// </summary>
    internal sealed class IlvGenericQuadtree
    {
        private readonly GenericIndexedSet _set;
        private readonly ArrayList _objects = new ArrayList();

        internal IlvGenericQuadtree(GenericIndexedSet set, object unused)
        {
            _set = set;
        }

        internal void Add(object obj)
        {
            _objects.Add(obj);
        }

        internal bool Remove(object obj)
        {
            int i = _objects.IndexOf(obj);
            if (i < 0)
                return false;
            _objects.RemoveAt(i);
            return true;
        }

        internal void DeleteAll()
        {
            _objects.Clear();
        }

        internal object LastContains(InternalPoint p)
        {
            for (int i = _objects.Count - 1; i >= 0; i--)
                if (_set.Contains(_objects[i], p))
                    return _objects[i];
            return null;
        }

        internal void ApplyInside(InternalRect rect, GenericApplyObject f, object arg)
        {
            foreach (object o in _objects.ToArray())
                if (_set.Inside(o, rect))
                    f.Apply(o, arg);
        }

        internal void ApplyIntersect(InternalRect rect, GenericApplyObject f, object arg)
        {
            foreach (object o in _objects.ToArray())
                if (_set.Intersects(o, rect))
                    f.Apply(o, arg);
        }

        /// <summary>Sets bbox to the union of the objects' bounding boxes.</summary>
        internal void ComputeBBox(InternalRect bbox)
        {
            bool first = true;
            foreach (object o in _objects)
            {
                InternalRect r = _set.BoundingBox(o);
                if (first)
                {
                    bbox.X = r.X; bbox.Y = r.Y; bbox.Width = r.Width; bbox.Height = r.Height;
                    first = false;
                }
                else
                {
                    float x0 = Math.Min(bbox.X, r.X), y0 = Math.Min(bbox.Y, r.Y);
                    float x1 = Math.Max(bbox.X + bbox.Width, r.X + r.Width), y1 = Math.Max(bbox.Y + bbox.Height, r.Y + r.Height);
                    bbox.X = x0; bbox.Y = y0; bbox.Width = x1 - x0; bbox.Height = y1 - y0;
                }
            }
        }
    }
}
