using System;
using System.Collections;
using System.Runtime.CompilerServices;

using ILOG.Diagrammer.GraphLayout.Internal;

namespace ILOG.Diagrammer.GraphLayout {
    ///<summary>
    /// This class provides a default implementation of the IGraphModel
    /// interface. It is intended to help building an implementation
    /// for a specific context.
    ///<para>
    /// Subclasses implement the abstract members describing the nodes, the links
    /// and their geometry. To support subgraphs, override the Subgraphs property
    /// and the IsSubgraph method, and implement CreateGraphModel. To support
    /// intergraph links, override the InterGraphLinks property and the
    /// IsInterGraphLink method.
    ///</para>
    ///<para>
    /// If the graph changes, the attached graph layouts are notified through
    /// the ContentsChanged event, which is raised by calls to FireEvent.
    /// If many objects change, the changes can be grouped between calls to
    /// BeginUpdate and EndUpdate.
    ///</para>
    ///</summary>
    public abstract class AbstractGraphModel :IGraphModel {
        // used to uniquely identify instances
        private static int _uniqueIdCounter = -1;

        internal static readonly string _rootModelPropertyName =
            "__RootModel";

        private GraphModelContentsChangedEventAction
        _eventTypesDuringAdjSession;

        private ArrayList _attachedLayouts;
        
        private Hashtable _nodeOrLinkProperties;
        private IPropertyContainer _properties;
        private IGraphModel _rootModel;
        private bool _isDisposed;
        private GraphModelContentsChangedEventHandler _ContentsChanged;

        internal string _subgraphModelPropertyName;

        ///<summary>Contains the parent graph model of this graph model.</summary>
        public abstract IGraphModel Parent { get; }

        protected internal abstract AbstractGraphModel CreateGraphModel(
            object subgraph);

        ///<summary>Contains all the nodes in the graph represented by this model.
        /// This property must be implemented in subclasses.
        ///</summary>
        public abstract ICollection Nodes {get;   }

        ///<summary>Contains all the links in the graph represented by this model.
        /// This property must be implemented in subclasses.
        ///</summary>
        public abstract ICollection Links {get;   }

        ///<summary>Returns the links originating in the given node.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract ICollection GetLinksFrom(object node);

        ///<summary>Returns the links terminating in the given node.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract ICollection GetLinksTo(object node);

        ///<summary>Returns the origin of the given link.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract object GetFrom(object link);

        ///<summary>Returns the destination of the given link.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract object GetTo(object link);

        ///<summary>Tells whether or not the given object is a node in this graph model.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract bool IsNode(object obj);

        ///<summary>Tells whether or not the given object is a link in this graph model.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract bool IsLink(object obj);

        ///<summary>Moves the given node to the given position.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract void MoveNode(object node, float x, float y);

        ///<summary>Computes the bounding box of the given node or link.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract 
            Rectangle2D BoundingBox(object nodeOrLink);

        ///<summary>Returns the points of the given link.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract Point2D[] GetLinkPoints(object link);

        ///<summary>
        /// Reshapes the given link using the given end points and intermediate points.
        /// The kind of reshaping is described by the style parameter, see the
        /// <see cref="ReshapeLinkStyle"/> enumeration.
        /// This method must be implemented in subclasses.
        ///</summary>
        public abstract void ReshapeLink
                (object link,
                 ReshapeLinkStyle style,
                 Point2D fromPoint,
                 ReshapeLinkMode fromPointMode,
                 Point2D[] points,
                 int startIndex,
                 int length,
                 Point2D toPoint,
                 ReshapeLinkMode toPointMode);
        
        ///<summary>
        /// Creates a new graph model.
        ///</summary>
        public AbstractGraphModel() {
            // The post-increment gives the first model id -1, the next 0 and so on. The increment
            // is not interlocked, so models built at the same time on two threads can get the same
            // id.
            int uniqueId = _uniqueIdCounter++;
            InitPropertyNames(uniqueId);
        }

