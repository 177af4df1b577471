using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ILOG.Diagrammer;
using ILOG.Diagrammer.Animations;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Properties;

namespace ILOG.Diagrammer.Windows.Forms
{
	/// <summary>
	/// This class allows to zoom in a <see cref="View"/>.
	/// The zoom in operation can be triggered by maintaining a key depressed
	///  (a modifier <see cref="Keys">key</see>) and dragging the mouse
	/// on the <see cref="View"/>. The zoom interactor displays the area that will be
	/// zoomed and automatically invokes a <see cref="View.Zoom(Rectangle)"/> on the view when the left
	/// mouse button is depressed .
	/// </summary>
	public class ZoomInteractor : DragRectangleInteractor
	{
		/// <summary>
		/// Default cursor used when zooming in
		/// </summary>
		static Cursor _defZoomInCursor;
		/// <summary>
		/// Default cursor used when zooming out.
		/// </summary>
		static Cursor _defZoomOutCursor;

		private static readonly object EventAnimationDurationChanged;
		private static readonly object EventZoomOutModifierChanged;
		private static readonly object EventZoomInCursorChanged;
		private static readonly object EventZoomOutCursorChanged;
		private static readonly object EventZoomCursorChanged;

		static ZoomInteractor()
		{
			// Each object serves only as a unique key into the Events handler list.
			EventAnimationDurationChanged = new object();
			EventZoomOutModifierChanged = new object();
			EventZoomInCursorChanged = new object();
			EventZoomOutCursorChanged = new object();
			EventZoomCursorChanged = new object();
			// Loads the resources that contain the two cursors for zooming in and out.
			_defZoomInCursor = GetCursorFromResources(Resources.zoominrect);
			_defZoomOutCursor = GetCursorFromResources(Resources.zoomoutrect);
		}


		/// <summary>
		/// Creates a <see cref="ZoomInteractor"/> that uses the left mouse button to
		/// drag a zoomed in rectangle and uses the shift key to go into zoom out mode.
		/// </summary>
		public ZoomInteractor():
			this(MouseButtons.Left, ModifierKeys.Shift)
		{}

		/// <summary>
		/// Creates a <see cref="ZoomInteractor"/> that uses the given mouse buttons to
		/// drag a zoomed in rectangle and the given modifier to go into zoom out mode.
		/// </summary>
		/// <param name="buttons">The mouse buttons used to drag the rectangle.</param>
		/// <param name="zoomOutModifier">The modifier key that triggers a zoom out.</param>
		public ZoomInteractor(MouseButtons buttons, ModifierKeys zoomOutModifier):
			base(buttons)
		{
			_zoomOutModifier = zoomOutModifier;
		}

		/// <summary>
		/// Possible modifier key to use with the mouse drag operation to trigger a zoom out
		/// operation instead of the classic zoom in.
		/// </summary>
		[Serializable]
		public enum ModifierKeys
		{
			/// <summary>
			/// Use the <see cref="Keys.Shift"/> key for a zoom out operation
			/// </summary>
			Shift,
			/// <summary>
			/// Use the <see cref="Keys.Control"/> key for a zoom out operation
			/// </summary>
			Control
		}

		#region PROPERTIES

		private Cursor _zoomInCursor = _defZoomInCursor;
		private Cursor _zoomOutCursor = _defZoomOutCursor;
		private Cursor _zoomCursor = Cursors.Cross;
		private TimeSpan _animationDuration = TimeSpan.Zero;

