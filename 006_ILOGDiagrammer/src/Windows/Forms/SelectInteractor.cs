/*
 * Implements the view's pointer tool: a press on empty space starts rubber-band selection, a press
 * on an object updates the selection, a drag moves, copies or reparents the selected objects, and
 * a double-click can open an in-place text editor. OnMouseDown picks the mode and calls
 * StartInteraction, which fixes the objects in the transaction. OnMouseMove waits for the drag
 * threshold, opens a designer transaction, saves locations and builds ghosts; OnMouseUp applies
 * the result. StopInteraction commits or cancels, then Reset clears the shared ghost list, saved
 * locations, mode booleans and bit flags. Control and Shift key events switch copy and reparent
 * modes mid-drag.
 */
namespace ILOG.Diagrammer.Windows.Forms
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Collections.ObjectModel;

    using ILOG.Diagrammer;
    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.Design;

    /// <summary>
    /// SelectInteractor interaction.
    /// </summary>
    public class SelectInteractor : DragRectangleInteractor
    {

        // Events

        static readonly object EventMoveCursorChanged = new object();
        /// <summary>
        /// These keys, with the move-cursor key above, index the handlers of each cursor-changed
        /// event in the inherited Events collection; only their reference identity matters, so each
        /// needs its own object instance.
        /// </summary>
        static readonly object EventHoverCursorChanged = new object();
        static readonly object EventCopyCursorChanged = new object();
        static readonly object EventReparentCursorChanged = new object();
        static readonly object EventCopyReparentCursorChanged = new object();

        // Properties for temporary storage

        private static readonly object SelectedObjectProperty = new object();

        // Flags

        private static readonly int DragSelRectFlag = BitVector32.CreateMask();
        /// <summary>
        /// BitVector32.CreateMask chains produce consecutive single bits: DragSelRectFlag is 1,
        /// DeselectSelFlag 2, ReselectFlag 4 and MoveStartedFlag 8, so all four gesture flags live
        /// in one _flag word and never overlap.
        /// </summary>
        private static readonly int DeselectSelFlag = BitVector32.CreateMask(DragSelRectFlag);
        private static readonly int ReselectFlag = BitVector32.CreateMask(DeselectSelFlag);
        private static readonly int MoveStartedFlag = BitVector32.CreateMask(ReselectFlag);

        // Default cursors

        private static readonly System.Windows.Forms.Cursor _defHoverCursor =
            GetCursorFromResources(Properties.Resources.move);
        /// <summary>
        /// Default cursors are loaded from resources once per type and shared by every instance;
        /// the ShouldSerialize and Reset helpers compare against these same instances by reference.
        /// </summary>
        private static readonly System.Windows.Forms.Cursor _defReparentCursor =
            GetCursorFromResources(Properties.Resources.reparent);
        private static readonly System.Windows.Forms.Cursor _defCopyCursor =
            GetCursorFromResources(Properties.Resources.copysel);
        private static readonly System.Windows.Forms.Cursor _defCopyReparentCursor =
            GetCursorFromResources(Properties.Resources.reparentcopy);

        // User-specified Cursors.
        private System.Windows.Forms.Cursor _moveCursor = Cursors.SizeAll;
        /// <summary>
        /// Each instance starts with the defaults; setters replace them and map null back to the
        /// default, so none of these fields is ever left null.
        /// </summary>
        private System.Windows.Forms.Cursor _hoverCursor = _defHoverCursor;
        private System.Windows.Forms.Cursor _copyCursor = _defCopyCursor;
        private System.Windows.Forms.Cursor _reparentCursor = _defReparentCursor;
        private System.Windows.Forms.Cursor _copyReparentCursor = _defCopyReparentCursor;

        // Internal State

        private GraphicObject _hitTestObj;
        /// <summary>
        /// The objects drawn and moved during a drag; each ghost's Properties bag holds, under
        /// SelectedObjectProperty, the real object it stands for, and for instant moves without
        /// copying the ghost is that object itself. Null outside a started drag.
        /// </summary>
        private List<GraphicObject> _ghostObjs;
        /// <summary>
        /// Union of the ghosts' render bounds in view coordinates, or Rectangle2D.Invalid when no
        /// ghost has usable bounds; used to invalidate exactly the area the ghosts cover.
        /// </summary>
        private Rectangle2D _ghostBounds;
        /// <summary>
        /// Locations of every object in the transaction captured when the drag passes its
        /// threshold, before anything moves; TranslateObjects adds each offset to these, and a
        /// cancelled instant move writes them back.
        /// </summary>
        private Dictionary<GraphicObject, Point2D> _savedLocation;
        private Control _editControl;
        /// <summary>
        /// Non-null only between the first real drag movement and StopInteraction; the create,
        /// commit and cancel helpers test it so each transaction is opened and closed once.
        /// </summary>
        private DesignerTransaction _currentTransaction;
        /// <summary>
        /// Used as a set (every value is true) of the objects affected by the gesture; it is also
        /// passed to the DiagramUtil movability and reparentability checks, which receive the whole
        /// set alongside each object.
        /// </summary>
        private IDictionary<GraphicObject, bool> _objectsInTransaction;

        private BitVector32 _flag = new BitVector32();

        /// <summary>
        /// View position of the hit object's bounds origin at mouse down; the double-click test
        /// compares against it to tell whether the object stayed in place.
        /// </summary>
        private Point2D _anchor = Point2D.Empty;

        private Point _mouseDownLocation = Point.Empty;
        /// <summary>
        /// The mouse-down point in content coordinates, so TranslateObjects can find where that
        /// point is now in the view even after the view has scrolled or zoomed.
        /// </summary>
        private Point2D _mouseDownContentLocation = Point.Empty;
        /// <summary>
        /// Mode state for the current drag: copying follows Control, reparenting follows the
        /// drop-target search, and instant moving means the real objects are moved live instead of
        /// separate ghosts.
        /// </summary>
        private bool _copying;
        private bool _instantMoving;
        private bool _reparenting;
        /// <summary>
        /// Offset from the hit object's bounds origin to the mouse at mouse down, in view pixels;
        /// for example an object at (90,45) pressed at (100,50) gives (10,5).
        /// </summary>
        private Point2D _selDelta;

        /// <summary>
        /// Creates a default SelectInteractor.
        /// </summary>
        public SelectInteractor()
            : this(MouseButtons.Left)
        {
        }

        /// <summary>
        /// Creates a SelectInteractor.
        /// </summary>
        /// <param name="buttons"></param>
        public SelectInteractor(MouseButtons buttons)
            : base(buttons)
        {
        }

        // Flags

        private void SetFlag(int flag, bool value)
        {
            _flag[flag] = value;
        }

        /// <summary>
        /// Each flag argument must be one of the masks above; BitVector32 indexes by mask, so
        /// passing a combined mask would test several bits at once.
        /// </summary>
        private bool GetFlag(int flag)
        {
            return _flag[flag];
        }

        #region Properties

        /// <summary>
        /// Gets the selection style of the view.
        /// </summary>
        public SelectionStyle SelectionStyle
        {
            // This and the style-driven properties below read the view's selection layer on every
            // access, so a change to the selection style applies to the next mouse or key event
            // without recreating the interactor.
            get
            {
                return _view.SelectionLayer.SelectionStyle;
            }
        }

        /// <summary>
        /// The selection service associated to the view.
        /// </summary>
        public SelectionService Selection
        {
            get
            {
                return _view.Selection;
            }
        }


        /// <inheritdoc />
        protected internal override bool DrawsGhostOnTop
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Indicates whether the selected objects are moved to the nearest grid
        /// line.
        /// </summary>
        protected virtual bool SnapToGrid
        {
            get
            {
                return SelectionStyle.SnapToGrid;
            }
        }

        /// <summary>
        /// Indicates whether to use live editing or not.  
        /// If this property is false, we restore the original position when the drop command occurs.
        /// So for example, if we drag the mouse over a container, it will grow to be able to hold more
        /// child objects.  When the drop command occurs, the object is moved back to its original
        /// position.  If this property is true, the objects are moved in place in live editing.
        /// </summary>
        protected virtual bool InstantEditing
        {
            get
            {
                return SelectionStyle.InstantEditing;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to select
        /// multiple objects at once.
        /// </summary>
        protected virtual bool MultipleSelection
        {
            get
            {
                return SelectionStyle.MultipleSelection;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selection tool supports
        /// rectangle selection.
        /// </summary>
        protected virtual bool RectangleSelection
        {
            get
            {
                return SelectionStyle.RectangleSelection;
            }
        }


        /// <summary>
        /// Gets a value indicating whether it is possible to duplicate
        /// using CTRL the selected objects.
        /// </summary>
        protected virtual bool CanCopy
        {
            get
            {
                return SelectionStyle.CanCopy;
            }
        }


        /// <summary>
        /// Gets a value indicating whether it is possible to move the
        /// selected objects.
        /// </summary>
        protected virtual bool CanMove
        {
            get
            {
                return SelectionStyle.CanMove;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible to
        /// move the selected objects into a container.
        /// </summary>
        protected virtual bool CanReparent
        {
            get
            {
                return SelectionStyle.CanReparent;
            }
        }


        /// <summary>
        /// Gets a value indicating whether it is possible to edit
        /// interactively the text of a selected object.
        /// </summary>
        protected virtual bool CanEditText
        {
            get
            {
                return SelectionStyle.CanEditText;
            }
        }

        /// <summary>
        /// Gets a value indicating whether it is possible for an object graphic
        /// to dispatch events when it is selected.
        /// </summary>
        protected virtual bool CanDispatchEvents
        {
            get
            {
                return SelectionStyle.CanDispatchEvents;
            }
        }

        /// <summary>
        /// Gets or sets the cursor displayed when copying the selected objects.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_CopyCursorDescription"),
        LocalizedCategory("Appearance")
        ]
        public Cursor CopyCursor
        {
            get
            {
                return _copyCursor;
            }
            set
            {
                // Assigning null stores the resource default instead, and CopyCursorChanged is
                // raised whenever the assigned reference differs from the stored one, including
                // when null is assigned.
                if (_copyCursor != value)
                {
                    _copyCursor = (value == null) ? _defCopyCursor : value;
                    OnCopyCursorChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Follows the designer convention of ShouldSerialize and Reset methods: the cursor is
        /// written out only when it is a different instance from the shared default.
        /// </summary>
        internal bool ShouldSerializeCopyCursor()
        {
            return _copyCursor != _defCopyCursor;
        }

        internal void ResetCopyCursor()
        {
            CopyCursor = _defCopyCursor;
        }


        /// <summary>
        /// Adds or removes an event handler for the CopyCursorChanged event.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_CopyCursorChangedDescription"),
        LocalizedCategory("PropertyChanged")
        ]
        public event EventHandler CopyCursorChanged
        {
            add
            {
                // Handlers live in the inherited Events collection under the static key, and
                // OnCopyCursorChanged raises them through FireEvent.
                Events.AddHandler(EventCopyCursorChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventCopyCursorChanged, value);
            }
        }

        /// <summary>
        /// Triggers the CopyCursorChanged event.
        /// </summary>
        protected virtual void OnCopyCursorChanged(EventArgs e)
        {
            FireEvent(EventCopyCursorChanged, e);
        }

        /// <summary>
        /// Gets or sets the cursor displayed when reparenting the selected
        /// objects into another container.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_ReparentCursorDescription"),
        LocalizedCategory("Appearance")
        ]
        public Cursor ReparentCursor
        {
            get
            {
                return _reparentCursor;
            }
            set
            {
                if (_reparentCursor != value)
                {
                    // Same null-to-default rule as CopyCursor, with the reparent resource cursor
                    // as the default.
                    _reparentCursor = (value == null) ?
                        _defReparentCursor : value;
                    OnReparentCursorChanged(EventArgs.Empty);
                }
            }
        }

        internal bool ShouldSerializeReparentCursor()
        {
            return _reparentCursor != _defReparentCursor;
        }

        internal void ResetReparentCursor()
        {
            ReparentCursor = _defReparentCursor;
        }


        /// <summary>
        /// Adds or removes an event handler for the ReparentCursorChanged event.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_ReparentCursorChangedDescription"),
        LocalizedCategory("PropertyChanged")
        ]
        public event EventHandler ReparentCursorChanged
        {
            add
            {
                Events.AddHandler(EventReparentCursorChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventReparentCursorChanged, value);
            }
        }

        /// <summary>
        /// Triggers the ReparentCursorChanged event.
        /// </summary>
        protected virtual void OnReparentCursorChanged(EventArgs e)
        {
            FireEvent(EventReparentCursorChanged, e);
        }

        /// <summary>
        /// Gets or sets the cursor displayed when copying and reparenting 
        /// the selected objects into another container.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_CopyReparentCursorDescription"),
        LocalizedCategory("Appearance")
        ]
        public Cursor CopyReparentCursor
        {
            get
            {
                return _copyReparentCursor;
            }
            set
            {
                if (_copyReparentCursor != value)
                {
                    // Shown only when copying and reparenting are both active; null again maps to
                    // its resource default.
                    _copyReparentCursor = (value == null) ?
                        _defCopyReparentCursor : value;
                    OnCopyReparentCursorChanged(EventArgs.Empty);
                }
            }
        }

        internal bool ShouldSerializeCopyReparentCursor()
        {
            return _copyReparentCursor != _defCopyReparentCursor;
        }

        internal void ResetCopyReparentCursor()
        {
            CopyReparentCursor = _defCopyReparentCursor;
        }

        /// <summary>
        /// Adds or removes an event handler for the CopyReparentCursorChanged event.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_CopyReparentCursorChangedDescription"),
        LocalizedCategory("PropertyChanged")
        ]
        public event EventHandler CopyReparentCursorChanged
        {
            add
            {
                Events.AddHandler(EventCopyReparentCursorChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventCopyReparentCursorChanged, value);
            }
        }

        /// <summary>
        /// Triggers the CopyReparentCursorChanged event.
        /// </summary>
        protected virtual void OnCopyReparentCursorChanged(EventArgs e)
        {
            FireEvent(EventCopyReparentCursorChanged, e);
        }

        /// <summary>
        /// Gets or sets the hover cursor.
        /// The hover cursor is the cursor displayed when hovering an object.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_HoverCursorDescription"),
        LocalizedCategory("Appearance")
        ]
        public Cursor HoverCursor
        {
            get
            {
                return _hoverCursor;
            }
            set
            {
                if (_hoverCursor != value)
                {
                    // Returned by GetOperationCursor when the pointer is over a movable object
                    // outside a drag, and also used as the fallback when no operation cursor
                    // applies.
                    _hoverCursor = (value == null) ? _defHoverCursor : value;
                    OnHoverCursorChanged(EventArgs.Empty);
                }
            }
        }

        internal bool ShouldSerializeHoverCursor()
        {
            return _hoverCursor != _defHoverCursor;
        }

        internal void ResetHoverCursor()
        {
            HoverCursor = _defHoverCursor;
        }

        /// <summary>
        /// Adds or removes an event handler for the HoverCursorChanged event.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_HoverCursorChangedDescription"),
        LocalizedCategory("PropertyChanged")
        ]
        public event EventHandler HoverCursorChanged
        {
            add
            {
                Events.AddHandler(EventHoverCursorChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventHoverCursorChanged, value);
            }
        }

        /// <summary>
        /// Triggers the HoverCursorChanged event.
        /// </summary>
        protected virtual void OnHoverCursorChanged(EventArgs e)
        {
            FireEvent(EventHoverCursorChanged, e);
        }

        /// <summary>
        /// Gets or sets the cursor displayed when moving the selected objects.
        /// </summary>
        [
        LocalizedDescription("SelectInteractor_MoveCursorDescription"),
        LocalizedCategory("Appearance")
        ]
        public Cursor MoveCursor
        {
            get
            {
                return _moveCursor;
            }
            set
            {
                if (_moveCursor != value)
                {
                    // Unlike the other cursors, the default here is the system SizeAll cursor
                    // rather than a resource cursor, so the serialization check compares against
                    // Cursors.SizeAll.
                    _moveCursor = (value == null) ?
                        Cursors.SizeAll : value;
                    OnMoveCursorChanged(EventArgs.Empty);
                }
            }
        }

        internal bool ShouldSerializeMoveCursor()
        {
            return _moveCursor != Cursors.SizeAll;
        }

        internal void ResetMoveCursor()
        {
            MoveCursor = Cursors.SizeAll;
        }

        /// <summary>
        /// Adds or removes an event handler for the MoveCursorChanged event.
        /// </summary>
        [
        LocalizedCategory("PropertyChanged"),
        LocalizedDescription("SelectInteractor_MoveCursorChangedDescription")
        ]
        public event EventHandler MoveCursorChanged
        {
            add
            {
                Events.AddHandler(EventMoveCursorChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventMoveCursorChanged, value);
            }
        }

        /// <summary>
        /// Triggers the MoveCursorChanged event.
        /// </summary>
        protected virtual void OnMoveCursorChanged(EventArgs e)
        {
            FireEvent(EventMoveCursorChanged, e);
        }


        #endregion

        #region Mouse Events

        /// <summary>
        /// Determines whether an object can dispatch events.
        /// </summary>
        /// <param name="target">The objet to test.</param>
        /// <returns><code>true</code> if the object can dispatch events,
        /// <code>false</code> otherwise.</returns>
        protected internal override bool ShouldDispatchMouseEvents(
            GraphicObject target)
        {
            // The style switch is checked first, then the hit object is mapped to its selectable
            // object through the view's query event, and only that object's own decision can allow
            // dispatch.
            if (!CanDispatchEvents)
            {
                return false;
            }

            GraphicObject obj = GetSelectableObjectWithViewEvents(target);
            return ShouldDispatchSelectionEvents(obj, target);
        }

        private bool ShouldDispatchSelectionEvents(GraphicObject obj,
            GraphicObject target)
        {
            // Only a container can let mouse events reach its inner parts; any other selectable
            // object, or null, blocks dispatch.
            GraphicContainer cont = obj as GraphicContainer;
            if (cont == null)
            {
                return false;
            }
            return cont.ShouldDispatchSelectionEvents(target);
        }

        private SelectionLayer SelectionLayer
        {
            get
            {
                return _view.SelectionLayer;
            }
        }

        private ICollection<GraphicObject> SelectedObjects
        {
            get
            {
                return _view.SelectionLayer.SelectedObjects;
            }
        }

        /// <summary>
        /// Undoes per-view visibility and hit-test changes on every real object behind a ghost;
        /// StopInteraction calls it before RemoveGhosts because it walks _ghostObjs.
        /// </summary>
        private void ResetObjectsVisibility()
        {
            if (_ghostObjs == null)
            {
                return;
            }

            foreach (GraphicObject ghost in _ghostObjs)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                obj.ResetViewProperties(View);
            }
        }

        /// <summary>
        /// Toggles whether the real objects are drawn in this view; UpdateCopyMode hides them
        /// during an instant move and shows them while copying.
        /// </summary>
        private void SetObjectsVisibility(bool visible)
        {
            if (_ghostObjs == null)
            {
                return;
            }

            foreach (GraphicObject ghost in _ghostObjs)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                obj.SetVisibleInView(View, visible);
            }
        }

        /// <summary>
        /// Toggles whether the real objects respond to hit tests in this view; GetDropTarget relies
        /// on View.HitTest, so non-hit-testable dragged objects are skipped when searching for a
        /// drop target.
        /// </summary>
        private void SetObjectsHitTestable(bool hitTestable)
        {
            if (_ghostObjs == null)
            {
                return;
            }

            foreach (GraphicObject ghost in _ghostObjs)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                obj.SetHitTestableInView(View, hitTestable);
            }
        }

        private void UpdateDropTarget(Point location)
        {
            // Reparenting is considered only when there is a hit object, the style allows it,
            // Shift is not held, and the object is reparentable or the gesture is a copy, since a
            // copy can land anywhere.
            bool shouldReparent = _hitTestObj != null && CanReparent &&
                (Control.ModifierKeys & Keys.Shift) == 0 &&
                (DiagramUtil.IsReparentable(_hitTestObj, _objectsInTransaction) || _copying);
            if (shouldReparent)
            {
                GraphicContainer container = GetDropTarget(location);
                QueryDropTargetEventArgs e = new QueryDropTargetEventArgs(container,
                    location, _hitTestObj);
                // The view may cancel the drop or substitute another container; a null answer
                // means the drop goes to the root content.
                View.OnQueryDropTargetGraphic(e);
                if (e.Cancel)
                {
                    shouldReparent = false;
                }
                else
                {
                    container = e.DropTarget;
                    if (container == null)
                    {
                        container = View.Content;
                    }
                    else
                    {
                        // Walks from the candidate container up its logical parents; if the
                        // container or any ancestor is selected, it is being dragged itself and
                        // dropping into it is refused.
                        for (GraphicContainer cur = container; cur != null; cur = cur.LogicalParent)
                        {
                            if (Selection.IsSelected(cur))
                            {
                                shouldReparent = false;
                                break;
                            }
                        }
                    }
                }
                if (shouldReparent)
                {
                    // Dropping into the container the hit object already belongs to is not a
                    // reparent, so that case clears the drop target and is treated as a plain
                    // move.
                    if (!object.ReferenceEquals(container, _hitTestObj.LogicalParent))
                    {
                        SelectionLayer.SetDropTarget(container);
                    }
                    else
                    {
                        shouldReparent = false;
                    }
                }
            }
            if (!shouldReparent)
            {
                SelectionLayer.SetDropTarget(null);
            }
            // Every path ends with the selection layer's drop target matching _reparenting: set
            // for a real reparent, null otherwise.
            _reparenting = shouldReparent;
        }

        private void UpdateCopyMode()
        {
            // Copy mode needs the style to allow copying, Control to be held, and the hit object
            // to be copyable; it is reevaluated on each move and on Control or Shift key events.
            bool shouldCopy = CanCopy &&
                    (Control.ModifierKeys & Keys.Control) != 0 &&
                    DiagramUtil.CanCopyObject(_hitTestObj);

            // During an instant move the real objects serve as ghosts, so switching copy mode must
            // rebuild the ghost list instead of just changing a flag.
            if (_instantMoving && _ghostObjs != null)
            {
                if (shouldCopy != _copying)
                {
                    // Current ghost positions are saved per real object first, so the rebuilt
                    // ghosts can be placed where the pointer has already taken them.
                    Dictionary<GraphicObject, Point2D> curLocations = SaveLocations(_ghostObjs);
                    if (shouldCopy)
                    {
                        // Entering copy mode puts the live-moved originals back at their saved
                        // start positions, since a copy must leave the source objects untouched
                        // while the new ghosts follow the pointer.
                        RestoreSavedLocations(_ghostObjs, _savedLocation);
                    }
                    RemoveGhosts();
                    _copying = shouldCopy;
                    // UseGhosts now reads the new _copying value, so it creates separate ghosts
                    // when copying and reuses the objects themselves otherwise; bounds are kept
                    // from before.
                    UseGhosts(false);
                    RestoreSavedLocations(_ghostObjs, curLocations);
                }
                // While not copying, the real objects, acting as ghosts, are hidden from normal
                // view drawing and DrawGhost paints them; while copying they stay visible at their
                // original places.
                SetObjectsVisibility(shouldCopy);
            }
            else
            {
                _copying = shouldCopy;
                // Without instant moving the ghosts are separate objects, so only hit-testability
                // changes: originals stay hit-testable while copying, and are excluded from
                // drop-target hit tests during a plain move.
                SetObjectsHitTestable(shouldCopy);
            }
        }

        private void TranslateObjects(Point2D point)
        {
            // delta is where the hit object's origin would be in view pixels; snapping is applied
            // to it, so the hit object lands on the grid and the others keep their relative
            // offsets. Holding Alt disables snapping.
            Point2D delta = new Point2D(point.X - _selDelta.X, point.Y - _selDelta.Y);
            if (SnapToGrid && (Control.ModifierKeys & Keys.Alt) == 0)
            {
                delta = _view.SnapToPoint(delta);
            }

            Transform viewTransform = ViewTransform;
            Point2D view = viewTransform.TransformPoint(_mouseDownContentLocation);
            // The displacement since mouse down in view pixels; without snapping it equals the
            // mouse position minus the current view position of the mouse-down point. Example:
            // pressed at (100,50) with _selDelta (10,5), now at (130,70): delta (120,65),
            // displacement (120-100+10, 65-50+5) = (30,20).
            Point2D curSlopPos = new Point2D(delta.X - view.X + _selDelta.X, delta.Y - view.Y + _selDelta.Y);
            // The old ghost area is invalidated before moving and the new area afterwards, so both
            // the vacated and the newly covered pixels are repainted.
            InvalidateGhost();
            _ghostBounds = Rectangle2D.Invalid;
            for (int i = 0; i < _ghostObjs.Count; i++)
            {
                GraphicObject ghost = _ghostObjs[i];
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];

                // Each object can sit in a differently scaled container, so the view displacement
                // is mapped into that container's coordinates with the inverse transform;
                // TransformVector ignores translation because only an offset is converted.
                Transform transform = View.GetContainerToViewTransform(obj.Parent).Inverse();
                Point2D point2D = transform.TransformVector(curSlopPos);
                float dx = point2D.X;
                float dy = point2D.Y;

                // Offsets are always added to the locations saved at drag start, not to the
                // previous frame's, so rounding or snapping never accumulates across moves.
                Point2D loc = _savedLocation[obj];
                loc.X += dx;
                loc.Y += dy;

                if (!ghost.Location.Equals(loc))
                {
                    // Ghost moves go through MoveObject, so the view's moving event can cancel or
                    // adjust each position.
                    MoveObject(ghost, loc);
                }

                // When the ghost is a separate object during an instant move, the real object
                // follows it if movable; when the ghost is the object itself, MoveObject has
                // already moved it.
                if (_instantMoving && !_copying && !ReferenceEquals(ghost, obj))
                {
                    if (DiagramUtil.IsMovable(obj, _objectsInTransaction))
                    {
                        if (!obj.Location.Equals(ghost.Location))
                        {
                            obj.Location = ghost.Location;
                        }
                    }
                }

                // Bounds are recomputed with the forward container-to-view transform so
                // _ghostBounds stays in view pixels, skipping empty or invalid bounds.
                transform = View.GetContainerToViewTransform(obj.Parent);
                Rectangle2D renderBounds = ghost.GetRenderBounds(transform);
                if (!renderBounds.IsEmpty && !renderBounds.IsInvalid)
                {
                    if (_ghostBounds.IsInvalid)
                    {
                        _ghostBounds = renderBounds;
                    }
                    else
                    {
                        _ghostBounds = Rectangle2D.Union(_ghostBounds, renderBounds);
                    }
                }
            }
            InvalidateGhost();
        }

        private GraphicObject CopyObject(GraphicObject obj, GraphicObject clone, GraphicContainer target, Point2D point)
        {
            // The view gets a chance to cancel the copy or replace the clone, target container and
            // location; null is returned on cancel, and OnMouseUp then leaves that clone out of
            // the new selection.
            ObjectCopyEventArgs e = new ObjectCopyEventArgs(obj, clone,
                target, point);
            View.OnSelectedGraphicObjectCopying(e);
            if (e.Cancel)
            {
                return null;
            }
            DoCopyObject(obj, e.Clone, e.TargetContainer, e.Location);
            View.OnSelectedGraphicObjectCopied(e);
            return e.Clone;
        }

        private void MoveObject(GraphicObject obj, Point2D point)
        {
            // Same cancellable pattern as copying: the moving event may veto or change the
            // location before DoMoveObject applies it, and the moved event fires only after it is
            // applied.
            ObjectMoveEventArgs args = new ObjectMoveEventArgs(obj, point);
            View.OnSelectedGraphicObjectMoving(args);
            if (args.Cancel)
            {
                return;
            }
            DoMoveObject(obj, args.Location);
            View.OnSelectedGraphicObjectMoved(args);
        }


        private void ReparentObject(GraphicObject obj, GraphicContainer target, Point2D point)
        {
            ObjectReparentEventArgs args = new ObjectReparentEventArgs(
                obj, target, point);
            // The reparenting event can veto the operation or change the drop target and location;
            // DoReparentObject receives the values from the event arguments.
            View.OnSelectedGraphicObjectReparenting(args);
            if (args.Cancel)
            {
                return;
            }
            DoReparentObject(obj, args.DropTarget, args.Location);
            View.OnSelectedGraphicObjectReparented(args);
        }

        private static void RaiseLocationChanging(IDictionary<GraphicObject, bool> objects)
        {
            // Only objects that pass the movability check receive the location notifications,
            // matching the objects that TranslateObjects and OnMouseUp actually move.
            foreach (GraphicObject obj in objects.Keys)
            {
                if (DiagramUtil.IsMovable(obj, objects))
                {
                    DiagramUtil.RaiseLocationChanging(obj);
                }
            }
        }

        private static void RaiseLocationChanged(IDictionary<GraphicObject, bool> objects)
        {
            foreach (GraphicObject obj in objects.Keys)
            {
                if (DiagramUtil.IsMovable(obj, objects))
                {
                    DiagramUtil.RaiseLocationChanged(obj);
                }
            }
        }

        private void CreateMoveTransaction()
        {
            if (_currentTransaction == null)
            {
                // The transaction is created before the changing notifications go out, so any
                // changes those notifications trigger fall inside it; CreateTransaction may throw
                // InvalidOperationException, which OnMouseMove handles.
                _currentTransaction = CreateTransaction(Properties.Resources.SelectInteractor_MoveObjectsTransactionDescription);
                RaiseLocationChanging(_objectsInTransaction);
            }
        }

        private void CommitMoveTransaction()
        {
            if (_currentTransaction != null)
            {
                // Changed notifications are raised before Commit, so they are part of the
                // transaction being closed.
                RaiseLocationChanged(_objectsInTransaction);
                _currentTransaction.Commit();
                _currentTransaction = null;
            }
        }

        private void CancelMoveTransaction()
        {
            if (_currentTransaction != null)
            {
                // Cancelling raises no location-changed notifications; restoring instant-moved
                // positions is done separately by StopInteraction before this is called.
                _currentTransaction.Cancel();
                _currentTransaction = null;
            }
        }

        void _editControl_KeyDown(object sender, KeyEventArgs e)
        {
            GraphicObject obj = (GraphicObject)_editControl.Tag;
            // One key value cancels the edit; another, pressed without Control, validates it,
            // which leaves Control plus that key available to the multiline text box.
            if (e.KeyValue == 27)
            {
                StopInteraction(false);
            }
            else if (e.KeyValue == 13 && (e.Modifiers & Keys.Control) == 0)
            {
                StopInteraction(true);
            }
        }

        void _editControl_LostFocus(object sender, EventArgs e)
        {
            // Leaving the edit box validates the edit; StopEditText unsubscribes this handler
            // before removing the control, so the focus loss caused by removal does not run this
            // again.
            StopInteraction(true);
        }

        private Cursor GetOperationCursor(GraphicObject hitTestObj, Point p)
        {
            // Rubber-band selection returns null so callers keep their current cursor or fall back
            // to the hover cursor.
            if (GetFlag(DragSelRectFlag))
            {
                return null;
            }
            Cursor cursor = null;
            if (!_inOperation)
            {
                GraphicContainer container = hitTestObj as GraphicContainer;
                if (hitTestObj == null)
                {
                    cursor = null;
                }
                else if (container != null && SupportsMultipleChildSelection(container, p))
                {
                    cursor = Cursors.Arrow;
                }
                else if (CanMove && hitTestObj != null && DiagramUtil.IsMovable(hitTestObj, _objectsInTransaction))
                {
                    cursor = HoverCursor;
                }
                else
                {
                    cursor = Cursors.Arrow;
                }
            }
            else
            {
                bool copy = _copying;
                bool dnd = _reparenting;

                // During a drag the cursor reflects both modes: both active gives
                // CopyReparentCursor, copy only gives CopyCursor, reparent only gives
                // ReparentCursor, and neither gives MoveCursor.
                if (copy && (dnd != false))
                {
                    cursor = CopyReparentCursor;
                }
                else if (copy && !dnd)
                {
                    cursor = CopyCursor;
                }
                else if (dnd && !copy)
                {
                    cursor = ReparentCursor;
                }
                else
                {
                    cursor = MoveCursor;
                }
            }
            return cursor;
        }

        private bool SupportsMultipleChildSelection(GraphicContainer container, Point p)
        {
            if (container.SupportsMultipleChildSelection)
            {
                // The container decides using the object hit at the point across layers, so it can
                // reserve some of its areas for child selection.
                GraphicLayer.HitTestInfo layerHit = _view.HitTestLayer(p);
                GraphicObject target = layerHit.GraphicObject;
                return container.ShouldStartMultipleChildrenSelection(target);
            }

            return false;
        }

        private void UseGhosts(bool computeBounds)
        {
            // Bounds are reset only when requested; UpdateCopyMode rebuilds ghosts without this so
            // the area already painted stays invalidated.
            if (computeBounds)
            {
                _ghostBounds = Rectangle2D.Invalid;
            }
            // Ghosts are built from the nested-filtered keys of the transaction set, one per
            // object, with capacity for all of them even though some may be filtered out below.
            var objects = DiagramUtil.FilterNestedObjects(_objectsInTransaction.Keys);
            _ghostObjs = new List<GraphicObject>(objects.Count);
            foreach (GraphicObject obj in objects)
            {
                GraphicObject ghost;
                if (_instantMoving && !_copying)
                {
                    ghost = obj;
                }
                else
                {
                    ghost = DiagramUtil.CreateGhost(obj, false);
                }
                ghost.Properties[SelectedObjectProperty] = obj;
                // An object gets a ghost only if it can take part in this gesture: copyable while
                // copying, or reparentable, or movable; others stay put and never enter
                // _ghostObjs.
                if (_copying && DiagramUtil.CanCopyObject(obj) ||
                    DiagramUtil.IsReparentable(obj, _objectsInTransaction) ||
                    DiagramUtil.IsMovable(obj, _objectsInTransaction))
                {
                    _ghostObjs.Add(ghost);

                    if (computeBounds)
                    {
                        Transform dstTransform = View.GetContainerToViewTransform(obj.Parent);
                        Rectangle2D renderBounds = ghost.GetRenderBounds(dstTransform);
                        if (!renderBounds.IsEmpty && !renderBounds.IsInvalid)
                        {
                            if (_ghostBounds.IsInvalid)
                            {
                                _ghostBounds = renderBounds;
                            }
                            else
                            {
                                _ghostBounds = Rectangle2D.Union(_ghostBounds, renderBounds);
                            }
                        }
                    }
                }
            }
            // The final list is replaced by the order DiagramUtil.SortObjectsToTranslate returns,
            // and TranslateObjects moves ghosts in that order.
            _ghostObjs = DiagramUtil.SortObjectsToTranslate(_ghostObjs);
        }

        private void InvalidateGhost()
        {
            if (_ghostObjs != null && !_ghostBounds.IsInvalid && !_ghostBounds.IsEmpty)
            {
                Rectangle2D bounds = _ghostBounds;
                // Inflating by 2 pixels on each side covers antialiased edges; CropRectangle
                // converts to an integer rectangle for the view.
                bounds.Inflate(2, 2);
                InvalidateView(DrawUtil.CropRectangle(bounds));
            }
        }

        private void RemoveGhosts()
        {
            if (_ghostObjs == null)
            {
                return;
            }

            foreach (GraphicObject ghost in _ghostObjs)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                // Separate ghosts are disposed, while real objects used as their own ghost only
                // lose the back-reference entry, since they remain in the diagram.
                if (!object.ReferenceEquals(obj, ghost))
                {
                    ghost.Dispose();
                }
                else
                {
                    ghost.Properties.Remove(SelectedObjectProperty);
                }
            }
            _ghostObjs = null;
        }

        private static Dictionary<GraphicObject, Point2D> SaveLocations(IEnumerable<GraphicObject> objects)
        {
            Dictionary<GraphicObject, Point2D> r = new Dictionary<GraphicObject, Point2D>();
            foreach (GraphicObject ghost in objects)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                // Keyed by the real object but storing the ghost's current location, so the
                // rebuilt ghost for the same object can be placed at the same spot.
                r[obj] = ghost.Location;
            }
            return r;
        }

        private void RestoreSavedLocations(IEnumerable<GraphicObject> objects, Dictionary<GraphicObject, Point2D> savedLocations)
        {
            foreach (GraphicObject ghost in objects)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                // Separate ghosts always take the saved location; a real object acting as its own
                // ghost is repositioned only when movable, matching TranslateObjects.
                if (!object.ReferenceEquals(obj, ghost) ||
                    DiagramUtil.IsMovable(obj, _objectsInTransaction))
                {
                    ghost.Location = savedLocations[obj];
                }
            }
        }

        private void SaveLocations()
        {
            _savedLocation = new Dictionary<GraphicObject, Point2D>();

            // Every object in the transaction is recorded, including ones that will not get a
            // ghost, so RestoreSavedLocations can put back anything an instant move touched.
            foreach (GraphicObject obj in _objectsInTransaction.Keys)
            {
                _savedLocation[obj] = obj.Location;
            }

        }

        private void RestoreSavedLocations()
        {
            if (_savedLocation == null)
            {
                return;
            }

            // Writes locations directly, without the moving events, and does nothing when the drag
            // never passed the threshold.
            foreach (GraphicObject obj in _savedLocation.Keys)
            {
                obj.Location = _savedLocation[obj];
            }
        }

        private void Reset()
        {
            // Clears all per-gesture state, including the drop target shown by the selection
            // layer; it does not dispose ghosts, so StopInteraction calls RemoveGhosts first.
            _anchor = Point2D.Empty;
            _hitTestObj = null;
            _ghostObjs = null;
            _ghostBounds = Rectangle2D.Empty;
            _copying = false;
            _reparenting = false;
            _instantMoving = false;
            _objectsInTransaction = null;
            SelectionLayer.SetDropTarget(null);
            if (_savedLocation != null)
            {
                _savedLocation.Clear();
            }
            _savedLocation = null;

            SetFlag(DragSelRectFlag, false);
            SetFlag(DeselectSelFlag, false);
            SetFlag(ReselectFlag, false);
            SetFlag(MoveStartedFlag, false);
        }


        #endregion

        #region Copying, Moving, and Reparenting

        /// <summary>
        /// Perfoms the copy of an object. Does not perform any check.
        /// </summary>
        /// <param name="obj">The selected object to copy.</param>
        /// <param name="clone">The clone.</param>
        /// <param name="target">The target container.</param>
        /// <param name="point">The location.</param>
        /// <returns>The clone can be different from the specified clone
        /// parameter if the original instance was updated.</returns>
        protected virtual GraphicObject DoCopyObject(GraphicObject obj,
            GraphicObject clone,
            GraphicContainer target,
            Point2D point)
        {
            // Adds the clone to the target container at the given point through DiagramUtil and
            // returns the same clone; overrides may return a replacement instance, which
            // CopyObject does not use.
            DiagramUtil.AddGraphicObject(View, point,
                clone, target);
            return clone;
        }

        /// <summary>
        /// Perfoms the move of an object. Does not perform any check.
        /// </summary>
        /// <param name="obj">The object to move.</param>
        /// <param name="point">The point.</param>
        protected virtual void DoMoveObject(GraphicObject obj, Point2D point)
        {
            obj.Location = point;
        }

        /// <summary>
        /// Perfoms a reparent of an object. Does not perform any check.
        /// </summary>
        /// <param name="obj">The object to reparent.</param>
        /// <param name="target">The target container.</param>
        /// <param name="point">The location.</param>
        protected virtual void DoReparentObject(GraphicObject obj, GraphicContainer target, Point2D point)
        {
            // The point passed in is in view coordinates, since OnMouseUp converts ghost locations
            // through the parent-to-view transform before calling ReparentObject.
            DiagramUtil.Reparent(View, point, obj, target);
        }

        #endregion

        #region Text Editing

        /// <summary>
        /// Called by the view, indicates that the mouse double clicked at some
        /// location.
        /// </summary>
        /// <param name="e">An <see cref="MouseEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (CanEditText && ((e.Button & _button) != 0))
            {
                // Subtracting _selDelta turns the click point into where the hit object's origin
                // would be, snapped like a move unless Alt is held, so it can be compared with
                // _anchor.
                Point2D cur = new Point2D(e.X - _selDelta.X, e.Y - _selDelta.Y);
                if (SnapToGrid && (Control.ModifierKeys & Keys.Alt) == 0)
                {
                    cur = _view.SnapToPoint(cur);
                }
                // Text editing starts only if that position is within 5 pixels of _anchor on both
                // axes. Example: _selDelta (10,5), _anchor (90,45), double-click at (102,52) gives
                // (92,47), a difference of 2 on each axis, so editing begins.
                if ((Math.Abs(cur.X - _anchor.X) < 5F) && (Math.Abs(cur.Y - _anchor.Y) < 5F) &&
                    _hitTestObj != null && AllowTextEditing(_hitTestObj))
                {
                    StartEditText(_hitTestObj);
                    return;
                }
            }

            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Starts editing interactively the text of the specified object.
        /// </summary>
        /// <param name="obj">The object to edit.</param>
        /// <remarks>This method call <see cref="CreateEditControl"/>
        /// to creates a <see cref="Control"/> which are set as child
        /// of the current view.</remarks>
        public void StartEditText(GraphicObject obj)
        {
            // Only one edit box can exist at a time, and a detached interactor cannot host one.
            if (_editControl != null || View == null)
            {
                return;
            }
            Rectangle2D renderBounds = View.GetObjectRenderBounds(obj);
            // The editor area is enlarged by half the selection handle size plus two pixels on
            // each side so it covers the handles around the object.
            renderBounds.Inflate(View.SelectionStyle.HandleSize / 2f + 2f, View.SelectionStyle.HandleSize / 2f + 2f);
            // Editing is refused only when both dimensions are under 10 pixels; a thin but long
            // object still gets an editor.
            if ((renderBounds.Width < 10) && (renderBounds.Height < 10))
            {
                return;
            }
            // If EnsureVisible reports that it changed the view, the bounds are recomputed because
            // the object's view position moved.
            if (View.EnsureVisible(renderBounds))
            {
                renderBounds = View.GetObjectRenderBounds(obj);
                renderBounds.Inflate(View.SelectionStyle.HandleSize / 2f + 2f, View.SelectionStyle.HandleSize / 2f + 2f);
            }
            _editControl = CreateEditControl(obj);
            // The edited object is kept in Tag, which StopEditText reads to know what to validate
            // or cancel.
            _editControl.Tag = obj;
            // Rectangle.Ceiling rounds the float bounds up to whole pixels for the control.
            _editControl.Bounds = Rectangle.Ceiling(renderBounds);

            View.Controls.Add(_editControl);
            _editControl.BringToFront();
            _editControl.Focus();
            _editControl.LostFocus +=
                new EventHandler(_editControl_LostFocus);
            _editControl.KeyDown +=
                new KeyEventHandler(_editControl_KeyDown);
            // Any zoom or scroll ends the edit with validation through View_TransformChanged,
            // because the edit box would no longer line up with the object.
            View.TransformChanged +=
                new TransformChangeEventHandler(View_TransformChanged);
        }

        /// <summary>
        /// Stops the edit of the text managed by this interactor.
        /// </summary>
        /// <param name="validate">If <code>true</code>, the text of the edit
        /// control is validated. If <code>false</code>, the edit control is
        /// disposed without validating its text.</param>
        public void StopEditText(bool validate)
        {
            if (_editControl == null || View == null)
            {
                return;
            }
            // Handlers are detached before validation and removal, so the focus loss caused by
            // removing the control cannot call StopInteraction again.
            _editControl.LostFocus -=
                    new EventHandler(_editControl_LostFocus);
            _editControl.KeyDown -=
                new KeyEventHandler(_editControl_KeyDown);
            View.TransformChanged -=
                new TransformChangeEventHandler(View_TransformChanged);

            GraphicObject obj = (GraphicObject)_editControl.Tag;
            if (validate)
            {
                ValidateTextEditing(obj, _editControl);
            }
            else
            {
                CancelTextEditing(obj, _editControl);
            }

            View.Controls.Remove(_editControl);
            _editControl.Dispose();
            _editControl = null;
        }

        void View_TransformChanged(object sender, TransformChangeEventArgs e)
        {
            // Ends the whole interaction with validation, which commits the text through
            // StopEditText.
            if (_editControl != null)
            {
                StopInteraction(true);
            }
        }

        /// <summary>
        /// Creates the edit control associated to an object.
        /// </summary>
        /// <param name="obj">The object targetted by the edit control.</param>
        /// <returns>An instance of <see cref="Control"/>.</returns>
        /// <remarks>The default implementation creates a <see cref="TextBox"/>
        /// for the object text.</remarks>
        protected virtual Control CreateEditControl(GraphicObject obj)
        {
            TextBox control = new TextBox();

            control.Text = obj.Text;
            Transform t = View.GetObjectToViewTransform(obj);
            // The font size is scaled by the horizontal zoom so the edit text matches the drawn
            // text; for example a 10 point font at a scale of 2 becomes 20 points.
            control.Font = new Font(obj.TextAppearance.Font.FontFamily, obj.TextAppearance.Font.Size * t.ScaleX);
            // Text alignments other than the three mapped ones keep the text box default.
            switch (obj.TextAppearance.HorizontalAlignment)
            {
                case HorizontalTextAlignment.Center:
                    control.TextAlign = HorizontalAlignment.Center;
                    break;

                case HorizontalTextAlignment.Left:
                    control.TextAlign = HorizontalAlignment.Left;
                    break;

                case HorizontalTextAlignment.Right:
                    control.TextAlign = HorizontalAlignment.Right;
                    break;
            }

            control.Multiline = true;
            control.Enabled = true;
            control.ReadOnly = false;

            return control;
        }

        /// <summary>
        /// Determines whether the edit text mode can be used with an object.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns><code>true</code> if the object supports text editing,
        /// <code>false</code> otherwise.</returns>
        protected virtual bool AllowTextEditing(GraphicObject obj)
        {
            return obj.CanEditText;
        }

        /// <summary>
        /// Cancels the edit of an object.
        /// </summary>
        /// <param name="obj">The object to cancel.</param>
        /// <param name="control">The edit control.</param>
        protected virtual void CancelTextEditing(GraphicObject obj, Control control)
        {
        }

        /// <summary>
        /// Validates the edit of an object.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="control"></param>
        /// <remarks>This methods updates the text of the object according
        /// the specified edit control.</remarks>
        protected virtual void ValidateTextEditing(GraphicObject obj, Control control)
        {
            // The text is written through the component model property descriptor named Text; if
            // the object type has no such property nothing is written.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(obj)["Text"];
            if (prop != null)
            {
                prop.SetValue(obj, _editControl.Text);
            }
        }

        #endregion

        #region OnMouseDown

        /// <summary>
        /// Called by the view, indicates that a mouse button was just pressed.
        /// </summary>
        /// <param name="e">An <see cref="MouseEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnMouseDown(
            MouseEventArgs e)
        {
            // A hit on any layer other than the content layer, such as handles on the selection
            // layer, is handed to that object's mouse-down handling and ends processing here.
            GraphicLayer.HitTestInfo layerHit = _view.HitTestLayer(e.Location);
            if (layerHit.GraphicLayer != null &&
                !object.ReferenceEquals(layerHit.GraphicLayer,
                _view.ContentLayer))
            {
                if (layerHit.GraphicObject != null)
                {
                    DispatchMouseDownEvent(layerHit.GraphicObject,
                        layerHit.GraphicLayer, e);
                }
                return;
            }

            // The hit object is mapped to the selectable object, letting the view veto or
            // substitute it; the result is stored because later events of the same gesture reuse
            // it.
            _hitTestObj = GetSelectableObjectWithViewEvents(
                       layerHit.GraphicObject);

            // Buttons other than the interactor's never select; they only reach inner parts of a
            // container that allows dispatch.
            if ((e.Button & _button) == 0)
            {
                // Dispatch mouse event if the selected container accepts it.
                if (layerHit.GraphicObject != null &&
                    _hitTestObj != null &&
                    CanDispatchEvents &&
                    ShouldDispatchSelectionEvents(
                    _hitTestObj, layerHit.GraphicObject))
                {
                    View.SetLastMouseDownObject(layerHit.GraphicObject,
                        layerHit.GraphicLayer);
                    DispatchMouseDownEvent(layerHit.GraphicObject, e);
                }
                return;
            }

            // Despite its name, this is true when either Shift or Control is held.
            bool shiftAndCtrlPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift ||
                (Control.ModifierKeys & Keys.Control) == Keys.Control;

            // Pressing on nothing starts a rubber-band selection when the style allows multiple
            // and rectangle selection, keeping the current selection only if Shift or Control is
            // held; otherwise the selection is just cleared.
            if (_hitTestObj == null)
            {
                // No hit test result. 
                // => Perform a rectangle selection, or clear selection
                if (MultipleSelection && RectangleSelection)
                {
                    if (!shiftAndCtrlPressed)
                    {
                        Selection.ClearSelection();
                    }
                    SetFlag(DragSelRectFlag, true);
                    base.OnMouseDown(e);
                    UpdateStatusBarText();
                }
                else
                {
                    Selection.ClearSelection();
                }
                return;
            }

            bool isObjectSelected = Selection.IsSelected(_hitTestObj);

            // An unselected object becomes selected and primary; the old selection is kept only
            // when Shift or Control is held and multiple selection is allowed.
            if (!isObjectSelected)
            {
                if (!shiftAndCtrlPressed || !MultipleSelection)
                {
                    Selection.ClearSelection();
                }
                Selection.AddSelectedObject(_hitTestObj);
                Selection.PrimarySelection = _hitTestObj;
            }
            else if (shiftAndCtrlPressed)
            {
                // Shift or Control on an already selected object does not deselect yet; OnMouseUp
                // removes it only if the press ends without a drag, so a modified drag still moves
                // the whole selection.
                SetFlag(DeselectSelFlag, true);
            }
            else if (!object.ReferenceEquals(Selection.PrimarySelection, _hitTestObj))
            {
                Selection.PrimarySelection = _hitTestObj;
            }
            else
            {
                // Pressing again on the primary selection is remembered so a click without
                // dragging can notify its selection graphic in OnMouseUp.
                SetFlag(ReselectFlag, true);
            }

            // Dispatch mouse event if the selected container accepts it.
            if (layerHit.GraphicObject != null &&
                CanDispatchEvents &&
                ShouldDispatchSelectionEvents(_hitTestObj,
                layerHit.GraphicObject))
            {
                View.SetLastMouseDownObject(layerHit.GraphicObject,
                    layerHit.GraphicLayer);
                DispatchMouseDownEvent(layerHit.GraphicObject, e);
                return;
            }

            GraphicContainer container = _hitTestObj as GraphicContainer;
            bool altPressed = (Control.ModifierKeys & Keys.Alt) == Keys.Alt;
            // Alt, or a container that starts child selection at this point without Shift or
            // Control, turns the press into a rubber-band selection; DoIt then restricts the
            // result to that container's children.
            if (altPressed || (container != null && SupportsMultipleChildSelection(container,
                e.Location) && !shiftAndCtrlPressed))
            {
                // Force the user to be interactive with children by
                // preventing any interaction with the containers.
                SetFlag(DragSelRectFlag, true);
                SetViewCursor(Cursors.Arrow);
                base.OnMouseDown(e);
                UpdateStatusBarText();
                return;
            }

            // StartInteraction must run here because it computes _objectsInTransaction, which the
            // movability checks and ComputeInstantMoving below depend on.
            StartInteraction();

            Rectangle2D renderBounds = _hitTestObj.Bounds;
            Transform t = _hitTestObj.Parent.GetTransformToView(_view);
            Point2D point2D = t.TransformPoint(renderBounds.Location);
            // Example: the hit object's origin maps to (90,45) in the view and the mouse is at
            // (100,50), so _selDelta is (10,5) and _anchor is (90,45).
            _selDelta = new Point2D(e.X - point2D.X, e.Y - point2D.Y);
            _anchor = point2D;
            _mouseDownLocation = e.Location;
            // The mouse point is converted to content coordinates so it can be mapped back to view
            // pixels later even if the view scrolls during the drag.
            _mouseDownContentLocation = ViewTransform.Inverse().TransformPoint(e.Location);
            _copying = CanCopy &&
                    (Control.ModifierKeys & Keys.Control) != 0 &&
                    DiagramUtil.CanCopyObject(_hitTestObj);
            _reparenting = false;

            _instantMoving = ComputeInstantMoving(_objectsInTransaction);

            if (!_copying)
            {
                // When not copying, the gesture continues only if the hit object can be moved or
                // reparented; otherwise the interaction ends at once without validation.
                if (!(CanMove && DiagramUtil.IsMovable(_hitTestObj, _objectsInTransaction)) &&
                         !(CanReparent && DiagramUtil.IsReparentable(_hitTestObj, _objectsInTransaction)))
                {
                    StopInteraction(false);
                    return;
                }
            }

            Cursor cursor = GetOperationCursor(_hitTestObj, e.Location);

            if (cursor != null)
            {
                SetViewCursor(cursor);
            }

            UpdateStatusBarText();
        }

        #region ComputeObjectsInTransaction

        private IDictionary<GraphicObject, bool> ComputeObjectsInTransaction()
        {
            // Keys are the selected objects after DiagramUtil.FilterNestedObjects; each value is
            // true and only membership is used.
            Dictionary<GraphicObject, bool> ret = new Dictionary<GraphicObject, bool>(Selection.SelectedCount);

            var objects = DiagramUtil.FilterNestedObjects(_view.GetSelectedObjects());
            foreach (GraphicObject obj in objects)
            {
                ret.Add(obj, true);
            }
            return ret;
        }

        #endregion

        private bool ComputeInstantMoving(IDictionary<GraphicObject, bool> dictionary)
        {
            // Live moving is used only when the style enables it, moves are allowed, and every
            // object in the set is movable; an empty set passes when both style switches are on.
            if (!InstantEditing || !CanMove)
            {
                return false;
            }
            foreach (GraphicObject obj in dictionary.Keys)
            {
                if (!DiagramUtil.IsMovable(obj, dictionary))
                {
                    return false;
                }
            }
            return true;
        }

        private void InternalMouseMove(Point point)
        {
            // Copy mode is updated first because it can rebuild the ghost list that
            // TranslateObjects then moves; the drop target is searched after the ghosts are at
            // their new position.
            UpdateCopyMode();

            TranslateObjects(point);

            UpdateDropTarget(point);

            // The cursor falls back to HoverCursor when GetOperationCursor has nothing for the
            // current state.
            Cursor cursor = GetOperationCursor(_hitTestObj, point);
            if (cursor == null)
            {
                cursor = HoverCursor;
            }
            SetViewCursor(cursor);

            UpdateStatusBarText();
        }

        #endregion

        #region OnMouseMove

        /// <summary>
        /// Called by the view, indicates that the mouse moved over it.
        /// </summary>
        /// <param name="e">An <see cref="MouseEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            // Drag & Drop or Moving
            if (_inOperation)
            {
                // Mouse movement is ignored while the text editor is open.
                if (_editControl != null)
                {
                    return;
                }

                if (GetFlag(DragSelRectFlag))
                {
                    // Handle drag rectangle
                    base.OnMouseMove(e);
                    return;
                }

                // Handle Drag & Drop or Moving

                if (!GetFlag(MoveStartedFlag))
                {
                    // We need to check whether the user can start a drag and drop
                    // or a move.

                    Size dragSize = SystemInformation.DragSize;

                    // A drag starts only when the mouse moves more than half the system drag size
                    // from the press point on either axis; with a 4 by 4 drag size, 3 pixels of
                    // movement is needed.
                    bool hasMoved = Math.Abs(_mouseDownLocation.X - e.X) > dragSize.Width / 2 ||
                       Math.Abs(_mouseDownLocation.Y - e.Y) > dragSize.Height / 2;
                    if (!hasMoved)
                    {
                        return;
                    }

                    SetFlag(MoveStartedFlag, true);
                    // Once a drag starts the press is no longer a click, so the pending deselect
                    // and reselect are dropped.
                    SetFlag(DeselectSelFlag, false);
                    SetFlag(ReselectFlag, false);

                    try
                    {
                        CreateMoveTransaction();
                    }
                    catch (InvalidOperationException)
                    {
                        // A transaction that cannot be opened aborts the whole gesture without
                        // validation, before any location is saved or object moved.
                        StopInteraction(false);
                        return;
                    }

                    // Locations are captured only after the transaction is open and before any
                    // ghost moves.
                    SaveLocations();
                }

                if (_ghostObjs == null)
                {
                    // Ghosts are built on the first move after the threshold, with bounds computed
                    // so the first invalidation covers them.
                    UseGhosts(true);
                }

                InternalMouseMove(e.Location);

                // Auto-scroll
                if (CanScroll)
                {
                    // Auto-scroll is started with the current point; scrolling changes
                    // ViewTransform, which TranslateObjects accounts for through
                    // _mouseDownContentLocation.
                    View.StartAutoScroll(e.Location, this);
                }

                // Forces an immediate repaint so the ghosts follow the pointer without waiting for
                // queued paint messages.
                View.Update();

                return;
            }

            // Hovering Graphic objects
            GraphicLayer.HitTestInfo layerHit =
                _view.HitTestLayer(e.Location);

            // lastDispatched tells the view whether the previously hovered object had events
            // forwarded to it, so it can end that hover correctly; hovers on non-content layers
            // always count as dispatched.
            bool lastDispatched = false;
            if (_view.LayerHovered != null &&
                !object.ReferenceEquals(_view.LayerHovered, _view.ContentLayer))
            {
                lastDispatched = true;
            }
            else if (CanDispatchEvents)
            {
                GraphicObject selObj = GetSelectableObjectWithViewEvents(
                    _view.CurrentHovered);
                lastDispatched = selObj != null &&
                    _view.CurrentHovered != null &&
                    ShouldDispatchSelectionEvents(selObj, _view.CurrentHovered);
            }

            if (layerHit.GraphicLayer != null &&
                !object.ReferenceEquals(layerHit.GraphicLayer, _view.ContentLayer))
            {
                // Objects on other layers, such as selection handles, always receive hover and
                // move events and set their own cursor unless the handler already changed it.
                _view.SetCurrentHovered(layerHit.GraphicObject,
                    layerHit.GraphicLayer, lastDispatched, true,
                    AllowsToolTips, e.Location);
                if (layerHit.GraphicObject != null)
                {
                    // dispatch MouseMove event
                    ObjectMouseEventArgs args =
                        DispatchMouseMoveEvent(layerHit.GraphicObject,
                        layerHit.GraphicLayer, e);
                    if (args.CursorChanged == false)
                    {
                        _view.CurrentCursor = layerHit.GraphicObject.Cursor;
                    }
                }
                else
                {
                    _view.RestoreCursor();
                }
                return;
            }

            GraphicObject selectableObject = GetSelectableObjectWithViewEvents(layerHit.GraphicObject);
            if (selectableObject != null)
            {
                // Over a selectable object, events are forwarded only if its container allows
                // dispatch to the exact part hit; otherwise the tool shows its own hover or arrow
                // cursor.
                bool dispatch = CanDispatchEvents && layerHit.GraphicObject != null &&
                    ShouldDispatchSelectionEvents(selectableObject, layerHit.GraphicObject);
                _view.SetCurrentHovered(layerHit.GraphicObject,
                    layerHit.GraphicLayer, lastDispatched, dispatch,
                    AllowsToolTips, e.Location);
                if (dispatch)
                {
                    // dispatch MouseMove event
                    ObjectMouseEventArgs args =
                        DispatchMouseMoveEvent(layerHit.GraphicObject,
                        layerHit.GraphicLayer, e);
                    if (args.CursorChanged == false)
                    {
                        _view.CurrentCursor = layerHit.GraphicObject.Cursor;
                    }
                }
                else
                {
                    Cursor cursor = GetOperationCursor(selectableObject,
                        e.Location);
                    if (cursor == null)
                    {
                        cursor = HoverCursor;
                    }
                    SetViewCursor(cursor);
                }
            }
            else
            {
                // Over empty space the hover is cleared and the view's cursor restored.
                _view.SetCurrentHovered(null, null, lastDispatched, false,
                    AllowsToolTips, e.Location);
                _view.RestoreCursor();
            }

            UpdateStatusBarText();
        }

        #endregion

        #region OnMouseUp

        /// <summary>
        ///  Called by the view, indicates that a mouse button was just
        ///  released.
        /// </summary>
        /// <param name="e">An <see cref="MouseEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            if (_editControl != null)
            {
                return;
            }

            if (!_inOperation)
            {
                // A release outside a gesture can still produce a click and mouse-up for an inner
                // part of a container that allows dispatch, using the click count recorded at
                // mouse down.
                if (CanDispatchEvents)
                {
                    GraphicLayer.HitTestInfo layerHit = _view.HitTestLayer(e.Location);
                    GraphicObject selectableObject = GetSelectableObjectWithViewEvents(layerHit.GraphicObject);
                    if (selectableObject != null &&
                        layerHit.GraphicObject != null &&
                        ShouldDispatchSelectionEvents(selectableObject, layerHit.GraphicObject))
                    {
                        GraphicObject clicked = View.GetClickedObject(
                        layerHit.GraphicObject);
                        if (clicked != null)
                        {
                            ObjectMouseEventArgs args = View.ToObjectMouseEventArgs(
                                layerHit.GraphicLayer, clicked, e,
                                View.LastMouseDownClicks);
                            DiagramView.DispatchObjectEvent(View,
                                new DiagramView.ObjectEventDispatcher(
                                GraphicObject.OnMouseClickDispatcher),
                                clicked, args);
                        }

                        DispatchMouseUpEvent(layerHit.GraphicObject, e);
                    }
                    // The recorded mouse-down object is cleared whenever dispatch is enabled, even
                    // if this release was not forwarded.
                    View.SetLastMouseDownObject(null, null);
                }
                return;
            }

            // Rubber-band selection is completed by the base class, which leads to DoIt.
            if (GetFlag(DragSelRectFlag))
            {
                // Handle drag rectangle
                base.OnMouseUp(e);
                return;
            }

            // Handle drag and drop, copy, or move

            if (!GetFlag(MoveStartedFlag))
            {
                // The action was a simple click

                bool ctrlOrShiftIsPressed = (Control.ModifierKeys & Keys.Control) != 0 ||
                    (Control.ModifierKeys & Keys.Shift) != 0;

                // A press with no drag is a click: the deferred deselect applies only if Shift or
                // Control is still held, and the reselect notification only if neither is held.
                if (GetFlag(DeselectSelFlag) && ctrlOrShiftIsPressed)
                {
                    Selection.RemoveSelectedObject(_hitTestObj);
                }
                else if (GetFlag(ReselectFlag) && !ctrlOrShiftIsPressed)
                {
                    SelectionGraphic sg = SelectionLayer.GetSelectionGraphic(_hitTestObj);
                    if (sg != null)
                    {
                        sg.ObjectReselectedInternal();
                    }
                }

                base.OnMouseUp(e);

                return;
            }

            try
            {
                // The area covered by the ghosts is invalidated before and after applying the
                // result, so both old ghost pixels and changed objects are repainted.
                InvalidateView(GetInvalidateRect());

                if (_copying)
                {
                    // Copies are taken only from objects that allow copying. The clone list holds
                    // one entry per copied object, so a separate index walks it alongside the
                    // ghosts and skips objects that cannot be copied.
                    List<GraphicObject> selection = new List<GraphicObject>(_ghostObjs.Count);
                    for (int i = 0; i < _ghostObjs.Count; i++)
                    {
                        GraphicObject ghost = _ghostObjs[i];
                        GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                        if (DiagramUtil.CanCopyObject(obj))
                        {
                            selection.Add(obj);
                        }
                    }

                    // All copyable objects are cloned in one call, so clones line up with the
                    // filtered list. Example: ghosts for A, B and C where B cannot be copied give
                    // clones for A and C; A takes index 0, B gets none, C takes index 1.
                    IList<GraphicObject> clones = DiagramUtil.CloneGraphicObjects(selection);
                    List<GraphicObject> copiedObjects = new List<GraphicObject>(selection.Count);
                    int cloneIndex = 0;
                    for (int i = 0; i < _ghostObjs.Count; i++)
                    {
                        GraphicObject ghost = _ghostObjs[i];
                        GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                        GraphicObject clone = DiagramUtil.CanCopyObject(obj) ? clones[cloneIndex++] : null;
                        if (clone != null)
                        {
                            // A copy goes into the drop target, or the root content when
                            // reparenting without a target, and otherwise into the source object's
                            // logical parent.
                            GraphicContainer target = null;
                            if (_reparenting)
                            {
                                target = SelectionLayer.DropTarget;
                                if (target == null)
                                {
                                    target = _view.Content;
                                }
                            }
                            else
                            {
                                target = obj.LogicalParent;
                            }

                            if (target.CanDropChild(clone))
                            {
                                // The ghost's location is in the source's parent coordinates, so
                                // it is converted to view coordinates before being passed to the
                                // copy.
                                Transform src = obj.Parent.GetTransformToView(_view);
                                Point2D point = src.TransformPoint(ghost.Location);
                                clone = CopyObject(obj, clone, target, point);
                                if (clone != null)
                                {
                                    copiedObjects.Add(clone);
                                }
                            }
                        }
                    }

                    // The new copies replace the selection; clones refused by the target or
                    // cancelled by the view are not in it.
                    Selection.SetSelectedObjects(copiedObjects);
                }
                else if (_reparenting)
                {
                    for (int i = 0; i < _ghostObjs.Count; i++)
                    {
                        GraphicObject ghost = _ghostObjs[i];
                        GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                        GraphicContainer target = null;
                        // Only reparentable objects go to the drop target; the rest stay in their
                        // logical parent, where they are handled as a move if movable.
                        if (DiagramUtil.IsReparentable(obj, _objectsInTransaction))
                        {
                            target = SelectionLayer.DropTarget;
                            if (target == null)
                            {
                                target = _view.Content;
                            }
                        }
                        if (target == null)
                        {
                            target = obj.LogicalParent;
                        }
                        // The reparent call is made when the target accepts the object and it
                        // either changes container or is movable within the same one.
                        if (target.CanDropChild(obj) &&
                            (!ReferenceEquals(target, obj.LogicalParent) ||
                            DiagramUtil.IsMovable(obj, _objectsInTransaction)))
                        {
                            Transform src = obj.Parent.GetTransformToView(_view);
                            Point2D point = src.TransformPoint(ghost.Location);
                            ReparentObject(obj, target, point);
                        }
                    }
                    // The objects that were dragged stay selected after reparenting.
                    Selection.SetSelectedObjects(_objectsInTransaction.Keys);
                }
                else if (CanMove && !_instantMoving)
                {
                    foreach (GraphicObject ghost in _ghostObjs)
                    {
                        GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];
                        if (DiagramUtil.IsMovable(obj, _objectsInTransaction))
                        {
                            obj.Location = ghost.Location;
                        }
                    }
                }

                InvalidateView(GetInvalidateRect());
            }
            catch (Exception)
            {
                // Any failure while applying the result ends the interaction without validation,
                // which cancels the transaction and, for live moves, restores saved locations.
                StopInteraction(false);
                return;
            }

            StopInteraction(true);
        }

        #endregion

        #region OnKeyDown

        /// <summary>
        /// Called by the view, indicates that a key has been pressed while the
        /// view has focus.
        /// </summary>
        /// <param name="e">An <see cref="KeyEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            // Pressing Control or Shift can change the mode mid-drag without mouse movement, so
            // copy mode and drop target are recomputed at the current pointer position.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey)
            {
                Point p = _view.PointToClient(Control.MousePosition);
                if (_inOperation && GetFlag(MoveStartedFlag))
                {
                    UpdateCopyMode();
                    UpdateDropTarget(p);
                }
                // The cursor is then refreshed: objects on the selection layer get a synthesized
                // mouse move so they can set their own cursor, others get the tool's operation
                // cursor.
                GraphicLayer.HitTestInfo layerHit = _view.HitTestLayer(p);
                if (layerHit.GraphicLayer is SelectionLayer &&
                    layerHit.GraphicObject != null)
                {
                    MouseEventArgs ee = new MouseEventArgs(Control.MouseButtons,
                        0, p.X, p.Y, 0);
                    ObjectMouseEventArgs args =
                        DispatchMouseMoveEvent(layerHit.GraphicObject,
                        layerHit.GraphicLayer, ee);
                    if (args.CursorChanged == false)
                    {
                        _view.CurrentCursor = layerHit.GraphicObject.Cursor;
                    }
                }
                else
                {
                    GraphicObject obj = _view.HitTest(p);
                    Cursor cursor = GetOperationCursor(obj, p);
                    if (cursor != null)
                    {
                        SetViewCursor(cursor);
                    }
                }
                return;
            }

            base.OnKeyDown(e);
        }

        #endregion

        #region OnKeyUp

        /// <summary>
        /// Called by the view, indicates that a key has been released while the
        /// view has focus.
        /// </summary>
        /// <param name="e">An <see cref="KeyEventArgs"/> that contains the
        /// event data.</param>
        protected internal override void OnKeyUp(KeyEventArgs e)
        {
            // Releasing Control or Shift is handled the same way as pressing them, so modes and
            // cursor update in both directions.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey)
            {
                Point p = _view.PointToClient(Control.MousePosition);
                if (_inOperation && GetFlag(MoveStartedFlag))
                {
                    UpdateCopyMode();
                    UpdateDropTarget(p);
                }
                GraphicLayer.HitTestInfo layerHit = _view.HitTestLayer(p);
                if (layerHit.GraphicLayer is SelectionLayer &&
                    layerHit.GraphicObject != null)
                {
                    MouseEventArgs ee = new MouseEventArgs(Control.MouseButtons,
                        0, p.X, p.Y, 0);
                    ObjectMouseEventArgs args =
                        DispatchMouseMoveEvent(layerHit.GraphicObject,
                        layerHit.GraphicLayer, ee);
                    if (args.CursorChanged == false)
                    {
                        _view.CurrentCursor = layerHit.GraphicObject.Cursor;
                    }
                }
                else
                {
                    GraphicObject obj = _view.HitTest(p);
                    Cursor cursor = GetOperationCursor(obj, p);
                    if (cursor != null)
                    {
                        SetViewCursor(cursor);
                    }
                }
                return;
            }

            base.OnKeyUp(e);
        }

        #endregion

        /// <summary>
        /// Draws the selection ghost.
        /// </summary>
        /// <param name="context"></param>
        protected internal override void DrawGhost(DrawingContext context)
        {
            // Outside a drag, or before ghosts exist, the base ghost is drawn, such as the
            // rubber-band rectangle.
            if (!_inOperation ||
                _ghostObjs == null)
            {
                base.DrawGhost(context);
                return;
            }

            foreach (GraphicObject ghost in _ghostObjs)
            {
                GraphicObject obj = (GraphicObject)ghost.Properties[SelectedObjectProperty];

                // Each ghost is painted under its real object's parent container-to-view
                // transform, since ghost locations are in that container's coordinates.
                Transform t = _view.GetContainerToViewTransform(obj.Parent);
                context.PushTransform(t);
                try
                {
                    ghost.Paint(context);
                }
                finally
                {
                    // The pop in a finally block keeps the drawing context's transform stack
                    // balanced if painting a ghost throws.
                    context.PopTransform();
                }
            }
        }

        /// <summary>
        /// Gets the bounds that should be invalidated after invoking this tool.
        /// </summary>
        /// <returns>A <see cref="Rectangle"/> that represents the invalidate bounds.</returns>
        protected override Rectangle GetInvalidateRect()
        {
            Rectangle rectangle = base.GetInvalidateRect();

            // The base area is widened by the ghost bounds inflated by two pixels; an empty base
            // area is replaced rather than unioned with them.
            if (_ghostObjs != null)
            {
                Rectangle2D bounds = _ghostBounds;
                bounds.Inflate(2, 2);
                rectangle = rectangle.IsEmpty ?
                    DrawUtil.CropRectangle(bounds) :
                    Rectangle.Union(rectangle, DrawUtil.CropRectangle(bounds));
            }

            return rectangle;
        }

        internal override void UpdateStatusBarText()
        {
            string text = null;

            if (View != null)
            {
                // Status text is chosen in priority order: no operation, rubber band, then copy
                // and reparent combinations, with moving as the default during a drag.
                if (!InOperation)
                {
                    text = Properties.Resources.SelectInteractor_Status_NoOp;
                }
                else if (GetFlag(DragSelRectFlag))
                {
                    text = Properties.Resources.SelectInteractor_Status_DragRect;
                }
                else if (_copying && _reparenting)
                {
                    text = Properties.Resources.SelectInteractor_Status_CopyingReparenting;
                }
                else if (_copying)
                {
                    text = Properties.Resources.SelectInteractor_Status_Copying;
                }
                else if (_reparenting)
                {
                    text = Properties.Resources.SelectInteractor_Status_Reparenting;
                }
                else
                {
                    text = Properties.Resources.SelectInteractor_Status_Moving;
                }
            }

            SetStatusBarText(text);
        }

        #region Interaction events

        /// <summary>
        /// Occurs when the interaction starts.
        /// </summary>
        protected override void StartInteraction()
        {
            base.StartInteraction();
            // The set of affected objects is fixed here, at the start of the gesture; later
            // selection changes during the drag do not alter it.
            _objectsInTransaction = ComputeObjectsInTransaction();
            UpdateStatusBarText();
        }

        /// <summary>
        /// Occurs when the interaction stops.
        /// </summary>
        /// <param name="validate"></param>
        protected override void StopInteraction(bool validate)
        {
            // A cancelled live move must put the objects back by hand, since they were moved
            // directly; this runs before the transaction is cancelled.
            if (!validate && _instantMoving)
            {
                RestoreSavedLocations();
            }

            // An open text editor is closed with the same validate decision as the interaction.
            StopEditText(validate);

            if (_currentTransaction != null)
            {
                if (validate)
                {
                    CommitMoveTransaction();
                }
                else
                {
                    CancelMoveTransaction();
                }
            }

            // Visibility is reset before ghosts are removed because both walk _ghostObjs, and
            // Reset at the end nulls it without disposing anything.
            ResetObjectsVisibility();
            RemoveGhosts();

            base.StopInteraction(validate);

            Reset();

            UpdateStatusBarText();
        }


        #endregion

        /// <summary>
        /// Determines whether tooltips are allowed when this interactor is
        /// enabled.
        /// </summary>
        protected internal override bool AllowsToolTips
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        protected override void DoIt()
        {
            // Select objects in drag rectangle

            if (GetFlag(DragSelRectFlag) && !DragRectangle.IsEmpty)
            {
                GraphicContainer content = View.Content;
                if (content == null)
                {
                    return;
                }
                Point2D[] points = DefPoints;
                // DefPoints is passed through ViewTransform and the rectangle around the resulting
                // points is turned into a region for the intersection query.
                ViewTransform.TransformPoints(points);
                using (GraphicsPath p = new GraphicsPath())
                {
                    p.AddRectangle(GeometryUtil.GetRectangleFromPoints(points));
                    using (Region region = new Region(p))
                    {
                        // Filter objects by container
                        GraphicContainer cont = _hitTestObj as GraphicContainer;
                        ReadOnlyCollection<GraphicObject> objects;
                        // When the press started inside a container that belongs to the content,
                        // such as an Alt drag, only that container's intersecting objects are
                        // searched.
                        if (cont != null && View.Content.IsAncestorOf(cont))
                        {
                            objects = View.GetIntersectObjects(region, cont);
                        }
                        else
                        {
                            objects = View.GetIntersectObjects(region);
                        }

                        // Filter objects that can be selected
                        List<GraphicObject> newObjects = new List<GraphicObject>(objects.Count);
                        foreach (GraphicObject obj in objects)
                        {
                            // Each intersecting object is mapped to its selectable object through
                            // the view's query, and anything the view rejects is dropped.
                            GraphicObject selectable = GetSelectableObjectWithViewEvents(obj);
                            if (selectable != null)
                            {
                                newObjects.Add(selectable);
                            }
                        }

                        // Update selection
                        if (newObjects.Count > 0)
                        {
                            bool shiftAndCtrlPressed = (Control.ModifierKeys & Keys.Shift) == Keys.Shift ||
                                (Control.ModifierKeys & Keys.Control) == Keys.Control;

                            // With Shift or Control each found object toggles its selected state;
                            // without them the found objects replace the selection. An empty
                            // result leaves the selection unchanged in both cases.
                            if (shiftAndCtrlPressed)
                            {
                                SelectionService ss = Selection;
                                for (int i = 0; i < newObjects.Count; i++)
                                {
                                    GraphicObject obj = newObjects[i];
                                    if (ss.IsSelected(obj))
                                    {
                                        ss.RemoveSelectedObject(obj);
                                    }
                                    else
                                    {
                                        ss.AddSelectedObject(obj);
                                    }
                                }
                            }
                            else
                            {
                                Selection.SetSelectedObjects(newObjects);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the selectable object out of the object associated to the specified location.
        /// In other words, returns the top-most selectable object.
        /// </summary>
        /// <param name="p">The location used for the hit test, specified in client coordinates.</param>
        /// <returns>The selectable object, or null if any object intersects the specified location.</returns>
        public GraphicObject GetSelectableObject(Point p)
        {
            // Returns null when nothing is hit at the client point; this path uses the overridable
            // GetSelectableObject and does not raise the view's query event.
            GraphicObject target = HitTest(p);
            if (target != null)
            {
                return GetSelectableObject(target);
            }
            return null;
        }

        /// <summary>
        /// Gets the selectable object out of the specified object,
        /// and checks whether the user application can provide another selectable object.
        /// </summary>
        /// <param name="target">The last target object returned by a hit test.</param>
        /// <returns>The selectable object, or null is no object can be selected at the current position. </returns>
        internal GraphicObject GetSelectableObjectWithViewEvents(GraphicObject target)
        {
            // The view's query event receives both the raw hit and the default selectable object
            // and can cancel or substitute it.
            QuerySelectedObjectEventArgs args = new QuerySelectedObjectEventArgs(target, GetSelectableObject(target));
            View.OnQuerySelectedObjectGraphic(args);
            if (args.Cancel)
            {
                return null;
            }

            // Whatever the query returns must lie within the view's content; null or anything
            // outside it yields no selection.
            if (args.SelectedObject == null || !View.Content.IsAncestorOf(args.SelectedObject))
            {
                return null;
            }
            return args.SelectedObject;
        }

        /// <summary>
        /// Gets the selectable object out of the specified object.
        /// In other words, returns the top-most selectable object.
        /// </summary>
        /// <param name="target">The last target object returned by a hit test.</param>
        /// <returns>The selectable object, or null is no object can be selected at the current position. </returns>
        public virtual GraphicObject GetSelectableObject(GraphicObject target)
        {
            return DiagramUtil.GetSelectableObject(target, View);
        }

        /// <summary>
        /// Gets the drop target container out of an already hit test
        /// object.
        /// </summary>
        /// <param name="loc">The current location in view coordinates.</param>
        /// <returns>The drop target, or a null reference if the object
        /// could not be dropped.</returns>
        public virtual GraphicContainer GetDropTarget(Point loc)
        {
            // A miss returns the inherited interactive container; a hit lets DiagramUtil choose
            // the target from the hit object and the object being dragged.
            GraphicObject obj = _view.HitTest(loc);
            if (obj == null)
            {
                return GetInteractiveContainer();
            }

            return DiagramUtil.GetDropTarget(obj, View, _hitTestObj);
        }

    }

}