        internal void InitPropertyNames(int id) {
            // The id is appended to the key, for example "__SubgraphModel5". This lets models that
            // share nodes keep their subgraph caches apart in per-node properties.
            _subgraphModelPropertyName 
                = GetPropertyName("__SubgraphModel", id);
        }

        internal string GetPropertyName(string name,int id) {
            string s = name + id;
            // Interning makes equal names share one string instance, so every model with the same
            // id uses the very same key object.
            return String.Intern(s);
        }

        ///<summary>Disposes this particular graph model and all the child-graph models
        /// in a recursive manner.
        ///</summary>
        public virtual void Dispose() {
            // Children are disposed first, while Root and Subgraphs can still be read. DisposeThis
            // clears _rootModel, so running it first would send child lookups to the wrong cache.
            if (!_isDisposed) {
                DisposeChildren();
                DisposeThis();
            }
        }

        internal virtual void DisposeThis() {
        // Guard so that disposing through several paths runs the teardown only once.
        if (_isDisposed) return;
            _isDisposed = true;
            DetachLayouts();
            // Must run before _rootModel is cleared, because it looks up the cache through Root.
            CleanSubmodelProperty();
            _nodeOrLinkProperties = null;
            _properties = null;
            _rootModel = null;
        }

        internal virtual void CleanSubmodelProperty() 
        {
            // A root model has no Root, so it keeps no entry for itself and skips this.
            AbstractGraphModel rootModel 
                = (AbstractGraphModel) Root;
            if (rootModel != null) {
                // remove the graph model from the root graph model
                // cache (not the most efficient)
                IGraphModel parent = Parent;
                if (parent != null) {
                    ICollection subgraphList = parent.Subgraphs;
                    // Searching every sibling subgraph costs time in proportion to the parent's
                    // subgraph count on each disposal.
                    foreach(object subgraph in subgraphList) {
                        object tmpChildGraphModel 
                            = rootModel.GetStoredGraphModel(subgraph);
                        if (tmpChildGraphModel == this) {
                            rootModel.RemoveStoredGraphModel(subgraph);
                        } 
                    }
                }
            }
        }
            
        private void DetachLayouts() {
            if (_attachedLayouts == null) return;
            // The snapshot is needed because Detach can call back OnDetach, which removes from
            // _attachedLayouts and may null it during the loop.
            int i = _attachedLayouts.Count;
            object[] arrayOfAttachedLayouts = 
                new object[i];
            _attachedLayouts.CopyTo(0, arrayOfAttachedLayouts, 0, i);
            for (int index = 0; index < i; index++) {
                GraphLayout gl = (GraphLayout) arrayOfAttachedLayouts[index];
                // Only layouts still bound to this model are detached. A layout already moved to
                // another model is left alone.
                if (gl.GetGraphModel() == this)
                    gl.Detach();
            }
            
        }
        
        internal virtual void DisposeChildren() {
            if (_isDisposed)
                return;
            AbstractGraphModel rootModel 
                = (AbstractGraphModel) (Root != null ? Root : this);
            ICollection subgraphList = Subgraphs;
            foreach(object subgraph in subgraphList) {
                IGraphModel childGraphModel = 
                    rootModel.GetStoredGraphModel(subgraph);
                if (childGraphModel != null) 
                    childGraphModel.Dispose();
                // The entry is removed even when no model was cached, which leaves no stale
                // property behind.
                rootModel.RemoveStoredGraphModel(subgraph);
            }
        }
        
        ///<summary>Tells whether the model has already been disposed.
        ///</summary>
        public virtual bool IsDisposed() {return _isDisposed; }

        public virtual void OnAttach(GraphLayout layout) {
            if (_attachedLayouts == null) {
                _attachedLayouts = new ArrayList();
            }
            // The same layout attached twice is kept once, so one OnDetach fully removes it.
            if (!_attachedLayouts.Contains(layout))
                _attachedLayouts.Add(layout);
        }
        
        public virtual void OnDetach(GraphLayout layout) {
            if (_attachedLayouts == null) return;
            _attachedLayouts.Remove(layout);
            // Dropping the empty list keeps the "_attachedLayouts is null" test the only sign of
            // no layouts.
            if (_attachedLayouts.Count == 0)
                _attachedLayouts = null;
        }
        