		/// <summary>
		/// Gets or sets the animation duration.
		/// </summary>
		/// <value>The animation duration. A zero value disables the animation.</value>
		/// <exception cref="ArgumentException">
		/// value should not be &lt; <see cref="TimeSpan.Zero"/>.
		/// </exception>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("ZoomInteractor_AnimationDurationDescription")]
		[DefaultValue(typeof(TimeSpan), "0:0:0")]
		public TimeSpan AnimationDuration {
			get {
				return _animationDuration;
			}
			set {
				// A negative duration is rejected. Zero is allowed and turns the animation off.
				if (value.Ticks < 0)
					throw new ArgumentException("AnimationDuration should be >= 0");
				// The change event fires only when the value actually changes.
				if (value != _animationDuration) {
					_animationDuration = value;
					OnAnimationDurationChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Notify changes to the <see cref="AnimationDuration"/> property.
		/// </summary>
        [LocalizedDescription("ZoomInteractor_AnimationDurationChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler AnimationDurationChanged
		{
			add {
				Events.AddHandler(EventAnimationDurationChanged, value); }
			remove {
				Events.RemoveHandler(EventAnimationDurationChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="AnimationDurationChanged"/> event.
		/// To be overridden in subclasses if needed.
		/// </summary>
		/// <param name="e">Arguments of the event. Does not contains state when
		/// that event is fired.</param>
		protected virtual void OnAnimationDurationChanged(EventArgs e)
		{
			FireEvent(EventAnimationDurationChanged, e);
		}

		private ModifierKeys _zoomOutModifier;
		/// <summary>
		/// The <see cref="ModifierKeys"/> to use along with the mouse drag to trigger
		/// a zoom out operation instead of the classic zoom in.
		/// </summary>
		[LocalizedDescription("ZoomInteractor_ZoomOutModifierDescription")]
		[LocalizedCategory("Behavior")]
		[DefaultValue(ModifierKeys.Shift)]
		public ModifierKeys ZoomOutModifier {
			get {
				return _zoomOutModifier;
			}
			set {
				if (_zoomOutModifier !=value) {
					_zoomOutModifier = value;
					OnZoomOutModifierChanged(EventArgs.Empty);
				}}
		}

		/// <summary>
		/// Notify changes to the <see cref="ZoomOutModifier"/> property.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("ZoomInteractor_ZoomOutModifierChangedDescription")]
		public event EventHandler ZoomOutModifierChanged {
			add { Events.AddHandler(EventZoomOutModifierChanged, value); }
			remove { Events.RemoveHandler(EventZoomOutModifierChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="ZoomOutModifierChanged"/> event.
		/// To be overridden in subclasses if needed.
		/// </summary>
		/// <param name="e">Arguments of the event. Does not contains state when
		/// that event is fired.</param>
		protected virtual void OnZoomOutModifierChanged(EventArgs e)
		{
			FireEvent(EventZoomOutModifierChanged, e);
		}

		bool _zoomOut;
		/// <summary>
		/// Gets or sets a value indicating whether this instance is in zoom out mode.
		/// </summary>
		/// <value><c>true</c> if this instance operation is zoom out; otherwise, <c>false</c>.</value>
		protected bool ZoomOut {
			get {
				return _zoomOut;
			}
			set {
				_zoomOut = value;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Cursor"/> to display while performing a zoom in operation.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("ZoomInteractor_ZoomInCursorDescription")]
		public Cursor ZoomInCursor {
			get {
				return _zoomInCursor;
			}
			set {
				if (_zoomInCursor != value) {
					// Assigning null falls back to the shared default cursor, so this property
					// never holds null.
					_zoomInCursor = (value == null) ? _defZoomInCursor : value;
					OnZoomInCursorChanged(EventArgs.Empty);
				}
			}
		}

		internal bool ShouldSerializeZoomInCursor() {
			// The designer serializes the cursor only when it differs from the default, by
			// reference.
			return (_zoomInCursor != _defZoomInCursor);
		}

		internal void ResetZoomInCursor() {
			ZoomInCursor = _defZoomInCursor;
		}

		/// <summary>
		/// Notify changes to the <see cref="ZoomInCursor"/> property.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("ZoomInteractor_ZoomInCursorChangedDescription")]
		public event EventHandler ZoomInCursorChanged {
			add { Events.AddHandler(EventZoomInCursorChanged, value); }
			remove { Events.RemoveHandler(EventZoomInCursorChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="ZoomInCursorChanged"/> event.
		/// To be overridden in subclasses if needed.
		/// </summary>
		/// <param name="e">Arguments of the event. Does not contains state when
		/// that event is fired.</param>
		protected virtual void OnZoomInCursorChanged(EventArgs e)
		{
			FireEvent(EventZoomInCursorChanged, e);
		}

		/// <summary>
		/// Gets or sets the <see cref="Cursor"/> to display while performing a zoom out operation.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("ZoomInteractor_ZoomOutCursorDescription")]
		public Cursor ZoomOutCursor {
			get {
				return _zoomOutCursor;
			}
			set {
				if (_zoomOutCursor != value) {
					_zoomOutCursor = (value == null) ? _defZoomOutCursor : value;
					OnZoomOutCursorChanged(EventArgs.Empty);
			}}
		}

		internal bool ShouldSerializeZoomOutCursor() {
			return (_zoomOutCursor != _defZoomOutCursor);
		}

		internal void ResetZoomOutCursor() {
			ZoomOutCursor = _defZoomOutCursor;
		}

		/// <summary>
		/// Notify changes to the <see cref="ZoomOutCursor"/> property.
		/// </summary>
		[LocalizedDescription("ZoomInteractor_ZoomOutCursorChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ZoomOutCursorChanged {
			add { Events.AddHandler(EventZoomOutCursorChanged, value); }
			remove { Events.RemoveHandler(EventZoomOutCursorChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="ZoomOutCursorChanged"/> event.
		/// To be overridden in subclasses if needed.
		/// </summary>
		/// <param name="e">Arguments of the event. Does not contains state when
		/// that event is fired.</param>
		protected virtual void OnZoomOutCursorChanged(EventArgs e)
		{
			FireEvent(EventZoomOutCursorChanged, e);
		}

		/// <summary>
		/// Gets or sets the <see cref="Cursor"/> to display while performing any 
		/// zoom operation.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("ZoomInteractor_ZoomCursorDescription")]
		public Cursor ZoomCursor {
			get {
				return _zoomCursor;
			}
			set {
				if (_zoomCursor != value) {
					// Null falls back to the cross cursor, which is also the default tested by
					// ShouldSerializeZoomCursor.
					_zoomCursor = (value == null) ? Cursors.Cross : value;
					OnZoomCursorChanged(EventArgs.Empty);
				}
			}
		}

		internal bool ShouldSerializeZoomCursor() {
			return (_zoomCursor != Cursors.Cross);
		}

		internal void ResetZoomCursor() {
			ZoomCursor = Cursors.Cross;
		}

		/// <summary>
		/// Notify changes to the <see cref="ZoomCursor"/> property.
		/// </summary>
		[LocalizedDescription("ZoomInteractor_ZoomCursorChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ZoomCursorChanged {
			add { Events.AddHandler(EventZoomCursorChanged, value); }
			remove { Events.RemoveHandler(EventZoomCursorChanged, value); }
		}
		/// <summary>
		/// Raises the <see cref="ZoomCursorChanged"/> event.
		/// To be overridden in subclasses if needed.
		/// </summary>
		/// <param name="e">Arguments of the event. Does not contains state when
		/// that event is fired.</param>
		protected virtual void OnZoomCursorChanged(EventArgs e)
		{
			FireEvent(EventZoomCursorChanged, e);
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Called when the interactor is being attached to or detached from a
		/// <see cref="View"/>. Restores the cursor of the previous view and sets
		/// the zoom in cursor on the new view.
		/// </summary>
		/// <param name="e">Contains the previous and the new view (each may be <c>null</c>).</param>
		protected override void OnViewChanged(ViewChangedEventArgs e)
		{
			// The old view gets its own cursor back before the zoom in cursor is set on the new
			// one.
			if (e.OldView != null) {
				e.OldView.RestoreCursor();
			}
			if (e.NewView != null) {
				SetViewCursor(ZoomInCursor);
			}
			base.OnViewChanged(e);
		}

		/// <summary>
		/// Event method for KeyDown events. Shows the zoom out cursor when the
		/// zoom out modifier is pressed outside of an operation.
		/// </summary>
		/// <param name="e">Contains the keyboard modifier to test in order to update the
		/// cursor.</param>
		protected internal override void OnKeyDown(KeyEventArgs e)
		{
			if (!_inOperation) {
				Keys keys = GetZoomOutKeysModifier();
				// The modifier bit mask is tested here, so the cursor switches even when other
				// modifiers are held as well.
				if ((e.Modifiers & keys) == keys) {
					SetViewCursor(ZoomOutCursor);
				}
			} else
				base.OnKeyDown(e);
		}

		/// <summary>
		/// Event method for KeyUp events. Restores the zoom in cursor when the
		/// zoom out key is released outside of an operation.
		/// </summary>
		/// <param name="e">Contains Key information.</param>
		protected internal override void OnKeyUp(KeyEventArgs e)
		{
			if (!_inOperation) {
				// Key up compares the key code, not the modifier mask. For this reason it needs
				// ShiftKey or ControlKey rather than Shift or Control.
				Keys keys = GetZoomOutKeys();
				if ((e.KeyCode == keys)) {
					SetViewCursor(ZoomInCursor);
				}
			} else
				base.OnKeyUp(e);
		}

		/// <summary>
		/// Starts the interaction and determines whether it is a zoom out operation.
		/// </summary>
		protected override void StartInteraction()
		{
			base.StartInteraction();
			Keys keys = GetZoomOutKeysModifier();
			// The zoom direction is fixed when the drag starts. Pressing or releasing the modifier
			// during the drag does not change it.
			_zoomOut = ((Control.ModifierKeys & keys) == keys);
			UpdateStatusBarText();
			// When the view keeps its aspect ratio, the width to height ratio of the view
			// rectangle is recorded. A zero width or height leaves the previous ratio unchanged,
			// which avoids a division by zero. A ratio of 0 means the aspect ratio is not
			// constrained.
			if (_view.KeepAspectRatio) {
				Rectangle2D viewRectangle = (Rectangle2D)_view.ViewRectangle;
				if ((viewRectangle.Height != 0) && (viewRectangle.Width != 0)) {
					_ratio = viewRectangle.Width / viewRectangle.Height;
				}
			} else {
				_ratio = 0;
			}

		}

		Point _mouseDownPt;
		/// <summary>
		/// Event method for OnMouseDown events.
		/// </summary>
		/// <param name="e">Contains Mouse Press information.</param>
		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			_mouseDownPt = e.Location;
		}

		/// <summary>
		/// Event method for OnMouseMove events.
		/// </summary>
		/// <param name="e">Contains Mouse Move information.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (InOperation) {
				if (_view.CurrentCursor != ZoomCursor) {
					// allows a mouse delta of DragSize.Width/2 before changing cursor
					Size min = SystemInformation.DragSize;
					// The cursor becomes the zoom cursor only after the mouse has moved more than
					// half the system drag size on either axis. With a 4x4 drag size, a move of 3
					// pixels in X is enough.
					bool notFar =
						(Math.Abs(_mouseDownPt.X - e.Location.X) > ((int) (min.Width/2))) ||
								(Math.Abs(_mouseDownPt.Y - e.Location.Y) > ((int) (min.Height/2)));
					if (notFar) {
						SetViewCursor(ZoomCursor);
					}
				}
			} else {
				// Outside an operation, every mouse move resets the cursor to the zoom in cursor.
				SetViewCursor(ZoomInCursor);
			}
		}

		/// <summary>
		/// Returns the modifier mask used in modifier tests. An unknown enum value gives Keys.None,
		/// and an empty mask makes every test report the modifier as pressed.
		/// </summary>
		protected Keys GetZoomOutKeysModifier()
		{
			Keys r;
			switch (_zoomOutModifier) {
				case ModifierKeys.Control:
					r = Keys.Control;
					break;
				case ModifierKeys.Shift:
					r = Keys.Shift;
					break;
				default:
					r = Keys.None;
					break;
			}
			return r;
		}

		/// <summary>
		/// Returns the virtual key code matching the zoom out modifier. Its counterpart above
		/// returns the bit mask, and the two must stay in step for the same enum value.
		/// </summary>
		protected Keys GetZoomOutKeys()
		{
			Keys r;
			switch (_zoomOutModifier) {
				case ModifierKeys.Control:
					r = Keys.ControlKey;
					break;
				case ModifierKeys.Shift:
					r = Keys.ShiftKey;
					break;
				default:
					r = Keys.None;
					break;
			}
			return r;
		}

		private Cursor GetHoverCursor()
		{
			Keys keys = GetZoomOutKeysModifier();
			if ((Control.ModifierKeys & keys) != keys) {
				return _zoomInCursor;
			} else {
				return _zoomOutCursor;
			}
		}

		/// <summary>
		/// Stops the interaction and restores the hover cursor.
		/// </summary>
		/// <param name="validate">Whether the interaction is validated.</param>
		protected override void StopInteraction(bool validate)
		{
			// The direction is cleared before the hover cursor is picked, and that cursor is
			// chosen from the modifiers held at this moment.
			_zoomOut = false;
			SetViewCursor(GetHoverCursor());
			base.StopInteraction(validate);
			UpdateStatusBarText();
		}

		internal override void UpdateStatusBarText()
		{
			string str = null;
			if (View != null) {
				if (!InOperation) {
					// When idle, the status text names the current zoom out modifier. A null text
					// is passed on when no view is attached.
					str = string.Format(Resources.ZoomInteractor_Status_NoOp, GetZoomOutKeysModifier().ToString());
				} else {
					str = Resources.ZoomInteractor_Status_InOp;
				}
			}
			SetStatusBarText(str);
		}

		/// <summary>
		/// Give a chance to implementers to draw something behind the nodes and the
		/// links on a ghost layer. The drawing is then displayed in XOR mode.
		/// </summary>
		/// <param name="context">The graphic context in which to draw the ghost.</param>
		protected internal override void DrawGhost(DrawingContext context)
		{
			// No rubber-band rectangle is drawn while an animation runs, since the view transform
			// is changing under it.
			if (_inAnimation)
				return;
			base.DrawGhost(context);
		}

		bool _inAnimation;

		/// <summary>
		/// Computes the zoom transform and applies it to the view.
		/// </summary>
		protected override void DoIt()
		{
			// While an animation is running, a new zoom request is ignored rather than queued.
			if (_inAnimation)
				return;
			Transform zoomTransform = ComputeZoom();
			ZoomView(zoomTransform);
		}

		protected virtual void ZoomView(Transform t)
		{
			// A positive duration animates from the current transform to the target, and a zero
			// duration sets the target at once.
			if (_animationDuration.Ticks > 0) {
				TransformAnimation ta = new TransformAnimation(_view, "Transform", _view.Transform, t, _animationDuration);
				// This flag is set before the animation starts. Until the Finished handler clears
				// it, DoIt and DrawGhost do nothing, so a second drag cannot start a competing
				// zoom while one is still running.
				_inAnimation = true;
				ta.Start();
				ta.Finished+=new EventHandler(animation_Finished);
				ta.AfterAnimating+=new EventHandler(animation_AfterAnimation);
			} else
				_view.Transform = t;
		}

		void animation_AfterAnimation(object sender, EventArgs e)
		{
			// The view is updated after each animation step so every intermediate transform is
			// repainted.
			_view.Update();
		}

		void animation_Finished(object sender, EventArgs e)
		{
			_inAnimation = false;
		}

		protected Transform ComputeZoom()
		{
			// The stored drag points are cloned before being transformed in place, so the
			// interactor's own point array keeps its original coordinates.
			Point2D [] ipts = (Point2D [])_points.Clone();
			_view.Transform.TransformPoints(ipts);

			// Compute X and Y zoom factors to fit rectangle.
			Rectangle2D orect = GeometryUtil.GetRectangleFromPoints(ipts);
			Size minSize = SystemInformation.DragSize;
			// A drag smaller than the system drag size in both directions is treated as a click:
			// it zooms by the view's default factor instead of fitting a rectangle. For example, a
			// 3x2 pixel drag with a 4x4 drag size takes this branch, while 3x10 does not.
			if ((orect.Width < minSize.Width) && (orect.Height < minSize.Height)) {
				// display default zoom centered on the location
				float factor = View.DefaultZoomFactor;
				// Zooming out by the reciprocal undoes the matching zoom in, so a factor of 2
				// becomes 0.5.
				if (_zoomOut)
					factor = 1 / factor;
				return ViewUtil.GetZoomTransform(new Point((int)orect.X, (int)orect.Y), factor, factor, View.RecenterZoom, View, View.ContentBounds);
			} else {
				// The view zoom area rectangle
				Rectangle vrect = _view.ViewRectangle;

				// Only the size of the view rectangle matters here, so its origin is moved to zero
				// and the mapping starts at the top left corner of the view.
				vrect.X = vrect.Y = 0;

				// The global transformation applies on Model to turn it into
				// a rectangle having the same size as orect
				Transform mt = _zoomOut ?
					new Transform((Rectangle2D)vrect, orect) :
					new Transform(orect, (Rectangle2D)vrect);
				// The view transform that will takes us to model coordinates
				Transform vt = _view.Transform;
				// This is the composition of both
				Transform t = vt * mt;
				return t;
			}
		}

		#endregion
	}
}
