/*
 * Builds a flat layout graph from a possibly nested graph model. CollectData walks the model and
 * its subgraphs and wraps each node and link in a NodeData or LinkData record. These records form
 * a parent–child tree, with incoming and outgoing link chains on each node. Layout code then
 * queries the records through the overridden model members, while property access, reshaping and
 * connection-point questions go back to each record's original model. When the top model is a
 * GraphicContainerAdapter that is not in view coordinates, boxes, link points and widths are
 * converted into its reference space during collection. Lists are cached only after collection
 * ends.
 */
using System;
using System.Collections;

namespace ILOG.Diagrammer.GraphLayout.Internal {
    internal sealed class SubgraphData : InternalFlatBaseGraphModel {
        /// <summary>
        /// Model passed to CollectData. It answers graph-level properties, is the fallback owner of
        /// objects that are not records, and is the yardstick IsFixedLink uses.
        /// </summary>
        IGraphModel graphModel;
        /// <summary>
        /// Resolves every subgraph object into its own model. It is model.Root, or the model itself
        /// when Root is null.
        /// </summary>
        IGraphModel rootModel;
        /// <summary>
        /// Dummy node made by the constructor. It is the parent of top-level items, is never listed
        /// by Nodes, and its model stays null.
        /// </summary>
        NodeData root;
        /// <summary>
        /// Head of a chain of every NodeData, newest first. Because the constructor starts it at
        /// root, the chain always ends at root.
        /// </summary>
        NodeData nodes;
        /// <summary>
        /// Head of the chain of every LinkData, newest first; it is null until a link is added.
        /// </summary>
        LinkData links;
        /// <summary>
        /// False while collection runs, so lists built during collection are not cached. Set true
        /// only when CollectData completes.
        /// </summary>
        bool collectModelDone;
        ArrayList nodesCache;
        ArrayList linksCache;
        /// <summary>
        /// Stays ViewCoordinates unless the collected model is a GraphicContainerAdapter, in which
        /// case it takes that adapter's mode.
        /// </summary>
        CoordinatesMode coordMode = CoordinatesMode.ViewCoordinates;
        bool normalLinksAreFixed = true;

        /// <summary>
        /// Reference transform of the top adapter and its inverse, set by BeforeCollect. Every
        /// conversion in non-view mode depends on them.
        /// </summary>
        Transform referenceTransformer;
        Transform inverseReferenceTransformer;

        public SubgraphData() {
            // create a dummy root node for the whole graph
            root = new NodeData();
            nodes = root;
        }

        public void SetNormalLinksFixed(bool f) {
            normalLinksAreFixed = f;
        }

        public IGraphModel GetOriginalModel() {
            return graphModel;
        }

        public void Clean() {
        }

        /// <summary>
        /// Must run before any query. The walk is bracketed by BeforeCollect and AfterCollect so
        /// adapters answer in view coordinates. Nodes of the whole hierarchy are collected before
        /// any link, so link ends in other subgraphs are already in nodeTable.
        /// </summary>
        public void CollectData(IGraphModel model) {
            if (model is GraphicContainerAdapter) {
                coordMode = ((GraphicContainerAdapter) model).
                    CoordinatesMode;
            }

            collectModelDone = false;

            graphModel = model;
            rootModel = model.Root;
            if (rootModel == null) {
                rootModel = model;
            }

            // Maps each original node object to its NodeData across all levels; it is needed only
            // during this call.
            Hashtable nodeTable = new Hashtable(500);
            // prepare and handle view coordinate vs model
            //coordinates transparently
            this.BeforeCollect(model);

            CollectNodes(model, root, nodeTable);
            CollectLinks(model, root, nodeTable);

            this.AfterCollect(model);

            collectModelDone = true;
            nodeTable = null;
        }

        /// <summary>
        /// Adds every node of this model under parent, then recurses into each subgraph. The
        /// NodeData already made for the subgraph object becomes the parent of its contents, so
        /// each subgraph must also be listed among its model's nodes.
        /// </summary>
        void CollectNodes(IGraphModel model, NodeData parent, Hashtable nodeTable) {
            foreach(object node in model.Nodes) {
                NodeData nd = AddNode(node, parent);
                nd.bbox = model.BoundingBox(node);
                nd.model = model;
                // Converts the box into layout coordinates when not in view mode.
                AfterCreation(nd);
                nodeTable[node] = nd;
            }
            foreach(object subg in model.Subgraphs) {
                NodeData nd = (NodeData) nodeTable[subg];
                IGraphModel subgModel = rootModel.GetGraphModel(subg);
                CollectNodes(subgModel, nd, nodeTable);
            }
        }

