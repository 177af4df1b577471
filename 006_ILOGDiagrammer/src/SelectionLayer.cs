using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using ILOG.Diagrammer.Windows.Forms;
using ILOG.Diagrammer.Graphic;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer {
#region SelectionLayer

    /// <summary>
    /// <c>SelectionLayer</c> is the layer where selected objects
    /// are displayed, with selection handles.
    /// <para>
    /// Objects to be selected are passed to the <c>Selection</c>
    /// property (<see cref="ILOG.Diagrammer.SelectionService"/>).
    /// You may get primary object and secondary objects.
    /// </para>
    /// <para>
    /// You can choose the way the object is displayed by specifying the
    /// <c>SelectionStyle</c> property.
    /// </para>
    /// <para>
    /// You also can handle graphically the selection by setting the
    /// <see cref="ILOG.Diagrammer.SelectionStyle"/> properties (including <c>InstantEditing</c>, <c>CanEditText</c>).
    /// </para>
    /// <para>
    /// You can customize the way handles are displayed, by subscribing to the
    /// <see cref="ILOG.Diagrammer.SelectionLayer.CreateSelectionGraphic"/> event.
    /// </para>
    /// </summary>
    internal class SelectionLayer : GraphicLayer, IDisposable
    {

        private SelectionStyle _selectionStyle;
        private SelectionService _selection;

        private Dictionary<GraphicObject, SelectionGraphic> _selectionGraphics;

        private bool _ignoreInvalidation = false;
        private Transform _previousTransform;
        private GraphicContainer _dropTarget;
        private bool _mustResetObjectGeometries = true;
        private float HighlightLineWidth = 4F;

        /// <summary>
        /// Constructs a new selection layer.
        /// </summary>
        public SelectionLayer()
        {
            _selectionGraphics = new Dictionary<GraphicObject, SelectionGraphic>();

            _selectionStyle = new SelectionStyle();
            _selectionStyle.Changed +=
                new StyleChangeEventHandler(_selectionStyle_AppearanceChanged);

            _selection = new SelectionService();
            _selection.SelectionChanged +=
                new SelectionChangedEventHandler(SelectionHasChanged);

            Content = new SelectionGroup(this);
        }

        #region Disposing

        /// <summary>
        /// Disposes the resources automatically initialized by the diagram.
        /// <p>Do not call it, except if you want to free up resources of a diagram
        /// which you will not use anymore. In that case, the diagram object may not
        /// be usable anymore.</p>
        /// </summary>
        public void Dispose()
        {
            if (_selection != null)
                _selection.SelectionChanged -= new SelectionChangedEventHandler(SelectionHasChanged);

            _selectionGraphics = null;

            if (_selectionStyle.Mutable)
            {
                _selectionStyle.Changed -= new StyleChangeEventHandler(_selectionStyle_AppearanceChanged);
            }
        }

        #endregion

        #region Content and objects geometry

        /// <summary>
        /// @exclude From C++ 
        /// Invoked when the content of the layer has changed.
        /// </summary>
        /// <param name="args">The change event data.</param>
        protected override void OnContentChanged(ContentChangeEventArgs args)
        {
			// The content must be a Group because SelectionContainer casts it with "as" and the
			// selection code uses its Objects collection; null is allowed and passes through.
			if (args.NewContent != null && !(args.NewContent is Graphic.Group))
            {
                throw new InvalidCastException();
            }

            // reset current selection.
            ResetSelection();

            base.OnContentChanged(args);
        }

        private void InvalidateObjectGeometries()
        {
            _mustResetObjectGeometries = true;
        }

        private void CheckObjectGeometries()
        {
            if (_mustResetObjectGeometries)
            {
                // The flag is cleared before the reset so that any invalidation raised while
                // resetting does not leave it set and force a second reset on the next paint.
                _mustResetObjectGeometries = false;

                // invalidate each selection object.
                ResetObjectsGeometry();
            }
        }

        private void ResetObjectsGeometry()
        {
            bool oldIgnoreInvalidation = _ignoreInvalidation;
            // Geometry resets below would each request a repaint; suppressing them keeps one reset
            // from raising a redraw per selection graphic. The previous flag is restored rather
            // than cleared so a nested call does not re-enable invalidation early.
            _ignoreInvalidation = true;
            foreach (SelectionGraphic sel in SelectionContainer.Objects)
            {
                sel.InvalidateGeometry();
            }
            _ignoreInvalidation = oldIgnoreInvalidation;
        }

        private void _view_TransformChanged(object sender, TransformChangeEventArgs e)
        {
            // Any zoom or scroll makes the handle geometries stale; they are rebuilt lazily by
            // CheckObjectGeometries from Paint or HitTest.
            InvalidateObjectGeometries();

            // During an interactive scroll (the view is adjusting and the new transform only
            // translates the old one), geometries are rebuilt at once instead of waiting for the
            // next paint or hit test, so handles keep following the scrolled shapes.
            if (Transform.IsATranslation(_previousTransform, View.Transform) && View.AdjustingTransform)
            {
                CheckObjectGeometries();
            }
        }

        private void _view_TransformChanging(object sender, TransformChangeEventArgs e)
        {
            // Captured before the change so the TransformChanged handler can compare the old
            // transform with the new one.
            _previousTransform = View.Transform;
        }

        #endregion

        #region Drop target

        /// <summary>
        /// Gets the drop target object.
        /// </summary>
        public GraphicContainer DropTarget
        {
            get
            {
                return _dropTarget;
            }
        }

        /// <summary>
        /// Set the drop target.
        /// </summary>
        /// <param name="target">the new drop target.</param>
        public void SetDropTarget(GraphicContainer target)
        {
            if (_dropTarget != target)
            {
                // The old highlight area is invalidated before the target changes and the new one
                // after it, so both the outline being removed and the one being added get
                // repainted.
                InvalidateHighlight();
                _dropTarget = target;
                InvalidateHighlight();
            }
        }

        #endregion

        #region Selection

        ///<summary>
        /// Gets the collection of GraphicObjects that are selected.
        /// <para>This value is never null.</para>
        ///</summary>
        public ICollection<GraphicObject> SelectedObjects
        {
            get { return _selectionGraphics.Keys; }
        }

        ///<summary>
        /// Gets the content of the DiagramView this SelectionLayer is
        /// working with.
        ///</summary>
        ///<value>returns the GraphicContainer which is the root container of the diagram.</value>
        public GraphicContainer RootContent
        {
            get
            {
                return View.Content;
            }
        }

        ///<summary>
        /// Gets the selection container, which contains the list of SelectionGraphics.
        /// This container has the same geometry as the DiagramView.
        ///</summary>
        public Graphic.Group SelectionContainer
        {
            get { return Content as Group; }
        }

        private void _rootContainer_ContentChanged(object sender, ChildrenHierarchyChangeEventArgs args)
        {
            // Only removals matter here: when a subtree leaves the root container, every selected
            // object inside it, at any depth, is dropped from the selection service, which then
            // raises a Remove action handled in SelectionHasChanged.
            if (args.Action == ChildrenHierarchyChangeAction.Remove)
            {
                // if children are removed, updates Selection collection.
                List<GraphicObject> objs = GetSelectedObjects(args.Children);
                // Avoids calling the selection service, and so raising a change event, when
                // nothing removed was selected.
                if (objs.Count != 0)
                {
                    Selection.RemoveSelectedObjects(objs);
                }
            }
        }

        ///<summary>Selection appearance.</summary>
        ///<value>Set to the default SelectionStyle if value is null</value>
        public SelectionStyle SelectionStyle
        {
            get { return _selectionStyle; }
            set
            {
                if (_selectionStyle != value)
                {
                    // Only mutable styles raise Changed, so only those are subscribed to and
                    // unsubscribed from.
                    if (_selectionStyle != null && _selectionStyle.Mutable)
                    {
                        _selectionStyle.Changed -= new StyleChangeEventHandler(_selectionStyle_AppearanceChanged);
                    }

                    // A null style is replaced by a fresh default, so SelectionStyle is never null
                    // after this setter.
                    _selectionStyle = value == null ? new SelectionStyle() : value;

                    if (_selectionStyle != null && _selectionStyle.Mutable)
                    {
                        _selectionStyle.Changed += new StyleChangeEventHandler(_selectionStyle_AppearanceChanged);
                    }

                    // A new style can change handle sizes, so handle geometries are rebuilt as
                    // well as repainted.
                    Invalidate(true);
                }
            }
        }

        private void _selectionStyle_AppearanceChanged(object sender, StyleChangeEventArgs e)
        {
            // Only Bounds changes (handle size, allowed actions) alter handle geometry; appearance
            // changes such as colours only need a repaint.
            Invalidate(e.ChangeType == StyleChangeType.Bounds);
        }

        ///<summary>
        ///The User interface selection  </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelectionService Selection
        {
            get { return _selection; }
            set
            {
                if (_selection != null)
                {
                    _selection.SelectionChanged -= new SelectionChangedEventHandler(SelectionHasChanged);
                }

                // A null service is replaced by a new empty one, so Selection is never null after
                // this setter.
                _selection = value == null ? new SelectionService() : value;

                if (_selection != null)
                {
                    _selection.SelectionChanged += new SelectionChangedEventHandler(SelectionHasChanged);
                }

                // All selection graphics are rebuilt from the new service, and listeners are told
                // even though the selected objects may be the same.
                ResetSelection();

                OnSelectionChanged(new SelectionChangedEventArgs());
            }
        }

        ///<summary>
        ///The user interface selection has changed  </summary>
        public event SelectionChangedEventHandler SelectionChanged;

        ///<summary>
        /// @exclude From C++ 
        ///Invoked when the selection has changed.</summary>
        ///<param name="args"> the event arguments.</param>
        protected virtual void OnSelectionChanged(SelectionChangedEventArgs args)
        {
            if (SelectionChanged != null)
            {
                SelectionChanged(this, args);
            }
        }

        private void InvalidateSelectionGraphic(GraphicObject obj)
        {
            SelectionGraphic selectionGraphic = GetSelectionGraphic(obj);

            if (selectionGraphic != null)
            {
                selectionGraphic.InvalidateGeometry();
            }
        }

        private void SelectionHasChanged(object sender, SelectionChangedEventArgs args)
        {
            switch (args.Action)
            {
                case SelectionAction.Add:
                    {
                        SelectionService service = (SelectionService)sender;

                        // invalidate previous primary selection.
                        if (service.PrimarySelection != null)
                        {
                            InvalidateSelectionGraphic(service.PrimarySelection);
                        }

                        AddToSelection(args.Objects);
                        break;
                    }
                case SelectionAction.Remove:
                    {
                        foreach (GraphicObject obj in args.Objects)
                        {
                            RemoveFromSelection(obj);
                        }

                        SelectionService service = (SelectionService)sender;
                        // When only one object is left, its graphic is invalidated because it may
                        // need to be drawn differently now that it is alone.
                        if (service.SelectedCount == 1 && service.PrimarySelection != null)
                        {
                            InvalidateSelectionGraphic(service.PrimarySelection);
                        }
                        break;
                    }
                case SelectionAction.Primary:
                    {
                        // invalidates the old and new primaries.
                        if (args.OldPrimarySelection != null)
                        {
                            InvalidateSelectionGraphic(args.OldPrimarySelection);
                        }

                        if (args.PrimarySelection != null)
                        {
                            InvalidateSelectionGraphic(args.PrimarySelection);

                            // puts the primary selection on top.
                            SelectionGraphic sel = GetSelectionGraphic(args.PrimarySelection);
                            if (sel != null)
                            {
                                ((IManageChildren)Content).SetChildZOrder(sel, int.MaxValue);
                            }
                        }
                        break;
                    }
                case SelectionAction.Reset:
                    ResetSelection();
                    break;
            }

            OnSelectionChanged(args);
        }

        private void RemoveSelection()
        {
            // The map is cleared first; the graphics are copied to an array before the container
            // is cleared and disposed afterwards, so disposing never runs while the container's
            // collection is being enumerated.
            _selectionGraphics.Clear();

            SelectionGraphic[] selsToRemove = new SelectionGraphic[SelectionContainer.Objects.Count];
            int p = 0;
            foreach (GraphicObject obj in SelectionContainer.Objects)
            {
                selsToRemove[p++] = (SelectionGraphic)obj;
            }
            SelectionContainer.Objects.Clear();

            foreach (SelectionGraphic sel in selsToRemove)
            {
                sel.Dispose();
            }
        }

        private void ResetSelection()
        {
            RemoveSelection();

            // Without a view or a root content there is nothing to attach handles to; the layer is
            // left empty.
            if (View == null || RootContent == null)
            {
                return;
            }

            if (_selection != null && _selection.SelectedCount != 0)
            {
                List<GraphicObject> arr = new
                    List<GraphicObject>(_selection.SelectedCount);

                foreach (GraphicObject anObject in _selection)
                {
                    // Selected objects that are not under the view's root content get no handles.
                    if (RootContent.IsAncestorOf(anObject))
                    {
                        SelectionGraphic sel =
                            CreateAndInitializeSelectionGraphic(anObject);

                        if (sel != null)
                        {
                            _selectionGraphics[anObject] = sel;
                            arr.Add(sel);
                        }
                    }
                }
                // All graphics are added in one call rather than one at a time.
                SelectionContainer.Objects.AddRange(arr);
            }
        }

        private SelectionGraphic CreateAndInitializeSelectionGraphic(GraphicObject obj)
        {
            SelectionGraphic sel = OnCreateSelectionGraphic(obj);

            if (sel != null)
                sel.SelectionLayer = this;

            return sel;
        }

        private CreateSelectionGraphicEventArgs _createSelArg;
        ///<summary>
        /// @exclude From C++ 
        /// Invokes CreateSelectionGraphic event.
        /// <para>This method can be overriden, in order to create custom selection
        /// graphics.</para>
        ///</summary>
        ///<returns> a new graphic selection for the given object.</returns>
        protected virtual SelectionGraphic OnCreateSelectionGraphic(GraphicObject obj)
        {
            // One event-args instance is reused for every creation and emptied in the finally
            // block, so it holds no reference to the object afterwards even if a handler throws.
            if (_createSelArg == null)
                _createSelArg = new CreateSelectionGraphicEventArgs(this);

            _createSelArg.Initialize(obj);

            SelectionGraphic sel = null;
            try
            {
                OnCreateSelectionGraphic(_createSelArg);

                // A handler that cancels gets no handles for the object; a handler that sets
                // nothing gets the default selection graphic.
                if (!_createSelArg.Cancel)
                {
                    sel = _createSelArg.SelectionGraphic;

                    if (sel == null)
                    {
                        sel = SelectionGraphic.CreateDefaultSelectionGraphic(obj);
                    }
                }
            }
            finally
            {
                _createSelArg.Clean();
            }

            return sel;
        }

        ///<summary>
        /// A selection graphics will be created. You can handle the selection
        /// graphics you want by setting the event argument using:
        /// <see cref="ILOG.Diagrammer.CreateSelectionGraphicEventArgs.SelectionGraphic"/>
        /// property.</summary>
        [LocalizedCategory("Behavior")]
		[LocalizedDescription("SelectionLayer_CreateSelectionGraphicDescription")]
        public event CreateSelectionGraphicEventHandler CreateSelectionGraphic;
        
        ///<summary>
        /// @exclude From C++ 
        ///This method raised the new selection graphic event
        ///</summary>
        ///<param name="args">the event argument </param>
        protected virtual void OnCreateSelectionGraphic(CreateSelectionGraphicEventArgs args)
        {
            if (CreateSelectionGraphic != null)
            {
                CreateSelectionGraphic(this, args);
            }
        }

        private void AddToSelection(IEnumerable<GraphicObject> objs)
        {
            if (View == null || RootContent == null || Selection == null)
            {
                return;
            }

            List<GraphicObject> arr = new List<GraphicObject>();

            foreach (GraphicObject anObject in objs)
            {
                // Objects outside the root content and objects that already have a graphic are
                // skipped, so a repeated Add never creates a second graphic for the same object.
                if (RootContent.IsAncestorOf(anObject) &&
                    !_selectionGraphics.ContainsKey(anObject))
                {
                    SelectionGraphic sel = CreateAndInitializeSelectionGraphic(anObject);

                    if (sel != null)
                    {
                        _selectionGraphics[anObject] = sel;

                        arr.Add(sel);
                    }
                }
            }

            if (arr.Count > 0)
            {
                SelectionContainer.Objects.AddRange(arr);
            }
        }

        private void RemoveFromSelection(GraphicObject obj)
        {
            SelectionGraphic sel = GetSelectionGraphic(obj);

            if (sel != null)
            {
                _selectionGraphics.Remove(obj);

                SelectionContainer.Objects.Remove(sel);

                sel.Dispose();
            }
        }

        private List<GraphicObject> GetSelectedObjects(IEnumerable<GraphicObject> objs)
        {
            // The selection count is only a capacity hint; the result holds just the selected
            // objects found in the given subtrees.
            List<GraphicObject> arr = new List<GraphicObject>(Selection.SelectedCount);
            AddSelectedObjects(objs, arr);
            return arr;
        }

        private void AddSelectedObjects(IEnumerable objs, IList<GraphicObject> list)
        {
            foreach (GraphicObject anObject in objs)
            {
                if (Selection.IsSelected(anObject))
                {
                    list.Add(anObject);
                }

                // Recurses into the logical children of containers, so selected descendants of a
                // removed container are found too.
                if (anObject is GraphicContainer)
                {
                    AddSelectedObjects(((GraphicContainer)anObject).LogicalChildren, list);
                }
            }
        }

        #endregion

        #region Highlight

        private void InvalidateHighlight()
        {
            if (View == null)
            {
                return;
            }
            Rectangle2D rect = GetHighlightBounds();
            if (!rect.IsEmpty)
            {
                View.Invalidate(rect);
            }
        }

        private Rectangle2D GetHighlightBounds()
        {
            // The root content is never outlined as a drop target; an empty rectangle means
            // nothing to invalidate.
            if (_dropTarget == null || _dropTarget == View.Content)
            {
                return Rectangle2D.Empty;
            }

            // A container designer, when present, decides both the highlight bounds and how the
            // highlight is painted.
            GraphicContainerDesigner designer = GraphicObjectDesigner.GetDesigner(_dropTarget) as GraphicContainerDesigner;
            if (designer != null)
            {
                return designer.GetDropHighlightBounds();
            }
            // The parent's transform to the view maps the target's bounds into view coordinates;
            // the result is widened by the line width plus one pixel on each side to cover the
            // pen. With a width of 4, a 100 x 50 box becomes 110 x 60.
            Transform t = _dropTarget.Parent.GetTransformToView(View);
            Point2D[] pts = GeometryUtil.GetPointsFromRectangle(_dropTarget.GeometryBounds);
            t.TransformPoints(pts);
            Rectangle2D hightlightBounds = GeometryUtil.GetRectangleFromPoints(pts);
            hightlightBounds.Inflate(HighlightLineWidth + 1, HighlightLineWidth + 1);
            return hightlightBounds;
        }

        private void DrawHightlight(DrawingContext context)
        {
            if (_dropTarget == null || _dropTarget == View.Content)
            {
                return;
            }

            GraphicContainerDesigner designer = GraphicObjectDesigner.GetDesigner(_dropTarget) as GraphicContainerDesigner;
            if (designer != null)
            {
                designer.OnPaintDropHightlight(context.Graphics);
            }
            else
            {
                // The checkerboard mixes the highlight colour with black so the outline stays
                // visible on both light and dark backgrounds.
                using (HatchBrush brush = new HatchBrush(HatchStyle.SmallCheckerBoard,
                    SelectionStyle.HighlightColor, Color.Black))
                using (Pen pen = new Pen(brush, this.SelectionStyle.HighlightSize))
                {
                    Transform t = _dropTarget.GetGeometryToViewTransform(View);
                    Point2D[] pts = GeometryUtil.GetPointsFromRectangle(_dropTarget.GeometryBounds);
                    PointF[] fs = GeometryUtil.ConvertToPointF(pts, t);
                    context.Graphics.DrawPolygon(pen, fs);
                }
            }
        }

        #endregion

        #region IGraphicLayer

        ///<summary>
        /// Gets the SelectionGraphic object which is associated with the GraphicObject.
        ///</summary>
        ///<param name="obj">the selected object.</param>
        ///<returns>the selection graphic of the object, or null if it has none.</returns>
        public SelectionGraphic GetSelectionGraphic(GraphicObject obj)
        {
            SelectionGraphic sel          = null;
            // Returns null for objects without handles instead of throwing, as the dictionary
            // indexer would.
            if (!_selectionGraphics.TryGetValue(obj, out sel))
            {
                return null;
            }
            return sel;
        }

        protected internal override void SetView(IDiagramView view)
        {
            // Handlers are detached from the old view and its content before switching, so the
            // layer stops following a view it no longer belongs to.
            if (View != null)
            {
                View.ContentChanged -= new ContentChangeEventHandler(View_ContentsChanged);
                View.TransformChanged -= new TransformChangeEventHandler(_view_TransformChanged);
                View.TransformChanging -= new TransformChangeEventHandler(_view_TransformChanging);
                if (View.Content != null)
                {
                    View.Content.ChildrenHierarchyChanged -= new ChildrenHierarchyChangeEventHandler(_rootContainer_ContentChanged);
                }
            }

            // Graphics made for the old view are removed before the switch and rebuilt for the new
            // view at the end.
            RemoveSelection();

            base.SetView(view);

            if (View != null)
            {
                View.ContentChanged += new ContentChangeEventHandler(View_ContentsChanged);
                View.TransformChanged += new TransformChangeEventHandler(_view_TransformChanged);
                View.TransformChanging += new TransformChangeEventHandler(_view_TransformChanging);
                if (View.Content != null)
                {
                    View.Content.ChildrenHierarchyChanged += new ChildrenHierarchyChangeEventHandler(_rootContainer_ContentChanged);
                }
            }

            ResetSelection();
        }

        private void View_ContentsChanged(object sender, ContentChangeEventArgs e)
        {
            // Hierarchy tracking moves from the old root content to the new one so removals from
            // the current diagram still update the selection.
            if (e.OldContent != null)
            {
                e.OldContent.ChildrenHierarchyChanged -=
                    new ChildrenHierarchyChangeEventHandler(_rootContainer_ContentChanged);
            }
            if (e.NewContent != null)
            {
                e.NewContent.ChildrenHierarchyChanged +=
                    new ChildrenHierarchyChangeEventHandler(_rootContainer_ContentChanged);
            }

            // rebuilds the selection graphics.
            ResetSelection();
        }

        ///<summary>
        /// @exclude From C++ 
        /// Gets the string representation.
        ///</summary>
        public override string ToString()
        {
            return "Selection";
        }

        #endregion

        #region Invalidate

        // Called when any appearance or geometry attribute of the
        // selection style has changed.
        // Invalidates the bounds of the selection layer.
        // If geometries is set to false, geometries of each selection graphic
        // is not recomputed.
        protected void Invalidate(bool geometries)
        {
            // Rebuilding geometry is only flagged here; the rebuild happens on the next paint or
            // hit test.
            if (geometries)
            {
                InvalidateObjectGeometries();
            }

            Invalidate();
        }

        // Ignores invalidation requests while the geometries of the
        // selection graphics are being reset.
        protected override void Invalidate(Rectangle2D rect)
        {
            // Requests raised while ResetObjectsGeometry runs are dropped; callers of that method
            // repaint afterwards.
            if (_ignoreInvalidation)
                return;
            base.Invalidate(rect);
        }

        #endregion

        #region Active property

        ///<summary>
        ///The active property. </summary>
        public override bool Active
        {
            get
            {
                // In a DiagramView the layer is active only while no interactor is set or the
                // select interactor is in use; the Active value that was set applies only to other
                // views.
                if (View is DiagramView)
                {
                    DiagramView view = (DiagramView)View;
                    // iff interactor is SelectInteractor (or if null) consider
                    // layer active.
                    if (view.Interactor == null || view.Interactor is SelectInteractor)
                        return true;
                    return false;
                }
                else
                    return base.Active;
            }
            set
            {
                base.Active = value;
            }
        }
        #endregion

        #region Hit-testing

        ///<summary>
        ///Hit-tests the content of the selection group. </summary>
        ///<param name="point">the point to test.</param>
        ///<param name="context">the drawing context.</param>
        public override GraphicObject HitTest(Point2D point, DrawingContext context)
        {
            // Geometry is brought up to date first so hit-testing uses handles placed for the
            // current zoom and scroll.
            CheckObjectGeometries();
            return Content.HitTestContent(point, context);
        }

        #endregion

        #region Layout

        ///<summary>
        ///The group holding the selection graphics, sized to the view. </summary>
        private class SelectionGroup : Graphic.Group
        {
            private SelectionLayer _layer;
            public SelectionGroup(SelectionLayer layer)
            {
                _layer = layer;
            }
            protected override Rectangle2D GetGeometryBounds()
            {
                // With no view the group has empty bounds; otherwise it covers the whole view from
                // the origin, in view coordinates.
                if (_layer.View == null)
                {
                    return Rectangle2D.Empty;
                }
                Size2D size = _layer.View.ViewSize;
                return new Rectangle2D(Point2D.Empty, size);
            }
        }

        #endregion

        #region Painting

        #region Layer

        ///<summary>
        ///Paints the selection layer </summary>
        public override void Paint(DrawingContext context)
        {
            // Geometry is updated before drawing; the drop highlight is drawn first so the handles
            // paint over it.
            CheckObjectGeometries();
            DrawHightlight(context);
            Content.PaintContent(context);
        }

        #endregion


        #endregion

        ///<summary>
        /// @exclude From C++ 
        /// Get the transform which maps a container into the view.
        /// <para>The SelectionLayer will override GetTransformToView to return
        /// Transform.Identity because the selectionLayer's default content is already
        /// mapped into the view. No need to transform it in the view.</para>
        ///</summary>
        ///<param name="container">a container supposed to be contained into the view.</param>
        ///<returns> transform which maps the container into the view.</returns>
        public override Transform GetTransformToView(GraphicContainer container)
        {
            // Selection graphics are already laid out in view coordinates, so no further mapping
            // applies.
            return Transform.Identity;
        }
    }
#endregion

#region SelectionStyle

    ///<summary>
    ///SelectionStyle contains the properties that are used for 
    ///drawing selections in a selection graphic.
    ///</summary>
    public sealed class SelectionStyle : StyleBase
    {
        private DashStyle _selectionDashStyle;
        private bool _instantEditing = true;
        private float _handleSize = 8F;
        private Color _selectionForeColor = Color.FromArgb(0x40, 0, 0, 0xff);
        private Color _handleForeColor = Color.Black;
        private Color _handleBackColor = Color.White;
        private Color _primaryHandleBackColor = Color.Gray;
        private Color _primaryHandleForeColor = Color.Black;
        private Color _highlightColor = Color.White;
        private float _highlightSize = 4F;
        private bool _canMove = true;
        private bool _canRotate = true;
        private bool _canResize = true;
        private bool _canEditShape = true;
        private bool _canCopy = true;
        private bool _canReparent = true;
        private bool _snapToGrid = true;
        private bool _autoScroll = true;
        private bool _canEditText = true;
        private bool _canDispatchEvents = true;
        private bool _multipleSelection = true;
        private bool _rectangleSelection = true;
        private bool _canConnect = true;

        ///<summary>Creates a default SelectionStyle. </summary>
        public SelectionStyle()
        { }

        ///<summary>Enables multiple selection. </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_MultipleSelectionDescription")]
		[LocalizedCategory("Behavior")]
        public bool MultipleSelection
        {
            get { return _multipleSelection; }
            set
            {
                CheckMutable();
                if (_multipleSelection != value)
                {
                    // This flag and the other plain flags below raise no Changed event, so
                    // changing them does not repaint the layer.
                    _multipleSelection = value;
                }
            }
        }

        ///<summary>Enables rectangle selection. </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_RectangleSelectionDescription")]
		[LocalizedCategory("Behavior")]
        public bool RectangleSelection
        {
            get { return _rectangleSelection; }
            set
            {
                CheckMutable();
                if (_rectangleSelection != value)
                {
                    _rectangleSelection = value;
                }
            }
        }
        

        ///<summary>
        /// @exclude From C++ 
        /// Represents if the edition starts just after creation of a new GraphicObject.
        ///</summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_InstantEditingDescription")]
		[LocalizedCategory("Behavior")]
        public bool InstantEditing
        {
            get { return _instantEditing; }
            set
            {
                CheckMutable();
                if (_instantEditing != value)
                {
                    _instantEditing = value;
                }
            }
        }

		///<summary>Represents whether text inside a GraphicObject can be edited. </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanEditTextDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanEditText
        {
            get { return _canEditText; }
            set
            {
                CheckMutable();
                if (_canEditText != value)
                {
                    _canEditText = value;
                }
            }
        }


        ///<summary>Represents whether the selection service is allowed to issue events that are 
        ///contained within a GraphicObject. </summary>
        [LocalizedDescription("SelectionStyle_CanDispatchEventsDescription")]
		[LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool CanDispatchEvents
        {
            get { return _canDispatchEvents; }
            set
            {
                CheckMutable();
                if (_canDispatchEvents != value)
                {
                    _canDispatchEvents = value;
                }
            }
        }

		///<summary>Is an object connectable </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanConnectDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanConnect {
            get { return _canConnect; }
            set {
                CheckMutable();
                if (_canConnect != value) 
                {
                    // Changing the allowed actions raises a Bounds change, so the layer rebuilds
                    // handle geometry; the set of handles shown may depend on these flags.
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canConnect = value;
                    OnChanged(args);
                }
            }
        }

        
        ///<summary>When true, a selected GraphicObject can be moved in the diagram.</summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanMoveDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanMove
        {
            get { return _canMove; }
            set
            {
                CheckMutable();
                if (_canMove != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canMove = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>When true, a selected GraphicObject can be rotated in the diagram. </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanRotateDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanRotate
        {
            get { return _canRotate; }
            set
            {
                CheckMutable();
                if (_canRotate != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canRotate = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The value of the property
        ///indicates whether the selected GraphicObject can be resized in the diagram. </summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanResizeDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanResize
        {
            get { return _canResize; }
            set
            {
                CheckMutable();
                if (_canResize != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canResize = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>Represents whether the shape of a selected GraphicObject can be changed. </summary>
        [LocalizedCategory("Behavior")]
		[LocalizedDescription("SelectionStyle_CanEditShapeDescription")]
        [DefaultValue(true)]
        public bool CanEditShape
        {
            get { return _canEditShape; }
            set
            {
                CheckMutable();
                if (_canEditShape != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canEditShape = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>When this value is set to true, it is possible to copy a
        ///selected object.</summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanCopyDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanCopy
        {
            get { return _canCopy; }
            set
            {

                CheckMutable();
                if (_canCopy != value)
                {
                    _canCopy = value;
                }
            }
        }

        ///<summary>When true, a selected GraphicObject can be moved into another
        ///container of the diagram.</summary>
        [DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_CanReparentDescription")]
		[LocalizedCategory("Behavior")]
        public bool CanReparent
        {
            get { return _canReparent; }
            set
            {
                CheckMutable();
                if (_canReparent != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _canReparent = value;
                    OnChanged(args);
                }
            }
        }
		
		///<summary>If it's true, when a selected object is moved, it snaps to the grid (if grid is visible and active).</summary>
		[DefaultValue(true)]
		[LocalizedDescription("SelectionStyle_SnapToGridDescription")]
		[LocalizedCategory("Behavior")]
		public bool SnapToGrid
        {
            get { return _snapToGrid; }
            set
            {
                CheckMutable();
                if (_snapToGrid != value)
                {
                    _snapToGrid = value;
                }
            }
        }
		
		///<summary>If it's true, the view automatically scrolls when the user scroll the view.</summary>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("SelectionStyle_AutoScrollDescription")]
		[DefaultValue(true)]
		public bool AutoScroll
        {
            get { return _autoScroll; }
            set
            {
                CheckMutable();
                if (_autoScroll != value)
                {
                    _autoScroll = value;
                }
            }
        }

        ///<summary>A GraphicObject may be selected with a specific dash-style depending on the
        ///value of the DashStyle property.</summary>
        [DefaultValue(typeof(DashStyle), "Solid")]
		[LocalizedDescription("SelectionStyle_DashStyleDescription")]
		[LocalizedCategory("Appearance")]
        public DashStyle DashStyle
        {
            get { return _selectionDashStyle; }
            set
            {
                CheckMutable();
                if (_selectionDashStyle != value)
                {
                    // Dash style, like the colours, is an Appearance change: the layer repaints
                    // without rebuilding geometry.
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _selectionDashStyle = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The color used to draw the inside of a selection. </summary>
        [DefaultValue(typeof(Color), "64, 0, 0, 255")]
		[LocalizedDescription("SelectionStyle_ForeColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color ForeColor
        {
            get { return _selectionForeColor; }
            set
            {
                CheckMutable();
                if (_selectionForeColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _selectionForeColor = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The color used to draw a handle. </summary>
        [DefaultValue(typeof(Color), "Black")]
		[LocalizedDescription("SelectionStyle_HandleForeColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color HandleForeColor
        {
            get { return _handleForeColor; }
            set
            {
                CheckMutable();
                if (_handleForeColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _handleForeColor = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The color used to draw a handle background. </summary>
        [DefaultValue(typeof(Color), "White")]
		[LocalizedDescription("SelectionStyle_HandleBackColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color HandleBackColor
        {
            get { return _handleBackColor; }
            set
            {
                CheckMutable();
                if (_handleBackColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _handleBackColor = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The color used to draw a primary selection handle background. </summary>
        [DefaultValue(typeof(Color), "Gray")]
		[LocalizedDescription("SelectionStyle_PrimarySelectionHandleBackColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color PrimarySelectionHandleBackColor
        {
            get { return _primaryHandleBackColor; }
            set
            {
                CheckMutable();
                if (_primaryHandleBackColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _primaryHandleBackColor = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The color used to draw a primary selection handle. </summary>
        [DefaultValue(typeof(Color), "Black")]
		[LocalizedDescription("SelectionStyle_PrimarySelectionHandleForeColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color PrimarySelectionHandleForeColor
        {
            get { return _primaryHandleForeColor; }
            set
            {
                CheckMutable();
                if (_primaryHandleForeColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _primaryHandleForeColor = value;
                    OnChanged(args);
                }
            }
        }


        ///<summary>The size in pixels of the selection handle. </summary>
        [DefaultValue(8f)]
		[LocalizedDescription("SelectionStyle_HandleSizeDescription")]
		[LocalizedCategory("Appearance")]
        public float HandleSize
        {
            get { return _handleSize; }
            set
            {
                CheckMutable();
                // Negative sizes are rejected, but zero is accepted.
                if (value < 0f)
                {
                    throw new ArgumentException("value must be greater than zero");
                }
                if (_handleSize != value)
                {
                    // A new handle size changes handle geometry, so it is reported as a Bounds
                    // change.
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _handleSize = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary> color of the hightlight for drop target. </summary>
        [DefaultValue(typeof(Color), "White")]
		[LocalizedDescription("SelectionStyle_HighlightColorDescription")]
		[LocalizedCategory("Appearance")]
        public Color HighlightColor
        {
            get { return _highlightColor; }
            set
            {
                CheckMutable();
                if (_highlightColor != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _highlightColor = value;
                    OnChanged(args);
                }
            }
        }

        ///<summary>The size of the hightlight for drop target. </summary>
        [DefaultValue(4f)]
		[LocalizedDescription("SelectionStyle_HighlightSizeDescription")]
		[LocalizedCategory("Appearance")]
        public float HighlightSize
        {
            get { return _highlightSize; }
            set
            {
                // Here the range is checked before mutability, so a negative value throws
                // ArgumentException even on a style that cannot be changed.
                if (value < 0f)
                {
                    throw new ArgumentException("value must be greater than zero");
                }
                CheckMutable();
                if (_highlightSize != value)
                {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _highlightSize = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Shared default instance; the layer creates its own style instead of using this one.
        /// </summary>
        internal static readonly SelectionStyle DefaultSelectionStyle = new SelectionStyle();

        ///<summary>@exclude From C++ </summary>
        public override string ToString()
        {
            return "(SelectionStyle)";
        }
    }
#endregion
}
