namespace ILOG.Diagrammer.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using ILOG.Diagrammer.Design;
	using ILOG.Diagrammer.Properties;
	using ILOG.Diagrammer.Util;

	/// <summary>
	/// Implements a user interactor that rotates diagram objects in a view.
	/// This interaction temporarily rotates the view. If the user releases the mouse button,
	/// the interaction ends and the rotation is validated.
	/// </summary>
	public class RotateInteractor : ViewInteractor
	{
		#region Constructors

		/// <summary>
		/// Creates a new rotate interactor that uses the left button.
		/// </summary>
		public RotateInteractor() : this(MouseButtons.Left)
		{
		}

		/// <summary>
		/// Creates a new rotate interactor that uses the specified buttons.
		/// </summary>
		/// <param name="button">the mouse buttons</param>
		public RotateInteractor(MouseButtons button) : base(button)
		{ }
		#endregion Constructors

		#region Properties
        /// <summary>
        /// Gets or sets a value indicating whether the document is redrawn constantly.
        /// </summary>
        /// <value><b>true</b> if the document is redrawn constantly; otherwise, <b>false</b>.</value>
        /// <remarks>
        /// If <b>OpaqueEdit</b> is true, rotating is done with actual document drawing.
        /// Otherwise, rotating is done with ghost drawing.
        /// </remarks>
        [System.ComponentModel.DefaultValue(true)]
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("RotateInteractor_OpaqueEditDescription")]
        public bool OpaqueEdit {
			get { 
				return _opaqueEdit; 
			}
			set {
				if (_opaqueEdit != value) {
					_opaqueEdit = value;
					OnOpaqueEditChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the value of the OpaqueEdit property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_OpaqueEditChangedDescription")]
		public event EventHandler OpaqueEditChanged {
			add { Events.AddHandler(EventOpaqueEditChanged, value); }
			remove { Events.RemoveHandler(EventOpaqueEditChanged, value); }
		}

		private static readonly object EventOpaqueEditChanged = new object();

		/// <summary>
		/// Raises the OpaqueEditChanged event.
		/// </summary>
		protected virtual void OnOpaqueEditChanged(EventArgs e)
		{
			FireEvent(EventOpaqueEditChanged, e);
		}

		/// <summary>
		/// Gets or sets the angle step for rotation.
		/// </summary>
        /// <value>The angle step.</value>
        /// <remarks>
        /// The default value is 10 degrees.
        /// </remarks>
        [LocalizedCategory("Behavior")]
        [LocalizedDescription("RotateInteractor_AngleStepDescription")]
        [System.ComponentModel.DefaultValue(10f)]
		public float AngleStep {
			get { 
				return _angleStep; 
			}
			set {
				if (_angleStep != value) {
					_angleStep = value;
					OnAngleStepChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the value of the AngleStep property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_AngleStepChangedDescription")]
		public event EventHandler AngleStepChanged {
			add { Events.AddHandler(EventAngleStepChanged, value); }
			remove { Events.RemoveHandler(EventAngleStepChanged, value); }
		}

		private static readonly object EventAngleStepChanged = new object();

		/// <summary>
		/// Raises the AngleStepChanged event.
		/// </summary>
		protected virtual void OnAngleStepChanged(EventArgs e)
		{
			FireEvent(EventAngleStepChanged, e);
		}

		/// <summary>
		/// Gets or sets the ghost radius.
		/// </summary>
		/// <remarks>
		/// The default value is 50.
		/// </remarks>
        [System.ComponentModel.DefaultValue(50)]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("RotateInteractor_GhostRadiusDescription")]
        public int GhostRadius {
			get { 
				return _radius; 
			}
			set {
				// The radius sets the ghost bounds and the invalidation area, so a zero or
				// negative value is rejected before it is stored.
				if (value <= 0) {
					throw new ArgumentException("Radius must be > 0.");
				}
				if (value != _radius) {
					_radius = value;
					OnGhostRadiusChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the value of the GhostRadius property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_GhostRadiusChangedDescription")]
		public event EventHandler GhostRadiusChanged {
			add { Events.AddHandler(EventGhostRadiusChanged, value); }
			remove { Events.RemoveHandler(EventGhostRadiusChanged, value); }
		}

		private static readonly object EventGhostRadiusChanged = new object();

		/// <summary>
		/// Raises the GhostRadiusChanged event.
		/// </summary>
		protected virtual void OnGhostRadiusChanged(EventArgs e)
		{
			FireEvent(EventGhostRadiusChanged, e);
		}
		/// <summary>
        /// Gets or sets the hover cursor.
		/// </summary>
        /// <value>The hover cursor.</value>
        /// <remarks>
		/// The default value is the cursor defined in the resource file Rotation.cur.
		/// </remarks>
        [LocalizedDescription("RotateInteractor_HoverCursorDescription")]
        [LocalizedCategory("Appearance")]
        public Cursor HoverCursor
        {
			get { 
				return _hoverCursor; 
			}
			set {
				if (_hoverCursor != value) {
					// A null value falls back to the resource cursor, so _hoverCursor is never
					// null.
					_hoverCursor = (value != null) ? value : _defHoverCursor;
					OnHoverCursorChanged(EventArgs.Empty);
				}
			}
		}
		private static readonly Cursor _defHoverCursor = ViewInteractor.GetCursorFromResources(Resources.rotation);

        internal bool ShouldSerializeHoverCursor() {
            return !(_hoverCursor.Equals(_defHoverCursor));
		}

		internal void ResetHoverCursor() {
			HoverCursor = _defHoverCursor;
		}

		/// <summary>
		/// Occurs when the value of the HoverCursor property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_HoverCursorChangedDescription")]
		public event EventHandler HoverCursorChanged {
			add { Events.AddHandler(EventHoverCursorChanged, value); }
			remove { Events.RemoveHandler(EventHoverCursorChanged, value); }
		}

		private static readonly object EventHoverCursorChanged = new object();

		/// <summary>
		/// Raises the HoverCursorChanged event.
		/// </summary>
		protected virtual void OnHoverCursorChanged(EventArgs e)
		{
			FireEvent(EventHoverCursorChanged, e);
		}

		/// <summary>
        /// Gets or sets the rotate cursor.
		/// </summary>
        /// <value>The rotate cursor.</value>
        /// <remarks>
		/// The default value is the value <b>Cursors.Cross</b> of the <see cref="Cursors"/> enumeration.
		/// </remarks>
        [LocalizedDescription("RotateInteractor_RotateCursorDescription")]
        [LocalizedCategory("Appearance")]
        public Cursor RotateCursor
        {
			get { 
				return _rotateCursor; 
			}
			set {
				if (_rotateCursor != value) {
					// A null value falls back to Cursors.Cross, so ShouldSerializeRotateCursor
					// never calls Equals on null.
					_rotateCursor = (value != null) ? value : Cursors.Cross;
					OnRotateCursorChanged(EventArgs.Empty);
				}
			}
		}

        internal bool ShouldSerializeRotateCursor() {
			return !(_rotateCursor.Equals(Cursors.Cross));
		}

		internal void ResetRotateCursor() {
			RotateCursor = Cursors.Cross;
		}

		/// <summary>
		/// Occurs when the value of the RotateCursor property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_RotateCursorChangedDescription")]
		public event EventHandler RotateCursorChanged {
			add { Events.AddHandler(EventRotateCursorChanged, value); }
			remove { Events.RemoveHandler(EventRotateCursorChanged, value); }
		}

		private static readonly object EventRotateCursorChanged = new object();

		/// <summary>
		/// Raises the RotateCursorChanged event.
		/// </summary>
		protected virtual void OnRotateCursorChanged(EventArgs e)
		{
			FireEvent(EventRotateCursorChanged, e);
		}

		/// <summary>
        /// Gets or sets the ghost color.
        /// </summary>
        /// <value>The ghost color.</value>
        /// <remarks>
		/// The default value is SystemColors.WindowText.
		/// </remarks>
        [System.ComponentModel.DefaultValue(typeof(Color), "WindowText")]
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("RotateInteractor_GhostColorDescription")]
        public Color GhostColor {
			get { 
				return _ghostColor; 
			}
			set {
				if (_ghostColor != value) {
					_ghostColor = value;
					OnGhostColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the value of the GhostColor property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_GhostColorChangedDescription")]
		public event EventHandler GhostColorChanged {
			add { Events.AddHandler(EventGhostColorChanged, value); }
			remove { Events.RemoveHandler(EventGhostColorChanged, value); }
		}

		private static readonly object EventGhostColorChanged = new object();

		/// <summary>
		/// Raises the GhostColorChanged event.
		/// </summary>
		protected virtual void OnGhostColorChanged(EventArgs e)
		{
			FireEvent(EventGhostColorChanged, e);
		}

		/// <summary>
        /// Gets or sets the ghost fill color.
		/// </summary>
        /// <value>The ghost fill color.</value>
        /// <remarks>
		/// The default color is Color.FromArgb(160, Color.LightSkyBlue).
		/// </remarks>
        [LocalizedCategory("Appearance")]
        [LocalizedDescription("RotateInteractor_GhostFillColorDescription")]
        public Color GhostFillColor
        {
			get { 
				return _ghostFillColor; 
			}
			set {
				if (_ghostFillColor != value) {
					_ghostFillColor = value;
					OnGhostFillColorChanged(EventArgs.Empty);
				}
			}
		}
		private static readonly Color DefaultFillColor = Color.FromArgb(160, Color.LightSkyBlue);

        internal bool ShouldSerializeGhostFillColor() {
			return !(_ghostFillColor.Equals(DefaultFillColor));
		}

		internal void ResetGhostFillColor() {
			// Sets the field directly, so no GhostFillColorChanged event is raised.
			_ghostFillColor = DefaultFillColor;
		}

		/// <summary>
		/// Occurs when the value of the GhostFillColor property has changed.
		/// </summary>
        [LocalizedCategory("PropertyChanged")]
        [LocalizedDescription("RotateInteractor_GhostFillColorChangedDescription")]
		public event EventHandler GhostFillColorChanged {
			add { Events.AddHandler(EventGhostFillColorChanged, value); }
			remove { Events.RemoveHandler(EventGhostFillColorChanged, value); }
		}

		private static readonly object EventGhostFillColorChanged = new object();

		/// <summary>
		/// Raises the GhostFillColorChanged event.
		/// </summary>
		protected virtual void OnGhostFillColorChanged(EventArgs e)
		{
			FireEvent(EventGhostFillColorChanged, e);
		}

		/// <summary>
		/// Gets or sets the dash style.
		/// </summary>
        /// <remarks>
		/// The default is <b>DashStyle.Dot</b>.
		/// </remarks>
        [LocalizedDescription("RotateInteractor_DashStyleDescription")]
        [System.ComponentModel.DefaultValue(DashStyle.Dot)]
        [LocalizedCategory("Appearance")]
        public DashStyle DashStyle {
			get {
				return _ghostDash;
			}
			set {
				if (_ghostDash != value) {
					_ghostDash = value;
					OnDashStyleChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the value of the DashStyle property has changed.
		/// </summary>
        [LocalizedDescription("RotateInteractor_DashStyleChangedDescription")]
        [LocalizedCategory("PropertyChanged")]
        public event EventHandler DashStyleChanged {
			add { Events.AddHandler(EventDashStyleChanged, value); }
			remove { Events.RemoveHandler(EventDashStyleChanged, value); }
		}

		private static readonly object EventDashStyleChanged = new object();

		/// <summary>
		/// Raises the DashStyleChanged event.
		/// </summary>
		protected virtual void OnDashStyleChanged(EventArgs e)
		{
			FireEvent(EventDashStyleChanged, e);
		}

		#endregion Properties

		#region Event handling

		/// <summary>
		/// Called when the user presses a mouse button while over the view.
		/// </summary>
		/// <param name="args">the event arguments</param>
		protected internal override void OnMouseDown(MouseEventArgs args)
		{
			if ((args.Button & _button) != 0)
            {
                // Both transforms start from the view's current transform, so Escape can restore
                // _prevTransform and a drag with no movement leaves the view unchanged.
                _prevTransform = _view.Transform;
                _currentTransform = _view.Transform;
                _centerPt = new Point2D(args.X, args.Y);
                // The handle starts 50 pixels above the press point and is turned by the view's
                // current angle, so the cursor lands where the existing rotation already points.
                Transform ctr = new Transform((float)GeometryUtil.GetAngleFromTransform(_prevTransform), _centerPt);
                // _origin is the unrotated "12 o'clock" reference that the ghost uses to measure
                // the total angle; _endPt is its rotated copy, used as the drag's zero angle.
                _origin = new Point2D(_centerPt.X, _centerPt.Y - 50);
                _endPt = ctr.TransformPoint(_origin);
                // Moving the cursor onto the handle makes the first drag measure its angle from
                // _endPt rather than from the centre, where the angle would be undefined.
                Cursor.Position = _view.PointToScreen(new Point((int)(_endPt.X), (int)(_endPt.Y)));
                _lastPt = _endPt;
				// Rotation waits until the mouse has moved beyond half the system drag size from
				// the handle.
				_reallyStarted = false;
                StartInteraction();
                // Invalidating here draws the initial ghost even before the first move.
                _view.Invalidate(GetInvalidateRect());
			}
		}

		/// <summary>
		/// Called when the user moves the mouse while over the view.
		/// </summary>
		/// <param name="args">the event arguments</param>
		protected internal override void OnMouseMove(MouseEventArgs args)
		{
			if (_inOperation) 
            {
				Point2D pt = new Point2D(args.X, args.Y);
				if (!_reallyStarted) {
					// See if the mouse has moved more than a few pixels since previous movement
					// This is to ensure that we start dragging only when
					// the user really wanted to drag instead of just letting go of
					// a little jittery hand on the mouse while it is down.
					Size drag = SystemInformation.DragSize;
					// Example: with a DragSize of 4x4, the mouse must move more than 2 pixels on
					// either axis before rotation begins.
					if (Math.Abs(_lastPt.X - pt.X) > drag.Width / 2 || Math.Abs(_lastPt.Y - pt.Y) > drag.Height / 2) {
						// it has indeed moved far enough
						_reallyStarted = true;
					} else 
                    {
						return;
					}
				}
				if (_lastPt != pt) 
                {
                    // The angle is always measured from _endPt, not from the previous mouse
                    // position, so rotation is absolute for this drag and rounding errors do not
                    // build up.
                    float diff = GeometryUtil.GetAngleBetweenVectors(_centerPt, _endPt, _centerPt, pt);
					// Snapping is on by default, and holding Alt turns it off for this move.
					bool snap = (Control.ModifierKeys & Keys.Alt) == 0;
					if (snap && _angleStep != 0) {
						// Truncates toward zero. Example: with a step of 10, 27.5 becomes 20 and
						// -27.5 becomes -20. A step of 0 would divide by zero, so that case skips
						// snapping.
						diff = (int)(diff / _angleStep) * _angleStep;
					}
					// Rotation is always applied to the transform saved at mouse-down, never to
					// the previous frame, so each move replaces the last angle instead of adding
					// to it.
					_currentTransform = _prevTransform.RotateAt(diff, _centerPt);
					if (_opaqueEdit) {
						// In opaque mode the view itself turns on every move; otherwise only the
						// ghost area is repainted and the view keeps its old transform until
						// release.
						RotateView(_currentTransform);
					} else {
                        _view.Invalidate(GetInvalidateRect());
					}
					_lastPt = pt;
				}
			} else {
				SetViewCursor(HoverCursor);
			}
		}

		/// <summary>
		/// Called when the user releases a mouse button while over the view.
		/// </summary>
		/// <param name="args">the event arguments</param>
		protected internal override void OnMouseUp(MouseEventArgs args)
		{
			if (_inOperation) {
				// complete rotation?
				if (!_opaqueEdit && _reallyStarted) {
					RotateView(_currentTransform);
				}
				// Invalidate before stopping, while _centerPt still gives the ghost bounds.
				_view.Invalidate(GetInvalidateRect());
				StopInteraction(true);
			}
		}

		/// <summary>
		/// Called when the user presses a key while the view has the focus.
		/// </summary>
		protected internal override void OnKeyDown(KeyEventArgs args)
		{
			if (_inOperation && args.KeyCode == Keys.Escape) {
				_view.Invalidate(GetInvalidateRect());
				// Cancelling puts back _prevTransform, which undoes any opaque rotation already
				// applied.
				StopInteraction(false);
			}
		}

		#endregion Event handling

		#region Overrides of ViewInteractor

		/// <summary>
		/// Called when the view for this interactor is changed.
		/// </summary>
		/// <param name="args">the old and new view</param>
        protected override void OnViewChanged(ViewChangedEventArgs args) {
			if (args.OldView != null) {
				args.OldView.RestoreCursor();
			}
			if (args.NewView != null) {
				SetViewCursor(HoverCursor);
			}
			base.OnViewChanged(args);
		}

		/// <summary>
		/// Performs the rotation itself by applying the specified
		/// transform to the view.
		/// </summary>
		/// <param name="t">the new view transform</param>
        protected virtual void RotateView(Transform t) {
			_view.Transform = t;
		}
        #endregion
		#region Protected methods

		/// <summary>
		/// Starts an interaction.
		/// </summary>
		protected override void StartInteraction()
		{
			base.StartInteraction();
			SetViewCursor(RotateCursor);
			UpdateStatusBarText();
		}

		/// <summary>
		/// Stops the current interaction.
		/// </summary>
		/// <param name="validate">if true, the operation is validated,
		/// otherwise it is cancelled</param>
		protected override void StopInteraction(bool validate)
		{
            // The cursor is returned to the press point, which it was moved away from at
            // mouse-down.
            Cursor.Position = _view.PointToScreen(new System.Drawing.Point((int)_centerPt.X, (int)_centerPt.Y));
			if (!validate) {
				// Must run before _prevTransform is reset to identity below.
				_view.Transform = _prevTransform;
			}
            // Both transforms are reset so stale values are not carried into the next interaction.
            _currentTransform = _prevTransform = Transform.Identity;
			SetViewCursor(HoverCursor);
			base.StopInteraction(validate);
			UpdateStatusBarText();
		}
        internal override void UpdateStatusBarText() {
            string s = null;
            if (View != null) {
                if (!InOperation) {
                    s = Resources.RotateViewInteractor_Status_Over;
                } else {
                    s = Resources.RotateViewInteractor_Status_InOperation;
                }
            }

            SetStatusBarText(s);
        }
		#endregion Protected methods

		#region Private methods

		private Rectangle GetInvalidateRect()
		{
			Rectangle result = GhostBounds;
			// Three extra pixels cover the 2-pixel ghost pen, which draws past the bounds.
			result.Inflate(3, 3);
			return result;
		}

		#endregion Private methods

        #region Drawing methods
		/// <summary>
        /// Gets the ghost bounds.
        /// </summary>
		/// <value>The ghost bounds.</value>
		protected virtual Rectangle GhostBounds 
        {
			get 
            {
                // Example: a centre at (100,100) with radius 50 gives the square
                // (50,50)-(150,150).
                Rectangle2D bounds = new Rectangle2D(_centerPt, Size2D.Empty);
                bounds.Inflate(_radius, _radius);
                return DrawUtil.CropRectangle(bounds);
			}
		}

		/// <summary>
		/// Draws the interaction ghost.
		/// </summary>
		/// <param name="context">the drawing context</param>
		protected internal override void DrawGhost(DrawingContext context)
		{
            if (_inOperation) {
                Graphics g = context.Graphics;
                Rectangle rgn = GhostBounds;
                // Measured from the unrotated _origin, so the ghost shows the view's total angle,
                // not only this drag. Angles above 180 are folded into -180..180 so the pie sweeps
                // the shorter way.
                Single totalAngle = GeometryUtil.GetAngleBetweenVectors(_centerPt, _origin, _centerPt, _lastPt);
                if(totalAngle > 180f) {
                    totalAngle = totalAngle - 360f;
                }
                // The ghost snaps only while Shift is held, unlike the move handler, which snaps
                // unless Alt is held, so the ghost can differ from the applied angle.
                bool snap = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                if (snap && _angleStep != 0) {
                    totalAngle = (int)(totalAngle / _angleStep) * _angleStep;
                }

                using (Brush brush = new SolidBrush(_ghostFillColor)) {
                    // In GDI+ a start of -90 is straight up, matching _origin above the centre;
                    // positive sweeps go clockwise.
                    g.FillPie(brush, rgn, -90, totalAngle);
                }

                using (Pen pen = new Pen(_ghostColor, 2)) {
                    pen.DashStyle = DashStyle;
                    g.DrawEllipse(pen, rgn.X, rgn.Y, rgn.Width, rgn.Height);
                    // A width of 0 draws the crosshair lines one pixel thick, whatever the view
                    // scale.
                    pen.Width = 0;
                    g.DrawLine(pen,
                        rgn.X + rgn.Width / 2, rgn.Y,
                        rgn.X + rgn.Width / 2, rgn.Bottom);
                    g.DrawLine(pen,
                        rgn.X, rgn.Y + rgn.Height / 2,
                        rgn.Right, rgn.Y + rgn.Height / 2);
                }

                // The inner arc uses a rectangle half the size, centred in the outer one.
                rgn = new Rectangle(rgn.X + rgn.Width / 4, 
                    rgn.Y + rgn.Height / 4, rgn.Width / 2, rgn.Height / 2);
                using (Pen pen = new Pen(_ghostColor)) {
                    g.DrawArc(pen, rgn, -90, totalAngle);
                    Single toRad = GeometryUtil.DegreesToRadians(totalAngle);

                    // Sin and -Cos put angle 0 straight up, the same as the -90 start above.
                    // Example: 90 degrees with radius 50 puts p 50 pixels to the right of the
                    // centre.
                    Point2D p = new Point2D(
                        _centerPt.X + (_radius * (Single)Math.Sin(toRad)),
                        _centerPt.Y + (_radius * -(Single)(Math.Cos(toRad))));

                    g.DrawLine(pen, _centerPt.X, _centerPt.Y, p.X, p.Y);

                }

            }
		}
		#endregion Drawing methods

		#region Fields

		Cursor _hoverCursor = _defHoverCursor;
		Cursor _rotateCursor = Cursors.Cross;
		bool _opaqueEdit = true;
		float _angleStep = 10.0f;
		int _radius = 50;
		Color _ghostColor = SystemColors.WindowText;
		Color _ghostFillColor = DefaultFillColor;
		DashStyle _ghostDash = DashStyle.Dot;

        Point2D _centerPt;
        Point2D _lastPt;
        Point2D _endPt;
        Point2D _origin;
        Transform _prevTransform;
        Transform _currentTransform;
        bool _reallyStarted;
		#endregion Fields
	}
}