        /// <summary>
        /// Links whose from or to end is not in nodeTable are skipped. Inter-graph links are
        /// flagged so IsFixedLink can tell them apart, and each record's parent is the node of the
        /// model whose lists contained it.
        /// </summary>
        void CollectLinks(IGraphModel model, NodeData parent, Hashtable nodeTable) {
            
            Point2D[] lp = null;
            
            foreach(object link in model.Links) {
                NodeData ndfrom = (NodeData) nodeTable[model.GetFrom(link)];
                NodeData ndto = (NodeData) nodeTable[model.GetTo(link)];
                if (ndfrom != null && ndto != null) {
                    // The array is kept on the record, and in non-view mode AfterCreation
                    // overwrites its elements.
                    lp = model.GetLinkPoints(link);
                                        
                    LinkData ld = AddLink(link, lp, model.GetLinkWidth(link), false, parent, ndfrom, ndto);
                    ld.bbox = model.BoundingBox(link);
                    AfterCreation(ld);
                    ld.model = model;
                }
            }
            foreach(object igl in model.InterGraphLinks) {
                NodeData ndfrom = (NodeData) nodeTable[model.GetFrom(igl)];
                NodeData ndto = (NodeData) nodeTable[model.GetTo(igl)];
                if (ndfrom != null && ndto != null) {
                    lp = model.GetLinkPoints(igl);
                    LinkData ld = AddLink(igl, lp, model.GetLinkWidth(igl), true, parent, ndfrom, ndto);
                    ld.bbox = model.BoundingBox(igl);
                    AfterCreation(ld);
                    ld.model = model;
                }
            }
            foreach(object subg in model.Subgraphs) {
                NodeData nd = (NodeData) nodeTable[subg];
                IGraphModel subgModel = rootModel.GetGraphModel(subg);
                CollectLinks(subgModel, nd, nodeTable);
            }
        }

        /// <summary>
        /// Prepends the record to the global nodes chain and to the parent's children chain, so
        /// both list newest first. Adding A then B under root gives the chain B, A, root and root's
        /// children B, A.
        /// </summary>
        NodeData AddNode(object nodeObj, NodeData parent) {
            NodeData node = new NodeData();
            node.next = nodes;
            node.obj = nodeObj;
            node.parent = parent;
            node.nextSibling = parent.children;
            parent.children = node;
            nodes = node;
            return node;
        }

        /// <summary>
        /// Prepends the record to the global links chain, to from's outgoing chain and to to's
        /// incoming chain. A self-loop lands in both chains of the same node.
        /// </summary>
        LinkData AddLink(object linkObj, Point2D[]points, float width, bool ig, NodeData parent, NodeData from, NodeData to) {
            LinkData link = new LinkData();
            link.next = links;
            link.obj = linkObj;
            link.points = points;
            link.width = width;
            link.isInterGraphLink = ig;
            link.parent = parent;
            link.from = from;
            link.to = to;
            link.nextOutgoing = from.outgoing;
            link.nextIncoming = to.incoming;
            from.outgoing = link;
            to.incoming = link;
            links = link;
            return link;
        }

        /// <summary>
        /// Visits the same hierarchy as the collect methods and switches each adapter to view
        /// coordinates relative to graphModel. Only the top model's adapter supplies the reference
        /// transform and its inverse.
        /// </summary>
        void BeforeCollect(IGraphModel model) {
            if (model == null)
                return;
            
            if (model is GraphicContainerAdapter) {
                GraphicContainerAdapter adapter = (GraphicContainerAdapter) model;
                adapter.SaveAndEnableViewCoordinates(graphModel);

                if (model == graphModel) {
                    referenceTransformer = adapter.ReferenceTransform;
                    inverseReferenceTransformer = referenceTransformer.Inverse();
                }
            }

            foreach (object subgraph in model.Subgraphs) {
                IGraphModel graph = rootModel.GetGraphModel(subgraph);
                BeforeCollect(graph);
            }
        }

        /// <summary>
        /// Undoes BeforeCollect on every adapter, so it must visit the same models in the same way.
        /// </summary>
        void AfterCollect(IGraphModel model) {
            if (model == null)
                return;

            if (model is GraphicContainerAdapter) {
                GraphicContainerAdapter adapter = (GraphicContainerAdapter) model;
                adapter.RestoreAndDisableViewCoordinates();
            }

            foreach (object subgraph in model.Subgraphs) {
                IGraphModel graph = rootModel.GetGraphModel(subgraph);
                AfterCollect(graph);
            }
        }