        public virtual IGraphModel Root { get { return _rootModel; } }

        void SetRootModel(IGraphModel rootModel) {
            _rootModel = rootModel; 
        }

        void StoreGraphModel(object subgraph, AbstractGraphModel graphModel) {
            // A model cached as its own subgraph would make itself its own Root, and GetGraphModel
            // would then recurse without end.
            if (graphModel == this) {
                throw new ArgumentException("The "
                    +"root model cannot be reused for subgraphs");
            }
            // store the subgraph graph model in a cache
            SetProperty(subgraph,_subgraphModelPropertyName, graphModel);
            // Sets the root pointer after the entry is stored, so later GetGraphModel calls on the
            // child forward to this cache.
            if (graphModel != null) graphModel.SetRootModel(this);
        }

        internal void RemoveStoredGraphModel(object subgraph) {
            SetProperty(subgraph,_subgraphModelPropertyName,null);
        }

        internal AbstractGraphModel GetStoredGraphModel(object subgraph)
        { return (AbstractGraphModel)
                GetProperty(subgraph,_subgraphModelPropertyName); }

        
        ///<summary>Create a new or return a cached instance of a graph model for a subgraph.
        /// If Root != null, Root.GetGraphModel(subgraph) is returned.
        /// Otherwise this method calls and returns CreateGraphModel() if a graph model for subgraph has not
        /// already been cached on this.
        /// </summary>
        ///<exception cref="System.ArgumentException">the passed subgraph is null</exception>
        ///<exception cref="System.Exception">when this model or the root model is disposed</exception>
        ///<exception cref="System.Exception">when the graph model stored for subgraph is disposed</exception> 
        ///<exception cref="System.Exception">if CreateGraphModel returns null</exception> 
        ///<exception cref="System.Exception">if CreateGraphModel returns a graph model that is disposed</exception>
        ///<exception cref="System.ArgumentException">if the subgraph
        /// is not a node in the parent graph model</exception>
        public virtual IGraphModel GetGraphModel(object subgraph) {  
            // Hashtable keys cannot be null, so a null subgraph could never be cached.
            if (subgraph == null) 
                throw new ArgumentException("subgraph cannot be null");
            if (IsDisposed()) throw new Exception("Called on disposed model: " + this);
            IGraphModel rootModel = Root;
            if (rootModel != null) {
                if (rootModel.IsDisposed())
                    throw new Exception("root model of " + this + " is disposed");
                // All submodels of a tree share one cache on the root, so the same subgraph always
                // gives the same model whichever submodel is asked.
                return rootModel.GetGraphModel(subgraph);
            }

            AbstractGraphModel graphModel 
                = GetStoredGraphModel(subgraph);
            if (graphModel == null) {
                // to be used in createGraphModel() if needed
                SetProperty(subgraph,_rootModelPropertyName,this);
                graphModel = CreateGraphModel(subgraph);
                // Not reached if CreateGraphModel throws, and the marker then stays set on the
                // subgraph.
                SetProperty(subgraph,_rootModelPropertyName,null);
                if (graphModel == null) 
                    throw new Exception("createGraphModel returned null on "
                      + this + " for subgraph: " + subgraph);
                if (graphModel.IsDisposed()) 
                    throw new Exception("createGraphModel returned a disposed model: "
                      + graphModel + " on " + this 
                      + " for subgraph: " + subgraph);

                // A model with no Parent skips this membership check.
                if (graphModel.Parent != null 
                    && ! graphModel.Parent.IsNode(subgraph)) {
                    throw new ArgumentException("The subgraph "
                    +"must be a node in the parent graph model");
                }
                // store the subgraph graph model in a cache
                StoreGraphModel(subgraph, graphModel);
            } else if (graphModel.IsDisposed()) {
                throw new Exception("The graph model " + graphModel + " stored for " 
                  + subgraph + " on " + this + " is disposed");
            }

            return graphModel;
        }

