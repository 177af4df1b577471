using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Windows.Forms {
    /// <summary>
    ///  Base class for all user interactors.
    /// </summary>
    public abstract class ViewInteractor {
        /// <summary>
        ///   The mouse button associated with this interactor.
        /// </summary>
        internal MouseButtons _button;
        /// <summary>
        ///   The DiagramView for this interactor.
        /// </summary>
        internal DiagramView _view;
        /// <summary>
        /// Set by StartInteraction and cleared by StopInteraction; InOperation exposes it to
        /// subclasses.
        /// </summary>
        internal bool _inOperation;
        internal bool _selectOnCreate = true;
        internal FrameStyle _xorStyle;

        /// <summary>
        /// Keys into the lazily created EventHandlerList. Each key is a distinct object instance,
        /// so events never share handlers.
        /// </summary>
        private static readonly object EventViewChanged = new object();
        private static readonly object EventViewChanging = new object();
        private static readonly object EventStartOperation = new object();
        private static readonly object EventValidateOperation = new object();
        private static readonly object EventCancelOperation = new object();
        private static readonly object EventSelectOnCreateChanged = new object();
        private EventHandlerList _events;

        /// <summary>
        ///  Constructor.
        /// </summary>
        protected ViewInteractor()
            : this(MouseButtons.None) {
        }

        /// <summary>
        ///  Constructor.
        /// </summary>
        /// <param name="button"> the button that will trigger this action</param>
        protected ViewInteractor(MouseButtons button) {
            _button = button;
        }

        /// <summary>
        ///  Determines if the interactor is hosting an event display.
        /// </summary>
        [Obsolete("This method is no more used. Look at SelectInteractor.CanDispatchEvents.")]
        protected virtual bool CanDispatchEvent {
            get { return false; }
        }

        /// <summary>
        ///  Gets the EventHandlerList for this interactors's events.
        /// </summary>
        /// <remarks>
        ///   Use <see cref="EventHandlerList"/> to store events and handlers of sub interactors.      
        /// </remarks>
        protected EventHandlerList Events {
            // Created on first use so interactors without subscribers allocate no list.
            get {
                if (_events == null) {
                    _events = new EventHandlerList();
                }
                return _events;
            }
        }

        /// <summary>
        ///  Determines if the ghost will be redrawn after painting the view.
        /// </summary>
        protected internal virtual bool DrawsGhostOnTop {
            get { return true; }
        }

        /// <summary>
        ///   Determines if needed instruction must be attached to the view in order
        ///   to support tooltips.
        /// </summary>
        protected internal virtual bool AllowsToolTips {
            get { return false; }
        }

        /// <summary>
        ///   Accesses the DiagramView for this interactor.
        /// </summary>
        /// <value> <c>null</c> by default</value>
        /// <remarks>
        ///   An interactor must be set to a View by calling DiagramView.Interactor = interactorToUse.
        /// </remarks>
        [Browsable(false)]
        [DefaultValue(null)]
        public virtual DiagramView View {
            get { return _view; }
            internal set {
                // The steps run in a fixed order. A running operation is cancelled while still
                // attached to the old view. The status text is cleared through the old view's
                // editor service. ViewChanging fires, the old view repaints to erase any ghost,
                // and only then is the field switched, the status text refreshed, and ViewChanged
                // raised.
                if (!ReferenceEquals(_view, value)) {
                    if (InOperation) {
                        StopInteraction(false);
                    }

                    // The text must be cleared before _view changes, because GetEditorService
                    // finds the service through the current view.
                    if (value == null) {
                        // release the status bar text
                        SetStatusBarText(null);
                    }

                    // The same args object, holding old then new view, is passed to both the
                    // changing and changed events.
                    ViewChangedEventArgs args = new ViewChangedEventArgs(_view, value);
                    OnViewChanging(args);

                    if (_view != null) {
                        _view.InternalInvalidate();
                    }

                    _view = value;

                    if (_view != null) {
                        UpdateStatusBarText();
                    }

                    OnViewChanged(args);
                }
            }
        }

        /// <summary>
        ///  Event called when the view of this interactor is going to be changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ViewInteractor_ViewChangingDescription")]
        public event ViewChangeEventHandler ViewChanging {
            add { Events.AddHandler(EventViewChanging, value); }
            remove { Events.RemoveHandler(EventViewChanging, value); }
        }

        /// <summary>
        ///  Method called when the view of this interactor is going to be changed.
        /// </summary>
        /// <param name="args"> new and old DiagramViews </param>
        protected virtual void OnViewChanging(ViewChangedEventArgs args) {
            ViewChangeEventHandler handler = (ViewChangeEventHandler)Events[EventViewChanging];

            if (handler != null) {
                handler(this, args);
            }
        }

        /// <summary>
        ///  Event called when the view of this interactor has been changed.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ViewInteractor_ViewChangedDescription")]
        public event ViewChangeEventHandler ViewChanged {
            add { Events.AddHandler(EventViewChanged, value); }
            remove { Events.RemoveHandler(EventViewChanged, value); }
        }

        /// <summary>
        ///  Method called when the view of this interactor has been changed.
        /// </summary>
        /// <param name="args"> new and old DiagramViews </param>
        protected virtual void OnViewChanged(ViewChangedEventArgs args) {
            ViewChangeEventHandler handler = (ViewChangeEventHandler)Events[EventViewChanged];

            if (handler != null) {
                handler(this, args);
            }
        }

        /// <summary>
        ///   The button associated with this interactor.
        /// </summary>
        /// <seealso cref="HitInfo.Button">
        /// </seealso>
        [Browsable(false)]
        public MouseButtons Buttons {
            get { return _button; }
        }

        /// <summary>
        ///   the transform of the view associated with the interactor.
        /// </summary>
        /// <remarks>
        ///   The identity transform if the interactor is not bound to a view.
        /// </remarks>
        internal Transform ViewTransform {
            get {
                if (View == null) {
                    return Transform.Identity;
                }
                else {
                    return View.ViewTransform;
                }
            }
        }

        /// <summary>
        ///   If <c>true</c> created graphic objects become immediately selected.
        /// </summary>
        [LocalizedCategory("Behavior")]
        [DefaultValue(true)]
        [LocalizedDescription("ViewInteractor_SelectOnCreateDescription")]
        public bool SelectOnCreate {
            get { return _selectOnCreate; }
            set {
                if (_selectOnCreate != value) {
                    _selectOnCreate = value;
                    OnSelectOnCreateChanged(EventArgs.Empty);
                }
            }
        }

        //SAMPLE: OnSelectOnCreateChanged
        /// <summary>
        ///   Event called when the <see cref="SelectOnCreate"/> property changes.
        /// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("ViewInteractor_SelectOnCreateChangedDescription")]
        public event EventHandler SelectOnCreateChanged {
            add { Events.AddHandler(EventSelectOnCreateChanged, value); }
            remove { Events.RemoveHandler(EventSelectOnCreateChanged, value); }
        }

        /// <summary>
        ///   Launches <see cref="SelectOnCreateChanged"/>.
        /// </summary>
        protected virtual void OnSelectOnCreateChanged(EventArgs e) {
            FireEvent(EventSelectOnCreateChanged, e);
        }
        //SAMPLE_END

        /// <summary>
        ///   Helper method to fire an event with specified args.
        /// </summary>
        protected void FireEvent(object key, EventArgs e) {
            // Only handlers stored as EventHandler can go through this helper. Keys registered
            // with another delegate type, such as the view events, fail the cast.
            EventHandler handler = (EventHandler)Events[key];

            if (handler != null) {
                handler(this, e);
            }
        }

        /// <summary>
        ///  Gets the DiagramContent if it supports child management, or <c>null</c> otherwise.
        /// </summary>
        internal GraphicContainer GetInteractiveContainer() {
            // Returns null rather than throwing, so AddObject and RemoveObject can raise
            // NotSupportedException themselves.
            if (View == null || View.Content == null || !View.Content.SupportsChildManagement) {
                return null;
            }
            return View.Content;
        }

        /// <summary>
        ///   Hit tests the diagram content with the specified screen coordinates.
        /// </summary>
        internal GraphicObject HitTest(Point point) {
            if (View == null || View.Content == null) {
                return null;
            }
            return View.HitTest(point);
        }

        /// <summary>
        /// Prefers the content's site and falls back to the first selected object's site. Returns
        /// null when neither has a site, in which case edits run without a transaction. The view
        /// and its content must not be null.
        /// </summary>
        internal DesignerTransaction CreateTransaction(string description) {
            ISite site = View.Content.Site;
            if (site == null) {
                SelectionService selection = View.Selection;
                if (selection.SelectedCount == 0) {
                    return null;
                }
                else {
                    GraphicObject[] selected = selection.GetSelectedObjects();
                    GraphicObject gobj = selected[0];
                    site = gobj.Site;
                }
            }
            if (site == null) {
                return null;
            }
            return DiagramUtil.CreateTransaction(site, description);
        }

        /// <summary>
        ///   Adds a new graphic object to the specified container.
        /// </summary>
        /// <param name="obj">Object to add.</param>
        /// <param name="container">Container to contain the object.</param>
        internal void AddObject(GraphicObject obj, GraphicContainer container) {
            if (container == null) {
                container = GetInteractiveContainer();
            }

            if (container != null) {
                // The transaction is opened before the add, so the add, the initialization and the
                // selection form one undoable unit.
                DesignerTransaction designerTransaction = CreateTransaction(string.Format(Properties.Resources.ViewInteractor_CreateObjectTransactionDescription, obj.GetType().Name));

                try {
                    DiagramView view = View;
                    DiagramUtil.AddGraphicObject(container, obj);
                    DiagramUtil.InitializeNewGraphicObject(obj, null);
                    // The local view is read after the add, and View must be set when
                    // SelectOnCreate is true.
                    if (SelectOnCreate) {
                        view.Selection.SetSelectedObjects(new GraphicObject[] { obj });
                    }
                    if (designerTransaction != null) {
                        designerTransaction.Commit();
                    }
                }
                finally {
                    // A transaction that was not committed, because an exception left the try
                    // early, is cancelled so the partial creation is rolled back.
                    if ((designerTransaction != null) && !designerTransaction.Committed) {
                        designerTransaction.Cancel();
                    }
                }
            }
            else {
                throw new NotSupportedException("Cannot add objects to this type of container.");
            }
        }

        /// <summary>
        ///   Removes a graphic object from the content.
        /// </summary>
        internal void RemoveObject(GraphicObject obj) {
            var container = GetInteractiveContainer();
            if (container != null) {
                DesignerTransaction designerTransaction = CreateTransaction(string.Format(Properties.Resources.ViewInteractor_RemoveObjectTransactionDescription, obj.GetType().Name));

                try {
                    DiagramUtil.RemoveGraphicObject(container, obj);
                }
                finally {
                    // Unlike AddObject, the transaction is committed even when removal throws, so
                    // a partial removal is kept rather than rolled back.
                    if (designerTransaction != null) {
                        designerTransaction.Commit();
                    }
                }
            }
            else {
                throw new NotSupportedException("Cannot remove objects from this type of container.");
            }
        }

        //SAMPLE: OnMouseDown
        /// <summary>
        ///  Handles mouse down.
        /// </summary>
        protected internal virtual void OnMouseDown(MouseEventArgs e) {
        }
        //SAMPLE_END


        /// <summary>
        ///  Handles mouse up.
        /// </summary>
        protected internal virtual void OnMouseUp(MouseEventArgs e) {
        }

        /// <summary>
        ///  Handles mouse click.
        /// </summary>
        protected internal virtual void OnMouseClick(MouseEventArgs e) {
        }

        /// <summary>
        ///  Handles mouse double click.
        /// </summary>
        protected internal virtual void OnMouseDoubleClick(MouseEventArgs e) {
        }

        //SAMPLE: OnMouseMove
        /// <summary>
        ///  Handles mouse move.
        /// </summary>
        protected internal virtual void OnMouseMove(MouseEventArgs e) {
        }
        //SAMPLE_END

        /// <summary>
        ///  Handles mouse wheel.
        /// </summary>
        protected internal virtual void OnMouseWheel(MouseEventArgs e) {
        }

        /// <summary>
        ///  Handles mouse enter.
        /// </summary>
        protected internal virtual void OnMouseEnter(EventArgs e) {
        }

        /// <summary>
        ///  Handles mouse leave.
        /// </summary>
        protected internal virtual void OnMouseLeave(EventArgs e) {
        }

        /// <summary>
        ///  Handles key down.
        /// </summary>
        protected internal virtual void OnKeyDown(KeyEventArgs e) {
        }

        /// <summary>
        ///  Handles key up.
        /// </summary>
        protected internal virtual void OnKeyUp(KeyEventArgs e) {
        }

        /// <summary>
        ///  Handles key press.
        /// </summary>
        protected internal virtual void OnKeyPress(KeyPressEventArgs e) {
        }

        /// <summary>
        ///  Dispatches ObjectMouseEvents on specified object.
        /// </summary>
        protected bool DispatchMouseDownEvent(GraphicObject target, MouseEventArgs e) {
            return DispatchMouseDownEvent(target, null, e).Consumed;
        }
        internal ObjectMouseEventArgs DispatchMouseDownEvent(GraphicObject target, GraphicLayer layer, MouseEventArgs e) {
            // A null layer means the view's content layer. View must be set for all three dispatch
            // helpers.
            if (layer == null) {
                layer = View.ContentLayer;
            }
            ObjectMouseEventArgs args = View.ToObjectMouseEventArgs(layer, target, e);
            DiagramView.DispatchObjectEvent(View, GraphicObject.OnMouseDownDispatcher, target, args);
            return args;
        }

        /// <summary>
        ///   Dispatches mouse up events from mouse down on the view to the specified target object.
        /// </summary>
        protected bool DispatchMouseUpEvent(GraphicObject target, MouseEventArgs e) {
            return DispatchMouseUpEvent(target, null, e).Consumed;
        }
        internal ObjectMouseEventArgs DispatchMouseUpEvent(GraphicObject target, GraphicLayer layer, MouseEventArgs e) {
            if (layer == null) {
                layer = View.ContentLayer;
            }
            // Mouse up passes the click count recorded at mouse down, unlike the down and move
            // dispatchers.
            ObjectMouseEventArgs args = View.ToObjectMouseEventArgs(layer, target, e, View.LastMouseDownClicks);
            DiagramView.DispatchObjectEvent(View, GraphicObject.OnMouseUpDispatcher, target, args);
            return args;
        }

        /// <summary>
        ///   Dispatches a mouse move event to a specified object.
        /// </summary>
        protected bool DispatchMouseMoveEvent(GraphicObject target, MouseEventArgs e) {
            return DispatchMouseMoveEvent(target, null, e).Consumed;
        }
        internal ObjectMouseEventArgs DispatchMouseMoveEvent(GraphicObject target, GraphicLayer layer, MouseEventArgs e) {
            if (layer == null) {
                layer = View.ContentLayer;
            }
            ObjectMouseEventArgs args = View.ToObjectMouseEventArgs(layer, target, e);
            DiagramView.DispatchObjectEvent(View, GraphicObject.OnMouseMoveDispatcher, target, args);
            return args;
        }

        /// <summary>
        ///   Report the specified object as the current hovered.
        /// </summary>
        /// <param name="target">Graphic object to report as hovered.</param>
        /// <param name="p">Mouse point.</param>
        protected void SetCurrentHovered(GraphicObject target, Point2D p) {
            if (_view != null) {
                _view.SetCurrentHovered(target, _view.ContentLayer, true, true, AllowsToolTips, p);
            }
        }

        /// <summary>
        ///   Determines if mouse event should be dispatched to the object.
        /// </summary>
        protected internal virtual bool ShouldDispatchMouseEvents(GraphicObject obj) {
            return false;
        }

        /// <summary>
        ///  Launches a Paint for the specified rectangle.
        /// </summary>
        /// <seealso cref="DiagramView.Invalidate(Rectangle)"/>
        /// <param name="r"> the rectangle of the view which must be painted
        /// </param>
        protected void InvalidateView(Rectangle r) {
            // Moving by -1 then inflating by 2 on each side grows the rectangle by 1 pixel on the
            // left and top and 3 pixels on the right and bottom. For example, (10,10,20,20)
            // becomes (7,7,26,26).
            r.Offset(-1, -1);
            r.Inflate(2, 2);
            _view.InternalInvalidate(r);
        }

        /// <summary>
        ///  Launches a Paint for the whole view.
        /// </summary>
        /// <seealso cref="DiagramView.Invalidate()"/>
        protected void InvalidateView() {
            _view.InternalInvalidate();
        }

        /// <summary>
        ///   Draws the ghost on a DrawingContext.
        /// </summary>
        protected internal virtual void DrawGhost(DrawingContext context) {
        }

        /// <summary>
        ///  Sets the current cursor on DiagramView.
        /// </summary>
        /// <param name="cursor"> the cursor to set, may be <c>null</c>
        /// </param>
        protected virtual void SetViewCursor(Cursor cursor) {
            _view.CurrentCursor = cursor;
        }

        /// <summary>
        ///   Starts the interaction cycle.
        /// </summary>
        internal void StartInteractionInternal() {
            StartInteraction();
        }

        /// <summary>
        ///   Stops the interaction cycle.
        /// </summary>
        /// <param name="validate">
        ///   If true, the operation <see cref="ViewInteractor.ValidateOperation"/>
        ///   else an operation cancel is raised.</param>
        internal void StopInteractionInternal(bool validate) {
            StopInteraction(validate);
        }

        /// <summary>
        ///   Starts the interaction cycle.
        /// </summary>
        protected virtual void StartInteraction() {
            // The flag is set before StartOperation fires, so handlers already see InOperation as
            // true.
            _inOperation = true;
            OnStartOperation(EventArgs.Empty);
            if (View != null) {
                View.OnInteractionStarted();
            }
        }

        /// <summary>
        ///   Stops the interaction cycle.
        /// </summary>
        /// <param name="validate">
        ///   If true, the operation <see cref="ViewInteractor.ValidateOperation"/>
        ///   else an operation cancel is raised.</param>
        /// <seealso cref="ViewInteractor.CancelOperation"/>
        /// <seealso cref="ViewInteractor.ValidateOperation"/>
        protected virtual void StopInteraction(bool validate) {
            // The flag is cleared before either event fires, so handlers see the operation as
            // finished. Because View's setter calls this with false, a cancel is raised whenever
            // the view changes during an operation.
            _inOperation = false;
            if (validate) {
                OnValidateOperation(EventArgs.Empty);
                if (View != null) {
                    View.OnInteractionValidated();
                }
            }
            else {
                OnCancelOperation(EventArgs.Empty);
                if (View != null) {
                    View.OnInteractionCanceled();
                }
            }
        }

        /// <summary>
        ///   Event called when starting the operation.
        /// </summary>
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("ViewInteractor_StartOperationDescription")]
        public event EventHandler StartOperation {
            add { Events.AddHandler(EventStartOperation, value); }
            remove { Events.RemoveHandler(EventStartOperation, value); }
        }

        //SAMPLE: OnStartOperation
        /// <summary>
        ///   Launches <see cref="ViewInteractor.StartOperation"/>
        ///   when the operation has started.
        /// </summary>
        protected virtual void OnStartOperation(EventArgs e) {
            FireEvent(EventStartOperation, e);
        }
        //SAMPLE_END

        /// <summary>
        ///   Event called when the operation has been validated.
        /// </summary>
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("ViewInteractor_ValidateOperationDescription")]
        public event EventHandler ValidateOperation {
            add { Events.AddHandler(EventValidateOperation, value); }
            remove { Events.RemoveHandler(EventValidateOperation, value); }
        }

        //SAMPLE: OnValidateOperation
        /// <summary>
        ///   Launches <see cref="ViewInteractor.ValidateOperation"/>
        ///   when the operation has been completed.
        /// </summary>
        protected virtual void OnValidateOperation(EventArgs e) {
            FireEvent(EventValidateOperation, e);
        }
        //SAMPLE_END

        /// <summary>
        ///   Event called when the operation has been canceled.
        /// </summary>
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("ViewInteractor_CancelOperationDescription")]
        public event EventHandler CancelOperation {
            add { Events.AddHandler(EventCancelOperation, value); }
            remove { Events.RemoveHandler(EventCancelOperation, value); }
        }

        //SAMPLE: OnCancelOperation
        /// <summary>
        ///   Launches <see cref="ViewInteractor.CancelOperation"/>
        ///   when the operation has been canceled.
        /// </summary>
        protected virtual void OnCancelOperation(EventArgs e) {
            FireEvent(EventCancelOperation, e);
        }
        //SAMPLE_END

        /// <summary>
        ///  <c>true</c> when the interactor has started the operation -
        ///  MouseDown has been handled (<see cref="OnStartOperation"/>),
        ///  but not finished (neither <see cref="OnValidateOperation"/>,
        ///  nor <see cref="OnCancelOperation"/> has been called).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InOperation {
            get { return _inOperation; }
            protected set { _inOperation = value; }
        }

        internal IDiagrammerEditorService GetEditorService() {
            if (View != null && View.Content != null && View.Content.Site != null) {
                return View.Content.Site.GetService(typeof(IDiagrammerEditorService)) as IDiagrammerEditorService;
            }
            return null;
        }


        /// <summary>
        /// Null is sent to the service as an empty string, which clears the text. Nothing happens
        /// when no editor service is available.
        /// </summary>
        internal void SetStatusBarText(string text) {
            IDiagrammerEditorService service = GetEditorService();
            if (service != null) {
                if (text != null) {
                    service.SetStatusBarText(text);
                }
                else {
                    service.SetStatusBarText("");
                }
            }
        }

        /// <summary>
        /// The base only clears the text when detached. Overrides can set text once a view is
        /// attached.
        /// </summary>
        internal virtual void UpdateStatusBarText() {
            if (View == null) {
                SetStatusBarText(null);
            }
        }

        /// <summary>
        /// The stream is disposed once the Cursor is constructed, so the cursor must not need the
        /// stream after its constructor returns.
        /// </summary>
        internal static Cursor GetCursorFromResources(byte[] bytes) {
            using (Stream stream = new MemoryStream(bytes)) {
                return new Cursor(stream);
            }
        }
    }
}