        void AfterCreation(NodeData node) {
 	        node.bbox = ConvertCoordinateSystem(node.bbox);
        }

        /// <summary>
        /// Maps a rectangle from view coordinates into reference coordinates through the inverse
        /// transform. In view mode the rectangle comes back unchanged.
        /// </summary>
        public Rectangle2D ConvertCoordinateSystem(
            Rectangle2D rect) {
            if (coordMode != CoordinatesMode.ViewCoordinates) {
                rect = inverseReferenceTransformer.TransformRectangle(rect);
            }
            return rect;
        }

        /// <summary>
        /// In non-view mode this converts the box and each point, then divides the width by the
        /// smaller scale factor. ScaleX 2 and ScaleY 0.5 give f 0.5, so a width of 3 becomes 6; a
        /// zero factor throws.
        /// </summary>
        void AfterCreation(LinkData link) {
            if (coordMode != CoordinatesMode.ViewCoordinates) {
                link.bbox = inverseReferenceTransformer.TransformRectangle(link.bbox);
                for (int i=0; i<link.points.Length; i++) {
                    link.points[i] =
                        inverseReferenceTransformer.TransformPoint(link.points[i]);
                }
                float f = Math.Min(referenceTransformer.ScaleX, referenceTransformer.ScaleY);
                if (f == 0) {
                    throw new Exception("Zoom factor is not allowed to be zero. " +
                        "Transformer on reference view: " + referenceTransformer);
                }
                link.width = link.width / f;
            }
        }

        /// <summary>
        /// For a record, the provider is asked about the original object in its own model, with
        /// view coordinates enabled only for that call, and the result is converted. Any other
        /// object goes straight to the provider with graphModel and is not converted.
        /// </summary>
        public Rectangle2D GetNodeBox(INodeBoxProvider ifc, object node) {
            object obj = GetOriginal(node);
            if (obj != null) {
                IGraphModel model = GetOriginalGraphModel(node);
                GraphicContainerAdapter adapter =
                    model as GraphicContainerAdapter;
                if (adapter != null) {
                    adapter.SaveAndEnableViewCoordinates(graphModel);
                }
                Rectangle2D rect = ifc.GetBox(model, obj);
                if (adapter != null) {
                    adapter.RestoreAndDisableViewCoordinates();
                }
                return ConvertCoordinateSystem(rect);
            }
            return ifc.GetBox(graphModel, node);
        }

        public float GetTangentialOffset(ILinkConnectionBoxProvider ifc,
            object node, Direction side) {
            // The cast keeps the numeric value of the Direction member.
            return GetTangentialOffset(ifc, node, (NodeSide) side);
        }

        public float GetTangentialOffset(ILinkConnectionBoxProvider ifc,
            object node, NodeSide side) {
            object obj = GetOriginal(node);
            if (obj != null) {
                IGraphModel model = GetOriginalGraphModel(node);
                GraphicContainerAdapter adapter =
                    model as GraphicContainerAdapter;
                if (adapter != null) {
                    adapter.SaveAndEnableViewCoordinates(graphModel);
                }
                float f = ifc.GetTangentialOffset(model, obj, side);
                if (adapter != null) {
                    adapter.RestoreAndDisableViewCoordinates();
                }
                // The offset runs along the side, so top and bottom offsets are divided by ScaleX
                // and the others by ScaleY. An offset of 10 on the top side with ScaleX 2 gives 5.
                if (coordMode != CoordinatesMode.ViewCoordinates) {
                    switch (side) {
                    case NodeSide.Top:
                    case NodeSide.Bottom:
                        return f / referenceTransformer.ScaleX;
                    default:
                        return f / referenceTransformer.ScaleY;
                    }
                }
                return f;
            }
            // Objects that are not records are passed through with graphModel, unconverted.
            return ifc.GetTangentialOffset(graphModel, node, side);
        }

        /// <summary>
        /// Drops the model references, every record chain and the top-level caches before the base
        /// cleanup.
        /// </summary>
        public override void Dispose() {
            graphModel = null;
            rootModel = null;
            root = null; nodes = null; links = null;
            nodesCache = null;
            linksCache = null;
            base.Dispose();
        }

