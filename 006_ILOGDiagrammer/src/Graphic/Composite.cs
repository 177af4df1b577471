/*
 * Abstract container that owns an ordered child collection, paints and hit-tests children in that
 * order, and derives its own bounds from the union of its children. Bounds are kept in layers: a
 * child-space union (_childBounds), that union under ChildTransform (_geometryBounds), and
 * per-transform caches for plain, styled and render bounds. InvalidateChildBounds clears every
 * layer, while InvalidateGeometryBounds and InvalidateBounds clear fewer. The add, remove and
 * change callbacks decide which caches to drop and which GraphicChange flags to raise, based on
 * whether a child touches or escapes the cached union. Resizing scales children from a snapshot of
 * their bounds, and a tri-state _isCollapsed lets a composite with no visible content report
 * itself collapsed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <include file='Doc/CompositeDoc.xml' path='CLASS_COMMENTS/CLASS[@name="Composite"]/*'/>
    [Designer("ILOG.Diagrammer.Design.CompositeDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
    [Designer("ILOG.Diagrammer.Design.RootDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IRootDesigner))]
    public abstract class Composite : GraphicContainer, IQueryOutlinePath
    {
        #region Constructors

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/CONSTRUCTOR[@name="Composite()"]/*'/>
        protected Composite()
        {
            // The collection is created with this composite passed in, and it is the instance that
            // both Objects and Children return.
            _objects = new GraphicObjectCollection(this);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="Dispose(System.Boolean)"]/*'/>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the base cleanup still happens if disposing the
            // outline or the children throws.
            try
            {
                if (disposing)
                {
                    if(_cachedOutline != null)
                    {
                        _cachedOutline.Dispose();
                        _cachedOutline = null;
                    }
                    _objects.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion // Constructors

        #region Properties

        /// <include file='Doc/CompositeDoc.xml' path='PROP_COMMENTS/PROPERTY[@name="Objects"]/*'/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        public Collection<GraphicObject> Objects
        {
            get { return _objects; }
        }
        
        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="ShouldSerializeObjects()"]/*'/>
        protected virtual bool ShouldSerializeObjects()
        {
            // An empty child list is left out of designer serialization.
            return Objects.Count != 0;
        }

        /// <summary>
        /// Key in the Properties bag whose mere presence marks the composite as being designed,
        /// which is why the setter removes it instead of storing false.
        /// </summary>
        internal static readonly object _objectBeingDesignedKey = new object();

        internal bool IsBeingDesigned
        {
            get
            {
                return Properties.Contains(_objectBeingDesignedKey);
            }
            set
            {
                if(value)
                    Properties[_objectBeingDesignedKey] = true;
                else
                    Properties.Remove(_objectBeingDesignedKey);
            }
        }
        #endregion // Properties

        #region Methods

        /// <summary>
        /// Exposes the same collection as Objects to the container base class.
        /// </summary>
        protected internal override System.Collections.ICollection Children
        {
            get { return _objects; }
        }

        /// <summary>
        /// Repaints the areas of the given children, replacing per-child calls with one
        /// invalidation of the whole composite above 10 children: 11 children give a single
        /// Invalidate, 3 give three child Invalidate calls. A plain enumerable is counted only up
        /// to its 11th item, so a long sequence is not walked in full before the decision.
        /// </summary>
        void InvalidateChildren(IEnumerable<GraphicObject> children)
        {
            bool invalidateComposite = false;
            ICollection<GraphicObject> collection = children as ICollection<GraphicObject>;
            if(collection != null)
            {
                invalidateComposite = collection.Count > 10;
            }
            else
            {
                int count = 0;
                foreach(GraphicObject obj in children)
                {
                    if(++count > 10)
                    {
                        invalidateComposite = true;
                        break;
                    }
                }
            }
            if(invalidateComposite)
                Invalidate();
            else
            {
                foreach(GraphicObject obj in children)
                    obj.Invalidate();
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="CanResizeChild(ILOG.Diagrammer.Graphic.GraphicObject, ILOG.Diagrammer.Orientation)"]/*'/>
        public override bool CanResizeChild(GraphicObject obj, Orientation orientation)
        {
            // A null child is rejected before the base class is asked.
            if(obj == null)
                throw new ArgumentNullException("obj");

            if(!base.CanResizeChild(obj, orientation))
                return false;

            // Beyond the base checks, a child may only be stretched along an axis for which it has
            // no preferred size.
            if(orientation == Orientation.Horizontal)
                return !obj.HasPreferredWidth;
            else
                return !obj.HasPreferredHeight;
        }

        /// <summary>
        /// Renders this composite into a toolbox bitmap through the diagram utility.
        /// </summary>
        Bitmap GetToolboxItemBitmap()
        {
            return DiagramUtil.CreateToolboxBitmapFromGraphicObject(this);
        }

        public override void EndInit()
        {
            //NOTE: needed because initializing "Collapsed" of children after initializing composite
            _isCollapsed = -1;
            // Marks the child union stale, so that bounds are recomputed from the fully loaded
            // children.
            InvalidateChildBounds();
            base.EndInit();
        }

        protected internal override void InvalidateChild(GraphicObject obj)
        {
            // Children being added carry _objectBeingAddedKey, and their invalidation requests are
            // dropped here because OnChildrenAdded decides afterwards how to repaint them.
            if (obj.Properties.Contains(_objectBeingAddedKey))
                return;

            base.InvalidateChild(obj);
        }

        /// <summary>
        /// True when obj is this composite or any ancestor reached through an unbroken chain of
        /// Composite parents; the walk stops at the first parent that is not a Composite.
        /// </summary>
        bool IsCompositeAncestor(GraphicObject obj)
        {
            if(obj == (GraphicObject)this)
                return true;
            return Parent != null && Parent is Composite && ((Composite)Parent).IsCompositeAncestor(obj);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildrenAdding(System.Collections.Generic.IEnumerable&lt;ILOG.Diagrammer.Graphic.GraphicObject&gt;)"]/*'/>
        protected internal override void OnChildrenAdding(IEnumerable<GraphicObject> children)
        {
            foreach(GraphicObject child in children)
            {
                // Each anchor's owner is tested with IsCompositeAncestor before the base class
                // sees the children; a null anchor or a null owner passes.
                ILink link = child as ILink;
                if(link != null)
                {
                    // Cannot add to a composite a link with an anchor bound to a subobject of the composite!
                    // or to the composite itself.
                    if(link.StartAnchor != null &&
                       link.StartAnchor.Owner != null &&
                       IsCompositeAncestor(link.StartAnchor.Owner))
                        throw new ArgumentException("Cannot add the link in this composite");
                    if(link.EndAnchor != null &&
                       link.EndAnchor.Owner != null &&
                       IsCompositeAncestor(link.EndAnchor.Owner))
                        throw new ArgumentException("Cannot add the link in this composite");
                }
            }
            base.OnChildrenAdding(children);
            // Announces that the geometry bounds may change before the children are inserted.
            OnGraphicChanging(GraphicChange.GeometryBounds);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildrenAdded(System.Collections.Generic.IEnumerable&lt;ILOG.Diagrammer.Graphic.GraphicObject&gt;)"]/*'/>
        protected internal override void OnChildrenAdded(IEnumerable<GraphicObject> children)
        {
            // While the base handler runs, each new child is tagged so that InvalidateChild,
            // OnChildChanging and OnChildChanged ignore the notifications it raises; the tag is
            // removed right after.
            foreach(GraphicObject child in children)
                child.Properties[_objectBeingAddedKey] = _objectBeingAddedKey;
            base.OnChildrenAdded(children);
            foreach(GraphicObject child in children)
                child.Properties.Remove(_objectBeingAddedKey);
            // The collapsed state is read before the reset: a composite known to be empty (1) is
            // recomputed lazily, since the new children may be visible.
            bool oldIsCollapsed = IsCollapsed;
            if(_isCollapsed == 1)
                _isCollapsed = -1;
            // During an update the union is just marked stale and a geometry change is raised,
            // without any containment test.
            if(IsUpdating)
            {
                GraphicChange change = GraphicChange.GeometryBounds;
                if(oldIsCollapsed != IsCollapsed)
                    change |= GraphicChange.VisibilityMask;
                InvalidateChildBounds();
                OnGraphicChanged(change);
            }
            else
            {
                // Outside an update the cached union is kept when every new non-collapsed child
                // lies inside it. Example: with a union of (0,0,100,100), a new child at
                // (10,10,20,20) keeps the cache and only repaints the child, while one at
                // (90,90,20,20) sticks out and forces recomputation.
                bool invalidate = !_childBoundsValid;
                if(!invalidate)
                {
                    Rectangle2D childrenBounds = _childBounds;
                    foreach(GraphicObject child in children)
                    {
                        if(!child.IsCollapsed)
                        {
                            // One non-collapsed child is enough to prove the composite is not
                            // empty.
                            _isCollapsed = 0;
                            Rectangle2D bounds = child.Bounds;
                            if(!childrenBounds.Contains(bounds))
                            {
                                invalidate = true;
                                break;
                            }
                        }
                    }
                }
                bool invalidateChildren;
                GraphicChange change;
                if(invalidate)
                {
                    InvalidateChildBounds();
                    // When the union grew, an unfiltered composite repaints the children and
                    // raises appearance and geometry changes, while a filtered one raises only a
                    // geometry change.
                    if(!IsFiltered)
                    {
                        invalidateChildren = true;
                        change = GraphicChange.AppearanceMask | GraphicChange.GeometryBoundsMask;
                    }
                    else
                    {
                        invalidateChildren = false;
                        change = GraphicChange.GeometryBounds;
                    }
                }
                else
                {
                    // When the union is unchanged, an unfiltered composite only repaints the new
                    // children, while a filtered one raises an appearance change instead.
                    if(!IsFiltered)
                    {
                        invalidateChildren = true;
                        change = GraphicChange.None;
                    }
                    else
                    {
                        invalidateChildren = false;
                        change = GraphicChange.AppearanceMask;
                    }
                }
                if(invalidateChildren)
                    InvalidateChildren(children);
                // A change in collapsed state, such as the first visible child added to an empty
                // composite, adds the visibility flags.
                if(oldIsCollapsed != IsCollapsed)
                    change |= GraphicChange.VisibilityMask;
                if(change != GraphicChange.None)
                    OnGraphicChanged(change);
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildrenRemoving(System.Collections.Generic.IEnumerable&lt;ILOG.Diagrammer.Graphic.GraphicObject&gt;)"]/*'/>
        protected internal override void OnChildrenRemoving (IEnumerable<GraphicObject> children)
        {
            // Outside an update and without a filter, the children's areas are repainted while
            // they are still present; otherwise only a geometry change is announced.
            base.OnChildrenRemoving(children);
            if(IsUpdating || IsFiltered)
                OnGraphicChanging(GraphicChange.GeometryBounds);
            else
            {
                InvalidateChildren(children);
                OnGraphicChanging(GraphicChange.AppearanceMask | GraphicChange.GeometryBoundsMask);
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildrenRemoved(System.Collections.Generic.IEnumerable&lt;ILOG.Diagrammer.Graphic.GraphicObject&gt;)"]/*'/>
        protected internal override void OnChildrenRemoved(IEnumerable<GraphicObject> children)
        {
            // The cached union must be rebuilt if it is already stale, during an update, if a
            // removed child is being disposed, or if a removed non-collapsed child touches an edge
            // of the union within 0.001. Example: with a union whose left is 0, a removed child
            // with left 0 may have defined that edge, so the union can shrink, while a child
            // strictly inside leaves it unchanged.
            bool invalidate = !_childBoundsValid;
            if(!invalidate)
            {
                if(IsUpdating)
                    invalidate = true;
                else
                {
                    Rectangle2D childrenBounds = GetChildrenBounds();
                    foreach(GraphicObject child in children)
                    {
                        // A disposing child forces recomputation without its bounds being read.
                        if(child.IsDisposing)
                        {
                            invalidate = true;
                            break;
                        }
                        if(!child.IsCollapsed)
                        {
                            Rectangle2D childBounds = child.Bounds;
                            if(GeometryUtil.IsNear0(childrenBounds.Left - childBounds.Left, 0.001f) ||
                               GeometryUtil.IsNear0(childrenBounds.Top - childBounds.Top, 0.001f) ||
                               GeometryUtil.IsNear0(childrenBounds.Right - childBounds.Right, 0.001f) ||
                               GeometryUtil.IsNear0(childrenBounds.Bottom - childBounds.Bottom, 0.001f))
                            {
                                invalidate = true;
                                break;
                            }
                        }
                    }
                }
            }
            base.OnChildrenRemoved(children);
            bool oldIsCollapsed = IsCollapsed;
            // A composite known to have visible content (0) is recomputed lazily, since the
            // removal may have emptied it.
            if(_isCollapsed == 0)
                _isCollapsed = -1;
            GraphicChange change;
            // Outside an update, filtered composites always include SelfAppearance, even when the
            // bounds stay the same.
            if(IsUpdating)
                change = GraphicChange.GeometryBounds;
            else if(invalidate)
                change = IsFiltered ? (GraphicChange.SelfAppearance | GraphicChange.AppearanceMask | GraphicChange.GeometryBoundsMask) :
                        (GraphicChange.AppearanceMask | GraphicChange.GeometryBoundsMask);
            else
                change = IsFiltered ? GraphicChange.SelfAppearance : GraphicChange.None;
            if(invalidate)
                InvalidateChildBounds();
            if(oldIsCollapsed != IsCollapsed)
                change |= GraphicChange.VisibilityMask;
            if(change != GraphicChange.None)
                OnGraphicChanged(change);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnParentChanged(ILOG.Diagrammer.Graphic.GraphicChangeEventArgs)"]/*'/>
        protected internal override void OnParentChanged(GraphicChangeEventArgs args)
        {
            base.OnParentChanged(args);
            // A styled-bounds change in the parent drops the per-transform caches but keeps the
            // child-space union and the geometry bounds.
            if(args.IsStyledBoundsChangeEvent)
                InvalidateBounds();
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildChanging(ILOG.Diagrammer.Graphic.GraphicChangeEventArgs)"]/*'/>
        protected internal override void OnChildChanging(GraphicChangeEventArgs args)
        {
            // Notifications from children still being added are ignored, as in InvalidateChild.
            if(args.Source.Properties.Contains(_objectBeingAddedKey))
                return;

            // A direct child whose bounds are about to change, and which is visible or is changing
            // visibility, counts as affecting the union.
            bool loadingChild = args.Source.Parent == (GraphicObject)this &&
                args.IsBoundsChangeEvent &&
                (!args.Source.IsCollapsed || args.IsVisibilityChangeEvent);
            if(loadingChild && !IsUpdating)
            {
                // Outside an update, the child's bounds before the change are stored so
                // OnChildChanged can compare old and new; a second Changing before the Changed
                // keeps the first value.
                if(_changingBBoxes == null)
                    _changingBBoxes = new Dictionary<GraphicObject, Rectangle2D>();
                if(!_changingBBoxes.ContainsKey(args.Source))
                    _changingBBoxes[args.Source] = args.Source.Bounds;
            }
            base.OnChildChanging(args);
            // Bound changes of a direct child and updates announce appearance and geometry
            // changes. SelfAppearance is then kept only for filtered composites, which also always
            // announce an appearance change.
            GraphicChange change = (loadingChild || IsUpdating) ? GraphicChange.SelfAppearance | GraphicChange.AppearanceMask | GraphicChange.GeometryBoundsMask : GraphicChange.None;
            if(IsFiltered)
                change  |= GraphicChange.AppearanceMask;
            else
                change &= ~GraphicChange.SelfAppearance;
            // A visibility change in a direct child may flip the composite's own collapsed state.
            bool mightChangeCollapsed = (args.Source.Parent == (GraphicObject)this && args.IsVisibilityChangeEvent);
            if(mightChangeCollapsed)
                change |= GraphicChange.VisibilityMask;
            if(change != GraphicChange.None)
                OnGraphicChanging(change);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildChanged(ILOG.Diagrammer.Graphic.GraphicChangeEventArgs)"]/*'/>
        protected internal override void OnChildChanged(GraphicChangeEventArgs args)
        {
            if(args.Source.Properties.Contains(_objectBeingAddedKey))
                return;

            // Same test as in OnChildChanging for a direct child whose bounds affect the union.
            bool brectChange = args.Source.Parent == (GraphicObject)this &&
                args.IsBoundsChangeEvent &&
                (!args.Source.IsCollapsed || args.IsVisibilityChangeEvent);
            // Outside a resize, a child changing its bounds invalidates the resize snapshot, so
            // the next resize starts from the current bounds; during ResizeChildren, _resizing
            // keeps the snapshot.
            if(brectChange && !_resizing)
                _boundsOrig = null;
            base.OnChildChanged(args);
            bool visiblityChange = args.Source.Parent == (GraphicObject)this && args.IsVisibilityChangeEvent;
            bool oldIsCollapsed = IsCollapsed;
            // A direct child's visibility changed, so the collapsed state is recomputed lazily.
            if(visiblityChange)
                _isCollapsed = -1;
            if(brectChange)
            {
                GraphicChange change = GraphicChange.None;
                if(IsUpdating)
                    change = GraphicChange.GeometryBounds;
                else
                {
                    Rectangle2D oldBounds;
                    // A geometry change is assumed when no old bounds were stored for this child.
                    if(_changingBBoxes == null || !_changingBBoxes.TryGetValue(args.Source, out oldBounds))
                        change = GraphicChange.GeometryBounds;
                    else
                    {
                        if(!_childBoundsValid)
                        {
                            // might not have all children bbox in cache during childChanging
                            change = GraphicChange.GeometryBounds;
                        }
                        else
                        {
                            // With a valid union, geometry changes only if the union is invalid,
                            // the new bounds escape it, or the old bounds touched one of its edges
                            // within 0.001. Example: with a union of (0,0,100,100), a child moving
                            // from (10,10,20,20) to (30,30,20,20) leaves it unchanged, while a
                            // child whose old right edge was 100 may have defined the union, so it
                            // is recomputed.
                            Rectangle2D newBounds = args.Bounds;
                            Rectangle2D childrenBounds = GetChildrenBounds();
                            if(childrenBounds.IsInvalid || (!newBounds.IsInvalid && !childrenBounds.Contains(newBounds)) || (!oldBounds.IsInvalid && (
                              GeometryUtil.IsNear0(childrenBounds.Left - oldBounds.Left, 0.001f) ||
                              GeometryUtil.IsNear0(childrenBounds.Top - oldBounds.Top, 0.001f) ||
                              GeometryUtil.IsNear0(childrenBounds.Right - oldBounds.Right, 0.001f) ||
                              GeometryUtil.IsNear0(childrenBounds.Bottom - oldBounds.Bottom, 0.001f))))
                            {
                                change = GraphicChange.GeometryBounds;
                            }
                        }
                        // The stored old bounds are consumed, so the next change of this child
                        // records fresh ones.
                        _changingBBoxes.Remove(args.Source);
                    }
                }
                if(visiblityChange && (oldIsCollapsed != IsCollapsed))
                    change |= GraphicChange.VisibilityMask;
                if(change != GraphicChange.None)
                {
                    if(!IsFiltered && !IsUpdating && !IsDrawingText)
                        change &= ~GraphicChange.SelfAppearance;
                    if(oldIsCollapsed != IsCollapsed)
                        change |= GraphicChange.VisibilityMask;
                    // The child union is rebuilt only when a geometry flag remains, so a change
                    // that is only about visibility keeps it.
                    if((change & GraphicChange.GeometryBoundsMask) != GraphicChange.None)
                        InvalidateChildBounds();
                    OnGraphicChanged(change);
                    return;
                }
            }
            // When no bounds change was raised, only a filtered, updating or text-drawing
            // composite still raises an appearance change.
            if(IsFiltered || IsUpdating || IsDrawingText)
                OnGraphicChanged(GraphicChange.AppearanceMask);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildZOrderChanged(ILOG.Diagrammer.Graphic.GraphicObject)"]/*'/>
        protected internal override void OnChildZOrderChanged(GraphicObject child)
        {
            // A collapsed child's reordering raises nothing here. Otherwise only the child
            // repaints, unless the composite is updating or has a well-specified filter, in which
            // case an appearance change for the whole composite is raised instead.
            if (!child.IsCollapsed)
            {
                bool wellSpecifiedFilter = Filter != null && Filter.IsWellSpecified();
                if(IsUpdating || wellSpecifiedFilter)
                    OnGraphicChanged(GraphicChange.AppearanceMask);
                else
                    child.Invalidate();
            }
        
            base.OnChildZOrderChanged(child);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildrenHierarchyChanged(ILOG.Diagrammer.Graphic.ChildrenHierarchyChangeEventArgs)"]/*'/>
        protected override void OnChildrenHierarchyChanged(ChildrenHierarchyChangeEventArgs args)
        {
            base.OnChildrenHierarchyChanged(args);
            // Any hierarchy change drops the resize snapshot, which is keyed by child object.
            _boundsOrig = null;
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnGraphicChanged(ILOG.Diagrammer.Graphic.GraphicChangeEventArgs)"]/*'/>
        protected override void OnGraphicChanged(GraphicChangeEventArgs args)
        {
            // A styled-bounds change disposes the cached outline, so that GetOutlinePath rebuilds
            // it.
            if(args.IsStyledBoundsChangeEvent && _cachedOutline != null)
            {
                _cachedOutline.Dispose();
                _cachedOutline = null;
            }
            base.OnGraphicChanged(args);
        }

        /// <summary>
        /// Tri-state collapsed cache: -1 means unknown, 0 means the composite has visible content,
        /// 1 means it is empty. IsVisible and IsCollapsed compute it on demand, and the add, remove
        /// and visibility callbacks reset it.
        /// </summary>
        int _isCollapsed = -1;
        /// <summary>
        /// True if any direct child is not collapsed and, when that child is itself a Composite,
        /// has a non-collapsed descendant of its own; a nested composite whose content is all
        /// collapsed is skipped.
        /// </summary>
        bool HasANonCollapsedDescendant
        {
            get
            {
                foreach(GraphicObject child in Objects)
                {
                    if(!child.IsCollapsed)
                    {
                        if(child is Composite)
                        {
                            bool aux = ((Composite)child).HasANonCollapsedDescendant;
                            if(!aux)
                                continue;
                            return aux;
                        }
                        return true;
                    }
                }
                return false;
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="IsVisible"]/*'/>
        public override bool IsVisible
        {
            get
            {
                // An empty composite (no filter with bounds and no non-collapsed descendant) is
                // invisible whatever its Visibility is; otherwise Visibility decides.
                if(_isCollapsed == -1)
                    _isCollapsed = HasAFilterWithBounds || HasANonCollapsedDescendant ? 0 : 1;
                if(_isCollapsed == 1)
                    return false;
                return Visibility == Visibility.Visible;
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="IsCollapsed"]/*'/>
        public override bool IsCollapsed
        {
            get
            {
                // Same lazy computation as in IsVisible; an empty composite reports collapsed even
                // when its Visibility is Visible.
                if(_isCollapsed == -1)
                    _isCollapsed = HasAFilterWithBounds || HasANonCollapsedDescendant ? 0 : 1;
                if(_isCollapsed == 1)
                    return true;
                return Visibility == Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Coarsest invalidation, clearing the child union, the geometry bounds and the
        /// per-transform caches; the next two methods clear successively less.
        /// </summary>
        void InvalidateChildBounds ()
        {
            _childBoundsValid = false;
            InvalidateGeometryBounds();
        }

        void InvalidateGeometryBounds()
        {
            _geometryBoundsValid = false;
            InvalidateBounds();
        }

        /// <summary>
        /// Drops the per-transform caches, which are recreated lazily on the next bounds query.
        /// </summary>
        void InvalidateBounds()
        {
            _boundsCache = null;
            _styledBoundsCache = null;
            _renderBoundsCache = null;
        }

        /// <summary>
        /// Union of the children's Bounds in child space under the identity transform, computed
        /// only when marked stale.
        /// </summary>
        void ComputeChildBounds()
        {
            if(!_childBoundsValid)
            {
                _childBoundsValid = true;
                _childBounds = ComputeObjectsBounds(Transform.Identity, BoundsType.Bounds);
            }
        }

        /// <summary>
        /// Selects which bounds of each child ComputeObjectsBounds unions.
        /// </summary>
        enum BoundsType
        {
            Bounds,
            StyledBounds,
            RenderBounds
        }

        /// <summary>
        /// Unions the children's bounds under t and returns Rectangle2D.Invalid when none
        /// contribute. Plain bounds skip collapsed children, styled bounds skip invisible ones, and
        /// both apply each child's own Transform here. Render bounds also skip invisible children
        /// but pass t unchanged, because GetRenderBounds multiplies in the object's Transform
        /// itself. Children whose bounds are invalid never enter the union.
        /// </summary>
        Rectangle2D ComputeObjectsBounds(Transform t, BoundsType type)
        {
            Rectangle2D bounds = Rectangle2D.Invalid;
            IList<GraphicObject> objects = Objects;
            int count = objects.Count; bool first = true;
            for(int i=0;i<count;i++)
            {
                Rectangle2D objBounds;
                GraphicObject obj = objects[i];
                if(type != BoundsType.Bounds)
                {
                    if(!obj.IsVisible) continue;
                    if(type == BoundsType.RenderBounds)
                        objBounds = obj.GetRenderBounds(t);
                    else
                        objBounds = obj.GetStyledBounds(obj.Transform * t);
                    if(objBounds.IsInvalid) continue;
                }
                else
                {
                    if(obj.IsCollapsed) continue;
                    objBounds = obj.GetBounds(obj.Transform * t);
                    if(objBounds.IsInvalid) continue;
                }
                if(first)
                {
                    first = false;
                    bounds = objBounds;
                }
                else
                    bounds = Rectangle2D.Union(bounds, objBounds);
            }
            return bounds;
        }

        /// <summary>
        /// Forces recomputation by clearing the valid flag first.
        /// </summary>
        void ComputeGeometryBounds(bool force)
        {
            _geometryBoundsValid = false;
            ComputeGeometryBounds();
        }

        /// <summary>
        /// Geometry bounds are the child union seen through ChildTransform. Identity reuses the
        /// union and a scale maps the axis-aligned union directly, while any other transform
        /// re-measures each child under it instead of transforming the union rectangle.
        /// </summary>
        void ComputeGeometryBounds()
        {
            if(!_geometryBoundsValid)
            {
                _geometryBoundsValid = true;
                Transform t = ChildTransform;
                if(t.IsIdentity)
                    _geometryBounds = GetChildrenBounds();
                else if(t.IsScale)
                    _geometryBounds = t.TransformRectangle(GetChildrenBounds());
                else
                    _geometryBounds = ComputeObjectsBounds(t, BoundsType.Bounds);
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetChildrenBounds()"]/*'/>
        protected Rectangle2D GetChildrenBounds()
        {
            ComputeChildBounds();
            return _childBounds;
        }

        protected override Rectangle2D GetGeometryBounds()
        {
            ComputeGeometryBounds();
            return _geometryBounds;
        }

        /// <summary>
        /// Per-transform cache of GetBounds results, dropped by InvalidateBounds.
        /// </summary>
        GraphicObject.BoundsCache _boundsCache;
        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetBounds(ILOG.Diagrammer.Transform)"]/*'/>
        public override Rectangle2D GetBounds(Transform t)
        {
            // A pure translation only shifts the geometry bounds and makes no cache entry; other
            // transforms get ChildTransform prepended and are cached by the composed transform.
            if(t.IsTranslation)
                return t.TransformRectangle(GeometryBounds);
            t = ChildTransform * t;
            Rectangle2D res;
            if(_boundsCache != null && _boundsCache.GetValue(t, out res))
                return res;
            res = ComputeObjectsBounds(t, BoundsType.Bounds);
            if(_boundsCache == null)
                _boundsCache = new GraphicObject.BoundsCache(true);
            _boundsCache.AddValue(t, res);
            return res;
        }

        GraphicObject.BoundsCache _styledBoundsCache;
        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetStyledBounds(ILOG.Diagrammer.Transform)"]/*'/>
        public override Rectangle2D GetStyledBounds(Transform t)
        {
            // Styled bounds are always computed under ChildTransform * t and cached by that
            // composed transform.
            t = ChildTransform * t;
            Rectangle2D res;
            if(_styledBoundsCache != null && _styledBoundsCache.GetValue(t, out res))
                return res;
            res = ComputeObjectsBounds(t, BoundsType.StyledBounds);
            if(_styledBoundsCache == null)
                _styledBoundsCache = new GraphicObject.BoundsCache(false);
            _styledBoundsCache.AddValue(t, res);
            return res;
        }

        GraphicObject.BoundsCache _renderBoundsCache;
         /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetRenderBounds(ILOG.Diagrammer.Transform)"]/*'/>
        public override Rectangle2D GetRenderBounds(Transform t)
        {
            // Unlike GetBounds, t here excludes this object's Transform, so it is applied first. A
            // filter contributes its bounds mapped by that transform, and the result is the union
            // of the filter bounds and the children's render bounds, with either one returned
            // alone when the other is invalid.
            Rectangle2D filterBounds = Rectangle2D.Invalid;
            t = Transform * t;
            if (IsFiltered)
            {
                filterBounds = Filter.GetBounds(this);
                filterBounds = t.TransformRectangle(filterBounds);
            }

            t = ChildTransform * t;
            Rectangle2D valueBounds = GetCachedRenderBounds(t);
            if (filterBounds.IsInvalid)
                return valueBounds;
            else if (!valueBounds.IsInvalid)
                filterBounds = Rectangle2D.Union(filterBounds, valueBounds);
            return filterBounds;
        }

        /// <summary>
        /// Render bounds of the children, cached by the full transform passed in.
        /// </summary>
        Rectangle2D GetCachedRenderBounds(Transform t)
        {
            Rectangle2D res;
            if(_renderBoundsCache != null && _renderBoundsCache.GetValue(t, out res))
                return res;
            res = ComputeObjectsBounds(t, BoundsType.RenderBounds);
            if(_renderBoundsCache == null)
                _renderBoundsCache = new GraphicObject.BoundsCache(false);
            _renderBoundsCache.AddValue(t, res);
            return res;
        }
        #region Resizing

        /// <summary>
        /// Resize snapshot of each child's bounds and of their union, captured when a resize
        /// begins; every resize step scales from these rather than from the previous step's result.
        /// </summary>
        Dictionary<GraphicObject, Rectangle2D> _boundsOrig;
        Rectangle2D _childBoundsOrig;
        /// <summary>
        /// Set during SetGeometryBounds, so that OnChildChanged keeps the snapshot while the
        /// children are moved.
        /// </summary>
        internal bool _resizing = false;

        /// <summary>
        /// Takes the snapshot once; it stays until a child changes outside a resize or the
        /// hierarchy changes.
        /// </summary>
        void CacheChildrenBounds()
        {
            if (_boundsOrig != null)
                return;

            _boundsOrig = new Dictionary<GraphicObject, Rectangle2D>();
            _childBoundsOrig = GetChildrenBounds();
            foreach(GraphicObject child in Objects)
            {
                _boundsOrig[child] = child.Bounds;
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="SetBounds(ILOG.Diagrammer.Transform, ILOG.Diagrammer.Rectangle2D)"]/*'/>
        public override void SetBounds(Transform t, Rectangle2D rect)
        {
            // Nothing is done when the bounds already equal rect. A non-scaling transform, Zoom
            // mode or an unchanged size (a pure move) go through SetBoundsWithTransform; only a
            // size change under a scale transform resizes the children, after rect is mapped back
            // through t.
            Rectangle2D bbox = GetBounds(t);
            if(bbox == rect)
                return;
            if(!t.IsScale || ResizeMode == ResizeMode.Zoom || bbox.Size == rect.Size)
            {
                SetBoundsWithTransform(t, bbox, rect);
                return;
            }

            rect = t.Inverse().TransformRectangle(rect);
            SetGeometryBounds(rect);
        }

        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            // The resize runs inside BeginUpdate/EndUpdate, so the child change callbacks take
            // their IsUpdating paths; the finally resets _resizing even if a child throws.
            Rectangle2D geometryBounds = GetGeometryBounds();
            if (geometryBounds == rect)
                return;
            _resizing = true;
            BeginUpdate();
            try
            {
                // rect is in geometry space, and undoing ChildTransform gives the target in child
                // space, where the snapshot lives.
                Transform t = ChildTransform;
                rect = t.Inverse().TransformRectangle(rect);
                ResizeChildren(rect);
            }
            finally
            {
                EndUpdate();
                _resizing = false;
            }
        }


        /// <summary>
        /// Builds the scale from the original child union and rect, then applies it to each
        /// snapshotted child bound; an empty original union leaves every child untouched.
        /// </summary>
        internal void ResizeChildren(Rectangle2D rect)
        {
            CacheChildrenBounds();
            if (_childBoundsOrig.IsEmpty)
                return;
            Transform scale = new Transform(_childBoundsOrig, rect);
            Rectangle2D bounds;
            foreach (GraphicObject child in Objects)
            {
                if (_boundsOrig.TryGetValue(child, out bounds))
                {
                    bounds = scale.TransformRectangle(bounds);
                    SetChildBounds(child, bounds);
                }
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="OnChildTransformChanged(ILOG.Diagrammer.Transform, ILOG.Diagrammer.Transform)"]/*'/>
        protected override void OnChildTransformChanged(Transform newvalue, Transform oldvalue)
        {
            base.OnChildTransformChanged(newvalue, oldvalue);
            // A translation of ChildTransform only marks the geometry bounds stale, a scale also
            // discards the styled cache, and any other change clears all bounds caches. The
            // child-space union is kept in every case.
            if(Transform.IsATranslation(oldvalue, newvalue))
                _geometryBoundsValid = false;
            else if(Transform.IsAScale(oldvalue, newvalue))
            {
                _geometryBoundsValid = false;
                _styledBoundsCache = null;
            }
            else
                InvalidateGeometryBounds();
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="SetChildBounds(ILOG.Diagrammer.Graphic.GraphicObject, ILOG.Diagrammer.Rectangle2D)"]/*'/>
        protected virtual void SetChildBounds(GraphicObject obj, Rectangle2D rect)
        {
            // Overridable hook through which ResizeChildren applies each new child rectangle.
            obj.Bounds = rect;
        }

        #endregion // Resizing

        #region Painting

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="PaintChildren(ILOG.Diagrammer.Graphic.DrawingContext)"]/*'/>
        protected override void PaintChildren(DrawingContext context)
        {
            // Children are painted in collection order, so later ones draw on top; each child is
            // skipped when the context judges it outside the clip.
            RectangleF clip = context.Graphics.ClipBounds;
            Rectangle2D clipRect = clip; // test for container visibility before painting it and its children 
            for (int count = Objects.Count, i = 0; i < count; i++)
            {
                GraphicObject obj = Objects[i];
                if(context.IsVisible(obj, clipRect))
                    PaintChild(obj, context);
            }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="PaintChild(ILOG.Diagrammer.Graphic.GraphicObject, ILOG.Diagrammer.Graphic.DrawingContext)"]/*'/>
        protected virtual void PaintChild(GraphicObject obj, DrawingContext context)
        {
            obj.Paint(context);
        }
        #endregion // Painting

        #region Testing

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="HitTestChildren(ILOG.Diagrammer.Point2D, ILOG.Diagrammer.Graphic.DrawingContext)"]/*'/>
        protected override GraphicObject HitTestChildren(Point2D point, DrawingContext context)
        {
            // Hit testing and region tests are delegated to the diagram utility with the child
            // collection.
            return DiagramUtil.HitTestContent(Objects, point, context);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="IntersectsChildren(System.Drawing.Region, ILOG.Diagrammer.Graphic.DrawingContext)"]/*'/>

        protected override bool IntersectsChildren (Region region, DrawingContext context)
        {
            return DiagramUtil.IntersectsContent(Objects, region, context);
        }
        #endregion // Testing

        #region Children management

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="SupportsChildManagement"]/*'/>
        protected internal override bool SupportsChildManagement
        {
            get { return true; }
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetChildZOrder(ILOG.Diagrammer.Graphic.GraphicObject)"]/*'/>
        protected internal override int GetChildZOrder(GraphicObject obj)
        {
            // The z-order is the index in the collection.
            return Objects.IndexOf(obj);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="AddChildren(ILOG.Diagrammer.Graphic.GraphicObject[])"]/*'/>
        protected internal override void AddChildren(GraphicObject[] children)
        {
            Objects.AddRange(children);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="InsertChildren(System.Int32, ILOG.Diagrammer.Graphic.GraphicObject[])"]/*'/>
        protected internal override void InsertChildren(int index, GraphicObject[] children)
        {
            Objects.InsertRange(index, children);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="RemoveChildren(ILOG.Diagrammer.Graphic.GraphicObject[])"]/*'/>
        protected internal override void RemoveChildren(GraphicObject[] children)
        {
            _objects.RemoveRange(children);
        }

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="SetChildZOrder(ILOG.Diagrammer.Graphic.GraphicObject, System.Int32)"]/*'/>
        protected internal override void SetChildZOrder(GraphicObject obj, int zorder)
        {
            // Out-of-range orders are clamped: with 5 children, -2 becomes 0 and 9 becomes 4.
            if(zorder < 0)
            {
                zorder = 0;
            }
            else if(zorder >= Objects.Count)
            {
                zorder = Objects.Count - 1;
            }
            Objects.Move(obj, zorder);
        }

        #endregion

        #region Outline

        /// <include file='Doc/CompositeDoc.xml' path='METHOD_COMMENTS/METHOD[@name="GetOutlinePath(ILOG.Diagrammer.Transform)"]/*'/>
        GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
        {
            // The outline is rebuilt only when the requested transform differs from the cached
            // one, and a clone is returned so callers can dispose it without touching the cache.
            if(_cachedOutline == null ||_cachedOutlineTransform != t)
            {
                if(_cachedOutline != null)
                    _cachedOutline.Dispose();
                _cachedOutlineTransform = t;
                t = ChildTransform * t;
                _cachedOutline = GeometryUtil.GetOutlinePath(Objects, t);
            }
            return _cachedOutline.Clone() as GraphicsPath;
        }
        #endregion // Outline

        #endregion // Methods

        #region Fields

        GraphicObjectCollection _objects;
        /// <summary>
        /// False until ComputeChildBounds fills _childBounds, which is meaningful only while this
        /// is true.
        /// </summary>
        bool _childBoundsValid;
        bool _geometryBoundsValid = false;
        /// <summary>
        /// Child union under ChildTransform, meaningful only while _geometryBoundsValid is true.
        /// </summary>
        Rectangle2D _geometryBounds = Rectangle2D.Invalid;
        Rectangle2D _childBounds;
        /// <summary>
        /// Child bounds captured in OnChildChanging and removed in OnChildChanged once compared.
        /// </summary>
        Dictionary<GraphicObject, Rectangle2D> _changingBBoxes;
        /// <summary>
        /// Tag placed on children while OnChildrenAdded runs the base handler.
        /// </summary>
        static readonly object _objectBeingAddedKey = new object();
        static readonly object _emptyShapeDataKey = new object();

        GraphicsPath _cachedOutline;
        /// <summary>
        /// Transform the cached outline was built for, before ChildTransform is applied.
        /// </summary>
        Transform _cachedOutlineTransform;
        #endregion // Fields
    }
}
