using System.Windows.Forms;

namespace ILOG.Diagrammer {
    
    /// <summary>
    /// Provides base class for classes which contain event data associated
    /// with objects
    /// </summary>
    public class ObjectEventArgs : System.EventArgs {
        /// <summary>
        /// Mutable state that handlers update while the event propagates through the hierarchy.
        /// </summary>
        internal bool _cursorChanged;
        internal bool _consumed;
        internal GraphicLayer _layer;
        internal GraphicObject _target;
        internal GraphicObject _currentTarget;
        
        internal ObjectEventArgs(
            GraphicObject target,
            GraphicLayer layer) {
            _layer = layer;
            _target = target;
        }

        /// <summary>
        /// The deepest <see cref="GraphicObject" /> in the view hierarachy
        /// that is hit by the mouse.
        /// </summary>
        /// <remarks>
        /// Compare this property with
        /// <see cref="ObjectEventArgs.CurrentTarget" /> to detect whether or
        /// not this instance is currently propagating event information to
        /// bubble up the hierarchy by <see
        /// cref="GraphicObject.CaptureMouse" />, <see
        /// cref="GraphicObject.CaptureKey" />, or equivalent.
        /// </remarks>
        public GraphicObject Target {
            get {
                return _target;
            }
        }
         
        /// <summary>
        /// The <see cref="DiagramView" /> displaying
        /// <see cref="ObjectEventArgs.Target" />.
        /// </summary>
        public ILOG.Diagrammer.Windows.Forms.DiagramView View {
            get {
                // Null when the layer's view is not a DiagramView, in which case the capture and
                // cursor members below throw.
                return _layer.View as ILOG.Diagrammer.Windows.Forms.DiagramView;
            }
        }

        /// <summary>
        /// The <see cref="IGraphicLayer" /> displaying
        /// <see cref="ObjectEventArgs.Target" />.
        /// </summary>
        internal GraphicLayer Layer {
            get {
                return _layer;
            }
        }

        /// <summary>
        /// Returns whether or not the event is consumed. Event handlers are
        /// supposed to set this property to <i>true</i> when the event is
        /// handled and no further processing is required.
        /// </summary>
        public bool Consumed {
            get {
                return _consumed;
            }
            set {
                _consumed = value;
            }
        }

        /// <summary>
        /// Returns whether or not the cursor has been modified by a event
        /// handler using <see cref="ObjectEventArgs.SetViewCursor" /> or
        /// <see cref="ObjectEventArgs.RestoreViewCursor" />.
        /// <para />When the cursor is <i>not</i> modified, the default value
        /// determined according to the current view hierarchy is applied when
        /// the event handler exits.
        /// </summary>
        public bool CursorChanged {
            get {
                return _cursorChanged;
            }
            set {
                _cursorChanged = value;
            }
        }

        /// <summary>
        /// The <see cref="ObjectEventArgs.Target" /> or one of its parents
        /// handling the event.
        /// <para />"Parent" here does not refer to
        /// <see cref="GraphicObject.Parent" /> but to an "arbitrary" parent
        /// object in a hierarchy which may theoretically be unrelated to the
        /// intrisinc hierarchy of graphic objects in the background.
        /// <para />If this property is not equal to
        /// <see cref="ObjectEventArgs.Target" />, the event propagates up the
        /// hierarchy of objects. This typically happens when
        /// <see cref="GraphicObject.CaptureMouse" /> or
        /// <see cref="GraphicObject.CaptureKey" />, or equivalent, have been
        /// called on the <see cref="ObjectEventArgs.Target" /> or one of its
        /// parent, respective. The object on which
        /// <see cref="GraphicObject.CaptureMouse" /> or
        /// <see cref="GraphicObject.CaptureKey" /> was called essentially
        /// becomes the root of a new hiearchy and is definitely a parent of
        /// the original <see cref="ObjectEventArgs.Target" />.
        /// </summary>
        public GraphicObject CurrentTarget {
            get {
                return _currentTarget;
            }
            set {
                _currentTarget = value;
            }
        }

        /// <summary>
        /// Invokes <see cref="GraphicObject.CaptureMouse" /> on the current
        /// <see cref="ObjectEventArgs.CurrentTarget" />. Further events will
        /// be sent to that object until <see
        /// cref="ObjectEventArgs.ReleaseMouseCapture" /> or an equivalent such
        /// as <see cref="GraphicObject.ReleaseMouseCapture" /> is invoked, or
        /// until further events are triggered by internal mechanisms such as
        /// <see cref="GraphicObject.DoubleClick" /> or
        /// <see cref="GraphicObject.TripleClick" />.
        /// </summary>
        public void CaptureMouse() {
            // Captures for CurrentTarget, not Target, so which object receives later events
            // depends on where propagation currently is.
            View.CaptureMouse(_currentTarget, _layer);
        }
        
