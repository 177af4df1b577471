using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
    /// <summary>
    /// Defines a graphic element that draws a geometric figure (path).
    /// </summary>
    [LocalizedDescription("PathDescription"),
    Designer("ILOG.Diagrammer.Design.PathDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner)),
    SelectionGraphicAttribute(typeof(ILOG.Diagrammer.Graphic.PathSelectionGraphic))]
    public class Path : Shape, IPathDataShape
    {
        /// <summary>
        /// The presence of this key in Properties, not its value, marks that the path had no
        /// segments when a data change began, so the completed change can report shape and
        /// visibility changes as well.
        /// </summary>
        private static readonly object _emptyShapeDataKey = new object();
        /// <summary>
        /// Stored only while CanEditPath is false, so a path that keeps the default of true adds no
        /// entry to Properties.
        /// </summary>
        private static readonly object _cannotEditPathKey = new object();
        private static readonly object EventDataChanged = new object();
        private static readonly object EventFillModeChanged = new object();
        private static readonly object EventCanEditPathChanged = new object();

        /// <summary>
        /// A clone owned by this shape, so later edits to the PathData passed to the constructor do
        /// not reach it; it is never replaced, so the event handlers wired in the constructor stay
        /// valid until Dispose.
        /// </summary>
        private PathData _pathData;
        private FillMode _fillMode;

        /// <summary>
        /// _boundsOrig, _dataTransformOrig and _boundsTransformOrig record the state at the start
        /// of a resize so that every step is computed from the same starting point;
        /// _boundsOrigValid says whether they still describe the current data.
        /// </summary>
        private Rectangle2D _boundsOrig;
        private bool        _boundsOrigValid;
        /// <summary>
        /// Set only while SetBoundsWithDataTransform assigns the data transform, so the change
        /// notifications raised by that assignment do not discard the resize starting state.
        /// </summary>
        private bool        _resizing;
        private Transform   _boundsTransformOrig;
        private Transform   _dataTransformOrig;

        /// <summary>
        /// Creates a new instance of the <see cref="Path"/> class with its initial <see 
        /// cref="Data"/> as an empty <see cref="PathData"/> and a <see cref="Shape.GraphicsPath"/> as an empty path.
        /// </summary>
        public Path()
            : this(new PathData())
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="Path"/> class with its initial <see 
        /// cref="Data"/>  as <paramref name="data"/> and the <see cref="Shape.GraphicsPath"/> is updated from 
        /// the <see cref="PathData"/>.
        /// </summary>
        /// <param name="data">The <see cref="PathData"/> used to update the <see cref="Data"/> property.</param>
        public Path(PathData data)
        {
            if (data == null)
                throw new ArgumentException("data should not be null");
            // The argument is cloned so this shape never shares a PathData instance with the
            // caller.
            _pathData = (PathData)data.Clone();
            _pathData.Changing += new EventHandler(PathDataIsChanging);
            _pathData.Changed += new EventHandler(PathDataHasChanged);
        }

        /// <summary>
        /// Call when the object is disposed or when the shape is removed from a diagram.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handlers added in the constructor; this is enough because _pathData
                // is never reassigned.
                _pathData.Changing -= new EventHandler(PathDataIsChanging);
                _pathData.Changed -= new EventHandler(PathDataHasChanged);
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Gets or sets whether the user can edit the shape path with the default editor.       
        /// </summary>
        /// <remarks>
        /// <para>
        /// The default value is true. 
        /// </para>
        /// </remarks>
        [LocalizedDescription("Path_CanEditPathDescription"),
        LocalizedCategory("Behavior"),
        Localizable(true)]
        public virtual bool CanEditPath
        {
            get { return !Properties.Contains(_cannotEditPathKey); }
            set
            {
                bool oldvalue = CanEditPath;
                // The property changing events and CanEditPathChanged are raised only when the
                // value actually changes.
                if (value != oldvalue)
                {
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, "CanEditPath");
                    OnGraphicChanging(args);
                    if (value)
                    {
                        Properties.Remove(_cannotEditPathKey);
                    }
                    else
                    {
                        Properties[_cannotEditPathKey] = true;
                    }
                    OnGraphicChanged(args);
                    OnCanEditPathChanged(value, oldvalue);
                }
            }
        }

        /// <summary>
        /// The value is serialized only when it differs from the default of true.
        /// </summary>
        private bool ShouldSerializeCanEditPath()
        {
            return !CanEditPath;
        }

        private void ResetCanEditPath()
        {
            CanEditPath = true;
        }

        /// <summary>
        /// This method is called when <see cref="CanEditPath"/> is changed.
        /// This could be enhanced in sub classes and is useful when the property is styled for example.
        /// </summary>
        protected virtual void OnCanEditPathChanged(bool newvalue, bool oldvalue)
        {
            FireEvent(EventCanEditPathChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the <see cref="CanEditPath"/> property is changed.
        /// </summary>
        [LocalizedDescription("Path_CanEditPathChangedDescription"),
        LocalizedCategory("PropertyChanged")]
        public event EventHandler CanEditPathChanged
        {
            add { Events.AddHandler(EventCanEditPathChanged, value); }
            remove { Events.RemoveHandler(EventCanEditPathChanged, value); }
        }

        /// <summary>
        /// Gets or sets the geometric operations that are applied to the path.
        /// </summary>
        [LocalizedDescription("Path_DataDescription"),
        LocalizedCategory("Geometry"),
        Localizable(true),
        MergableProperty(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PathData Data
        {
            get
            {
                return _pathData;
            }
        }

        private void PathDataIsChanging(object sender, EventArgs e)
        {
            // The empty state is captured before the change because it cannot be known once the
            // change is done.
            if (_pathData.Segments.Count == 0)
                Properties[_emptyShapeDataKey] = true;
            OnGraphicChanging(GraphicChange.GeometryBounds);
        }

        private void PathDataHasChanged(object sender, EventArgs e)
        {
            OnDataChanged();
            // A path that goes from empty to non-empty, or from non-empty to empty, changes its
            // visibility (see IsVisible), so Shape and IsVisible are added to the reported change.
            if (_pathData.Segments.Count == 0 || Properties.Contains(_emptyShapeDataKey))
            {
                Properties.Remove(_emptyShapeDataKey);
                OnGraphicChanged(GraphicChange.GeometryBounds
                    | GraphicChange.Shape
                    | GraphicChange.IsVisible);
            }
            else
                OnGraphicChanged(GraphicChange.GeometryBounds);
        }

        /// <summary>
        /// This method is called when the <see cref="PathData"/> of the <see
        /// cref="Data"/> is changed.
        /// </summary>
        protected virtual void OnDataChanged()
        {
            // During an internal resize only the cached GraphicsPath is rebuilt, so the resize
            // starting state and the bounds stay in place for the next resize step.
            if (!_resizing)
            {
                _boundsOrigValid = false;

                InvalidateBounds();
                InvalidatePathAndCache();
            }
            else
                InvalidatePathAndCache();

            FireEvent(EventDataChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the <see cref="Data"/> property is changed.
        /// </summary>
        [LocalizedDescription("Path_DataChangedDescription"),
        LocalizedCategory("PropertyChanged")]
        public event EventHandler DataChanged
        {
            add { Events.AddHandler(EventDataChanged, value); }
            remove { Events.RemoveHandler(EventDataChanged, value); }
        }

        /// <summary>
        /// This method is called when the <see cref="Shape.GraphicsPath"/> of the shape needs to be updated.
        /// </summary>
        protected override void UpdateGraphicsPath(GraphicsPath path)
        {
            _pathData.AddToGraphicsPath(path);
            // The fill mode is set on each rebuild, which is why OnFillModeChanged has to
            // invalidate the cached path.
            path.FillMode = FillMode;
        }

        /// <summary>
        /// Gets or sets the fill mode of the path.
        /// </summary>
        [DefaultValue(FillMode.Alternate),
        LocalizedDescription("Path_FillModeDescription"),
        LocalizedCategory("Appearance"),
        StyleProperty(true),
        Localizable(true)]
        public FillMode FillMode
        {
            get
            {
                return _fillMode;
            }
            set
            {
                if (value != _fillMode)
                {
                    FillMode old = _fillMode;
                    GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.Geometry,
                        "FillMode");
                    OnGraphicChanging(args);

                    _fillMode = value;
                    OnFillModeChanged(value, old);

                    OnGraphicChanged(args);
                }
            }
        }

        /// <summary>
        /// This method is called when the <see cref="FillMode"/> changes.
        /// </summary>
        /// <remarks>
        /// This method should be overridden in subclasses when the subclass has a corresponding
        /// <see cref="GraphicObject.IsStyled"/> property, so that it can update itself to
        /// the new style. Don't forget to call the base implementation.
        /// </remarks>
        protected virtual void OnFillModeChanged(FillMode newvalue, FillMode oldvalue)
        {
            InvalidatePathAndCache();
            FireEvent(EventFillModeChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the <see cref="FillMode"/> property is changed.
        /// </summary>
        [LocalizedDescription("Path_FillModeChangedDescription"),
        LocalizedCategory("PropertyChanged")]
        public event EventHandler FillModeChanged
        {
            add { Events.AddHandler(EventFillModeChanged, value); }
            remove { Events.RemoveHandler(EventFillModeChanged, value); }
        }

        private void InvalidateBounds()
        {
            _pathData.InvalidateBounds();
        }

        /// <summary>
        /// This method is called when the <see cref="Shape.Transform"/> of the graphic object is 
        /// changed.
        /// </summary>
        protected override void OnTransformChanged(Transform newvalue, Transform oldvalue)
        {
            // Any transform change outside a resize makes the cached resize start stale; a cache
            // taken under the identity transform is kept.
            if (!_resizing && !_boundsTransformOrig.IsIdentity)
                _boundsOrigValid = false;
            // A pure scale leaves the data bounds valid, so they are invalidated only for other
            // kinds of change.
            if (!ILOG.Diagrammer.Transform.IsAScale(newvalue, oldvalue))
                InvalidateBounds();
            base.OnTransformChanged(newvalue, oldvalue);
        }

        /// <summary>
        /// Gets whether the shape is visible.
        /// </summary>
        /// <remarks>
        /// Returns false if the path does not contain any segment and has no filter with a
        /// "Bounds" property path. Otherwise returns true only if the <see cref="Visibility"/>
        /// is set on <see cref="ILOG.Diagrammer.Visibility.Visible"/>.
        /// </remarks>
        public override bool IsVisible
        {
            get 
            {
                // An empty path counts as invisible and collapsed unless a filter that has bounds
                // can still draw something.
                if (_pathData.Segments.Count == 0 && !HasAFilterWithBounds)
                    return false;
                return Visibility == Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets whether the shape is collapsed.
        /// </summary>
        /// <remarks>
        /// Returns true if the path does not contain any segment and has no filter with a
        /// "Bounds" property path. Otherwise returns true only if the <see cref="Visibility"/>
        /// is set on <see cref="ILOG.Diagrammer.Visibility.Collapsed"/>.
        /// </remarks> 
        public override bool IsCollapsed
        {
            get
            {
                if (_pathData.Segments.Count == 0 && !HasAFilterWithBounds)
                    return true;
                return Visibility == Visibility.Collapsed; 
            }
        }

        private void CheckPointsCache(Transform t, Rectangle2D oldBounds, Transform dataTransform)
        {
            // The resize start is captured once and reused while the same transform is in effect,
            // so repeated resizes scale from the original bounds and do not pile up rounding
            // error.
            if (!_boundsOrigValid || _boundsTransformOrig != t)
            {
                _dataTransformOrig = dataTransform;
                _boundsOrig = oldBounds;
                _boundsOrigValid = true;
                _boundsTransformOrig = t;
            }
        }

        /// <summary>
        /// Gets the bounding rectangle of the path after transforming it with
        /// <paramref name="t"/>.
        /// </summary>
        /// <param name="t">The transform to apply to the points of the path.</param>
        /// <remarks>
        /// This bounding rectangle is the one transformed by a matrix <paramref name="t"/>. This 
        /// bounding rectangle is not translated by any matrix. Therefore, if the matrix <paramref 
        /// name="t"/> has a translation 10,0, the bounding rectangle doesn't move. Only the points 
        /// that compose the path take into account <paramref name="t"/> since the matrix is
        /// directly applied on the points.
        /// </remarks>
        public override Rectangle2D GetBounds(Transform t)
        {
            // The data's own transform is applied first, then t.
            return _pathData.GetBounds(_pathData.Transform * t);
        }

        /// <summary>
        /// Gets the geometry bounds of the shape.
        /// </summary>
        protected override Rectangle2D GetGeometryBounds()
        {
            return _pathData.GetBounds(_pathData.Transform);
        }

        /// <summary>
        /// Sets the path's geometry bounds.
        /// </summary>
        /// <param name="rect">The new geometry bounds.</param>
        /// <remarks>
        /// <para>
        /// This method is automatically called when the
        /// <see cref="Bounds"/> is changed by the user.
        /// </para>
        /// <para>
        /// This method sets the target bounds for the path. It computes the appropriate transform
        /// and applies it to the transform of the <see cref="Data"/>.
        /// </para>
        /// </remarks>
        protected override void SetGeometryBounds(Rectangle2D rect)
        {
            // The identity transform is used because geometry bounds are measured without the
            // shape transform.
            SetBoundsWithDataTransform(ILOG.Diagrammer.Transform.Identity, GeometryBounds, rect);
        }
        
        /// <summary>
        /// Sets the bounding rectangle of the element: the shape is transformed to fit into the <paramref name="rect"/> rectangle.
        /// </summary>
        /// <param name="t">The transform to use to compute the bounding rectangle.</param>
        /// <param name="rect">The rectangle to bound.</param>
        /// <remarks>
        /// <para>This method is used to bound the element into the rectangle given in
        /// parameter. The transform applied to the element <see cref="Shape.Transform"/> is computed here.
        /// </para>
        /// <para>
        /// If the <see cref="Shape.ResizeMode"/> property is set on
        /// <see cref="ResizeMode.Zoom"/>, the <see cref="Shape.Transform"/> is
        /// adapted in fonction of the <paramref name="t"/> transform.
        /// </para>
        /// </remarks>
        public override void SetBounds(Transform t, Rectangle2D rect)
        {
            Rectangle2D oldBounds = GetBounds(t);
            // Leaving early when the bounds are unchanged skips a transform update and its change
            // events.
            if (oldBounds == rect)
                return;
            // Zoom mode changes the shape transform; every other mode changes the path data's
            // transform.
            if (ResizeMode == ResizeMode.Zoom)
                SetBoundsWithTransform(t, oldBounds, rect);
            else
                SetBoundsWithDataTransform(t, oldBounds, rect);
        }


        private void SetBoundsWithDataTransform(Transform t, Rectangle2D oldBounds, Rectangle2D newBounds)
        {
            CheckPointsCache(t, oldBounds, Data.Transform);
            // The transform maps the cached original bounds, not the current bounds, onto the new
            // ones; the non-null variant suggests that zero sizes are kept away from a degenerate
            // scale.
            Transform ts = GeometryUtil.ComputeNonNullTransform(_boundsOrig, newBounds);

            // The mapping is wrapped in t and t's inverse, so it is applied in t's space and then
            // taken back into data space, and it is composed after the data transform saved at the
            // start.
            ts = t * ts;

            ts = _dataTransformOrig * ts;
            ts *= t.Inverse();

            // The flag must be set around this assignment, because the assignment raises the
            // Changed events that reach OnDataChanged and OnTransformChanged.
            _resizing = true;
            _pathData.Transform = ts;
            _resizing = false;
        }

        /// <summary>
        /// Gets the <see cref="PathData"/> for the shape.
        /// </summary>
        PathData IPathDataShape.PathData
        {
            get { return Data; }
        }

        /// <summary>
        /// Returns the default anchors ordered clockwise starting at top left corner. (NW, N, NE, E, SE, S, SW, W).
        /// </summary>
        public override System.Collections.Generic.ICollection<Anchor> GetDefaultAnchors()
        {
            System.Collections.Generic.ICollection<Anchor> anchors = base.GetDefaultAnchors();
            // An extra shape anchor is added only when the last segment closes the figure.
            if (Data.Segments.Count > 0 && Data.Segments[Data.Segments.Count - 1] is CloseSegment)
            {
                anchors.Add(new ShapeAnchor());
            }
            return anchors;
        }
    }
}