        ///<summary>The collection of sub-graphs associated with this model.
        ///This property must be overridden in subclasses to provide sub-graph support.
        ///</summary>
        public virtual ICollection Subgraphs {
            // The default gives no subgraphs, so disposal and cache cleanup loop over nothing.
            get { return TranslateUtil.GetEmptyCollection(); }
        }

        ///<summary>The collection of intergraph links associated with this model.
        /// This property must be overridden in subclasses to provide inter-graph link support.
        ///</summary>
        public virtual ICollection InterGraphLinks {
            get { return TranslateUtil.GetEmptyCollection(); }
        }

        ///<summary>Tells whether or not this object is an intergraph link in this graph model.
        /// This method must be overridden in subclasses to provide inter-graph link support.
        ///</summary>
        public virtual bool IsInterGraphLink(object obj) {
            return false;
        }
 
        ///<summary>Tells whether or not this object is a subgraph in this graph model.
        ///This method must be overridden in subclasses to provide sub-graph support.
        ///</summary>
        public virtual bool IsSubgraph(object obj) {
            return false; 
        }

        ///<summary>Tells whether or not the structure, geometry 
        /// or parameters of the given layout are not up to date.
        ///<para>
        ///This method can be overridden in subclasses to refine the heuristic 
        ///that decides whether layout is needed.
        ///</para>
        ///</summary>
        public virtual bool IsLayoutNeeded(GraphLayout layout) {
        // Any one of the three stale flags is enough to ask for a new layout.
        return !layout.StructureUpToDate
            || !layout.GeometryUpToDate
            || !layout.ParametersUpToDate;
        }

        ///<summary>
        ///This method is invoked on this object before each layout.
        ///<para>
        ///The default implementation does nothing. 
        ///It can be overridden in subclasses if some preprocessing
        ///of the model is needed before running the layout.</para>
        ///</summary>
        public virtual void BeforeLayout(GraphLayout layout) { return; }

        ///<summary>This method is invoked on this object after each layout.
        ///<para>
        ///The default implementation does nothing. 
        ///It can be overridden in subclasses if some postprocessing
        ///of the model is needed after running the layout.</para>
        ///</summary>
        public virtual void AfterLayout(GraphLayout layout) { return; }

        ///<summary>Sets the given key-value pair as a property on the given node or link.
        /// A null value removes the property.
        ///</summary>
        public virtual void SetProperty(object nodeOrLink, string key, object val) 
        {
            // The table is created lazily. 300 is only the starting capacity and it grows as
            // needed.
            if (_nodeOrLinkProperties == null)
                _nodeOrLinkProperties =
                    new Hashtable(300);
            IPropertyContainer props =
                (IPropertyContainer) _nodeOrLinkProperties[nodeOrLink];
            // A null value means remove. The container is never created for a removal.
            if (val != null) {
                if (props == null) {
                    props =
                        new DefaultPropertyContainer();
                    _nodeOrLinkProperties[nodeOrLink] = props;
                }
                props.SetProperty(key,val);
            } else {
                if (props != null) {
                    props.SetProperty(key,null);
                    // Removing the empty container keeps the table from holding one entry for
                    // every node that ever had a property.
                    if (props.IsEmpty()) {
                        _nodeOrLinkProperties.Remove(nodeOrLink);
                    }
                }
            }
        }

        ///<summary>Gets the value for the given key saved as a property on the given node or link.
        ///</summary>
        public virtual object GetProperty(object nodeOrLink, 
                                          string key) 
        {
            if (_nodeOrLinkProperties == null)
                return null;

            object props 
                = _nodeOrLinkProperties[nodeOrLink];
            if (props != null) {
                // A node or link with no container yields null, the same as a missing key.
                return ((IPropertyContainer)props).GetProperty(key);
            }
            return null;
        }

        ///<summary>Sets the (key, value) pair as a property for the model itself.
        ///</summary>
        public virtual void SetProperty(string key, object val) {
            if (_properties == null)
                _properties = new DefaultPropertyContainer();
            _properties.SetProperty(key,val);
        }

        ///<summary>
        ///Gets the value for the given key saved as a property for the model itself.
        ///</summary>
        public virtual object GetProperty(string key) {
            if (_properties == null) return null;
            return _properties.GetProperty(key);
        }
        
