using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using ILOG.Diagrammer.Design;
using System.ComponentModel;

namespace ILOG.Diagrammer.Graphic
{
	[
	Designer("ILOG.Diagrammer.Design.ControlDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(System.ComponentModel.Design.IDesigner)),
	SelectionGraphic(typeof(ControlSelectionGraphic))
	]
	public abstract class Control : GraphicContainer, IQueryOutlinePath, IRectangularShape
	{
		#region private members/fields
		/// <summary>
		/// Zero in either dimension means that dimension has no limit; CheckSize maps a zero
		/// maximum to float.MaxValue.
		/// </summary>
		private Size2D _minimumSize = Size2D.Empty; // Size.Empty means no minimum size
		private Size2D _maximumSize = Size2D.Empty; // Size.Empty means no maximum size
		private Rectangle2D _rectangle;
		private Fill _background;
		private Fill _foreground;
		private VisualStyles _visualStyles = VisualStyles.Inherit;
		#endregion
		#region default fill static fields
		private static readonly Fill _DefaultBackground = new SolidFill(SystemColors.Control);
		private static readonly Fill _DefaultForeground = new SolidFill(SystemColors.ControlText);
		#endregion

		#region static fields and constants
		private static readonly object EventVisualStylesChanged = new object();
		private static readonly object EventMinimumSizeChanged = new object();
		private static readonly object EventMaximumSizeChanged = new object();
		private static readonly object EventBackgroundChanged = new object();
		private static readonly object EventForegroundChanged = new object();
		private static readonly object EventRectangleChanged = new object();

		private static readonly object EventLayout = new object();
		#endregion

		static Control()
		{
			// The shared default fills are frozen because every new control starts out referencing
			// them; a frozen fill is not Mutable, so no Changed handler is attached to it.
			_DefaultBackground.Freeze();
			_DefaultForeground.Freeze();
		}

		#region constructors/destructors
		protected Control()
		{
			_rectangle = new Rectangle2D(0, 0, 100, 100);
			_background = _DefaultBackground;
			_foreground = _DefaultForeground;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_background != null && _background.Mutable)
				{
					_background.Changed -= BackgroundHasChanged;
				}
				if (_foreground != null && _foreground.Mutable)
				{
					_foreground.Changed -= ForegroundHasChanged;
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region init phase
		public override void BeginInit()
		{
			// Layout is suspended for the whole init phase and resumed in EndInit with
			// performLayout true, so a control that has been through BeginInit/EndInit is laid out
			// once at the end.
			SuspendLayout();
			base.BeginInit();
		}
		public override void EndInit()
		{
			base.EndInit();
			// Reassigning the rectangle applies the minimum and maximum sizes that may have been
			// set during initialization, in any order.
			UpdateRectangle();
			// initialization is over
			ResumeLayout(true);
		}
		#endregion

		#region layout
		/// <summary>
		/// Suspend layout is used to optimize layout invalidation when control
		/// state modification must require several mutations. For example changing
		/// more than one property. While calls to SuspendLayout have not been
		/// balanced by an equal number of calls to ResumeLayout, attempts to
		/// invalidate the control will be ignored, and no layouts will be performed.
		/// Although it is safe to make several calls to SuspendLayout, be certain
		/// to balance each call to SuspendLayout with a call to ResumeLayout when 
		/// you need to resume layout functionality.
		/// </summary>
		/// <seealso cref="ResumeLayout"/>
		public void SuspendLayout()
		{
			_suspendLayout++;
		}

        /// <summary>
		/// Resume layout with default PerformLayout behaviour is false.
		/// </summary>
		/// <seealso cref="SuspendLayout"/>
        /// <seealso cref="ResumeLayout(bool)"/>
        public void ResumeLayout()
        {
            ResumeLayout(false);
        }

        /// <summary>
        /// Resume layout.
        /// </summary>
        /// <param name="performLayout">true to perform layout at
        /// the end of resume layout; otherwise false.</param>
		/// <exception cref="InvalidOperationException">
		/// Control control was not in any layout cycle.</exception>
		/// <seealso cref="SuspendLayout"/>
		/// <seealso cref="ResumeLayout()"/>
		public void ResumeLayout(bool performLayout)
		{
			if (_suspendLayout == 0)
			{
				throw new InvalidOperationException("Control not in a Suspend/Resume layout cycle.");
			}
			// Only the outermost ResumeLayout invalidates and optionally performs layout; nested
			// pairs just decrement the count. A Resume without a matching Suspend throws instead
			// of driving the count negative.
			if (--_suspendLayout == 0)
			{
				InvalidateLayout(true);
				if (performLayout)
				{
					PerformLayout();
				}
			}
		}

		/// <summary>
		/// Readonly property which return true if the control is layout suspended.
		/// </summary>
		[Browsable(false)]
		public bool IsLayoutSuspended
		{
			get { return _suspendLayout != 0; }
		}

		/// <summary>
		/// Readonly property which return true if the control is in layout.
		/// </summary>
		[Browsable(false)]
		public bool IsInLayout
		{
			get { return _inLayout; }
		}

		/// <summary>
		/// Invalidate size of one control (used when resize operation will be executed).
		/// </summary>
		protected void InvalidateLayout()
		{
			InvalidateLayout(false);
		}

		/// <summary>
		/// Invalidate size of one control (used when resize operation will be executed).
		/// </summary>
		protected void InvalidateLayout(bool redraw)
		{
			// While initializing, invalidation is ignored completely; EndInit resumes layout with
			// invalidation afterwards.
			if (IsInitializing)
			{
				return;
			}
			InvalidateCheckLayout();
			_validLayout = false;
			if (redraw && !IsLayoutSuspended)
			{
				// With AutoSize set, a layout change can alter the size, so a size change is
				// raised rather than only a visual one.
				GraphicChange se = (AutoSize) ? GraphicChange.ChangeSize : GraphicChange.ChangeVisuals;
				OnGraphicChanged(se);
			}
		}

		private bool _validLayout;
		private bool _inLayout;
		private int _suspendLayout;

		/// <summary>
		/// Perform the layout of this element and its children
		/// if this element is invalid and not being initialized.
		/// </summary>
		public void PerformLayout()
		{
			if (_validLayout || IsInitializing)
			{
				return;
			}
			if (_inLayout)
			{
				// guard against recursive side effects.
				return;
			}
			// ValidateCheckLayout runs first, and _inLayout is set before DoLayout, so bounds
			// changes raised by children during layout do not start another layout pass.
			ValidateCheckLayout();
			_inLayout = true;
			try
			{
				DoLayout(ClientRectangle);
				// The layout is marked valid only if DoLayout finishes; on an exception it stays
				// invalid, and the finally block still clears _inLayout.
				_validLayout = true;
				OnLayout(EventArgs.Empty);
			}
			finally
			{
				_inLayout = false;
			}
		}
		#region event dispatching
		/// <summary>
		/// Event notifier.
		/// </summary>
		/// <param name="args">Event arguments.</param>
		protected virtual void OnLayout(EventArgs args)
		{
			FireEvent(EventLayout, args);
		}

		[
		LocalizedCategory("Layout"),
		LocalizedDescription("Control_LayoutDescription")
		]
		public event EventHandler Layout
		{
			add
			{
				Events.AddHandler(EventLayout, value);
			}
			remove
			{
				Events.RemoveHandler(EventLayout, value);
			}
		}
		#endregion
		/// <summary>
		/// Do the layout.
		/// </summary>
		/// <param name="rect">Client rect.</param>
		protected virtual void DoLayout(Rectangle2D rect)
		{

		}

		private void ChildBoundsChanged(GraphicChangeEventArgs args)
		{
			if (IsInitializing)
			{
				return;
			}

			//bounds change on an empty child cause a change to the parent's preferrect size
			//if it's visibility also change, we have to let the parent layout
			if (args.Source.IsCollapsed && !args.IsVisibilityChangeEvent)
			{
				return;
			}

			// A child whose bounds this control is setting itself is ignored, and so is any child
			// change during layout; otherwise the child's notification would invalidate the layout
			// again in a loop.
			if (IsInLayout || Properties[_settingObjectBoundsProperty] == args.Source)
			{
				return; //prevent loop
			}

			_inLayout = true;

			try
			{
				OnChildBoundsChanged(args);
			}
			finally
			{
				_inLayout = false;
			}
		}

		/// <summary>
		/// This is called after our child has changed. Base class calls
		/// InvalidateLayout to make sure we stay accurate.
		/// </summary>
		/// <param name="args">Child event argument.</param>
		protected virtual void OnChildBoundsChanged(GraphicChangeEventArgs args)
		{
			InvalidateLayout(true);
		}


		protected internal override void OnChildChanged(GraphicChangeEventArgs args)
		{
			if (args.Source.Parent == this && args.IsBoundsChangeEvent)
			{
				ChildBoundsChanged(args);
			}
			base.OnChildChanged(args);
		}


		#endregion

		#region geometry
		[Browsable(false)]
		public virtual Rectangle2D ClientRectangle
		{
			get
			{
				return new Rectangle2D(0, 0, Rectangle.Width, Rectangle.Height);
			}
		}

		[
		Localizable(true),
		LocalizedCategory("Geometry"),
		LocalizedDescription("ViewPort_RectangleDescription")
		]
		public Rectangle2D Rectangle
		{
			get
			{
				return _rectangle;
			}
			set
			{
				// The size is clamped before comparing, so a value that clamps to the current
				// rectangle raises no events.
				value.Size = CheckSize(value.Size);
				if (_rectangle != value)
				{
					Rectangle2D oldRect = _rectangle;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.ChangeBounds, "Rectangle");
					OnGraphicChanging(args);
					_rectangle = value;
					OnRectangleChanged(value, oldRect);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnRectangleChanged(Rectangle2D newvalue, Rectangle2D oldvalue)
		{
			// Children are given the new child transform together with the one computed from the
			// old rectangle, so they can see how the origin moved.
			OnChildTransformChanged(ChildTransform, ComputeChildTransform(ClientRectangle, oldvalue));
			FireEvent(EventRectangleChanged, EventArgs.Empty);

			// A pure move keeps the layout valid; only a size change invalidates it.
			if (newvalue.Size != oldvalue.Size)
			{
				InvalidateLayout();
			}
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("ViewPort_RectangleChangedDescription")
		]
		public event EventHandler RectangleChanged
		{
			add
			{
				Events.AddHandler(EventRectangleChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventRectangleChanged, value);
			}
		}
		#endregion

		#region visual styles
		/// <summary>
		/// The visual styles setting for this control
		/// </summary>
		/// <value>The <see cref="VisualStyles"/> value setting whether we use Windows XP
		/// visual styles, or not when painting this control, or <see cref="VisualStyles.Inherit"/>,
		/// to look up the value on ancestors up the parent graphic container hierarchy.</value>
		[
		AmbientValue(VisualStyles.Inherit),
		LocalizedCategory("Appearance"),
		Localizable(true),
		LocalizedDescription("Control_VisualStylesDescription")
		]
		public VisualStyles VisualStyles
		{
			get
			{
				if (_visualStyles != VisualStyles.Inherit)
				{
					return _visualStyles;
				}

				// Find ancestor that is a control and get its VisualStyles value
				GraphicContainer ancestor = Parent;
				// Non-control containers are skipped; the value is inherited from the nearest
				// Control ancestor, and Yes is used when there is none.
				while (ancestor != null && !(ancestor is Control))
				{
					ancestor = ancestor.Parent;
				}
				if (ancestor is Control)
				{
					return ((Control)ancestor).VisualStyles;
				}

				return VisualStyles.Yes;
			}

			set
			{
				if (_visualStyles != value)
				{
					VisualStyles oldValue = _visualStyles;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this,
						GraphicChange.AppearanceMask, "VisualStyles");
					OnGraphicChanging(args);
					_visualStyles = value;
					OnVisualStylesChanged(value, oldValue);
					OnGraphicChanged(args);
				}
			}
		}

		private bool ShouldSerializeVisualStyles()
		{
			return _visualStyles != VisualStyles.Inherit;
		}
		/// <summary>
		/// Return a value indicating whether the control should render 
		/// using visual styles or not (when we are running on an operating 
		/// system supporting visual styles and when VisualStyles property 
		/// is set to VisualStyles.Yes).
		/// </summary>
		internal bool CanUseVisualStyles
		{
			get
			{
				return VisualStyleInformation.IsEnabledByUser &&
					this.VisualStyles == VisualStyles.Yes;
			}
		}

		protected virtual void OnVisualStylesChanged(VisualStyles newvalue, VisualStyles oldvalue)
		{
			foreach (GraphicObject g in Children)
			{
				Control ctrl = g as Control;
				if (ctrl != null)
				{
					// Only children set to Inherit pass the change on, so a change spreads down
					// until it reaches a child with its own explicit setting.
					ctrl.OnParentVisualStylesChanged(newvalue, oldvalue);
				}
			}
			FireEvent(EventVisualStylesChanged, EventArgs.Empty);
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("Control_VisualStylesChangedDescription")
		]
		public event EventHandler VisualStylesChanged
		{
			add
			{
				Events.AddHandler(EventVisualStylesChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventVisualStylesChanged, value);
			}
		}

		protected virtual void OnParentVisualStylesChanged(VisualStyles newvalue, VisualStyles oldvalue)
		{
			if (_visualStyles != VisualStyles.Inherit)
			{
				return;
			}
			OnVisualStylesChanged(newvalue, oldvalue);
		}
		#endregion
		#region sizing

		private void UpdateRectangle()
		{
			if (!IsInitializing)
			{
				// Assigning the field back through the property re-clamps the current size to the
				// new limits and raises the change events if it changed.
				Rectangle = _rectangle;
			}
		}

		/// <summary>
		/// Return size within bounds (Max Min width and height).
		/// </summary>
		/// <param name="proposedSize">The proposed Size.</param>
		/// <returns>The checked Size.</returns>
		internal Size2D CheckProposedSize(Size2D proposedSize)
		{
			// Example: with min width 50 and max 200, a proposed width of 300 becomes 200 and 20
			// becomes 50. A proposed width of 0 or less is left alone unless a maximum exists, in
			// which case the maximum is used.
			if (proposedSize.Width > 0)
			{
				if (_minimumSize.Width != 0)
				{
					proposedSize.Width = Math.Max(proposedSize.Width, _minimumSize.Width);
				}
				if (_maximumSize.Width != 0)
				{
					proposedSize.Width = Math.Min(proposedSize.Width, _maximumSize.Width);
				}
			}
			else if (_maximumSize.Width != 0)
			{
				// in general we don't allow negative numbers, with the exception that
				// Size.Empty entirely implies "auto computed" and in this case we permit
				// Math.Min width being larger than maximum width -- 
				// which effectively means auto sizing wins over maximum size
				proposedSize.Width = _maximumSize.Width;
			}

			if (proposedSize.Height > 0)
			{
				if (_minimumSize.Height != 0)
				{
					proposedSize.Height = Math.Max(proposedSize.Height, _minimumSize.Height);
				}
				if (_maximumSize.Height != 0)
				{
					proposedSize.Height = Math.Min(proposedSize.Height, _maximumSize.Height);
				}
			}
			else if (_maximumSize.Height != 0)
			{
				proposedSize.Height = _maximumSize.Height;
			}

			return proposedSize;
		}

		/// <summary>
		/// Return size within bounds (Max Min width and height).
		/// </summary>
		/// <param name="size">The proposed Size.</param>
		/// <returns>The checked Size.</returns>
		internal Size2D CheckSize(Size2D size)
		{
			Size2D minSize = _minimumSize;
			Size2D maxSize = _maximumSize;

			// A maximum below the minimum is raised to the minimum, so the minimum wins. Example:
			// min 80, max 60 means widths are clamped to exactly 80.
			if (maxSize.Width == 0)
			{
				maxSize.Width = float.MaxValue; // auto is mapped to float.MaxValue
			}
			else if (maxSize.Width < minSize.Width)
			{
				maxSize.Width = minSize.Width;
			}

			if (maxSize.Height == 0)
			{
				maxSize.Height = float.MaxValue; // auto is mapped to float.MaxValue
			}
			else if (maxSize.Height < minSize.Height)
			{
				maxSize.Height = minSize.Height;
			}

			size.Width = Math.Min(Math.Max(size.Width, minSize.Width), maxSize.Width);
			size.Height = Math.Min(Math.Max(size.Height, minSize.Height), maxSize.Height);

			return size;
		}

		/// <summary>
		/// The minimum size the control can be resized to. Default is <see cref="Size2D.Empty"/>.
		/// </summary>
		/// <value>The minimum <see cref="Size2D"/> the
		/// control can be resized to</value>
		[
		Localizable(true),
		LocalizedCategory("Geometry"),
		DefaultValue(typeof(Size2D), "0,0"),
		RefreshProperties(RefreshProperties.All),
		LocalizedDescription("Control_MinimumSizeDescription")
		]
		public Size2D MinimumSize
		{
			get { return _minimumSize; }
			set
			{
				if (value.Width < 0 || value.Height < 0)
				{
					throw new ArgumentOutOfRangeException("value", "MinimumSize cannot be negative.");
				}
				if (_minimumSize != value)
				{
					Size2D oldvalue = _minimumSize;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, (AutoSize) ? GraphicChange.AppearanceSizeBoundsMask : GraphicChange.AppearanceMask, "MinimumSize");
					OnGraphicChanging(args);
					_minimumSize = value;
					UpdateRectangle();
					OnMinimumSizeChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnMinimumSizeChanged(Size2D newvalue, Size2D oldvalue)
		{
			FireEvent(EventMinimumSizeChanged, EventArgs.Empty);
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("Control_MinimumSizeChangedDescription")
		]
		public event EventHandler MinimumSizeChanged
		{
			add
			{
				Events.AddHandler(EventMinimumSizeChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventMinimumSizeChanged, value);
			}
		}

		/// <summary>
		/// The maximum size the control can be resized to. Default is <see cref="Size2D.Empty"/>.
		/// </summary>
		/// <value>The maximum <see cref="Size2D"/> the
		/// control can be resized to</value>
		[
		Localizable(true),
		LocalizedCategory("Geometry"),
		DefaultValue(typeof(Size2D), "0,0"),
		RefreshProperties(RefreshProperties.All),
		LocalizedDescription("Control_MaximumSizeDescription")
		]
		public Size2D MaximumSize
		{
			get { return _maximumSize; }
			set
			{
				if (value.Width < 0 || value.Height < 0)
				{
					throw new ArgumentOutOfRangeException("value", "MaximumSize cannot be negative.");
				}
				if (_maximumSize != value)
				{
					Size2D oldvalue = _maximumSize;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, (AutoSize) ? GraphicChange.AppearanceSizeBoundsMask : GraphicChange.AppearanceMask, "MaximumSize");
					OnGraphicChanging(args);
					_maximumSize = value;
					UpdateRectangle();
					OnMaximumSizeChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		protected virtual void OnMaximumSizeChanged(Size2D newvalue, Size2D oldvalue)
		{
			FireEvent(EventMaximumSizeChanged, EventArgs.Empty);
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("Control_MaximumSizeChangedDescription")
		]
		public event EventHandler MaximumSizeChanged
		{
			add
			{
				Events.AddHandler(EventMaximumSizeChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventMaximumSizeChanged, value);
			}
		}
		#endregion
		#region appearance
		[
		Localizable(true),
		LocalizedCategory("Appearance"),
		LocalizedDescription("Control_BackgroundDescription")
		]
		public Fill Background
		{
			get
			{
				return _background;
			}
			set
			{
				if (_background != value)
				{
					Fill oldBackground = _background;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "Background");
					OnGraphicChanging(args);
					// Listeners are attached only to mutable fills, and the old fill is unhooked
					// first, so a fill shared with other controls does not keep calling back into
					// this control.
					if (_background != null && _background.Mutable)
					{
						_background.Changed -= BackgroundHasChanged;
					}
					_background = value;
					if (_background != null && _background.Mutable)
					{
						_background.Changed += BackgroundHasChanged;
					}
					OnBackgroundChanged(value, oldBackground);
					OnGraphicChanged(args);
				}
			}
		}

		private void ResetBackground()
		{
			Background = _DefaultBackground;
		}

		private bool ShouldSerializeBackground()
		{
			Fill fill = Background;
			// A null or shared fill is always serialized; otherwise the fill is written only when
			// it differs from the default.
			return fill == null || fill.IsShared || !fill.Equals(_DefaultBackground);
		}

		protected virtual void OnBackgroundChanged(Fill newvalue, Fill oldvalue)
		{
			FireEvent(EventBackgroundChanged, EventArgs.Empty);
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("Control_BackgroundChangedDescription")
		]
		public event EventHandler BackgroundChanged
		{
			add
			{
				Events.AddHandler(EventBackgroundChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventBackgroundChanged, value);
			}
		}

		private void BackgroundHasChanged(object source, StyleChangeEventArgs args)
		{
			OnBackgroundChanged();
			OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		protected virtual void OnBackgroundChanged()
		{
			FireEvent(EventBackgroundChanged, EventArgs.Empty);
		}


		[
		Localizable(true),
		LocalizedCategory("Appearance"),
		LocalizedDescription("Control_ForegroundDescription")
		]
		public Fill Foreground
		{
			get
			{
				return _foreground;
			}
			set
			{
				if (_foreground != value)
				{
					Fill oldForeground = _foreground;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "Foreground");
					OnGraphicChanging(args);
					if (_foreground != null && _foreground.Mutable)
					{
						_foreground.Changed -= ForegroundHasChanged;
					}
					_foreground = value;
					if (_foreground != null && _foreground.Mutable)
					{
						_foreground.Changed += ForegroundHasChanged;
					}
					OnForegroundChanged(value, oldForeground);
					OnGraphicChanged(args);
				}
			}
		}

		private void ResetForeground()
		{
			Foreground = _DefaultForeground;
		}

		private bool ShouldSerializeForeground()
		{
			Fill fill = Foreground;
			return fill == null || fill.IsShared || !fill.Equals(_DefaultForeground);
		}

		protected virtual void OnForegroundChanged(Fill newvalue, Fill oldvalue)
		{
			FireEvent(EventForegroundChanged, EventArgs.Empty);
		}

		[
		LocalizedCategory("PropertyChanged"),
		LocalizedDescription("Control_ForegroundChangedDescription")
		]
		public event EventHandler ForegroundChanged
		{
			add
			{
				Events.AddHandler(EventForegroundChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventForegroundChanged, value);
			}
		}

		private void ForegroundHasChanged(object source, StyleChangeEventArgs args)
		{
			OnForegroundChanged();
			OnGraphicChanged(GraphicChange.AppearanceMask);
		}

		protected virtual void OnForegroundChanged()
		{
			FireEvent(EventForegroundChanged, EventArgs.Empty);
		}
		#endregion

		#region Geometry
		protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
		{
			// The proposed size is clamped before the base computes a preferred size, and the
			// result is clamped again, because the base may return something outside the limits.
			proposedSize = CheckProposedSize(proposedSize);
			Size2D preferedSize = base.GetPreferredSizeCore(proposedSize);
			return CheckSize(preferedSize);
		}

		#endregion

		#region geometry container
		private static Transform ComputeChildTransform(Rectangle2D r1, Rectangle2D r2)
		{
			// This is a pure translation by the rectangle's offset from the client origin.
			// Example: a rectangle at (30,40) gives a translation of (30,40), since the client
			// rectangle is always at (0,0).
			return new Transform(1, 0, 0, 1, r2.X - r1.X, r2.Y - r1.Y);
		}

		public override Transform ChildTransform
		{
			get
			{
				return ComputeChildTransform(ClientRectangle, Rectangle);
			}
		}

		protected override Rectangle2D GetGeometryBounds()
		{
			return Rectangle;
		}

		protected override void SetGeometryBounds(Rectangle2D rect)
		{
			Rectangle = rect;
		}

		public override bool SupportsChildAutoSizing
		{
			get { return true; }
		}

		protected internal override void OnChildrenAdded(System.Collections.Generic.IEnumerable<GraphicObject> children)
		{
			base.OnChildrenAdded(children);
			InvalidateLayout(true);
		}

		protected internal override void OnChildrenRemoved(IEnumerable<GraphicObject> children)
		{
			base.OnChildrenRemoved(children);
			InvalidateLayout(true);
		}
		#endregion

		#region interaction
		internal static readonly object _settingObjectBoundsProperty = new object();

		protected override GraphicObject HitTestCore(Point2D point, DrawingContext context)
		{
			// Nothing to do in empty graphics
			if (ClientRectangle.Width == 0
				|| ClientRectangle.Height == 0)
			{
				// A control with zero client width or height claims no hit point, and the
				// intersect test likewise returns false.
				return null;
			}

			// test need to be dispatch to children and added
			GraphicObject res = base.HitTestCore(point, context);
			if (res != null)
			{
				return res;
			}

			// Children are tested first, so a child lying over the control takes the hit before
			// the control's own rectangle.
			return Rectangle.Contains(point) ? this : null;
		}

		protected override bool IntersectsCore(System.Drawing.Region region, DrawingContext context)
		{
			if (ClientRectangle.Width == 0 || ClientRectangle.Height == 0)
			{
				// Nothing to do in empty graphics
				return false;
			}
			using (Region realRegion = region.Clone())
			{
				realRegion.Intersect(Rectangle);
				if (!ILOG.Diagrammer.Util.GeometryUtil.IsRegionEmpty(realRegion, context.Graphics))
				{
					return true;
				}
			}
			return base.IntersectsCore(region, context);
		}
		#endregion

		#region rendering
		protected virtual VisualStyleRenderer GetBackgroundVisualStyleRenderer()
		{
			return null;
		}

		protected virtual void PaintBackground(DrawingContext context)
		{
			System.Drawing.Graphics g = context.Graphics;
			if (CanUseVisualStyles)
			{
				VisualStyleRenderer renderer = GetBackgroundVisualStyleRenderer();
				if (renderer != null)
				{
					// With visual styles on and a renderer given, the themed background replaces
					// the Background fill entirely.
					Rectangle bd = ILOG.Diagrammer.Util.DrawUtil.CropRectangle(GeometryBounds);
					VisualRendererUtil.DrawBackground(g, bd, renderer);
					return;
				}
			}

			if (_background != null)
			{
				using (Brush brush = _background.GetBrush(GeometryBounds))
				{
					g.FillRectangle(brush, GeometryBounds);
				}
			}
		}

		internal override void CheckLayout()
		{
			if (!IsLayoutSuspended)
			{
				PerformLayout();
			}
		}

		internal override void OnPainting()
		{
			base.OnPainting();
			if (!IsLayoutSuspended)
			{
				PerformLayout();
			}
		}

		protected override void PaintCore(DrawingContext context)
		{
			PaintBackground(context);

			Rectangle2D r = GeometryBounds;
			// The background is painted before this check, so an empty bounds rectangle still gets
			// a background but its children are not painted.
			if (r.IsEmpty)
			{
				return;
			}
			context.PushClip(r);
			try
			{
				base.PaintCore(context);
			}
			finally
			{
				context.PopClip();
			}
		}
		#endregion

		#region IQueryOutlinePath Members

		GraphicsPath IQueryOutlinePath.GetOutlinePath(Transform t)
		{
			GraphicsPath path = new GraphicsPath();
			path.AddRectangle(Rectangle);
			t.TransformGraphicsPath(path);
			return path;
		}

		#endregion

		#region IRectangularShape Members

		public override ICollection<Anchor> GetDefaultAnchors()
		{
			ICollection<Anchor> _anchors = base.GetDefaultAnchors();
			_anchors.Add(new ShapeAnchor());
			return _anchors;
		}
		#endregion
	}
}
