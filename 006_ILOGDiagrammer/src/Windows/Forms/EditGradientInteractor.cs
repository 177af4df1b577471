/*
 * An interactor that edits the gradient of a selected object's fill, or of the fill inside its
 * stroke, directly on the diagram. When it is attached to a view, it takes over that view's
 * selection-graphic creation. Each selected object then gets a linear, path or generic gradient
 * selection graphic, chosen by the runtime type of its fill. Those graphics expose handles at
 * fixed indices. Dragging a handle changes gradient endpoints, bounds, center, rotation or stops.
 * Ctrl inserts or deletes stops, and double clicks open color or fill/stroke dialogs. Every edit
 * ends by writing a clone of the fill back to the object between component changing and changed
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>
    /// Selection interactor whose selection graphics edit gradients instead of moving objects. The
    /// _type chosen at construction is handed to every selection graphic it creates and fixes
    /// whether the Fill or the Stroke's fill is edited.
    /// </summary>
    internal class EditGradientInteractor : SelectInteractor
    {
        /// <summary>
        /// Parameterless form edits the object's own Fill, not its stroke.
        /// </summary>
        public EditGradientInteractor()
            : this(EditGradientType.Fill)
        {
        }

        public EditGradientInteractor(EditGradientType type)
        {
            // Only assigned here, so an interactor keeps one editing mode for its whole lifetime.
            _type = type;
        }

        /// <summary>
        /// Gets the <see cref="GraphicObject"/> that can be selected and that
        /// corresponds to the specified target.
        /// </summary>
        /// <param name="target">object that was hit.</param>
        /// <returns>returns the selectable object.</returns>
        public override GraphicObject GetSelectableObject(GraphicObject target)
        {
            // A sited object is returned unchanged, so the hit object itself becomes the edit
            // target. Null targets and objects without a Site fall back to the base selection
            // rule.
            if (target == null || target.Site == null)
                return base.GetSelectableObject(target);
            return (target);
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void OnViewChanged(ViewChangedEventArgs args)
        {
            base.OnViewChanged(args);
            // The old view is unhooked before it is reselected, so its selection graphics are
            // rebuilt without this interactor's gradient graphics.
            if (args.OldView != null)
            {
                args.OldView.CreateSelectionGraphic -= NewView_CreateSelectionGraphic;
                ResetSelection(args.OldView);
            }
            if (args.NewView != null)
            {
                // Hooking first and reselecting second makes every already-selected object get its
                // gradient selection graphic at once, not only objects selected later.
                args.NewView.CreateSelectionGraphic += NewView_CreateSelectionGraphic;
                ResetSelection(args.NewView);
            }
        }

        private void ResetSelection(DiagramView view)
        {
            // The selected objects are captured before ClearSelection, so the same set can be
            // restored. The clear and restore throws away the current selection graphics and
            // forces the view to raise CreateSelectionGraphic again.
            GraphicObject[] selection = view.Selection.GetSelectedObjects();
            view.Selection.ClearSelection();
            view.Selection.SetSelectedObjects(selection);
        }

        /// <summary>
        /// Reads the same fill the selection graphic will edit: the object's Fill in Fill mode, or
        /// the Fill of its Stroke in Stroke mode. Missing providers or a null stroke give a null
        /// fill. A null or non-gradient fill selects the generic GradientSelectionGraphic, whose
        /// handle-index properties all return -1, so it offers only the base handles.
        /// </summary>
        protected virtual SelectionGraphic CreateSelectionGraphic(GraphicObject obj)
        {
            IFillProvider fp = obj as IFillProvider;
            IStrokeProvider sp = obj as IStrokeProvider;
            Fill fill;
            if (_type == EditGradientType.Fill)
                fill = fp != null ? fp.Fill : null;
            else
            {
                Stroke stroke = sp != null ? sp.Stroke : null;
                fill = stroke != null ? stroke.Fill : null;
            }
            // The subclass constructors throw InvalidCastException unless their Fill property
            // casts to LinearGradientFill or PathGradientFill. This dispatch must therefore match
            // those casts exactly.
            if (fill is LinearGradientFill)
                return new LinearGradientSelectionGraphic(obj, _type);
            else if (fill is PathGradientFill)
                return new PathGradientSelectionGraphic(obj, _type);
            else
                return new GradientSelectionGraphic(obj, _type);
        }

        private void NewView_CreateSelectionGraphic(
            object sender, CreateSelectionGraphicEventArgs e)
        {
            // Replaces the selection graphic the view would otherwise use for this object.
            e.SelectionGraphic = CreateSelectionGraphic(e.GraphicObject);
        }

        internal override void UpdateStatusBarText()
        {
            string statusBarText = ILOG.Diagrammer.Properties.Resources.EditGradientInteractor_Ready;
            SetStatusBarText(statusBarText);
        }

        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Acts only when the double-clicked button is among the buttons in _button.
            if ((e.Button & _button) > 0)
            {
                GraphicLayer.HitTestInfo hit = View.HitTestLayer(e.Location);
                GraphicObject target = hit.GraphicObject;
                // Only hits on the view's content layer are edited. A hit on any other layer does
                // nothing here.
                if (target != null && hit.GraphicLayer == View.ContentLayer)
                {
                    // GetSelectableObject maps the hit to the object to edit, and EditStyle then
                    // shows the fill or stroke dialog chosen by _type.
                    target = GetSelectableObject(target);
                    if (target != null)
                        GradientSelectionGraphic.EditStyle(target, _type, View);
                }
            }
            // The base handler runs after the dialog, whether or not a dialog was shown.
            base.OnMouseDoubleClick(e);
        }

        #region Feature exclusions

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanMove
        {
            // These overrides turn off object moving, copying, event dispatch, text editing,
            // reparenting and scrolling while gradients are edited.
            get { return false; }
        }

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanCopy
        {
            get { return false; }
        }

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanDispatchEvents
        {
            get { return false; }
        }

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanEditText
        {
            get { return false; }
        }

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanReparent
        {
            get { return false; }
        }

        /// <summary>
        ///<inheritdoc/>
        /// </summary>
        protected override bool CanScroll
        {
            get { return false; }
        }

        #endregion

        /// <summary>
        /// Base gradient selection graphic. It keeps the edited GradientFill in _fill and
        /// subscribes to the fill's Changed event so handles follow edits. It defines a
        /// handle-index protocol through the virtual StartColorHandleIndex, EndColorHandleIndex,
        /// MoveGradientHandleIndex and GetGradientStop members, where -1 or null means the handle
        /// does not exist. Handles 0 to 2 stay with DefaultSelectionGraphic. The shared helpers
        /// cover stop projection, insertion and color interpolation, and drags are bracketed by
        /// fill change notifications.
        /// </summary>
        private class GradientSelectionGraphic : DefaultSelectionGraphic
        {
            public GradientSelectionGraphic(GraphicObject obj, EditGradientType type)
                : base(obj)
            {
                // _type must be set before SelectedObjectFill is read, because the getter branches
                // on it.
                _type = type;
                // A non-gradient or missing fill leaves _fill null. The linear and path subclasses
                // then throw in their constructors.
                _fill = SelectedObjectFill as GradientFill;
                // Subscribing lets in-place edits to colors, stops or points reposition and
                // repaint the handles.
                if (_fill != null)
                    _fill.Changed += _fill_Changed;
            }

            /// <summary>
            /// The fill currently stored on the selected object, read fresh on every access, so it
            /// can differ from the cached _fill after the object changes.
            /// </summary>
            private Fill SelectedObjectFill
            {
                get
                {
                    if (_type == EditGradientType.Fill)
                        return FillProvider == null ? null : FillProvider.Fill;
                    else
                    {
                        Stroke stroke = StrokeProvider == null ? null : StrokeProvider.Stroke;
                        return stroke == null ? null : stroke.Fill;
                    }
                }

                // In Fill mode the value is assigned straight to the provider. In Stroke mode a
                // new Stroke is built from the current stroke, the new fill and the current width,
                // and then assigned. An object without the matching provider interface, or a
                // Stroke-mode object whose stroke is null, makes the setter throw
                // InvalidCastException.
                set
                {
                    if (_type == EditGradientType.Fill)
                    {
                        if (FillProvider == null)
                            throw new InvalidCastException("Not an IFillProvider");
                        FillProvider.Fill = value;
                    }
                    else
                    {
                        if (StrokeProvider == null)
                            throw new InvalidCastException("Not an IStrokeProvider");
                        Stroke stroke = StrokeProvider.Stroke;
                        if (stroke == null)
                            throw new InvalidCastException("Cannot edit null strokes");
                        // The new fill reaches the object only through a replaced Stroke, so the
                        // object's Stroke setter runs.
                        StrokeProvider.Stroke = new Stroke(stroke, value, stroke.Width);
                    }
                }
            }

            private IFillProvider FillProvider
            {
                get
                {
                    return SelectedObject as IFillProvider;
                }
            }

            private IStrokeProvider StrokeProvider
            {
                get
                {
                    return SelectedObject as IStrokeProvider;
                }
            }

            /// <summary>
            /// Cached gradient this graphic edits. The setter moves the Changed subscription from
            /// the old fill to the new one. It then rebuilds the selection graphic if the gradient
            /// kind changed, or only signals a geometry change otherwise.
            /// </summary>
            public GradientFill Fill
            {
                get { return _fill; }
                set
                {
                    if (!ReferenceEquals(_fill, value))
                    {
                        // star is true when either fill is null or the runtime types differ, for
                        // example LinearGradientFill replaced by PathGradientFill. The handle
                        // layout then belongs to the wrong class and this graphic has to be
                        // recreated.
                        bool star = (value == null
                                     || _fill == null
                                     || !value.GetType().Equals(_fill.GetType()));
                        if (_fill != null)
                            _fill.Changed -= _fill_Changed;
                        _fill = value;
                        if (_fill != null)
                            _fill.Changed += _fill_Changed;
                        if (star)
                        {
                            // Have to start all over because of change in selection state.
                            ReSelect();
                        }
                        else
                        {
                            // Same kind of gradient means the same handle layout. The
                            // changing/changed pair is enough to move and repaint the handles.
                            OnGraphicChanging(GraphicChange.GeometryBounds);
                            OnGraphicChanged(GraphicChange.GeometryBounds);
                        }
                    }
                }
            }

            /// <summary>
            /// Any fill change can move handle positions, so it is reported as a GeometryBounds
            /// change on this graphic.
            /// </summary>
            void _fill_Changed(object sender, StyleChangeEventArgs e)
            {
                OnGraphicChanging(GraphicChange.GeometryBounds);
                OnGraphicChanged(GraphicChange.GeometryBounds);
            }

            /// <summary>
            /// Opens a FillDialog or StrokeDialog, chosen by type, preloaded with the object's
            /// current value. On OK it assigns the result between RaiseComponentChanging and
            /// RaiseComponentChanged. Both the interactor's double-click and EditFill call it. When
            /// the type does not match an interface the object implements, nothing is shown.
            /// </summary>
            internal static void EditStyle(GraphicObject obj, EditGradientType type, IWin32Window owner)
            {
                if (type == EditGradientType.Fill && obj is IFillProvider)
                {
                    Fill fill = ((IFillProvider)obj).Fill;
                    FillDialog fd = new FillDialog();
                    // With a null fill the dialog keeps its own initial value.
                    if (fill != null)
                        fd.Fill = fill;
                    if (fd.ShowDialog(owner) == DialogResult.OK)
                    {
                        String propertyName = "Fill";
                        // The change is reported against the Fill property only when
                        // TypeDescriptor finds a property with that name. Otherwise null is
                        // passed, which reports a change to the object as a whole.
                        if (System.ComponentModel.TypeDescriptor.GetProperties(obj)[propertyName] == null)
                            propertyName = null;
                        DiagramUtil.RaiseComponentChanging(obj, propertyName);
                        (obj as IFillProvider).Fill = fd.Fill;
                        DiagramUtil.RaiseComponentChanged(obj, propertyName);
                    }
                }
                else if (type == EditGradientType.Stroke && obj is IStrokeProvider)
                {
                    Stroke stroke = ((IStrokeProvider)obj).Stroke;
                    StrokeDialog sd = new StrokeDialog();
                    // A null stroke leaves the dialog's own initial stroke in place.
                    if (stroke != null)
                        sd.Stroke = stroke;
                    if (sd.ShowDialog(owner) == DialogResult.OK)
                    {
                        String propertyName = "Stroke";
                        // The Stroke property is named only when the object exposes it through
                        // TypeDescriptor. Otherwise null is passed.
                        if (System.ComponentModel.TypeDescriptor.GetProperties(obj)[propertyName] == null)
                            propertyName = null;
                        DiagramUtil.RaiseComponentChanging(obj, propertyName);
                        (obj as IStrokeProvider).Stroke = sd.Stroke;
                        DiagramUtil.RaiseComponentChanged(obj, propertyName);
                    }
                }
            }

            /// <summary>
            /// Reloads _fill from the object through the Fill setter. A change of gradient kind, or
            /// a switch to or from null, therefore triggers ReSelect.
            /// </summary>
            private void CheckFill()
            {
                Fill = SelectedObjectFill as GradientFill;
            }

            /// <summary>
            /// Removing and re-adding the object makes the selection service create a new selection
            /// graphic. That goes through CreateSelectionGraphic, which picks the class for the new
            /// fill type. Primary status is captured before removal and restored afterwards, so an
            /// object that was primary stays primary. With no selection service nothing happens.
            /// </summary>
            private void ReSelect()
            {
                GraphicObject obj = SelectedObject;
                SelectionService ss = Selection;
                if (ss != null)
                {
                    bool primary = ss.PrimarySelection == obj;
                    ss.RemoveSelectedObject(obj);
                    ss.AddSelectedObject(obj);
                    if (primary)
                        ss.PrimarySelection = obj;
                }
            }

            /// <summary>
            /// Writes a clone of the current fill back to the object through SelectedObjectFill.
            /// The object receives a new fill instance, and its Fill or Stroke setter runs. Because
            /// the clone has the same type, a later CheckFill only rebinds _fill and does not
            /// reselect.
            /// </summary>
            private void ApplyFill()
            {
                SelectedObjectFill = SelectedObjectFill.Clone() as GradientFill;
            }

            /// <summary>
            /// Maps fill coordinates to view coordinates. Fills in ObjectBBox space store points in
            /// the unit square, so a mapping from the unit rectangle to the object's definition
            /// bounds is applied before the object-to-view transform. Example: definition bounds
            /// (10, 20, 200, 100) send fill point (0.5, 0.5) to object point (110, 70).
            /// </summary>
            protected virtual Transform GetFillToViewTransform()
            {
                Transform t = GetSelectedObjectToViewTransform();
                if (Fill.CoordinateSpace == CoordinateSpace.ObjectBBox)
                {
                    // Change coordinates of points from [0, 1] to object definition bounds
                    Rectangle2D definitionBounds = GetSelectedObjectDefinitionBounds();
                    Transform unitToObjectTranform =
                        new Transform(new Rectangle2D(0, 0, 1, 1), definitionBounds);
                    t = unitToObjectTranform * t;
                }
                return t;
            }

            /// <summary>
            /// Inverse of GetFillToViewTransform, used to turn dragged view points back into the
            /// fill's own coordinates.
            /// </summary>
            protected Transform GetViewToFillTransform()
            {
                return GetFillToViewTransform().Inverse();
            }

            protected Point2D TransformViewToFillPoint(Point2D point)
            {
                return GetViewToFillTransform().TransformPoint(point);
            }

            protected Point2D TransformFillToViewPoint(Point2D point)
            {
                return GetFillToViewTransform().TransformPoint(point);
            }

            protected void TransformViewToFillPoints(IList<Point2D> points)
            {
                GetViewToFillTransform().TransformPoints(points);
            }

            protected void TransformFillToViewPoints(IList<Point2D> points)
            {
                GetFillToViewTransform().TransformPoints(points);
            }

            // == Color handle management

            protected virtual int MoveGradientHandleIndex
            {
                // -1 means this graphic has no such handle. The linear subclass overrides it with
                // 5 and the path subclass with 11.
                get { return -1; }
            }

            protected virtual int StartColorHandleIndex
            {
                // -1 means no start-color handle. The subclasses return 3 (linear) or 14 (path).
                get { return -1; }
            }

            protected virtual int EndColorHandleIndex
            {
                // -1 means no end-color handle. The subclasses return 4 (linear) or 13 (path).
                get { return -1; }
            }

            /// <summary>
            /// Maps a handle index to its GradientStop, or null. The base graphic has no stop
            /// handles.
            /// </summary>
            protected virtual GradientStop GetGradientStop(int index)
            {
                return null;
            }

            /// <summary>
            /// True for the start-color handle, the end-color handle and stop handles. These are
            /// the handles whose color can be edited by double click and copied by Ctrl-drag.
            /// </summary>
            protected bool IsAColorEditableHandle(int index)
            {
                // Without this guard, -1 (no handle) would equal the base's -1
                // StartColorHandleIndex and count as editable.
                if (index < 0)
                    return false;
                if (index == StartColorHandleIndex || index == EndColorHandleIndex)
                    return true;
                else if (GetGradientStop(index) != null)
                    return true;
                return false;
            }

            /// <summary>
            /// Start and end handles read the fill's StartColor and EndColor. Stop handles read the
            /// stop's own Color.
            /// </summary>
            protected Color GetHandleColor(int index)
            {
                if (index == StartColorHandleIndex)
                    return Fill.StartColor;
                else if (index == EndColorHandleIndex)
                    return Fill.EndColor;
                else
                {
                    GradientStop stop = GetGradientStop(index);
                    if (stop != null)
                        return stop.Color;
                }
                // Fallback for an index that is neither a color handle nor a stop.
                return Color.Transparent; // Should never happen
            }

            protected void SetHandleColor(int index, Color color)
            {
                if (index == StartColorHandleIndex)
                    Fill.StartColor = color;
                else if (index == EndColorHandleIndex)
                    Fill.EndColor = color;
                else
                {
                    GradientStop stop = GetGradientStop(index);
                    if (stop != null)
                        stop.Color = color;
                }
            }

            /// <summary>
            /// Start and end handles sit at fixed offsets 0 and 1. Stop handles report their stop's
            /// Offset, and any other index gives -1. InsertGradientStopCopy uses this value, so a
            /// copy of the start color is created at offset 0.
            /// </summary>
            protected float GetHandleOffset(int index)
            {
                if (index == StartColorHandleIndex)
                    return 0;
                else if (index == EndColorHandleIndex)
                    return 1;
                else
                {
                    GradientStop stop = GetGradientStop(index);
                    if (stop != null)
                        return stop.Offset;
                }
                return -1;
            }

            /// <summary>
            /// Only stops have movable offsets. For the start and end handles, and for any other
            /// index, this does nothing.
            /// </summary>
            protected void SetHandleOffset(int index, float offset)
            {
                GradientStop stop = GetGradientStop(index);
                if (stop != null)
                    stop.Offset = offset;
            }

            // return the gradient stop location
            protected IList<Point2D> GetGradientStopPoints(Point2D p1, Point2D p2)
            {
                // Places the stops along the full p1 to p2 segment, without stretching.
                return GetGradientStopPoints(p1, p2, 1);
            }

            /// <summary>
            /// Points are returned in GradientStops order, so point i belongs to stop i. The
            /// subclasses rely on this when they map handle index first-stop-index + i back to
            /// GradientStops[i]. Example with factor 1: p1 (0, 0), p2 (100, 0), offsets 0.25 and
            /// 0.5 give (25, 0) and (50, 0).
            /// </summary>
            protected IList<Point2D> GetGradientStopPoints(Point2D p1, Point2D p2, float factor)
            {
                // Compute p2 location according to factor, p1 remains the same.
                p2 = GeometryUtil.GetPointOnSegment(p1, p2, factor);
                List<Point2D> points = new List<Point2D>();
                // Reads the cached Fill, so _fill must be non-null when handle points are built.
                foreach (GradientStop stop in Fill.GradientStops)
                    points.Add(GeometryUtil.GetPointOnSegment(p1, p2, stop.Offset));
                return points;
            }

            /// <summary>
            /// Handles 0 to 2 keep the base type. Start and end colors are circles, the move handle
            /// is a small diamond, and every other index is treated as a stop and drawn as a small
            /// circle.
            /// </summary>
            public override SelectionHandleType GetHandleType(int index)
            {
                if (index <= 2)
                    return base.GetHandleType(index);
                else if (index == StartColorHandleIndex ||
                         index == EndColorHandleIndex)
                    return SelectionHandleType.Circle;
                else if (index == MoveGradientHandleIndex)
                    return SelectionHandleType.SmallDiamond;
                else
                    return SelectionHandleType.SmallCircle;
            }

            /// <summary>
            /// Over the move handle, holding Ctrl switches to the Hand cursor. That signals that a
            /// Ctrl-click there adds a stop instead of starting a move.
            /// </summary>
            protected override Cursor GetHandleCursor(int index)
            {
                if (index <= 2)
                    return base.GetHandleCursor(index);
                else if (index == StartColorHandleIndex ||
                         index == EndColorHandleIndex)
                    return Cursors.Hand;
                else if (index == MoveGradientHandleIndex)
                {
                    // Control.ModifierKeys is read live, so the cursor follows the key state while
                    // hovering.
                    if ((Control.ModifierKeys & Keys.Control) == 0)
                        return Cursors.SizeAll;
                    else
                        return Cursors.Hand;
                }
                else
                    return Cursors.Hand;
            }

            /// <summary>
            /// During a drag the move handle keeps SizeAll even with Ctrl down, because the
            /// interaction is then a move.
            /// </summary>
            protected override Cursor GetHandleMovingCursor(int index)
            {
                if (index == MoveGradientHandleIndex)
                    return Cursors.SizeAll;
                return GetHandleCursor(index);
            }

            protected override String GetHandleDescription(int index, HandleDescriptionType type)
            {
                // Every handle above 2 defaults to the gradient-stop texts. The subclasses
                // intercept their non-stop handles before reaching this.
                if (index <= 2)
                    return base.GetHandleDescription(index, type);
                else
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.GradientSelectionGraphic_GradientStopHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.GradientSelectionGraphic_GradientStopHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.GradientSelectionGraphic_GradientStopHandleStatusBarText;
                    }
                }
            }

            protected override void OnSelectedObjectChanged(GraphicChangeEventArgs args)
            {
                // When the selected object changes, the fill is re-read so the handles track the
                // object's current fill, and a change of gradient kind rebuilds the graphic.
                base.OnSelectedObjectChanged(args);
                CheckFill();
            }

            protected override void OnInteractionStarted()
            {
                // Base handles 0 to 2 send no fill notification. Handles above 2 edit the fill, so
                // the pre-change state is reported before the drag alters it.
                base.OnInteractionStarted();
                // Be warned if we change a color handle
                // Start/EndColor or a gradient stop
                if (InteractiveHandle > 2)
                    RaiseFillChanging();
            }

            protected override void OnInteractionValidated()
            {
                // Only fill-editing handles (above 2) get the matching changed notification.
                if (InteractiveHandle > 2)
                {
                    // Dragging of gradient stops
                    if (HasStartedMoving && ((Control.ModifierKeys & Keys.Alt) == 0))
                    {
                        GradientStop stop = GetGradientStop(InteractiveHandle);
                        if (stop != null)
                        {
                            // If dragged the first stop, this is a modification
                            // of the start color of the fill, update it.
                            if (stop.Offset == 0.0f)
                            {
                                Fill.StartColor = stop.Color;
                                Fill.GradientStops.Remove(stop);
                            }
                            // Same for gradient stop with offset of 1.0f
                            else if (stop.Offset == 1.0f)
                            {
                                Fill.EndColor = stop.Color;
                                Fill.GradientStops.Remove(stop);
                            }
                        }
                    }
                    // Runs even when no drag happened, so changing and changed always come in
                    // pairs for these handles.
                    RaiseFillChanged();
                }
                base.OnInteractionValidated();
            }

            protected override void OnMouseDown(ObjectMouseEventArgs e)
            {
                base.OnMouseDown(e);
                // Only left presses are tracked for double-click editing.
                if (e.Button != MouseButtons.Left)
                    return;
                // Double click start drag editing action...
                _doubleClick = (e.Clicks == 2);
            }

            /// <summary>
            /// Shows a color dialog preloaded with the handle's color. On OK the new color is
            /// applied between the changing and changed notifications, and RaiseFillChanged then
            /// writes a clone of the fill back to the object.
            /// </summary>
            protected virtual void EditHandleColor(int index, IWin32Window owner)
            {
                using (CustomColorDialog dlg = new CustomColorDialog())
                {
                    dlg.ShowInTaskbar = false;
                    dlg.Color = GetHandleColor(index);
                    if (dlg.ShowDialog(owner) == DialogResult.OK)
                    {
                        RaiseFillChanging();
                        SetHandleColor(index, dlg.Color);
                        RaiseFillChanged();
                    }
                }
            }

            /// <summary>
            /// Opens the full fill or stroke dialog for the selected object, chosen by _type.
            /// </summary>
            protected virtual void EditFill(IWin32Window owner)
            {
                EditStyle(SelectedObject, _type, owner);
            }

            protected override void OnMouseUp(ObjectMouseEventArgs e)
            {
                // HasStartedInteraction and InteractiveHandle are read before base.OnMouseUp, so
                // the values describe the press being released.
                bool interaction = HasStartedInteraction;
                int handle = InteractiveHandle;
                base.OnMouseUp(e);
                if (_doubleClick)
                {
                    // A double click that became a drag opens no dialog.
                    if (!interaction)
                    {
                        // Double-clicking a color handle edits just that color. Double-clicking
                        // anywhere else on the graphic opens the whole fill or stroke dialog.
                        if (handle != -1 && IsAColorEditableHandle(handle))
                            EditHandleColor(handle, e.View);
                        else
                            EditFill(e.View);
                    }
                    // Reset after every double-click release, so the next single click cannot
                    // reuse it.
                    _doubleClick = false;
                }
            }

            protected override void OnMouseClick(ObjectMouseEventArgs e)
            {
                base.OnMouseClick(e);
                // Only a left Ctrl-click that did not turn into a drag can delete a stop.
                if (e.Button != MouseButtons.Left
                    || HasStartedInteraction
                    || (Control.ModifierKeys & Keys.Control) == 0x00)
                {
                    return;
                }
                // GetGradientStop returns null for non-stop handles, so Ctrl-clicking a start, end
                // or move handle removes nothing here.
                GradientStop stop = GetGradientStop(InteractiveHandle);
                if (stop != null)
                {
                    // Wrapping the removal in Start/ValidateInteraction runs OnInteractionStarted
                    // and OnInteractionValidated, which send the fill changing and changed
                    // notifications. No drag occurred, so no fold into start or end color happens.
                    StartInteraction();
                    Fill.GradientStops.Remove(stop);
                    ValidateInteraction();
                }
            }

            protected virtual void RaiseFillChanging()
            {
                // Notify that the fill will change.
                // This allows undo support in the editor example.
                String propertyName = _type == EditGradientType.Fill ? "Fill" : "Stroke";
                // Names Fill or Stroke only if the edited object exposes that property through
                // TypeDescriptor. Otherwise null reports a change to the whole component.
                if (System.ComponentModel.TypeDescriptor.GetProperties(EditedObject)[propertyName] == null)
                    propertyName = null;
                RaiseComponentChanging(propertyName);
            }

            protected virtual void RaiseFillChanged()
            {
                // The clone is stored on the object before the changed notification, so listeners
                // see the final fill.
                ApplyFill();
                // Notify that the fill has changed
                String propertyName = _type == EditGradientType.Fill ? "Fill" : "Stroke";
                if (System.ComponentModel.TypeDescriptor.GetProperties(EditedObject)[propertyName] == null)
                    propertyName = null;
                RaiseComponentChanged(propertyName);
            }

            // == Feature exclusions

            protected override bool CanCopySelectedObject
            {
                get
                {
                    // This graphic only edits the gradient: the object cannot be copied, moved,
                    // rotated or reparented through it.
                    return false;
                }
            }

            protected override bool CanMoveSelectedObject
            {
                get { return false; }
            }

            protected override bool ShowBorder
            {
                // The object's border is always drawn, so its outline stays visible next to the
                // gradient handles.
                get { return true; }
            }

            protected override bool CanRotateSelectedObject
            {
                get { return false; }
            }

            protected override bool CanReparentSelectedObject
            {
                get { return false; }
            }

            /// <summary>
            /// Linear interpolation of each ARGB channel between fromColor at offset 'from' and
            /// toColor at offset 'to', with results truncated toward zero. Example: from 0.2, to
            /// 0.6, pos 0.3, red channel 0 to 255: delta 0.4, pos becomes 0.1, and red = 0 + 255 /
            /// 0.4 * 0.1 = 63.75, truncated to 63.
            /// </summary>
            protected Color GetGradientColor(
                Color fromColor, Color toColor,
                float from, float to,
                float pos)
            {
                float delta = to - from;
                pos -= from;
                // Exact endpoints return the original colors, which avoids rounding drift at the
                // stops themselves.
                if (pos == 0)
                    return fromColor;
                else if (pos == delta)
                    return toColor;
                int a = (int)(fromColor.A + (toColor.A - fromColor.A) / delta * pos);
                int r = (int)(fromColor.R + (toColor.R - fromColor.R) / delta * pos);
                int g = (int)(fromColor.G + (toColor.G - fromColor.G) / delta * pos);
                int b = (int)(fromColor.B + (toColor.B - fromColor.B) / delta * pos);
                return Color.FromArgb(a, r, g, b);
            }

            /// <summary>
            /// Inserts a stop with the same color and offset as the given handle. A start-color
            /// copy goes at list position 0, an end-color copy is appended, and a stop copy goes
            /// just before the original. Returns the list position, or -1 when the handle has no
            /// stop. Callers add the first stop-handle index to the result, so the drag continues
            /// on the copy while the original stays where it was.
            /// </summary>
            protected int InsertGradientStopCopy(int index)
            {
                int insertAt;
                Color toInsert = GetHandleColor(index);
                float offset = GetHandleOffset(index);
                if (index == StartColorHandleIndex)
                    insertAt = 0;
                else if (index == EndColorHandleIndex)
                    insertAt = Fill.GradientStops.Count;
                else
                    insertAt = Fill.GradientStops.IndexOf(GetGradientStop(index));
                if (insertAt != -1)
                {
                    GradientStop newStop = new GradientStop(toInsert, offset);
                    Fill.GradientStops.Insert(insertAt, newStop);
                }
                return insertAt;
            }

            protected int MoveGradientStop(GradientStop stop, Point2D p1, Point2D p2, Point2D p)
            {
                // Projects along the full p1 to p2 segment.
                return MoveGradientStop(stop, p1, p2, p, 1);
            }

            /// <summary>
            /// Sets the stop's offset to the projection of p onto the p1 to p2 line, clamped to [0,
            /// 1] and divided by factor. It then re-sorts the stops and returns the stop's new list
            /// position, so callers can keep InteractiveHandle on the moved stop as it passes
            /// others. Returns -1, leaving the offset unchanged, when the line has no intersection.
            /// </summary>
            protected int MoveGradientStop(GradientStop stop, Point2D p1, Point2D p2, Point2D p, float factor)
            {
                // Compute destination to compute offset
                Point2D d = new Point2D(p.X + (p2.Y - p1.Y), p.Y - (p2.X - p1.X));
                // (p2.Y - p1.Y, -(p2.X - p1.X)) is perpendicular to p1 to p2, so the line through
                // p and d meets the gradient line at the foot of the perpendicular from p.
                // Example: p1 (0, 0), p2 (100, 0), p (30, 40) gives d (30, -60), and the
                // intersection is (30, 0).
                d = GeometryUtil.GetLineIntersection(p1, p2, p, d);
                if (d.IsInvalid) // may be the case with degenerate fills
                    return -1;

                double length = GeometryUtil.GetSquareDistance(p1, p2);
                // Projection length over the squared segment length. In the example: (100 * 30) /
                // 10000 = 0.3.
                float a = (float)(GeometryUtil.GetScalar(p1, p2, p1, d) / length);
                float v = Math.Max(0, Math.Min(1, a));
                stop.Offset = v / factor;

                // Stops are kept ordered by offset, which is what ties handle index order to
                // position along the line.
                Fill.GradientStops.Sort(delegate(GradientStop a1, GradientStop b)
                {
                    return a1.Offset.CompareTo(b.Offset);
                });
                return Fill.GradientStops.IndexOf(stop);
            }

            /// <summary>
            /// Adds a stop where p projects onto the p1 to p2 line, with offset equal to the
            /// distance from p1 over the segment length. The new stop's color is interpolated
            /// between its neighbours, so the rendered gradient looks unchanged. Example: no stops,
            /// StartColor red, EndColor blue, click at a quarter of the way: red = 255 - 255 * 0.25
            /// = 191.25, truncated to 191, and blue = 63.
            /// </summary>
            protected void AddNewGradientStop(Point2D p1, Point2D p2, Point2D p)
            {
                Point2D center = GeometryUtil.GetCenter(p1, p2);
                Point2D d = new Point2D(p.X + (p2.Y - p1.Y), p.Y - (p2.X - p1.X));
                d = GeometryUtil.GetLineIntersection(p1, p2, p, d);
                float distanceStart = GeometryUtil.GetDistance(p1, d);
                float distanceTotal = GeometryUtil.GetDistance(p1, p2);
                float offset = distanceStart / distanceTotal;

                // Create a stop with same color as the start color
                GradientStop stop = new GradientStop(Fill.StartColor, offset);
                // The stop is added with a temporary color, because its neighbours are only known
                // after sorting.
                Fill.GradientStops.Add(stop);
                Fill.GradientStops.Sort(delegate(GradientStop a, GradientStop b)
                {
                    return a.Offset.CompareTo(b.Offset);
                });

                // Update its color
                Collection<GradientStop> stops = Fill.GradientStops;
                int index = stops.IndexOf(stop);
                if (index == -1)
                    throw new ArgumentOutOfRangeException();

                // The first stop interpolates from StartColor at 0, and the last stop toward
                // EndColor at 1.
                Color fromColor = index != 0 ? stops[index - 1].Color : Fill.StartColor;
                Color toColor = index != stops.Count - 1 ? stops[index + 1].Color : Fill.EndColor;
                float from = index != 0 ? stops[index - 1].Offset : 0;
                float to = index != stops.Count - 1 ? stops[index + 1].Offset : 1;

                stops[index].Color = GetGradientColor(fromColor, toColor, from, to, offset);
            }

            private GradientFill _fill;
            private EditGradientType _type;
            private bool _doubleClick;
        }

        /// <summary>
        /// Linear gradient editor. P1 and P2 are handles 3 and 4 and their midpoint is the move
        /// handle 5. The rotation handles 6 and 7 sit just beyond each end and are hit-testable but
        /// never drawn. Stop handles start at 8. The gradient line itself can also be grabbed to
        /// move the gradient or Ctrl-clicked to add a stop.
        /// </summary>
        private class LinearGradientSelectionGraphic : GradientSelectionGraphic
        {
            public LinearGradientSelectionGraphic(GraphicObject obj, EditGradientType type)
                : base(obj, type)
            {
                // The base constructor has already cached the fill, so a fill that is not linear
                // is rejected here.
                if (LinearGradientFill == null)
                    throw new InvalidCastException("Fill must be a LinearGradientFill instance.");
            }

            private LinearGradientFill LinearGradientFill
            {
                get { return Fill as LinearGradientFill; }
            }

            protected override int StartColorHandleIndex
            {
                get { return 3; }
            }

            protected override int EndColorHandleIndex
            {
                get { return 4; }
            }

            protected override int MoveGradientHandleIndex
            {
                get { return 5; }
            }

            // 0 - 2: base class
            // 3 - 4: start/end colors
            // 5: move gradient
            // 6 - 7: rotate gradient
            // 8 - xx: gradient stops

            protected override GradientStop GetGradientStop(int index)
            {
                // Handle 8 + i is GradientStops[i], in the order GetGradientStopPoints emits them.
                if (index >= 8)
                    return Fill.GradientStops[index - 8];
                return null;
            }

            /// <summary>
            /// Appends the gradient handles after the base handles, so indices from 3 onward line
            /// up only with the three base handles 0 to 2. Points are built in fill space and
            /// converted to view space before the rotation handles are placed, so the handle
            /// spacing is in view units.
            /// </summary>
            public override List<Point2D> GetHandlePoints()
            {
                List<Point2D> handles = base.GetHandlePoints();
                LinearGradientFill lgf = LinearGradientFill;
                if (lgf != null)
                {
                    List<Point2D> points = new List<Point2D>();
                    points.Add(lgf.P1);
                    points.Add(lgf.P2);
                    points.Add(new Point2D((lgf.P1.X + lgf.P2.X) / 2, (lgf.P1.Y + lgf.P2.Y) / 2));
                    TransformFillToViewPoints(points);
                    float dist = GeometryUtil.GetDistance(points[0], points[1]);
                    // With a zero-length line there is no direction for the rotation handles, so
                    // they collapse onto P1. IsHandleVisible then hides them.
                    if (dist == 0)
                    {
                        points.Add(points[0]);
                        points.Add(points[0]);
                    }
                    else
                    {
                        float size = HandleSize;
                        // The rotation handles sit HandleSize beyond each end. Example: line
                        // length 100 and HandleSize 8 give factor 1.08. Measured from P2 toward
                        // P1, 1.08 of the length lands 8 units past P1.
                        float factor = 1 + (float)(size / dist);
                        points.Add(GeometryUtil.GetPointOnSegment(points[1], points[0], factor));
                        points.Add(GeometryUtil.GetPointOnSegment(points[0], points[1], factor));
                    }
                    // Stop handles are placed along the view-space P1 to P2 line.
                    points.AddRange(GetGradientStopPoints(points[0], points[1]));
                    handles.AddRange(points);
                }
                return (handles);
            }

            public override SelectionHandleType GetHandleType(int index)
            {
                // Rotation handles are square so they can be told apart from the circular color
                // handles.
                if (index == 6 || index == 7)
                    return SelectionHandleType.Square;
                return (base.GetHandleType(index));
            }

            protected override Cursor GetHandleCursor(int index)
            {
                // The rotation cursor follows the line's direction in view space: handle 7 uses P1
                // to P2, and handle 6, at the opposite end, the reverse.
                if (index == 6 || index == 7)
                {
                    LinearGradientFill lgf = LinearGradientFill;
                    if (lgf == null)
                        return Cursors.SizeAll;
                    Point2D[] points = new Point2D[] { lgf.P1, lgf.P2 };
                    TransformFillToViewPoints(points);
                    float angle = (index == 7)
                                  ? GeometryUtil.GetAngleFromVector(points[0], points[1])
                                  : GeometryUtil.GetAngleFromVector(points[1], points[0]);
                    return GetRotationCursor(angle);
                }
                return base.GetHandleCursor(index);
            }

            protected override String GetHandleDescription(int index, HandleDescriptionType type)
            {
                // Handles 3 and 4 share the point texts, 6 and 7 the rotation texts, and stop
                // handles fall through to the base gradient-stop texts.
                if (index == MoveGradientHandleIndex)
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_MoveHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_MoveHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_MoveHandleStatusBarText;
                    }
                }
                else if (index == 3 || index == 4)
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_PointHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_PointHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_PointHandleStatusBarText;
                    }
                }
                else if (index == 6 || index == 7)
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_RotateHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_RotateHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.LinearGradientSelectionGraphic_RotateHandleStatusBarText;
                    }
                }
                return (base.GetHandleDescription(index, type));
            }

            protected override bool IsHandleVisible(int index)
            {
                // The move and rotation handles are hidden when both endpoints map to the same
                // view point, because the line then has no position or direction to drag.
                if (index <= 2)
                    return base.IsHandleVisible(index);

                else if (index == 3 || index == 4)
                    return true;

                else if (index == 5 || index == 6 || index == 7) // move gradient
                {
                    LinearGradientFill lgf = LinearGradientFill;
                    Point2D[] points = new Point2D[] { lgf.P1, lgf.P2 };
                    TransformFillToViewPoints(points);
                    return points[0] != points[1];
                }
                return true;
            }

            protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
            {
                // A hit anywhere on the gradient line counts as hitting this graphic, so presses
                // and clicks there reach it.
                if (HitTestLine(point))
                    return this;
                return base.HitTestCore(point, context);
            }

            internal bool HitTestLine(Point2D point)
            {
                LinearGradientFill lgf = LinearGradientFill;
                if (lgf == null)
                    return false;
                Point2D[] points = new Point2D[] { lgf.P1, lgf.P2 };
                TransformFillToViewPoints(points);
                // Hit tolerance is a quarter of HandleSize, but at least 2 view units. For
                // example, HandleSize 16 gives 4.
                return GeometryUtil.PointInLines(point, points, Math.Max(HandleSize / 4, 2), false);
            }

            protected override void OnMouseDown(ObjectMouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button != MouseButtons.Left)
                    return;
                // Reset on every left press, so an offset from an earlier line grab does not shift
                // a plain handle drag.
                _delta = Point2D.Empty;
                // A press on the line while no interaction is running becomes a drag of the move
                // handle. _delta records how far the press was from the midpoint, so the line does
                // not jump under the cursor. Example: midpoint (50, 50) and press at (60, 52) give
                // _delta (10, 2).
                if (!InInteraction && HitTestLine(e.Location))
                {
                    List<Point2D> points = GetHandlePoints();
                    const int index = 5;
                    // Needed by GetHandleCursor because of global InteractiveHandle usage.
                    Point2D p = points[index];
                    InteractiveHandle = index;
                    _delta = new Point2D(e.Location.X - p.X, e.Location.Y - p.Y);
                }
            }

            protected override void OnMouseMove(ObjectMouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (e.Consumed)
                    return;
                // Hovering over the line shows the move handle's cursor and status text, as if the
                // hidden midpoint handle were under the mouse.
                if (!InInteraction && HitTestLine(e.Location))
                {
                    Cursor cursor = null;
                    int index = MoveGradientHandleIndex;
                    cursor = GetHandleCursor(index);
                    SetStatusBarText(GetHandleDescription(index, HandleDescriptionType.StatusBar));
                    e.Consumed = true;
                    if (cursor != null)
                        e.SetViewCursor(cursor);
                    else
                        e.RestoreViewCursor();
                }
            }

            protected override void OnMouseClick(ObjectMouseEventArgs e)
            {
                // Evaluated before the base call, which may run its own interaction. A left
                // Ctrl-click on the line that did not become a drag adds a stop.
                bool addNewGradientStop = e.Button == MouseButtons.Left
                                   && !HasStartedInteraction
                                   && (Control.ModifierKeys & Keys.Control) != 0x00
                                   && InteractiveHandle == MoveGradientHandleIndex;
                base.OnMouseClick(e);
                if (addNewGradientStop)
                {
                    LinearGradientFill lgf = LinearGradientFill;
                    // Endpoints are taken in view space, because the click location is in view
                    // space.
                    Point2D p1 = TransformFillToViewPoint(lgf.P1);
                    Point2D p2 = TransformFillToViewPoint(lgf.P2);
                    StartInteraction();
                    AddNewGradientStop(p1, p2, e.Location);
                    ValidateInteraction();
                }
            }

            protected override void DrawHandle(DrawingContext context, int index, Point2D point, float angle, Pen pen, Brush brush)
            {
                // Rotation handles remain hit-testable through their positions but are not
                // painted.
                if (index == 6 || index == 7)
                    return; // Don't paint on canvas...
                base.DrawHandle(context, index, point, angle, pen, brush);
            }

            protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
            {
                // Base handles 0 to 2 keep their usual behaviour.
                if (index <= 2) // e.g. faked rect handles
                {
                    base.MoveHandle(index, startPoint, lastPoint, point);
                    return;
                }
                bool control = (Control.ModifierKeys & Keys.Control) != 0x00;
                bool shift = (Control.ModifierKeys & Keys.Shift) != 0x00;


                if (!HasStartedMoving)
                {
                    // Ctrl at the very start of a drag on a color handle duplicates it, and the
                    // duplicate is dragged instead. Example: Ctrl-drag from handle 3 inserts a
                    // StartColor stop at offset 0 as list item 0, and the drag continues on handle
                    // 8.
                    if (control && IsAColorEditableHandle(index))
                    {
                        // User wants to insert a copy
                        int newIndex = InsertGradientStopCopy(index);
                        if (newIndex != -1)
                        {
                            index = 8 + newIndex;
                            InteractiveHandle = index;
                        }
                    }
                }

                // Compute points in view space to perform points movements.
                LinearGradientFill lgf = LinearGradientFill;
                Point2D p1 = TransformFillToViewPoint(lgf.P1);
                Point2D p2 = TransformFillToViewPoint(lgf.P2);
                Point2D center = GeometryUtil.GetCenter(p1, p2);
                Point2D d = point;

                // Stop handles are projected onto the current P1 to P2 line in view space.
                // InteractiveHandle follows the stop's new sorted position.
                GradientStop gradientStop = GetGradientStop(index);
                if (gradientStop != null)
                {
                    int i = MoveGradientStop(gradientStop, p1, p2, d);
                    if (i != -1)
                        InteractiveHandle = 8 + i;
                    return;
                }

                // Gradient start or end point
                if (index == 3)
                {
                    // With Shift, the opposite endpoint is mirrored through the pre-move midpoint,
                    // so the line stays centred. Example: center (50, 50) and cursor (20, 40) put
                    // P2 at (80, 60).
                    if (shift)
                        p2 = GeometryUtil.GetPointOnSegment(d, center, 2.0f);
                    p1 = d;
                }
                else if (index == 4)
                {
                    if (shift)
                        p1 = GeometryUtil.GetPointOnSegment(d, center, 2.0f);
                    p2 = d;
                }
                // Move both start and end points
                else if (index == 5)
                {
                    // Keeps the half-vector from the midpoint to P2, and puts the new midpoint at
                    // the cursor minus the grab offset recorded in OnMouseDown.
                    Point2D offset = new Point2D((p2.X - p1.X) / 2, (p2.Y - p1.Y) / 2);
                    p1 = new Point2D(d.X - offset.X - _delta.X, d.Y - offset.Y - _delta.Y);
                    p2 = new Point2D(d.X + offset.X - _delta.X, d.Y + offset.Y - _delta.Y);
                }
                // Rotate gradient
                else if (index == 6)
                {
                    // Compute to coordinate according to center and distance.
                    float distance = GeometryUtil.GetDistance(p1, center);

                    // Create a point to rotate that has the same distance from
                    // the center, but is on the horizontal axis.
                    p1 = center;
                    // A reference point on the horizontal through the center, at P1's distance,
                    // gives an absolute angle. After the rotation, P1 keeps its distance from the
                    // center while turning toward the cursor.
                    p1.X += distance;

                    float angle = GeometryUtil.GetAngleBetweenVectors(center, p1, center, d);
                    // With grid snapping on, the angle is snapped instead of the handle position,
                    // which SnapHandlePoint leaves unsnapped for handles 6 and 7.
                    if (SnapToGrid)
                        angle = SnapHandleAngle(index, angle);

                    // Perform rotation
                    Transform rotation = new Transform(angle, center);
                    // P2 is then the mirror of P1 through the center, so the line keeps its length
                    // and midpoint.
                    p1 = rotation.TransformPoint(p1);

                    // Compute end point p2 according to that rotation
                    p2 = GeometryUtil.GetPointOnSegment(p1, center, 2.0f);
                }
                else if (index == 7)
                {
                    // Same construction as handle 6, but P2 turns toward the cursor and P1 is
                    // mirrored.
                    float distance = GeometryUtil.GetDistance(p2, center);

                    p2 = center;
                    p2.X += distance;

                    float angle = GeometryUtil.GetAngleBetweenVectors(center, p2, center, d);
                    if (SnapToGrid)
                        angle = SnapHandleAngle(index, angle);

                    Transform rotation = new Transform(angle, center);
                    p2 = rotation.TransformPoint(p2);

                    p1 = GeometryUtil.GetPointOnSegment(p2, center, 2.0f);
                }

                // View points are converted back into fill space. For ObjectBBox fills this gives
                // unit-square coordinates again.
                LinearGradientFill.P1 = TransformViewToFillPoint(p1);
                LinearGradientFill.P2 = TransformViewToFillPoint(p2);
            }

            protected override Point2D SnapHandlePoint(int index, Point2D point)
            {
                // Rotation handles are not moved onto the grid, so their angle can be snapped in
                // MoveHandle.
                if (index == 6 || index == 7)
                    return point;
                return base.SnapHandlePoint(index, point);
            }

            protected override void PaintCore(DrawingContext context)
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    // A pen width of 0 draws a one-pixel line in GDI+ at any zoom.
                    pen.DashStyle = DashStyle; // DashStyle Custom could allow painting of
                    // multiple gradient stop lines...
                    pen.Width = 0;
                    // Drawn the gradient line
                    List<Point2D> points = GetHandlePoints();
                    // points[3] and points[4] are the view-space P1 and P2 handles, recomputed on
                    // every paint. The handles are then drawn by the base class on top of the
                    // line.
                    int j = 2;
                    context.Graphics.DrawLine(pen, points[j + 1], points[j + 2]);
                }
                base.PaintCore(context);
            }

            private Point2D _delta;
        }

        /// <summary>
        /// Path gradient editor. Handles 3 to 10 resize the fill Bounds at corners and edge
        /// midpoints. Handles 11 and 12 both sit at Bounds.Center and move the whole gradient; 12
        /// is hidden and only reached by grabbing the border. Handle 13 is the center point (end
        /// color). Handle 14 is where the line from the center point through Bounds.Center meets
        /// the gradient path (start color). Handles 15 to 18 rotate, and stops start at 19.
        /// </summary>
        private class PathGradientSelectionGraphic : GradientSelectionGraphic
        {
            public PathGradientSelectionGraphic(GraphicObject obj, EditGradientType type)
                : base(obj, type)
            {
                // The base constructor has already cached the fill, so a fill that is not a path
                // gradient is rejected here.
                if (PathGradientFill == null)
                    throw new InvalidCastException("Fill must be a PathGradientFill instance.");
            }

            private PathGradientFill PathGradientFill
            {
                get { return Fill as PathGradientFill; }
            }

            // 0 - 2: base class
            // 3 - 10: resize handles
            // 11 - 14: start/end colors
            // 15 - 18: rotation handles
            // 19 - ..: gradient stops

            private static ContentAlignment GetAlignmentFromIndex(int index)
            {
                // Maps resize handles 3 to 10 to the four corners clockwise from top-left, then
                // the four edge midpoints clockwise from top. Any other index throws
                // NotSupportedException.
                switch (index)
                {
                    case 3:
                        return ContentAlignment.TopLeft;
                    case 4:
                        return ContentAlignment.TopRight;
                    case 5:
                        return ContentAlignment.BottomRight;
                    case 6:
                        return ContentAlignment.BottomLeft;
                    case 7:
                        return ContentAlignment.TopCenter;
                    case 8:
                        return ContentAlignment.MiddleRight;
                    case 9:
                        return ContentAlignment.BottomCenter;
                    case 10:
                        return ContentAlignment.MiddleLeft;
                }
                throw new NotSupportedException();
            }

            /// <summary>
            /// Gives the resize cursor alignment for a handle after the fill-to-view transform.
            /// When the signs of M11 and M22 differ, exactly one axis is mirrored, and the corners
            /// swap to the other diagonal: 3 and 5 become 4, while 4 and 6 become 3.
            /// </summary>
            private ContentAlignment GetRotatedAlignmentFromIndex(int index)
            {
                // Required in many nested transformation situations
                // because of odd number flipping *-1
                // E.g. MX = 1.76480186, MY = -1.76480114
                // In that case we turn around top-left/top-right.
                Transform t = GetFillToViewTransform();
                bool flipX = t.M11 > 0;
                bool flipY = t.M22 > 0;
                if (flipX != flipY)
                {
                    if(index == 3 || index == 5)
                        index = 4;
                    else if(index == 4 || index == 6)
                        index = 3;
                }

                ContentAlignment alignment = GetAlignmentFromIndex(index);
                float m = GeometryUtil.GetAngleFromTransform(t);
                // Rotations under 22 degrees keep the unrotated alignment.
                if (Math.Abs(m) < 22.0f)
                {
                    return alignment;
                }

                // Otherwise the alignment's own angle is added to the transform's rotation and
                // converted back into the nearest alignment.
                float v = GeometryUtil.GetAngleFromAlignment(alignment);
                m += v;

                return GeometryUtil.GetAlignmentFromAngle(m);
            }

            /// <summary>
            /// Builds the gradient path through PathGradientFill.GetFillPath, passing the object's
            /// own graphics path taken with the identity transform when it implements
            /// IQueryGraphicsPath, or null otherwise. The caller owns the returned path and
            /// disposes it.
            /// </summary>
            private GraphicsPath GetGradientPath(Transform t)
            {
                IQueryGraphicsPath iqgp = SelectedObject as IQueryGraphicsPath;
                // The identity transform keeps the object's path in object space. The transform t
                // passed to GetFillPath places the result.
                GraphicsPath path = iqgp != null ? iqgp.GetGraphicsPath(Diagrammer.Transform.Identity) : null;
                return PathGradientFill.GetFillPath(path, t);
            }

            /// <summary>
            /// Finds the point where the gradient path is left when going from center directly away
            /// from referencePoint. The point is found by pushing the ray out past the path bounds,
            /// clipping it, and intersecting a widened version of it with the path region. Returns
            /// center when no such point can be found.
            /// </summary>
            private Point2D GetPointOnGradientPath(Point2D referencePoint, Point2D center, GraphicsPath path)
            {
                // Coinciding points give no direction. Shifting by (-100, -100) makes the search
                // run toward the lower right of center.
                if (referencePoint == center)
                {
                    // Same points? Move one away from the center to avoid
                    // degenerate cases
                    referencePoint.X -= 100;
                    referencePoint.Y -= 100;
                }
                Point2D refPoint = referencePoint;
                float dx = referencePoint.X - center.X;
                float dy = referencePoint.Y - center.Y;
                // Mirror of the reference point through center: the search starts on the opposite
                // side of center.
                referencePoint = GeometryUtil.GetPointOnSegment(referencePoint, center, 2.0);

                // If the refPoint is not in the bounds of the path then extend refPoint
                // until we can go out of the geometry bounds. Do not use as-is max coordinate, because
                // of precision rounding errors...

                Rectangle2D pathBounds = (Rectangle2D)path.GetBounds();
                // Each pass moves further from the reference point and doubles the step, so the
                // point leaves the bounds in a few passes. Example: dx = 10 moves it by 10, 20, 40
                // and so on. The shift above guarantees dx and dy are not both zero, which the
                // loop needs in order to advance.
                while (pathBounds.Contains(referencePoint))
                {
                    referencePoint.X -= dx;
                    referencePoint.Y -= dy;
                    dx *= 2;
                    dy *= 2;
                }

                // Now clip the reference line to get the ending point.
                Point2D start = center;
                Point2D end = referencePoint;

                // If clipping removes the segment, or shrinks it to a single point, the handle
                // falls back to center.
                if (!GeometryUtil.ClipLine(ref start, ref end, pathBounds) || start == end)
                    return center;

                // This result is not enough. There may be many segments left between start and end.
                // There are exactly 0, 1, 2, or 4 intersection points. Getting the left-most point is not
                // enough, because the selected point may be hitting at transversal of multiple connected gradient
                // areas. To find the real X and Y intersection, compute the intersection region
                // with the current path and get the rectangle bounds...

                Rectangle2D r;
                // A thin widened line is intersected with the path region. The bounds of that
                // intersection give the extent of the path along the ray.
                using (GraphicsPath gp = new GraphicsPath())
                {
                    gp.AddLine(start.X, start.Y, end.X, end.Y);
                    using (Pen pen = Stroke.NullStroke.GetPenForBounds(Diagrammer.Transform.Identity))
                        gp.Widen(pen);
                    using (Region region = new Region(path))
                    {
                        region.Intersect(gp);
                        r = (Rectangle2D)region.GetBounds(GeometryUtil.GetDefaultGraphics());
                    }
                }
                if (r.IsEmpty)
                    return center;

                // On each axis, the side of the intersection farther from the reference point is
                // taken, which is the far edge of the path on the opposite side of center.
                float x = Math.Abs(refPoint.X - r.Left) < Math.Abs(refPoint.X - r.Right) ? r.Right : r.Left;
                float y = Math.Abs(refPoint.Y - r.Top) < Math.Abs(refPoint.Y - r.Bottom) ? r.Bottom : r.Top;
                return new Point2D(x, y);
            }

            protected override int EndColorHandleIndex
            {
                // The end-color handle sits at the fill's CenterPoint.
                get { return 13; }
            }

            protected override int StartColorHandleIndex
            {
                // The start-color handle sits where the stop line leaves the gradient path.
                get { return 14; }
            }

            protected override int MoveGradientHandleIndex
            {
                get { return 11; }
            }

            /// <summary>
            /// The fill's own transform, computed from the definition bounds, is applied before the
            /// object-to-view transform, whatever the fill's CoordinateSpace.
            /// </summary>
            protected override Transform GetFillToViewTransform()
            {
                // Base class implementation does not take into account the fact that
                // the transformation df the fill must be applied after object-space object-bbox
                // transformation to fill-specific object-bbox unit to object-space.
                Transform t = GetSelectedObjectToViewTransform();
                Rectangle2D definitionBounds = GetSelectedObjectDefinitionBounds();
                Transform xdx = PathGradientFill.GetFillTransform(definitionBounds);
                t = xdx * t;
                return (t);
            }

            /// <summary>
            /// Appends, after base handles 0 to 2, the bounds corners (3 to 6), the edge midpoints
            /// (7 to 10), two copies of Bounds.Center (11 and 12), CenterPoint (13), the path edge
            /// point (14), the rotation handles (15 to 18) and the stop handles (19 onward). All
            /// points are in view space.
            /// </summary>
            public override List<Point2D> GetHandlePoints()
            {
                List<Point2D> handles = base.GetHandlePoints();
                PathGradientFill pgf = PathGradientFill;
                if (pgf != null)
                {
                    List<Point2D> points = new List<Point2D>();
                    points.Add(pgf.Bounds.TopLeft);
                    points.Add(pgf.Bounds.TopRight);
                    points.Add(pgf.Bounds.BottomRight);
                    points.Add(pgf.Bounds.BottomLeft);
                    points.Add(GeometryUtil.GetCenter(points[0], points[1]));
                    points.Add(GeometryUtil.GetCenter(points[1], points[2]));
                    points.Add(GeometryUtil.GetCenter(points[2], points[3]));
                    points.Add(GeometryUtil.GetCenter(points[3], points[0]));
                    points.Add(pgf.Bounds.Center); // start
                    points.Add(pgf.Bounds.Center); // end - computed later
                    points.Add(pgf.CenterPoint); // move gradient
                    // Now convert form object space to view space.
                    TransformFillToViewPoints(points);
                    // Outside...
                    // Draw rotation handles orthogonal to the gradient defintion bounds in view space...
                    using (GraphicsPath gp = GetGradientPath(GetFillToViewTransform()))
                        points.Add(GetPointOnGradientPath(points[10], points[8], gp));
                    float dist = GeometryUtil.GetDistance(points[0], points[2]);
                    // A degenerate bounds rectangle gives no diagonal, so all four rotation
                    // handles collapse onto the first corner.
                    if (dist == 0)
                    {
                        points.Add(points[0]);
                        points.Add(points[0]);
                        points.Add(points[0]);
                        points.Add(points[0]);
                    }
                    else
                    {
                        float size = HandleSize;
                        // The rotation handles sit HandleSize beyond each corner along its
                        // diagonal. Example: diagonal 200 and HandleSize 10 give factor 1.05,
                        // which is 10 units past the corner.
                        float factor = 1 + (float)(size / dist);
                        points.Add(GeometryUtil.GetPointOnSegment(points[2], points[0], factor));
                        points.Add(GeometryUtil.GetPointOnSegment(points[3], points[1], factor));
                        points.Add(GeometryUtil.GetPointOnSegment(points[0], points[2], factor));
                        points.Add(GeometryUtil.GetPointOnSegment(points[1], points[3], factor));
                    }
                    // Create the handle points on the gradient path...
                    float factorStop = 1; // Allow only move originating from center point.
                    // Stops run from the edge point (offset 0) to CenterPoint (offset 1).
                    // MoveGradientStop and AddNewGradientStop use the same direction.
                    points.AddRange(GetGradientStopPoints(points[11], points[10], factorStop));
                    handles.AddRange(points);
                }
                return (handles);
            }

            protected override GradientStop GetGradientStop(int index)
            {
                // Handle 19 + i is GradientStops[i], matching the order of the stop points.
                if (index >= 19)
                    return Fill.GradientStops[index - 19];
                return null;
            }

            protected override bool IsHandleVisible(int index)
            {
                // Handle 12 coincides with handle 11 and is only reached by grabbing the border in
                // OnMouseDown.
                if (index == MoveGradientHandleIndex + 1)
                    return false;
                return base.IsHandleVisible(index);
            }

            public override SelectionHandleType GetHandleType(int index)
            {
                // Handle 12 gets the diamond shape, which matches its use as a move handle.
                if (index == MoveGradientHandleIndex + 1)
                    return SelectionHandleType.SmallDiamond;
                if (index >= 3 && index <= 10)
                    return SelectionHandleType.Square;
                if (index >= 15 && index <= 18)
                    return SelectionHandleType.Square;
                return base.GetHandleType(index);
            }

            /// <summary>
            /// Rotation of the fill as seen in the view: the object-to-view transform combined with
            /// the fill's own Transform.
            /// </summary>
            internal float GetFillRotationAngle()
            {
                Transform st = GetSelectedObjectToViewTransform();
                st *= PathGradientFill.Transform;
                return GeometryUtil.GetAngleFromTransform(st);
            }

            protected override Cursor GetHandleCursor(int index)
            {
                if (index == MoveGradientHandleIndex + 1)
                    return Cursors.SizeAll;
                // Resize cursors follow the view transform, so they keep pointing along the
                // rotated or mirrored edges.
                if (index >= 3 && index <= 10) // Resize handles
                {
                    // Adjust cursor according to view transform too!
                    ContentAlignment alignment = GetRotatedAlignmentFromIndex(index);
                    return GeometryUtil.GetCursorFromAlignment(alignment);
                }
                else if (index >= 15 && index <= 18) // rotation handles
                {
                    PathGradientFill pgf = PathGradientFill;
                    if (pgf == null)
                        return Cursors.SizeAll;
                    // Falls back to SizeAll when there is no fill or the selection layer's view is
                    // not a DiagramView.
                    DiagramView view = SelectionLayer.View as DiagramView;
                    if (view == null)
                        return Cursors.SizeAll;
                    float angle = GetFillRotationAngle();
                    // Each rotation handle sits beyond a different corner, so a fixed diagonal
                    // direction is added to the fill's rotation: 225, 315, 45 and 135 degrees for
                    // handles 15 to 18.
                    switch (index - 15)
                    {
                        case 0:
                            angle += 225;
                            break;
                        case 1:
                            angle += 315;
                            break;
                        case 2:
                            angle += 45;
                            break;
                        case 3:
                            angle += 135;
                            break;
                    }
                    return GetRotationCursor(angle);
                }

                return base.GetHandleCursor(index);
            }

            protected override String GetHandleDescription(int index, HandleDescriptionType type)
            {
                // The start-color handle uses the start-point texts, and the end-color handle uses
                // the center-point texts.
                if (index == StartColorHandleIndex)
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_StartPointHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_StartPointHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_StartPointHandleStatusBarText;
                    }
                }
                else if (index == EndColorHandleIndex)
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_CenterPointHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_CenterPointHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_CenterPointHandleStatusBarText;
                    }
                }
                else if (index == MoveGradientHandleIndex) // 11, Move
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveAndCreateHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveAndCreateHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveAndCreateHandleStatusBarText;
                    }
                }
                else if (index == MoveGradientHandleIndex + 1) // 12, Move
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_MoveHandleStatusBarText;
                    }
                }
                else if (index >= 3 && index <= 10) // Resize handles
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_ResizeHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_ResizeHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_ResizeHandleStatusBarText;
                    }
                }
                else if (index >= 15 && index <= 18) // rotation handles
                {
                    switch (type)
                    {
                        case HandleDescriptionType.ToolTip:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_RotateHandleToolTip;

                        case HandleDescriptionType.Transaction:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_RotateHandleDescription;

                        default:
                            return ILOG.Diagrammer.Properties.Resources.PathGradientSelectionGraphic_RotateHandleStatusBarText;
                    }
                }
                return (base.GetHandleDescription(index, type));
            }

            protected override void OnInteractionStarted()
            {
                // The base call raises the fill changing notification first. The snapshots taken
                // here let every MoveHandle call compute from the state at the start of the drag
                // instead of adding to the previous step.
                base.OnInteractionStarted();
                // While moving the handles, save current values to compute displacements
                _initialRect = PathGradientFill.Bounds;
                _initialCenter = PathGradientFill.CenterPoint;
                _rotationCenter = PathGradientFill.Bounds.Center; // in definition coords
                _transformation = PathGradientFill.Transform;
            }

            protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
            {
                // The rectangle border, the gradient path outline and the stop line all count as
                // hits, so presses there reach this graphic.
                if (HitTestGradientBorder(point) || HitTestGradientStopLine(point))
                    return this;
                return base.HitTestCore(point, context);
            }

            /// <summary>
            /// The stop line runs from CenterPoint to the path edge point, which is the same
            /// segment the stop handles are placed on.
            /// </summary>
            internal bool HitTestGradientStopLine(Point2D point)
            {
                PathGradientFill pgf = PathGradientFill;
                if (pgf == null)
                    return false;
                Point2D p1 = TransformFillToViewPoint(pgf.CenterPoint);
                Point2D p2 = TransformFillToViewPoint(pgf.Bounds.Center);
                Point2D endpoint;
                using (GraphicsPath gp = GetGradientPath(GetFillToViewTransform()))
                    endpoint = GetPointOnGradientPath(p1, p2, gp);
                // Hit tolerance is a quarter of HandleSize, but at least 2 view units.
                return GeometryUtil.PointInLine(point, endpoint, p1, Math.Max(HandleSize / 4, 2));
            }

            internal bool HitTestGradientBorder(Point2D point)
            {
                // The rectangle is tested as a closed outline in view space, and the gradient path
                // with a 4-unit tolerance.
                Transform t = GetFillToViewTransform();
                Point2D[] points = GeometryUtil.GetPointsFromRectangle(PathGradientFill.Bounds);
                t.TransformPoints(points);
                if (GeometryUtil.PointInLines(point, points, Math.Max(HandleSize / 4, 2), true))
                    return true;
                using (GraphicsPath gp = GetGradientPath(t))
                    return GeometryUtil.HitTest(point, gp, Pens.Black, null, RectangleF.Empty, 4);
            }

            protected override void OnMouseDown(ObjectMouseEventArgs e)
            {
                base.OnMouseDown(e);
                if (e.Button != MouseButtons.Left)
                    return;
                // Reset on every left press, so a plain handle drag is not shifted by an earlier
                // grab offset.
                _delta = Point2D.Empty;
                if (!InInteraction)
                {
                    bool gradientStop = HitTestGradientStopLine(e.Location);
                    bool border = HitTestGradientBorder(e.Location);
                    if (gradientStop || border)
                    {
                        List<Point2D> points = GetHandlePoints();
                        // The stop line is checked first and maps to handle 11, which also accepts
                        // Ctrl-click to add a stop. A border hit maps to the hidden handle 12.
                        int index = gradientStop
                                    ? MoveGradientHandleIndex
                                    : MoveGradientHandleIndex + 1;
                        // Needed by GetHandleCursor because of global InteractiveHandle usage.
                        Point2D p = points[index];
                        InteractiveHandle = index;
                        _delta = new Point2D(e.Location.X - p.X, e.Location.Y - p.Y);
                        // _delta is converted to fill space because MoveHandle compares it with
                        // fill-space positions. Example: a press 0.1 fill units right of the
                        // bounds center, then the cursor at fill x 0.8 with the center at 0.5,
                        // moves the bounds right by 0.8 - 0.5 - 0.1 = 0.2.
                        _delta = GetViewToFillTransform().TransformVector(_delta);
                    }
                }
            }

            protected override void OnMouseMove(ObjectMouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (e.Consumed)
                    return;
                if (!InInteraction)
                {
                    // Hover feedback mirrors OnMouseDown: the stop line shows handle 11's cursor
                    // and text, and the border shows handle 12's.
                    bool gradientStop = HitTestGradientStopLine(e.Location);
                    bool border = HitTestGradientBorder(e.Location);
                    if (gradientStop || border)
                    {
                        Cursor cursor = null;
                        int index = gradientStop
                                    ? MoveGradientHandleIndex
                                    : MoveGradientHandleIndex + 1;
                        cursor = GetHandleCursor(index);
                        SetStatusBarText(GetHandleDescription(index, HandleDescriptionType.StatusBar));
                        e.Consumed = true;
                        if (cursor != null)
                            e.SetViewCursor(cursor);
                        else
                            e.RestoreViewCursor();
                    }
                }
            }

            protected override void OnMouseClick(ObjectMouseEventArgs e)
            {
                // Evaluated before the base call. Only a left Ctrl-click on the stop line that did
                // not become a drag adds a stop.
                bool addNewGradientStop = e.Button == MouseButtons.Left
                                   && !HasStartedInteraction
                                   && (Control.ModifierKeys & Keys.Control) != 0x00
                                   && InteractiveHandle == MoveGradientHandleIndex;
                base.OnMouseClick(e);
                if (addNewGradientStop)
                {
                    PathGradientFill pgf = PathGradientFill;
                    Point2D p1 = TransformFillToViewPoint(pgf.CenterPoint);
                    Point2D p2 = TransformFillToViewPoint(pgf.Bounds.Center);
                    Point2D d;
                    using (GraphicsPath gp = GetGradientPath(GetFillToViewTransform()))
                        d = GetPointOnGradientPath(p1, p2, gp);
                    StartInteraction();
                    // The edge point is passed as p1, so the new offset is measured from the edge,
                    // matching the stop layout.
                    AddNewGradientStop(d, p1, e.Location);
                    ValidateInteraction();
                }
            }

            protected override void DrawHandle(DrawingContext context, int index, Point2D point, float angle, Pen pen, Brush brush)
            {
                // Rotation handles are hit-testable but not painted. The rotated rectangle drawn
                // by PaintCore shows where they are.
                if (index >= 15 && index <= 18)
                    return; // Don't paint them, only drawn the rotated rectangle.
                if (index >= 3 && index <= 10) // resize handles
                {
                    // Add current rotation angle of transform
                    float a = GeometryUtil.GetAngleFromTransform(PathGradientFill.Transform);
                    // Resize handles are turned by the fill's rotation so their squares line up
                    // with the rotated bounds.
                    angle += a;
                }
                base.DrawHandle(context, index, point, angle, pen, brush);
            }

            protected override void MoveHandle(int index, Point2D startPoint, Point2D lastPoint, Point2D point)
            {
                // Base handles 0 to 2 keep their usual behaviour.
                if (index <= 2) // e.g. faked rect handles
                {
                    base.MoveHandle(index, startPoint, lastPoint, point);
                    return;
                }

                bool control = (Control.ModifierKeys & Keys.Control) != 0x00;
                bool shift = (Control.ModifierKeys & Keys.Shift) != 0x00;

                if (!HasStartedMoving)
                {
                    // Ctrl at the start of a drag on a color handle duplicates it, and the copy is
                    // dragged as handle 19 + its list position.
                    if (control && IsAColorEditableHandle(index))
                    {
                        // User wants to insert a copy
                        int newIndex = InsertGradientStopCopy(index);
                        if (newIndex != -1)
                        {
                            index = 19 + newIndex;
                            InteractiveHandle = index;
                        }
                    }
                }

                // Compute display points...
                PathGradientFill pgf = PathGradientFill;
                Point2D cp = TransformFillToViewPoint(pgf.CenterPoint);
                Point2D bc = TransformFillToViewPoint(pgf.Bounds.Center);

                Point2D d = point;
                Point2D endpoint;
                using (GraphicsPath gp = GetGradientPath(GetFillToViewTransform()))
                    endpoint = GetPointOnGradientPath(cp, bc, gp);
                // Stop handles are projected onto the edge-to-center line in view space. The
                // method returns before the cursor is converted to fill space.
                GradientStop gradientStop = GetGradientStop(index);
                if (gradientStop != null)
                {
                    float factor = 1.0f;
                    int i = MoveGradientStop(gradientStop, endpoint, cp, d, factor);
                    if (i != -1)
                        InteractiveHandle = 19 + i;
                    return;
                }

                // All remaining handles work in fill coordinates, the same space as Bounds and
                // CenterPoint.
                d = TransformViewToFillPoint(point);
                // Resize the gradient bounds...
                if (index >= 3 && index <= 10)
                {
                    // The bounds are always recomputed from the _initialRect snapshot, with index
                    // - 3 selecting the corner or edge that follows the cursor.
                    Rectangle2D r = ReshapeSelectionGraphic.ResizeRectangle(_initialRect, new Size2D(0.05f, 0.05f),
                                                    Size2D.Empty, false, 0, index - 3, d, control);
                    PathGradientFill.Bounds = r;
                    if (!shift)
                    {
                        // Without Shift, CenterPoint keeps its relative position inside the
                        // bounds. Example: rect (0, 0, 1, 1) with center (0.25, 0.5) resized to
                        // (0, 0, 2, 1) puts the center at (0.5, 0.5). A zero-size axis uses factor
                        // 1, which places the center on the far edge. With Shift the center point
                        // stays where it was.
                        float deltaX = _initialRect.Width != 0 ?
                                       (_initialCenter.X - _initialRect.X) / _initialRect.Width : 1.0f;
                        float deltaY = _initialRect.Height != 0 ?
                                       (_initialCenter.Y - _initialRect.Y) / _initialRect.Height : 1.0f;
                        PathGradientFill.CenterPoint = new Point2D(r.X + r.Width * deltaX, r.Y + r.Height * deltaY);
                    }
                }
                else if (index == 11 || index == MoveGradientHandleIndex + 1)
                {
                    // Bounds and CenterPoint are shifted by the same offset from their snapshots,
                    // so the whole gradient translates rigidly.
                    float deltaX = d.X - _initialRect.Center.X - _delta.X;
                    float deltaY = d.Y - _initialRect.Center.Y - _delta.Y;
                    Rectangle2D r = _initialRect;
                    r.Offset(deltaX, deltaY);
                    PathGradientFill.Bounds = r;
                    PathGradientFill.CenterPoint = new Point2D(_initialCenter.X + deltaX,
                                                               _initialCenter.Y + deltaY);
                }
                // Move only the center point
                else if (index == 13 || index == 14)
                {
                    // Both handles set CenterPoint. Handle 14 is recomputed from CenterPoint in
                    // GetHandlePoints, so dragging either one moves the center.
                    PathGradientFill.CenterPoint = d;
                }

                // Rotation about center...
                else if (index >= 15 && index <= 18)
                {
                    Point2D center = _rotationCenter;

                    Point2D[] points = GeometryUtil.GetPointsFromRectangle(pgf.Bounds);
                    // The corner the handle sits beyond is taken from the current Bounds as the
                    // start of the rotation angle.
                    Point2D p1 = points[index - 15]; // Start corner
                    Point2D p2 = d;                  // End point

                    // Compute rotation angle
                    float angle = GeometryUtil.GetAngleBetweenVectors(center, p1, center, p2);
                    if (SnapToGrid)
                        angle = SnapHandleAngle(index, angle);

                    float initialAngle = GeometryUtil.GetAngleFromTransform(pgf.Transform);
                    GeometryUtil.AdjustAngle(angle - initialAngle);

                    // Apply a pre-rotation about the center point to existing transformation.
                    Transform rotation = new Transform(angle, center);
                    // The rotation is about the bounds center captured when the drag started, and
                    // it is composed onto the fill's current Transform.
                    PathGradientFill.Transform = pgf.Transform * rotation;
                }
            }

            protected override Point2D SnapHandlePoint(int index, Point2D point)
            {
                // Rotation handles are not moved onto the grid. Their angle is snapped in
                // MoveHandle instead.
                if (index >= 15 && index <= 18)
                    return point;
                return (base.SnapHandlePoint(index, point));
            }

            protected override void PaintCore(DrawingContext context)
            {
                using (Pen pen = new Pen(ForeColor))
                {
                    pen.DashStyle = DashStyle;
                    pen.Width = 0;
                    // Drawn the gradient line
                    List<Point2D> points = GetHandlePoints();
                    // points[3] to points[6] are the bounds corners, and points[13] and points[14]
                    // are the center point and the path edge point. These lines draw the rectangle
                    // and the stop line before the gradient path is drawn.
                    int j = 2;
                    context.Graphics.DrawLine(pen, points[j + 1], points[j + 2]);
                    context.Graphics.DrawLine(pen, points[j + 2], points[j + 3]);
                    context.Graphics.DrawLine(pen, points[j + 3], points[j + 4]);
                    context.Graphics.DrawLine(pen, points[j + 4], points[j + 1]);
                    context.Graphics.DrawLine(pen, points[j + 11], points[j + 12]);
                    // Draw the path
                    using (GraphicsPath gp = GetGradientPath(GetFillToViewTransform()))
                        context.Graphics.DrawPath(pen, gp);
                }
                base.PaintCore(context);
            }

            /// <summary>
            /// _initialRect, _initialCenter and _rotationCenter are snapshots from
            /// OnInteractionStarted. _delta is the fill-space grab offset set in OnMouseDown.
            /// </summary>
            private Rectangle2D _initialRect;
            private Point2D _initialCenter;
            private Point2D _delta;
            private Point2D _rotationCenter;
            private Transform _transformation;
        }

        /// <summary>
        /// Selects whether the object's Fill or the Fill of its Stroke is edited.
        /// </summary>
        public enum EditGradientType
        {
            Fill,
            Stroke
        }

        /// <summary>
        /// Set only by the constructor and passed to every selection graphic this interactor
        /// creates.
        /// </summary>
        private EditGradientType _type;
    }
}
