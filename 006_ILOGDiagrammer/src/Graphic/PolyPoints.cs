using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing; 
using System.Drawing.Drawing2D;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic 
{
	/// <summary>
	/// Base class for several shapes whose geometry consists of a polygon made of
	/// <see cref="Point2D"/> instances.
	/// </summary>
	[CreateObjectInteractorAttribute("ILOG.Diagrammer.Windows.Forms.CreatePolyPointsInteractor, ILOG.Diagrammer, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340")]
	[DesignerAttribute("ILOG.Diagrammer.Design.PolyPointsDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
	[SelectionGraphic(typeof(PolyPointsSelectionGraphic))]
	[AnchorAttribute(typeof(PolyPointsAnchor))]
	abstract public class PolyPoints : Shape, IPolyPointsShape {				
		#region IPointsShape Members
		/// <summary>
		/// Creates an instance of <see cref="PolyPoints"/>.
		/// </summary>
		/// <param name="points">The initial collection of points
		/// to add to this object.</param>
		protected PolyPoints(IEnumerable<Point2D> points) {
			_points = new Point2DCollection(points);
			// A fixed-size shape rejects inserts and removals; the flag is read once here, so an
			// override must not depend on state set later in a subclass constructor.
			_points.IsFixedSize = HasFixedNumberOfPoints;
			// Changing and changed handlers bracket every edit, so the empty-to-non-empty flag set
			// in the first is always seen by the second.
			_points.CollectionChanging += new EventHandler(PointsCollectionChanging);
			_points.CollectionChanged += new EventHandler(PointsCollectionChanged);
		}

		///<exclude/>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Unhooking with a new delegate works because delegate equality compares target
				// and method, not the delegate instance.
				_points.CollectionChanging -= new EventHandler(PointsCollectionChanging);
				_points.CollectionChanged -= new EventHandler(PointsCollectionChanged);
			}
			base.Dispose (disposing);
		}

	    /// <summary>
	    /// Returns a bool indicating whether this object can have its number of points modified.
	    /// </summary>
	    [Browsable(false)]
		public virtual bool HasFixedNumberOfPoints {
			get { return false; }
		}

		/// <summary>
		/// Returns <c>true</c> if this graphic is visible ; 
		/// <c>false</c> otherwise.
		/// </summary>
		/// <remarks>
		/// Shapes are visible only if they have at least one point.
		/// </remarks>
		public override bool IsVisible {
			get {
				// A filter with its own bounds keeps a shape with no points visible; otherwise an
				// empty point list hides it whatever Visibility says.
				if (Points.Count == 0 && !HasAFilterWithBounds)
					return false;
				return Visibility == Visibility.Visible;
			}
		}

		///<exclude/>
		public override bool IsCollapsed {
			get {
				if (Points.Count == 0 && !HasAFilterWithBounds)
					return true;
				return Visibility == Visibility.Collapsed;
			}
		}		

		/// <summary>
		/// Returns/sets a bool indicating whether this object's points can be edited
		/// in diagrams.
		/// </summary>
		[LocalizedCategoryAttribute("Behavior"), LocalizedDescriptionAttribute("PolyPoints_CanEditPointsDescription"), Localizable(true)]
		public virtual bool CanEditPoints {
			get {
				// Custom code due to the default value being true :
				return !Properties.Contains(_cannotEditPointsKey);
			}
			set {
				bool oldvalue = CanEditPoints;
				if (value != oldvalue) {
					
					GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, "CanEditPoints");
					OnGraphicChanging(e);
					if (value) {
						Properties.Remove(_cannotEditPointsKey);
					} else {
						Properties[_cannotEditPointsKey] = true;
					}
					OnGraphicChanged(e);
					// Raised after OnGraphicChanged so handlers see the new value already
					// committed.
					OnCanEditPointsChanged(value, oldvalue);
				}
			}
		}

		bool ShouldSerializeCanEditPoints() {
			return (!CanEditPoints);
		}

		void ResetCanEditPoints() {
			CanEditPoints = true;
		}

		/// <summary>
		/// Called after the CanEditPoints property is modified.
		/// </summary>
		/// <param name="newvalue">The new value of the CanEditPoints property.</param>
		/// <param name="oldvalue">The old value of the CanEditPoints property.</param>
		protected virtual void OnCanEditPointsChanged(bool newvalue, bool oldvalue) {
			FireEvent(EventCanEditPointsChanged, EventArgs.Empty);
		}			

		[LocalizedDescriptionAttribute("PolyPoints_CanEditPointsChangedDescription"), LocalizedCategoryAttribute("PropertyChanged")]
		public event EventHandler CanEditPointsChanged {
			add { Events.AddHandler(EventCanEditPointsChanged, value); }
			remove { Events.RemoveHandler(EventCanEditPointsChanged, value); }
		}	

		/// <summary>
		/// Returns the collection of points.
		/// </summary>
		[LocalizedDescriptionAttribute("PolyPoints_PointsDescription")]
		[Editor("ILOG.Diagrammer.Design.Point2DCollectionEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.Drawing.Design.UITypeEditor))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategoryAttribute("Geometry")]
		[Localizable(true)]
		public Util.Collection<Point2D> Points {
			get { 
				// Subclasses may build points lazily; reading through Points triggers that, while
				// GetPoints below does not.
				ComputePointsIfNecessary();
				return _points; 
			}
		}

		internal void SetPoints (ICollection<Point2D> points) {
			// Triggers events for undo/redo :
			((Point2DCollection)Points).Set(points);
		}

		internal Util.Collection<Point2D> GetPoints() {
			// Does not fire validation events :
			return _points; 
		}
		#endregion

		#region Cached geometry
		internal virtual void ComputePointsIfNecessary() {
		}		
		#endregion

		#region SetBounds implementation
		void CheckPointsCache(Transform t, Rectangle2D oldBounds) {
			// The snapshot is kept while resizing repeats under the same transform, so every step
			// scales from the same original points. A new transform or a cleared snapshot starts a
			// fresh baseline.
			if (_pointsOrig == null || _boundsOrigTransform != t) {
				_boundsOrig = oldBounds;
				_boundsOrigTransform = t;
				_pointsOrig = _points.ToArray();
			}
		}			
		#endregion

		#region Base class overrides.
		/// <summary>
		/// Called when the transform is changed.
		/// </summary>
		///<exclude/>
		protected override void OnTransformChanged(Transform newvalue, Transform oldvalue) {
			// A transform change outside a resize drops the snapshot unless the baseline was taken
			// under identity, where the transform does not enter the stored points.
			if (!_resizing && !_boundsOrigTransform.IsIdentity)
				_pointsOrig = null; 
			// A pure scale leaves cached bounds usable, so only other transform changes clear
			// them.
			if (!Transform.IsAScale(newvalue, oldvalue))
				InvalidateBounds();
			base.OnTransformChanged(newvalue, oldvalue);
		}

		void PointsCollectionChanging(object sender, EventArgs e) {
			// Recorded before the change so the changed handler can tell when the shape goes from
			// empty to not empty.
			if (_points.Count == 0)
				Properties[_emptyShapeDataKey] = true;
			OnGraphicChanging(GraphicChange.GeometryBounds);
		}

		void PointsCollectionChanged(object sender, EventArgs e) {
			OnPointsChanged();
			// A transition to or from empty changes more than the bounds, so styles and geometry
			// are invalidated as well; a plain edit only touches geometry bounds.
			if (_points.Count == 0 || Properties.Contains(_emptyShapeDataKey))
				// From not empty to empty ; or from empty to not empty.
				{
					Properties.Remove(_emptyShapeDataKey);
					// Changes flags	
					OnGraphicChanged(GraphicChange.Geometry | GraphicChange.StyledBounds | 
						GraphicChange.Styles | GraphicChange.Bounds | GraphicChange.GeometryBounds);	
				} else {
					// Changes bounds
					OnGraphicChanged(GraphicChange.GeometryBounds);
				}	
		}

		/// <summary>
		/// Called whenever this object's point array is changed.
		/// </summary>
		///<exclude/>
		protected virtual void OnPointsChanged() {
			// Outside a resize the snapshot of original points is stale and is dropped; during
			// SetBoundsWithPoints it must survive so the next step avoids drift.
			if (!_resizing) {
				_pointsOrig = null;
				InvalidateBounds();
				InvalidatePathAndCache();
			} else {
				InvalidateBounds();
				InvalidatePathAndCache();
			}

			FireEvent(EventPointsChanged, System.EventArgs.Empty);
		}

		/// <summary>
		/// Raised after <see cref="Points"/> is changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged"), LocalizedDescriptionAttribute("PolyPoints_PointsChangedDescription")]
		public event EventHandler PointsChanged {
			add { Events.AddHandler(EventPointsChanged, value); }
			remove { Events.RemoveHandler(EventPointsChanged, value); }
		}
		
		/// <summary>
		/// Returns <c>true</c> if the path is closed; <c>false</c> otherwise.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsClosed {
			get { return false; }
		}

		void InvalidateBounds() {
			_boundsCache = null;
		}

		///<exclude/>
		protected override Rectangle2D GetGeometryBounds() {
			return GetBounds(Transform.Identity);
		}

		///<exclude/>
		public override Rectangle2D GetBounds(Transform t) {
			Rectangle2D r;
			// Bounds are cached per transform; the cache is cleared whenever points or a
			// non-scaling transform change.
			if (_boundsCache != null && _boundsCache.GetValue(t, out r))
				return r;
			Point2D[] points = Points.ToArray();
			// Transforming the copy leaves the live points untouched.
			t.TransformPoints(points);
			r = GeometryUtil.GetRectangleFromPoints(points);
			if (_boundsCache == null)
				_boundsCache = new BoundsCache(true);
			_boundsCache.AddValue(t, r);
			return r;
		}

		///<exclude/>
		protected override void SetGeometryBounds(Rectangle2D rect) {
			Rectangle2D oldBounds = GetGeometryBounds();
			// Skipping an unchanged rectangle avoids an undoable edit that does nothing.
			if (oldBounds == rect)
				return;
			SetBoundsWithPoints (Transform.Identity, GeometryBounds, rect);
		}

		///<exclude/>
		public override void SetBounds(Transform t, Rectangle2D rect) {
			Rectangle2D oldBounds = GetBounds(t);
			if (oldBounds == rect)
				return;

			// Zoom mode resizes through the transform and leaves the points alone.
			if (ResizeMode == Diagrammer.ResizeMode.Zoom) {
				SetBoundsWithTransform (t, oldBounds, rect);
				return;
			}

			SetBoundsWithPoints (t, oldBounds, rect);
		}

		private void SetBoundsWithPoints (Transform t, Rectangle2D oldBounds, Rectangle2D newBounds) {
			// Store our points and our bounds to avoid drift :
			CheckPointsCache(t, oldBounds);

			// Transform matrix : shared with resizing code :  
			Diagrammer.Transform tm = GeometryUtil.ComputeNonNullTransform(_boundsOrig, newBounds);
			// Conjugating by t applies the rectangle mapping, computed in t's space, back in the
			// shape's own space: t * tm * t⁻¹.
			tm = t * tm;
			tm *= t.Inverse();
			
			// Transform points :
			Point2D[] points = (Point2D[]) _pointsOrig.Clone();
			tm.TransformPoints(points);
			// The flag keeps OnPointsChanged from dropping the snapshot while these points are
			// written.
			_resizing = true;
			try {
				_points.Set(points);
			} finally { 
				_resizing = false; 
			}			
		}
		#endregion

		/// <summary>
		/// Computes this object's custom anchors.
		/// </summary>
		///<exclude/>
		public override ICollection<Anchor> GetDefaultAnchors() {
			ICollection<Anchor> anchors = new List<Anchor>();
			int count = Points.Count;
			const int NUMBER_OF_ANCHORS = 100; 
			for (int i = 0; i < count; i++) {
				// Up to 200 points each get an anchor; above that only every (count / 200)th
				// point. For example, 1000 points give every 5th point, 200 anchors.
				if (count <= 2 * NUMBER_OF_ANCHORS ||
					(i % (count / (2 * NUMBER_OF_ANCHORS))) == 0) {
					anchors.Add(new PolyPointsAnchor(i));
				}
			}
			// Closed shapes also get a whole-shape anchor.
			if (IsClosed) anchors.Add(new ShapeAnchor());
			
			return anchors;
		}
		
		private static readonly object _emptyShapeDataKey = new object();
		private static readonly object _cannotEditPointsKey = new object();
		private Point2DCollection _points;
		private Point2D[] _pointsOrig;
		private Rectangle2D _boundsOrig;
		private Transform _boundsOrigTransform;
		private bool _resizing;
		private BoundsCache _boundsCache;

		static readonly object EventPointsChanged = new object();	
		static readonly object EventCanEditPointsChanged = new object();	
	}

	/// <summary>
	/// Base class for all curves.
	/// </summary>
	[Designer("ILOG.Diagrammer.Design.CurveBaseDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
	abstract public class CurveBase : PolyPoints, ICurveShape {						
		internal static Stroke _defaultStroke;		
		private float _tension = 0.5f;
		
		// Initializes the default stroke shared by all instances.
		static CurveBase() {
			// User must not be able to modify this
			_defaultStroke = new Stroke(Color.Black, 1.0f);
			// Curves always use round joins; the Stroke setter below forces this on any stroke
			// assigned.
			_defaultStroke.LineJoin = LineJoin.Round;
			// Frozen because one instance is shared by every curve.
			_defaultStroke.Freeze();
		}

		/// <summary>
		/// Creates an instance of <see cref="CurveBase"/>.
		/// </summary>
		/// <param name="points">The initial collection of points
		/// to add to this object.</param>
		protected CurveBase(IEnumerable<Point2D> points) 
			: base(points)
		{
			Stroke = _defaultStroke;
		}

		/// <summary>
		/// <para>Sets/Returns the object stroke.</para>
		/// </summary>
		/// <remarks>
		///  Do not modify this graphic object in the setter implementation of a subclass.
		/// </remarks>
		public override Stroke Stroke {
			get { return base.Stroke; }
			set {
				if (value != null && value.LineJoin != LineJoin.Round) {
					// Mutable is read into a flag named isFrozen; in that case the stroke is
					// cloned before LineJoin changes and the clone is frozen, otherwise the given
					// object is changed in place.
					bool isFrozen = value.Mutable;
					if (!isFrozen) 
						value = (Stroke) value.Clone();
					value.LineJoin = LineJoin.Round;
					if (!isFrozen)
						value.Freeze();
				}
				base.Stroke = value;
			}	
		}

		bool ShouldSerializeStroke() {
			// A shared stroke or a null stroke is always written out; otherwise it is written only
			// when it differs from the default.
			return Stroke == null || Stroke.IsShared || !(_defaultStroke.Equals(Stroke));
		}

		void ResetStroke() {
			Stroke = _defaultStroke;
		}

		/// <summary>
		/// Tension of the curve.
		/// </summary>
		[LocalizedCategoryAttribute("Appearance")]
		[DefaultValueAttribute(0.5f)]
		[LocalizedDescriptionAttribute("Curve_TensionDescription")]
		[Localizable(true)]
		public float Tension {
			get { return _tension; } 
			set {
				if (_tension != value) {
					float oldvalue = _tension;
					GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, 
						GraphicChange.StyledBounds, "Tension");
					OnGraphicChanging(e);
					_tension = value;
					// Called between the changing and changed notifications so the path is
					// invalidated before listeners repaint.
					OnTensionChanged(value, oldvalue);
					OnGraphicChanged(e);					
				}
			}
		}

		/// <summary>
		/// Called after the tension value is modified.
		/// </summary>
		/// <param name="newvalue">The new value of the <see cref="Tension"/> property.</param>
		/// <param name="oldvalue">The old value of the <see cref="Tension"/> property.</param>
		protected virtual void OnTensionChanged(float newvalue, float oldvalue) {
			InvalidatePathAndCache();
			FireEvent(EventTensionChanged, System.EventArgs.Empty);
		}

		/// <summary>
		/// Raised when the Tension value changes.
		/// </summary>
		[LocalizedDescriptionAttribute("CurveBase_TensionChangedDescription"), LocalizedCategory("PropertyChanged")]
		public event EventHandler TensionChanged {
			add { Events.AddHandler(EventTensionChanged, value); }
			remove { Events.RemoveHandler(EventTensionChanged, value); }
		}

		static readonly object EventTensionChanged = new object();
	}

	/// <summary>
	/// Represents a closed curve.
	/// </summary>
	/// <seealso cref="Curve"/>
	[LocalizedDescriptionAttribute("ClosedCurveDescription")]
	public class ClosedCurve : CurveBase {		
		private FillMode _fillMode = FillMode.Alternate;

		/// <summary>
		/// Creates a <see cref="ClosedCurve"/>.
		/// </summary>
		public ClosedCurve() 
			: this (new Point2D[0])
		{ }

		/// <summary>
		/// Creates a <see cref="ClosedCurve"/>.
		/// </summary>
		/// <param name="points">The initial collection of points
		/// to add to this object.</param>
		public ClosedCurve(IEnumerable<Point2D> points) 
			: base(points)
		{ }

		/// <summary>
		/// <para>Sets/Returns the fill mode.</para>
		/// </summary>
		[StyleProperty(true)]
		[DefaultValueAttribute(FillMode.Alternate)]
		[Localizable(true)]
		[LocalizedDescription("Curve_FillModeDescription"), LocalizedCategory("Appearance")]
		public FillMode FillMode {
			get { return _fillMode; } 
			set {
				if (value != _fillMode) {
					FillMode oldvalue = _fillMode;
					GraphicChangeEventArgs e = new GraphicChangeEventArgs(this, GraphicChange.Geometry, "FillMode");
					OnGraphicChanging(e);
					_fillMode = value;
					OnFillModeChanged(value, oldvalue);
					OnGraphicChanged(e);					
				}
			}
		}
		
		/// <summary>
		/// Called when the FillMode value is changed.
		/// </summary>
		/// <param name="newvalue">The new value of the FillMode property.</param>
		/// <param name="oldvalue">The old value of the FillMode property.</param>
		protected virtual void OnFillModeChanged(FillMode newvalue, FillMode oldvalue) {
			InvalidatePathAndCache();
			FireEvent(EventFillModeChanged, System.EventArgs.Empty);
		}	
		
		/// <summary>
		/// Raised when the fill mode changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("ClosedCurve_FillModeChangedDescription")]
		public event EventHandler FillModeChanged {
			add { Events.AddHandler(EventFillModeChanged, value); }
			remove { Events.RemoveHandler(EventFillModeChanged, value); }
		}

		/// <summary>
		/// Returns <c>true</c> if the path is closed; <c>false</c> otherwise.
		/// </summary>
		[Browsable(false)]
		public override bool IsClosed {
			get { return true; }
		}	

		///<exclude/>
		protected override void UpdateGraphicsPath(GraphicsPath path) {
			Shape.AddCurveShape(path, Points, Tension, true);
			path.FillMode = FillMode;						
		}

        static readonly object EventFillModeChanged = new object();
	}
	
	/// <summary>
	/// Represents a Curve.
	/// </summary>
	/// <seealso cref="ClosedCurve"/>
	[LocalizedDescriptionAttribute("CurveDescription")]
	public class Curve : CurveBase { 
		/// <summary>
		/// Creates a <see cref="Curve"/>.
		/// </summary>
		public Curve() 
			: this (new Point2D[0])
		{				
		}

		/// <summary>
		/// Creates a <see cref="Curve"/>.
		/// </summary>
		/// <param name="points">The initial collection of points
		/// to add to this object.</param>
		public Curve(IEnumerable<Point2D> points) 
			: base (points)
		{ }

		///<exclude/>	
		protected override void UpdateGraphicsPath(GraphicsPath path) {
			Shape.AddCurveShape(path, Points, Tension, false);			
		}
	}

	/// <summary>
	/// Represents a Bezier curve.
	/// </summary>
	[LocalizedDescriptionAttribute("BezierCurveDescription")]
	[SelectionGraphicAttribute(typeof(BezierSelectionGraphic))]
	public class BezierCurve : PolyPoints { 
		/// <summary>
		/// Creates a <see cref="BezierCurve"/>.
		/// </summary>
		public BezierCurve() 
			: base(new Point2D[0])
		{ }

		/// <summary>
		/// Creates a <see cref="BezierCurve"/>.
		/// </summary>
		/// <param name="points">The initial collection of points
		/// to add to this object.</param>
		public BezierCurve(IEnumerable<Point2D> points)
			: base(points)
		{ }

		///<exclude/>
		protected override void UpdateGraphicsPath(GraphicsPath path) {
			Shape.AddBezierCurveShape(path, Points);
		}
	}
}
