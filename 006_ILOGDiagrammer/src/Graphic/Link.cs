/*
 * Models a connector drawn between two graphic objects, whose end points come from anchors or from
 * stored start and end points, and lazily routes, paints, hit-tests and measures it. Setters and
 * anchor, arrow and border events only call InvalidateLinkPoints, which clears LINK_POINTS_VALID
 * and drops the cached path. The next GetBounds or ComputeStyledBounds call runs
 * ComputePointsIfNecessary, which goes through ComputeLinkPoints and SetLinkPoints to store the
 * routed points through SetPoints. CHANGED_LOCK is held during that store so OnPointsChanged does
 * not treat routed points as user edits. UpdateGraphicsPath turns the points into a path with
 * arrow offsets, rounded corners, curves, crossing gaps and text cuts, and RenderStroke draws it
 * with its border and arrows. Per-instance state lives in the ushort _flags bit set and in the
 * inherited Properties bag, keyed by private static objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using ILOG.Diagrammer;
using ILOG.Diagrammer.Design;
using ILOG.Diagrammer.Util;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// Represents a link between two graphic objects.
	/// </summary>
	/// <include file='Link.xml' path='Links/Class[@name="Link"]/remarks'/>
	[SelectionGraphic(typeof(LinkSelectionGraphic))]
	[Designer("ILOG.Diagrammer.Design.LinkDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner))]
	[CreateObjectInteractor("ILOG.Diagrammer.Windows.Forms.CreateLinkInteractor, ILOG.Diagrammer, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340")]
	[LocalizedDescription("LinkDescription")]
	[Anchor(typeof(PolylineAnchor))]
	public class Link : PolyPoints, ILink, ICrossable, IQueryOutlinePath, ISupportInitialize
	{
		#region Testing Flags

		// state flags
		private ushort _flags = (ushort)(CUT_AT_TEXT | CARDINAL_SPLINE);

		// per instance flags
		private static readonly ushort CHANGED_LOCK	= 0x0001;
		/// <summary>
		/// Each flag below is a distinct bit of _flags, whose initial value turns on CUT_AT_TEXT
		/// and CARDINAL_SPLINE so both properties start true, matching their DefaultValue(true).
		/// COMPUTING_POINTS is held for the whole of ComputePointsIfNecessary; while it is set,
		/// OnGraphicChanging and OnGraphicChanged return at once and a nested compute request is
		/// ignored.
		/// </summary>
		private static readonly ushort COMPUTING_POINTS	= 0x0002;
		private static readonly ushort CURVED 		= 0x0004;
		private static readonly ushort CUT_AT_TEXT 	= 0x0008;
		/// <summary>
		/// Set by OnPointsChanged when the point list becomes empty; SetLinkPoints then returns
		/// without routing until points are set again.
		/// </summary>
		private static readonly ushort POINTS_CLEARED = 0x0010;
		private static readonly ushort CARDINAL_SPLINE = 0x0020;
		private static readonly ushort BEVEL_BORDER = 0x0040;
		private static readonly ushort COLLAPSED = 0x0080;
		private static readonly ushort HAS_SUB_FIGURES = 0x0100;
		/// <summary>
		/// Cleared by InvalidateLinkPoints and set after ComputeLinkPoints runs; while set,
		/// ComputePointsIfNecessary does nothing.
		/// </summary>
		private static readonly ushort LINK_POINTS_VALID = 0x0200;
		private static readonly ushort ORTHOGONAL_EDITABLE = 0x0400;
		/// <summary>
		/// Held between BeginEditingPoints and EndEditingPoints so routing does not overwrite
		/// points the user is dragging.
		/// </summary>
		private static readonly ushort EDITING_INTERACTIVELY = 0x0800;
		/// <summary>
		/// Set only for the duration of SetGeometryBounds and SetBounds; OnPointsChanged reads it
		/// to decide whether to capture the moved points as _internalPoints.
		/// </summary>
		private static readonly ushort MOVING = 0x1000;
		private static readonly ushort INITIALIZING = 0x2000;
		/// <summary>
		/// Set by AnchorHasChanged while an anchored object itself changed; SetLinkPoints then
		/// writes adjusted neighbour points back into _internalPoints of an editable orthogonal
		/// link.
		/// </summary>
		private static readonly ushort NODE_CHANGED = 0x4000;
		// per instance measurements
		private const float _bridgeSize = 3f;
		/// <summary>
		/// Tolerance for treating two coordinates as equal, used when snapping nearly aligned end
		/// points, comparing origins and accepting segment intersections.
		/// </summary>
		internal const float epsilon = 0.001f;
		#endregion

		#region Fields

		/// <summary>
		/// The anchors this link is connected to; they are changed only through SetStartAnchor and
		/// SetEndAnchor, which keep event subscriptions and Connect/Disconnect calls balanced.
		/// </summary>
		private Anchor _startAnchor;
		private Anchor _endAnchor;
		/// <summary>
		/// Last positions computed from the anchors, in the link's local frame. StartPoint and
		/// EndPoint return them when anchor serialization is suppressed, and AnchorDisposed copies
		/// them into the stored points so the end stays where it was drawn.
		/// </summary>
		private Point2D _startAnchorPoint;
		private Point2D _endAnchorPoint;
		/// <summary>
		/// Stored end positions used when an end has no usable anchor; they default to (0,0) and
		/// (100,0), giving a 100-unit horizontal link.
		/// </summary>
		private Point2D _startPoint = _defaultStartPoint;
		private Point2D _endPoint = _defaultEndPoint;
		private Rectangle2D _bounds;
		/// <summary>
		/// Copy of points edited by the user. For Free links only its first and last entries are
		/// replaced on each routing, so interior bends survive anchor moves.
		/// </summary>
		private Point2D[] _internalPoints;
		private LinkShapeType _shapeType = LinkShapeType.Free;
		/// <summary>
		/// Transform for which _borderPath was built; ComputeBorder reuses the cached path only
		/// when asked for this same transform.
		/// </summary>
		private Transform _borderPathTransform;
		/// <summary>
		/// Private keys into the Properties bag; the presence of an entry, not its value, marks
		/// that the matching anchor is not serialized.
		/// </summary>
		private object _dontSerializeStartAnchor = new object();
		private object _dontSerializeEndAnchor = new object();

		/// <summary>
		/// Standard dash patterns in units of pen width, used by DrawPipeOrNeon to rescale dashes
		/// on each concentric pass, since the pen only exposes a pattern array for custom dashes.
		/// </summary>
		private static readonly float[] _dash = { 3f, 1f };
		private static readonly float[] _dash_dot = { 3f, 1f, 1f, 1f };
		private static readonly float[] _dash_dot_dot = { 3f, 1f, 1f, 1f, 1f, 1f };
		private static readonly float[] _dot = { 1f, 1f };

		/// <summary>
		/// Keys for the Events handler list; each public event's add and remove accessors use
		/// exactly one of these objects.
		/// </summary>
		private static readonly object EventOrthogonalSpacingChanged = new object();
		private static readonly object EventCanEditOrthogonalShapeChanged = new object();
		private static readonly object EventShapeTypeChanged = new object();
		private static readonly object EventBorderStrokeChanged = new object();
		private static readonly object EventBevelBorderChanged = new object();
		private static readonly object EventFillEffectChanged = new object();
		private static readonly object EventStartArrowChanged = new object();
		private static readonly object EventEndArrowChanged = new object();
		private static readonly object EventCrossingStyleChanged = new object();
		private static readonly object EventCrossingSizeChanged = new object();
		private static readonly object EventCutAtTextChanged = new object();
		private static readonly object EventRadiusChanged = new object();
		private static readonly object EventTextItemsChanged = new object();
		private static readonly object EventStartAnchorChanged = new object();
		private static readonly object EventEndAnchorChanged = new object();
		private static readonly object EventCurvedChanged = new object();
		private static readonly object EventCardinalSplineChanged = new object();
		private static readonly object EventCurveTensionChanged = new object();
		#endregion

		#region Constructors & Destructor
		//-----------------------------------------------------------------------
		// constructors & destructors
		//-----------------------------------------------------------------------

		static Link()
		{
			// The default stroke and end arrow are single static instances assigned to every new
			// Link, so they are frozen once here before any instance receives them.
			_defaultStroke.Freeze();
			_defaultEndArrow.Freeze();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Link"/> class.
		/// </summary>
		public Link(): base(new Point2D[0])
		{
			// These defaults are what ShouldSerializeStroke and ShouldSerializeEndArrow compare
			// against, so a freshly created link serializes neither.
			Stroke = _defaultStroke;
			EndArrow = _defaultEndArrow;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Link"/> class whose
		/// origin and end points are the edges of the specified objects.
		/// </summary>
		/// <param name="startAnchor">
		/// The anchor from which the link originates. <code>null</code> if the
		/// link should not be anchored at its origin.
		/// </param>
		/// <param name="endAnchor">
		/// The anchor at which the link ends. <code>null</code> if the link
		/// should not be anchored at its end.
		/// </param>
		public Link(Anchor startAnchor, Anchor endAnchor) : this()
		{
			// The private setters are used so construction raises no change notifications; routing
			// happens on the first bounds query.
			SetStartAnchor(startAnchor);
			SetEndAnchor(endAnchor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Link"/> class whose
		/// origin and end points are the edges of the specified objects.
		/// </summary>
		/// <param name="start">
		/// The object from which the link originates. <code>null</code> if the
		/// link should not be anchored at its origin.
		/// </param>
		/// <param name="end">
		/// The object at which the link ends. <code>null</code> if the link
		/// should not be anchored at its end.
		/// </param>
		public Link(GraphicObject start, GraphicObject end) : this()
		{
			// A null object leaves that end unanchored; otherwise the object's automatic bounds
			// anchor is reused or added to it.
			SetStartAnchor(start != null ? GetOrCreateAnchor(start) : null);
			SetEndAnchor(end != null ? GetOrCreateAnchor(end) : null);
		}

		/// <summary>
		/// Disposes the unmanaged and managed resources used by
		/// this object.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Both anchors are detached before the base dispose so they drop their connection to
			// this link and stop raising events into it; finally guarantees the base dispose runs
			// even if detaching throws.
			try
			{
				SetStartAnchor(null);
				SetEndAnchor(null);
				// Border handlers exist only for mutable strokes, mirroring the subscription in
				// the BorderStroke setter.
				if (disposing && _borderStroke != null && _borderStroke.Mutable)
				{
					_borderStroke.Changing -= BorderIsChanging;
					_borderStroke.Changed -= BorderHasChanged;
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		#endregion

		#region Common Properties

		/// <summary>
		/// The casts are needed because C# bitwise operators on ushort produce int; clearing uses
		/// the complement, so SetFlag(CURVED,false) on 0x0024 gives 0x0020.
		/// </summary>
		internal void SetFlag(ushort flag, bool value)
		{
			if (value)
				_flags = (ushort)(_flags | flag);
			else
				_flags = (ushort)(_flags & (~flag));
		}

		internal bool GetFlag(ushort flag)
		{
			return (_flags & flag) != 0;
		}

		/// <summary>
		/// Clearance that ComputeOrthogonal keeps around node bounds; with the default 20 and a
		/// start box whose top is at y=100, a detour above it runs at y=80.
		/// </summary>
		private float _orthogonalSpacing = 20;

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="OrthogonalSpacing"]/doc/*'/>
		[DefaultValue(20f)]
		[Localizable(true)]
		[LocalizedDescription("Link_OrthogonalSpacingDescription")]
		[LocalizedCategory("Behavior")]
		public float OrthogonalSpacing
		{
			get { return _orthogonalSpacing; }
			set 
			{
				var old = _orthogonalSpacing;
				if (value != old)
				{
					// The single args object is passed to both the changing and changed
					// notifications around the field update; GeometryBounds tells the base that
					// bounds must be recomputed.
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "OrthogonalSpacing");
					OnGraphicChanging(_);
					_orthogonalSpacing = value;
					OnOrthogonalSpacingChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}
		/// <summary>
		/// Notifies listeners when the <b>OrthogonalSpacing</b> property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="OrthogonalSpacingChanged"]/doc/*'/>
		protected virtual void OnOrthogonalSpacingChanged(float newvalue, float oldvalue)
		{
			// Invalidation only marks the points stale; the reroute with the new spacing happens
			// on the next bounds query.
			InvalidateLinkPoints();
			FireEvent(EventOrthogonalSpacingChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the OrthogonalSpacing property value changes.
		/// </summary>
		[LocalizedDescription("Link_OrthogonalSpacingChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler OrthogonalSpacingChanged
		{
			add { Events.AddHandler(EventOrthogonalSpacingChanged, value); }
			remove { Events.RemoveHandler(EventOrthogonalSpacingChanged, value); }
		}

		/// <summary>
		/// Gets or sets the stroke used to paint the outline of this <see cref="Link"/>.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="Stroke"]/doc/*'/>
		public override Stroke Stroke 
		{
			get { return base.Stroke; }
			set { base.Stroke = value; }
		}

		/// <summary>
		/// The stroke is written out when it is null, shared, or not equal to the default; an
		/// unshared stroke equal to the default is skipped.
		/// </summary>
		private bool ShouldSerializeStroke()
		{
			return Stroke == null
				|| Stroke.IsShared
				|| !_defaultStroke.Equals(Stroke);
		}

		private void ResetStroke()
		{
			Stroke = _defaultStroke;
		}

		/// <summary>
		/// Resets the 2D path and cache when the Stroke member of the Style
		/// property changes.
		/// </summary>
		protected override void OnStrokeChanged(StyleChangeType type)
		{
			// The path depends on the stroke through arrow offsets, bridge sizes and cap widths,
			// and the border path is the widened stroke, so both caches are dropped.
			InvalidatePathAndCache();
			InvalidateBorderPath();
			base.OnStrokeChanged(type);
		}

		/// <summary>
		/// Resets the 2D path and cache when the Stroke member of the Style
		/// property changes.
		/// </summary>
		protected override void OnStrokeChanged(Stroke newvalue, Stroke oldvalue)
		{
			InvalidatePathAndCache();
			InvalidateBorderPath();
			base.OnStrokeChanged(newvalue, oldvalue);
		}
		#endregion

		#region Appearance
		/// <summary>
		/// Gets or sets the Fill of this <see cref="Link"/>.
		/// </summary>
		[StyleProperty(false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Fill Fill
		{ 
			get { return base.Fill; }
			set { base.Fill = value; }
		}

		#endregion

		#region Start & End

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="Start"]/doc/*'/>
		[LocalizedDescription("Link_StartDescription")]
		[LocalizedCategory("StartEndCategory")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GraphicObject Start
		{
			// Start has no field of its own; it is the owner of the start anchor, or null when
			// there is no anchor.
			get { return _startAnchor == null ? null : _startAnchor.Owner; }
			set 
			{
                // Assigning the object already attached does nothing, so an existing specific
                // anchor on it is not replaced by the automatic one.
                if (!ReferenceEquals(value, Start))
					if (value != null)
						StartAnchor = GetOrCreateAnchor(value);
					else
						StartAnchor = null;
			}
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="End"]/doc/*'/>
		[LocalizedDescription("Link_EndDescription")]
		[LocalizedCategory("StartEndCategory")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GraphicObject End
		{
			get { return _endAnchor == null? null : _endAnchor.Owner; }
			set
			{
                if (!ReferenceEquals(value, End))
					if (value != null)
						EndAnchor = GetOrCreateAnchor(value);
					else
						EndAnchor = null;
			}
		}

		/// <summary>
		/// Returns the first automatic BoundsAnchor on the object; when none exists it adds a new
		/// one to the object's Anchors, so calling this changes the object.
		/// </summary>
		private static Anchor GetOrCreateAnchor(GraphicObject obj)
		{
			foreach (Anchor a in obj.Anchors)
				if (a is BoundsAnchor && ((BoundsAnchor)a).Position == AnchorPosition.Automatic)
					return a;
			Anchor anchor = new BoundsAnchor(AnchorPosition.Automatic);
			obj.Anchors.Add(anchor);
			return anchor;
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="StartAnchor"]/doc/*'/>
		[LocalizedDescription("Link_StartAnchorDescription")]
		[LocalizedCategory("StartEndCategory")]
		[Editor("ILOG.Diagrammer.Design.StartAnchorEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		public Anchor StartAnchor
		{
			get { return _startAnchor; }
			set 
			{
                // The order matters: changing, swap subscriptions, invalidate and raise
                // StartAnchorChanged, then changed, so listeners see the new anchor when the
                // changed notification arrives.
                if (!ReferenceEquals(value, _startAnchor))
				{
					Anchor old = _startAnchor;
					GraphicChangeEventArgs _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "StartAnchor");
					OnGraphicChanging(_);
					SetStartAnchor(value);
					OnStartAnchorChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Notifies listeners when the StartAnchor property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="StartAnchorChanged"]/doc/*'/>
		protected virtual void OnStartAnchorChanged(Anchor newvalue, Anchor oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventStartAnchorChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies listeners when the start anchor changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="StartAnchorChanged"]/doc/*'/>
		protected virtual void OnStartAnchorChanged(AnchorChange change)
		{
			InvalidateLinkPoints();
			FireEvent(EventStartAnchorChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the StartAnchor property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_StartAnchorChangedDescription")]
		public event EventHandler StartAnchorChanged
		{
			add { Events.AddHandler(EventStartAnchorChanged, value); }
			remove { Events.RemoveHandler(EventStartAnchorChanged, value); }
		}

		/// <summary>
		/// True only while an entry exists under the private key; setting false removes the entry
		/// rather than storing false.
		/// </summary>
		internal bool DontSerializeStartAnchor
		{
			get { return Properties[_dontSerializeStartAnchor] != null; }
			set 
			{
				if (value)
					Properties[_dontSerializeStartAnchor] = true;
				else
					Properties.Remove(_dontSerializeStartAnchor);
			}
		}

		/// <summary>
		/// When anchor serialization is suppressed the start is written as a point instead, see
		/// ShouldSerializeStartPoint.
		/// </summary>
		private bool ShouldSerializeStartAnchor()
		{
			return !DontSerializeStartAnchor;
		}

		private void ResetStartAnchor()
		{
			StartAnchor = null; 
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="EndAnchor"]/doc/*'/>
		[LocalizedDescription("Link_EndAnchorDescription")]
		[LocalizedCategory("StartEndCategory")]
		[Editor("ILOG.Diagrammer.Design.EndAnchorEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		public Anchor EndAnchor
		{
			get { return _endAnchor; }
			set 
			{
                if (!ReferenceEquals(value, _endAnchor))
				{
					Anchor old = _endAnchor;
					GraphicChangeEventArgs _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "EndAnchor");
					OnGraphicChanging(_);
					SetEndAnchor(value);
					OnEndAnchorChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Notifies listeners when the EndAnchor property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="EndAnchorChanged"]/doc/*'/>
		protected virtual void OnEndAnchorChanged(Anchor newvalue, Anchor oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventEndAnchorChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies listeners when the end anchor changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="EndAnchorChanged"]/doc/*'/>
		protected virtual void OnEndAnchorChanged(AnchorChange change)
		{
			InvalidateLinkPoints();
			FireEvent(EventEndAnchorChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the EndAnchor property value changes.
		/// </summary>
		[LocalizedDescription("Link_EndAnchorChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler EndAnchorChanged
		{
			add { Events.AddHandler(EventEndAnchorChanged, value); }
			remove { Events.RemoveHandler(EventEndAnchorChanged, value); }
		}

		internal bool DontSerializeEndAnchor
		{
			get { return Properties[_dontSerializeEndAnchor] != null; }
			set 
			{
				if (value)
					Properties[_dontSerializeEndAnchor] = true;
				else
					Properties.Remove(_dontSerializeEndAnchor);
			}
		}

		private bool ShouldSerializeEndAnchor()
		{
			return !DontSerializeEndAnchor;
		}

		private void ResetEndAnchor()
		{
			EndAnchor = null; 
		}
		#endregion

		#region OrthogonalShape

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="CanEditOrthogonalShape"]/doc/*'/>
		[StyleProperty(true)]
		[DefaultValue(false)]
		[Localizable(true)]
		[LocalizedDescription("Link_CanEditOrthogonalShapeDescription")]
		[LocalizedCategory("Behavior")]
		public bool CanEditOrthogonalShape
		{
			// When true, an Orthogonal link keeps user-edited bends: PointsEditable becomes true
			// and HasFixedNumberOfPoints false.
			get { return GetFlag(ORTHOGONAL_EDITABLE); }
			set
			{
				var b = CanEditOrthogonalShape;
				if (value != b)
				{
					var _ = new GraphicChangeEventArgs(this, "CanEditOrthogonalShape");
					OnGraphicChanging(_);
					SetFlag(ORTHOGONAL_EDITABLE, value);
					OnCanEditOrthogonalShapeChanged(value, b);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Notifies listeners when the orthogonal shape can be edited.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="CanEditOrthogonalShapeChanged"]/doc/*'/>
		protected virtual void OnCanEditOrthogonalShapeChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventCanEditOrthogonalShapeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the CanEditOrthogonalShape property value changes.
		/// </summary>
		[LocalizedDescription("Link_CanEditOrthogonalShapeChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CanEditOrthogonalShapeChanged
		{
			add { Events.AddHandler(EventCanEditOrthogonalShapeChanged, value); }
			remove { Events.RemoveHandler(EventCanEditOrthogonalShapeChanged, value); }
		}

		#endregion

		#region Points

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="StartPoint"]/doc/*'/>
		[LocalizedDescription("Link_StartPointDescription")]
		[Localizable(true)]
		[LocalizedCategory("StartEndCategory")]
		[Browsable(false)]
		public Point2D StartPoint
		{ 
			get
			{ 
				// With anchor serialization suppressed the getter reports the last anchor-computed
				// position, so the serialized point matches what was drawn.
				if (DontSerializeStartAnchor)
					return _startAnchorPoint;
				return _startPoint;
			}
			set
			{
				// The comparison is with the stored field, not the getter value. Points are
				// recomputed before the changed notification so listeners see the moved end.
				if (value != _startPoint)
				{
					OnGraphicChanging(GraphicChange.GeometryBounds);
					_startPoint = value;
					InvalidateLinkPoints();
					ComputePointsIfNecessary();
					OnGraphicChanged(GraphicChange.GeometryBounds);
				}
			}
		}

		/// <summary>
		/// The stored point is needed only when it is actually used: no start anchor, or the anchor
		/// is not serialized.
		/// </summary>
		private bool ShouldSerializeStartPoint()
		{
			return _startAnchor == null || DontSerializeStartAnchor;
		}

		private void ResetStartPoint()
		{
			// Resetting to Point2D.Empty on both ends makes SetLinkPoints return early, leaving
			// the current points unchanged.
			StartPoint = Point2D.Empty; 
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="EndPoint"]/doc/*'/>
		[LocalizedDescription("Link_EndPointDescription")]
		[Localizable(true)]
		[LocalizedCategory("StartEndCategory")]
		[Browsable(false)]
		public Point2D EndPoint
		{ 
			get
			{ 
				if (DontSerializeEndAnchor)
					return _endAnchorPoint;
				return _endPoint;
			} 
			set
			{ 
				if (value != _endPoint)
				{
					OnGraphicChanging(GraphicChange.GeometryBounds);
					_endPoint = value;
					InvalidateLinkPoints();
					ComputePointsIfNecessary();
					OnGraphicChanged(GraphicChange.GeometryBounds);
				}
			}
		}

		private bool ShouldSerializeEndPoint()
		{
			return _endAnchor == null || DontSerializeEndAnchor;
		}

		private void ResetEndPoint()
		{
			EndPoint = Point2D.Empty;
		}

		/// <summary>
		/// Notifies listeners when the Points property changes.
		/// </summary>
		protected override void OnPointsChanged()
		{
			// CHANGED_LOCK is set while ComputeLinkPoints stores routed points, so only external
			// point edits reach this block and update the stored ends.
			if (!GetFlag(CHANGED_LOCK))
			{
				ILOG.Diagrammer.Util.Collection<Point2D> p = GetPoints();
				if (p.Count > 0)
				{
					// The first and last points become the stored start and end, so an edited
					// unanchored link keeps its ends after the next routing.
					_startPoint = p[0];
					_endPoint = p[p.Count - 1];
					SetFlag(POINTS_CLEARED, false);
				}
				else
				{
					// An empty list restores the defaults and sets POINTS_CLEARED, which stops
					// SetLinkPoints from rebuilding points.
					_startPoint = _defaultStartPoint;
					_endPoint = _defaultEndPoint;
					SetFlag(POINTS_CLEARED, true);
				}
				// Points are captured as user bends when they are editable, when the change is not
				// a move, or when a copy already exists; a move of a routed link without a copy is
				// not captured, so routing stays automatic.
				if (PointsEditable || !GetFlag(MOVING) || _internalPoints != null)
					_internalPoints = p.ToArray();
				InvalidateLinkPoints();
			}
			base.OnPointsChanged();
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="ShouldSerializePoints"]/doc/*'/>
		private bool ShouldSerializePoints()
		{
			// Routed shapes rebuild their points, so points are serialized only for Free links and
			// editable orthogonal links.
			return PointsEditable;
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="ShapeType"]/doc/*'/>
		[Editor("ILOG.Diagrammer.Design.LinkShapeTypeEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		[DefaultValue(LinkShapeType.Free)]
		[Localizable(true)]
		[LocalizedDescription("Link_ShapeTypeDescription")]
		[LocalizedCategory("Behavior")]
		[StyleProperty(true)]
		public LinkShapeType ShapeType
		{
			// Changing the shape only invalidates; the next bounds query reroutes with the new
			// shape.
			get { return _shapeType; }
			set
			{
				var old = ShapeType;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "ShapeType");
					OnGraphicChanging(_);
					_shapeType = value;
					OnShapeTypeChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Notifies listeners when the ShapeType property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="ShapeTypeChanged"]/doc/*'/>
		protected virtual void OnShapeTypeChanged(LinkShapeType newvalue, LinkShapeType oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventShapeTypeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the ShapeType property value changes.
		/// </summary>
		[LocalizedDescription("Link_ShapeTypeChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ShapeTypeChanged
		{
			add { Events.AddHandler(EventShapeTypeChanged, value); }
			remove { Events.RemoveHandler(EventShapeTypeChanged, value); }
		}
		#endregion

		#region Border

		/// <summary>
		/// Optional stroke painted around the link's stroke; null with BevelBorder false means no
		/// border at all.
		/// </summary>
		private Stroke _borderStroke;
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="BorderStroke"]/doc/*'/>
		[Localizable(true)]
		[LocalizedDescription("Link_BorderStrokeDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(null)]
		[StyleProperty(true)]
		public Stroke BorderStroke
		{
			get { return _borderStroke; }
			set
			{
				if (!ReferenceEquals(value, _borderStroke))
				{
					Stroke old = _borderStroke;
					GraphicChangeEventArgs _ = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "BorderStroke");
					OnGraphicChanging(_);
					// Handlers are moved from the old stroke to the new one only for mutable
					// strokes, so edits to a mutable stroke reach BorderIsChanging and
					// BorderHasChanged.
					if (_borderStroke != null && _borderStroke.Mutable)
					{
						_borderStroke.Changing -= BorderIsChanging;
						_borderStroke.Changed -= BorderHasChanged;
					}
					_borderStroke = value;
					if (_borderStroke != null && _borderStroke.Mutable)
					{
						_borderStroke.Changing += BorderIsChanging;
						_borderStroke.Changed += BorderHasChanged;
					}
					OnBorderStrokeChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Notifies listeners when the BorderStroke property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="BorderStrokeChanged"]/doc/*'/>
		protected virtual void OnBorderStrokeChanged(Stroke newvalue, Stroke oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventBorderStrokeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies listeners when the BorderStroke property's Stroke changes.
		/// </summary>
		/// <remarks>
		/// This is normally called by the <b>BorderStroke</b>'s event handler.
		/// You normally do not need to call it yourself unless you're doing something
		/// unusual like storing the BorderStroke in multiple Links.
		/// </remarks>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="BorderStrokeChanged"]/doc/*'/>
		protected virtual void OnBorderStrokeChanged(StyleChangeType type)
		{
			InvalidateLinkPoints();
			FireEvent(EventBorderStrokeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the BorderStroke property value changes.
		/// </summary>
		[LocalizedDescription("Link_BorderStrokeChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler BorderStrokeChanged
		{
			add { Events.AddHandler(EventBorderStrokeChanged, value); }
			remove { Events.RemoveHandler(EventBorderStrokeChanged, value); }
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="BevelBorder"]/doc/*'/>
		[StyleProperty(true)]
		[DefaultValue(false)]
		[Localizable(true)]
		[LocalizedDescription("Link_BevelBorderDescription")]
		[LocalizedCategory("Appearance")]
		public bool BevelBorder
		{
			// Reads and writes the flag bit directly rather than through GetFlag and SetFlag; the
			// result is the same.
			get { return (_flags & BEVEL_BORDER) != 0; }
			set
			{
				var old = BevelBorder;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "BevelBorder");
					OnGraphicChanging(_);
					if (value)
						_flags |= BEVEL_BORDER;
					else
						_flags = (ushort)(_flags & ~BEVEL_BORDER);
					OnBevelBorderChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the BevelBorder property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_BevelBorderChangedDescription")]
		public event EventHandler BevelBorderChanged
		{
			add { Events.AddHandler(EventBevelBorderChanged, value); }
			remove { Events.RemoveHandler(EventBevelBorderChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the BevelBorder property changes.
		/// </summary>
		protected virtual void OnBevelBorderChanged(bool newvalue, bool oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventBevelBorderChanged, EventArgs.Empty);
		}

		#endregion

		#region FillEffect

		/// <summary>
		/// Chooses between plain drawing and the concentric Pipe or Neon passes in DrawSimplePath;
		/// it changes appearance only, so no reroute is requested.
		/// </summary>
		private LinkFillEffect _fillEffect;
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="FillEffect"]/doc/*'/>
		[LocalizedDescription("Link_FillEffectDescription")]
		[LocalizedCategory("Appearance")]
		[DefaultValue(LinkFillEffect.None)]
		[Localizable(true)]
		[StyleProperty(true)]
		public LinkFillEffect FillEffect
		{ 
			get { return _fillEffect; }
			set 
			{
				var old = _fillEffect;
				if (value != _fillEffect)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "FillEffect");
					OnGraphicChanging(_);
					_fillEffect = value;
					OnFillEffectChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the FillEffect property value changes.
		/// </summary>
		[LocalizedDescription("Link_FillEffectChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler FillEffectChanged
		{
			add { Events.AddHandler(EventFillEffectChanged, value); }
			remove { Events.RemoveHandler(EventFillEffectChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the FillEffect property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="FillEffectChanged"]/doc/*'/>
		protected virtual void OnFillEffectChanged(LinkFillEffect newvalue, LinkFillEffect oldvalue)
		{
			FireEvent(EventFillEffectChanged, EventArgs.Empty);
		}

		#endregion

		#region Arrows

		/// <summary>
		/// Optional arrow at the first point; its offset shortens the first segment in
		/// UpdateGraphicsPath and its bounds are added in ComputeStyledBounds.
		/// </summary>
		private LinkArrow _startArrow;
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="StartArrow"]/doc/*'/>
		[LocalizedDescription("Link_StartArrowDescription")]
		[Localizable(true)]
		[LocalizedCategory("Arrows")]
		[TypeConverter(typeof(ILOG.Diagrammer.Design.CreateLinkArrowConverter))]
		[Editor("ILOG.Diagrammer.Design.StartLinkArrowEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		[DefaultValue(null)]
		[StyleProperty(true)]
		public LinkArrow StartArrow
		{ 
			get { return _startArrow; } 
			set
			{
				var old = _startArrow;
				if (!ReferenceEquals(value, old))
				{
					GraphicChangeEventArgs _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "StartArrow");
					OnGraphicChanging(_);
					if (_startArrow != null && _startArrow.Mutable)
					{
						_startArrow.Changing -= ArrowIsChanging;
						_startArrow.Changed -= ArrowHasChanged;
					}
					_startArrow = value;
					if (_startArrow != null)
					{
						// The arrow is marked as the start one before handlers attach; EndArrow
						// sets the same property to false.
						_startArrow.Start = true;
						if (_startArrow.Mutable)
						{
							_startArrow.Changing += ArrowIsChanging;
							_startArrow.Changed += ArrowHasChanged;
						}
					}
					OnStartArrowChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the StartArrow property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_StartArrowChangedDescription")]
		public event EventHandler StartArrowChanged
		{
			add { Events.AddHandler(EventStartArrowChanged, value); }
			remove { Events.RemoveHandler(EventStartArrowChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the StartArrow property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="StartArrowChanged"]/doc/*'/>
		protected virtual void OnStartArrowChanged(LinkArrow newvalue, LinkArrow oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventStartArrowChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies listeners when the StartArrow property's Stroke changes.
		/// </summary>
		/// <remarks>
		/// This is normally called by the <b>StartArrow</b>'s event handler.
		/// You normally do not need to call it yourself unless you're doing something
		/// unusual like storing the StartArrow in multiple Links.
		/// </remarks>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="StartArrowChanged"]/doc/*'/>
		protected virtual void OnStartArrowChanged(StyleChangeType type)
		{
			InvalidateLinkPoints();
			FireEvent(EventStartArrowChanged, EventArgs.Empty);
		}

		private LinkArrow _endArrow;
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="EndArrow"]/doc/*'/>
		[Editor("ILOG.Diagrammer.Design.EndLinkArrowEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
		[Localizable(true)]
		[LocalizedDescription("Link_EndArrowDescription")]
		[LocalizedCategory("Arrows")]
		[TypeConverter(typeof(ILOG.Diagrammer.Design.CreateLinkArrowConverter))]
		[StyleProperty(true)]
		public LinkArrow EndArrow
		{ 
			get { return _endArrow; } 
			set
			{
				var old = _endArrow;
				if (!ReferenceEquals(value, old))
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "EndArrow");
					OnGraphicChanging(_);
					if (_endArrow != null && _endArrow.Mutable)
					{
						_endArrow.Changing -= ArrowIsChanging;
						_endArrow.Changed -= ArrowHasChanged;
					}
					_endArrow = value;
					if (_endArrow != null)
					{
						_endArrow.Start = false;
						if (_endArrow.Mutable)
						{
							_endArrow.Changing += ArrowIsChanging;
							_endArrow.Changed += ArrowHasChanged;
						}
					}
					OnEndArrowChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Null is written because the default is a non-null arrow; any arrow not equal to the
		/// default is also written.
		/// </summary>
		private bool ShouldSerializeEndArrow()
		{
			return _endArrow == null || !Equals(_endArrow, _defaultEndArrow);
		}

		private void ResetEndArrow()
		{
			EndArrow = _defaultEndArrow;
		}

		/// <summary>
		/// Occurs when the EndArrow property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_EndArrowChangedDescription")]
		public event EventHandler EndArrowChanged
		{
			add { Events.AddHandler(EventEndArrowChanged, value); }
			remove { Events.RemoveHandler(EventEndArrowChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the EndArrow property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="EndArrowChanged"]/doc/*'/>
		protected virtual void OnEndArrowChanged(LinkArrow newvalue, LinkArrow oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventEndArrowChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Notifies listeners when the EndArrow property's Stroke changes.
		/// </summary>
		/// <remarks>
		/// This is normally called by the <b>EndArrow</b>'s event handler.
		/// You normally do not need to call it yourself unless you're doing something
		/// unusual like storing the EndArrow in multiple Links.
		/// </remarks>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="EndArrowChanged"]/doc/*'/>
		protected virtual void OnEndArrowChanged(StyleChangeType type)
		{
			InvalidateLinkPoints();
			FireEvent(EventEndArrowChanged, EventArgs.Empty);
		}
		#endregion

		#region Crossings


		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="CrossingStyle"]/doc/*'/>
		[LocalizedDescription("Link_CrossingStyleDescription")]
		[LocalizedCategory("Crossings")]
		[DefaultValue(LinkCrossingsStyle.Tunnel)]
		[AmbientValue(LinkCrossingsStyle.Default)]
		[Localizable(true)]
		[StyleProperty(true)]
		public LinkCrossingsStyle CrossingStyle
		{
			get
			{
				// The effective style is the local value, otherwise the first non-Default style
				// found on a LinkCrossings of an ancestor container, otherwise Tunnel. Default
				// therefore means inherit.
				LinkCrossingsStyle v = LinkCrossingsStyle.Default;
				if (Properties[_crossingStyleProperty] is LinkCrossingsStyle)
					v = (LinkCrossingsStyle)Properties[_crossingStyleProperty];
				if (v != LinkCrossingsStyle.Default)
					return v;
				for (GraphicContainer c = Parent; c != null; c = c.Parent)
				{
					LinkCrossings div = c.LinkCrossingsInternal;
					if (div != null)
					{
						v = div.Style;
						if (v != LinkCrossingsStyle.Default)
							return v;
					}
				}
				return LinkCrossingsStyle.Tunnel;
			}
			set
			{
				// The comparison is with the effective value, so explicitly setting a style equal
				// to the inherited one raises nothing and stores nothing locally.
				LinkCrossingsStyle old = CrossingStyle;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CrossingStyle");
					OnGraphicChanging(_);
					// Setting Default removes the local entry, returning the link to inheritance.
					if (value != LinkCrossingsStyle.Default)
						Properties[_crossingStyleProperty] = value;
					else
						Properties.Remove(_crossingStyleProperty);
					OnCrossingStyleChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the CrossingStyle property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_CrossingStyleChangedDescription")]
		public event EventHandler CrossingStyleChanged
		{
			add { Events.AddHandler(EventCrossingStyleChanged, value); }
			remove { Events.RemoveHandler(EventCrossingStyleChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the CrossingStyle property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="CrossingStyleChanged"]/doc/*'/>
		protected virtual void OnCrossingStyleChanged(LinkCrossingsStyle newvalue, LinkCrossingsStyle oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventCrossingStyleChanged, EventArgs.Empty);
		}


		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="CrossingSize"]/doc/*'/>
		[LocalizedDescription("Link_CrossingSizeDescription")]
		[LocalizedCategory("Crossings")]
		[DefaultValue(10.0F)]
		[AmbientValue(0.0F)]
		[Localizable(true)]
		[StyleProperty(true)]
		public float CrossingSize
		{
			get 
			{
				// Values of zero or less mean inherit; the ancestor chain is searched the same way
				// as for CrossingStyle, with 10 as the final fallback.
				float v = 0F;
				if (Properties[_crossingSizeProperty] is float)
					v = (float)Properties[_crossingSizeProperty];
				if (v > 0)
					return v;
				for (GraphicContainer c = Parent; c != null; c = c.Parent)
				{
					LinkCrossings div = c.LinkCrossingsInternal;
					if (div != null)
					{
						v = div.Size;
						if (v > 0)
							return v;
					}
				}
				return 10;
			}
			set
			{
				// As with CrossingStyle, setting the inherited size changes nothing; setting 0
				// removes the local value.
				float old = CrossingSize;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CrossingSize");
					OnGraphicChanging(_);
					if (value > 0)
						Properties[_crossingSizeProperty] = value;
					else
						Properties.Remove(_crossingSizeProperty);
					OnCrossingSizeChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the CrossingSize property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_CrossingSizeChangedDescription")]
		public event EventHandler CrossingSizeChanged
		{
			add { Events.AddHandler(EventCrossingSizeChanged, value); }
			remove { Events.RemoveHandler(EventCrossingSizeChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the CrossingSize property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="CrossingSizeChanged"]/doc/*'/>
		protected virtual void OnCrossingSizeChanged(float newvalue, float oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventCrossingSizeChanged, EventArgs.Empty);
		}

		#endregion

		#region Texts
		/// <summary>
		/// Created on first access to TextItems or on the first non-empty Text assignment, so links
		/// without text keep this null.
		/// </summary>
		private LinkTextItemCollection _textItems;

		/// <summary>
		/// Gets a text items collection.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="TextItems"]/doc/*'/>
		[LocalizedDescription("Link_TextItemsDescription")]
		[LocalizedCategory("Text")]
		[Localizable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public System.Collections.ObjectModel.Collection<LinkTextItem> TextItems
		{
			get
			{
				if (_textItems == null)
					_textItems = new LinkTextItemCollection(this);
				return _textItems;
			}
		}

		private bool ShouldSerializeTextItems()
		{
			return _textItems != null && _textItems.Count > 0;
		}

		private void ResetTextItems()
		{
			// Drops the collection without change notifications or invalidation.
			_textItems = null;
		}

		/// <summary>
		/// Occurs when the TextItems property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_TextItemsChangedDescription")]
		public event EventHandler TextItemsChanged
		{
			add { Events.AddHandler(EventTextItemsChanged, value); }
			remove { Events.RemoveHandler(EventTextItemsChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the TextItems property changes.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="TextItemsChanged"]/doc/*'/>
		protected internal virtual void OnTextItemsChanged(GraphicChange type)
		{
			// The path is cut around text only when CutAtText is on, so only then must it be
			// rebuilt; bounds always include the text graphics.
			if (CutAtText)
				InvalidateGraphicsPath();
			InvalidateStyledBounds();
			FireEvent(EventTextItemsChanged, EventArgs.Empty);
		}

		internal void OnTextItemsCollectionChanged()
		{
			if (CutAtText)
				InvalidateGraphicsPath();
			InvalidateStyledBounds();
			FireEvent(EventTextItemsChanged, EventArgs.Empty);
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="Text"]/doc/*'/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("Link_TextDescription")]
		[LocalizedCategory("Text")]
		public override string Text
		{
			get 
			{
				// Text is a view of the first text item; an empty string stands for no items.
				if (_textItems != null && _textItems.Count > 0)
					return _textItems[0].Text;
				return "";
			}
			set
			{
				if (value != Text)
				{
					// With items present the first item's text is replaced even by empty or null;
					// without items only a non-empty value creates one.
					if (_textItems != null && _textItems.Count > 0)
						_textItems[0].Text = value;
					else
						if (value != null && value.Length > 0) 
					{
						if (_textItems == null)
							_textItems = new LinkTextItemCollection(this);
						_textItems.Add(new LinkTextItem(value));
					}
				}
			}
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="TextAppearance"]/doc/*'/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override TextAppearance TextAppearance
		{ 
			get { return base.TextAppearance; }
			set { base.TextAppearance = value; }
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="CutAtText"]/doc/*'/>
		[Localizable(true)]
		[DefaultValue(true)]
		[StyleProperty(true)]
		[LocalizedDescription("Link_CutAtTextDescription")]
		[LocalizedCategory("Text")]
		public bool CutAtText
		{
			get { return GetFlag(CUT_AT_TEXT); }
			set
			{
				var old = CutAtText;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CutAtText");
					OnGraphicChanging(_);
					SetFlag(CUT_AT_TEXT, value);
					InvalidatePathAndCache();
					OnCutAtTextChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the CutAtText property value changes.
		/// </summary>
		[LocalizedDescription("Link_CutAtTextChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CutAtTextChanged
		{
			add { Events.AddHandler(EventCutAtTextChanged, value); }
			remove { Events.RemoveHandler(EventCutAtTextChanged, value); }
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Event[@name="CutAtTextChanged"]/doc/*'/>
		protected virtual void OnCutAtTextChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventCutAtTextChanged, EventArgs.Empty);
		}
		#endregion

		#region Radius & Curves

		private float _radius;

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Property[@name="Radius"]/doc/*' />
		[StyleProperty(true)]
		[DefaultValue(0.0f)]
		[Localizable(true)]
		[LocalizedDescription("Link_RadiusDescription")]
		[LocalizedCategory("Appearance")]
		public float Radius
		{ 
			get { return _radius; }
			set 
			{
				// Zero means sharp corners; UpdateGraphicsPath rounds corners only when the radius
				// is positive.
				if (value < 0)
					throw new ArgumentException("Radius must be positive.");
				var old = _radius;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Radius");
					OnGraphicChanging(_);
					_radius = value;
					OnRadiusChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the Radius property value changes.
		/// </summary>
		[LocalizedDescription("Link_RadiusChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler RadiusChanged
		{
			add { Events.AddHandler(EventRadiusChanged, value); }
			remove { Events.RemoveHandler(EventRadiusChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the Radius property changes.
		/// </summary>
		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Event[@name="RadiusChanged"]/doc/*' />
		protected virtual void OnRadiusChanged(float newvalue, float oldvalue)
		{
			InvalidateLinkPoints();
			FireEvent(EventRadiusChanged, EventArgs.Empty);
		}

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Property[@name="Curved"]/doc/*' />
		[LocalizedDescription("Link_CurvedDescription")]
		[Localizable(true)]
		[DefaultValue(false)]
		[StyleProperty(true)]
		[LocalizedCategory("Appearance")]
		public bool Curved
		{
			get { return GetFlag(CURVED); }
			set
			{
				var old = Curved;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Curved");
					OnGraphicChanging(_);
					SetFlag(CURVED, value);
					// The flattened-curve cache is dropped when curving is turned off; turning it
					// on rebuilds the cache on demand.
					if (!value)
					{
						Properties.Remove(_flattedCurvePoints);
						Properties.Remove(_originalPoints);
					}
					InvalidatePathAndCache();
					OnCurvedChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the Curved property value changes.
		/// </summary>
		[LocalizedDescription("Link_CurvedChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CurvedChanged
		{
			add { Events.AddHandler(EventCurvedChanged, value); }
			remove { Events.RemoveHandler(EventCurvedChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the Curved property changes.
		/// </summary>
		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Event[@name="CurvedChanged"]/doc/*' />
		protected virtual void OnCurvedChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventCurvedChanged, EventArgs.Empty);
		}

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Property[@name="CardinalSpline"]/doc/*' />
		[StyleProperty(true)]
        [LocalizedDescription("Link_CardinalSplineDescription")]
		[DefaultValue(true)]
		[LocalizedCategory("Appearance")]
		[Localizable(true)]
		public bool CardinalSpline
		{
			get { return GetFlag(CARDINAL_SPLINE); }
			set 
			{
				var old = CardinalSpline;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CardinalSpline");
					OnGraphicChanging(_);
					SetFlag(CARDINAL_SPLINE, value);
					// Spline kind changes the curve shape, so the cached flattened points and
					// their key are dropped.
					Properties.Remove(_flattedCurvePoints);
					Properties.Remove(_originalPoints);
					InvalidatePathAndCache();
					OnCardinalSplineChanged(value, old);
					OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the CardinalSpline property value changes.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("Link_CardinalSplineChangedDescription")]
		public event EventHandler CardinalSplineChanged
		{
			add { Events.AddHandler(EventCardinalSplineChanged, value); }
			remove { Events.RemoveHandler(EventCardinalSplineChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the CardinalSpline property changes.
		/// </summary>
		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Event[@name="CardinalSplineChanged"]/doc/*' />
		protected virtual void OnCardinalSplineChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventCardinalSplineChanged, EventArgs.Empty);
		}

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Property[@name="CurveTension"]/doc/*' />
        [StyleProperty(true)]
        [LocalizedDescription("Link_CurveTensionDescription")]
		[DefaultValue(0.5f)]
		[Localizable(true)]
        [LocalizedCategory("Appearance")]
		public float CurveTension
		{ 
			get 
			{
				// Stored in Properties only when different from 0.5, so the default costs no
				// storage.
				object code = Properties[_curveTensionProperty];
				if (code == null)
					return _defaultCurveTension;
				return (float)code;
			}
			set 
			{
				var old = CurveTension;
				if (value != old)
				{
					var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CurveTension");
					OnGraphicChanging(_);
					// Writing the default removes the entry; any other value is boxed into the
					// bag.
					if (value == _defaultCurveTension)
						Properties.Remove(_curveTensionProperty);
					else
						Properties[_curveTensionProperty] = value;
					Properties.Remove(_flattedCurvePoints);
					Properties.Remove(_originalPoints);
					InvalidatePathAndCache();
					OnCurveTensionChanged(value, old);
				    OnGraphicChanged(_);
				}
			}
		}

		/// <summary>
		/// Occurs when the CurveTension property value changes.
		/// </summary>
		[LocalizedDescription("Link_CurveTensionChangedDescription")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CurveTensionChanged
		{
			add { Events.AddHandler(EventCurveTensionChanged, value); }
			remove { Events.RemoveHandler(EventCurveTensionChanged, value); }
		}

		/// <summary>
		/// Notifies listeners when the CurveTension property changes.
		/// </summary>
		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Event[@name="CurveTensionChanged"]/doc/*' />
		protected virtual void OnCurveTensionChanged(float newvalue, float oldvalue)
		{
			FireEvent(EventCurveTensionChanged, EventArgs.Empty);
		}
		#endregion



		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="SetLinkPoints(Point2D,Point2D,Point2D,Point2D)"]/doc/*'/>
		protected virtual void SetLinkPoints(Point2D startPoint, Point2D startOrigin, Point2D endPoint, Point2D endOrigin)
		{
			// A link whose points were cleared is not rebuilt here until points are set again.
			if (GetFlag(POINTS_CLEARED))
				return;
			// Nearly aligned ends are snapped exactly, so later exact comparisons such as X
			// equality for vertical segments hold; an end at x=10.0005 against a start at x=10
			// becomes x=10.
			if (Math.Abs(startPoint.X - endPoint .X) <= epsilon)
				endPoint.X = startPoint.X;
			if (Math.Abs(startPoint.Y - endPoint .Y) <= epsilon)
				endPoint.Y = startPoint.Y;
			// Both ends empty means both were reset; routing is skipped.
			if(startPoint.IsEmpty && endPoint.IsEmpty)
				return;
			switch (_shapeType)
			{
				case LinkShapeType.Free:            
					// A Free link with at most two stored points becomes a straight two-point
					// line, and that pair becomes the stored copy.
					if (_internalPoints == null || _internalPoints.Length <= 2)
					{
						_internalPoints = new Point2D[] {startPoint, endPoint};
						SetPoints(_internalPoints);
					}
					else
					{
						// Otherwise the stored bends are kept and only a clone's ends are
						// replaced, so _internalPoints itself keeps the previous end positions.
						Point2D[] p = _internalPoints;
						if (p.Length > 0)
						{
							p = (Point2D[])p.Clone();
							p[0] = startPoint;
							p[p.Length - 1] = endPoint;
						}
						SetPoints(p);
					}
					break;
				case LinkShapeType.Straight:
					// Straight ignores any bends and always produces two points.
					SetPoints(new Point2D[] {startPoint, endPoint});
					break;
				case LinkShapeType.Orthogonal:
				case LinkShapeType.Oblique:
					List<Point2D> points = new List<Point2D>();
					// Compute the real directions.
					AnchorPosition sd;
					// The leaving direction is from the anchor's origin to its connection point;
					// when they coincide it falls back to the direction toward the other end.
					if (!SamePoint(startPoint, startOrigin, epsilon))
						sd = GetDirection(startOrigin, startPoint);
					else
						sd = GetDirection(startPoint, endPoint);
					AnchorPosition ed;
					if (!SamePoint(endPoint, endOrigin, epsilon))
						ed = GetDirection(endOrigin, endPoint);
					else
						ed = GetDirection(endPoint, startPoint);

					points.Add(startPoint);

					// Compute the underlying geometry.
					Rectangle2D startBounds, endBounds;
					if (Parent != null)
					{
						// Routing avoids each end's connection bounds, else its owner's bounds,
						// else a zero-size box at the point; without a parent both are zero-size
						// boxes.
						startBounds = StartAnchor != null ? StartAnchor.GetRelativeConnectionBounds(Parent) : (Start != null ? Start.GetRelativeBounds(Parent) : new Rectangle2D(startPoint, Size2D.Empty));
						endBounds = EndAnchor != null ? EndAnchor.GetRelativeConnectionBounds(Parent) : (End != null ? End.GetRelativeBounds(Parent) : new Rectangle2D(endPoint, Size2D.Empty));
					}
					else
					{
						startBounds = new Rectangle2D(startPoint, Size2D.Empty);
						endBounds = new Rectangle2D(endPoint, Size2D.Empty);
					}
					
					// Editable orthogonal links reuse the user's bends when they are still
					// axis-aligned.
					if (_shapeType == LinkShapeType.Orthogonal && CanEditOrthogonalShape)
					{
						// The first routing after enabling editing captures the current points as
						// the bends.
						if (_internalPoints == null)
							_internalPoints = GetPoints().ToArray();

						if (_internalPoints.Length == 0)
							break;

						// Each consecutive pair of interior points, from index 1 up to the one
						// before the last pair, must share an X or a Y; one diagonal pair forces a
						// full reroute.
						bool b = _internalPoints != null && _internalPoints.Length > 2;
						if (b)
							for (int i = 1; i < _internalPoints.Length - 2; i++)
								if (_internalPoints[i].X != _internalPoints[i + 1].X && _internalPoints[i].Y != _internalPoints[i + 1].Y)
								{
									b = false;
									break;
								}
						// The end points are placed around the kept bends, then AdjustEndPoint
						// snaps the second and second-to-last points so the segments meeting the
						// moved ends stay horizontal or vertical.
						if (b)
						{
							for (int i = 1; i < _internalPoints.Length - 1; i++)
								points.Add(_internalPoints[i]);
							points.Add(endPoint);
							AdjustEndPoint(points, 0, 1);
							AdjustEndPoint(points, points.Count - 1, - 1);
							// After an anchored node moved, the snapped neighbours are written
							// back into the stored bends, but not while this link or any ancestor
							// container is initializing.
							if (_internalPoints.Length >= 2 && GetFlag(NODE_CHANGED) && !IsInitializing)
							{
								bool initializing = false;
								for (GraphicContainer p = Parent; p != null; p = p.Parent)
									if (p.IsInitializing)
									{
										initializing = true;
										break;
									}
								if (!initializing)
								{
									_internalPoints[1] = points[1];
									_internalPoints[_internalPoints.Length - 2] = points[points.Count - 2];
								}
							}
						}
						else
						{
							// Bends that are not axis-aligned are discarded in favour of a fresh
							// orthogonal route.
							ComputeOrthogonal(startPoint, sd, startBounds, endPoint, ed, endBounds, points);
							points.Add(endPoint);
						}
					}
					else
					{
						ComputeOrthogonal(startPoint, sd, startBounds, endPoint, ed, endBounds, points);
						points.Add(endPoint);
					}
					// Oblique starts from the orthogonal route. For four points where the first
					// and third segments are parallel, run the same way and each length is at
					// least half the offset between them, both are shortened by that half so the
					// middle segment becomes diagonal. With (0,0),(0,40),(20,40),(20,80), dx is
					// 10, so the middle points become (0,30) and (20,50).
					if (_shapeType == LinkShapeType.Oblique)
						for (int i = 0; i < points.Count -3; i++)
						{
							Point2D p1 = points[i];
							Point2D p2 = points[i + 1];
							Point2D p3 = points[i + 2];
							Point2D p4 = points[i + 3];
							// The second branch handles the same pattern with horizontal parallel
							// segments.
							if (p1.X == p2.X && p3.X == p4.X)
							{
								float dx = Math.Abs(p3.X - p1.X) / 2;
								float c1 = p2.Y - p1.Y;
								float c2 = p4.Y - p3.Y;
								if (((c1 > 0 && c2 > 0) || (c1 < 0 && c2 < 0)) && Math.Abs(c1) >= dx && Math.Abs(c2) >= dx)
								{
									if (c1 > 0)
									{
										points[i + 1] = new Point2D(p2.X, p2.Y - dx);
										points[i + 2] = new Point2D(p3.X, p3.Y + dx);
									}
									else
									{
										points[i + 1] = new Point2D(p2.X, p2.Y + dx);
										points[i + 2] = new Point2D(p3.X, p3.Y - dx);
									}
								}
							}
							else if (p1.Y == p2.Y && p3.Y == p4.Y)
							{
								float dy = Math.Abs(p3.Y - p1.Y) / 2;
								float c1 = p2.X - p1.X;
								float c2 = p4.X - p3.X;
								if (((c1 > 0 && c2 > 0) || (c1 < 0 && c2 < 0)) && Math.Abs(c1) >= dy && Math.Abs(c2) >= dy)
								{
									if (c1 > 0)
									{
										points[i + 1] = new Point2D(p2.X - dy, p2.Y);
										points[i + 2] = new Point2D(p3.X + dy, p3.Y);
									}
									else
									{
										points[i + 1] = new Point2D(p2.X + dy, p2.Y);
										points[i + 2] = new Point2D(p3.X - dy, p3.Y);
									}
								}
							}
						}
					SetPoints(points);
					break;
			}
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="AddCrossings"]/doc/*'/>
		protected virtual void AddCrossings(GraphicsPath path, CrossingPoint[] crossingPoints, float crossingSize, float angle, Point2D start, Point2D end, bool startTruncated, bool endTruncated)
		{
			// Draws the gap for a packet of crossings on one segment, between the packet's start
			// and end points.
			LinkCrossingsStyle style = CrossingStyle;
			switch (style)
			{
				case LinkCrossingsStyle.Tunnel:
					{
						float d = crossingSize / 2;
						// The hump side is chosen from the segment angle so it stays on the same
						// side of the line as the segment turns through its range.
						int direction = angle <= 45 || angle > 225 ? 1 : -1;
						// A lone crossing with untruncated ends gets a half circle of diameter
						// crossingSize centred on it, from angle-180 through 180 degrees.
						if (crossingPoints.Length == 1 && !startTruncated && !endTruncated)
							path.AddArc(crossingPoints[0].point.X - d, crossingPoints[0].point.Y - d, crossingSize, crossingSize, angle - 180, direction * 180);
						else
						{
							double a = angle - 180;
							double b = direction * 90;
							// When the packet start was pulled in to the segment start, the first
							// quarter arc is trimmed: with d=5 and the start 2.5 from the centre,
							// acos(0.5) gives 60 degrees removed.
							if (startTruncated)
							{
								double x = Math.Sqrt((start.X - crossingPoints[0].point.X) * (start.X - crossingPoints[0].point.X) + (start.Y - crossingPoints[0].point.Y) * (start.Y - crossingPoints[0].point.Y));
								double c = Math.Acos(x / d) * 180 / Math.PI;
								a = a + direction * c;
								b = b - direction * c;
							}
							path.AddArc(crossingPoints[0].point.X - d, crossingPoints[0].point.Y - d, crossingSize, crossingSize, (float)a, (float)b);
							// The closing quarter arc is centred on the last crossing and trimmed
							// the same way when the packet end was truncated.
							a = angle - direction * 90;
							b = direction * 90;
							if (endTruncated)
							{
								double x = Math.Sqrt((end.X - crossingPoints[crossingPoints.Length - 1].point.X) * (end.X - crossingPoints[crossingPoints.Length - 1].point.X) + (end.Y - crossingPoints[crossingPoints.Length - 1].point.Y) * (end.Y - crossingPoints[crossingPoints.Length - 1].point.Y));
								double c = Math.Acos(x / d) * 180 / Math.PI;
								b = b - direction * c;
							}
							path.AddArc(crossingPoints[crossingPoints.Length - 1].point.X - d, crossingPoints[crossingPoints.Length - 1].point.Y - d, crossingSize, crossingSize, (float)a, (float)b);
						}
						return;
					}
				// Bridge draws a short line at each end of the packet, oriented like the crossed
				// segment and extending stroke width plus 3 to each side, each as its own figure
				// so the gap stays open.
				case LinkCrossingsStyle.Bridge:
					{
						float d = (Stroke != null ? Stroke.Width : 0) + _bridgeSize;
						PointF startPoint;
						PointF endPoint;
						CrossingSegment segment = crossingPoints[0].segment2;
						PointF p1 = (PointF)segment.Left.point;
						PointF p2 = (PointF)segment.Right.point;
						try
						{
							GraphicObject owner = (GraphicObject)segment.Owner;
							// The crossed segment's points are mapped into this link's parent
							// frame; if that mapping throws, the raw points are used.
							Transform tr = owner.GetGeometryToContainerTransform(Parent);
							p1 = (PointF)tr.TransformPoint(p1);
							p2 = (PointF)tr.TransformPoint(p2);
						}
						catch (Exception)
						{
							// ignore cyclic relationships
						}
						float a = GeometryUtil.AdjustAngle(GeometryUtil.GetAngleFromVector(p1, p2));
						Rotate(a, start, d, out startPoint, out endPoint);
						path.StartFigure();
						path.AddLine(startPoint, endPoint);

						segment = crossingPoints[crossingPoints.Length - 1].segment2;
						p1 = (PointF)segment.Left.point;
						p2 = (PointF)segment.Right.point;
						try
						{
							GraphicObject owner = (GraphicObject)segment.Owner;
							Transform tr = owner.GetGeometryToContainerTransform(Parent);
							p1 = (PointF)tr.TransformPoint(p1);
							p2 = (PointF)tr.TransformPoint(p2);
						}
						catch (Exception)
						{
							// ignore cyclic relationships
						}
						a = GeometryUtil.AdjustAngle(GeometryUtil.GetAngleFromVector(p1, p2));
						Rotate(a, end, d, out startPoint, out endPoint);
						path.StartFigure();
						path.AddLine(startPoint, endPoint);
						path.StartFigure();

						// Marks the path as split so RenderStroke and ComputeBorder draw figures
						// separately and keep arrow caps off the inner ends.
						SetFlag(HAS_SUB_FIGURES, true);
						break;
					}
				// Cut leaves a plain gap by starting a new figure.
				case LinkCrossingsStyle.Cut:
					{
						path.StartFigure();
						SetFlag(HAS_SUB_FIGURES, true);
						break;
					}
			}
		}

		#region Clonning

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Method[@name="Clone"]/doc/*' />
		public override GraphicObject Clone()
		{
			try
			{
				// The link is prepared for duplication before the base clone and cleaned up in
				// finally, so the cleanup runs even if cloning throws.
				DiagramUtil.PrepareLinksForDuplication(new GraphicObject[] { this });
				return base.Clone();
			}
			finally
			{
				DiagramUtil.CleanupDuplicatedLinks(new GraphicObject[] { this });
			}
		}
		#endregion

		#region Common Validation

		/// <summary>
		/// Gets a <see cref="Boolean"/> indicating whether the number
		/// of points used to construct the link is fixed vs. flexible.
		/// </summary>
		public override bool HasFixedNumberOfPoints
		{
			// Only Free links and editable orthogonal links allow points to be added or removed.
			get { return _shapeType != LinkShapeType.Free && !(_shapeType == LinkShapeType.Orthogonal && CanEditOrthogonalShape); }
		}

		/// <summary>
		/// Gets an enumeration of the <see cref="Anchor">Anchors</see> that
		/// belong to the default anchor set of this graphic type.
		/// </summary>
		/// <returns>
		/// This returns an empty collection, indicating that
		/// this kind of graphic has no default anchor set.
		/// </returns>
		public override ICollection<Anchor> GetDefaultAnchors()
		{
			// A new empty list on each call: links offer no anchors of their own.
			return new List<Anchor>();
		}
		#endregion

		#region PreferredSize

		/// <summary>
		/// Gets a <see cref="Boolean"/> indicating whether the width
		/// of the object can be changed by the end user.
		/// </summary>
		public override bool HasPreferredWidth
		{
			get { return false; }
		}

		/// <summary>
		/// Gets a <see cref="Boolean"/> indicating whether the height
		/// of the object can be changed by the end user.
		/// </summary>
		public override bool HasPreferredHeight
		{
			get { return false; }
		}
		#endregion

		#region Containers
		/// <summary>
		/// Gets a <see cref="Boolean"/> value indicating whether to receive
		/// parent change notifcations.
		/// </summary>
		protected internal override bool ShouldReceiveParentChangeNotifications
		{
			get { return true; }
		}

		/// <summary>
		/// Notifies listeners that this object's parent is about to change.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="OnParentChanging(ILOG.Diagrammer.GraphicChangeEventArgs)"]/doc/*'/>
		protected internal override void OnParentChanging(GraphicChangeEventArgs args)
		{
			base.OnParentChanging(args);
			// Anchor positions are read relative to the parent, so a parent change alters
			// geometry; the base runs first, then geometry listeners are warned.
			OnGraphicChanging(GraphicChange.GeometryBounds);
		}

		/// <summary>
		/// Notifies listeners that this object's parent has changed.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="OnParentChanged(ILOG.Diagrammer.GraphicChangeEventArgs)"]/doc/*'/>
		protected internal override void OnParentChanged(GraphicChangeEventArgs args)
		{
			base.OnParentChanged(args);
			InvalidateLinkPoints();
			OnGraphicChanged(GraphicChange.GeometryBounds);
		}
		#endregion

		#region Updates

		/// <summary>
		/// Notifies listeners that this object is about to be changed.
		/// </summary>
		/// <exclude />
		protected override void OnGraphicChanging(GraphicChangeEventArgs args)
		{
			// Suppressed while routing, so a bounds query that triggers SetPoints raises no nested
			// change notifications.
			if (GetFlag(COMPUTING_POINTS))
				return;
			base.OnGraphicChanging(args);
		}

		/// <summary>
		/// Updates the link border path when the bounds changes.
		/// </summary>
		protected override void OnGraphicChanged(GraphicChangeEventArgs args)
		{
			if (GetFlag(COMPUTING_POINTS))
				return;
			// Any bounds change makes the widened border path stale.
			if ((args.GraphicChange & GraphicChange.BoundsMask) != 0)
				InvalidateBorderPath();
			base.OnGraphicChanged(args);
		}

		private void InvalidateBorderPath()
		{
			if (_borderPath != null)
			{
				_borderPath.Dispose();
				_borderPath = null;
			}
		}

		/// <exclude />
		protected override void SetGeometryBounds(Rectangle2D rect)
		{
			// MOVING is held for the base call and then restored to its previous value, which
			// keeps nested calls correct; OnPointsChanged reads it.
			var m = GetFlag(MOVING);
			SetFlag(MOVING, true);
			base.SetGeometryBounds(rect);
			SetFlag(MOVING, m);
		}

		/// <exclude />
		public override void SetBounds(Transform t, Rectangle2D rect)
		{
			var m = GetFlag(MOVING);
			SetFlag(MOVING, true);
			base.SetBounds(t, rect);
			SetFlag(MOVING, m);
		}
		#endregion


		#region Root Properties
		/// <summary>
		/// Gets or sets a value indicating whether or not the user is able
		/// to change the position of the object in the parent container.  
		/// The <see cref="DiagramController"/> verifies the value of this
		/// property before moving the object with its interactors.
		/// </summary>
		public override bool CanMove
		{
			// A connected link's points come from its anchors, so it cannot be moved as a whole
			// regardless of the stored setting.
			get 
			{ 
				// A link cannot be moved because its points are computed.
				if (Start != null || End != null)
					return false;
				return base.CanMove;
			}
			set { base.CanMove = value; }
		}

		/// <summary>
		/// Connected links never write the flag; unconnected ones write it only when it is false.
		/// </summary>
		private bool ShouldSerializeCanMove()
		{
			// A link cannot be moved because its points are computed.
			if (Start != null || End != null)
				return false;
			return !CanMove;
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not the user is able
		/// to move the object to another parent container.  
		/// The <see cref="DiagramController"/> verifies the value of this
		/// property before moving the object with its interactors.
		/// </summary>
		public override bool CanReparent
		{
			get 
			{ 
				// A link cannot be moved because its points are computed.
				if (Start != null || End != null)
					return false;
				return base.CanReparent;
			}
			set { base.CanReparent = value; }
		}

		private bool ShouldSerializeCanReparent()
		{
			// A link cannot be moved because its points are computed.
			if (Start != null || End != null)
				return false;
			return !CanReparent;
		}
		#endregion

		#region Transform
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Property[@name="Transform"]/doc/*'/>
		public override Transform Transform
		{ 
			get { return base.Transform; } 
			set 
			{
				// The base setter is bracketed by update and geometry notifications so the change
				// reaches listeners as one batched update.
				if (Transform != value)
				{
					BeginUpdate();
					OnGraphicChanging(GraphicChange.GeometryBounds);
					base.Transform = value;
					OnGraphicChanged(GraphicChange.GeometryBounds);
					EndUpdate();
				}
			}
		}

		private bool ShouldSerializeTransform()
		{
			return IsTransformed;
		}

		private void ResetTransform()
		{
			Transform = Transform.Identity; 
		}

		/// <summary>
		/// Notifies listeners when the Transform property is changed.
		/// </summary>
		protected override void OnTransformChanged(Transform newvalue, Transform oldvalue)
		{
			InvalidateLinkPoints();
			base.OnTransformChanged(newvalue, oldvalue);
		}
		#endregion

		#region Size & Bounds
		/// <exclude />
		public new ILOG.Diagrammer.Util.Collection<Point2D> Points
		{
			get { return base.Points; }
		}

		/// <summary>
		/// Gets a value indicating whether or not the graphic has been
		/// collapsed according to the Visibility property and
		/// the parent's <see cref="Visibility"/> property.  The
		/// value of this property is determined automatically at runtime and is
		/// a good way to determine if a graphic is currently visible in the container.
		/// </summary>
		public override bool IsCollapsed
		{
			// A link is also collapsed when CheckCollapsed found one of its end objects collapsed,
			// even if its own Visibility is Visible.
			get { return Visibility == Visibility.Collapsed || GetFlag(COLLAPSED); }
		}

		/// <summary>
		/// Gets a <see cref="Boolean"/> indicating whether or not the graphic
		/// is currently visible in the container.
		/// </summary>
		public override bool IsVisible
		{
			get { return Visibility == Visibility.Visible && !GetFlag(COLLAPSED); }
		}

		/// <summary>
		/// Gets a <see cref="Boolean"/> indicating whether or not the link has free internal points.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFreePoints
		{
			// Because && binds tighter than ||, this is true when either end lacks an anchor or an
			// anchor owner, or when the points are editable and there are more than two.
			get { return (_startAnchor == null) || (_startAnchor.Owner == null) || (_endAnchor == null) || (_endAnchor.Owner == null) || PointsEditable && Points.Count > 2; }
		}

		#endregion

		#region Internal methods
		#region General Link Points Methods

		internal bool PointsEditable
		{
			get
			{
				// User points are kept for Free links and for Orthogonal links with
				// CanEditOrthogonalShape.
				return _shapeType == LinkShapeType.Free || (_shapeType == LinkShapeType.Orthogonal && CanEditOrthogonalShape);
			}
		}

		internal override void ComputePointsIfNecessary()
		{
			// Routing is skipped while initializing, when points are valid, during a routing
			// already under way, or while points are edited interactively. ComputeLinkPoints
			// catches its own exceptions, so the valid flag is set even after a failed attempt and
			// it is not retried until the next invalidation.
			if(!IsInitializing && (_flags & (LINK_POINTS_VALID|COMPUTING_POINTS|EDITING_INTERACTIVELY)) == 0)
			{
				SetFlag(COMPUTING_POINTS, true);
				try
				{
					ComputeLinkPoints();
					SetFlag(LINK_POINTS_VALID, true);
				}
				finally
				{
					SetFlag(COMPUTING_POINTS, false);
				}
			}
		}

		/// <exclude />
		public override Rectangle2D GetBounds(Transform t)			
		{
			// Points must be current before the base computes bounds from them.
			ComputePointsIfNecessary();
			return base.GetBounds(t);
		}

		/// <summary>
		/// Computes the bounds of the object automatically.
		/// </summary>
		protected override Rectangle2D ComputeStyledBounds(Transform t)
		{
			// The order matters: points first, then text placement, which fills TextCrossings that
			// the path building reads, then the stroked path bounds, then border, arrows and text.
			ComputePointsIfNecessary();
			bool hasText = HasTextItems;
			if (hasText)
				ComputeText();
			else
				TextCrossings = null;
            Stroke stroke = Stroke;
            Pen pen = stroke != null ? stroke.GetPenForBounds(t) : null;
            if (pen != null)
				SetCapArrows(pen);
			// A matrix is created only for non-identity transforms and disposed in finally with
			// the pen.
			Matrix m = !t.IsIdentity ? t.ToMatrix() : null;
			try
			{
				_bounds = GeometryUtil.GetBounds(Path, pen, m);
			}
			finally
			{
				if (pen != null)
					pen.Dispose();
				if (m != null)
					m.Dispose();
			}
			// Border bounds are unioned only when a border is painted and its bounds are not
			// empty.
			if (BorderPainted)
			{
				ComputeBorder(t);
				if (!_borderBounds.IsEmpty)
					_bounds = Rectangle2D.Union(_bounds, _borderBounds);
			}
			if (_startArrow != null)
			{
				Size2D size = _startArrow.Size;
				if (!size.IsEmpty)
				{
					Rectangle2D r = _startArrow.GetBounds(this, t);
					if (!r.IsEmpty)
						_bounds = Rectangle2D.Union(_bounds, r);
				}
			}
			if (_endArrow != null)
			{
				if (!_endArrow.Size.IsEmpty)
				{
					Rectangle2D r = _endArrow.GetBounds(this, t);
					if (!r.IsEmpty)
						_bounds = Rectangle2D.Union(_bounds, r);
				}
			}
			
			if (hasText)
				foreach (LinkTextItem item in _textItems)
					if (item.TextGraphic != null)
					{
						Rectangle2D br = item.TextGraphic.GetRenderBounds(t);
						_bounds = Rectangle2D.Union(_bounds, br);
					}
			return _bounds;
		}
		#endregion
		#endregion

		#region Generic rendering
		/// <summary>
		/// Cap arrows are drawn by the pen as custom line caps, so every pen used for painting,
		/// bounds, borders or hit testing must get them.
		/// </summary>
		private void SetCapArrows(Pen pen)
		{
			CapArrow arrow = _startArrow as CapArrow;
			if (arrow != null)
			{
				pen.StartCap = LineCap.Custom;
				pen.CustomStartCap = (CustomLineCap)arrow._cap;
			}
			arrow = _endArrow as CapArrow;
			if (arrow != null)
			{
				pen.EndCap = LineCap.Custom;
				pen.CustomEndCap = (CustomLineCap)arrow._cap;
			}
		}
		#endregion

		#region Passive rendering
		#region Painting
		/// <summary>
		/// Overrides the Paint method.
		/// </summary>
		/// <exclude />
		protected override void RenderStroke(DrawingContext context)
		{
			// The border is painted first so the stroke and arrows are drawn over it.
			if (BorderPainted)
				DrawBorder(context);
			Transform t = context.Transform;
			Stroke stroke = Stroke;
			Rectangle2D r = GetBoundsForStroke(stroke, t);
			GraphicsPath path = Path;
			using (Pen pen = stroke.GetPen(r, path, t))
			{
				SetCapArrows(pen);
				DrawingContext.FixArrowCapsSize(pen, context.Transform);
				// When crossings or text split the path into several figures, each figure is drawn
				// separately so the custom start cap appears only on the first figure and the end
				// cap only on the last, instead of on every figure's ends.
				if (GetFlag(HAS_SUB_FIGURES) && (pen.StartCap == LineCap.Custom || pen.EndCap == LineCap.Custom))
				{
					GraphicsPathIterator it = new GraphicsPathIterator(path);
					int count = it.SubpathCount;
					bool closed;
					GraphicsPath figure = new GraphicsPath();
					using (it)
					using (figure)
					{
					// The end cap is saved and replaced by a flat one, then restored just before
					// the last figure.
					LineCap endcap = LineCap.Flat;
					CustomLineCap endcustomcap = null;
					if (pen.EndCap == LineCap.Custom)
					{
						endcap = pen.EndCap;
						endcustomcap = pen.CustomEndCap;
						pen.EndCap = LineCap.Flat;
					}
					for (int i = 0; i < count; i++)
					{
						figure.Reset();
						it.NextSubpath(figure, out closed);
						if (i == count - 1)
						{
							pen.EndCap = endcap;
							pen.CustomEndCap = endcustomcap;
						}
						DrawSimplePath(context, figure, pen);
						// After the first figure the start cap is flattened so inner figures begin
						// plainly.
						if (pen.StartCap == LineCap.Custom)
							pen.StartCap = LineCap.Flat;
					}
					}
				}
				else
					DrawSimplePath(context, path, pen);
			}
		
			if (_startArrow != null)
			{
				Size2D size = _startArrow.Size;
				if (!size.IsEmpty)
					_startArrow.Paint(context, this);
			}
			if (_endArrow != null)
			{
				if (!_endArrow.Size.IsEmpty)
					_endArrow.Paint(context, this);
			}
		}

		private void DrawSimplePath(DrawingContext context, GraphicsPath path, Pen pen)
		{
			// Pipe and Neon fall back to a plain draw when DrawPipeOrNeon declines, which happens
			// for zero width or a non-solid brush.
			switch (_fillEffect)
			{
				case LinkFillEffect.None:
					context.Graphics.DrawPath(pen, path);
					break;
				case LinkFillEffect.Pipe:
				case LinkFillEffect.Neon:
					if (!DrawPipeOrNeon(context, pen, path)) 
						context.Graphics.DrawPath(pen, path);
					break;
			}
		}


		/// <summary>
		/// Gets the overall 2D path for this <see cref="Link"/>.
		/// </summary>
		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="UpdateGraphicsPath(GraphicsPath)"]/doc/*'/>
		protected override void UpdateGraphicsPath(GraphicsPath path)
		{
			// Cleared first; the crossing and text code sets it again whenever it breaks the path.
			SetFlag(HAS_SUB_FIGURES, false);
			IList<Point2D> points = Points.ToArray();
			if (points.Count == 0)
				return;
			int i;
			// Consecutive duplicate points are removed one at a time, and i-- rechecks the same
			// index, so [A,A,A,B] becomes [A,B].
			for (i = 0; i < points.Count - 1; i++)
				if (points[i] == points[i + 1])
				{
					Point2D[] p = new Point2D[points.Count - 1];
					Array.Copy((Point2D[])points, 0, p, 0, i);
					Array.Copy((Point2D[])points, i + 1, p, i, points.Count - i - 1);
					points = p;
					i--;
				}
			// A single remaining point is added as a degenerate polyline.
			if (points.Count == 1)
			{
				Shape.AddPolylineShape(path, points);
				return;
			}
			// Arrow offsets shorten the first and last segments so the line stops at the arrow's
			// base; an offset at least as long as the segment moves the end to the segment's
			// midpoint.
			var start = _startArrow != null ? _startArrow.GetOffset(this) : 0;
			var end = _endArrow != null ? _endArrow.GetOffset(this) : 0;
			if (start != 0 || end != 0)
			{
				if (Stroke != null)
				{
					if (start != 0)
					{
						Point2D p;
						ShortenSegment(points[0], points[1], ref start, out p);
						points[0] = p;
					}
					if (end != 0)
					{
						Point2D p;
						ShortenSegment(points[points.Count - 1], points[points.Count - 2], ref end, out p);
						points[points.Count - 1] = p;
					}
				}
			}
			CrossingPoint[] crossings = CrossingPoints;
			LinkCrossingsStyle crossingStyle = crossings != null ? CrossingStyle : LinkCrossingsStyle.None;
			// Without crossings, text cuts or rounding, the points go straight into a polyline or
			// curve.
			if ((crossings == null || crossings.Length == 0 || crossingStyle == LinkCrossingsStyle.None) && TextCrossings == null && _radius == 0)
			{
				if (IsCurve())
					AddCurve(path, points);
				else
					Shape.AddPolylineShape(path, points);
			}
			else
			{
				// Curves are flattened first, so the crossing, text and corner logic below only
				// deals with straight segments.
				if (IsCurve())
					points = GetFlattenedCurvePoints(points);
				float size = CrossingSize;
				Point2D segmentStart = points[0];
				bool arc = false;
				Rectangle2D arcBounds = Rectangle2D.Empty;
				float arcStart = 0;
				float arcEnd = 0;
				// segmentStart carries the point where the previous corner's rounding ended, so
				// each segment starts after the last arc.
				for (i = 0; i < points.Count - 1; i++)
				{
					Point2D start1 = segmentStart;
					Point2D end1 = points[i + 1];
					Point2D p1 = points[i];
					Point2D p2 = points[i + 1];
					bool vertical = p1.X == p2.X;
					segmentStart = end1;
					float angle = 0;
					float dangle = 0;
					float radius = _radius;
					bool needArc = false;
					// For rounding, the turn angle is normalised to -180..180 and the cut length
					// is radius times tan of half the turn; a 90-degree turn with radius 10 cuts
					// 10 units before and after the corner.
					if (radius > 0 && i < points.Count - 2)
					{
						angle = GeometryUtil.GetAngleFromVector(points[i], points[i+1]);
						float endAngle = GeometryUtil.GetAngleFromVector(points[i+1], points[i+2]);
						dangle = endAngle - angle;
						if (dangle > 180)
							dangle -= 360;
						if (dangle < -180)
							dangle += 360;
						if (dangle == 0)
							radius = 0;
						else
						{
							double tan = Math.Abs(Math.Tan(dangle * Math.PI / 360));
							float truncated = (float)(radius * tan);
							// If the incoming segment is shorter than the cut, the cut becomes its
							// length and the radius shrinks to cut/tan.
							if (!ShortenSegmentForRadius(points[i + 1], start1, ref truncated, out end1, false))
								radius = (float)(truncated / tan);
							// The outgoing segment may give at most half its length, leaving the
							// other half for the next corner; if that is not enough the incoming
							// end is recomputed with the smaller cut and the radius shrinks again.
							if (!ShortenSegmentForRadius(points[i + 1], points[i + 2], ref truncated, out segmentStart, true))
							{
								ShortenSegmentForRadius(points[i + 1], start1, ref truncated, out end1, false);
								radius = (float)(truncated / tan);
							}
							// Arcs under 0.1 in radius are dropped and the corner stays sharp.
							needArc = radius > 0.1;
						}
					}

					// With text cuts, the crossings of this segment with text boxes decide which
					// pieces are drawn.
					CrossingPoint[] crossingPoints = TextCrossings;
					if (crossingPoints != null)
					{
						// descending tells whether the segment runs toward smaller X, or smaller Y
						// for vertical segments, and filters crossings lying between its two ends.
						bool descending = GreaterThanExact(start1, end1, vertical);
						List<CrossingPoint> packet = new List<CrossingPoint>();
						for (int j = 0; j < crossingPoints.Length; j++)
						{
							CrossingPoint cp = crossingPoints[j];
							if (cp.segment1.polylineIndex == i && GreaterThanExact(start1, cp.point, vertical) == descending && GreaterThanExact(cp.point, end1, vertical) == descending)
							{
								cp.type = CrossingPointType.Intersection;
								packet.Add(cp);
							}
						}
						// The packet is sorted with PointsComparer and reversed for descending
						// segments.
						packet.Sort(new PointsComparer());
						if (descending)
							packet.Reverse();
						List<CrossingPoint> obsolete = new List<CrossingPoint>();
						// For two crossings of the same text item, the earlier is marked Right and
						// the later Left, and every crossing between them is discarded.
						for (int j = 0; j < packet.Count; j++)
						{
							CrossingPoint cp = packet[j];
							for (int k = j + 1; k < packet.Count; k++)
								if (packet[k].index == cp.index)
								{
									cp.type = CrossingPointType.Right;
									packet[k].type = CrossingPointType.Left;
									for (int l = j + 1; l < k; l++)
										if (!obsolete.Contains(packet[l]))
											obsolete.Add(packet[l]);
								}
							// An unpaired crossing becomes Left if the segment start lies in that
							// text, dropping earlier ones; Right if the segment end lies in it,
							// dropping later ones; otherwise it is dropped.
							if (cp.type == CrossingPointType.Intersection)
							{
								if (_textItems[cp.index].TextContains(start1))
								{
									cp.type = CrossingPointType.Left;
									for (int k = 0; k < j; k++)
										obsolete.Add(packet[k]);
								}
								else if (_textItems[cp.index].TextContains(end1))
								{
									cp.type = CrossingPointType.Right;
									for (int k = j + 1; k < packet.Count; k++)
										obsolete.Add(packet[k]);
								}
								else
									obsolete.Add(cp);
							}
						}
						foreach (CrossingPoint cp in obsolete)
							packet.Remove(cp);

						// With no crossings left the segment is drawn whole, unless both ends lie
						// in one text item, in which case the path is broken and no corner arc
						// follows.
						if (packet.Count == 0)
						{
							if (!SegmentInsideText(start1, end1))
							{
								// A pending corner arc from the previous segment is emitted before
								// this segment's line so the path stays in travel order.
								if (arc)
									path.AddArc(arcBounds, arcStart, arcEnd);
								DoSegment(path, size, i, ref start1, ref end1, vertical);
							}
							else
							{
								path.StartFigure();
								_flags |= HAS_SUB_FIGURES;
								needArc = false;
							}
						}
						else
						{
							Point2D startSegment = start1;
							CrossingPoint prev = null;
							// A Right crossing outside text ends a drawn piece at that point; any
							// other crossing breaks the path and resumes from it.
							foreach (CrossingPoint cp in packet)
							{
								if (cp.type == CrossingPointType.Right && !SegmentInsideText(startSegment, cp.point))
								{
									if (arc)
									{
										path.AddArc(arcBounds, arcStart, arcEnd);
										arc = false;
									}
									Point2D p = cp.point;
									DoSegment(path, size, i, ref startSegment, ref p, vertical);
								}
								else
								{
									path.StartFigure();
									_flags |= HAS_SUB_FIGURES;
									startSegment = cp.point;
								}
								prev = cp;
							}
							// After the last crossing the rest of the segment is drawn unless the
							// last crossing is Left or the remainder lies inside text.
							if (prev.type == CrossingPointType.Left || SegmentInsideText(prev.point, end1))
							{
								path.StartFigure();
								_flags |= HAS_SUB_FIGURES;
								needArc = false;
							}
							else
							{
								Point2D p = prev.point;
								DoSegment(path, size, i, ref p, ref end1, vertical);
							}
						}
					}
					else
					{
						if (arc)
							path.AddArc(arcBounds, arcStart, arcEnd);
						DoSegment(path, size, i, ref start1, ref end1, vertical);
					}
					// The arc is computed now but emitted before the next segment's line; its box
					// is centred on rp1 with side 2×radius and sweeps the turn angle.
					if (needArc)
					{
						angle = GeometryUtil.AdjustAngle(dangle > 0 ? angle - 90 : angle + 90);
						PointF rp1, rp2;
						Rotate(angle, end1, radius, out rp1, out rp2);
						arc = true;
						arcBounds = new RectangleF(rp1.X - radius, rp1.Y - radius, 2 * radius, 2 * radius);
						arcStart = angle;
						arcEnd = dangle;
					}
					else
						arc = false;
				}
			}
			// Adjust start and end segments.
			FixStartEndSegments(path);
		}

		/// <summary>
		/// A cardinal spline with tension 0 is straight, so it is handled as a polyline.
		/// </summary>
		private bool IsCurve()
		{
			return Curved && (!CardinalSpline || CurveTension != 0);
		}

		/// <summary>
		/// Two points or fewer are drawn straight. The non-cardinal form builds Béziers through
		/// segment midpoints, with control points at fraction r toward each corner.
		/// </summary>
		private void AddCurve(GraphicsPath path, IList<Point2D> points)
		{
			if (points.Count <= 2)
				Shape.AddPolylineShape(path, points);
			else
				if (CardinalSpline)
				Shape.AddCurveShape(path, points, CurveTension, false);
			else
			{
				// Example with r=0.5 and points (0,0),(10,0),(10,10): the list becomes
				// (0,0),(5,0),(10,5),(10,10), one Bézier rounding the corner.
				List<Point2D> p = new List<Point2D>();
				Point2D a = points[0];
				p.Add(a);
				float r = CurveTension;
				for (int i = 0; i < points.Count - 2; i++)
				{
					p.Add(GetPointOnSegment(a, points[i + 1], r));
					if (i < points.Count - 3)
						a = GetPointOnSegment(points[i + 1], points[i + 2], .5F);
					else
						a = points[i + 2];
					p.Add(GetPointOnSegment(a, points[i + 1], r));
					p.Add(a);
				}
				Shape.AddBezierCurveShape(path, p);
			}
		}

		private Point2D GetPointOnSegment(Point2D p1, Point2D p2, float r)
		{
			return new Point2D(p1.X + (p2.X - p1.X) * r, p1.Y + (p2.Y - p1.Y) * r);
		}

		/// <summary>
		/// Needs at least two path points and a stroke, because cap width is measured in stroke
		/// widths.
		/// </summary>
		private void FixStartEndSegments(GraphicsPath path)
		{
			if (path.PointCount < 2)
				return;
			Stroke stroke = Stroke;
			if (stroke == null)
				return;
			FixStartEndSegment(path, stroke, true);
			FixStartEndSegment(path, stroke, false);
		}

		/// <summary>
		/// When an end segment is axis-aligned and no longer than the cap width, an out-and-back
		/// spur of cap width plus epsilon is added so the custom cap has room along the same
		/// direction.
		/// </summary>
		private void FixStartEndSegment(GraphicsPath path, Stroke stroke, bool end)
		{
			CapArrow arrow = (end ? EndArrow : StartArrow) as CapArrow;
			if (arrow != null)
			{
				AdjustableArrowCap adjustable = arrow._cap;
				int i, j;
				if (end)
				{
					i = path.PointCount - 1;
					j = path.PointCount - 2;
				}
				else
				{
					i = 0;
					j = 1;
				}
				// With cap width 3, scale 1 and stroke width 2, d is 6, so a 4-unit end segment
				// gets a spur of 6.001.
				float d = adjustable.Width * adjustable.WidthScale * stroke.Width;
				PointF p1 = path.PathPoints[i];
				PointF p2 = path.PathPoints[j];
				if (p1.X == p2.X)
				{
					if (Math.Abs(p1.Y - p2.Y) <= d)
					{
						PointF newPoint = p1;
						float e = (d + epsilon);
						if (p2.Y > p1.Y)
							newPoint.Y += e;
						else
							newPoint.Y -= e;
						AddPoint(path, newPoint, end);
					}
				}
				else if (p1.Y == p2.Y)
				{
					if (Math.Abs(p1.X - p2.X) <= d)
					{
						PointF newPoint = p1;
						float e = (d + epsilon);
						if (p2.X > p1.X)
							newPoint.X += e;
						else
							newPoint.X -= e;
						AddPoint(path, newPoint, end);
					}
				}
			}
		}

		/// <summary>
		/// At the end the spur is appended as two lines. At the start the path is rebuilt with the
		/// spur first and the saved clone appended connected to it.
		/// </summary>
		private static void AddPoint(GraphicsPath path, PointF newPoint, bool end)
		{
			if (end)
			{
				PointF p = path.GetLastPoint();
				path.AddLine(p, newPoint);
			    path.AddLine(newPoint, p);
			}
			else
			{
				// The clone keeps the original figures while the path is reset.
				GraphicsPath clone = (GraphicsPath)path.Clone();
				PointF p = path.PathPoints[0];
				path.Reset();
				path.AddLine(p, newPoint);
				path.AddLine(newPoint, p); 
				path.AddPath(clone, true);
			}
		}

		/// <summary>
		/// True only when both ends lie in the same text item; the text collection must exist,
		/// which holds whenever text crossings are present.
		/// </summary>
		private bool SegmentInsideText(Point2D p1, Point2D p2)
		{
			foreach (LinkTextItem item in _textItems)
				if (item.TextContains(p1) && item.TextContains(p2))
					return true;
			return false;
		}

		internal static bool SamePoint(Point2D p1, Point2D p2, float epsilon)
		{
			return Math.Abs(p1.X - p2.X) <= epsilon && Math.Abs(p1.Y - p2.Y) <= epsilon;
		}

		/// <include file="Link.xml" path='Links/Class[@name="Link"]/Method[@name="ShortenSegmentForRadius"]/doc/*' />
		private static bool ShortenSegmentForRadius(Point2D p1, Point2D p2, ref float d, out Point2D result, bool half)
		{
			// Returns the point at distance d from p1 toward p2 and true when it fits. With half
			// set, a segment must be at least 2d long; otherwise d is clamped to half its length
			// and false is returned. For (0,0) to (0,8) with d=5 and half, d becomes 4, the result
			// is (0,4).
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			float l = (float)Math.Sqrt(dx * dx + dy * dy);
			if (l == 0 || d == 0)
			{
				result = p1;
				return true;
			}
			bool r1;
			if (l >= (half? 2 * d : d))
				r1 = true;
			else
			{
				r1 = false;
				d = half ? l * .5F : l;
			}
			result = new Point2D(p1.X + (dx * d) / l, p1.Y + (dy * d) / l);
			return r1;
		}
		#endregion
		#endregion

		#region HitTest

		/// <summary>
		/// Tests to see if the specified object, in world coordinates, lies within
		/// the bounds of this object.
		/// </summary>
		/// <param name="point">The <see cref="Point2D"/> to test against the bounds of this <b>GraphicObject</b>.</param>
		/// <returns>
		/// This <see cref="GraphicObject"/> if the specified point intersects with the bounds 
		/// of this <b>GraphicObject</b>.  Otherwise <c>null</c> is returned.
		/// </returns>
		/// <exclude />
		protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
		{
			// The stroke is tested first, with a 2-unit tolerance when the transformed pen is
			// under 4 wide, then the border, then each arrow.
			Transform t = context.Transform;
			GraphicsPath p = Path;
			if (p != null)
			{
				Stroke stroke = Stroke;
				if (stroke != null)
				{
					using (Pen pen = stroke.GetPenForBounds(t))
					{
						SetCapArrows(pen);
						using (Matrix tr = t.ToMatrix())
						{
							// Custom cap arrows are put on the pen so clicks on the cap count as
							// hits on the line.
							if (GeometryUtil.HitTest(point, p, pen, tr, context.Graphics.VisibleClipBounds, GeometryUtil.GetWidth(pen, tr) < 4 ? 2 : 0))
								return this;
						}
					}
				}
			}
			// A bevel border, which has no stroke of its own, is tested with a black pen of the
			// bevel width.
			ComputeBorder(t);
			if (BorderPainted)
				if (_borderStroke != null)
				{
					if (_borderStroke.HitTest(point, _borderPath, context))
						return this;
				}
				else
					using (Pen pen = new Pen(Color.Black))
					{
						pen.Width = GetBevelWidth(t);
						using (Matrix m = t.ToMatrix())
							if (GeometryUtil.HitTest(point, _borderPath, pen, m, context.Graphics.VisibleClipBounds, 2))
								return this;
						
					}
			if (_startArrow != null && _startArrow.HitTest(point, this, context))
				return this;
			if (_endArrow != null && _endArrow.HitTest(point, this, context))
				return this;
			return null;
		}

        /// <exclude />
		protected override bool HitTestText(Point2D point, DrawingContext context)
		{
			if (_textItems != null)
				foreach (LinkTextItem item in _textItems)
					if (item.TextContains(point))
						return true;
			return false;
		}

		/// <summary>
		/// Clones the link, scales the clone into a 32×32 box, and renders it to a bitmap.
		/// </summary>
		private Bitmap GetToolboxItemBitmap()
		{
			GraphicObject g = Clone();
			Transform t = new Transform(g.GeometryBounds, new Rectangle2D(0, 0, 32, 32), true);
			g.GeometryBounds = t.TransformRectangle(g.GeometryBounds);
			return DiagramUtil.CreateToolboxBitmapFromGraphicObject(g);
		}

		#endregion
		#region Auto Routing

		/// <summary>
		/// Snaps a point to points so that it is aligned horizontally or vertically.
		/// </summary>
		private static void AdjustEndPoint(List<Point2D> points, int i, int d)
		{
			// Snaps the neighbour at i+d of the end point at i so the segment between them is
			// axis-aligned, choosing the axis from the following segment. With p1 (0,0), p2 (5,10)
			// and p3 (50,10), the next segment is horizontal, so p2 becomes (0,10).
			Point2D p1 = points[i];
			Point2D p2 = points[i + d];
			// Nothing is changed when the two points already share an X or Y within epsilon.
			if (Math.Abs(p1.X - p2.X) > epsilon && Math.Abs(p1.Y - p2.Y) > epsilon)
			{
				Point2D p3 = points[i + d + d];
				bool v;
				float dx = Math.Abs(p2.X - p3.X);
				float dy = Math.Abs(p2.Y - p3.Y);
				// When the neighbour and the next point nearly share an X and more than three
				// points exist, the decision looks one point further.
				if (dx < epsilon && dx < epsilon && points.Count > 3)
				{
					p2 = p3;
					p3 = points[i + d + d + d];
					dx = Math.Abs(p2.X - p3.X);
					dy = Math.Abs(p2.Y - p3.Y);
					v = dx < dy;
				}
				else
					v = dx > dy;
				if (v)
					points[i + d] = new Point2D(p1.X, p2.Y);
				else
					points[i + d] = new Point2D(p2.X, p1.Y);
			}
		}

		/// <summary>
		/// Routes orthogonally by rotating the scene so the start leaves upward, handling the four
		/// possible end directions, and rotating the added points back. The start point already at
		/// index 0 of points is left untouched.
		/// </summary>
		private void ComputeOrthogonal(Point2D startPoint, AnchorPosition startDirection, Rectangle2D startBounds, Point2D endPoint, AnchorPosition endDirection, Rectangle2D endBounds, List<Point2D> points)
		{
			// Quarter-turn counts that bring each start direction to Top: Left needs 1, Bottom 2,
			// Right 3, and Top none.
			int rotation = 0;
			switch (startDirection)
			{
				case AnchorPosition.Top: rotation = 0; break;
				case AnchorPosition.Left: rotation = 1; break;
				case AnchorPosition.Right: rotation = 3; break;
				case AnchorPosition.Bottom: rotation = 2; break;
			}

			// Rotate to ajust to the virtual case 'top' -> 'bottom'.
			Rotate(ref startPoint, rotation);
			// Directions are rotated by index arithmetic in _rotatePositions; points and
			// rectangles by the coordinate swaps below.
			Rotate(ref startDirection, rotation);
			Rotate(ref startBounds,rotation);
			Rotate(ref endPoint, rotation);
			Rotate(ref endDirection, rotation);
			Rotate(ref endBounds, rotation);

			float x, y;

			// Now rotate other direction for virtual 'top' -> 'bottom'.
			switch (endDirection)
			{                       
				// End entered from below. If it lies above the start, a Z route turns at the mid
				// height: start (0,100) and end (40,20) give (0,60),(40,60). Otherwise the route
				// goes above the start, across and below the end box.
				case AnchorPosition.Bottom:
					if (endPoint.Y < startPoint.Y)
					{
						if (endPoint.X != startPoint.X)
						{
							y = (startPoint.Y + endPoint.Y) / 2;
							points.Add(new Point2D(startPoint.X, y));
							points.Add(new Point2D(endPoint.X, y));
						}
					}
					else
					{
						// When the boxes do not overlap horizontally, the vertical leg runs midway
						// between them.
						if (endBounds.Left > startBounds.Right || endBounds.Right < startBounds.Left)
						{
							y = startBounds.Top - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							float x2;
							if (endBounds.Left > startBounds.Right)
								x2 = (endBounds.Left + startBounds.Right) / 2;
							else
								x2 = (endBounds.Right + startBounds.Left) / 2;
							points.Add(new Point2D(x2, y));
							y = endBounds.Bottom + _orthogonalSpacing;
							points.Add(new Point2D(x2, y));
							points.Add(new Point2D(endPoint.X, y));
						}
						else
						{
							// Overlapping boxes force a detour around both, on the side toward the
							// end point.
							y = Math.Min(startBounds.Top, endBounds.Top) - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							if (endPoint.X > startPoint.X)
								x = Math.Max(startBounds.Right, endBounds.Right) + _orthogonalSpacing;
							else
								x = Math.Min(startBounds.Left, endBounds.Left) - _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							y = endBounds.Bottom + _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(endPoint.X, y));
						}
					}
					break;
				// End entered from above: a direct path over both boxes when clear, otherwise a
				// detour around whichever box is in the way.
				case AnchorPosition.Top:
					if (endBounds.Bottom < startBounds.Top)
					{
						if (endBounds.Left > startPoint.X || endBounds.Right < startPoint.X)
						{
							y = Math.Min(startBounds.Top, endBounds.Top) - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							points.Add(new Point2D(endPoint.X, y));
						}
						else
						{
							y = (startPoint.Y + endBounds.Bottom) / 2;
							points.Add(new Point2D(startPoint.X, y));
							if (endPoint.X > startPoint.X)
								x = endBounds.Left - _orthogonalSpacing;
							else
								x = endBounds.Right + _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							y = endBounds.Top - _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(endPoint.X, y));
						}
					}
					else if (endBounds.Top > startBounds.Bottom)
					{
						if (endPoint.X > startBounds.Right || endPoint.X < startBounds.Left)
						{
							y = Math.Min(startBounds.Top, endBounds.Top) - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							points.Add(new Point2D(endPoint.X, y));
						}
						else
						{
							y = startBounds.Top - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							if (endPoint.X < startPoint.X)
								x = startBounds.Left - _orthogonalSpacing;
							else
								x = startBounds.Right + _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							y = (endPoint.Y + startBounds.Bottom) / 2;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(endPoint.X, y));
						}
					}
					else
					{
						y = Math.Min(startBounds.Top, endBounds.Top) - _orthogonalSpacing;
						points.Add(new Point2D(startPoint.X, y));
						points.Add(new Point2D(endPoint.X, y));
					}
					break;
				// End entered from the left: the route approaches from a vertical leg left of the
				// end box, or turns straight in when the end is above the start box.
				case AnchorPosition.Left:
					if (endBounds.Left < startPoint.X)
					{
						if (endBounds.Bottom < startPoint.Y)
						{
							y = (startPoint.Y + endBounds.Bottom) / 2;
							points.Add(new Point2D(startPoint.X, y));
							x = endBounds.Left - _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(x, endPoint.Y));
						}
						else
						{
							y = Math.Min(endBounds.Top, startBounds.Top) - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							x = Math.Min(endBounds.Left, startBounds.Left) - _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(x, endPoint.Y));
						}
					}
					else
					{
						if (endPoint.Y < startBounds.Top)
							points.Add(new Point2D(startPoint.X, endPoint.Y));
						else
						{
							if (endBounds.Left > startBounds.Right)
							{
								y = startBounds.Top - _orthogonalSpacing;
								points.Add(new Point2D(startPoint.X, y));
								x = (startBounds.Right + endBounds.Left) / 2;
								points.Add(new Point2D(x, y));
								points.Add(new Point2D(x, endPoint.Y));                                            
							}
							else
							{
								y = Math.Min(endBounds.Top, startBounds.Top) - _orthogonalSpacing;
								points.Add(new Point2D(startPoint.X, y));
								x = Math.Min(endBounds.Left, startBounds.Left) - _orthogonalSpacing;
								points.Add(new Point2D(x, y));
								points.Add(new Point2D(x, endPoint.Y));                                            
							}
						}
					}
					break;
				// Mirror of the Left case for an end entered from the right.
				case AnchorPosition.Right:
					if (endBounds.Right > startPoint.X)
					{
						if (endBounds.Bottom < startPoint.Y)
						{
							y = (startPoint.Y + endBounds.Bottom) / 2;
							points.Add(new Point2D(startPoint.X, y));
							x = endBounds.Right + _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(x, endPoint.Y));
						}
						else
						{
							y = Math.Min(endBounds.Top, startBounds.Top) - _orthogonalSpacing;
							points.Add(new Point2D(startPoint.X, y));
							x = Math.Max(endBounds.Right, startBounds.Right) + _orthogonalSpacing;
							points.Add(new Point2D(x, y));
							points.Add(new Point2D(x, endPoint.Y));
						}
					}
					else
					{
						if (endPoint.Y < startBounds.Top)
							points.Add(new Point2D(startPoint.X, endPoint.Y));
						else
						{
							if (endBounds.Right < startBounds.Left)
							{
								y = startBounds.Top - _orthogonalSpacing;
								points.Add(new Point2D(startPoint.X, y));
								x = (startBounds.Left + endBounds.Right) / 2;
								points.Add(new Point2D(x, y));
								points.Add(new Point2D(x, endPoint.Y));
							}
							else
							{
								y = Math.Min(endBounds.Top, startBounds.Top) - _orthogonalSpacing;
								points.Add(new Point2D(startPoint.X, y));
								x = Math.Max(endBounds.Right, startBounds.Right) + _orthogonalSpacing;
								points.Add(new Point2D(x, y));
								points.Add(new Point2D(x, endPoint.Y));                        
							}
						}
					}
					break;
			}

			// Rotate back (not for virtual case 'top' -> 'bottom').
			if (rotation != 0)
			{
				// The inverse of n quarter turns is 4−n, so a start rotated by 1 is rotated back
				// by 3.
				rotation = 4 - rotation;
				for (int i = 1; i < points.Count; i++)
				{
					Point2D p = points[i];
					Rotate(ref p, rotation);
					points[i] = p;
				}
			}
		}

		/// <summary>
		/// Clockwise order, so adding a quarter-turn count to an index rotates a direction.
		/// </summary>
		private static readonly AnchorPosition[] _rotatePositions = {
			AnchorPosition.Top, AnchorPosition.Right, AnchorPosition.Bottom, AnchorPosition.Left
		};

		/// <summary>
		/// Directions outside the four sides count as Top before rotating.
		/// </summary>
		private static void Rotate(ref AnchorPosition position, int count)
		{
			int d = 0;
			switch (position)
			{
				case AnchorPosition.Top: d = 0; break;
				case AnchorPosition.Right: d = 1; break;
				case AnchorPosition.Bottom: d = 2; break;
				case AnchorPosition.Left: d = 3; break;
			}
			position = _rotatePositions[(d + count) % 4];
		}

		/// <summary>
		/// One quarter turn maps (x,y) to (−y,x), so (3,5) becomes (−5,3); three turns map it back
		/// to (3,5).
		/// </summary>
		private static void Rotate(ref Point2D p, int count)
		{
			switch (count)
			{
				case 0: 
					return;
				case 1:
					float temp = p.X;
					p.X = -p.Y;
					p.Y = temp;
					break;
				case 2:
					p.X = -p.X;
					p.Y = -p.Y;
					break;
				case 3:
					temp = p.X;
					p.X = p.Y;
					p.Y = -temp;
					break;
			}
		}

		/// <summary>
		/// Rotates a rectangle and renormalises its origin to the new top-left: (0,0,10,20) with
		/// one turn becomes (−20,0,20,10).
		/// </summary>
		private static void Rotate(ref Rectangle2D r, int count)
		{
			switch (count)
			{
				case 0: 
					return;
				case 1:
					float temp = r.X;
					r.X = -r.Y - r.Height;
					r.Y = temp;
					temp = r.Width;
					r.Width = r.Height;
					r.Height = temp;
					break;
				case 2:
					r.X = -r.X - r.Width;
					r.Y = -r.Y - r.Height;
					break;
				case 3:
					temp = r.X;
					r.X = r.Y;
					r.Y = -temp - r.Width;
					temp = r.Width;
					r.Width = r.Height;
					r.Height = temp;
					break;
			}
		}
		#endregion

		#region Implementation

		/// <summary>
		/// Also drops the cached path, so the next paint or bounds query rebuilds both points and
		/// path.
		/// </summary>
		internal void InvalidateLinkPoints()
		{
			InvalidatePathAndCache();
			SetFlag(LINK_POINTS_VALID, false);
		}

		/// <summary>
		/// Starts from the stored end points, replaces each by its anchor's connection point when
		/// the anchor's owner has a parent, and maps results into the link's local frame with the
		/// inverse Transform. Any exception is caught and the routing step is skipped.
		/// </summary>
		private void ComputeLinkPoints()
		{
			try
			{
				Point2D sp = StartPoint;
				Point2D ep = EndPoint;
				Point2D sso = sp;
				Point2D seo = ep;
				// Anchors are resolved only when the link has a parent, since anchor points are
				// relative to it.
				if (Parent != null)
				{
					Transform gt = Transform;
					Transform it = gt.Inverse();
					if (_startAnchor != null && _startAnchor.Owner != null && _startAnchor.Owner.Parent != null)
					{
						Point2D r = Point2D.Empty;
						// Anchors that need a reference point aim at it. When the other end has no
						// anchor, the point is mapped through the link's Transform first.
						if (_startAnchor.IsReferencePointNeeded)
						{
							r = GetReferencePoint(false);
							if (_endAnchor == null)
								r = Transform.TransformPoint(r);
						}
						// The anchor returns both the connection point and its origin;
						// SetLinkPoints derives the leaving direction from the pair.
						_startAnchor.GetRelativePoint(Parent, r, out sp, out sso);
						sp = it.TransformPoint(sp);
						sso = it.TransformPoint(sso);
						_startAnchorPoint = sp;
					}
					if (_endAnchor != null && _endAnchor.Owner != null && _endAnchor.Owner.Parent != null)
					{
						Point2D r = Point2D.Empty;
						if (_endAnchor.IsReferencePointNeeded)
						{
							r = GetReferencePoint(true);
							if (_startAnchor == null)
								r = Transform.TransformPoint(r);
						}
						_endAnchor.GetRelativePoint(Parent, r, out ep, out seo);
						ep = it.TransformPoint(ep);
						seo = it.TransformPoint(seo);
						_endAnchorPoint = ep;
					}
				}
				// CHANGED_LOCK is set for the store and then restored, so OnPointsChanged ignores
				// the routed points.
				bool changed = GetFlag(CHANGED_LOCK);
				try
				{
					SetFlag(CHANGED_LOCK, true);
					SetLinkPoints(sp, sso, ep, seo);
				}
				finally
				{
					SetFlag(CHANGED_LOCK, changed);
				}
			}
			catch(Exception)
			{
				// Ignore any cyclic relationships;
			}
		}

		/// <summary>
		/// The flag selects the target: false yields the point the start anchor should aim at,
		/// which is the second point, or the end anchor's point, or the end owner's centre, or
		/// EndPoint; true is the mirror for the end anchor.
		/// </summary>
		private Point2D GetReferencePoint(bool start)
		{
			// With editable interior points the nearest bend is used, mapped into parent
			// coordinates.
			if (PointsEditable && Points.Count > 2)
			{
				Point2D bp = start ? Points[Points.Count - 2] : Points[1];
				return GetGeometryToContainerTransform(Parent).TransformPoint(bp);
			}
			// An opposite anchor that needs no reference point gives its own position, which
			// avoids mutual dependency between two such anchors.
			Anchor a = start ? _startAnchor : _endAnchor;
			if (a != null && a.Owner != null && !a.IsReferencePointNeeded)
				return a.GetRelativePoint(Parent, Point2D.Empty);
			GraphicObject Owner = start ? (_startAnchor != null ? _startAnchor.Owner : null) : (_endAnchor != null ? _endAnchor.Owner : null);
			if (Owner != null && Owner.Parent != null)
			{
				try
				{
					Rectangle2D r = Owner.GetRelativeBounds(Parent);
					return GeometryUtil.GetCenter(r);
				}
				catch (Exception)
				{
					return start ? StartPoint : EndPoint;
				}
			}
			return start ? StartPoint : EndPoint;
		}

		/// <summary>
		/// Anchor edits move the link, so geometry listeners are warned before the change.
		/// </summary>
		private void AnchorIsChanging(object sender, AnchorChangeEventArgs args)
		{
			OnGraphicChanging(GraphicChange.GeometryBounds);
		}

		/// <summary>
		/// NODE_CHANGED is held only while this handler runs, so SetLinkPoints can tell an anchored
		/// object moved; the finally clears it again.
		/// </summary>
		private void AnchorHasChanged(object sender, AnchorChangeEventArgs args)
		{
			try
			{
				if (args.AnchorChange == AnchorChange.Graphic)
					SetFlag(NODE_CHANGED, true);
				
				// Any sender other than the start anchor is treated as the end anchor.
				if ((object)sender == (object)_startAnchor)
					OnStartAnchorChanged(args.AnchorChange);
				else
					OnEndAnchorChanged(args.AnchorChange);
				// When a visibility change toggled the collapsed state, CheckCollapsed has already
				// raised the notifications, so the geometry change is not raised again.
				if (args.AnchorChange == AnchorChange.Graphic && (args.GraphicChange & GraphicChange.VisibilityMask) != 0 && CheckCollapsed())
					return;
				OnGraphicChanged(GraphicChange.GeometryBounds);
			}
			finally
			{
				if (args.AnchorChange == AnchorChange.Graphic)
					SetFlag(NODE_CHANGED, false);
			}
		}

		/// <summary>
		/// Collapsed when either end object is effectively collapsed. If the link's own Visibility
		/// is not Collapsed, the flag change is bracketed by notifications and true is returned;
		/// otherwise the flag is set silently.
		/// </summary>
		private bool CheckCollapsed()
		{
			bool collapsed = _startAnchor != null && _startAnchor.Owner != null && CheckCollapsed(_startAnchor.Owner) ||
				_endAnchor != null && _endAnchor.Owner != null && CheckCollapsed(_endAnchor.Owner);
			// Nothing happens when the state is unchanged.
			if (collapsed != GetFlag(COLLAPSED))
			{
				if (Visibility != Visibility.Collapsed)
				{
					OnGraphicChanging(GraphicChange.VisibilityMask | GraphicChange.ActivityMask | GraphicChange.Bounds);
					SetFlag(COLLAPSED, collapsed);
					OnGraphicChanged(GraphicChange.VisibilityMask | GraphicChange.ActivityMask | GraphicChange.Bounds);
					return true;
				}
				SetFlag(COLLAPSED, collapsed);
			}
			return false;
		}

		/// <summary>
		/// Walks up from the object: once collapsed, an expanded ancestor that supports collapsed
		/// anchors makes the end visible again. A visible object under a collapsed container counts
		/// as collapsed unless a higher expanded container supports collapsed anchors.
		/// </summary>
		private bool CheckCollapsed(GraphicObject Owner)
		{
			bool c = Owner.Visibility == Visibility.Collapsed;
			for (GraphicContainer g = Owner.Parent; g != null; g = g.Parent)
				if (c)
				{
					if (g.Visibility != Visibility.Collapsed && g.SupportsCollapsedAnchor())
						return false;
				}
				else if (g.Visibility == Visibility.Collapsed)
					c = true;
			return c;
		}

		/// <summary>
		/// Swaps subscriptions and Connect/Disconnect without raising link notifications; the
		/// public setter, constructors and Dispose supply those as needed.
		/// </summary>
		private void SetStartAnchor(Anchor anchor)
		{
			if (!ReferenceEquals(anchor, _startAnchor))
			{
				if (_startAnchor != null)
				{
					_startAnchor.Changing -= AnchorIsChanging;
					_startAnchor.Changed -= AnchorHasChanged;
					_startAnchor.Disposed -= AnchorDisposed;
					_startAnchor.Disconnect(this);
				}
				_startAnchor = anchor;
				if (_startAnchor != null)
				{
					_startAnchor.Changing += AnchorIsChanging;
					_startAnchor.Changed += AnchorHasChanged;
					_startAnchor.Disposed += AnchorDisposed;
					_startAnchor.Connect(this);
				}
			}
		}

		private void SetEndAnchor(Anchor anchor)
		{
			if (!ReferenceEquals(anchor, _endAnchor))
			{
				if (_endAnchor != null)
				{
					_endAnchor.Changing -= AnchorIsChanging;
					_endAnchor.Changed -= AnchorHasChanged;
					_endAnchor.Disposed -= AnchorDisposed;
					_endAnchor.Disconnect(this);
				}
				_endAnchor = anchor;
				if (_endAnchor != null)
				{
					_endAnchor.Changing += AnchorIsChanging;
					_endAnchor.Changed += AnchorHasChanged;
					_endAnchor.Disposed += AnchorDisposed;
					_endAnchor.Connect(this);
				}
			}
		}
		
		/// <summary>
		/// The last computed position is copied into the stored point before the anchor is dropped,
		/// so the end stays where it was drawn. The edit is bracketed by component changing and
		/// changed notifications.
		/// </summary>
		private void AnchorDisposed(object sender, EventArgs args)
		{
			DiagramUtil.RaiseComponentChanging(this,null);
			if ((object)sender == (object)_startAnchor)
			{
				StartPoint = _startAnchorPoint;
				StartAnchor = null;
			}
			else if ((object)sender == (object)_endAnchor)
			{
				EndPoint = _endAnchorPoint;
				EndAnchor = null;
			}
			DiagramUtil.RaiseComponentChanged(this, null);
		}

		/// <summary>
		/// Ties go horizontal and a zero vector gives Left: from (0,0) to (5,−10), |dx|&lt;|dy| and
		/// dy&lt;0, so Top.
		/// </summary>
		private static AnchorPosition GetDirection(Point2D originPoint, Point2D connectionPoint)
		{
			float dx = connectionPoint.X - originPoint.X;
			float dy = connectionPoint.Y - originPoint.Y;
			if (Math.Abs(dx) >= Math.Abs(dy))
			{ 
				if (dx > 0)
					return AnchorPosition.Right;
				else
					return AnchorPosition.Left;
			}
			else
			{ 
				if (dy > 0)
					return AnchorPosition.Bottom;
				else
					return AnchorPosition.Top;
			}
		}

		/// <summary>
		/// Bounds-changing arrow edits are reported as geometry changes, others as appearance
		/// changes.
		/// </summary>
		private void ArrowIsChanging(object sender, StyleChangeEventArgs args)
		{
			OnGraphicChanging(args.ChangeType == StyleChangeType.Bounds ? GraphicChange.GeometryBounds : GraphicChange.AppearanceMask);
		}

		private void ArrowHasChanged(object sender, StyleChangeEventArgs args)
		{
			if ((object)sender == (object)_startArrow)
				OnStartArrowChanged(args.ChangeType);
			else
				OnEndArrowChanged(args.ChangeType);
			if (args.ChangeType == StyleChangeType.Bounds)
				OnGraphicChanged(GraphicChange.GeometryBounds);
			else
				OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		/// <summary>
		/// Returns two points at distance d on either side of p along the direction angle. The four
		/// axis angles are computed exactly; other angles rotate a horizontal pair about p. At 90
		/// degrees, p (10,10) and d 2 give (10,8) and (10,12).
		/// </summary>
		private static void Rotate(float angle, PointF p, float d, out PointF p1, out PointF p2)
		{
			if (angle == 0)
			{
				p1 = new PointF(p.X - d, p.Y);
				p2 = new PointF(p.X + d, p.Y);
			}
			else if (angle == 90)
			{
				p1 = new PointF(p.X, p.Y - d);
				p2 = new PointF(p.X, p.Y + d);
			}
			else if (angle == 180)
			{
				p1 = new PointF(p.X + d, p.Y);
				p2 = new PointF(p.X - d, p.Y);
			}
			else if (angle == 270)
			{
				p1 = new PointF(p.X, p.Y + d);
				p2 = new PointF(p.X, p.Y - d);
			}
			else
			{
				p1 = new PointF(p.X - d, p.Y);
				p2 = new PointF(p.X + d, p.Y);
				Transform t = new Transform(angle, p);
				p1 = (PointF)t.TransformPoint(p1);
				p2 = (PointF)t.TransformPoint(p2);
			}
		}

		/// <summary>
		/// True when p2 is not ahead of p1 for direction 1, or ahead of it for direction −1, with
		/// the one-unit margin of GreaterThan, or when the two are closer than d.
		/// </summary>
		private static bool TooClose(Point2D p1, Point2D p2, int direction, float d, bool vertical)
		{
			bool p = GreaterThan(p2, p1, vertical);
			// Reject points not on the right side
			if (direction == 1 && !p)
				return true;
			// Or if there is at least one point in the way
			if (direction == -1 && p)
				return true;
			// Or if the distance is too small
			return (p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y) < d * d;
		}

		/// <summary>
		/// Draws one segment, leaving gaps at crossings with other links. Nearby crossings are
		/// grouped into packets drawn as one gap, and straight lines fill the rest.
		/// </summary>
		private void DoSegment(GraphicsPath path, float crossingSize, int i, ref Point2D segmentStart, ref Point2D segmentEnd, bool vertical)
		{
			Point2D currentStart = segmentStart;
			Point2D currentEnd = segmentEnd;
			CrossingPoint[] crossingPoints = CrossingPoints;
			if (crossingPoints != null)
			{
				// Process crossing points in segment direction.
				int start, end, dir;
				// Crossings are visited in the direction the segment runs, so packets are built in
				// drawing order.
				if (GreaterThan(currentStart, currentEnd, vertical))
				{
					start = crossingPoints.Length - 1;
					end = - 1;
					dir = - 1;
				}
				else
				{
					start = 0;
					end = crossingPoints.Length;
					dir = 1;
				}
				float angle = GeometryUtil.GetAngleFromVector(currentStart, currentEnd);
				angle = GeometryUtil.AdjustAngle(angle);
				List<CrossingPoint> packet = new List<CrossingPoint>();
				Point2D packetStart = currentStart;
				Point2D packetEnd = currentStart;
				float crossingSizeForPacket = crossingSize;
				LinkCrossingsStyle crossingStyle = CrossingStyle;
				float minDistance = CrossingSize;
				for (int j = start; j != end; j += dir)
				{
					CrossingPoint cp = crossingPoints[j];
					// Only crossings on this polyline index that lie strictly inside the segment,
					// by more than one unit on its main axis, are used.
					if (cp.Segment1.PolylineIndex == i)
					{
						if (dir > 0 && GreaterThan(cp.point, segmentStart, vertical) && GreaterThan(segmentEnd, cp.point, vertical)
							|| dir < 0 && GreaterThan(segmentStart, cp.point, vertical) && GreaterThan(cp.point, segmentEnd, vertical))
						{
							// For Bridge and Cut the gap widens for shallow crossings: size
							// divided by the sine of the crossing angle, so 10 at 30 degrees
							// becomes 20.
							if (crossingStyle == LinkCrossingsStyle.Bridge || crossingStyle == LinkCrossingsStyle.Cut)
							{
								float angle2 = GeometryUtil.GetAngleBetweenVectors(cp.segment1.left.point, cp.segment1.right.point, cp.segment2.left.point, cp.segment2.right.point);
								float d = (float)Math.Abs(Math.Sin(angle2 * Math.PI / 180));
								if (d != 0)
									crossingSizeForPacket = Math.Max(crossingSizeForPacket, crossingSize / d);
							}
							PointF crossing = cp.Point;
							PointF p1, p2;
							// p1 and p2 are where the gap for this crossing starts and ends, half
							// the gap size on each side.
							Rotate(angle, crossing, crossingSizeForPacket / 2, out p1, out p2);
							// A crossing far enough from the current position ends the previous
							// packet and starts a new one; a closer crossing joins the current
							// packet.
							if (!TooClose(currentStart, p1, dir, minDistance / 2, vertical))
							{
								AddCrossingPacket(path, packet, crossingSizeForPacket, angle, dir, ref packetStart, ref currentStart, ref packetEnd, ref segmentStart, ref segmentEnd, vertical);
								packetStart = p1;
								packetEnd = currentStart;
								crossingSizeForPacket = crossingSize;
							}
							else if (packet.Count == 0)
								packetStart = p1;
							packet.Add(cp);
							currentStart = p2;
						}
					}
				}
				// The last open packet is flushed before the straight remainder is drawn.
				AddCrossingPacket(path, packet, crossingSizeForPacket, angle, dir, ref packetStart, ref currentStart, ref packetEnd, ref segmentStart, ref segmentEnd, vertical);
			}
			if (currentStart != currentEnd)
				path.AddLine(currentStart, currentEnd);
		}

		/// <summary>
		/// Draws the line up to the packet and then its crossings. A packet start or end within one
		/// unit of the segment ends is pulled one unit inside and flagged as truncated for the arc
		/// trimming.
		/// </summary>
		private void AddCrossingPacket(GraphicsPath path, List<CrossingPoint> packet, float crossingSize, float angle, int direction, ref Point2D packetStart, ref Point2D packetEnd, ref Point2D previousEnd, ref Point2D segmentStart, ref Point2D segmentEnd, bool vertical)
		{
			if (packet.Count > 0)
			{
				float d = 1;
				bool startTruncated = false;
				bool endTruncated = false;
				if (TooClose(segmentStart, packetStart, direction, d, vertical))
				{
					startTruncated = true;
					ShortenSegment(segmentStart, segmentEnd, ref d, out packetStart);
				}
				if (TooClose(packetEnd, segmentEnd, direction, d, vertical))
				{
					endTruncated = true;
					ShortenSegment(segmentEnd, segmentStart, ref d, out packetEnd);
				}
				// The straight part from the previous position to the packet start is added before
				// the gap.
				path.AddLine(previousEnd, packetStart);
				AddCrossings(path, packet.ToArray(), crossingSize, angle, packetStart, packetEnd, startTruncated, endTruncated);
				packet.Clear();
			}
		}

		/// <summary>
		/// Caches the flattened curve keyed by a copy of the input points; it is reused only when
		/// every point matches. The Curved, CardinalSpline and CurveTension setters drop both
		/// entries.
		/// </summary>
		private IList<Point2D> GetFlattenedCurvePoints(IList<Point2D> points)
		{
			Point2D[] cp = (Point2D[])Properties[_originalPoints];
			if (cp != null && cp.Length == points.Count)
			{
				// The flag stays true only if no point differs from the key.
				bool changed = true;
				for (int i = 0; i < points.Count; i++)
					if (cp[i] != points[i])
					{
						changed = false;
						break;
					}
				if (changed)
					return (IList<Point2D>)Properties[_flattedCurvePoints];
			}
			// The key is a copy, so later changes to the caller's list do not corrupt the cache.
			cp = new Point2D[points.Count];
			points.CopyTo(cp, 0);
			Properties[_originalPoints] = cp;
			using (GraphicsPath path = new GraphicsPath())
			{
				AddCurve(path, points);
				path.Flatten();
				points = GeometryUtil.ConvertToPoint2D(path.PathPoints, null);
			}
			Properties[_flattedCurvePoints] = points;
			return points;
		}

		
		/// <summary>
		/// Widened outline of the stroke, cached per transform and dropped by InvalidateBorderPath;
		/// _borderBounds is its stroked extent.
		/// </summary>
		GraphicsPath _borderPath;
		Rectangle2D _borderBounds;
		/// <summary>
		/// Builds the border outline by widening the link path with a solid pen carrying the cap
		/// arrows, then removes crossing-back stretches and measures it with the border or bevel
		/// pen.
		/// </summary>
		private void ComputeBorder(Transform t)
		{
			// The cache is reused only when a path exists and the transform is the same.
			if (_borderPath != null && t == _borderPathTransform)
				return;
			_borderPathTransform = t;
			if (_borderPath != null)
				_borderPath.Dispose();
			Stroke stroke = Stroke;
			if (stroke == null)
			{
				_borderPath = null;
				return;
			}
			using (Pen pen = stroke.GetPenForBounds(t))
			{
				SetCapArrows(pen);
				DrawingContext.FixArrowCapsSize(pen, t);
				// Dashes would split the outline, so the widening pen is forced solid.
				pen.DashStyle = DashStyle.Solid;
				// Split paths are widened figure by figure with the same cap handling as
				// RenderStroke.
				if (GetFlag(HAS_SUB_FIGURES) && (pen.StartCap == LineCap.Custom || pen.EndCap == LineCap.Custom))
				{
					_borderPath = new GraphicsPath();
					using (GraphicsPathIterator it = new GraphicsPathIterator(Path))
					{
						int count = it.SubpathCount;
						bool closed;
						using (GraphicsPath figure = new GraphicsPath())
						{
							LineCap endcap = LineCap.Flat;
							CustomLineCap endcustomcap = null;
							if (pen.EndCap == LineCap.Custom)
							{
								endcap = pen.EndCap;
								endcustomcap = pen.CustomEndCap;
								pen.EndCap = LineCap.Flat;
							}
							for (int i = 0; i < count; i++)
							{
								figure.Reset();
								it.NextSubpath(figure, out closed);
								if (i == count - 1)
								{
									pen.EndCap = endcap;
									pen.CustomEndCap = endcustomcap;
								}
								figure.Widen(pen);
								_borderPath.AddPath(figure, false);
								if (pen.StartCap == LineCap.Custom)
									pen.StartCap = LineCap.Flat;
							}
						}
					}
				}
				else
				{
					_borderPath = (GraphicsPath)Path.Clone();
					_borderPath.Widen(pen);
				}
			}
			
			// Where three successive points have the low type bit set, the line from the previous
			// output point to the current point is intersected with the line through the next two;
			// on a hit the intersection replaces the current and next points, cutting out the
			// stretch between them.
			if (_borderPath.PointCount > 0)
			{
				// Clean-up border path.
				PointF[] points = _borderPath.PathPoints;
				byte[] types = _borderPath.PathTypes;
				int count = _borderPath.PointCount;
				PointF[] newPoints = new PointF[2 * count];
				byte[] newTypes = new byte[2 * count];
				int j = 0;
				for (int i = 0; i < count; i++)
				{
					if (i > 0 && i < count - 2 && (types[i] & 0x01) != 0 && (types[i + 1] & 0x01) != 0 && (types[i + 2] & 0x01) != 0)
					{
						Point2D intersection = IntersectWithEpsilon(newPoints[j - 1], points[i], points[i + 1], points[i + 2]);
						if (intersection != Point2D.Empty)
						{
							newPoints[j] = intersection;
							newTypes[j] = types[i];
							j++;
							i++;
							continue;
						}
					}
					newPoints[j] = points[i];
					newTypes[j] = types[i];
					j++;
				}
				PointF[] p = new PointF[j];
				System.Array.Copy(newPoints, p, j);
				byte[] t2 = new byte[j];
				System.Array.Copy(newTypes, t2, j);

				_borderPath.Dispose();
				_borderPath = new GraphicsPath(p, t2);
			}
			// Bounds use the border stroke's pen when one is set, else the bevel pen on the
			// flattened path.
			if (_borderStroke != null)
				using (Pen p = _borderStroke.GetPenForBounds(t))
				using (Matrix m = t.ToMatrix())
					_borderBounds = GeometryUtil.GetBounds(_borderPath, p, m);
			else if (GetFlag(BEVEL_BORDER))
			{
				_borderPath.Flatten();
				using (Matrix m = t.ToMatrix())
				using (Pen p = new Pen(Color.Black, GetBevelWidth(t)))
					_borderBounds = GeometryUtil.GetBounds(_borderPath, p, m);
			}
		}

		/// <summary>
		/// A border stroke is drawn as a path. A bevel border fills one quadrilateral per path
		/// point, shaded by direction so the outline looks embossed.
		/// </summary>
		private void DrawBorder(DrawingContext context)
		{
			ComputeBorder(context.Transform);
			if (_borderStroke != null)
			{
				Rectangle2D r = GetBoundsForStroke(_borderStroke, context.Transform);
				using(Pen pen = context.GetPen(_borderStroke, r, _borderPath))
					context.Graphics.DrawPath(pen, _borderPath);
			}
			else if (GetFlag(BEVEL_BORDER))
			{
				// Gray is used unless the stroke fill is solid, in which case its colour is the
				// base.
				Color c = Color.Gray;
				if (Stroke.Fill is SolidFill)
					c = ((SolidFill)Stroke.Fill).Color;

				using (SolidBrush brush = new SolidBrush(Color.Black))
				{
					int count = _borderPath.PointCount;
					PointF[] points = _borderPath.PathPoints;
					byte[] types = _borderPath.PathTypes;
					PointF[] d1 = new PointF[4];
					PointF[] d2 = new PointF[4];
					Point2D p;
					var width = GetBevelWidth(context.Transform) / 2;
					for (int i = 0; i < count; i++)
					{
						int pprev = GetPreviousPointOfFigure(i, types);
						PointF p1 = points[pprev];
						PointF p2 = points[i];
						pprev = GetNextPointOfFigure(i, types);
						PointF p3 = points[pprev];
						pprev = GetNextPointOfFigure(pprev, types); 
						PointF p4 = points[pprev];
						float angle = GeometryUtil.AdjustAngle(GeometryUtil.GetAngleFromVector(p2, p3));
						// Edges facing up or left are lightened by dividing by 0.5 to 0.7, others
						// darkened by multiplying by 0.5 to 0.7: angle 0 gives 0.6, so colours are
						// divided by 0.6; angle 135 gives 0.5, halving them.
						Color segmentColor;
						float c2;
						if (angle <= 45 || angle > 225)
						{
							c2 = .5F + Math.Abs((angle > 225 ? 315 : -45) - angle) / 90 * .2F;
							segmentColor = Color.FromArgb(Math.Min((int)(c.R  / c2), 255), Math.Min((int)(c.G / c2), 255), Math.Min((int)(c.B / c2), 255));
						}
						else
						{
							c2 = .5F + Math.Abs(135 - angle) / 90 * .2F;
							segmentColor = Color.FromArgb(Math.Max((int)(c.R * c2), 0), Math.Max((int)(c.G * c2), 0), Math.Max((int)(c.B * c2), 0));
						}
						float a2 = GeometryUtil.GetAngleFromVector(p1, p2);
						float a3 = GeometryUtil.GetAngleFromVector(p3, p4);
						angle = GeometryUtil.AdjustAngle(angle - 90);
						a2 = GeometryUtil.AdjustAngle(a2 - 90);
						a3 = GeometryUtil.AdjustAngle(a3 - 90);
						Rotate(angle, p2, width, out d1[0], out d1[1]);
						Rotate(angle, p3, width, out d1[3], out d1[2]);

						Rotate(a2, p1, width, out d2[0], out d2[1]);
						Rotate(a2, p2, width, out d2[3], out d2[2]);
						// Corners are moved to the intersection with the neighbouring quads' edges
						// when that point lies within five half-widths, so adjacent quads meet
						// without gaps.
						float eps = 5 * width;
						p = GeometryUtil.GetLineIntersection(d2[0], d2[3], d1[0], d1[3]);
						if (!p.IsInvalid)
							if (Math.Abs(d1[0].X - p.X) < eps && Math.Abs(d1[0].Y - p.Y) < eps)
								d1[0] = p;
						p = GeometryUtil.GetLineIntersection(d2[1], d2[2], d1[1], d1[2]);
						if (!p.IsInvalid)
							if (Math.Abs(d1[1].X - p.X) < eps && Math.Abs(d1[1].Y - p.Y) < eps)
								d1[1] = p;
						Rotate(a3, p3, width, out d2[0], out d2[1]);
						Rotate(a3, p4, width, out d2[3], out d2[2]);
						p = GeometryUtil.GetLineIntersection(d2[0], d2[3], d1[0], d1[3]);
						if (!p.IsInvalid)
							if (Math.Abs(d1[3].X - p.X) < eps && Math.Abs(d1[3].Y - p.Y) < eps)
								d1[3] = p;
						p = GeometryUtil.GetLineIntersection(d2[1], d2[2], d1[1], d1[2]);
						if (!p.IsInvalid)
							if (Math.Abs(d1[2].X - p.X) < eps && Math.Abs(d1[2].Y - p.Y) < eps)
								d1[2] = p;

						brush.Color = segmentColor;
						context.Graphics.FillPolygon(brush, d1);
					}
				}				
			}
		}

		/// <summary>
		/// Steps forward unless the point's type has the 0x80 bit or it is the last one; otherwise
		/// walks back to the nearest point whose type is zero, wrapping to the figure start.
		/// </summary>
		private static int GetNextPointOfFigure(int i, byte[] types)
		{
			if ((types[i] & 0x80) == 0 && i != types.Length - 1)
				i++;
			else
				while (types[i] != 0 && i > 0)
					i--;
			return i;
		}

		/// <summary>
		/// At a point whose type is zero, or at index 0, walks forward to the first point with the
		/// 0x80 bit; otherwise steps back one.
		/// </summary>
		private static int GetPreviousPointOfFigure(int i, byte[] types)
		{
			if (types[i] == 0 || i == 0)
				while ((types[i] & 0x80) == 0 && i < types.Length - 1)
					i++;
			else 
				i--;
			return i;
		}

		/// <summary>
		/// Interactive point edits suspend routing; ComputePointsIfNecessary does nothing until
		/// EndEditingPoints.
		/// </summary>
		internal void BeginEditingPoints()
		{
			SetFlag(EDITING_INTERACTIVELY, true);
		}

		internal void EndEditingPoints()
		{
			SetFlag(EDITING_INTERACTIVELY, false);
		}
		#endregion

		#region Border

		/// <summary>
		/// Bounds-changing border edits are reported as styled-bounds changes, others as appearance
		/// changes.
		/// </summary>
		private void BorderIsChanging(object sender, StyleChangeEventArgs args)
		{
			OnGraphicChanging(args.ChangeType == StyleChangeType.Bounds ? GraphicChange.StyledBounds : GraphicChange.AppearanceMask);
		}

		private void BorderHasChanged(object sender, StyleChangeEventArgs args)
		{
			OnBorderStrokeChanged(args.ChangeType);
			if (args.ChangeType == StyleChangeType.Bounds)
				OnGraphicChanged(GraphicChange.Bounds);
			else
				OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		/// <summary>
		/// A border needs the main stroke, since the border path is the widened stroke.
		/// </summary>
		private bool BorderPainted
		{
			get { return (_borderStroke != null || GetFlag(BEVEL_BORDER)) && Stroke != null; }
		}

		/// <summary>
		/// Half the transformed stroke width, never negative; used for bevel painting, bounds and
		/// hit testing.
		/// </summary>
		private float GetBevelWidth(Transform t)
		{
			Stroke s = Stroke;
			if (s == null)
				return 0;
			return Math.Max(0, s.GetWidth(t) / 2);
		}

		/// <summary>
		/// Untransformed bevel width with a floor of 4, reported through BorderWidth.
		/// </summary>
		private float BevelWidth
		{
			get 
			{
				Stroke s = Stroke;
				if (s == null)
					return 0;
				return Math.Max(4, s.Width / 2);
			}
		}

		/// <summary>
		/// Border stroke width wins over bevel width; 0 when neither is set.
		/// </summary>
		internal float GetBorderWidth(Transform t)
		{
			if (_borderStroke != null)
				return _borderStroke.GetWidth(t);
			if (GetFlag(BEVEL_BORDER))
				return GetBevelWidth(t);
			return 0;
		}

		internal float BorderWidth
		{
			get 
			{
				if (_borderStroke != null)
					return _borderStroke.Width;
				if (GetFlag(BEVEL_BORDER))
					return BevelWidth;
				return 0;
			}
		}
		#endregion

		#region _fillEffect

        /// <summary>
        /// Draws the path several times with decreasing widths and changing colour, giving a tube
        /// or glow; returns false for zero width or a non-solid brush so the caller draws normally.
        /// </summary>
        private bool DrawPipeOrNeon(DrawingContext context, Pen pen, GraphicsPath path)
		{
			float width = pen.Width;
			if (width == 0)
				return false;
			// Each pass removes about 2 device pixels, so the step is divided by the zoom factor.
			float wpart = 2;
			if (!context.Transform.IsIdentity)
			{
				float a = GeometryUtil.GetZoomFactor(context.Transform);
				wpart /= a;
			}
			// Passes are capped at 10 and raised to 2 when the step is at least 1: width 8 at
			// identity gives 4 passes of 8, 6, 4 and 2.
			int count = (int)Math.Ceiling(width / wpart);
			if (count > 10)
			{
				count = 10;
				wpart = width / count;
			}
			if (count < 2 && wpart >= 1)
			{
				count = 2;
				wpart = width / count;
			}
			// The brush is taken from the pen and assigned back after each colour change.
			SolidBrush b = pen.Brush as SolidBrush;
			if (b == null)
				return false;
			Color c = b.Color;
			Color ccs = Color.Empty;	
			if (_fillEffect == LinkFillEffect.Pipe)
				ccs = Color.FromArgb(c.A, (int)(c.R * .2F), (int)(c.G * .2F), (int)(c.B * .2F));
			// Ignore dash effects on halo.
			float[] dash = null;
			// Standard dash styles are converted to patterns so they can be rescaled as the width
			// shrinks; the copy keeps the static arrays unchanged.
			switch (pen.DashStyle)
			{
				case DashStyle.Custom: dash = pen.DashPattern; break;
				case DashStyle.Dash: dash = _dash; break;
				case DashStyle.DashDot: dash = _dash_dot; break;
				case DashStyle.DashDotDot: dash = _dash_dot_dot; break;
				case DashStyle.Dot: dash = _dot; break;
			}
			if (dash != null)
				dash = (float[])dash.Clone();
			float originalPenSize = width;
			Brush originalPenBrush = pen.Brush;
			DashStyle originalDashStyle = DashStyle.Solid;
			float[] originalDashPattern = null;
			if (dash != null)
			{
				originalDashStyle = pen.DashStyle;
				originalDashPattern = pen.DashPattern;
			}
			// Pipe blends from 20% of the colour at the outside to full at the centre; Neon raises
			// alpha from 255/count on the outer pass to 255 on the inner one.
			for (int i = 1; i <= count && width > 0; i++)
			{
				pen.Width = width;
				if (_fillEffect == LinkFillEffect.Pipe)
					b.Color = Color.FromArgb(ccs.R + (c.R - ccs.R) * i / count, ccs.G + (c.G - ccs.G) * i / count, ccs.B + (c.B - ccs.B) * i / count);
				else if (_fillEffect == LinkFillEffect.Neon)
					b.Color = Color.FromArgb(255 / (count - i + 1), c);
				pen.Brush = b;
				context.Graphics.DrawPath(pen, path);
				// Dash lengths are in pen widths, so each pattern is scaled by width/(width−step)
				// to keep the dashes the same physical length: from 8 to 6 wide they grow by 8/6.
				if (dash != null && width > wpart)
				{
					double p = width / (width - wpart);
					for (int j = 0; j < dash.Length; j++)
						dash[j] = (float)(dash[j] * p);
					pen.DashStyle = DashStyle.Custom;
					pen.DashPattern = dash;
				}
				width -= wpart;
			}
			// The pen's width, brush and dash settings are restored for the caller.
			pen.Width = originalPenSize;
			pen.Brush = originalPenBrush;
			if (dash != null)
			{
				pen.DashStyle = originalDashStyle;
				pen.DashPattern = originalDashPattern;
			}
			return true;
		}

		/// <summary>
		/// Moves d along p1→p2 and returns true when it fits. An offset at least as long as the
		/// segment becomes half the length and false is returned: length 10 with d 3 gives the
		/// point at 3, with d 12 the midpoint.
		/// </summary>
		private static bool ShortenSegment(Point2D p1, Point2D p2, ref float d, out Point2D result)
		{
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			float l = (float)Math.Sqrt(dx * dx + dy * dy);
			if (l == 0 || d == 0)
			{
				result = p1;
				return true;
			}
			bool r1;
			if (d >= l)
			{
				r1 = false;
				d = l * .5F;
			}
			else
				r1 = true;
			result = new Point2D(p1.X + (dx * d) / l, p1.Y + (dy * d) / l);
			return r1;
		}

		private const float _defaultCurveTension = 0.5F;
		#endregion

		#region Text

		private bool HasTextItems
		{
			get { return _textItems != null && _textItems.Count > 0; }
		}

		/// <summary>
		/// Crossings of the path with text boxes, stored in the bag only when present and rebuilt
		/// by ComputeText.
		/// </summary>
		private CrossingPoint[] TextCrossings
		{
			get { return (CrossingPoint[])Properties[_textCrossingsProperty]; }
			set 
			{
				if (value != null)
					Properties[_textCrossingsProperty] = value;
				else
					Properties.Remove(_textCrossingsProperty);
			}
		}

		/// <exclude />
		public override bool IsDrawingText
		{
			// Text is drawn only when at least one text item exists.
			get { return HasTextItems; }
		}

		/// <exclude />
		protected override void PaintText(DrawingContext context)
		{
			if (_textItems != null)
				foreach (LinkTextItem item in _textItems)
				{
					GraphicObject textGraphic = item.TextGraphic;
					if (textGraphic != null)
						textGraphic.Paint(context);
				}
		}

		/// <summary>
		/// Places each non-empty text item and, when CutAtText is on, collects where the path
		/// enters and leaves its box. The flattened curve is computed once for all items.
		/// </summary>
		private void ComputeText()
		{
			if (!HasTextItems)
				return;

			List<CrossingPoint> crossingPoints = new List<CrossingPoint>();

			IList<Point2D> pp = null;
			for (int i = 0; i < _textItems.Count; i++)
			{
				LinkTextItem t = _textItems[i];
				// Items with empty text are cleared rather than placed.
				if (t.Text == null || t.Text.Length == 0)
					t.Clear();
				else
				{
					GraphicObject g = t.TextGraphic;
					if (g == null)
					{
						// The text is carried by a lazily created, auto-sized rectangle with no
						// fill or stroke.
						g = new Rect { Fill = null, Stroke = null, AutoSize = true };
						t.TextGraphic = g;
					}
					g.Text = t.Text;
					g.TextAppearance = t.TextAppearance;
					// A fixed rotation applies only when the item does not follow the segment
					// direction.
					if (t.Rotation != 0 && !t.AutoRotate)
						g.Transform = new Transform(t.Rotation, Point2D.Empty);
					else
						g.Transform = ILOG.Diagrammer.Transform.Identity;
					PlaceTextItem(t);
					bool cutAtText = GetFlag(CUT_AT_TEXT);
					if (cutAtText)
					{
						ILOG.Diagrammer.Util.Collection<Point2D> circuit = Points;
						if (IsCurve())
						{
							if (pp == null)
								pp = GetFlattenedCurvePoints(circuit);
							for (int j = 0; j < pp.Count - 1; j++)
								Intersect(i, pp[j], pp[j + 1], t.TextCorners, j, crossingPoints);
						}
						else
							for (int j = 0; j < circuit.Count - 1; j++)
								Intersect(i, circuit[j], circuit[j + 1], t.TextCorners, j, crossingPoints);
					}
				}
			}
			// Results are sorted with PointsComparer; no crossings clears the stored array.
			if (crossingPoints.Count > 0)
			{
				CrossingPoint[] result = crossingPoints.ToArray();
				System.Array.Sort(result, new PointsComparer());
				TextCrossings = result;
			}
			else
				TextCrossings = null;
		}

		/// <summary>
		/// Intersects the segment with the four edges of the text quadrilateral, corners 0-3, 0-1,
		/// 1-2 and 2-3.
		/// </summary>
		private void Intersect(int itemIndex, Point2D p1, Point2D p2, Point2D[] corners, int index, List<CrossingPoint> l)
		{
			Intersect(itemIndex, p1, p2, corners[0], corners[3], index, l);
			Intersect(itemIndex, p1, p2, corners[0], corners[1], index, l);
			Intersect(itemIndex, p1, p2, corners[1], corners[2], index, l);
			Intersect(itemIndex, p1, p2, corners[2], corners[3], index, l);
		}

		/// <summary>
		/// Each hit records the item index and the polyline segment index it lies on.
		/// </summary>
		private void Intersect(int itemIndex, Point2D p1, Point2D p2, Point2D p3, Point2D p4, int polylineIndex, List<CrossingPoint> l)
		{
			Point2D ip = IntersectWithEpsilon(p1, p2, p3, p4);
			if (ip != Point2D.Empty)
			{
				CrossingPoint cp = new CrossingPoint(0, ip, new CrossingSegment(null, 0, this, polylineIndex));					
				cp.index = itemIndex;
				l.Add(cp);
			}
		}

		/// <summary>
		/// Accepts the line intersection only when, on each axis and for both segments, it lies
		/// strictly between the ends or matches a segment that is flat on that axis within epsilon;
		/// Point2D.Empty means no hit.
		/// </summary>
		private static Point2D IntersectWithEpsilon(Point2D p1, Point2D p2, Point2D p3, Point2D p4)
		{
			Point2D ip = GeometryUtil.GetLineIntersection(p1, p2, p3, p4);
			if (!ip.IsInvalid)
				if (p1.X == p2.X && ip.X == p1.X || 
					Math.Abs(p1.X - p2.X) <= epsilon && Math.Abs(ip.X - p1.X) <= epsilon ||
					ip.X > p1.X && ip.X < p2.X || ip.X > p2.X && ip.X < p1.X)
					if (p1.Y == p2.Y && ip.Y == p1.Y || 
						Math.Abs(p1.Y - p2.Y) <= epsilon && Math.Abs(ip.Y - p1.Y) <= epsilon ||
						ip.Y > p1.Y && ip.Y < p2.Y || ip.Y > p2.Y && ip.Y < p1.Y)
						if (p3.X == p4.X && ip.X == p3.X || 
							Math.Abs(p3.X - p4.X) <= epsilon && Math.Abs(ip.X - p3.X) <= epsilon ||
							ip.X > p3.X && ip.X < p4.X || ip.X > p4.X && ip.X < p3.X)
							if (p3.Y == p4.Y && ip.Y == p3.Y || 
								Math.Abs(p3.Y - p4.Y) <= epsilon && Math.Abs(ip.Y - p3.Y) <= epsilon ||
								ip.Y > p3.Y && ip.Y < p4.Y || ip.Y > p4.Y && ip.Y < p3.Y)
								return ip;
			return Point2D.Empty;
		}

		/// <summary>
		/// Finds the point at the item's distance along the path, offsets it by the orthogonal and
		/// parallel alignment, and moves the text graphic's centre there, rotating it when
		/// AutoRotate is on.
		/// </summary>
		private void PlaceTextItem(LinkTextItem item)
		{
			item.ComputeBounds();
			Point2D point;		
			ILOG.Diagrammer.Util.Collection<Point2D> pp = Points;
			if (pp.Count == 0)
				point = Point2D.Empty;
			else if (pp.Count == 1)
				point = pp[0];
			else
			{
				if (IsCurve())
					pp = new Point2DCollection(GetFlattenedCurvePoints(pp.ToArray()));
				// Segment lengths and the total give the target distance. With lengths 30 and 50
				// and Relative 0.5, the target is 40.
				float[] distances = new float[pp.Count - 1];
				float total = 0;
				int i;
				for (i = 0; i < pp.Count - 1; i++)
				{
					float sd = (float)Math.Sqrt((pp[i + 1].X - pp[i].X) * (pp[i + 1].X - pp[i].X) + (pp[i + 1].Y - pp[i].Y) * (pp[i + 1].Y - pp[i].Y));
					distances[i] = sd;
					total += sd;
				}
				float position = item.Position;
				float topos = 0;
				switch (item.PositionType)
				{
					case LinkTextPositionType.AbsoluteFromStart: 
						topos = position;
						break;
					case LinkTextPositionType.AbsoluteFromEnd:
						topos = total - position;
						break;
					case LinkTextPositionType.AbsoluteFromMiddle:
						topos = total / 2 + position;
						break;
					case LinkTextPositionType.Relative:
						topos = total * position;
						break;
				}
				total = 0;
				// The walk stops at the first segment whose cumulative length exceeds the target:
				// 80 > 40 selects the second segment.
				for (i = 0; i < pp.Count - 1; i++)
				{
					total += distances[i];
					if (topos < total)
						break;
				}
				// A target past the end falls back to the last segment.
				if (i == pp.Count - 1)
					i--;
				float tx = pp[i + 1].X - pp[i].X;
				float ty = pp[i + 1].Y - pp[i].Y;
				float l = distances[i];
				if (l == 0)
					point = pp[i];
				else
				{
					// The point lies tp before the segment end: 80−40 is 40 back on a 50-long
					// segment, so it is 10 into it.
					float tp = total - topos;
					point = new Point2D(pp[i + 1].X - tx * tp / l, pp[i + 1].Y - ty * tp / l); 
				}

				Rectangle2D tt = item.TextBounds;
				// Horizontal and vertical segments are offset directly, with the sign flipped for
				// segments running backwards.
				if (ty == 0 && !item.AutoRotate)
				{
					int s = tx >= 0 ? 1 : -1;
					switch (item.OrthogonalAlignment)
					{
						case LinkTextOrthogonalAlignment.Left:
							point.Y -= s * (item.Distance + tt.Height / 2);
							break;
						case LinkTextOrthogonalAlignment.Right:
							point.Y += s * (item.Distance + tt.Height / 2);
							break;
					}
					switch (item.ParallelAlignment)
					{
						case LinkTextParallelAlignment.Start:
							point.X += s * (tt.Width / 2);
							break;
						case LinkTextParallelAlignment.End:
							point.X -= s * (tt.Width / 2);
							break;
					}
				}
				else if (tx == 0 && !item.AutoRotate)
				{
					int s = ty >= 0 ? 1 : -1;
					switch (item.OrthogonalAlignment)
					{
						case LinkTextOrthogonalAlignment.Left:
							point.X += s * (item.Distance + tt.Width / 2);
							break;
						case LinkTextOrthogonalAlignment.Right:
							point.X -= s * (item.Distance + tt.Width / 2);
							break;
					}
					switch (item.ParallelAlignment)
					{
						case LinkTextParallelAlignment.Start:
							point.Y += s * (tt.Height / 2);
							break;
						case LinkTextParallelAlignment.End:
							point.Y -= s * (tt.Height / 2);
							break;
					}
				}
				else
				{
					// Sloped segments are offset in a frame rotated to the segment, then mapped
					// back with the inverse rotation.
					double angle = Math.Atan2(ty, tx);
					angle = angle * 180 / Math.PI;
					if (item.AutoRotate)
						angle += item.Rotation;
					Transform r = new Transform((float)(-angle), point);
					RectangleF newtt;
					if (item.AutoRotate)
						newtt = new RectangleF(tt.X, tt.Y, tt.Width, tt.Height);
					else
					{
						GraphicsPath p = new GraphicsPath();
						p.AddRectangle(tt);
						r.TransformGraphicsPath(p);
						newtt = p.GetBounds();
					}
					switch (item.OrthogonalAlignment)
					{
						case LinkTextOrthogonalAlignment.Left:
							point.Y -= item.Distance + newtt.Height / 2;
							break;
						case LinkTextOrthogonalAlignment.Right:
							point.Y += item.Distance + newtt.Height / 2;
							break;
					}
					switch (item.ParallelAlignment)
					{
						case LinkTextParallelAlignment.Start:
							point.X += newtt.Width / 2;
							break;
						case LinkTextParallelAlignment.End:
							point.X -= newtt.Width / 2;
							break;
					}
					r = r.Inverse();
					point = r.TransformPoint(point);
					// Rotated text beyond ±90 degrees is turned by 180 degrees so it never reads
					// upside down.
					if (item.AutoRotate)
					{
						if (angle > 90 || angle < -90)
						{
							if (angle < 0)
								angle = angle + 180;
							else
								angle = angle - 180;
							r = new Transform((float)angle, new Point2D(r.DX, r.DY));
						}
						item.TextGraphic.Transform = r;
					}
				}
			}
			// Placement centres the text graphic on the point, then the item's bounds and corners
			// are recomputed for the crossing tests.
			item.TextGraphic.Move(point, ContentAlignment.MiddleCenter);
			item.ComputeBounds();
		}

		/// <summary>
		/// Requires a lead of more than one unit on the segment's main axis, which keeps crossings
		/// near segment ends from being used.
		/// </summary>
		private static bool GreaterThan(Point2D p1, Point2D p2, bool onVerticalSegment)
		{
			if (!onVerticalSegment)
				return p1.X > p2.X + 1;
			return p1.Y > p2.Y + 1;
		}

		/// <summary>
		/// Same comparison without the one-unit margin, used for text crossings.
		/// </summary>
		private static bool GreaterThanExact(Point2D p1, Point2D p2, bool onVerticalSegment)
		{
			if (!onVerticalSegment)
				return p1.X > p2.X;
			return p1.Y > p2.Y;
		}
		#endregion

		#region ICrossable Member

		/// <summary>
		/// Curved links take no part in crossings, since their segments are not the drawn shape.
		/// </summary>
		bool ICrossable.CrossingsEnabled
		{
			get { return CrossingStyle != LinkCrossingsStyle.None && !IsCurve(); }
		}

		/// <summary>
		/// Other links test against these local point copies.
		/// </summary>
		Point2D[] ICrossable.CrossingSegments
		{
			get { return Points.ToArray(); }
		}

		CrossingPoint[] ICrossable.CrossingPoints
		{
			// Empty arrays are removed, so readers see null; the link reroutes because crossings
			// change its path.
			get { return Properties[_crossingsProperty] as CrossingPoint[]; }
			set
			{
				var _ = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "CrossingPoints");
				OnGraphicChanging(_);
				if (value != null && value.Length > 0)
					Properties[_crossingsProperty] = value;
				else
					Properties.Remove(_crossingsProperty);
				InvalidateLinkPoints();
				OnGraphicChanged(_);
			}
		}

		private CrossingPoint[] CrossingPoints
		{
			get { return ((ICrossable)this).CrossingPoints; }
		}
		#endregion

		#region IQueryOutlinePath Member

		/// <summary>
		/// Outline is the stroked path plus, when painted, the border outline, widened by the
		/// border stroke or the bevel width.
		/// </summary>
		GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
		{
			GraphicsPath outline = GeometryUtil.GetOutlinePath(Path, Stroke, Fill != null, t);
			if (BorderPainted)
				ComputeBorder(t);
			// ComputeBorder just ran, so the border path is current for this transform.
			if (BorderPainted && _borderPath.PointCount != 0)
			{
				if (_borderStroke != null)
				{
					using (GraphicsPath border = GeometryUtil.GetOutlinePath(_borderPath, _borderStroke, true, t))
						if (border.PointCount != 0)
							outline.AddPath(border, false);
				}
				else
				{
					using (Pen pen = new Pen(Color.Black))
					{
						pen.Width = GetBevelWidth(t);
						using (Matrix m = t.ToMatrix())
						using (GraphicsPath border = (GraphicsPath)_borderPath.Clone())
							GeometryUtil.AddStrokedPathToPath(outline, border, pen, true, true, m);
					}
				}
			}
			return outline;
		}
		#endregion

		#region Property sets

		/// <summary>
		/// Private keys for values kept in the Properties bag, so links using defaults store
		/// nothing for them.
		/// </summary>
		private static readonly object _crossingsProperty = new object();
		private static readonly object _crossingStyleProperty = new object();
		private static readonly object _crossingSizeProperty = new object();
		private static readonly object _textCrossingsProperty = new object();
		private static readonly object _curveTensionProperty = new object();
		private static readonly object _flattedCurvePoints = new object();
		private static readonly object _originalPoints = new object();

		private static readonly Point2D _defaultStartPoint = new Point2D(0, 0);
		private static readonly Point2D _defaultEndPoint = new Point2D(100, 0);
		/// <summary>
		/// Shared by every link that keeps the default stroke; it is frozen in the static
		/// constructor.
		/// </summary>
		internal static Stroke _defaultStroke = new Stroke(Color.Black, 2);
		private static CapArrow _defaultEndArrow = new CapArrow();
		#endregion

        #region Serialization

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="BeginInit"]/doc/*'/>
		void ISupportInitialize.BeginInit()
		{
			// While initializing, ComputePointsIfNecessary does nothing and SetLinkPoints keeps
			// the stored bends unchanged.
			SetFlag(INITIALIZING, true);
		}

		/// <include file='Link.xml' path='Links/Class[@name="Link"]/Method[@name="EndInit"]/doc/*'/>
		void ISupportInitialize.EndInit()
		{
			// Routing was skipped while loading, so points are invalidated here and rebuilt on the
			// next bounds query.
			SetFlag(INITIALIZING, false);
			InvalidateLinkPoints();
		}

		/// <summary>
		/// Only this link's own flag; SetLinkPoints also checks ancestor containers separately.
		/// </summary>
		private bool IsInitializing
		{
			get { return GetFlag(INITIALIZING); }
		}
		#endregion
	}
}
