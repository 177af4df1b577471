using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;
namespace ILOG.Diagrammer.Windows.Forms
{
	/// <summary>
	/// Provides a base class used by other interactors that draw a rectangle
	/// interactively and then do something with that rectangle.
	/// </summary>
	public abstract class DragRectangleInteractor : ViewInteractor
	{
		/// <summary>
		/// Constructs a DragRectangleInteractor using the left mouse button.
		/// </summary>
		public DragRectangleInteractor() : this(MouseButtons.Left)
		{
		}

		/// <summary>
		/// Constructs a DragRectangleInteractor using the specified button.
		/// </summary>
		public DragRectangleInteractor(MouseButtons buttons) : base(buttons)
		{
			// The four corners in order are top-left, top-right, bottom-right and bottom-left,
			// once ComputePoints has run.
			_points = new Point2D[4];
		}

		/// <summary>
		/// Gets or sets the aspect ratio of the rectangle being interactively drawn.
		/// </summary>
		/// <value>
		/// The aspect ratio if value is greater than zero, or <c>0</c> 
		/// if there is no fixed ratio.</value>
		[LocalizedCategory("Behavior")]
		[DefaultValue(0f)]
		[LocalizedDescription("DragRectangleInteractor_AspectRatioDescription")]
		public float AspectRatio
		{
			get
			{
				return _ratio;
			}
			set
			{
				// The event is raised only on a real change, so setting the same value is silent.
				if (_ratio != value)
				{
					_ratio = value;
					// Raise changed event.
					OnAspectRatioChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// When overridden in a derived class, raised when the <c>AspectRatio</c> property 
		/// of an object is changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("DragRectangleInteractor_AspectRatioChangedDescription")]
		public event EventHandler AspectRatioChanged
		{
			add
			{
				Events.AddHandler(EventAspectRatioChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventAspectRatioChanged, value);
			}
		}

		/// <summary>
		/// When overridden in a derived class, raises the <c>AspectRatioChanged</c> event.
		/// </summary>
		/// <remarks>
		///  <para>
		///  Notifies registered event handlers that the <c>AspectRatio</c> property of 
		/// this object has changed by raising the <c>AspectRatioChanged</c> event.
		/// </para>
		/// </remarks>
		/// <param name="e">
		///  An <c>EventArgs</c> that contains the event data.
		///  </param>
		protected virtual void OnAspectRatioChanged(EventArgs e)
		{
			FireEvent(EventAspectRatioChanged, e);
		}

		/// <summary>
		/// Gets whether the view can be scrolled at the mouse location. This is a virtual
		/// property that defaults to the auto-scroll setting of the view's selection style.
		/// </summary>
		protected virtual bool CanScroll
		{
			get
			{
				return _view.SelectionLayer.SelectionStyle.AutoScroll;
			}
		}

		/// <summary>
		/// Gets the location of the first mouse-down event that started the rectangle,
		/// in diagram coordinates.
		/// The location is snapped to the grid when snapping applies.
		/// </summary>
		protected Point2D StartPoint
		{
			get
			{
				return _startPt;
			}
		}


		/// <summary>
		/// Gets the rectangle interactively drawn in client coordinates.
		/// </summary>
		protected Rectangle2D DragRectangle
		{
			get
			{
				if (_view != null)
				{
					// The clone keeps the stored diagram-space corners unchanged while they are
					// transformed to client space.
					Point2D[] trPts = (Point2D[])_points.Clone();
					ViewTransform.TransformPoints(trPts);
					return GeometryUtil.GetRectangleFromPoints(trPts);
				}
				// With no view there is no transform, so an empty rectangle is returned.
				return Rectangle2D.Empty;
			}
		}
		/// <summary>
		/// Gets a copy of the four points of the rectangle interactively drawn, 
		/// which are initially equal to the starting point.
		/// </summary>
		/// <remarks>
		/// These points correspond to the corners of the rectangle, in diagram coordinates.
		/// </remarks>
		protected Point2D[] DefPoints
		{
			get
			{
				// Return a copy
				return (Point2D[])_points.Clone();
			}
		}

		///<summary>
		/// Gets or sets the color of the ghost rectangle.
		/// </summary>
		[LocalizedDescription("DragRectangleInteractor_RectangleColorDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(typeof(Color), "WindowText")]
		public Color RectangleColor
		{
			get
			{
				return _ghostColor;
			}
			set
			{
				if (_ghostColor != value)
				{
					_ghostColor = value;
					// Raise changed event.
					OnRectangleColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// When overridden in a derived class, raised when the <c>RectangleColor</c> property 
		/// of an object is changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("DragRectangleInteractor_RectangleColorChangedDescription")]
		public event EventHandler RectangleColorChanged
		{
			add
			{
				Events.AddHandler(EventRectangleColorChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventRectangleColorChanged, value);
			}
		}
		static readonly object EventRectangleColorChanged = new object();

		/// <summary>
		/// When overridden in a derived class, raises the <c>RectangleColorChanged</c> event.
		/// </summary>
		/// <remarks>
		///  <para>
		///  Notifies registered event handlers that the <c>RectangleColor</c> property of 
		/// this object has changed by raising the <c>RectangleColorChanged</c> event.
		/// </para>
		/// </remarks>
		/// <param name="e">
		///  An <c>EventArgs</c> that contains the event data.
		///  </param>
		protected virtual void OnRectangleColorChanged(EventArgs e)
		{
			FireEvent(EventRectangleColorChanged, e);
		}
		/// <summary>
		/// Gets or sets the dash style of the ghost rectangle.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("DragRectangleInteractor_DashStyleDescription")]
		[DefaultValue(DashStyle.Dot)]
		public DashStyle DashStyle
		{
			get
			{
				return _ghostDash;
			}
			set
			{
				if (_ghostDash != value)
				{
					_ghostDash = value;
					OnDashStyleChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// When overridden in a derived class, raised when the <c>DashStyle</c> property 
		/// of an object is changed.
		/// </summary>
		[LocalizedDescription("DragRectangleInteractor_DashStyleChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler DashStyleChanged
		{
			add
			{
				Events.AddHandler(EventDashStyleChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventDashStyleChanged, value);
			}
		}
		static readonly object EventDashStyleChanged = new object();

		/// <summary>
		/// When overridden in a derived class, raises the <c>DashStyleChanged</c> event.
		/// </summary>
		/// <remarks>
		///  <para>
		///  Notifies registered event handlers that the <c>DashStyle</c> property of 
		/// this object has changed by raising the <c>DashStyleChanged</c> event.
		/// </para>
		/// </remarks>
		/// <param name="e">
		///  An <c>EventArgs</c> that contains the event data.
		///  </param>
		protected virtual void OnDashStyleChanged(EventArgs e)
		{
			FireEvent(EventDashStyleChanged, e);
		}
		// key for events raised by properties in this class
		static readonly object EventAspectRatioChanged = new object();
		//snap
		internal virtual bool ShouldSnapToGrid()
		{
			// The base class never snaps. Derived interactors turn snapping on by overriding this.
			return false;
		}

		// mouse-down starts interaction
		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			// A press is ignored if a drag is already under way or it uses a button this
			// interactor does not handle.
			if (!_inOperation && (e.Button & _button) != 0)
			{
                Point2D pt = new Point2D(e.Location.X, e.Location.Y);
				// Snapping is done in client coordinates before the inverse transform. Holding Alt
				// disables it for this event.
				if (ShouldSnapToGrid() && (Control.ModifierKeys & Keys.Alt) == 0)
				{
					pt = _view.SnapToPoint(pt);
				}
				// The start is stored in diagram coordinates so it survives auto-scrolling and
				// zooming during the drag.
				_startPt = ViewTransform.Inverse().TransformPoint(pt);
                // All four corners start on the start point, giving an empty rectangle until the
                // first mouse move.
                _points[0] = _points[1] = _points[2] = _points[3] = _startPt;
				StartInteraction();
			}
		}

		// mouse-move continues interaction
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			if (_inOperation)
			{
				// The old area is taken before the points change. Invalidating the union erases
				// the previous ghost and draws the new one.
				Rectangle oldrect = GetInvalidateRect();
                Point2D pt = new Point2D(e.Location.X, e.Location.Y);
				if (ShouldSnapToGrid() && (Control.ModifierKeys & Keys.Alt) == 0)
				{
					pt = _view.SnapToPoint(pt);
				}
				ComputePoints(pt);
				Rectangle newrect = GetInvalidateRect();
				InvalidateView(Rectangle.Union(oldrect, newrect));
				// Auto-scroll starts only when the selection style allows it. It uses the raw
				// mouse location in client coordinates.
				if (CanScroll)
					View.StartAutoScroll(e.Location, this);
			}
		}

		// mouse-up ends interaction
		protected internal override void OnMouseUp(MouseEventArgs e)
		{
			if (_inOperation && (e.Button & _button) != 0)
			{
				// The ghost area is invalidated before DoIt runs, so the outline disappears on the
				// next repaint.
				Rectangle r = GetInvalidateRect();
				InvalidateView(r);
				try
				{
					// While DoIt runs, DrawGhost draws nothing, so a repaint caused by DoIt never
					// shows the outline.
					_inDoIt = true;
					DoIt();
				}
				finally
				{
					_inDoIt = false;
					// This is in finally so the interaction ends and its state is reset even when
					// DoIt throws.
					StopInteraction(true);
				}
			}
		}
		// key-down aborts interaction when Escape is pressed
		protected internal override void OnKeyDown(KeyEventArgs e)
		{
			if (_inOperation && e.KeyCode == Keys.Escape)
			{
				// Escape only erases the ghost. It ends the interaction with validate false and
				// never calls DoIt.
				InvalidateView(GetInvalidateRect());
				StopInteraction(false);
			}
		}
        // stop interaction
		protected override void StopInteraction(bool validate)
		{
			base.StopInteraction(validate);
			// Resetting the corners makes DragRectangle empty again, so no stale ghost is drawn
			// before the next mouse-down.
			_startPt = (Point2D)Point.Empty;
			_points[0] = _points[1] = _points[2] = _points[3] = Point2D.Empty;
		}
		///<summary>
		/// Computes the points of the rectangle being interactively drawn.
		/// </summary>
		internal void ComputePoints(Point2D loc)
		{
			// All work here is in client coordinates. The start point and corners are kept in
			// diagram coordinates so the ghost stays correct when the view scrolls or zooms
			// mid-drag.
			Point2D[] pt = (Point2D[])_points.Clone();
			ViewTransform.TransformPoints(pt);
			Rectangle2D r = GeometryUtil.GetRectangleFromPoints(pt);
			Point2D p1 = ViewTransform.TransformPoint(_startPt);
			Point2D p2 = loc;
			if (p2.X < p1.X)
			{
				r.X = p2.X;
				r.Width = p1.X - p2.X;
			}
			else
			{
				r.X = p1.X;
				r.Width = p2.X - p1.X;
			}
			if (p2.Y < p1.Y)
			{
				r.Y = p2.Y;
				r.Height = p1.Y - p2.Y;
			}
			else
			{
				r.Y = p1.Y;
				r.Height = p2.Y - p1.Y;
			}

			// A ratio of zero or below leaves the drag free. Otherwise the shorter side is grown
			// to match, never shrunk. With ratio 2 and a 100 x 80 drag, 100 is not above 160, so
			// the width becomes 160.
			if (_ratio > 0)
			{
				// Fix the aspect ratio
				if (r.Width > _ratio* r.Height)
					r.Height = r.Width / _ratio;
				else
					r.Width = _ratio * r.Height;

				// When the mouse is left of or above the start, the rectangle is re-anchored on
				// the start point so the grown side extends away from it. When the mouse is level
				// with the start, r.X equals p2.X as well, so the rectangle is placed to the left
				// or above.
				if (r.X == p2.X)
					r.X = p1.X - r.Width;
				if (r.Y == p2.Y)
					r.Y = p1.Y - r.Height;

			}
			// Derived classes may reshape the rectangle after the aspect ratio is applied, so
			// their result is stored as it is returned.
			r = ValidateRect(r, loc);
			pt[0] = new Point2D(r.Left, r.Top);
			pt[1] = new Point2D(r.Right, r.Top);
			pt[2] = new Point2D(r.Right, r.Bottom);
			pt[3] = new Point2D(r.Left, r.Bottom);
			// The corners go back to diagram coordinates. The new array replaces _points in one
			// step, so readers never see a half-updated set.
			ViewTransform.Inverse().TransformPoints(pt);


			_points = pt;
		}
		/// <summary>
		/// This virtual function validates the rectangle as it is created.
		/// </summary>
		/// <param name="rect">The rectangle being created</param>
		/// <param name="p">The current mouse point</param>
		protected virtual Rectangle2D ValidateRect
			(Rectangle2D rect, Point2D p)
		{
			return rect;
		}
		///<summary>
		/// Returns the area of the interactively-drawn rectangle to invalidate,
		/// in client coordinates.
		/// </summary>
		protected virtual Rectangle GetInvalidateRect()
		{
			Rectangle2D drFloat = DragRectangle;
			return DrawUtil.CropRectangle((RectangleF)drFloat);
		}
		#region Drawing

		// This function draws the ghost rectangle.
		protected internal override void DrawGhost(DrawingContext context)
		{
			// No ghost is drawn during DoIt or outside a drag.
			if (_inDoIt || !_inOperation)
			{
				return;
			}
			Rectangle2D rectFloat = DragRectangle;
			if (rectFloat.IsEmpty)
			{
				return;
			}
			Rectangle rect = DrawUtil.CropRectangle((RectangleF)rectFloat);
			Graphics g = context.Graphics;
			// Pen width 0 draws a one-pixel line at any transform.
			using (Pen p = new Pen(_ghostColor, 0))
			{
				SmoothingMode mode = g.SmoothingMode;
				try
				{
					// Anti-aliasing is turned off so the dotted outline stays crisp. The caller's
					// mode is restored in finally.
					g.SmoothingMode = SmoothingMode.None;
					p.DashCap = DashCap.Flat;
					p.DashStyle = _ghostDash;
					g.DrawRectangle(p, rect.X, rect.Y, rect.Width, rect.Height);
				}
				finally
				{
					g.SmoothingMode = mode;
				}
			}
		}
		#endregion
		// Interactor state data
        internal Point2D[] _points;
		private Point2D _startPt = Point2D.Empty;
		internal float _ratio;
		private Color _ghostColor = SystemColors.WindowText;
		private DashStyle _ghostDash = DashStyle.Dot;
		private bool _inDoIt;
		/// <summary>
		/// When overridden in a derived class, specifies what to do when interaction
		/// is over.
		/// </summary>
		protected abstract void DoIt();
	}
}
