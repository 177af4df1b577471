using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using ILOG.Diagrammer.Design;
using EventArgs = System.EventArgs;

namespace ILOG.Diagrammer.Graphic
{
	/// <summary>
	/// Base class for vector texts. You normally do not use this class directly.
	/// See the concrete classes derived from this class instead.
	/// </summary>
	/// <remarks>
	/// <para>Base class for text graphics.</para>
	/// <para>A text graphic includes a geometric text object, a text alignment property,
	/// a font property, a fill property, and a stroke property.</para>
	/// </remarks>
	[ Designer( "ILOG.Diagrammer.Design.TextBaseDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner) ) ]
	public abstract class TextBase : GraphicObject, IFillProvider, IStrokeProvider
	{
		/// <summary>
		/// These keys identify each event's handler list in Events. They are shared by all
		/// instances and never change.
		/// </summary>
		private static readonly object EventStrokeChanged             = new object();
		private static readonly object EventFillChanged               = new object();
		private static readonly object EventFontChanged               = new object();
		private static readonly object EventHorizontalAlignmentChanged = new object();
		private static readonly object EventVerticalAlignmentChanged = new object();
		private static readonly object EventKeepAspectRatioChanged    = new object();

		private Fill _fill;
		private Stroke _stroke;
		private Font _font;
		private BoundsCache _styledBoundsCache;
		private HorizontalTextAlignment _horizontalAlignment;
		private VerticalTextAlignment _verticalAlignment;
		private bool _keepAspectRatio;
		private string _text = string.Empty;

		protected TextBase()
		{
			_keepAspectRatio = true;
			_horizontalAlignment = HorizontalTextAlignment.Left;
			_font = DefaultFont;
			// The fill is set through the property rather than the field, so a mutable default
			// fill gets its change handler hooked. The other fields are written directly and raise
			// no events.
			this.Fill = new SolidFill(Color.Black);
			_verticalAlignment = VerticalTextAlignment.Baseline;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are only removed when disposing is true, and only for a mutable style,
				// which mirrors how the Stroke and Fill setters attach them.
				if (_stroke != null && _stroke.Mutable)
				{
					_stroke.Changing -= new StyleChangeEventHandler(this.StrokeIsChanging);
					_stroke.Changed  -= new StyleChangeEventHandler(this.StrokeHasChanged);
				}
				if (_fill != null && _fill.Mutable)
				{
					_fill.Changed -= new StyleChangeEventHandler(this.FillHasChanged);
				}
			}
			base.Dispose (disposing);
		}

		/// <inheritdoc />
		public override Transform Transform
		{
			get
			{
				return base.Transform;
			}
			set
			{
				// Every assigned transform goes through CheckTransform, so while KeepAspectRatio
				// is on the stored transform never scales the two axes by different amounts.
				value = CheckTransform(value);
				base.Transform = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag indicating whether the text should keep its aspect ration
		/// or not upon scaling.
		/// </summary>
		/// <value>
		/// <c>true</c>: the text graphic keeps its original aspect ratio upon scaling
		/// <c>false</c>: the text graphic does not keep its original aspect ratio upon scaling
		/// </value>
		[Localizable(true)]
		[LocalizedCategory("Behavior")]
		[StyleProperty(true)]
		[LocalizedDescription("Text_KeepAspectRatioDescription") ]
		public bool KeepAspectRatio
		{
			get
			{
				return _keepAspectRatio;
			}
			set
			{
				bool oldValue = _keepAspectRatio;
				if (oldValue != value)
				{
					// The change is reported as a transform change because turning the flag on can
					// rewrite the transform. The changing notice is sent before the field is
					// written.
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.Transform, "KeepAspectRatio");
					OnGraphicChanging(args);
					_keepAspectRatio = value;
					OnKeepAspectRatioChanged(value, oldValue);
					// The transform is only corrected when the flag is turned on. Turning it off
					// keeps the current uniform scale until a new transform is assigned.
					if (value)
					{
						UpdateTransform();
					}
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// <para>Test whether the <code>KeepAspectRatio</code> property should be serialized.</para>
		/// </summary>
		/// <returns>Returns true if the <code>KeepAspectRatio</code> property should be serialized, false otherwise.</returns>
		private   bool ShouldSerializeKeepAspectRatio()
		{
			// The default is true, so the value is only written when it is false.
			return !_keepAspectRatio;
		}

		/// <summary>
		/// <para>Resets the <code>KeepAspectRatio</code> property to the default value.</para>
		/// </summary>
		private   void ResetKeepAspectRatio()
		{
			KeepAspectRatio = true;
		}

		/// <summary>
		/// Called when the <code>KeepAspectRatio</code> property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>KeepAspectRatio</code> property</param>
		/// <param name="oldvalue">the old value of the <code>KeepAspectRatio</code> property</param>
		protected virtual void OnKeepAspectRatioChanged(bool newvalue, bool oldvalue)
		{
			FireEvent(EventKeepAspectRatioChanged, EventArgs.Empty);
		}

		[LocalizedDescription("UserSymbol_KeepAspectRatioChangedDescription") ]
		[LocalizedCategory("PropertyChanged")]
		public event System.EventHandler KeepAspectRatioChanged
		{
			add
			{
				Events.AddHandler(EventKeepAspectRatioChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventKeepAspectRatioChanged, value);
			}
		}


		/// <summary>
		/// Gets or sets the text graphic's text.
		/// </summary>
		/// <value>the text.</value>
		[StyleProperty(false)]
		public override string Text
		{
			get
			{
				return _text;
			}
			set
			{

				string oldvalue = _text;
				// Null is stored as an empty string, so Text never returns null. Assigning null
				// when the text is already empty does nothing.
				if (value == null)
					value = string.Empty;
				if (value != oldvalue)
				{
					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Text");
					OnGraphicChanging(args);
					_text = value;
					OnTextChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// Called when the <code>Text</code> property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>Text</code> property</param>
		/// <param name="oldvalue">the old value of the <code>Text</code> property</param>
		protected override void OnTextChanged(string newvalue, string oldvalue)
		{
			// A new text can change the drawn extent, so the cached styled bounds are dropped
			// after the base handler runs.
			base.OnTextChanged(newvalue, oldvalue);
			InvalidateStyledBounds();
		}

		/// <summary>
		/// Gets or sets this text graphic's stroke.
		/// </summary>
		/// <value>This text graphic's stroke.</value>
		[LocalizedDescription("TextBase_StrokeDescription") ]
		[LocalizedCategory("Appearance")]
		[StyleProperty(true)]
        [Localizable(true)]
        [DefaultValue(null)]
		public Stroke Stroke
		{
			get
			{
				return _stroke;
			}
			set
			{
				if (value != _stroke)
				{
					Stroke oldvalue = _stroke;
					GraphicChangeEventArgs args =
						new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Stroke");
					OnGraphicChanging(args);
					// The old stroke is unhooked before the field is replaced, so it stops
					// reporting into this graphic. Immutable strokes are never hooked, which is
					// why the same Mutable test guards both sides.
					if (_stroke != null && _stroke.Mutable)
					{
						_stroke.Changing -= new StyleChangeEventHandler(this.StrokeIsChanging);
						_stroke.Changed  -= new StyleChangeEventHandler(this.StrokeHasChanged);
					}
					_stroke = value;
					if (_stroke != null && _stroke.Mutable)
					{
						_stroke.Changing += new StyleChangeEventHandler(this.StrokeIsChanging);
						_stroke.Changed  += new StyleChangeEventHandler(this.StrokeHasChanged);
					}
					OnStrokeChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// Called when the <code>Stroke</code> property has changed.
		/// </summary>
		/// <param name="type">the type of change that occurred</param>
		protected virtual void OnStrokeChanged(StyleChangeType type)
		{
			InvalidateStyledBounds();
			FireEvent(EventStrokeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Called when the <code>Stroke</code> property has changed.
		/// </summary>
		/// <param name="newvalue">the new stroke value</param>
		/// <param name="oldvalue">the old stroke value</param>
		protected virtual void OnStrokeChanged(Stroke newvalue, Stroke oldvalue)
		{
			InvalidateStyledBounds();
			FireEvent(EventStrokeChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the <code>Stroke</code> property has changed.
		/// </summary>
		[LocalizedDescription("TextBase_StrokeChangedDescription") ]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler StrokeChanged
		{
			add
			{
				Events.AddHandler(EventStrokeChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventStrokeChanged, value);
			}
		}


		/// <summary>
		/// Runs when a hooked stroke is edited in place rather than replaced.
		/// </summary>
		private void StrokeHasChanged(object source, StyleChangeEventArgs args)
		{
			OnStrokeChanged(args.ChangeType);
			// A stroke change that affects its bounds is reported as a geometry change. Every
			// other stroke change is reported as an appearance change only.
			OnGraphicChanged( args.ChangeType == StyleChangeType.Bounds ? GraphicChange.GeometryBounds : GraphicChange.AppearanceMask );
		}

		private void StrokeIsChanging(object source, StyleChangeEventArgs args)
		{
			OnGraphicChanging( args.ChangeType == StyleChangeType.Bounds ? GraphicChange.GeometryBounds : GraphicChange.AppearanceMask );
		}

		/// <summary>
		/// Gets or sets this text graphic's fill.
		/// </summary>
		/// <value>This text graphic's fill.</value>
		[LocalizedCategory("Appearance")]
		[StyleProperty(true)]
		[LocalizedDescription("TextBase_FillDescription") ]
        [Localizable(true)]
		public Fill Fill
		{
			get
			{
				return _fill;
			}
			set
			{
				if (value != _fill)
				{
					Fill oldvalue = _fill;
					// Replacing the fill is an appearance-only change, so the styled bounds cache
					// is kept.
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.AppearanceMask, "Fill");
					OnGraphicChanging(args);
					// Only the Changed event of a fill is hooked, so edits made in place to a fill
					// report after the fact with no changing notice.
					if (_fill != null && _fill.Mutable)
					{
						_fill.Changed -= new StyleChangeEventHandler(this.FillHasChanged);
					}
					_fill = value;
					if (_fill != null && _fill.Mutable)
					{
						_fill.Changed += new StyleChangeEventHandler(this.FillHasChanged);
					}
					OnFillChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
		}

		/// <summary>
		/// <para>Test whether the <code>Fill</code> property should be serialized.</para>
		/// </summary>
		/// <returns>Returns true if the <code>Fill</code> property should be serialized, false otherwise.</returns>
		private   bool ShouldSerializeFill()
		{
			// The type test comes first, so the casts below only run on a SolidFill. Only an
			// unshared, opaque black SolidFill, the constructor's default, is left unserialized.
			return !(this.Fill is SolidFill)
				|| Fill.IsShared
				|| ((SolidFill)Fill).Color != Color.Black
				|| ((SolidFill)Fill).Opacity != 1f;
		}

		/// <summary>
		/// <para>Resets the <code>Fill</code> property to the default value.</para>
		/// </summary>
		private   void ResetFill()
		{
			this.Fill = new SolidFill(Color.Black);
		}

		/// <summary>
		/// Called when the fill property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>Fill</code> property</param>
		/// <param name="oldvalue">the old value of the <code>Fill</code> property</param>
		protected virtual void OnFillChanged(Fill newvalue, Fill oldvalue)
		{
			FireEvent(EventFillChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Called when the fill property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		protected virtual void OnFillChanged()
		{
			FireEvent(EventFillChanged, EventArgs.Empty);
		}


		/// <summary>
		/// Occurs when the <code>Fill</code> property has changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("TextBase_FillChangedDescription") ]
		public event EventHandler FillChanged
		{
			add
			{
				Events.AddHandler(EventFillChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventFillChanged, value);
			}
		}

		/// <summary>
		/// A fill edit does not touch the cached styled bounds. It only raises FillChanged and an
		/// appearance change.
		/// </summary>
		private void FillHasChanged(object source, StyleChangeEventArgs args)
		{
			OnFillChanged();
			OnGraphicChanged(GraphicChange.AppearanceMask);
		}

        /// <summary>
        /// Gets or sets the horizontal text alignment.
        /// </summary>
        /// <value>A HorizontalTextAlignment value.</value>
		[LocalizedDescription("TextBase_HorizontalAlignmentDescription")]
		[DefaultValue(HorizontalTextAlignment.Left)]
		[LocalizedCategory("Appearance")]
        [Localizable(true)]
		[StyleProperty(true)]
        public HorizontalTextAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                if( _horizontalAlignment != value )
                {
                    HorizontalTextAlignment oldvalue = _horizontalAlignment;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "HorizontalAlignment");
					OnGraphicChanging(args);
                    _horizontalAlignment = value;
                    OnHorizontalAlignmentChanged( value, oldvalue );
					OnGraphicChanged(args);
                }
            }
        }

		/// <summary>
		/// Called when the <code>HorizontalAlignment</code> property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>HorizontalAlignment</code> property</param>
		/// <param name="oldvalue">the old value of the <code>HorizontalAlignment</code> property</param>
		protected virtual void OnHorizontalAlignmentChanged(HorizontalTextAlignment newvalue, HorizontalTextAlignment oldvalue)
		{
			// Alignment moves the text relative to its anchor, so the cached styled bounds no
			// longer hold.
			InvalidateStyledBounds();
			FireEvent(EventHorizontalAlignmentChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the <code>HorizontalAlignment</code> property has changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("TextBase_HorizontalAlignmentChangedDescription") ]
		public event EventHandler HorizontalAlignmentChanged
		{
			add
			{
				Events.AddHandler(EventHorizontalAlignmentChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventHorizontalAlignmentChanged, value);
			}
		}

        /// <summary>
        /// Gets or sets the vertical text alignment.
        /// </summary>
        /// <value>A VerticalTextAlignment value.</value>
        [LocalizedCategory("Appearance")]
        [Localizable(true)]
		[StyleProperty(true)]
        [DefaultValue(VerticalTextAlignment.Baseline)]
		[LocalizedDescription("TextBase_VerticalAlignmentDescription")]
        public VerticalTextAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                if( _verticalAlignment != value )
                {
                    VerticalTextAlignment oldvalue = _verticalAlignment;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "VerticalAlignment");
					OnGraphicChanging(args);
                    _verticalAlignment = value;
                    OnVerticalAlignmentChanged( value, oldvalue );
					OnGraphicChanged(args);
                }
            }
        }

		/// <summary>
		/// Called when the <code>VerticalAlignment</code> property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>VerticalAlignment</code> property</param>
		/// <param name="oldvalue">the old value of the <code>VerticalAlignment</code> property</param>
		protected virtual void OnVerticalAlignmentChanged(VerticalTextAlignment newvalue, VerticalTextAlignment oldvalue)
		{
			InvalidateStyledBounds();
			FireEvent(EventVerticalAlignmentChanged, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the <code>VerticalAlignment</code> property has changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("TextBase_VerticalAlignmentChangedDescription") ]
		public event EventHandler VerticalAlignmentChanged
		{
			add
			{
				Events.AddHandler(EventVerticalAlignmentChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventVerticalAlignmentChanged, value);
			}
		}


		/// <summary>
		/// Gets or sets the text graphic's Font.
		/// </summary>
		/// <value>This text graphic's Font.</value>
		[LocalizedCategory("Appearance")]
        [Localizable(true)]
		[LocalizedDescription("TextBase_FontDescription") ]
		[StyleProperty(true)]
		public Font Font
        {
            get
            {
                return _font;
            }
            set
            {
				// Null is rejected here, and _font is set in the constructor, so the Equals call
				// below always has a target.
				if (value == null)
				{
					throw new ArgumentException("Font cannot be null");
				}
				// The font is compared by value, so assigning a distinct but equal Font keeps the
				// old instance and raises no events.
				if (! _font.Equals(value))
				{
					Font oldvalue = _font;
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "Font");
					OnGraphicChanging(args);
					_font = value;
					OnFontChanged(value, oldvalue);
					OnGraphicChanged(args);
				}
			}
        }

		/// <summary>
		/// <para>Test whether the <code>Font</code> property should be serialized.</para>
		/// </summary>
		/// <returns>Returns true if the <code>Font</code> property should be serialized, false otherwise.</returns>
		private bool ShouldSerializeFont()
		{
            return ! DefaultFont.Equals( _font );
	    }

		/// <summary>
		/// <para>Resets the <code>Font</code> property to the default value.</para>
		/// </summary>
		private void ResetFont()
		{
			Font = DefaultFont;
		}


		/// <summary>
		/// Called when the <code>Font</code> property has changed.
		/// </summary>
		/// <remarks>
		/// Subclasses should override this to implement specific behavior.
		/// If you do so, you must explicitly call this base method from your subclass.
		/// </remarks>
		/// <param name="newvalue">the new value of the <code>Font</code> property</param>
		/// <param name="oldvalue">the old value of the <code>Font</code> property</param>
		protected virtual void OnFontChanged(Font newvalue, Font oldvalue)
		{
			// A new font changes the measured text, so the cached styled bounds are dropped before
			// FontChanged is raised.
			InvalidateStyledBounds();
			FireEvent(EventFontChanged, EventArgs.Empty);
		}


		/// <summary>
		/// Occurs when the <code>Font</code> property has changed.
		/// </summary>
		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("TextBase_FontChangedDescription") ]
		public event EventHandler FontChanged
		{
			add
			{
				Events.AddHandler(EventFontChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventFontChanged, value);
			}
		}

        /// <inheritdoc />
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
	    public override TextAppearance TextAppearance
	    {
		    get { return base.TextAppearance; }
		    set { base.TextAppearance = value; }
	    }

        /// <summary>
        /// Update transform when geometric properties of the text change.
        /// </summary>
        private void UpdateTransform()
        {
            // Changing only the scale factors moves where the graphic lands, so the location is
            // saved here and restored after the transform is reapplied.
            Point2D p = Location;
            // Force the transform to keep the aspect ratio of the text.
            this.Transform = CheckTransform(this.Transform);
            Location = p;
        }

        /// <summary>
        /// Returns the aspect ratio of this text, i.e. width / height.
        /// </summary>
        /// <returns>The aspect ratio.</returns>
        private float AspectRatio
        {
            get
            {
                Size2D size = this.GeometryBounds.Size;
                // A zero width or height would make the division meaningless or a later division
                // by this ratio fail, so 1 is used instead.
                if( size.Height == 0f || size.Width == 0f )
                {
                    return 1f;
                }
                return size.Width / size.Height;
            }
        }

		/// <summary>
		/// Makes both diagonal scale factors the same size while KeepAspectRatio is on, using the
		/// smaller magnitude and keeping each sign. For example, M11 = 2 and M22 = -3 become 2 and
		/// -2. Shear and translation terms are left unchanged, and a transform with equal
		/// magnitudes is returned as is.
		/// </summary>
		private Transform CheckTransform(Transform t)
		{
            if( KeepAspectRatio && Math.Abs(t.M11) != Math.Abs(t.M22) )
            {
                float min = Math.Min(Math.Abs(t.M11), Math.Abs(t.M22));
                float a = t.M11 < 0 ? -min : min;
                float d = t.M22 < 0 ? -min : min;
                t = new Transform(a, t.M12, t.M21, d, t.DX, t.DY);
			}
			return t;
		}
		/// <summary>
		/// Shrinks the rectangle to the current width/height ratio and keeps it centred on the axis
		/// that is trimmed. For example, with a ratio of 2, a 100 x 20 rectangle at X = 0 becomes
		/// 40 x 20 at X = 30. If KeepAspectRatio is off, the rectangle is returned unchanged.
		/// </summary>
		internal Rectangle2D CheckBounds(Rectangle2D rect)
		{
            if( ! KeepAspectRatio )
                return rect;
                   
            float currentAspectRatio = AspectRatio;
            if( rect.Width > currentAspectRatio * rect.Height )
            {
                float dw = currentAspectRatio * rect.Height;
                rect.X += (rect.Width - dw) / 2;
                rect.Width = dw;
            }
            else
            {
                float dh = rect.Width / currentAspectRatio;
                rect.Y += (rect.Height - dh) / 2;
                rect.Height = dh;
            }
            return rect;
		}

		/// <summary>
		/// Drops every cached entry at once. Any later GetStyledBounds call recomputes the bounds.
		/// </summary>
		protected void InvalidateStyledBounds()
		{
			_styledBoundsCache = null;
		}

        /// <inheritdoc />
        public override Rectangle2D GetStyledBounds( Transform t )
		{
			Rectangle2D bounds;
			// Bounds are cached per transform. A miss computes them and adds them, and the cache
			// object is only created on the first miss.
			if( _styledBoundsCache != null && _styledBoundsCache.GetValue(t, out bounds) )
			{
				return bounds;
			}
			bounds = ComputeStyledBounds(t);
			if( _styledBoundsCache == null )
				_styledBoundsCache = new BoundsCache( false );
			_styledBoundsCache.AddValue(t, bounds);
			return bounds;
		}

        /// <summary>
        /// Constructs and returns the bounds to be displayed when the text is selected.
        /// </summary>
        /// <returns>the bounds to be displayed.</returns>
        /// <param name="t">the transformation</param>
		protected abstract Rectangle2D ComputeStyledBounds( Transform t );

        /// <inheritdoc />
		protected override void PaintText( DrawingContext context )
		{
		}

        /// <inheritdoc />
        protected override bool HitTestText( Point2D point, DrawingContext context )
		{
			return false;
		}

        /// <inheritdoc />
        protected override void OnTransformChanged( Transform newvalue, Transform oldvalue )
		{
			// A pure translation keeps the cached styled bounds. Any other transform change drops
			// them before the base class is notified.
			if (! ILOG.Diagrammer.Transform.IsATranslation(newvalue, oldvalue))
			{
				InvalidateStyledBounds();
			}
			base.OnTransformChanged (newvalue, oldvalue);
		}

        /// <inheritdoc />
        protected override void OnTextAppearanceChanged( StyleChangeType changeType )
		{
		}

        /// <inheritdoc />
		protected override Size2D GetPreferredSizeCore(Size2D proposedSize)
		{
            // This ignores the proposed size and always returns the current geometry size.
            return this.GeometryBounds.Size;
		}

        /// <inheritdoc />
		/// <summary>
		/// <para>
		/// Returns the minimum bounds that this text graphic needs to display its
		/// content when the text cannot be wider than <code>width</code>. If <code>width</code>
		/// is 0, this method should returns the minimum bounds.
		/// </para>
		/// </summary>
		/// <param name="proposedSize">the propsed bounds for this text graphic, can be uninitialized</param>
		public override Size2D GetPreferredSize(Size2D proposedSize)
		{
			// When both proposed dimensions are zero, the current size is returned unchanged.
			Size2D minSize = Size;

			// When proposedSize contains a width or height parameter that is equal to zero, that means
			// that the corresponding dimension of the proposed size is not important and we should provide
			// the minimum size based on the other parameter.
			if( proposedSize.Width == 0 )
			{
				if( proposedSize.Height != 0 )
				{
					Rectangle2D actualBounds = new Rectangle2D( Point2D.Empty, minSize);
					Rectangle2D proposedBounds = new Rectangle2D(0f, 0f, minSize.Width, proposedSize.Height);
					bool scaleUp = proposedSize.Height >= minSize.Height;
					// With KeepAspectRatio on, the fit keeps the current proportions. The scaleUp
					// flag tells the transform whether the target is at least the current size.
					Transform t = new Transform(actualBounds, proposedBounds, KeepAspectRatio ? AspectRatioAlignment.KeepAspectRatio : AspectRatioAlignment.Unconstrained, scaleUp);
					actualBounds = t.TransformRectangle(actualBounds);
					minSize.Width = actualBounds.Width;
					minSize.Height = proposedSize.Height;
				}
			}
			else
			{
				// When a width is given, the proposed height is ignored. The returned width is
				// always the proposed width, and the height comes from the transformed rectangle.
				Rectangle2D actualBounds = new Rectangle2D( Point2D.Empty, minSize);
				Rectangle2D proposedBounds = new Rectangle2D(0f, 0f, proposedSize.Width, minSize.Height);
				bool scaleUp = proposedSize.Width >= minSize.Width;
				Transform t = new Transform(actualBounds, proposedBounds, KeepAspectRatio ? AspectRatioAlignment.KeepAspectRatio : AspectRatioAlignment.Unconstrained, scaleUp);
				actualBounds = t.TransformRectangle(actualBounds);
				minSize.Height = actualBounds.Height;
				minSize.Width = proposedSize.Width;
			}
			
			return minSize;
		}
	}
}