        /// <summary>
        /// Invokes <see cref="GraphicObject.ReleaseMouseCapture" /> on the
        /// current <see cref="ObjectEventArgs.CurrentTarget" />.
        /// <para />The event target may have changed in the meantime as a
        /// result of changing focus or modifying the current mouse mode, so
        /// this method may not be strictly equivalent to invoking
        /// <see cref="GraphicObject.ReleaseMouseCapture" /> directly.
        /// </summary>
        public void ReleaseMouseCapture() {
            View.ReleaseMouseCapture();
        }

        /// <summary>
        /// Mouse capture is taken first, then keys; release follows the same order.
        /// </summary>
        internal void CaptureMouseAndKey() {
            CaptureMouse();
            CaptureKey();
        }

        internal void ReleaseMouseAndKeyCapture() {
            ReleaseMouseCapture();
            ReleaseKeyCapture();
        }

        /// <summary>
        /// Invokes <see cref="GraphicObject.CaptureKey" /> on the current
        /// <see cref="ObjectEventArgs.CurrentTarget" />. Further keyboard
        /// events will be sent to that object until <see
        /// cref="ObjectEventArgs.ReleaseKeyCapture" /> or an equivalent such
        /// as <see cref="GraphicObject.ReleaseKeyCapture" /> is invoked.
        /// </summary>
        public void CaptureKey() {
            View.CaptureKey(_currentTarget, _layer);
        }

        /// <summary>
        /// Invokes <see cref="GraphicObject.ReleaseKeyCapture" /> on the
        /// current <see cref="ObjectEventArgs.CurrentTarget" />.
        /// <para />The event target may have changed in the meantime as a
        /// result of changing focus or modifying the current mouse mode, so
        /// this method may not be strictly equivalent to invoking
        /// <see cref="GraphicObject.ReleaseKeyCapture" /> directly.
        /// </summary>
        public void ReleaseKeyCapture() {
            View.ReleaseKeyCapture();
        }

        /// <summary>
        /// Calling this method on the curren target object allows modifying
        /// the view cursor.  When the view cursor is not modified, a default
        /// cursor is determined according to the current view hierarchy and
        /// applied when the event handler exits.
        /// </summary>
        public void SetViewCursor(Cursor cursor) {
            // Marks the cursor as changed so the default computed from the view hierarchy is not
            // applied over it when the handler exits.
            View.CurrentCursor = cursor;
            _cursorChanged = true;
        }

        /// <summary>
        /// Calling this method on the curren target resests the current
        /// cursor and allows the cursor to be recomputed according to the
        /// current view hierarchy.
        /// </summary>
        public void RestoreViewCursor() {
            View.RestoreCursor();
            // Also sets the flag, even though this restores the cursor; the default cursor is then
            // not applied again when the handler exits.
            _cursorChanged = true;
        }
    }

    /// <summary>
    /// Provides data for the KeyDown and KeyUp events.
    /// </summary>
    public class ObjectKeyEventArgs : ObjectEventArgs {
        /// <summary>
        /// KeyCode, KeyData and Modifiers are stored separately as given by the caller and are not
        /// derived from each other here.
        /// </summary>
        internal Keys _key;
        internal Keys _data;
        internal Keys _modifiers;
        
        internal ObjectKeyEventArgs(
            GraphicObject target,
            GraphicLayer layer,
            Keys keyCode,
            Keys keyData,
            Keys modifiers) : base(target, layer) {
            _key = keyCode;
            _data = keyData;
            _modifiers = modifiers;
        }

        /// <summary>
        /// The raw key-code. Use <see cref="ObjectKeyEventArgs.KeyCode" /> to
        /// retrieve the <see cref="Keys" /> enumeration without modifiers.
        /// Use <see cref="ObjectKeyEventArgs.Modifiers" /> with
        /// <see cref="ObjectKeyEventArgs.KeyCode" /> to test for combinations
        /// of the key and other modifiers.
        /// </summary>
        public Keys KeyData {
            get {
                return _data;
            }
        }

