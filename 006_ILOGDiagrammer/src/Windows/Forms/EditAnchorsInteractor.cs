/*
 * Shows the anchors of the graphic object under the mouse and lets the user move, duplicate, add
 * or remove them, or use them as the ends of a link being created or reconnected. The mouse and
 * key handlers share one state: the current node, the anchor under the mouse, the current point in
 * content coordinates and a cached anchor list. OnMouseMove recomputes that state, and drawing,
 * hit testing and invalidation read it. A press starts the interaction and its designer
 * transaction, and moving an anchor opens a second transaction that StopMovingAnchor commits or
 * cancels. When _editAnchorsOnly is false, the same flow places the ends of a link and raises link
 * events that can cancel it. StopInteraction then keeps the result, or restores the old anchor or
 * removes the new link, and Reset clears the state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using ILOG.Diagrammer;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Windows.Forms
{

    /// <summary>
    /// Represents an interactor that can be used to edit the anchors of graphic objects.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", 
                     "CA1506:AvoidExcessiveClassCoupling", 
                     Justification ="EditAnchorsInteractor has to manage a lot of interactions between graphic objects and their anchors.")]
    public class EditAnchorsInteractor : ViewInteractor
    {
      
        #region Fields
        private static readonly Color _defaultAnchorColor = Color.Red;
        /// <summary>
        /// The constructor copies this color into the fills and strokes it builds, so changing
        /// AnchorColor later only updates this field and leaves those objects as they were.
        /// </summary>
        private Color _anchorColor = _defaultAnchorColor;
        private System.Windows.Forms.Cursor _cursor = System.Windows.Forms.Cursors.Cross;
		/// <summary>
		/// Unit rectangle passed to Stroke.GetPen in DrawAnchor, so the pen is built the same way
		/// whatever the size or position of the anchor.
		/// </summary>
		private Rectangle2D _rect = new Rectangle2D(0, 0, 1, 1);
		/// <summary>
		/// Half the width of an anchor circle in view pixels. DrawAnchor, GetAnchorBounds and hit
		/// testing all use it, so a value of 5 gives a 10 by 10 circle.
		/// </summary>
		private float _anchorSize = 5;
		/// <summary>
		/// Mouse position in content coordinates, rounded to whole units. OnMouseMove sets it,
		/// HitTestAnchor can move it onto an anchor's position and SnapCurrentPoint can snap it to
		/// the grid.
		/// </summary>
		internal Point _currentPoint;
		/// <summary>
		/// Object whose anchors are shown. Only SetNode changes it, which keeps the Disposed
		/// subscription on the current node.
		/// </summary>
		private GraphicObject _node;
		/// <summary>
		/// Anchor list cached by GetAnchorsForCurrentPoint. Null means it is rebuilt on the next
		/// access, and DisposeDefaultAnchors sets it back to null.
		/// </summary>
		private ICollection<Anchor> _anchors;
        /// <summary>
        /// Anchor under the mouse, or the anchor being moved while _moving is set.
        /// </summary>
        private Anchor _anchor;
        /// <summary>
        /// Link whose end is being placed. It is null while no link is involved, and in that case
        /// IsStart is true.
        /// </summary>
        internal ILink _link;
        /// <summary>
        /// Extra pixels added around anchor bounds for hit testing, repainting and the overlap test
        /// in NotTooClose.
        /// </summary>
        private const float _anchorMargin = 2f;
        private const float _defaultAnchorSize = 5f;
        private bool _showTooltips = true;
        // appearance
        private Stroke _anchorStroke;
        private Stroke _highlightedAnchorStroke;
        private Fill _anchorFill;
        private Fill _highlightedAnchorFill;
        // node disposed
        private EventHandler _nodeDisposed;
        /// <summary>
        /// Copy of the last mouse press, kept until the mouse travels far enough to count as a drag
        /// or the button is released.
        /// </summary>
        private MouseEventArgs _mouseDownEventArgs;
        // reconnect
        internal bool _reconnectMode;
        internal Anchor _oldAnchor;
        internal bool _start;
        internal ViewInteractor _oldInteractor;
        // tooltips
        private ToolTip _tooltip;
        /// <summary>
        /// Screen position where the tooltip text was last set. ShowTooltip sets the text again
        /// only when the text or this position changes.
        /// </summary>
        private Point _tooltipPosition;
        // moving an anchor
        private bool _moving;
        private bool _duplicate;
        private System.Collections.Generic.List<Anchor> _duplicatedAnchors;
        // cursors
        private static System.Windows.Forms.Cursor _duplicateCursor;
        private static System.Windows.Forms.Cursor _addAnchorCursor;
        private static System.Windows.Forms.Cursor _addRemoveCursor;

        /// <summary>
        /// Link ends captured in StartInteraction. RaiseChangeEvents compares the final ends with
        /// them, and LinkConnectedEventArgs receives the old anchors.
        /// </summary>
        private Anchor _oldStartAnchor;
        private Anchor _oldEndAnchor;
        private Point2D _oldStartPoint;
        private Point2D _oldEndPoint;

        /// <summary>
        /// _currentTransaction spans the whole interaction, and _anchorsTransaction spans only one
        /// anchor move.
        /// </summary>
        private DesignerTransaction _currentTransaction;
        private DesignerTransaction _anchorsTransaction;

        // indicates whether this interactor manages all the graphic object types
        // or just the nodes
        internal bool _editAnchorsOnly;

        /// <summary>
        /// Set while StopInteraction runs, so that a call made during the stop returns at once
        /// instead of committing or cancelling a second time.
        /// </summary>
        private bool _stoppingInteraction;

        #endregion

        #region Interactor implementation
        /// <summary>
        /// Constructs an EditAnchorsInteractor.
        /// </summary>
		public EditAnchorsInteractor()
			: base()
		{
            // Anchor editing is the default mode. The link branches run only when _editAnchorsOnly
            // is false.
            _editAnchorsOnly = true;

            // The normal anchor gets a faded radial fill (opacity 0.3) and a half-opaque stroke.
            // The highlighted anchor keeps full opacity and a stroke of width 2, so the anchor
            // under the mouse stands out.
            PathGradientFill f = new PathGradientFill();
            f.CenterPoint = new Point2D(0, 0);
            f.EndColor = Color.White;
            f.GradientShape = PathGradientShape.Circle;
            f.StartColor = _anchorColor;
            f.Opacity = 0.3f;
            _anchorFill = f;

            _anchorStroke = new Stroke(_anchorColor);
            _anchorStroke.Fill.Opacity = 0.5f;

            f = new PathGradientFill();
            f.CenterPoint = new Point2D(0, 0);
            f.EndColor = Color.White;
            f.GradientShape = PathGradientShape.Circle;
            f.StartColor = _anchorColor;
            _highlightedAnchorFill = f;

            _highlightedAnchorStroke = new Stroke(_anchorColor, 2);

            // The delegate is kept in a field so that SetNode adds and removes the same instance
            // on the Disposed event.
            _nodeDisposed = new EventHandler(NodeDisposed);
		}

        [LocalizedDescription("CreateLink_AnchorStrokeDescription")]
        [LocalizedCategory("Appearance")]
        public Stroke AnchorStroke
        {
            // If this is null, DrawAnchor draws no outline for anchors that are not highlighted.
            get { return _anchorStroke; }
            set { _anchorStroke = value; }
        }

        [LocalizedDescription("CreateLink_HighlightedAnchorStrokeDescription")]
        [LocalizedCategory("Appearance")]
        public Stroke HighlightedAnchorStroke
        {
            // If this is null, the highlighted anchor gets no outline and GetAnchorBounds adds no
            // room for a stroke.
            get { return _highlightedAnchorStroke; }
            set { _highlightedAnchorStroke = value; }
        }

        [LocalizedDescription("CreateLink_AnchorFillDescription")]
        [LocalizedCategory("Appearance")]
        public Fill AnchorFill
        {
            // If this is null, DrawAnchor leaves anchors that are not highlighted unfilled.
            get { return _anchorFill; }
            set { _anchorFill = value; }
        }

        [LocalizedDescription("CreateLink_HighlightedAnchorFillDescription")]
        [LocalizedCategory("Appearance")]
        public Fill HighlightedAnchorFill
        {
            get { return _highlightedAnchorFill; }
            set { _highlightedAnchorFill = value; }
        }

        /// <summary>
        /// Gets or sets the anchor color.
        /// </summary>
        /// <value>
        /// The default is <see cref="Color.Red"/>.
        /// </value>
        [LocalizedDescription("CreateLink_AnchorColorDescription")]
        [LocalizedCategory("Appearance")]
        public System.Drawing.Color AnchorColor
		{
			get { return _anchorColor; }
			set { _anchorColor = value; }
        }

        /// <summary>
        /// Gets or sets the radius of the circle that highlights the anchors.
        /// </summary>
        /// <value>
        /// The default is 5.
        /// </value>
        [LocalizedDescription("CreateLink_AnchorSizeDescription")]
        [LocalizedCategory("Appearance")]
        [DefaultValue(5f)]
        public float AnchorSize
		{
			// The same value drives drawing, repaint areas, hit testing and the overlap test, so a
			// larger size also makes anchors easier to hit and removes more of the anchors that
			// lie close together.
			get { return _anchorSize; }
			set { _anchorSize = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the tooltips indicating that anchors can be moved or created.
        /// </summary>
        [LocalizedDescription("CreateLink_ShowTooltipsDescription")]
        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        public bool ShowTooltips
        {
            get { return _showTooltips; }
            set { _showTooltips = value; }
        }

        /// <summary>
        /// Gets or sets the cursor to use when setting a link end point.
        /// </summary>
        /// <value>
        /// The default is <see cref="Cursors.Cross"/>.
        /// </value>
        [LocalizedDescription("CreateLink_CursorDescription")]
        [LocalizedCategory("Appearance")]
        public System.Windows.Forms.Cursor Cursor
		{
			get { return _cursor; }
			set { _cursor = value; }
        }

        /// <summary>
        /// Gets whether auto-scroll is allowed.
        /// </summary>
        protected virtual bool CanScroll
        {
            // Auto-scroll follows the AutoScroll setting of the view's selection style.
            get { return View.SelectionLayer.SelectionStyle.AutoScroll; }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="EditAnchorsInteractor"/> instance is reconnecting an existing link.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsReconnecting
        {
            get { return _reconnectMode; }
        }

        /// <summary>
        /// Called when the interaction starts.
        /// </summary>
        protected override void StartInteraction()
        {
            base.StartInteraction();
            // The undo description depends on the mode: anchor editing, reconnecting a link, or
            // creating one.
            _currentTransaction = CreateTransaction(_editAnchorsOnly 
                ? Properties.Resources.EditAnchorsInteractor_EditAnchorsTransactionDescription
                : (_reconnectMode 
                ? Properties.Resources.CreateLinkInteractor_ReconnectLinkTransactionDescription 
                : Diagrammer.Properties.Resources.CreateLinkInteractor_CreateLinkTransactionDescription));
            // Both ends are captured before any change, so that RaiseChangeEvents and the connect
            // event can compare against them at the end.
            if (_link != null)
            {
                _oldStartAnchor = _link.StartAnchor;
                _oldEndAnchor = _link.EndAnchor;
                _oldStartPoint = _link.StartPoint;
                _oldEndPoint = _link.EndPoint;
            }
        }

        /// <summary>
        /// Called just before the view changes.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected override void OnViewChanging(ViewChangedEventArgs args)
        {
            base.OnViewChanging(args);
            // The status text is cleared while the old view is still attached.
            if (args.NewView == null)
            {
                SetStatusBarText(null);
            }
        }

        /// <summary>
        /// Called when the new view is set.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected override void OnViewChanged(ViewChangedEventArgs args)
        {
            base.OnViewChanged(args);
            // The old view gets its cursor back and is repainted to erase the drawn anchors, and
            // all hover and link state is cleared.
            if (args.OldView != null)
            {
                args.OldView.RestoreCursor();
                if (_node != null)
                {
                    args.OldView.Invalidate();
                }
                Reset();
            }
            // Attaching to a view sets the cursor and creates the tooltip. Detaching disposes the
            // tooltip.
            if (args.NewView != null)
            {
                SetViewCursor(Cursor);
                StartTooltip();
            }
            else
            {
                StopTooltip();
            }
        }

        /// <summary>
        /// Called when the interaction stops.
        /// </summary>
        /// <param name="validate"><c>true</c> if the interaction is validated.</param>
        protected override void StopInteraction(bool validate)
        {
            if (_stoppingInteraction)
                return;
            if (View == null)
                return;
            _stoppingInteraction = true;
            try
            {
                // Layer capture is released first, so that the view gets mouse input back whatever
                // happens later in the stop.
                View.ReleaseLayerCapture();
                // In link modes, a validated stop raises GraphicLinkConnected with the old
                // anchors. A handler that sets Cancel turns the commit into the rollback below.
                if (validate && !_editAnchorsOnly)
                {
                    // check whether the change is authorized, if not validate = false;
                    LinkConnectedEventArgs args = new LinkConnectedEventArgs(_link, _oldStartAnchor, _oldEndAnchor);
                    View.OnGraphicLinkConnected(args);
                    if (args.Cancel)
                    {
                        validate = false;
                    }
                    else
                    {
                        // A newly created link was added to View.Content in StartOrEnd. It is
                        // moved to the lowest common ancestor of the owners of its two anchors,
                        // for example the group that holds both nodes. If either end is free, it
                        // goes back into its current parent.
                        if (!_reconnectMode)
                        {
                            GraphicObject graphicObject = _link as GraphicObject;
                            GraphicContainer container;
                            if (_link.StartAnchor != null && _link.EndAnchor != null)
                            {
                                container = DiagramUtil.GetLowestCommonAncestor(_link.StartAnchor.Owner, _link.EndAnchor.Owner);
                            }
                            else
                            {
                                container = graphicObject.Parent;
                            }
                            // move the link to its container
                            graphicObject.Parent.RemoveChild(graphicObject);
                            AddObject(graphicObject, container);
                        }
                        RaiseChangeEvents();
                    }
                }
                // An anchor move still in progress is closed before the outer transaction, so its
                // own transaction ends first.
                if (_moving)
                {
                    StopMovingAnchor(validate);
                }

                // On cancel, a reconnected end gets its previous anchor back, and a link created
                // by this interaction is removed.
                if (!validate && !_editAnchorsOnly)
                {
                    if (_reconnectMode)
                    {
                        if (IsStart)
                        {
                            _link.StartAnchor = _oldAnchor;
                        }
                        else
                        {
                            _link.EndAnchor = _oldAnchor;
                        }
                    }
                    else
                    {
                        if (_link is GraphicObject)
                        {
                            // remove the link created by this interaction
                            RemoveObject((GraphicObject)_link);
                        }
                    }
                }
                if (_currentTransaction != null)
                {
                    if (validate)
                    {
                        _currentTransaction.Commit();
                    }
                    else
                    {
                        _currentTransaction.Cancel();
                    }
                    _currentTransaction = null;
                }

                base.StopInteraction(validate);
                // In anchor-editing mode Reset is not called, so the node and the anchor under the
                // mouse stay in place between edits.
                if (!_editAnchorsOnly)
                {
                    Reset();
                }
            }
            finally
            {
                _stoppingInteraction = false;
            }
        }

        private void RaiseChangeEvents()
        {
            if (_link != null)
            {
                // Change events are raised only for links that are components, and only for the
                // ends that differ from the snapshot in StartInteraction.
                IComponent component = _link as IComponent;
                if (component != null)
                {
                    // the change events are raised after the value has been changed
                    // we undo the changes to raise them.
                    Anchor start = _link.StartAnchor;
                    Anchor end = _link.EndAnchor;
                    Point2D p1 = _link.StartPoint;
                    Point2D p2 = _link.EndPoint;

                    // Each changed property is set back to its old value, ComponentChanging is
                    // raised, the new value is applied again and ComponentChanged is raised.
                    // Listeners of the changing event therefore see the old state.
                    if (start != _oldStartAnchor)
                    {
                        _link.StartAnchor = _oldStartAnchor;
                        DiagramUtil.RaiseComponentChanging(component, "StartAnchor");
                        _link.StartAnchor = start;
                        DiagramUtil.RaiseComponentChanged(component, "StartAnchor");
                    }
                    if (end != _oldEndAnchor)
                    {
                        _link.EndAnchor = _oldEndAnchor;
                        DiagramUtil.RaiseComponentChanging(component, "EndAnchor");
                        _link.EndAnchor = end;
                        DiagramUtil.RaiseComponentChanged(component, "EndAnchor");
                    }
                    // The start anchor is set to null while the point is rewound and applied
                    // again, then restored. The anchor is the same as before once the point events
                    // have been raised.
                    if (p1 != _oldStartPoint)
                    {
                        _link.StartAnchor = null;
                        _link.StartPoint = _oldStartPoint;
                        DiagramUtil.RaiseComponentChanging(component, "StartPoint");
                        _link.StartPoint = p1;
                        DiagramUtil.RaiseComponentChanged(component, "StartPoint");
                        _link.StartAnchor = start;
                    }
                    if (p2 != _oldEndPoint)
                    {
                        _link.EndAnchor = null;
                        _link.EndPoint = _oldEndPoint;
                        DiagramUtil.RaiseComponentChanging(component, "EndPoint");
                        _link.EndPoint = p2;
                        DiagramUtil.RaiseComponentChanged(component, "EndPoint");
                        _link.EndAnchor = end;
                    }
                }
            }
        }

        /// <summary>
        /// Called when a key is pressed.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected internal override void OnKeyDown(KeyEventArgs args)
        {
            // Escape cancels the whole interaction, which rolls back any link change and the
            // transactions.
            if (args.KeyCode == Keys.Escape)
            {
                StopInteraction(false);
            }
            else
            {
                if (!_moving)
                {
                    // In link modes, Shift starts moving the anchor under the mouse and Ctrl
                    // starts duplicating it. StartMovingAnchor does nothing when no anchor is
                    // hovered.
                    if (!_editAnchorsOnly)
                    {
                        if (args.KeyCode == Keys.ShiftKey || args.KeyCode == Keys.ControlKey)
                        {
                            StartMovingAnchor(args.KeyCode == Keys.ControlKey);
                            base.OnKeyDown(args);
                            return;
                        }
                    }
                    if (_anchor != null)
                    {
                        if (_editAnchorsOnly)
                        {

                            // In anchor-editing mode, Ctrl over a default anchor shows the
                            // duplicate cursor, because a drag copies it onto the node. Ctrl over
                            // a real anchor shows the remove cursor, because the click removes it.
                            if (args.KeyCode == Keys.ControlKey)
                            {
                                if (_anchor.IsDefault)
                                {
                                    if (_duplicateCursor == null)
                                    {
                                        _duplicateCursor = ViewInteractor.GetCursorFromResources(Diagrammer.Properties.Resources.duplicate);
                                    }
                                    SetViewCursor(_duplicateCursor);
                                }
                                else
                                {
                                    // remove anchor cursor
                                    if (_addRemoveCursor == null)
                                    {
                                        _addRemoveCursor = ViewInteractor.GetCursorFromResources(Diagrammer.Properties.Resources.addremovesel);
                                    }
                                    SetViewCursor(_addRemoveCursor);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Ctrl over a node away from any anchor shows the add cursor, matching the
                        // anchor that OnMouseUp creates.
                        if (_node != null)
                        {
                            if (_editAnchorsOnly)
                            {
                                if (args.KeyCode == Keys.ControlKey)
                                {
                                    if (_anchor == null || !_anchor.IsDefault)
                                    {
                                        if (_addAnchorCursor == null)
                                        {
                                            _addAnchorCursor = ViewInteractor.GetCursorFromResources(Diagrammer.Properties.Resources.addanchor);
                                        }
                                        SetViewCursor(_addAnchorCursor);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            base.OnKeyDown(args);
        }

        /// <summary>
        /// Called when a key is released.
        /// </summary>
        /// <param name="e">Contains the event data.</param>
        protected internal override void OnKeyUp(KeyEventArgs e)
        {
            // Releasing the modifier ends a link-mode move and commits it. In anchor-editing mode
            // it only replaces the Ctrl cursor with the one for the current hover.
            if (e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.ControlKey)
            {
                if (!_editAnchorsOnly)
                {
                    StopMovingAnchor(true);
                }
                else
                {
                    if (_anchor != null)
                    {
                        SetViewCursor(System.Windows.Forms.Cursors.SizeAll);
                    }
                    else
                    {
                        SetViewCursor(Cursor);
                    }
                }
            }
            base.OnKeyUp(e);
        }

        private void StartMovingAnchor(bool duplicate)
        {
            // Moving needs a hovered anchor, and a second call while a move is running is ignored.
            if (_anchor == null || _moving)
                return;
            _moving = true;
            _duplicate = duplicate;
            SetViewCursor(System.Windows.Forms.Cursors.Cross);
            HideTooltip();
            UpdateStatusBarText();
            // The move has its own transaction, separate from the interaction transaction.
            _anchorsTransaction = CreateTransaction(Diagrammer.Properties.Resources.EditAnchorsInteractor_EditAnchorsTransactionDescription);
            // Only anchors with a site raise ComponentChanging, with a null member meaning the
            // whole anchor. Anchors without a site are added to the node in StopMovingAnchor
            // instead.
            if (_anchor.Site != null)
            {
                DiagramUtil.RaiseComponentChanging(_anchor, null);
            }
        }

        private void StopMovingAnchor(bool validate)
        {
            if (!_moving)
                return;
            if (_anchor != null)
            {
                // A sited anchor only closes its change notification. An unsited default anchor
                // becomes permanent only when the move is validated: it is added to the node and
                // stops being a default.
                if (_anchor.Site != null)
                {
                    DiagramUtil.RaiseComponentChanged(_anchor, null);
                }
                else
                {
                    if (validate)
                    {
                        DiagramUtil.AddAnchors(_node, new Anchor[] { _anchor });
                        _anchor.IsDefault = false;
                    }
                }
                if (_anchorsTransaction != null)
                {
                    if (validate)
                    {
                        _anchorsTransaction.Commit();
                    }
                    else
                    {
                        _anchorsTransaction.Cancel();
                    }
                    _anchorsTransaction = null;
                }
            }
            // The clones and the cached list are dropped, and every default anchor except the
            // current one is disposed, so the next access rebuilds the list.
            _moving = false;
            _duplicatedAnchors = null;
            DisposeDefaultAnchors();
            SetViewCursor(Cursor);
        }

        /// <summary>
        /// Called to draw the ghost.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        protected internal override void DrawGhost(DrawingContext context)
        {
            // Anchors are drawn only while a node is hovered. Smoothing is raised for the circles
            // and restored in finally, so other drawing keeps its mode.
            if (_node != null)
            {
                Graphics graphics = context.Graphics;
                SmoothingMode sm = graphics.SmoothingMode;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                try
                {
                    DrawAnchors(_node, graphics);
                }
                finally
                {
                    graphics.SmoothingMode = sm;
                }
            }
        }

        /// <summary>
        /// Draws an anchor.
        /// </summary>
        /// <param name="a">The anchor.</param>
        /// <param name="p">The position in the view coordinate system.</param>
        /// <param name="obj">The owner of the anchor.</param>
        /// <param name="g">The graphics objects.</param>
        /// <param name="highlighted"><c>true</c> if the anchor is currently under the mouse.</param>
        protected virtual void DrawAnchor(Anchor a, Point2D p, GraphicObject obj, Graphics g, bool highlighted)
		{
            Stroke s = highlighted ? _highlightedAnchorStroke : _anchorStroke;
            Fill f = highlighted ? _highlightedAnchorFill : _anchorFill;
            // The circle is centred on p. For p = (100, 40) and a size of 5, it is drawn in the
            // square (95, 35, 10, 10).
            Rectangle2D r = new Rectangle2D(p.X - _anchorSize, p.Y - _anchorSize, 2 * _anchorSize, 2 * _anchorSize);
            if (f != null)
            {
                // The brush is built from the anchor's own rectangle so the radial gradient is
                // centred on the anchor. The pen uses the fixed unit rectangle.
                using (Brush b = f.GetBrush(r))
                {
                    g.FillEllipse(b, r.X, r.Y, r.Width, r.Height);
                }
            }
            if (s != null)
            {
                using (Pen pen = s.GetPen(_rect, Transform.Identity))
                {
                    g.DrawEllipse(pen, r.X, r.Y, r.Width, r.Height);
                }
            }           
        }

        /// <summary>
        /// Gets the bounding rectangle of an anchor.
        /// </summary>
        /// <param name="a">The anchor.</param>
        /// <param name="p">The position in the view coordinate system.</param>
        /// <param name="obj">The owner of the anchor.</param>
        /// <returns>
        /// The rectangle.
        /// </returns>
        protected virtual Rectangle2D GetAnchorBounds(Anchor a, Point2D p, GraphicObject obj)
		{
            // The base rectangle is the same one DrawAnchor uses. It grows by half the highlighted
            // stroke width, so the thicker outline of a highlighted anchor stays inside the bounds
            // used for repainting and hit testing.
            Rectangle2D r = new Rectangle2D(p.X - _anchorSize, p.Y - _anchorSize, 2 * _anchorSize, 2 * _anchorSize);
            if (_highlightedAnchorStroke != null)
            {
                float w = _highlightedAnchorStroke.Width * 0.5f;
                r.Inflate(w, w);
            }
            return r;
        }

        /// <summary>
        /// Gets the potential target of a link at a location in the view.
        /// </summary>
        /// <param name="point">The point, in the control coordinate system.</param>
        /// <param name="link">The link.</param>
        /// <param name="start"><c>true</c> if the point is used for the Start.</param>
        /// <returns>
        /// The graphic object, or <c>null</c> if there is no possible target at this location
        /// </returns>
        public virtual GraphicObject GetLinkTarget(Point point, ILink link, bool start)
        {
            GraphicObject graphicObject = link as GraphicObject;
            // The link's own hit testing is turned off so that the hit test finds what lies under
            // the link rather than the link itself. The previous value is restored in finally,
            // even if the hit test throws.
            bool canHitTest = graphicObject != null ? graphicObject.CanHitTest : true;
            try
            {
                if (graphicObject != null)
                    graphicObject.CanHitTest = false;
                // The object that is hit is passed to DiagramUtil.GetLinkTarget, which maps it to
                // the object the link would connect to. Nothing hit gives null.
                GraphicObject obj = HitTest(point);
                if (obj != null)
                    return DiagramUtil.GetLinkTarget(obj, link, start, View);
                else
                    return null;
            }
            finally
            {
                if (graphicObject != null)
                    graphicObject.CanHitTest = canHitTest;
            }
        }

        /// <summary>
        /// Gets the possible anchors of a graphic object.
        /// </summary>
        /// <param name="obj">The graphic object.</param>
        /// <param name="link">The link that is going to connect to the graphic object.</param>
        /// <param name="start"><c>true</c> if the graphic object will be connected to the Start endpoint of the link.</param>
        /// <returns>
        /// A list of anchors.
        /// </returns>
        protected virtual ICollection<Anchor> GetAnchors(GraphicObject obj, ILink link, bool start)
        {
            // Hook for subclasses. By default, the node supplies its candidate anchors for the
            // given end of the link.
            return obj.GetPossibleAnchors(link, start);
        }

        private void InvalidateAnchor(Anchor anchor)
		{
			// The anchor position is computed in content coordinates, moved into view coordinates,
			// and repainted with the margin around its bounds.
			Transform t = ViewTransform;
			Point2D p = anchor.GetRelativePoint(View.Content, _currentPoint);
			p = t.TransformPoint(p);
			Rectangle2D r = GetAnchorBounds(_anchor, p, _node);
			r.Inflate(_anchorMargin, _anchorMargin);
            InvalidateView(DrawUtil.CropRectangle(r));
		}

        internal void InvalidateAnchors()
        {
            if (_node == null)
                return;
            // Only the hovered anchor and anchors that need a reference point are repainted. The
            // first changes its highlight, and the others are placed from _currentPoint, so they
            // can move with the mouse.
            foreach (Anchor a in GetAnchorsForCurrentPoint())
            {
                if (a == _anchor || a.IsReferencePointNeeded)
                    InvalidateAnchor(a);
            }
        }

        private void DisposeDefaultAnchors()
        {
            if (_anchors == null)
                return;
            foreach (Anchor anchor in _anchors)
            {
                // Every default anchor in the list is detached and disposed, except the current
                // anchor, which may be moving or attached to the link. The list is then dropped.
                if (anchor != _anchor && anchor.IsDefault)
                {
                    anchor.SetOwner(null);
                    anchor.Dispose();
                }
            }
            _anchors = null;
        }

        private bool IsStart
        {
            // True when the start end is being reconnected, or when no link exists yet, because
            // the first click places the start.
            get { return ((_reconnectMode && _start) == true || _link == null); }
        }

        private ICollection<Anchor> GetAnchorsForCurrentPoint()
        {
            if (_anchors == null)
            {
                // The list is built in stages: the node's candidates, then the view's
                // FilterGraphicObjectAnchors handlers, which can replace the list, then
                // NotTooClose to drop crowded anchors, then clones made during the current move
                // that belong to this node. It stays cached until DisposeDefaultAnchors, so it
                // keeps the _currentPoint it was built with.
                _anchors = GetAnchors(_node, _link, IsStart);
                FilterAnchorsEventArgs args = new FilterAnchorsEventArgs(_node, _link, IsStart, _currentPoint, _anchors);
                View.FilterGraphicObjectAnchors(args);
                ICollection<Anchor> anchors = NotTooClose(_node, args.Anchors);
                if (_duplicatedAnchors != null)
                {
                    foreach (Anchor anchor in _duplicatedAnchors)
                    {
                        if (anchor.Owner == _node)
                        {
                            anchors.Add(anchor);
                        }
                    }
                }
                _anchors = anchors;
            }
            return _anchors;
        }

		internal void SetNode(GraphicObject obj, bool invalidate)
		{
            // Setting the same node again does nothing and does not repaint.
            if (_node == obj)
                return;
            if (_node != null)
            {
                if (invalidate && View != null)
                {
                    // The old node is repainted before _node changes and before the cache is
                    // dropped, so the repaint area still covers the old anchors.
                    Invalidate(_node);
                }
                _node.Disposed -= _nodeDisposed;
            }
            _node = obj;
            DisposeDefaultAnchors();
            if (_node != null)
            {
                if (invalidate && View != null)
                {
                    Invalidate(_node);
                }
                // The node's disposal is watched so that a disposed node is removed from this
                // interactor.
                _node.Disposed += _nodeDisposed;
            }
            UpdateStatusBarText();
		}

        /// <summary>
        /// Factory for the link that StartOrEnd begins. This class creates none.
        /// </summary>
        internal virtual ILink CreateLinkInternal()
        { return null; }

        internal void SetAnchor(Anchor anchor)
        {
            // change anchor
            _anchor = anchor;
            if (!_moving)
            {
                if (_showTooltips)
                {
                    if (_anchor != null)
                    {
                        // The tooltip starts from the anchor's text and is wrapped in a hint when
                        // the anchor can be moved. Anchor-editing mode uses a separate hint for
                        // default anchors.
                        string tooltip = _anchor.ToString();
                        if (_anchor.CanBeMoved())
                        {
                            if (_editAnchorsOnly)
                            {
                                tooltip = string.Format(_anchor.IsDefault ?
                                    Diagrammer.Properties.Resources.EditAnchorsInteractor_MovableDefaultAnchorTooltipFormat :
                                    Diagrammer.Properties.Resources.EditAnchorsInteractor_MovableAnchorTooltipFormat, tooltip);
                            }
                            else
                            {
                                tooltip = string.Format(
                                    Diagrammer.Properties.Resources.CreateLinkInteractor_MovableAnchorTooltipFormat, tooltip);
                            }
                        }
                        ShowTooltip(tooltip);
                    }
                    else if (_editAnchorsOnly && _node != null)
                    {
                        ShowTooltip(Diagrammer.Properties.Resources.EditAnchorsInteractor_AddAnchorTooltip);
                    }
                    else
                    {
                        HideTooltip();
                    }
                }
                // The cursor is changed only when Ctrl is up, so the add, remove and duplicate
                // cursors set by OnKeyDown stay while Ctrl is held.
                if (_editAnchorsOnly && (Control.ModifierKeys & Keys.Control) == 0)
                {
                    if (_anchor != null)
                    {
                        SetViewCursor(System.Windows.Forms.Cursors.SizeAll);
                    }
                    else
                    {
                        SetViewCursor(Cursor);
                    }
                }
            }
            UpdateStatusBarText();
        }

        /// <summary>
        /// Called when the mouse moves.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected internal override void OnMouseMove(MouseEventArgs args)
        {
            // While an anchor is moving, every mouse movement goes to MoveAnchor and hover
            // tracking stops.
            if (_moving)
            {
                MoveAnchor(args.Location);
                return;
            }
            if (_mouseDownEventArgs != null)
            {
                // Squared distance from the press. Above 50 it counts as a drag, so a move of 5
                // right and 5 down (50) is still a click, but 6 and 5 (61) is a drag.
                double diff = (args.X - _mouseDownEventArgs.X) * (args.X - _mouseDownEventArgs.X) + (args.Y - _mouseDownEventArgs.Y) * (args.Y - _mouseDownEventArgs.Y);
                if (diff > 50)
                {
                    _mouseDownEventArgs = null;
                    // A Ctrl drag from an anchor in anchor-editing mode starts a move that
                    // duplicates the anchor.
                    if (_editAnchorsOnly && _anchor != null && (Control.ModifierKeys & Keys.Control) != 0)
                    {
                        StartMovingAnchor(true);
                        return;
                    }
                    else
                    {
                        StartOrEnd(_mouseDownEventArgs); // a mousedown was stocked. start the link
                    }
                }
                else
                {
                    // Small jitter after a press is ignored entirely, so a click does not change
                    // the hover state.
                    return;
                }
            }
            if (View == null)
                return;

            // Anchors are repainted before and after the update, so both the old and the new
            // highlight are redrawn.
            InvalidateAnchors();

            // The view auto-scrolls only during an interaction.
            if (InOperation && CanScroll)
                View.StartAutoScroll(args.Location, this);

            Point location = args.Location;

            GraphicObject target = GetLinkTarget(location, _link, IsStart);
            // QueryLinkTargetGraphic lets view handlers replace both the target and the location
            // before they are used.
            QueryLinkTargetEventArgs queryEvArgs = new QueryLinkTargetEventArgs(target, location, _link, IsStart);
            View.OnQueryLinkTargetGraphic(queryEvArgs);
            target = queryEvArgs.LinkTarget;
            location = queryEvArgs.Location;
            // convert the device coordinates to diagram coordinates
            Transform t = ViewTransform;
            // The location is taken back into content coordinates through the inverse view
            // transform and rounded to whole units.
            t = t.Inverse();
            _currentPoint = Point.Round(t.TransformPoint(location));

            GraphicObject newNode = null;
            // The current node is kept while the mouse stays within its anchors' area plus 10
            // pixels, when the hit test finds nothing or finds an object whose bounds contain the
            // node, such as its container. Anchors that lie outside the node's outline therefore
            // stay reachable.
            if (_node != null && target != _node)
            {
                if (target == null || View.GetObjectRenderBounds(target).Contains(View.GetObjectRenderBounds(_node)))
                {
                    Rectangle2D b = AnchorsBounds(_node);
                    b.Inflate(10, 10);
                    if (b.Contains(location))
                        newNode = _node;
                }
            }
            // Otherwise the hit target becomes the node, except when the target is the link
            // itself.
            if (newNode == null)
            {
                newNode = target;
                if (newNode == _link)
                    newNode = null;
            }
            // avoid cycles
            if (newNode != null && _link is GraphicObject && DependsOn(newNode, (GraphicObject)_link))
            {
                newNode = null;
            }

            SetNode(newNode, true);
            if (newNode != null)
            {
                // HitTestAnchor can move _currentPoint onto the anchor it finds, so the link end
                // lands exactly on that anchor.
                SetAnchor(HitTestAnchor(newNode));
            }
            else
            {
                SetAnchor(null);
            }

            if (_link != null)
            {
                // With no anchor under the mouse, the free end follows the mouse, snapped to the
                // grid.
                if (_anchor == null) // no anchor, the end depends on the mouse postion
                {
                    SnapCurrentPoint();
                }

                // update link
                if (IsStart)
                {
                    Anchor newAnchor = _link.StartAnchor;
                    // The end attaches to the anchor only when the anchor needs no reference
                    // point. Otherwise it stays free at the current point.
                    _link.StartAnchor = _anchor != null && ! _anchor.IsReferencePointNeeded ? _anchor : null;
                    _link.StartPoint = ToLink(_currentPoint);
                    // When the end has just lost its anchor, the cached default anchors are
                    // disposed and the list is rebuilt for the next position.
                    if (newAnchor != _link.StartAnchor && _link.StartAnchor == null)
                    {
                        DisposeDefaultAnchors();
                    }
                }
                else
                {
                    Anchor newAnchor = _link.EndAnchor;
                    _link.EndAnchor = _anchor != null && !_anchor.IsReferencePointNeeded ? _anchor : null;
                    _link.EndPoint = ToLink(_currentPoint);
                    if (newAnchor != _link.EndAnchor && _link.EndAnchor == null)
                    {
                        DisposeDefaultAnchors();
                    }
                }
            }
            InvalidateAnchors();
        }

        private void MoveAnchor(Point mousePosition)
        {
            Transform viewTransform = this.ViewTransform;
            // relativePoint is the anchor's current position, and newPoint is the mouse position,
            // both in content coordinates. snappedPoint is the mouse position snapped to the grid
            // unless Alt is held.
            Point2D relativePoint = _anchor.GetRelativePoint(View.Content, _currentPoint);
            Point2D newPoint = new Point2D(mousePosition.X, mousePosition.Y); 
            newPoint = viewTransform.Inverse().TransformPoint(newPoint);
            Point2D snappedPoint = SnapPoint(newPoint);

            // A temporary ShapeAnchor on the node gives the node's point for the mouse position.
            // It is detached and disposed right away.
            ShapeAnchor unsnappedAnchor = new ShapeAnchor();
            unsnappedAnchor.SetOwner(_node);
            Point2D unsnappedPoint = unsnappedAnchor.GetRelativePoint(View.Content, newPoint);
            unsnappedAnchor.SetOwner(null);
            unsnappedAnchor.Dispose();

            // use the snapped coordinate only where it is closer to the mouse than the point on the node
            if (Math.Abs(snappedPoint.X - newPoint.X) < Math.Abs(unsnappedPoint.X - newPoint.X))
            {
                newPoint.X = snappedPoint.X;
            }
            else
            {
                newPoint.X = unsnappedPoint.X;
            }
            if (Math.Abs(snappedPoint.Y - newPoint.Y) < Math.Abs(unsnappedPoint.Y - newPoint.Y))
            {
                newPoint.Y = snappedPoint.Y;
            }
            else
            {
                newPoint.Y = unsnappedPoint.Y;
            }

            // All three points are moved into the node's geometry coordinates, so the delta given
            // to Anchor.Move is measured in the node's own frame, for example when the node is
            // scaled.
            Transform nodeToContainerTransform = _node.GetGeometryToContainerTransform(View.Content);
            nodeToContainerTransform = nodeToContainerTransform.Inverse();

            relativePoint = nodeToContainerTransform.TransformPoint(relativePoint);
            newPoint = nodeToContainerTransform.TransformPoint(newPoint);
            snappedPoint = nodeToContainerTransform.TransformPoint(snappedPoint);

            float x = newPoint.X - relativePoint.X;
            float y = newPoint.Y - relativePoint.Y;

            // ignore movements of one unit or less
            if (Math.Abs(x) <= 1.0)
                x = 0;
            if (Math.Abs(y) <= 1.0)
                y = 0;

            // When only one axis moves, that axis uses the snapped coordinate instead, so a purely
            // horizontal drag lines up on the grid.
            if (y == 0 && x != 0)
                x = snappedPoint.X - relativePoint.X;
            if (x == 0 && y != 0)
                y = snappedPoint.Y - relativePoint.Y;

            if (Math.Abs(x) <= 1.0)
                x = 0;
            if (Math.Abs(y) <= 1.0)
                y = 0;

            // The node's anchor area is repainted before and after the move, so both the old and
            // the new positions are redrawn.
            if (x != 0 || y != 0)
            {
                Invalidate(_node);
                // On the first real movement of a duplicating drag, the anchor is cloned onto the
                // same owner and any link end on the original switches to the clone. The clone
                // becomes the moved anchor and the original stays where it was. The clone is
                // recorded so that rebuilt lists still show it.
                if (_duplicate)
                {
                    Anchor clone = _anchor.Clone();
                    clone.IsDuplicated = true;
                    clone.SetOwner(_anchor.Owner);
                    // replace the anchor in the link
                    if (_link != null)
                    {
                        if (_link.StartAnchor == _anchor)
                        {
                            _link.StartAnchor = clone;
                        }
                        else if (_link.EndAnchor == _anchor)
                        {
                            _link.EndAnchor = clone;
                        }
                    }
                    SetAnchor(clone);
                    if (_duplicatedAnchors == null)
                    {
                        _duplicatedAnchors = new System.Collections.Generic.List<Anchor>();
                    }
                    _duplicatedAnchors.Add(clone);
                    DisposeDefaultAnchors();
                    _duplicate = false; // only duplicate once per drag
                }
                _anchor.Move(new Point2D(x, y));
                Invalidate(_node);
            }
        }

        /// <summary>
        /// Called when the mouse button is pressed.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected internal override void OnMouseDown(MouseEventArgs args)
        {
            // In link modes, presses are ignored while an anchor is moving.
            if (_moving && !_editAnchorsOnly)
            {
                return;
            }

            // A copy of the press is kept so that OnMouseMove can tell a click from a drag.
            _mouseDownEventArgs = new MouseEventArgs(args.Button, args.Clicks, args.X, args.Y, args.Delta);
            // with ctrl pressed, the anchor is added or removed when the button is released
            if (!_moving && _editAnchorsOnly && _node != null && (Control.ModifierKeys & Keys.Control) != 0)
            {
                if (_anchor == null || !_anchor.IsDefault)
                {
                    return;
                }
            }
            // The first press starts the interaction. In anchor-editing mode, a press on an anchor
            // also starts moving it at once.
            if (!InOperation)
            {
                StartInteraction();
                if (_editAnchorsOnly && _anchor != null)
                {
                    StartMovingAnchor((Control.ModifierKeys & Keys.Control) != 0);
                }
            }
        }

        /// <summary>
        /// Called when the mouse button is released.
        /// </summary>
        /// <param name="args">Contains the event data.</param>
        protected internal override void OnMouseUp(MouseEventArgs args)
        {
            _mouseDownEventArgs = null;
            // ctrl was pushed, add or remove the anchor
            if (!_moving && _editAnchorsOnly && _node != null && (Control.ModifierKeys & Keys.Control) != 0)
            {
                // Ctrl release over a node: with no anchor, a BoundsAnchor is added and then moved
                // to the mouse. On a real anchor, that anchor is removed.
                if (_anchor == null || !_anchor.IsDefault)
                {
                    Invalidate(_node);
                    if (_anchor == null)
                    {
                        // create a new anchor at the mouse position
                        Anchor anchor = new BoundsAnchor(AnchorPosition.Center);
                        DiagramUtil.AddAnchors(_node, new Anchor[] { anchor });
                        SetAnchor(anchor);
                        // _moving is set for this one MoveAnchor call because SnapPoint does not
                        // snap over a node unless an anchor is moving.
                        _moving = true; // in order to create the anchor, must be moving
                        MoveAnchor(args.Location);
                        _moving = false;
                    }
                    else
                    {
                        Anchor anchor = _anchor;
                        DiagramUtil.RemoveAnchors(_node, new Anchor[] { anchor });
                        SetAnchor(null);
                    }
                    // The cached list is dropped and the node repainted, so the added or removed
                    // anchor shows at once.
                    DisposeDefaultAnchors();
                    Invalidate(_node);
                    return;
                }
            }
            // During an interaction, the release places a link end or finishes an anchor edit.
            // Otherwise it ends a move that a key started.
            if (InOperation)
            {
                StartOrEnd(args);
            }
            else
            {
                if (_moving)
                {
                    StopMovingAnchor(true);
                }
            }
        }

        private void StartOrEnd(MouseEventArgs args)
        {
            // over a node but not over one of its anchors: cancel the current operation
            if (_node != null && _anchor == null)
            {
                StopInteraction(false);
                return;
            }

            if (_link == null)
            {
                if (InOperation == false)
                    StartInteraction();
                // In anchor-editing mode no link is made, and the release commits the edit, which
                // also closes a running move.
                if (_editAnchorsOnly)
                {
                    // editing anchors only, no link is created
                    StopInteraction(true);
                    return;
                }
                // First click of a new link: the start goes on the anchor, which becomes permanent
                // on the node if it was a default, or on the snapped point. The end starts at the
                // same point.
                _link = CreateLinkInternal();
                if (_anchor != null)
                {
                    if (_anchor.Site == null) // live anchors can be added
                    {
                        DiagramUtil.AddAnchors(_node, new Anchor[] { _anchor });
                        _anchor.IsDefault = false;
                    }
                    Invalidate(_node);
                    _link.StartAnchor = _anchor;
                }
                else
                {
                    SnapCurrentPoint();
                    _link.StartPoint = ToLink(_currentPoint);
                }
                _link.EndPoint = ToLink(_currentPoint);
                // The link is first added to View.Content. StopInteraction later moves it to the
                // common container of its ends.
                if (_link is GraphicObject)
                    View.Content.AddChild((GraphicObject)_link);
                LinkCreatedEventArgs evArgs = new LinkCreatedEventArgs(_link);
                View.OnGraphicLinkCreated(evArgs);
                // A LinkCreated handler can cancel, which removes the link through
                // StopInteraction(false).
                if (evArgs.Cancel)
                {
                    StopInteraction(false);
                    return;
                }
            }
            else
            {
                // Second click: the end being placed attaches to the anchor or to the snapped
                // point, the link may move to a new container, and the interaction is committed.
                if (_anchor != null)
                {
                    if (_anchor.Site == null)
                    {
                        DiagramUtil.AddAnchors(_node, new Anchor[] { _anchor });
                        _anchor.IsDefault = false;
                    }
                    Invalidate(_node);
                    if (IsStart)
                    {
                        _link.StartAnchor = _anchor;
                        //the link might be assigned a new container
                        DiagramUtil.ReparentLink(_link);
                    }
                    else
                    {
                        _link.EndAnchor = _anchor;
                        //the link might be assigned a new container
                        DiagramUtil.ReparentLink(_link);
                    }
                }
                else
                {
                    SnapCurrentPoint();
                    if (IsStart)
                    {
                        _link.StartPoint = ToLink(_currentPoint);
                        //the link might be assigned a new container
                        DiagramUtil.ReparentLink(_link);
                    }
                    else
                    {
                        _link.EndPoint = ToLink(_currentPoint);
                        //the link might be assigned a new container
                        DiagramUtil.ReparentLink(_link);
                    }
                }
                StopInteraction(true);
            }
        }

        private void Reset()
		{
            // The node is cleared first, while View may still be set, so its anchor area is
            // repainted.
            SetNode(null, true);
            _anchor = null;
            _link = null;
            _mouseDownEventArgs = null;
            _start = false;
            // A reconnect put this interactor on the view temporarily, so the previous interactor
            // is reinstalled.
            if (_reconnectMode)
            {
                if (View != null)
                {
                    View.Interactor = _oldInteractor;
                }
            }
            _reconnectMode = false;
            _oldInteractor = null;
            _oldAnchor = null;
            _oldStartAnchor = null;
            _oldEndAnchor = null;
            _oldStartPoint = Point2D.Empty;
            _oldEndPoint = Point2D.Empty;
            StopTooltip();
            _moving = false;
            _duplicate = false;
            _duplicatedAnchors = null;
            DisposeDefaultAnchors();
            SetStatusBarText(null);
		}

        private void Invalidate(GraphicObject obj)
        {
            // Only objects inside a container are repainted. The area covers the object's anchors
            // as well as its bounds, since anchors can lie outside them.
            if (obj != null && obj.Parent != null)
            {
                Rectangle2D r = AnchorsBounds(obj);
                InvalidateView(DrawUtil.CropRectangle(r));
            }
        }

		private void DrawAnchors(GraphicObject obj, Graphics g)
		{
            foreach (Anchor anchor in GetAnchorsForCurrentPoint())
            {
                // While an anchor moves, only movable anchors are drawn, and the anchor under the
                // mouse is drawn highlighted.
                if (_moving && !anchor.CanBeMoved())
                {
                    continue;
                }
                Point2D p = anchor.GetRelativePoint(View.Content, _currentPoint);
                Transform t = ViewTransform;
                p = t.TransformPoint(p);
                DrawAnchor(anchor, p, obj, g, anchor == _anchor);
            }
		}

        private ICollection<Anchor> NotTooClose(GraphicObject obj, ICollection<Anchor> collection)
        {
            // Anchors that need a reference point go into res, and the others go into anchors.
            // Only the second group is checked for overlap.
            List<Anchor> res = new List<Anchor>(collection.Count);
            List<Anchor> anchors = new List<Anchor>(collection.Count);
            Transform t = ViewTransform;
            foreach (Anchor anchor in collection)
            {
                List<Anchor> list = anchor.IsReferencePointNeeded ? res : anchors;

                bool add = true;
                for (int i = 0; i < list.Count; i++)
                {
                    Anchor current = list[i];
                    // A default anchor found to be the same as one already kept is detached from
                    // its owner.
                    if (anchor.IsSame(current))
                    {
                        if (anchor.IsDefault)
                            anchor.SetOwner(null);
                        continue;
                    }

                    if (anchor.IsReferencePointNeeded)
                        continue;

                    // Both anchors are measured in view pixels. The candidate is rejected when its
                    // bounds meet the kept anchor's bounds grown by _anchorMargin, so anchors
                    // earlier in the collection win over later, crowded ones.
                    Point2D p = anchor.GetRelativePoint(View.Content, _currentPoint);
                    p = t.TransformPoint(p);
                    Rectangle2D r1 = GetAnchorBounds(anchor, p, obj);
                    p = current.GetRelativePoint(View.Content, _currentPoint);
                    p = t.TransformPoint(p);
                    Rectangle2D r2 = GetAnchorBounds(current, p, obj);
                    r2.Inflate(_anchorMargin, _anchorMargin);
                    if (r1.IntersectsWith(r2))
                    {
                        add = false;
                        break;
                    }
                }
                if (add)
                {
                    list.Add(anchor);
                }
                else if (anchor.IsDefault)
                {
                    anchor.SetOwner(null);
                }
            }
            // Anchors that need a reference point are appended after the others, so HitTestAnchor
            // tries the placed anchors first.
            foreach (Anchor anchor in res)
            {
                anchors.Add(anchor);
            }
            return anchors;
        }

        private Rectangle2D AnchorsBounds(GraphicObject obj)
        {
            // Render bounds of the object, in view coordinates, united with the bounds of every
            // anchor in the list that still has an owner. It is used for repainting and for
            // keeping the node while the mouse is near its anchors.
            Transform t = ViewTransform;
            Rectangle2D b = View.GetObjectRenderBounds(obj);
            foreach (Anchor anchor in GetAnchorsForCurrentPoint())
            {
                if (anchor.Owner != null)
                {
                    Point2D p = anchor.GetRelativePoint(View.Content, _currentPoint);
                    p = t.TransformPoint(p);
                    b = Rectangle2D.Union(b, GetAnchorBounds(anchor, p, obj));
                }
            }
            return b;
        }

        private Anchor HitTestAnchor(GraphicObject obj)
        {
            Transform t = ViewTransform;
            Point2D p = t.TransformPoint(_currentPoint);
            // The first anchor in list order whose bounds, grown by the margin, contain the mouse
            // is returned, and _currentPoint is moved onto that anchor's position, rounded.
            foreach (Anchor anchor in GetAnchorsForCurrentPoint())
            {
                Point2D p2 = anchor.GetRelativePoint(View.Content, _currentPoint);
                p2 = t.TransformPoint(p2);
                Rectangle2D r = GetAnchorBounds(anchor, p2, obj);
                r.Inflate(_anchorMargin, _anchorMargin);
                if (r.Contains(p))
                {
                    _currentPoint = Point.Round(t.Inverse().TransformPoint(p2));
                    return anchor;
                }
            }
            return null;
        }

		private void NodeDisposed(object sender, EventArgs args)
		{
			// A disposed node is cleared without repainting it.
			SetNode(null, false);
		}

        private Point2D SnapPoint(Point2D p)
        {
            // snap only if alt is not pressed 
            if ((Control.ModifierKeys & Keys.Alt) != 0)
                return p;
            if (_node != null && _moving == false)
                return p;
            Transform t = ViewTransform;
            // View.SnapToPoint is given a point in view coordinates, and its result is taken back
            // into content coordinates.
            p = t.TransformPoint(p);
            p = View.SnapToPoint(p);
            p = t.Inverse().TransformPoint(p);
            return p;
        }

        private void SnapCurrentPoint()
        {
            _currentPoint = Point.Round(SnapPoint(_currentPoint));
        }

        private bool DependsOn(GraphicObject depends, GraphicObject on)
        {
            // A container that holds the link depends on it.
            if (depends is GraphicContainer)
            {
                GraphicContainer group = (GraphicContainer)depends;
                if (group.IsAncestorOf(on))
                    return true;
            }
            // Links attached to on are followed recursively. For example, if link A already ends
            // on the dragged link B, attaching B to A would make each depend on the other.
            foreach (ILink graphicObject in on.GetLinks(LinkType.StartingOrEnding))
            {
                if (graphicObject == depends || graphicObject is GraphicObject && DependsOn(depends, (GraphicObject)graphicObject))
                    return true;
            }
            return false;
        }

        private Point2D ToLink(Point2D p)
        {
            GraphicObject go = _link as GraphicObject;
            // The content-coordinate point is taken into the link's geometry frame through the
            // inverse of its geometry-to-content transform. A link without a parent gets the point
            // unchanged.
            if (go != null && go.Parent != null)
            {
                Transform t = go.GetGeometryToContainerTransform(View.Content);
                t = t.Inverse();
                p = t.TransformPoint(p);
            }
            return p;
        }

        #region Tooltips
        private void ShowTooltip(string tooltip)
        {
            if (_tooltip != null && View != null)
            {
                // The text is set again only when it or the mouse position changed, so an
                // unchanged hover does not reset the tooltip on every move.
                if (_tooltip.GetToolTip(View) != tooltip || Control.MousePosition != _tooltipPosition)
                {
                    _tooltip.SetToolTip(View, tooltip);
                    _tooltipPosition = Control.MousePosition;
                }
            }
        }

        private void HideTooltip()
        {
            if (_tooltip != null && View != null && _tooltip.GetToolTip(View) != null)
            {
                _tooltip.SetToolTip(View, null);
                _tooltipPosition = Point.Empty;
            }
        }

        private void StartTooltip()
        {
            if (_tooltip == null)
            {
                // The tooltip is created when a view is attached and disposed by StopTooltip.
                _tooltip = new ToolTip();
            }
        }

        private void StopTooltip()
        {
            HideTooltip();
            if (_tooltip != null)
            {
                _tooltip.Dispose();
                _tooltip = null;
            }
        }

        #endregion
        internal override void UpdateStatusBarText()
        {
            string text;
            // Without a view there is no text. Otherwise each mode picks the first state that
            // matches, in this order: moving, over a movable anchor (a movable default anchor
            // first in anchor-editing mode), over any anchor (link modes only), over a node, over
            // empty space.
            if (View == null)
            {
                text = null;
            }
            else
            {
                if (_editAnchorsOnly)
                {
                    if (_moving)
                    {
                        text = Properties.Resources.EditAnchorsInteractor_Status_MovingAnchor;
                    }
                    else if (_anchor != null && _anchor.CanBeMoved() && _anchor.IsDefault)
                    {
                        text = Properties.Resources.EditAnchorsInteractor_Status_OverMovableDefaultAnchor;
                    }
                    else if (_anchor != null && _anchor.CanBeMoved())
                    {
                        text = Properties.Resources.EditAnchorsInteractor_Status_OverMovableAnchor;
                    }
                    else if (_node != null)
                    {
                        text = Properties.Resources.EditAnchorsInteractor_Status_OverNode;
                    }
                    else
                    {
                        text = Properties.Resources.EditAnchorsInteractor_Status_OverEmptySpace;
                    }
                }
                else
                { 
                    if (_moving)
                    {
                        text = Properties.Resources.CreateLinkInteractor_Status_MovingAnchor;
                    }
                    else if (_anchor != null && _anchor.CanBeMoved())
                    {
                        text = Properties.Resources.CreateLinkInteractor_Status_OverMovableAnchor;
                    }
                    else if (_anchor != null)
                    {
                        text = Properties.Resources.CreateLinkInteractor_Status_OverAnchor;
                    }
                    else if (_node != null)
                    {
                        text = Properties.Resources.CreateLinkInteractor_Status_OverNode;
                    }
                    else
                    {
                        text = Properties.Resources.CreateLinkInteractor_Status_OverEmptySpace;
                    }
                }
            }
            SetStatusBarText(text);
        }

        #endregion
    }
}