        // cache mechanism
        [System.ComponentModel.Browsable(false)]
        public override System.Collections.ICollection Nodes {
            get {
                // Walks the nodes chain and skips the dummy root wherever it appears. The list is
                // stored and reused only after collection has finished, so later changes to the
                // chain would not show.
                bool cache = this.collectModelDone;
                if(cache && this.nodesCache != null) {
                    return this.nodesCache;
                }
                ArrayList rks = new ArrayList();
                NodeData n = nodes;
                
                if (n == root) // skip the 'fake' root node
                    n = n.next;

                while (n != null) {
                    rks.Add(n);
                    n = n.next;
                    if (n == root) // skip the 'fake' root node
                        n = n.next;
                }
                if(cache) {
                    this.nodesCache = rks;
                }
                return rks;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public override System.Collections.ICollection Links {
            get {
                bool cache = this.collectModelDone;
                if(cache && this.linksCache != null) {
                    return this.linksCache;
                }
                ArrayList rks = new ArrayList();
                
                // Lists links newest first, in chain order, with the same cache rule as Nodes.
                for (LinkData l = links; l != null; l = l.next) {
                    rks.Add(l);
                }
                if(cache) {
                    this.linksCache = rks;
                }
                return rks;
            }
        }

        /// <summary>
        /// A link is fixed when it is a normal link and normal links are fixed, or when it came
        /// from a model other than graphModel. Only top-model links can be free, and normal ones
        /// only after SetNormalLinksFixed(false).
        /// </summary>
        public bool IsFixedLink(object link) {
            LinkData linkData = (LinkData) link;
            if (normalLinksAreFixed && !linkData.isInterGraphLink) {
                return true;
            }
            if (linkData.model != graphModel) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the node's outgoing chain, newest first, cached under the same rule as Nodes.
        /// </summary>
        public override System.Collections.ICollection GetLinksFrom(object node) {
            NodeData nd = (NodeData) node;
            bool cache = this.collectModelDone;
            if(cache && nd.outgoingCache != null) {
                return nd.outgoingCache;
            }
            ArrayList rks = new ArrayList();
            for (LinkData l = nd.outgoing; l != null; l = l.nextOutgoing) {
                rks.Add(l);
            }
            if(cache) {
                nd.outgoingCache = rks;
            }
            return rks;
        }

        /// <summary>
        /// Same as GetLinksFrom, over the incoming chain.
        /// </summary>
        public override System.Collections.ICollection GetLinksTo(object node) {
            NodeData nd = (NodeData) node;
            bool cache = this.collectModelDone;
            if(cache && nd.incomingCache != null) {
                return nd.incomingCache;
            }
            ArrayList rks = new ArrayList();
            for(LinkData l = nd.incoming; l != null; l = l.nextIncoming) {
                rks.Add(l);
            }
            if(cache) {
                nd.incomingCache = rks;
            }
            return rks;
        }

        public override object GetFrom(object link) {
            return((LinkData) link).from;
        }
        public override object GetTo(object link) {
            return((LinkData) link).to;
        }

        public bool NodeInsideGraph(object node, object graph) {
            return Inside ((NodeData) node, (NodeData) graph);
        }

        /// <summary>
        /// Climbs the parent chain from node and is true if any ancestor is graph, so nesting at
        /// any depth counts. A node is not inside itself, and running out of parents gives false.
        /// </summary>
        bool Inside(NodeData node, NodeData graph) {
            if (node == null) 
                return false;
            if (node.parent == graph) {
                return true;
            } else {
                return Inside(node.parent, graph);
            }
        }

        /// <summary>
        /// True when the link's source node lies somewhere inside node.
        /// </summary>
        public bool FromEndsInside(object link, object node) {
            return Inside(((LinkData) link).from, (NodeData) node);
        }

        public bool ToEndsInside(object link, object node) {
            return Inside(((LinkData) link).to, (NodeData) node);
        }

        public override bool IsNode(object obj) {
            return obj is NodeData;
        }
        public override bool IsLink(object obj) {
            return obj is LinkData;
        }

        /// <summary>
        /// Forwards to the model the record came from, using the original object. The dummy root
        /// has no model, so calls on it throw.
        /// </summary>
        public override void SetProperty(object nodeOrLink, string key, object val) {
            NodeOrLinkData n = (NodeOrLinkData) nodeOrLink;
            if (n.model == null) {
                throw new Exception("model is null; the method should be called only "+
                                "after collectData is called");
            }
            n.model.SetProperty(n.obj, key, val);
        }

        public override object GetProperty(object nodeOrLink, string key) {
            NodeOrLinkData n = (NodeOrLinkData) nodeOrLink;
            if (n.model == null) {
                throw new Exception("model is null; the method should be called only "+
                                "after collectData is called");
            }
            return n.model.GetProperty(n.obj, key);
        }

        /// <summary>
        /// Graph-level properties go to graphModel, never to subgraph models.
        /// </summary>
        public override void SetProperty(string key, object val) {
            graphModel.SetProperty(key, val);
        }

        public override object GetProperty(string key) {
            return graphModel.GetProperty(key);
        }

        /// <summary>
        /// Node positions are never changed through this model; any call throws.
        /// </summary>
        public override void MoveNode(object node, float x, float y) {
            throw new Exception ("Link routing should not move nodes");
        }

        /// <summary>
        /// Returns the box stored during collection, already in layout coordinates; it is not
        /// re-read from the model.
        /// </summary>
        public override Rectangle2D BoundingBox(object nodeOrLink) {
            return ((NodeOrLinkData) nodeOrLink).bbox;
        }

        public override Point2D[] GetLinkPoints(object link) {
            LinkData l = (LinkData) link;
            return l.points;
        }

        /// <summary>
        /// Forwards to the link's own model and original object, passing the points as given.
        /// </summary>
        public override void ReshapeLink(object link, ReshapeLinkStyle style,
            Point2D fromPoint, ReshapeLinkMode fromPointMode, Point2D[] points,
            int startIndex, int length, Point2D toPoint, ReshapeLinkMode toPointMode) {
            LinkData l = (LinkData) link;
            l.model.ReshapeLink(l.obj, style, fromPoint, fromPointMode,
                points, startIndex, length, toPoint, toPointMode);
        }

        /// <summary>
        /// Connection-point questions are answered by the link's own model for its original object.
        /// </summary>
        public override bool HasMoveableConnectionPoint(object link, bool origin) {
            LinkData l = (LinkData) link;
            return l.model.HasMoveableConnectionPoint(l.obj, origin);
        }
        public override bool HasPinnedConnectionPoint(object link, bool origin) {
            LinkData l = (LinkData) link;
            return l.model.HasPinnedConnectionPoint(l.obj, origin);
        }
        public override float GetLinkWidth(object link) {
            return ((LinkData) link).width;
        }
        /// <summary>
        /// Returns the wrapped original object, or null for anything that is not a record.
        /// </summary>
        public object GetOriginal(object obj) {
            if (obj is NodeOrLinkData) {
                return ((NodeOrLinkData) obj).obj;
            }
            return null;
        }
        /// <summary>
        /// Falls back to graphModel for non-records. The dummy root returns null, because its model
        /// is never set.
        /// </summary>
        public IGraphModel GetOriginalGraphModel(object obj) {
            if (obj is NodeOrLinkData) {
                return ((NodeOrLinkData) obj).model;
            }
            return graphModel;
        }

        /// <summary>
        /// The parent is the node of the containing subgraph, or the dummy root for top-level
        /// items; non-records give null.
        /// </summary>
        public object GetParent(object obj) {
            if (obj is NodeOrLinkData) {
                return ((NodeOrLinkData) obj).parent;
            }
            return null;
        }

        /// <summary>
        /// Lists direct children newest first, cached under the same rule as Nodes.
        /// </summary>
        public System.Collections.ICollection GetChildren(object node) {
            NodeData n = (NodeData) node;
            bool cache = this.collectModelDone;
            if(cache && n.childrenCache != null) {
                return n.childrenCache;
            }
            ArrayList rks = new ArrayList();
            for (NodeData d = n.children; d != null; d = d.nextSibling) {
                rks.Add(d);
            }
            if(cache) {
                n.childrenCache = rks;
            }
            return rks;
        }

        /// <summary>
        /// Data shared by both records: containing subgraph node, original object, source model and
        /// box in layout coordinates.
        /// </summary>
        class NodeOrLinkData {
            internal NodeData parent;
            internal Object obj;
            internal IGraphModel model;
            internal Rectangle2D bbox;
        }

        /// <summary>
        /// next chains every node, children and nextSibling form the subgraph tree, and outgoing
        /// and incoming head the link chains. The three lists hold results cached after collection.
        /// </summary>
        sealed class NodeData : NodeOrLinkData {
            internal NodeData next;
            internal NodeData children;
            internal NodeData nextSibling;
            internal LinkData outgoing;
            internal LinkData incoming;
            internal ArrayList childrenCache;
            internal ArrayList incomingCache;
            internal ArrayList outgoingCache;
        }
        /// <summary>
        /// next chains every link, while nextOutgoing and nextIncoming continue the chains headed
        /// by from.outgoing and to.incoming.
        /// </summary>
        sealed class LinkData : NodeOrLinkData {
            internal LinkData next;
            internal LinkData nextOutgoing;
            internal LinkData nextIncoming;
            internal NodeData from;
            internal NodeData to;
            internal Point2D[] points;
            internal float width;
            internal bool isInterGraphLink;
        }
    }
}