        /// <summary>
        /// The key-code. To test for CTRL-. use e.KeyCode == Keys.OemPeriod
        /// &amp;&amp; (e.Modifiers &amp; Keys.Control) != 0.
        /// </summary>
        public Keys KeyCode {
            get {
                return _key;
            }
        }
        
        /// <summary>
        /// The modifier keys. Use <see cref="ObjectKeyEventArgs.KeyCode" /> to
        /// retrieve the key code without any modifiers.
        /// </summary>
        public Keys Modifiers {
            get {
                return _modifiers;
            }
        }
    }

    /// <summary>
    /// Provides data for the <see cref="GraphicObject.KeyPress" /> event.
    /// </summary>
    public class ObjectKeyPressEventArgs : ObjectEventArgs {
        internal char _key;

        internal ObjectKeyPressEventArgs(
            GraphicObject target,
            GraphicLayer layer,
            char key) : base(target, layer) {
            _key = key;
        }

        /// <summary>
        /// The character for the key pressed.
        /// </summary>
        public char KeyChar {
            get {
                return _key;
            }
        }
    }

    /// <summary>
    /// Provides data for mouse events related to objects.
    /// </summary>
    public class ObjectMouseEventArgs : ObjectEventArgs {
        internal int _clicks;
        internal MouseButtons _button;
        /// <summary>
        /// World coordinates of the view; the location properties below map it into object
        /// coordinates.
        /// </summary>
        internal Point2D _loc;

        internal ObjectMouseEventArgs(
            GraphicObject target,
            GraphicLayer layer,
            MouseButtons button,
            Point2D loc,
            int clicks) : base(target, layer) {
            _loc = loc;
            _clicks = clicks;
            _button = button;
        }

        /// <summary>
        /// The mouse button that was pressed.
        /// </summary>
        public MouseButtons Button {
            get {
                return _button;
            }
        }

        /// <summary>
        /// The location of the mouse when the button was clicked. The point is
        /// relative to the "world" coordinate system of the view, i.e.
        /// <see cref="DiagramView.WorldToView(Point2D)" /> would not give a
        /// meaningful result.
        /// </summary>
        /// <remarks>
        /// You may want to use <see cref="ObjectMouseEventArgs.GetTransformToView" />,
        /// <see cref="ObjectMouseEventArgs.CurrentTargetLocation" />, or 
        /// <see cref="ObjectMouseEventArgs.TargetLocation" />.
        /// </remarks>
        public Point2D Location {
            get {
                return _loc;
            }
        }

        /// <summary>
        /// The number of times the mouse was clicked.
        /// </summary>
        public int Clicks {
            get {
                return _clicks;
            }
        }

        /// <summary>
        /// Returns a transformation from the given <see cref="GraphicObject" />
        /// to a "neutral" <i>view</i> coordinate system (which is located at
        /// the upper left corner of the view when not scrolled). Unlike for
        /// <see cref="GraphicObject.GetTransformToView" />, the returned
        /// transform reliably takes all layers and filters of the current
        /// <i>view</i> into account.
        /// <para />Specify the location of the mouse obtained from events
        /// inheriting from <see cref="ObjectMouseEventArgs" />, relative to a
        /// <i>world</i> coordinate system, to obtain a point relative to the
        /// given object.
        /// </summary>
        public Transform GetTransformToView(GraphicObject obj) {
            // Composes the object's own transform with its parent's path to the view through this
            // layer, so the result covers every level from obj up to the view. The object needs a
            // Parent the layer can resolve.
            Transform tx = obj.Transform * _layer.GetTransformToView(obj.Parent);
            return tx;
        }

        /// <summary>
        /// The location of the mouse when the button was clicked. The point is
        /// relative to the coordinate system of
        /// <see cref="ObjectEventArgs.CurrentTarget" />.
        /// </summary>
        public Point2D CurrentTargetLocation {
            get {
                // The inverse maps a world point into CurrentTarget's local coordinates; it throws
                // if CurrentTarget was never set.
                Transform tx = GetTransformToView(CurrentTarget).Inverse();
                return tx.TransformPoint(_loc);
            }
        }

        /// <summary>
        /// The location of the mouse when the button was clicked. The point is
        /// relative to the coordinate system of
        /// <see cref="ObjectEventArgs.Target" />.
        /// </summary>
        public Point2D TargetLocation {
            get {
                Transform tx = GetTransformToView(Target).Inverse();
                return tx.TransformPoint(_loc);
            }
        }
    }

}