        ///<summary>
        /// Occurs when the contents of this graph model change.
        ///</summary>
        public event GraphModelContentsChangedEventHandler ContentsChanged {
            // The Synchronized accessors lock on this instance while the handler is changed.
            // FireEvent reads the field without taking that lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {_ContentsChanged += value;}
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {_ContentsChanged -= value;}
            }
        
        ///<summary>
        ///Fires a GraphModelContentsChangedEventArgs to all listeners.
        ///This method is called by the graph model when updating itself.
        ///</summary>
        public void FireEvent(object nodeOrLink,
                              GraphModelContentsChangedEventAction eventType,
                              bool updating)
        {
            // Types seen while updating are gathered so that EndUpdate can report them all
            // together.
            if (updating)
                _eventTypesDuringAdjSession |= eventType;
                           
            if (updating)
                eventType |= GraphModelContentsChangedEventAction.Updating;
            
            // Clears the Updating bit and the EndUpdate bit from the event, so in the end neither
            // is sent by a per-object event.
            eventType &= ~GraphModelContentsChangedEventAction.
                Updating_And_EndUpdate;
            
            GraphModelContentsChangedEventArgs enew 
                = new GraphModelContentsChangedEventArgs(this,eventType,nodeOrLink);
            FireEvent(enew);
        }
        
        ///<summary>
        /// This method must be called whenever the Graph Layouts should stop
        /// updating their internal state.
        ///
        /// After each BeginUpdate must also come a corresponding EndUpdate.
        /// 
        /// It sends a GraphModelContentsChangedEventArgs
        /// with object == null and the BeginUpdate event type.
        ///</summary>
        public void BeginUpdate() {
            GraphModelContentsChangedEventAction eventType = 
                GraphModelContentsChangedEventAction.BeginUpdate;
            GraphModelContentsChangedEventArgs enew 
                = new GraphModelContentsChangedEventArgs(this,eventType,null);
            FireEvent(enew);
        }

        ///<summary>
        /// This method must be called whenever the Graph Layouts can
        /// continue updating their internal state.
        ///
        /// It sends a GraphModelContentsChangedEventArgs
        /// with object == null and the EndUpdate event type, combined
        /// with the event types fired while updating since the last call.
        ///</summary>
        public void EndUpdate() {
            GraphModelContentsChangedEventAction eventType 
                = GraphModelContentsChangedEventAction.EndUpdate
                | _eventTypesDuringAdjSession;

            // Leaves out Updating and BeginUpdate, so the closing event carries EndUpdate plus the
            // gathered change types.
            eventType &= ~GraphModelContentsChangedEventAction.
                Updating_And_BeginUpdate;

            GraphModelContentsChangedEventArgs enew 
                = new GraphModelContentsChangedEventArgs(this,eventType,null);
            // Reset before listeners run, so changes fired from a handler begin a new gathering.
            _eventTypesDuringAdjSession 
                = 0;
            FireEvent(enew);
        }
        
        ///<summary>
        /// Notifies all listeners of the given event.
        ///</summary>
        protected virtual void FireEvent(GraphModelContentsChangedEventArgs e)
        {
            // Without listeners the event is dropped. The type gathered by FireEvent is still kept
            // for EndUpdate.
            if (_ContentsChanged != null) {
                _ContentsChanged(this, e);
            }
        }

        ///<summary>
        /// Tells whether a connection point of a link can be freely moved on a node.
        /// The default implementation returns true for all objects.
        ///</summary>
        public virtual bool HasMoveableConnectionPoint(object link, bool origin) {
            return true;
        }

        ///<summary>
        /// Tells whether a connection point of a link is fixed on the node.
        /// The default implementation returns false for all objects.
        ///</summary>
        public virtual bool HasPinnedConnectionPoint(object link, bool origin) {
            return false;
        }

        ///<summary> Gets the width of the given link.
        /// The default implementation returns 1.
        /// </summary>
        public virtual float GetLinkWidth(object link) { return 1; }
    }
}
