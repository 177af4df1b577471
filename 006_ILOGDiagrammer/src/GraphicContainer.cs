/*
 * Provides the abstract base for graphics that hold child graphics, and it does three jobs. For
 * geometry, it maps coordinates between nested containers and views. Hit testing, intersection and
 * painting push ChildTransform onto the DrawingContext and then call abstract per-child methods.
 * For events, change, invalidation and hierarchy events bubble up the Parent chain, while
 * parent-change notifications flow down only to children that opted in and are recorded in a
 * tracking set. For layout, it keeps graph and link layouts inside a per-container recursive
 * multiple layout stored in Properties, refreshes sublayouts before a layout runs, and runs
 * layout-check passes from the root before each paint.
 */
namespace ILOG.Diagrammer
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.Serialization;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.GraphLayout;

    /// <summary>
    /// Defines a graphic that can contain child graphical objects.
    /// </summary>
    [DesignerSerializer(typeof(ILOG.Diagrammer.Design.GraphicContainerXmlSerializer), typeof(ILOG.Diagrammer.Serialization.ObjectXmlSerializerBase))]
    [Designer("ILOG.Diagrammer.Design.GraphicContainerDesigner, ILOG.Diagrammer, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
    [Anchor(typeof(DelegateAnchor))]
    public abstract class GraphicContainer : GraphicObject, IManageChildren, ISupportInitialize
    {
        /// <summary>
        /// Direct children whose ShouldReceiveParentChangeNotifications was true when they were
        /// added or last re-tracked. It is kept null rather than empty, so a non-null set means at
        /// least one child is tracked. ShouldReceiveParentChangeNotifications relies on exactly
        /// that null test.
        /// </summary>
        private HashSet _childrenToNotify;

        /// <summary>
        /// Bit field holding the four flags declared below. Because it is a byte, every flag must
        /// be a distinct bit. Clearing casts the complement back to byte, because ~ on a byte
        /// yields an int.
        /// </summary>
        private byte _flags;

        /// <summary>
        /// Set between BeginInit and EndInit. While it is set, OnGraphicChanging and
        /// OnGraphicChanged return at once, so no change notifications leave the container.
        /// </summary>
        private static readonly byte INITIALIZING    = 0x01;

        /// <summary>
        /// Set for the duration of PaintContent. LayoutPropertyChanged ignores layout property
        /// changes while it is set, so changes made during painting cannot invalidate sublayouts.
        /// </summary>
        private static readonly byte IN_PAINT_CONTENT = 0x02;

        /// <summary>
        /// Reentrancy guard for LayoutPropertyChanged. It stays set while a layout property change
        /// is handled, so changes caused by that handling are ignored.
        /// </summary>
        private static readonly byte BLOCK_RECURSION = 0x04;

        /// <summary>
        /// Set on a container and all its ancestors by InvalidateSubLayouts, and cleared by
        /// RefreshSubLayouts once that container's subgraph layouts have been rebuilt.
        /// </summary>
        private static readonly byte SUBLAYOUTS_INVALID = 0x08;

        /// <summary>
        /// NotifyChildren forwards a change to tracked children only when its GraphicChange bits
        /// overlap this mask. Any other change stops at this container.
        /// </summary>
        private static readonly GraphicChange ParentChangeMask = (GraphicChange)0x160;

        /// <summary>
        /// Each of these static objects is only a key into the inherited Events list. Being
        /// separate instances keeps the handler lists of different events apart.
        /// </summary>
        private static readonly object EventChildInvalidated = new object();

        private static readonly object EventChildrenHierarchyChanged = new object();

        private static readonly object EventChildChanging = new object();

        private static readonly object EventChildChanged = new object();

        private static readonly object EventQueryCollapsedAnchor = new object();

        /// <summary>
        /// Static key under which the LinkCrossings instance, if any, is stored in this object's
        /// Properties.
        /// </summary>
        private static readonly object _linkCrossingsProperty = new object();

        /// <summary>
        /// Unlike the static keys, these keys are created per instance. They are only ever used
        /// against this same instance's Properties, where an absent entry means the default value.
        /// </summary>
        private object _graphLayoutProperty = new object();

        private object _linkLayoutProperty = new object();

        private object _layoutRecursivelyProperty = new object();

        private object _graphLayoutActiveProperty = new object();

        private object _linkLayoutActiveProperty = new object();

        /// <summary>
        /// Occurs when a child of this container needs to be repainted.
        /// </summary>
        [Browsable(false)]
        public event GraphicObjectInvalidatedEventHandler ChildInvalidated
        {
            // Invalidate and InvalidateChild look up this key first and skip building event
            // arguments when no handler is registered.
            add
            {
                Events.AddHandler(EventChildInvalidated, value);
            }
            remove
            {
                Events.RemoveHandler(EventChildInvalidated, value);
            }
        }

        /// <summary>
        /// Occurs when children are added to or removed from this container hierarchy.
        /// </summary>
        [Browsable(false)]
        public event ChildrenHierarchyChangeEventHandler ChildrenHierarchyChanged
        {
            // Because OnChildrenHierarchyChanged also calls the parent, handlers here also receive
            // adds and removes made in any descendant container. The args source is the container
            // that changed.
            add
            {
                Events.AddHandler(EventChildrenHierarchyChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventChildrenHierarchyChanged, value);
            }
        }

        /// <summary>
        /// Occurs after a child of this container has changed.
        /// </summary>
        [Browsable(false)]
        public event GraphicChangeEventHandler ChildChanged
        {
            // Handlers here receive changes from direct children and, through OnChildChanged
            // bubbling, from every descendant container below.
            add
            {
                Events.AddHandler(EventChildChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventChildChanged, value);
            }
        }

        /// <summary>
        /// Occurs before a child of this container changes.
        /// </summary>
        [Browsable(false)]
        public event GraphicChangeEventHandler ChildChanging
        {
            // Like ChildChanged, this event receives notifications bubbled up from descendant
            // containers, before the change takes place.
            add
            {
                Events.AddHandler(EventChildChanging, value);
            }
            remove
            {
                Events.RemoveHandler(EventChildChanging, value);
            }
        }

        /// <summary>
        /// Occurs when the anchor to use for a link connected to a collapsed child is queried.
        /// </summary>
        [
        LocalizedCategory("Behavior"),
        LocalizedDescription("GraphicContainer_QueryCollapsedAnchorDescription")
        ]
        public event QueryCollapsedAnchorEventHandler QueryCollapsedAnchor
        {
            // Read only by OnQueryCollapsedAnchor, which hands the anchor a handler supplies back
            // to the caller.
            add
            {
                Events.AddHandler(EventQueryCollapsedAnchor, value);
            }
            remove
            {
                Events.RemoveHandler(EventQueryCollapsedAnchor, value);
            }
        }

        /// <summary>
        /// Constructs a new graphic container.
        /// </summary>
        protected GraphicContainer()
        {
        }

        /// <summary>
        /// This is a single flag, not a counter: one EndInit clears it even after two BeginInit
        /// calls.
        /// </summary>
        [Browsable(false)]
        public bool IsInitializing
        {
            get
            {
                return (this._flags & INITIALIZING) != 0;
            }
        }

        /// <summary>
        /// Marks the beginning of the container's initialization
        /// phase.
        /// </summary>
        /// <seealso cref="System.ComponentModel.ISupportInitialize.BeginInit()"/>
        /// <seealso cref="EndInit"/>
        public virtual void BeginInit()
        {
            // BeginUpdate runs first and EndInit calls EndUpdate last, so the update bracket
            // encloses the whole initialization, including the GeometryBounds notification sent at
            // its end.
            this.BeginUpdate();
            this._flags |= INITIALIZING;
        }

        /// <summary>
        /// Marks the end of the container's initialization phase.
        /// </summary>
        /// <remarks>
        /// The initialization phase typically includes initializing all the
        /// children of the container.
        /// </remarks>
        /// <seealso cref="System.ComponentModel.ISupportInitialize.EndInit()"/>
        /// <seealso cref="BeginInit" />
        public virtual void EndInit()
        {
            // LinkCrossingsInternal is used instead of LinkCrossings so that ending initialization
            // does not create a default crossings object. An existing one is simply bound to this
            // container again.
            LinkCrossings crossings = this.LinkCrossingsInternal;
            if (crossings != null)
            {
                crossings.Container = this;
            }
            // The flag must be cleared before OnGraphicChanged is called, because that override
            // returns early while initializing and would otherwise drop the bounds notification.
            this._flags &= (byte)~INITIALIZING;
            this.OnGraphicChanged(GraphicChange.GeometryBounds);
            this.EndUpdate();
        }

        /// <summary>
        /// Gets crossing management scheme used for all the links connected on the descendents of this container.
        /// </summary>
        [
        Localizable(true),
        MergableProperty(false),
        TypeConverter(typeof(ExpandableObjectConverter)),
        LocalizedCategory("Behavior"),
        LocalizedDescription("GraphicContainer_LinkCrossingsDescription"),
        AmbientValue(null)
        ]
        public LinkCrossings LinkCrossings
        {
            // The getter never returns null. When nothing is stored it creates a default
            // LinkCrossings, stores it and binds it to this container. Code that must not trigger
            // this side effect reads the store directly.
            get
            {
                LinkCrossings crossings = this.Properties[_linkCrossingsProperty] as LinkCrossings;
                if (crossings == null)
                {
                    crossings = new LinkCrossings();
                    this.Properties[_linkCrossingsProperty] = crossings;
                    crossings.Container = this;
                }
                return crossings;
            }
            // The previous instance is detached by setting its Container to null before the new
            // one is stored and attached. Assigning null removes the entry, so the next get builds
            // a fresh default.
            set
            {
                LinkCrossings crossings = this.Properties[_linkCrossingsProperty] as LinkCrossings;
                if (crossings != null)
                {
                    crossings.Container = null;
                }
                if (value != null)
                {
                    this.Properties[_linkCrossingsProperty] = value;
                }
                else
                {
                    this.Properties.Remove(_linkCrossingsProperty);
                }
                if (value != null)
                {
                    value.Container = this;
                }
            }
        }

        /// <summary>
        /// Follows the designer ShouldSerialize convention. The value is written only when an
        /// instance was actually created and differs from its defaults, so lazily created defaults
        /// are not serialized.
        /// </summary>
        private bool ShouldSerializeLinkCrossings()
        {
            LinkCrossings crossings = this.Properties[_linkCrossingsProperty] as LinkCrossings;
            return crossings != null && !crossings.IsDefault();
        }

        /// <summary>
        /// Raw access to the stored crossings without lazy creation. Unlike the public property, it
        /// may return null.
        /// </summary>
        internal LinkCrossings LinkCrossingsInternal
        {
            get
            {
                return this.Properties[_linkCrossingsProperty] as LinkCrossings;
            }
        }

        /// <summary>
        /// Indicates if message sent to the container should be dispatched to the child object instead.
        /// </summary>
        /// <remarks>
        /// <para>When this property returns false, mouse and keyboard events sent to the container
        /// will be dispatched to the container instead of being dispatched to the child object
        /// directly. Events sent to the keyboard receiver will also be directed to the container
        /// object regardless of the identity of the keyboard receiver. As such, this value also
        /// determines precedence of event targets vs. keyboard receiver.</para>
        /// <para>This does not change the behavior of other events and properties, such as
        /// focus or selection events or CanHitTest and HitTest.</para>
        /// </remarks>
        internal virtual bool DispatchEventsToChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// With no handler registered, containerAnchor is null. Otherwise the whole multicast
        /// handler runs against one args object, and whatever ContainerAnchor holds after the last
        /// handler is returned.
        /// </summary>
        protected internal virtual void OnQueryCollapsedAnchor(Anchor originalAnchor, out Anchor containerAnchor)
        {
            QueryCollapsedAnchorEventHandler handler = Events[EventQueryCollapsedAnchor] as QueryCollapsedAnchorEventHandler;
            if (handler != null)
            {
                var args = new QueryCollapsedAnchorEventArgs(originalAnchor);
                handler(this, args);
                containerAnchor = args.ContainerAnchor;
            }
            else
            {
                containerAnchor = null;
            }
        }

        /// <summary>
        /// Default is true. Overrides can turn off collapsed-anchor substitution for their
        /// children.
        /// </summary>
        internal virtual bool SupportsCollapsedAnchor()
        {
            return true;
        }

        /// <summary>
        /// Default is false. Overrides opt in to link reparenting.
        /// </summary>
        protected internal virtual bool SupportsLinkReparenting
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// PaintCore and HitTestCore show the direction of this transform: it maps children's
        /// coordinates into this container's coordinates, and its inverse maps back. Identity means
        /// children share the container's space.
        /// </summary>
        [Browsable(false)]
        public virtual Transform ChildTransform
        {
            get
            {
                return Transform.Identity;
            }
        }

        /// <summary>
        /// Empty hook for subclasses that can change ChildTransform. Nothing in this class calls
        /// it.
        /// </summary>
        protected virtual void OnChildTransformChanged(Transform newvalue, Transform oldvalue)
        {
        }

        /// <summary>
        /// GetTransformToView starts with this container's ChildTransform. Multiplying by its
        /// inverse on the left cancels that first factor, and LogicalChildTransform is then put in
        /// its place. The result maps the children's logical coordinates to the view. With the
        /// default LogicalChildTransform it equals GetTransformToView.
        /// </summary>
        internal Transform GetLogicalTransformToView(IDiagramView view)
        {
            Transform t = GetTransformToView(view);
            t = ChildTransform.Inverse() * t;
            t = LogicalChildTransform * t;
            return t;
        }

        /// <summary>
        /// Returns the transformation that converts coordinates
        /// from this container's local coordinates into
        /// coordinates in another container's local coordinates.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>
        /// The transformation that maps object's coordinates to this
        /// container's coordinates.
        /// </returns>
        public Transform GetTransformToView(IDiagramView view)
        {
            // Combines the path up to the view's Content container with view.Transform, which is
            // applied last. A product A * B here means apply A, then B.
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }
            Transform t = GetTransformToContainer(view.Content);
            t = t * view.Transform;
            return t;
        }

        /// <summary>
        /// Returns the transformation that converts coordinates
        /// from this container's local coordinates into
        /// coordinates in another container's local coordinates.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <returns>
        /// The transformation that maps object's coordinates to this
        /// container's coordinates.
        /// </returns>
        public Transform GetTransformToContainer(GraphicContainer container)
        {
            // Climbs from this container until it reaches either the target or the first container
            // that is an ancestor of the target. At each level it accumulates ChildTransform and
            // then Transform. If the target was not reached directly, it climbs from the target to
            // that meeting point in the same way and appends the inverse. Example: siblings A and
            // B under root R give A.ChildTransform * A.Transform * (B.ChildTransform *
            // B.Transform) inverse.
            if (container == null)
            {
                throw new ArgumentNullException("container");
            }
            // Same container: children spaces coincide, so no conversion is needed.
            if (container == this)
            {
                return Transform.Identity;
            }
            GraphicContainer c = this;
            Transform t = Transform.Identity;
            // Stops at the target itself or at the first common ancestor. If the target is a
            // descendant of this container, the loop does not run at all, because this container
            // is already its ancestor.
            while (c != null && c != container && !c.IsAncestorOf(container))
            {
                Transform pt = c.ChildTransform;
                Transform ot = c.Transform;
                t = t * pt;
                t = t * ot;
                c = c.Parent;
            }
            // Reaching a null parent means this container and the target have no common ancestor.
            if (c == null)
            {
                throw new ArgumentException("object is not located in this hierarchy.");
            }
            if (c == container)
            {
                return t;
            }
            Transform ct = Transform.Identity;
            // c is an ancestor of the target here, so this climb always ends at c. ct then maps
            // the target's children space up into c's children space, and its inverse maps back
            // down.
            while (container != c)
            {
                Transform pt = container.ChildTransform;
                Transform ot = container.Transform;
                ct = ct * pt;
                ct = ct * ot;
                container = container.Parent;
            }
            t = t * ct.Inverse();
            return t;
        }

        /// <summary>
        /// Default is false. Overrides opt in to auto-sizing children.
        /// </summary>
        [Browsable(false)]
        public virtual bool SupportsChildAutoSizing
        {
            get
            {
                return false;
            }
        }

        /// <seealso cref="SupportsChildManagement"/>
        bool IManageChildren.SupportsChildManagement
        {
            // The IManageChildren members are implemented explicitly and only forward to the
            // protected virtual members, so subclasses customize behavior by overriding those.
            get
            {
                return this.SupportsChildManagement;
            }
        }

        /// <summary>
        /// Default is false. The matching AddChildren, InsertChildren and RemoveChildren throw
        /// NotSupportedException unless a subclass overrides them.
        /// </summary>
        [Browsable(false)]
        protected internal virtual bool SupportsChildManagement
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// By default only a top-level container, one with no Parent, accepts reparenting of its
        /// children.
        /// </summary>
        [Browsable(false)]
        protected internal virtual bool SupportsChildReparenting
        {
            get
            {
                return this.Parent == null;
            }
        }

        [Browsable(false)]
        protected internal virtual bool SupportsChildSelection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Default is false. ShouldStartMultipleChildrenSelection returns this value by default.
        /// </summary>
        [Browsable(false)]
        protected internal virtual bool SupportsMultipleChildSelection
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps the child in a one-element array. With the base AddChildren it throws
        /// NotSupportedException.
        /// </summary>
        internal void AddChild(GraphicObject child)
        {
            this.AddChildren(new GraphicObject[] { child });
        }

        void IManageChildren.AddChildren(GraphicObject[] children)
        {
            this.AddChildren(children);
        }

        /// <summary>
        /// Base implementation always throws. Subclasses that hold children override this and the
        /// related insert, remove and z-order members.
        /// </summary>
        protected internal virtual void AddChildren(GraphicObject[] children)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Single-child convenience over InsertChildren. It inherits that method's
        /// NotSupportedException in the base class.
        /// </summary>
        internal void InsertChild(int index, GraphicObject child)
        {
            this.InsertChildren(index, new GraphicObject[] { child });
        }

        void IManageChildren.InsertChildren(int index, GraphicObject[] children)
        {
            this.InsertChildren(index, children);
        }

        protected internal virtual void InsertChildren(int index, GraphicObject[] children)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Single-child convenience over RemoveChildren. It inherits that method's
        /// NotSupportedException in the base class.
        /// </summary>
        internal void RemoveChild(GraphicObject child)
        {
            this.RemoveChildren(new GraphicObject[] { child });
        }

        void IManageChildren.RemoveChildren(GraphicObject[] children)
        {
            this.RemoveChildren(children);
        }

        protected internal virtual void RemoveChildren(GraphicObject[] children)
        {
            throw new NotSupportedException();
        }

        ICollection IManageChildren.LogicalChildren
        {
            get
            {
                return this.LogicalChildren;
            }
        }
        
        /// <summary>
        /// Gets a collection of all the direct logical children of this container.
        /// </summary>
        [Browsable(false)]
        protected internal virtual ICollection LogicalChildren
        {
            // Computed on each access by DiagramUtil.GetLogicalChildren. It can differ from
            // Children when subclasses separate logical from physical parentage.
            get
            {
                return DiagramUtil.GetLogicalChildren(this);
            }
        }

        /// <summary>
        /// Tests if the specified object is a logical child of this container.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// true if the object is a logical child of this container.
        /// </returns>
        protected internal virtual bool IsLogicalParent(GraphicObject obj)
        {
            // Default rule: an object is a logical child exactly when this container is its
            // physical Parent.
            return obj.Parent == this;
        }

        ICollection IManageChildren.Children
        {
            get
            {
                return this.Children;
            }
        }
        
        /// <summary>
        /// Gets a collection of all the direct children of this container.
        /// </summary>
        [Browsable(false)]
        protected internal virtual ICollection Children
        {
            // Default is an empty collection, newly allocated on every access, so recursive walks
            // over Children end at the base class.
            get
            {
                return new GraphicObject[] { };
            }
        }

        int IManageChildren.GetChildZOrder(GraphicObject child)
        {
            return this.GetChildZOrder(child);
        }

        /// <seealso cref="GraphicObject.ZOrder"/>
        /// <seealso cref="SetChildZOrder"/>
        protected internal virtual int GetChildZOrder(GraphicObject child)
        {
            // Default z-order is 0 for any child, including objects that are not children.
            return 0;
        }

        void IManageChildren.SetChildZOrder(GraphicObject child, int zorder)
        {
            this.SetChildZOrder(child, zorder);
        }

        /// <seealso cref="GraphicObject.ZOrder"/>
        /// <seealso cref="GetChildZOrder"/>
        protected internal virtual void SetChildZOrder(GraphicObject child, int zorder)
        {
            // Base implementation always throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the transform from the coordinate system of
        /// this container to the coordinate system where its children
        /// are in as seen by the functional layout mechanism which
        /// is used to compute layouts of links.
        /// </summary>
        Transform IManageChildren.LogicalChildTransform
        {
            get
            {
                return this.LogicalChildTransform;
            }
        }

        /// <summary>
        /// Gets the transform from the coordinate system of
        /// this container to the coordinate system where its children
        /// are in as seen by the functional layout mechanism which
        /// is used to compute logical layouts of children.
        /// </summary>
        protected internal virtual Transform LogicalChildTransform
        {
            // Defaults to ChildTransform. GetIntersectObjects and GetLogicalTransformToView use
            // this instead of ChildTransform.
            get
            {
                return this.ChildTransform;
            }
        }

        /// <summary>
        /// Indeicates if the specified object is a direct logical child of this container.
        /// </summary>
        /// <returns>
        /// true if the specified object is a direct logical child of this container.
        /// </returns>
        /// <seealso cref="GraphicObject.LogicalParent" />
        /// <remarks>
        /// This property returns false if the specified object is not contained anywhere within
        /// this container hierarchy at all. It also returns false if the specified object is merely
        /// a descendent of this container, but not a direct logical child.
        /// </remarks>
        public bool IsALogicalChild(GraphicObject obj)
        {
            // Compares with ReferenceEquals, so any == operator overload is bypassed. The method
            // is not virtual and does not call IsLogicalParent, so overriding that method does not
            // change this result.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            return ReferenceEquals(obj.Parent, this);
        }

        /// <seealso cref="GraphicObject.CanConnect"/>
        /// <seealso cref="GraphicObject.CanConnectCore"/>
        public virtual bool CanConnectChild(GraphicObject obj, ILink link, bool start)
        {
            // The base rule defers to the child's own CanConnect. The link and start arguments are
            // unused here and are available to overrides.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            return obj.CanConnect;
        }

        /// <seealso cref="GraphicObject.CanSelect"/>
        /// <seealso cref="GraphicObject.CanSelectCore"/>
        /// <seealso cref="SupportsChildSelection"/>
        /// <seealso cref="OnChildrenAdded"/>
        /// <seealso cref="OnChildrenRemoved"/>
        public virtual bool CanSelectChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Base rule: selection is allowed exactly when the child itself allows it.
            return obj.CanSelect;
        }

        /// <seealso cref="GraphicObject.CanMove" />
        /// <seealso cref="GraphicObject.CanMoveCore" />
        /// <remarks>
        /// Container implementation of this method should only return true for objects that
        /// are accepted by this.CanReparentChild as well. If moving an
        /// object to a specified location forces a change in the parenting structure, then
        /// the parent should be given an opportunity to reparent this object.
        /// </remarks>
        public virtual bool CanMoveChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Base rule defers to the child's own CanMove flag.
            return obj.CanMove;
        }

        /// <seealso cref="GraphicObject.CanReparent"/>
        /// <seealso cref="GraphicObject.CanReparentCore"/>
        public virtual bool CanReparentChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Base rule defers to the child's own CanReparent flag.
            return obj.CanReparent;
        }

        /// <summary>
        /// Indicates whether the specified object can be dropped inside this container.
        /// </summary>
        /// <param name="obj">
        /// The object for which to test if drop is allowed.
        /// </param>
        /// <remarks>
        /// Drag and drop resumes to a reparenting if the dragged object is accepted by the new parent.
        /// </remarks>
        public virtual bool CanDropChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Same base answer as CanReparentChild, since dropping into a container amounts to
            // reparenting the dropped object.
            return obj.CanReparent;
        }

        /// <summary>
        /// Indicates whether an object of the specified type can be dropped inside this container.
        /// </summary>
        /// <param name="type">
        /// The type of object for which to test if drop is allowed.
        /// </param>
        /// <remarks>
        /// This method is a hook used during drag and drop to indicate whether, given a specific type,
        /// such a drop operation has a chance of succeeding. This method can not be expected to give
        /// a definitive result, as specific object properties are not accessible to this method.
        /// Use <see cref="GraphicContainer.CanDropChild(GraphicObject)"/>  to get definitive result
        /// on an actual instance of an object.
        /// </remarks>
        public virtual bool CanDropChild(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            // Accepts GraphicObject itself and any type derived from it, abstract types included.
            // Unrelated types return false.
            return typeof(GraphicObject).IsAssignableFrom(type);
        }

        /// <seealso cref="GraphicObject.CanCopy"/>
        public virtual bool CanCopyChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            return obj.CanCopy;
        }

        /// <seealso cref="GraphicObject.CanResize"/>
        /// <seealso cref="GraphicObject.CanResizeCore"/>
        public virtual bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // The orientation argument is ignored here, so the answer is the child's CanResize for
            // both directions.
            return obj.CanResize;
        }

        /// <seealso cref="GraphicObject.CanRotate"/>
        /// <seealso cref="GraphicObject.CanRotateCore" />
        public virtual bool CanRotateChild(GraphicObject obj)
        {
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }
            // Base rule defers to the child's own CanRotate flag.
            return obj.CanRotate;
        }

        protected internal virtual bool ShouldDispatchSelectionEvents(GraphicObject child)
        {
            // The decision is delegated entirely to SelectionGraphic.ReflectShouldDispatchEvent
            // with this container as the parent.
            if (SelectionGraphic.ReflectShouldDispatchEvent(child, this)) return true;
            return false;
        }

        internal virtual bool ShouldStartMultipleChildrenSelection(GraphicObject child)
        {
            // The child argument is ignored. The answer depends only on
            // SupportsMultipleChildSelection.
            return this.SupportsMultipleChildSelection;
        }

        /// <summary>
        /// Called when a child's opt-in to parent notifications may have flipped. The method keeps
        /// the tracking set in step and reports a flip of this container's own need. Example: the
        /// set holds only this child and the base property is false. The child opts out, so the set
        /// empties and becomes null, the property falls from true to false, and
        /// OnShouldReceiveParentChangeNotificationsChanged runs.
        /// </summary>
        internal void ChildTrackingOfParentChangesChanged(GraphicObject child)
        {
            bool oldReceive = this.ShouldReceiveParentChangeNotifications;
            if (child.ShouldReceiveParentChangeNotifications)
            {
                if (this._childrenToNotify == null)
                {
                    this._childrenToNotify = new HashSet();
                }
                this._childrenToNotify.Add(child);
            }
            else
            {
                if (this._childrenToNotify != null)
                {
                    this._childrenToNotify.Remove(child);
                    if (this._childrenToNotify.Count == 0)
                    {
                        this._childrenToNotify = null;
                    }
                }
            }
            // Compared against the value captured before the set changed, so the notification
            // fires only on a real true-to-false or false-to-true flip.
            if (this.ShouldReceiveParentChangeNotifications != oldReceive)
            {
                this.OnShouldReceiveParentChangeNotificationsChanged();
            }
        }

        /// <summary>
        /// A container needs parent notifications whenever any child is tracked, so the need
        /// spreads upward through nested containers as well as from the base rule.
        /// </summary>
        protected internal override bool ShouldReceiveParentChangeNotifications
        {
            get
            {
                return this._childrenToNotify != null || base.ShouldReceiveParentChangeNotifications;
            }
        }

        /// <seealso cref="OnChildrenRemoving"/>
        /// <seealso cref="OnChildrenRemoved"/>
        /// <seealso cref="OnChildrenAdded"/>
        protected internal virtual void OnChildrenAdding(IEnumerable<GraphicObject> children)
        {
            // Sent before the children are attached. Only children that opt in receive
            // OnParentChanging, each with a HierarchyMask change whose source is this container.
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.HierarchyMask);
            foreach (var child in children)
            {
                if (child.ShouldReceiveParentChangeNotifications)
                {
                    child.OnParentChanging(args);
                }
            }
        }

        /// <seealso cref="OnChildrenRemoving"/>
        /// <seealso cref="OnChildrenAdding"/>
        /// <seealso cref="OnChildrenRemoved"/>
        protected internal virtual void OnChildrenAdded(IEnumerable<GraphicObject> children)
        {
            // The order matters. First each child's Parent is set and opted-in children are
            // tracked, then a flip of this container's own need is reported, then the hierarchy
            // event is raised so it bubbles up, and only then do the opted-in children get
            // OnParentChanged. The local list limits that final notice to the children added in
            // this call.
            bool oldReceiving = this.ShouldReceiveParentChangeNotifications;
            List<GraphicObject> childrenToNotify = new List<GraphicObject>();
            bool hasContainers = false;
            foreach (var child in children)
            {
                // The parent is assigned before the opt-in test and before any event, so hierarchy
                // handlers and the children themselves already see the new parent.
                child.SetParent(this);
                if (child.ShouldReceiveParentChangeNotifications)
                {
                    if (this._childrenToNotify == null)
                    {
                        this._childrenToNotify = new HashSet();
                    }
                    this._childrenToNotify.Add(child);
                    childrenToNotify.Add(child);
                }
                if (child is GraphicContainer)
                {
                    hasContainers = true;
                }
            }
            if (this.ShouldReceiveParentChangeNotifications != oldReceiving)
            {
                this.OnShouldReceiveParentChangeNotificationsChanged();
            }
            ChildrenHierarchyChangeEventArgs childrenArgs = new ChildrenHierarchyChangeEventArgs(this, ChildrenHierarchyChangeAction.Add, children);
            this.OnChildrenHierarchyChanged(childrenArgs);
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.HierarchyMask);
            foreach (GraphicObject child in childrenToNotify)
            {
                child.OnParentChanged(args);
            }
            // Nested containers act as subgraphs for layout, so adding one marks the sublayouts of
            // this container and every ancestor as invalid.
            if (hasContainers)
            {
                this.InvalidateSubLayouts();
            }
        }

        /// <seealso cref="OnChildrenRemoved"/>
        /// <seealso cref="OnChildrenAdding"/>
        /// <seealso cref="OnChildrenAdded"/>
        protected internal virtual void OnChildrenRemoving(IEnumerable<GraphicObject> children)
        {
            // No child is notified when nothing is tracked at all, even if a child being removed
            // would opt in.
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.HierarchyMask);
            foreach (var child in children)
            {
                if (this._childrenToNotify != null
                    && child.ShouldReceiveParentChangeNotifications)
                {
                    child.OnParentChanging(args);
                }
            }
        }

        /// <seealso cref="OnChildrenAdding"/>
        /// <seealso cref="OnChildrenAdded"/>
        /// <seealso cref="OnChildrenRemoving"/>
        protected internal virtual void OnChildrenRemoved(IEnumerable<GraphicObject> children)
        {
            // The hierarchy event is raised before SetParent(null), so handlers still see the
            // removed children attached. OnParentChanged comes last, after the parent links are
            // cleared and the tracking set is pruned.
            bool oldReceiving = this.ShouldReceiveParentChangeNotifications;
            ChildrenHierarchyChangeEventArgs childrenArgs = new ChildrenHierarchyChangeEventArgs(this, ChildrenHierarchyChangeAction.Remove, children);
            this.OnChildrenHierarchyChanged(childrenArgs);
            List<GraphicObject> childrenToNotify = new List<GraphicObject>();
            foreach (var child in children)
            {
                child.SetParent(null);
                if (child.ShouldReceiveParentChangeNotifications)
                {
                    // Only children that were found through a non-null tracking set get
                    // OnParentChanged later. Children that opt in while nothing was tracked are
                    // skipped.
                    if (this._childrenToNotify != null)
                    {
                        this._childrenToNotify.Remove(child);
                        childrenToNotify.Add(child);
                    }
                }
            }
            // The set is nulled as soon as it empties, keeping the null-means-none rule. A flip of
            // this container's own need is reported only in that case.
            if (this._childrenToNotify != null && this._childrenToNotify.Count == 0)
            {
                this._childrenToNotify = null;
                if (this.ShouldReceiveParentChangeNotifications != oldReceiving)
                {
                    this.OnShouldReceiveParentChangeNotificationsChanged();
                }
            }
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.HierarchyMask);
            foreach (var child in childrenToNotify)
            {
                child.OnParentChanged(args);
            }
        }

        /// <seealso cref="OnChildZOrderChanged"/>
        protected internal virtual void OnChildZOrderChanging(GraphicObject child)
        {
            // A z-order change is reported as a ZOrderMask change whose source is the child. It
            // goes through OnChildChanging, so it bubbles to every ancestor.
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(child, GraphicChange.ZOrderMask);
            this.OnChildChanging(args);
        }

        /// <seealso cref="OnChildZOrderChanging"/>
        protected internal virtual void OnChildZOrderChanged(GraphicObject child)
        {
            GraphicChangeEventArgs args = new GraphicChangeEventArgs(child, GraphicChange.ZOrderMask);
            this.OnChildChanged(args);
        }

        /// <seealso cref="OnChildrenRemoved"/>
        /// <seealso cref="OnChildrenAdded"/>
        protected virtual void OnChildrenHierarchyChanged(ChildrenHierarchyChangeEventArgs args)
        {
            // Local handlers run first, then the same args object is passed to the parent. Every
            // ancestor therefore sees one event whose source is the container that actually
            // changed.
            ChildrenHierarchyChangeEventHandler handler = Events[EventChildrenHierarchyChanged] as ChildrenHierarchyChangeEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
            if (this.Parent != null)
            {
                this.Parent.OnChildrenHierarchyChanged(args);
            }
        }

        /// <summary>
        /// After its own handling, a container forwards a parent change to its tracked children, so
        /// the notice cascades down through nested containers. NotifyChildren applies its usual
        /// filters.
        /// </summary>
        protected internal override void OnParentChanging(GraphicChangeEventArgs args)
        {
            base.OnParentChanging(args);
            this.NotifyChildren(args, true);
        }

        protected internal override void OnParentChanged(GraphicChangeEventArgs args)
        {
            base.OnParentChanged(args);
            this.NotifyChildren(args, false);
        }

        /// <seealso cref="OnChildChanged"/>
        protected internal virtual void OnChildChanging(GraphicChangeEventArgs args)
        {
            // Raised locally, then repeated on each ancestor with the same args.
            GraphicChangeEventHandler handler = Events[EventChildChanging] as GraphicChangeEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
            if (this.Parent != null)
            {
                this.Parent.OnChildChanging(args);
            }
        }

        /// <seealso cref="OnChildChanging"/>
        protected internal virtual void OnChildChanged(GraphicChangeEventArgs args)
        {
            // Bubbles like OnChildChanging, but after the change.
            GraphicChangeEventHandler handler = Events[EventChildChanged] as GraphicChangeEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
            if (this.Parent != null)
            {
                this.Parent.OnChildChanged(args);
            }
        }

        /// <summary>
        /// While initializing, even the base handling is skipped. EndInit makes up for this with a
        /// single GeometryBounds change.
        /// </summary>
        protected override void OnGraphicChanging(GraphicChangeEventArgs args)
        {
            if (this.IsInitializing)
            {
                return;
            }
            base.OnGraphicChanging(args);
            this.NotifyChildren(args, true);
        }

        protected override void OnGraphicChanged(GraphicChangeEventArgs args)
        {
            if (this.IsInitializing)
            {
                return;
            }
            base.OnGraphicChanged(args);
            this.NotifyChildren(args, false);
        }

        /// <summary>
        /// Forwards a change to tracked children only when every gate passes: no update is in
        /// progress, this container has a Parent, at least one child is tracked, and the change
        /// overlaps ParentChangeMask. The set is copied into an array first, so handlers that
        /// change the tracking set while running do not affect the iteration.
        /// </summary>
        private void NotifyChildren(GraphicChangeEventArgs args, bool changing)
        {
            if (this.IsUpdating || this.Parent == null || this._childrenToNotify == null)
            {
                return;
            }
            GraphicChange change = args.GraphicChange;
            if ((change & ParentChangeMask) == 0)
            {
                return;
            }
            GraphicObject[] array = new GraphicObject[this._childrenToNotify.Count];
            this._childrenToNotify.CopyTo(array, 0);
            foreach (var obj in array)
            {
                if (changing)
                {
                    obj.OnParentChanging(args);
                }
                else
                {
                    obj.OnParentChanged(args);
                }
            }
        }

        /// <summary>
        /// Returns the list of direct children of this container that are marked as hit testable and intesect
        /// the specified region.
        /// </summary>
        /// <param name="region">The region.</param>
        /// <param name="context">The current drawing context.</param>
        public virtual ReadOnlyCollection<GraphicObject> GetIntersectObjects(Region region, DrawingContext context)
        {
            // Considers direct logical children only and does not descend into them. The result is
            // empty when this container cannot be hit-tested or the region's bounds miss it.
            List<GraphicObject> list = new List<GraphicObject>();
            if (!this.CanHitTest)
            {
                return list.AsReadOnly();
            }
            var bounds = GeometryUtil.GetRegionBounds(region, context.Graphics);
            if (!this.Intersects(bounds, context.Transform))
            {
                return list.AsReadOnly();
            }
            // The region is cloned and mapped by the inverse LogicalChildTransform, and the same
            // transform is pushed onto the context. Children are then tested in their own space,
            // and the caller's region is left untouched.
            Transform t = this.LogicalChildTransform;
            Rectangle2D clipBounds;
            using (Region reg = region.Clone())
            {
                t.Inverse().TransformRegion(reg);
                context.PushTransform(t);
                // The clip bounds are read after the push, so they are expressed in children's
                // coordinates and match what IsHitTestable compares against.
                clipBounds = (Rectangle2D)context.Graphics.ClipBounds;
                try
                {
                    foreach (GraphicObject child in this.LogicalChildren)
                    {
                        if (context.IsHitTestable(child, clipBounds) 
                            && child.Intersects(reg, context))
                        {
                            list.Add(child);
                        }
                    }
                    return list.AsReadOnly();
                }
                finally
                {
                    // The pop sits in finally, so the context's transform stack stays balanced
                    // even when a child test throws.
                    context.PopTransform();
                }
            }
        }

        /// <summary>
        /// Maps the point into children's coordinates before testing. Example: with a
        /// ChildTransform that translates by (10, 20), the point (15, 25) is tested as (5, 5).
        /// </summary>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
        {
            Transform t = this.ChildTransform;
            context.PushTransform(t);
            GraphicObject child;
            try
            {
                point = t.Inverse().TransformPoint(point);
                child = HitTestContent(point, context);
            }
            finally
            {
                context.PopTransform();
            }
            return child;
        }

        /// <summary>
        /// Tests if the specified point intersects with any direct or indirect child of this container, and returns the
        /// topmost child object that was hit, if any.
        /// </summary>
        /// <param name="point">
        /// The point to test.
        /// </param>
        /// <returns>
        /// The topmost object that was hit, or null if the point does not intersect with any object in this hierarchy.
        /// </returns>
        public GraphicObject HitTestContent(Point2D point, DrawingContext context)
        {
            // When DispatchEventsToChildren is false and some child was hit, the container itself
            // is reported instead of that child. A point that hits no child yields null, never
            // this container.
            GraphicObject c = this.HitTestChildren(point, context);
            if (c != null)
            {
                if (this.DispatchEventsToChildren)
                {
                    return c;
                }
                else
                {
                    return this;
                }
            }
            return null;
        }

        /// <summary>
        /// Subclasses return the topmost child hit at the point, already given in children's
        /// coordinates, or null.
        /// </summary>
        protected abstract GraphicObject HitTestChildren(Point2D point, DrawingContext context);

        /// <summary>
        /// An identity ChildTransform skips cloning the region and pushing a transform. Otherwise
        /// the region is mapped into children's space, the transform is pushed, and it is popped in
        /// finally.
        /// </summary>
        protected override bool IntersectsCore(Region region, DrawingContext context)
        {
            Transform t = this.ChildTransform;
            if (t.IsIdentity)
            {
                return this.IntersectsContent(region, context);
            }
            using (Region reg = region.Clone())
            {
                t.Inverse().TransformRegion(reg);
                context.PushTransform(t);
                try
                {
                    bool result = this.IntersectsContent(reg, context);
                    if (result)
                    {
                        return result;
                    }
                }
                finally
                {
                    context.PopTransform();
                }
            }
            return false;
        }

        /// <summary>
        /// Tests if the specified region intersects with any direct or indirect child of
        /// this container.
        /// </summary>
        /// <param name="region">
        /// The region to test.
        /// </param>
        /// <returns>
        /// true if the region intersects with any direct or indirect child of
        /// this container.
        /// </returns>
        public bool IntersectsContent(Region region, DrawingContext context)
        {
            return this.IntersectsChildren(region, context);
        }

        /// <summary>
        /// Subclasses test the region, already in children's coordinates, against their children.
        /// </summary>
        protected abstract bool IntersectsChildren(Region region, DrawingContext context);

        /// <summary>
        /// Invalidate this container so that it needs to be repainted.
        /// </summary>
        /// <remarks>
        /// This method marks the entire container as invalidated. The ChildInvalidated
        /// event is raised.
        /// </remarks>
        public override void Invalidate()
        {
            // With handlers registered, ChildInvalidated is raised with a null object, meaning the
            // whole container. Base invalidation follows in either case.
            GraphicObjectInvalidatedEventHandler handler = Events[EventChildInvalidated] as GraphicObjectInvalidatedEventHandler;
            if (handler != null)
            {
                GraphicObjectInvalidatedEventArgs args = new GraphicObjectInvalidatedEventArgs(this, null);
                this.OnChildInvalidated(args);
            }
            base.Invalidate();
        }

        /// <summary>
        /// This notification method is called when the painting of a contained object needs to be marked as invalidated.
        /// </summary>
        /// <param name="obj"> The contained object to invalidate. </param>
        /// <remarks>
        /// This method is called by contained objects instead of directly calling their <see cref="Graphics"/> property's
        /// <see cref="Graphics.InvalidateBounds"/> method. By overriding this method, a container may intercept this operation and
        /// handle it directly or modify the resulting area of invalidation.
        /// <p>
        /// The implementation of this method must always call the corresponding method on the parent if the container is
        /// to support nesting of containers.
        /// </p>
        /// </remarks>
        /// <seealso cref="GraphicObjectInvalidatedEventHandler"/>
        /// <seealso cref="GraphicObject.Graphics"/>
        /// <seealso cref="Graphics.InvalidateBounds"/>
        protected internal virtual void InvalidateChild(GraphicObject obj)
        {
            // Nothing is raised while updating or when the child is hidden. The child itself, not
            // this container, is passed upward, so every ancestor's event names the leaf object.
            if (this.IsUpdating || !obj.IsVisible)
            {
                return;
            }
            GraphicObjectInvalidatedEventHandler handler = Events[EventChildInvalidated] as GraphicObjectInvalidatedEventHandler;
            if (handler != null)
            {
                GraphicObjectInvalidatedEventArgs args = new GraphicObjectInvalidatedEventArgs(this, obj);
                this.OnChildInvalidated(args);
            }
            // A hidden container stops the upward chain. Its own listeners have already been told,
            // but ancestors are not.
            if (this.IsVisible && this.Parent != null)
            {
                this.Parent.InvalidateChild(obj);
            }
        }

        /// <summary>
        /// Notifies listener of a child that needs to be repainted.
        /// </summary>
        /// <param name="args"> Additional information about the event. </param>
        /// <seealso cref="GraphicObjectInvalidatedEventHandler"/>
        protected virtual void OnChildInvalidated(GraphicObjectInvalidatedEventArgs args)
        {
            GraphicObjectInvalidatedEventHandler handler = Events[EventChildInvalidated] as GraphicObjectInvalidatedEventHandler;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// The getter searches this container and its ancestors for the nearest one that holds a
        /// set under topLayoutKey. That entry exists only while UpdateLayouts runs on that
        /// container, so the getter returns null at any other time. The setter only ever touches
        /// this container's own Properties.
        /// </summary>
        private HashSet InvalidatedContainers
        {
            get
            {
                GraphicContainer top = this;
                while (top != null && !top.Properties.Contains(topLayoutKey))
                {
                    top = top.Parent;
                }
                if (top != null)
                {
                    return top.Properties[topLayoutKey] as HashSet;
                }
                return null;
            }
            set
            {
                if (value != null)
                {
                    this.Properties.Add(topLayoutKey, value);
                }
                else
                {
                    this.Properties.Remove(topLayoutKey);
                }
            }
        }

        /// <summary>
        /// Records this container for another CheckLayout round. Outside an UpdateLayouts pass no
        /// set exists, and the call does nothing.
        /// </summary>
        internal void InvalidateCheckLayout()
        {
            if (this.InvalidatedContainers != null)
            {
                this.InvalidatedContainers.Add(this);
            }
        }

        /// <summary>
        /// Removes this container from the pending re-check set, if a pass is running.
        /// </summary>
        internal void ValidateCheckLayout()
        {
            if (this.InvalidatedContainers != null)
            {
                this.InvalidatedContainers.Remove(this);
            }
        }

        private static object topLayoutKey = new object();

        /// <summary>
        /// Runs one full preorder CheckLayout pass over the tree. It then repeats passes over only
        /// the containers that asked to be re-checked during the previous pass. Each round
        /// snapshots and clears the set, so invalidations raised during a round go into the next
        /// one.
        /// </summary>
        internal void UpdateLayouts()
        {
            HashSet containers = new HashSet();
            this.InvalidatedContainers = containers;
            try
            {
                this.CheckLayoutAndChildLayouts();
                int count = 0;
                // count is incremented before the test, so at most 99 follow-up rounds run. After
                // that, containers still pending are left unchecked.
                while (containers.Count != 0 && ++count < 100)
                {
                    HashSet copy = containers.Clone() as HashSet;
                    containers.Clear();
                    this.CheckLayouts(copy);
                }
            }
            finally
            {
                // The set is removed in finally, so InvalidateCheckLayout is a no-op again even if
                // a check throws.
                this.InvalidatedContainers = null;
            }
        }

        private void CheckLayoutAndChildLayouts()
        {
            // A collapsed container skips both itself and its whole subtree.
            if (this.IsCollapsed)
            {
                return;
            }
            this.CheckLayout();
            // Preorder over physical Children: a parent is checked before its nested containers.
            foreach (GraphicObject go in this.Children)
            {
                GraphicContainer cont = go as GraphicContainer;
                if (cont != null)
                {
                    cont.CheckLayoutAndChildLayouts();
                }
            }   
        }

        private void CheckLayouts(ICollection containers)
        {
            // Only GraphicContainer entries are checked. Any other object in the collection is
            // ignored.
            foreach (GraphicObject go in containers)
            {
                GraphicContainer cont = go as GraphicContainer;
                if (cont != null)
                {
                    cont.CheckLayout();
                }
            }
        }

        /// <summary>
        /// Empty hook called by UpdateLayouts. Subclasses put their layout checks here and can call
        /// InvalidateCheckLayout to ask for another round.
        /// </summary>
        internal virtual void CheckLayout()
        {
        }

        internal virtual void OnPainting()
        {
            if (this._painting != null)
            {
                this._painting(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A private delegate field rather than an Events entry, so that the add accessor controls
        /// where in the invocation list a handler goes.
        /// </summary>
        private EventHandler _painting;

        [Browsable(false)]
        internal event EventHandler Painting
        {
            // The first handler is stored as is. Later handlers whose method carries
            // PaintingEventPriorityAttribute with Before set go to the front, and all others go to
            // the end. Example: plain A is added, then B with Before, so the order is B, then A.
            add
            {
                if (this._painting == null)
                {
                    this._painting = value;
                }
                else
                {
                    PaintingEventPriorityAttribute attr = Attribute.GetCustomAttribute(value.Method, typeof(PaintingEventPriorityAttribute)) as PaintingEventPriorityAttribute;
                    if (attr != null && attr.Before)
                    {
                        this._painting = (EventHandler)Delegate.Combine(value, this._painting);
                    }
                    else
                    {
                        this._painting = (EventHandler)Delegate.Combine(this._painting, value);
                    }
                }
            }
            remove
            {
                this._painting = (EventHandler)Delegate.Remove(this._painting, value);
            }
        }

        /// <summary>
        /// Raised from PaintContent's finally block, so it runs even when painting the children
        /// throws.
        /// </summary>
        internal virtual void OnPainted()
        {
            if (this._painted != null)
            {
                this._painted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Private delegate field for the same reason as _painting: the add accessor decides where
        /// in the invocation order a handler goes.
        /// </summary>
        private EventHandler _painted;

        [Browsable(false)]
        internal event EventHandler Painted
        {
            // Uses the same ordering rule as Painting. Handlers marked with Before in
            // PaintingEventPriorityAttribute run ahead of those already registered.
            add
            {
                if (this._painted == null)
                {
                    this._painted = value;
                }
                else
                {
                    PaintingEventPriorityAttribute attr = Attribute.GetCustomAttribute(value.Method, typeof(PaintingEventPriorityAttribute)) as PaintingEventPriorityAttribute;
                    if (attr != null && attr.Before)
                    {
                        this._painted = (EventHandler)Delegate.Combine(value, this._painted);
                    }
                    else
                    {
                        this._painted = (EventHandler)Delegate.Combine(this._painted, value);
                    }
                }
            }
            remove
            {
                this._painted = (EventHandler)Delegate.Remove(this._painted, value);
            }
        }

        /// <summary>
        /// True only while PaintContent is running on this container.
        /// </summary>
        internal bool InPaintContent
        {
            get
            {
                return (this._flags & IN_PAINT_CONTENT) != 0;
            }
        }

        /// <summary>
        /// An empty visible clip skips all work. Otherwise ChildTransform stays pushed for exactly
        /// the duration of PaintContent.
        /// </summary>
        protected override void PaintCore(DrawingContext context)
        {
            if (context.Graphics.IsVisibleClipEmpty)
            {
                return;
            }
            Transform t = this.ChildTransform;
            context.PushTransform(t);
            try
            {
                this.PaintContent(context);
            }
            finally
            {
                context.PopTransform();
            }
        }

        public void PaintContent(DrawingContext context)
        {
            if (context.Graphics.IsVisibleClipEmpty)
            {
                return;
            }
            // Only the root of the drawing context runs UpdateLayouts, so layout checks happen
            // once per paint for the whole tree, before anything is drawn.
            if (context.Root == this)
            {
                this.UpdateLayouts();
            }
            // The flag is set before OnPainting and cleared after OnPainted in finally. Layout
            // property changes raised by Painting or Painted handlers are therefore ignored as
            // well.
            this._flags |= IN_PAINT_CONTENT;
            this.OnPainting();
            try
            {
                this.PaintChildren(context);
            }
            finally
            {
                this.OnPainted();
                this._flags &= (byte)~IN_PAINT_CONTENT;
            }
        }

        /// <summary>
        /// Subclasses draw their children, with the context already in children's coordinates.
        /// </summary>
        protected abstract void PaintChildren(DrawingContext context);

        /// <summary>
        /// Searches direct physical children only, not their descendants.
        /// </summary>
        public GraphicObject FindChild(string name)
        {
            return FindChild(name, false, false);
        }

        public GraphicObject FindChild(string name, bool recursively)
        {
            return FindChild(name, recursively, false);
        }

        /// <summary>
        /// Searches direct logical children only, not their descendants.
        /// </summary>
        public GraphicObject FindLogicalChild(string name)
        {
            return FindChild(name, false, true);
        }

        public GraphicObject FindLogicalChild(string name, bool recursively)
        {
            return FindChild(name, recursively, true);
        }

        /// <summary>
        /// Depth-first in preorder. Each child's name is tested, then its subtree is searched
        /// before the next sibling. Example: if the first child holds a grandchild named X and the
        /// second child is also named X, the grandchild is returned. Names are compared with string
        /// ==, so the match is ordinal and case-sensitive, and a null name matches a child whose
        /// Name is null.
        /// </summary>
        private GraphicObject FindChild(string name, bool recursively, bool logicalChildren)
        {
            ICollection children;
            if (logicalChildren)
            {
                children = this.LogicalChildren;
            }
            else
            {
                children = this.Children;
            }
            foreach (GraphicObject child in children)
            {
                if (child.Name == name)
                {
                    return child;
                }
                if (recursively)
                {
                    GraphicContainer childcontainer = child as GraphicContainer;
                    if (childcontainer != null)
                    {
                        GraphicObject result = childcontainer.FindChild(name, recursively, logicalChildren);
                        if (result != null)
                        {
                            return result;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Indicates if the specified object is found directly or indirectly in the hierarchy of this container.
        /// </summary>
        /// <param name="obj">
        /// The object to test.
        /// </param>
        /// <returns>
        /// true if the specified object is included in the hierarchy of this container.
        /// </returns>
        public bool IsAncestorOf(GraphicObject obj)
        {
            // Walks the object's parent chain, so the test is strict: a container is not its own
            // ancestor, and a detached object yields false.
            if (obj == null)
            {
                throw new ArgumentNullException("obj", "object should not be null");
            }
            for (GraphicContainer cont = obj.Parent; cont != null; cont = cont.Parent)
            {
                if (cont == this)
                {
                    return true;
                }
            }
            return false;
        }

        #region Layout Handling

        [
        LocalizedCategory("GraphicContainer_GraphLayoutCategory"),
        LocalizedDescription("GraphicContainer_GraphLayoutDescription"),
        Localizable(true),
        MergableProperty(false),
        Editor("ILOG.Diagrammer.Design.GraphLayoutEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)),
        TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutConverter)),
        DefaultValue(null)
        ]
        /// <summary>
        /// Gets or sets the graph layout that controls the position of direct
        /// children.
        /// </summary>
        /// <seealso cref="LinkLayout"/>
        /// <seealso cref="GraphLayout"/>
        /// <seealso cref="GraphLayout.Automatic"/>
        /// <seealso cref="SupportsGraphLayout"/>
        public ILOG.Diagrammer.GraphLayout.GraphLayout GraphLayout
        {
            // Returns null when no graph layout has been assigned.
            get
            {
                return this.Properties[this._graphLayoutProperty] as ILOG.Diagrammer.GraphLayout.GraphLayout;
            }
            // Assigning the current value does nothing and never throws. Otherwise the change
            // notification is raised, the new value is stored, and only then is the old layout
            // detached. That order matters: when the link layout is also null, Detach tears down
            // the recursive layout. Because the new value is already stored, it is not torn down
            // when a new layout is given.
            set
            {
                ILOG.Diagrammer.GraphLayout.GraphLayout oldlayout = this.GraphLayout;
                if (value != oldlayout)
                {
                    if (!this.SupportsGraphLayout())
                    {
                        throw new ArgumentException(
                            "This graphic container does not support graph layout.");
                    }
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.PropertyMask, "GraphLayout");
                    this.OnGraphicChanging(args);
                    if (value != null)
                    {
                        this.Properties[this._graphLayoutProperty] = value;
                    }
                    else
                    {
                        this.Properties.Remove(this._graphLayoutProperty);
                    }
                    this.Detach(oldlayout, true);
                    this.Attach(value, true);
                    // Invalidating sublayouts on this container and its ancestors makes the next
                    // PerformGraphLayout rebuild the derived per-subgraph layouts.
                    this.InvalidateSubLayouts();
                    this.OnGraphLayoutChanged(oldlayout, value);
                    this.OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Raises GraphLayoutChanged with empty arguments. Overrides should call the base method to
        /// keep the event.
        /// </summary>
        protected virtual void OnGraphLayoutChanged(ILOG.Diagrammer.GraphLayout.GraphLayout oldValue, ILOG.Diagrammer.GraphLayout.GraphLayout newValue)
        {
            this.FireEvent(EventGraphLayoutChanged, EventArgs.Empty);
        }

        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("GraphicContainer_GraphLayoutChangedDescription")
        ]
        public event EventHandler GraphLayoutChanged
        {
            add
            {
                Events.AddHandler(EventGraphLayoutChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventGraphLayoutChanged, value);
            }
        }

        private static readonly object EventGraphLayoutChanged = new object();

        [
        LocalizedCategory("GraphicContainer_GraphLayoutCategory"),
        LocalizedDescription("GraphicContainer_LinkLayoutDescription"),
        Localizable(true),
        MergableProperty(false),
        Editor("ILOG.Diagrammer.Design.LinkLayoutEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)),
        TypeConverter(typeof(ILOG.Diagrammer.Design.GraphLayoutConverter)),
        DefaultValue(null)
        ]
        /// <summary>
        /// Gets or sets the layout used for positioning the direct links that are
        /// anchored in this container.
        /// </summary>
        /// <seealso cref="SupportsGraphLayout"/>
        /// <seealso cref="GraphLayout"/>
        /// <seealso cref="GraphLayout.Automatic"/>
        /// <seealso cref="LinkLayout"/>
        public ILOG.Diagrammer.GraphLayout.GraphLayout LinkLayout
        {
            get
            {
                return this.Properties[this._linkLayoutProperty] as ILOG.Diagrammer.GraphLayout.GraphLayout;
            }
            // Follows the same steps as the GraphLayout setter, but places the layout in the
            // second slot of this container's multiple layout.
            set
            {
                ILOG.Diagrammer.GraphLayout.GraphLayout oldlayout = this.LinkLayout;
                if (value != oldlayout)
                {
                    if (!this.SupportsGraphLayout())
                    {
                        throw new ArgumentException(
                            "This graphic container does not support graph layout.");
                    }
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.PropertyMask, "LinkLayout");
                    this.OnGraphicChanging(args);
                    if (value != null)
                    {
                        this.Properties[this._linkLayoutProperty] = value;
                    }
                    else
                    {
                        this.Properties.Remove(this._linkLayoutProperty);
                    }
                    this.Detach(oldlayout, false);
                    this.Attach(value, false);
                    this.InvalidateSubLayouts();
                    this.OnLinkLayoutChanged(oldlayout, value);
                    this.OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// Raises LinkLayoutChanged with empty arguments. Overrides should call the base method to
        /// keep the event.
        /// </summary>
        protected virtual void OnLinkLayoutChanged(ILOG.Diagrammer.GraphLayout.GraphLayout oldValue, ILOG.Diagrammer.GraphLayout.GraphLayout newValue)
        {
            this.FireEvent(EventLinkLayoutChanged, EventArgs.Empty);
        }

        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("GraphicContainer_LinkLayoutChangedDescription")
        ]
        public event EventHandler LinkLayoutChanged
        {
            add
            {
                Events.AddHandler(EventLinkLayoutChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventLinkLayoutChanged, value);
            }
        }

        private static readonly object EventLinkLayoutChanged = new object();

        [
        LocalizedCategory("GraphicContainer_GraphLayoutCategory"),
        LocalizedDescription("GraphicContainer_LayoutRecursivelyDescription"),
        Localizable(true),
        DefaultValue(true)
        ]
        /// <summary>
        /// Indicates wether the graph layout on this container should be applied
        /// on all its descendents recursively, or shopuld follow configuration
        /// specified at descendent containers with <see cref="GraphicContainer.LayoutRecursively"/> property.
        /// </summary>
        public bool LayoutRecursively
        {
            // Absent means true. The setter stores only false and removes the entry for true, so
            // the default leaves nothing in Properties.
            get
            {
                object result = this.Properties[this._layoutRecursivelyProperty];
                return result == null || (bool)result;
            }
            // Apart from the support check and the changed event, this setter touches nothing
            // else: it sends no graphic change notification and does not invalidate sublayouts.
            // PerformGraphLayout and IsTopLayout read the value when they run.
            set
            {
                bool oldvalue = this.LayoutRecursively;
                if (value != oldvalue)
                {
                    if (!this.SupportsGraphLayout())
                    {
                        throw new ArgumentException(
                            "This graphic container does not support graph layout.");
                    }
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.PropertyMask, "LayoutRecursively");
                    if (value)
                    {
                        this.Properties.Remove(this._layoutRecursivelyProperty);
                    }
                    else
                    {
                        this.Properties[this._layoutRecursivelyProperty] = value;
                    }
                    this.OnLayoutRecursivelyChanged(oldvalue, value);
                }
            }
        }

        protected virtual void OnLayoutRecursivelyChanged(bool oldValue, bool newValue)
        {
            this.FireEvent(EventLayoutRecursivelyChanged, EventArgs.Empty);
        }

        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("GraphicContainer_LayoutRecursivelyChangedDescription")
        ]
        public event EventHandler LayoutRecursivelyChanged
        {
            add
            {
                Events.AddHandler(EventLayoutRecursivelyChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventLayoutRecursivelyChanged, value);
            }
        }

        private static readonly object EventLayoutRecursivelyChanged = new object();

        [
        LocalizedCategory("GraphicContainer_GraphLayoutCategory"),
        LocalizedDescription("GraphicContainer_GraphLayoutActiveDescription"),
        Localizable(true),
        DefaultValue(true)
        ]
        public bool GraphLayoutActive
        {
            // Absent means true. Only false is stored.
            get
            {
                object result = this.Properties[this._graphLayoutActiveProperty];
                return result == null || (bool)result;
            }
            set
            {
                bool oldvalue = this.GraphLayoutActive;
                if (value != oldvalue)
                {
                    if (!this.SupportsGraphLayout())
                    {
                        throw new ArgumentException(
                            "This graphic container does not support graph layout.");
                    }
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.PropertyMask, "GraphLayoutActive");
                    if (value)
                    {
                        this.Properties.Remove(this._graphLayoutActiveProperty);
                    }
                    else
                    {
                        this.Properties[this._graphLayoutActiveProperty] = value;
                    }
                    // The recursive layout exists only while a graph or link layout is attached.
                    // Without one, there is no multiple layout to update.
                    var rml = this.RML;
                    if (rml != null)
                    {
                        var layout = rml.GetLayout(this) as MultipleLayout;
                        layout.FirstGraphLayoutActive = value;
                    }
                    // A change in activation also changes what inherited subgraph layouts and
                    // auto-layout should do. Both are recomputed here.
                    this.InvalidateSubLayouts();
                    this.UpdateAutoLayout();
                    this.OnGraphLayoutActiveChanged(oldvalue, value);
                }
            }
        }

        protected virtual void OnGraphLayoutActiveChanged(bool oldValue, bool newValue)
        {
            this.FireEvent(EventGraphLayoutActiveChanged, EventArgs.Empty);
        }

        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("GraphicContainer_GraphLayoutActiveChangedDescription")
        ]
        public event EventHandler GraphLayoutActiveChanged
        {
            add
            {
                Events.AddHandler(EventGraphLayoutActiveChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventGraphLayoutActiveChanged, value);
            }
        }

        private static readonly object EventGraphLayoutActiveChanged = new object();

        [
        LocalizedCategory("GraphicContainer_GraphLayoutCategory"),
        LocalizedDescription("GraphicContainer_LinkLayoutActiveDescription"),
        Localizable(true),
        DefaultValue(true)
        ]
        public bool LinkLayoutActive
        {
            // Same storage rule as GraphLayoutActive: absent means true, and only false is stored.
            get
            {
                object result = this.Properties[this._linkLayoutActiveProperty];
                return result == null || (bool)result;
            }
            set
            {
                bool oldvalue = this.LinkLayoutActive;
                if (value != oldvalue)
                {
                    if (!this.SupportsGraphLayout())
                    {
                        throw new ArgumentException(
                            "This graphic container does not support graph layout.");
                    }
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.PropertyMask, "LinkLayoutActive");
                    if (value)
                    {
                        this.Properties.Remove(this._linkLayoutActiveProperty);
                    }
                    else
                    {
                        this.Properties[this._linkLayoutActiveProperty] = value;
                    }
                    // Pushes the new value into the second-slot activation of this container's
                    // multiple layout, when a recursive layout exists.
                    var rml = this.RML;
                    if (rml != null)
                    {
                        var layout = rml.GetLayout(this) as MultipleLayout;
                        layout.SecondGraphLayoutActive = value;
                    }
                    this.InvalidateSubLayouts();
                    this.UpdateAutoLayout();                    
                    this.OnLinkLayoutActiveChanged(oldvalue, value);
                }
            }
        }

        protected virtual void OnLinkLayoutActiveChanged(bool oldValue, bool newValue)
        {
            this.FireEvent(EventLinkLayoutActiveChanged, EventArgs.Empty);
        }

        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("GraphicContainer_LinkLayoutActiveChangedDescription")
        ]
        public event EventHandler LinkLayoutActiveChanged
        {
            add
            {
                Events.AddHandler(EventLinkLayoutActiveChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventLinkLayoutActiveChanged, value);
            }
        }

        private static readonly object EventLinkLayoutActiveChanged = new object();

        /// <summary>
        /// Applies the layout specified with the 
        /// <see cref="GraphicContainer.GraphLayout"/> property
        /// to determine the position of
        /// children.
        /// </summary>
        public void PerformGraphLayout()
        {
            // Does nothing unless a graph or link layout is set. Before running, it completes
            // layout checks and rebuilds stale sublayouts. It then runs either the whole recursive
            // layout or only this container's multiple layout, depending on LayoutRecursively.
            if (!this.CanPerformGraphLayout())
            {
                return;
            }
            this.UpdateLayouts();
            this.RefreshSubLayouts();
            ILOG.Diagrammer.GraphLayout.GraphLayout layout = null;
            ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout rml = this.RML;
            if (rml != null)
            {
                if (this.LayoutRecursively)
                {
                    layout = rml;
                }
                else
                {
                    layout = rml.GetLayout(this);
                }
            }
            if (layout != null)
            {
                // LayoutRunning is restored to its previous value rather than simply cleared, so a
                // nested call does not end the running state of an outer one. SubgraphCorrection
                // reads this state.
                bool oldvalue = this.LayoutRunning;
                try
                {
                    this.LayoutRunning = true;
                    layout.PerformLayout(true);
                }
                finally
                {
                    this.LayoutRunning = oldvalue;
                }
            }
        }

        /// <summary>
        /// Created by Attach when the first layout is assigned and removed by Detach when both
        /// layouts are gone.
        /// </summary>
        private ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout RML
        {
            get
            {
                return this.Properties[_rmlProperty] as ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout;
            }
            set
            {
                if (value != null)
                {
                    this.Properties[_rmlProperty] = value;
                }
                else
                {
                    this.Properties.Remove(_rmlProperty);
                }
            }
        }

        private static readonly object _rmlProperty = new object();

        /// <summary>
        /// An entry present in Properties means true. Setting false removes the entry.
        /// </summary>
        private bool LayoutRunning
        {
            get
            {
                return this.Properties[_layoutRunning] != null;
            }
            set
            {
                if (value)
                {
                    this.Properties[_layoutRunning] = true;
                }
                else
                {
                    this.Properties.Remove(_layoutRunning);
                }
            }
        }
        
        private static readonly object _layoutRunning = new object();

        /// <summary>
        /// Tells whether the given layout is the one PerformGraphLayout would run from this
        /// container: the recursive layout itself, or only this container's multiple layout.
        /// </summary>
        internal bool IsTopLayout(ILOG.Diagrammer.GraphLayout.GraphLayout layout)
        {
            var RML = this.RML;
            if (this.LayoutRecursively)
            {
                return layout == RML;
            }
            else
            {
                return RML != null && layout == RML.GetLayout(this);
            }
        }

        /// <summary>
        /// The first attach creates the recursive layout with a provider and a subgraph correction
        /// bound to this container, and both activations set to Mixed. The layout is then placed in
        /// the first slot (first is true, GraphLayout) or the second slot (LinkLayout). The
        /// matching activation is copied in, auto-layout settings are recomputed, and the layout is
        /// attached and watched for property changes.
        /// </summary>
        private void Attach(ILOG.Diagrammer.GraphLayout.GraphLayout layout, bool first)
        {
            if (layout != null)
            {
                var RML = this.RML;
                if (RML == null)
                {
                    RML = new ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout(new GraphicContainer.LayoutProvider(this));
                    RML.SubgraphCorrectionInterface = new GraphicContainer.SubgraphCorrection(this);
                    RML.FirstGraphLayoutActive = RecursiveMultipleLayoutActivation.Mixed;
                    RML.SecondGraphLayoutActive = RecursiveMultipleLayoutActivation.Mixed;
                    RML.Attach(this);
                    this.RML = RML;
                }
                var multipleLayout = RML.GetLayout(this) as MultipleLayout;
                if (first)
                {
                    multipleLayout.FirstGraphLayout = layout;
                    multipleLayout.FirstGraphLayoutActive = this.GraphLayoutActive;
                }
                else
                {
                    multipleLayout.SecondGraphLayout = layout;
                    multipleLayout.SecondGraphLayoutActive = this.LinkLayoutActive;
                }
                this.UpdateAutoLayout();
                layout.Attach(this);
                layout.PropertyChanged += new PropertyChangedEventHandler(LayoutPropertyChanged);
            }
        }

        /// <summary>
        /// Clears the matching slot in this container's multiple layout. The recursive layout is
        /// discarded only when neither GraphLayout nor LinkLayout is still set. The handler is
        /// removed with a new delegate instance, which works because delegates compare equal by
        /// target and method.
        /// </summary>
        private void Detach(ILOG.Diagrammer.GraphLayout.GraphLayout layout, bool first)
        {
            if (layout != null)
            {
                layout.Detach();
                var RML = this.RML;
                if (RML != null)
                {
                    var multipleLayout = RML.GetLayout(this) as MultipleLayout;
                    if (first)
                    {
                        multipleLayout.FirstGraphLayout = null;
                    }
                    else
                    {
                        multipleLayout.SecondGraphLayout = null;
                    }
                }
                if (this.GraphLayout == null && this.LinkLayout == null && RML != null)
                {
                    RML.Detach();
                    this.RML = null;
                }
                layout.PropertyChanged -= new PropertyChangedEventHandler(LayoutPropertyChanged);
                this.UpdateAutoLayout();
            }
        }

        /// <summary>
        /// Supplies the layout to use for each graph model in the recursive layout, where the model
        /// is this container or a nested container.
        /// </summary>
        private class LayoutProvider : ILOG.Diagrammer.GraphLayout.DefaultLayoutProvider
        {
            private GraphicContainer _container;

            internal LayoutProvider(GraphicContainer container)
            {
                this._container = container;
            }

            /// <summary>
            /// Returns the cached preferred layout if it is already a multiple layout. Otherwise it
            /// walks from the model's container up toward the owning container, taking the nearest
            /// GraphLayout and LinkLayout; any inactive level deactivates that slot. Example: a
            /// nested container S with no layouts inside owner C, which has graph layout G, gets a
            /// copy of G in the first slot and nothing in the second.
            /// </summary>
            public override ILOG.Diagrammer.GraphLayout.GraphLayout GetGraphLayout(IGraphModel graphModel)
            {
                if (GetPreferredLayout(graphModel) is MultipleLayout)
                {
                    return GetPreferredLayout(graphModel) as MultipleLayout;
                }
                ILOG.Diagrammer.GraphLayout.GraphLayout first = null;
                ILOG.Diagrammer.GraphLayout.GraphLayout second = null;
                bool firstActive = true;
                bool secondActive = true;
                var cont = graphModel as GraphicContainerAdapter;
                while (cont != null)
                {
                    GraphicContainer model = cont.GraphicContainer;
                    if (!model.GraphLayoutActive)
                    {
                        firstActive = false;
                    }
                    if (!model.LinkLayoutActive)
                    {
                        secondActive = false;
                    }
                    if (first == null && model.GraphLayout != null)
                    {
                        first = model.GraphLayout;
                    }
                    if (second == null && model.LinkLayout != null)
                    {
                        second = model.LinkLayout;
                    }
                    if (model == this._container)
                    {
                        break;
                    }
                    cont = cont.Parent as GraphicContainerAdapter;
                }
                cont = graphModel as GraphicContainerAdapter;
                // The owner's own model uses its layout objects directly. Descendant models get
                // copies, so each subgraph runs an independent instance.
                bool needCopy = cont == null || cont.GraphicContainer != this._container;

                if (needCopy)
                {
                    first = ILOG.Diagrammer.GraphLayout.DefaultLayoutProvider.Copy(first);
                    second = ILOG.Diagrammer.GraphLayout.DefaultLayoutProvider.Copy(second);
                }

                MultipleLayout multipleLayout = new MultipleLayout(first, second);
                // Internal graph model checking is turned off only around attaching and storing
                // the new layout, then turned back on. The activation flags are set afterward.
                ILOG.Diagrammer.GraphLayout.Internal.GraphModelData.Get(graphModel).InternalGraphModelChecking = false;
                multipleLayout.Attach(graphModel);
                SetPreferredLayout(graphModel, multipleLayout);
                ILOG.Diagrammer.GraphLayout.Internal.GraphModelData.Get(graphModel).InternalGraphModelChecking = true;
                multipleLayout.FirstGraphLayoutActive = firstActive;
                multipleLayout.SecondGraphLayoutActive = secondActive;
                return multipleLayout;
            }
        }

        /// <summary>
        /// Invoked by the recursive layout for each nested subgraph, so that the subgraph can be
        /// corrected with the graph layout of its multiple layout.
        /// </summary>
        private class SubgraphCorrection : ILOG.Diagrammer.GraphLayout.ISubgraphCorrection
        {
            private GraphicContainer _container;

            internal SubgraphCorrection(GraphicContainer container)
            {
                this._container = container;
            }

            public void Correct(object subgraph, ILOG.Diagrammer.GraphLayout.GraphLayout layout, Rectangle2D oldBounds)
            {
                ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout RML = this._container.RML;
                MultipleLayout multiple = layout as MultipleLayout;
                // Applies only when a recursive layout exists and the given layout is a multiple
                // layout with a graph layout in its first slot.
                if (RML != null && multiple != null && multiple.FirstGraphLayout != null)
                {
                    bool active = false;
                    // During an explicit PerformGraphLayout, the multiple layout's own first-slot
                    // activation decides. Otherwise, correction runs only when auto-layout is on
                    // and the first slot is Active during auto-layout.
                    if (this._container.LayoutRunning)
                    {
                        active = multiple.FirstGraphLayoutActive;
                    }
                    else
                    {
                        active = RML.AutoLayout && RML.FirstGraphLayoutActiveDuringAutoLayout == RecursiveMultipleLayoutActivation.Active;
                    }
                    if (active)
                    {
                        // Only subgraphs that implement INestedGraph are corrected. Others are
                        // left as they are.
                        INestedGraph nested = subgraph as INestedGraph;
                        if (nested != null)
                        {
                            nested.CorrectSubgraph(multiple.FirstGraphLayout);                            
                        }
                    }
                }
            }
        }
  
        /// <summary>
        /// Ignores changes raised while painting or while a change is already being handled. It
        /// also ignores them while the recursive layout or this container's multiple layout is
        /// running. An AutoLayout change recomputes auto-layout settings, ParametersUpToDate is
        /// ignored, and any other property invalidates sublayouts.
        /// </summary>
        private void LayoutPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ((this._flags & (byte)(BLOCK_RECURSION | IN_PAINT_CONTENT)) != 0)
            {
                return;
            }
            this._flags |= BLOCK_RECURSION;
            try
            {
                ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout RML = this.RML;
                if (RML != null && !RML.IsLayoutRunning())
                {
                    ILOG.Diagrammer.GraphLayout.MultipleLayout layout = 
                        RML.GetLayout(this) as ILOG.Diagrammer.GraphLayout.MultipleLayout;
                    if (layout != null && !layout.IsLayoutRunning())
                    {
                        if (e.PropertyName == "AutoLayout")
                        {
                            this.UpdateAutoLayout();
                        }
                        else
                        {
                            if (e.PropertyName != "ParametersUpToDate")
                            {
                                this.InvalidateSubLayouts();
                            }
                        }
                    }
                }
            }
            finally
            {
                // The guard is cleared in finally, so a throwing handler does not leave further
                // layout changes ignored.
                this._flags &= (byte)~BLOCK_RECURSION;
            }
        }

        /// <summary>
        /// A slot takes part in auto-layout only when its layout exists, has AutoLayout set and is
        /// active. Example: a graph layout with AutoLayout on but GraphLayoutActive false, and no
        /// link layout, leaves the recursive AutoLayout off with both slots Inactive.
        /// </summary>
        private void UpdateAutoLayout()
        {
            ILOG.Diagrammer.GraphLayout.RecursiveMultipleLayout RML = this.RML;
            if (RML != null)
            {
                bool autoLayout = this.GraphLayout != null && this.GraphLayout.AutoLayout;
                bool linkLayout = this.LinkLayout != null && this.LinkLayout.AutoLayout;
                if (autoLayout)
                {
                    // The handler is replaced whenever AutoLayout is on, before activation is
                    // checked. An inactive layout therefore still gets this class's handler.
                    if (!(this.GraphLayout.AutoLayoutHandler is AutoLayoutHandler))
                    {
                        this.GraphLayout.AutoLayoutHandler = new AutoLayoutHandler();
                    }
                    autoLayout = autoLayout && this.GraphLayoutActive;
                }
                if (linkLayout)
                {
                    if (!(this.LinkLayout.AutoLayoutHandler is AutoLayoutHandler))
                    {
                        this.LinkLayout.AutoLayoutHandler = new AutoLayoutHandler();
                    }
                    linkLayout = linkLayout && this.LinkLayoutActive;
                }
                if (autoLayout || linkLayout)
                {
                    RML.AutoLayout = true;
                    RML.FirstGraphLayoutActiveDuringAutoLayout =
                        autoLayout ? RecursiveMultipleLayoutActivation.Active : RecursiveMultipleLayoutActivation.Inactive;
                    RML.SecondGraphLayoutActiveDuringAutoLayout =
                        linkLayout ? RecursiveMultipleLayoutActivation.Active : RecursiveMultipleLayoutActivation.Inactive;
                }
                else
                {
                    RML.AutoLayout = false;
                    RML.FirstGraphLayoutActiveDuringAutoLayout = RecursiveMultipleLayoutActivation.Inactive;
                    RML.SecondGraphLayoutActiveDuringAutoLayout = RecursiveMultipleLayoutActivation.Inactive;
                }
            }
        }

        /// <summary>
        /// UpdateAutoLayout tests for this exact type to decide whether a layout's handler must be
        /// replaced. Its PerformAutoLayout body is empty.
        /// </summary>
        internal class AutoLayoutHandler : ILOG.Diagrammer.GraphLayout.IAutoLayoutHandler
        {
            public void PerformAutoLayout(object layout, ArrayList objects)
            {
            }
        }

        /// <summary>
        /// Marks this container and every ancestor, so RefreshSubLayouts started from any of them
        /// finds the flag set.
        /// </summary>
        private void InvalidateSubLayouts()
        {
            for (GraphicContainer c = this; c != null; c = c.Parent)
            {
                c._flags |= SUBLAYOUTS_INVALID;
            }
        }

        /// <summary>
        /// Clears the flag first. If a recursive layout exists, it rebuilds the derived layouts of
        /// every nested subgraph, then continues with the parent. The upward walk stops at the
        /// first ancestor whose flag is already clear.
        /// </summary>
        private void RefreshSubLayouts()
        {
            if ((this._flags & SUBLAYOUTS_INVALID) == 0)
            {
                return;
            }
            this._flags &= (byte)~SUBLAYOUTS_INVALID;
            var topLayout = this.RML;
            ILOG.Diagrammer.GraphLayout.IGraphModel model;
            if (topLayout != null)
            {
                model = topLayout.GetGraphModel();
                this.RefreshSubLayouts(topLayout.GetLayoutProvider() as GraphicContainer.LayoutProvider, model, model);
            }
            GraphicContainer parent = this.Parent;
            if (parent != null)
            {
                parent.RefreshSubLayouts();
            }
        }

        /// <summary>
        /// Depth-first over nested subgraphs. Each subgraph is cast to GraphicContainer by the
        /// foreach, so any other type would throw InvalidCastException.
        /// </summary>
        private void RefreshSubLayouts(GraphicContainer.LayoutProvider provider, ILOG.Diagrammer.GraphLayout.IGraphModel topmodel, ILOG.Diagrammer.GraphLayout.IGraphModel model)
        {
            foreach (GraphicContainer subgraph in model.Subgraphs)
            {
                var submodel = topmodel.GetGraphModel(subgraph);
                // Clearing the preferred layout first forces the provider to rebuild it from the
                // current ancestor layouts, instead of returning the cached one.
                provider.SetPreferredLayout(submodel, null);
                provider.GetGraphLayout(submodel); // updates the subgraph's layout if it is based on the parent layout
                this.RefreshSubLayouts(provider, topmodel, submodel);
            }
        }

        internal bool CanPerformGraphLayout()
        {
            // True when either layout slot is set. PerformGraphLayout does nothing otherwise.
            return this.GraphLayout != null || this.LinkLayout != null;
        }
        
        public virtual bool SupportsGraphLayout()
        {
            // Default is false. In that case every setter of a layout-related property throws
            // ArgumentException as soon as the value would change.
            return false;
        }

        /// <summary>
        /// Base disposal runs first. Each layout is then cleared through its setter, which detaches
        /// it and may discard the recursive layout, before the layout object itself is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                var layout = this.GraphLayout;
                if (layout != null)
                {
                    this.GraphLayout = null;
                    layout.Dispose();
                }
                layout = this.LinkLayout;
                if (layout != null)
                {
                    this.LinkLayout = null;
                    layout.Dispose();
                }
            }
        }
        #endregion
    }
}
