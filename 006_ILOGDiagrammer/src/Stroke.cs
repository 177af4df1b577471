namespace ILOG.Diagrammer {
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using ILOG.Diagrammer.Design;
    using ILOG.Diagrammer.Util;
    using ILOG.Diagrammer.Serialization;

    /// <summary>
    /// A Stroke describes the stroke (or outline) of a @X:Shape?display=both@.
    /// </summary>
    [Editor("ILOG.Diagrammer.Design.StrokeEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
    [TypeConverter(typeof(StrokeConverter))]
    [Serializable]
    [DefaultProperty("Fill")]
    [DesignerSerializer(typeof(StrokeSerializer), typeof(ObjectXmlSerializerBase))]
    [DesignerSerializer(typeof(StrokeCodeDomSerializer), typeof(CodeDomSerializer))]
    public sealed class Stroke : StyleBase, ISerializable {

        /// <summary>
        /// Constructs a default Stroke.
        /// </summary>
        public Stroke() : this(DefaultFill, 1) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified color and a Width of 1.
        /// </summary>
        /// <param name="color">the @X:Stroke.Fill@ color</param>
        public Stroke(Color color) : this(new SolidFill(color), 1, DashStyle.Solid) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified <code>Fill</code>.
        /// </summary>
        /// <param name="fill">the @X:Stroke.Fill@</param>
        public Stroke(Fill fill) : this(fill, 1, DashStyle.Solid) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified color and width.
        /// </summary>
        /// <remarks>
        /// <para>The returned Stroke is editable.
        /// </para>
        /// </remarks>
        /// <param name="color">the @X:Stroke.Fill@ color</param>
        /// <param name="width">the @X:Stroke.Width@</param>
        public Stroke(Color color, float width) : this(new SolidFill(color), width, DashStyle.Solid) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified @X:Fill@ and width.
        /// </summary>
        /// <param name="fill">the @X:Stroke.Fill@</param>
        /// <param name="width">the @X:Stroke.Width@</param>
        public Stroke(Fill fill, float width) : this(fill, width, DashStyle.Solid) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified color width and dash.
        /// </summary>
        /// <param name="color">the @X:Stroke.Fill@ color</param>
        /// <param name="width">the @X:Stroke.Width@</param>
        /// <param name="dash">the @X:Stroke.DashStyle@</param>
        public Stroke(Color color, float width, DashStyle dash) : this(new SolidFill(color), width, dash) {
        }

        /// <summary>
        /// Constructs a Stroke with the specified Fill, width and dash.
        /// </summary>
        /// <param name="fill">the @X:Stroke.Fill@</param>
        /// <param name="width">the @X:Stroke.Width@</param>
        /// <param name="dash">the @X:Stroke.DashStyle@</param>
        public Stroke(Fill fill, float width, DashStyle dash) {
            // Assigned through the property, not the field, so a null fill is rejected and a
            // mutable fill gets its change events forwarded. The width, limits and dash style
            // below are written straight to the fields, so no checks run and no change events
            // fire.
            this.Fill = fill;
            _width = width;
            // -1 means no limit. GetWidth applies a limit only when it is zero or more.
            _minWidth = -1;
            _maxWidth = -1;
            _dashStyle = dash;
            // Runs after every field is set, because the flag depends on the fill, the width and
            // all the other settings.
            UpdateStringConversionFlag();
        }

        /// <summary>
        /// Miter limit a new Stroke starts with. InternalGetPen and GetPen pass MiterLimit to the
        /// pen only when it differs from this, and CanBeCreatedFromColorAndWidth compares against
        /// it.
        /// </summary>
        private const float _defaultMiterLimit = 10;
        /// <summary>
        /// Start and end cap a new Stroke starts with. CanBeCreatedFromColorAndWidth treats any
        /// other cap as a non-default setting.
        /// </summary>
        private static readonly LineCap _defaultLineCap = LineCap.Flat;

        /// <summary>
        /// Constructs a Stroke with a base stroke initializing all
        /// properties but initializes the fill to the specified color.
        /// <para>This can be used when painting a sequence of strokes
        /// of different color, but with the same width and line style.</para>
        /// </summary>
        /// <param name="baseStroke">the base stroke to use</param>
        /// <param name="color">the @X:Fill.Color@ color</param>
        public Stroke(Stroke baseStroke, Color color) : this(baseStroke, new SolidFill(color), baseStroke.Width) {
        }

        Fill _fill;
        float _width;
        LineJoin _lineJoin;
        LineCap _endCap = _defaultLineCap;
        LineCap _startCap = _defaultLineCap;
        DashCap _dashCap;
        DashStyle _dashStyle;
        float _dashOffset;
        float[] _dashPattern;
        PenAlignment _alignment;
        float _miterLimit = _defaultMiterLimit;
        /// <summary>
        /// CustomLineCap is not serializable here, so both caps are written and read by
        /// SerializeCustomLineCap and DeserializeCustomLineCap.
        /// </summary>
        [NonSerialized] CustomLineCap _customStartCap;
        [NonSerialized] CustomLineCap _customEndCap;
        float[] _compoundArray;
        bool _supportStringConversion;

        float _minWidth;
        float _maxWidth;
        /// <summary>
        /// Assigned in the static constructor. It must be assigned before the parameterless
        /// constructor runs, because that constructor reads it.
        /// </summary>
        private static readonly Fill DefaultFill;

        /// <summary>
        /// Constructs a Stroke with a base stroke initializing all
        /// properties but initializes the fill and the width to the
        /// specified color and width.
        /// </summary>
        /// <param name="baseStroke">the base stroke to use</param>
        /// <param name="fill">the @X:Stroke.Fill@ to use</param>
        /// <param name="width">the @X:Stroke.Width@ to use</param>
        public Stroke(Stroke baseStroke, Fill fill, float width) {
            // Checked before any field is copied, because every line below reads baseStroke.
            if (baseStroke == null) {
                throw new ArgumentException("base stroke should not be null", "baseStroke");
            }
            // Stored in the field, not through the property, so a null fill is not rejected here.
            // The events are hooked below, and only for a mutable fill.
            _fill = fill;
            _width = width;
            _minWidth = baseStroke._minWidth;
            _maxWidth = baseStroke._maxWidth;
            _lineJoin = baseStroke._lineJoin;
            _miterLimit = baseStroke._miterLimit;
            _endCap = baseStroke._endCap;
            _startCap = baseStroke._startCap;
            _dashCap = baseStroke._dashCap;
            _dashStyle = baseStroke._dashStyle;
            _dashOffset = baseStroke._dashOffset;
            _dashPattern = baseStroke._dashPattern;
            _alignment = baseStroke._alignment;
            _customStartCap = baseStroke._customStartCap;
            _customEndCap = baseStroke._customEndCap;
            _compoundArray = baseStroke._compoundArray;

            // A mutable fill is cloned so that changes made through this stroke do not reach
            // whoever else holds the fill. The change events are hooked on the copy. A frozen fill
            // cannot change, so it is shared as it is.
            if (_fill != null && _fill.Mutable) {
                _fill = (Fill)_fill.Clone();
                _fill.Changing += new StyleChangeEventHandler(FillChanging);
                _fill.Changed += new StyleChangeEventHandler(FillChanged);
            }
            // Arrays and custom caps are cloned so that later edits to the base stroke's pattern,
            // caps or compound array do not show up in this stroke.
            if (_dashPattern != null) {
                _dashPattern = (float[])_dashPattern.Clone();
            }
            if (_customStartCap != null) {
                _customStartCap = (CustomLineCap)_customStartCap.Clone();
            }
            if (_customEndCap != null) {
                _customEndCap = (CustomLineCap)_customEndCap.Clone();
            }
            if (_compoundArray != null) {
                _compoundArray = (float[])_compoundArray.Clone();
            }

            UpdateStringConversionFlag();
        }

        // Serialization ctor
        private Stroke(SerializationInfo info, StreamingContext context)
                : base(info, context) {
            // Every key read here must match a key written in GetObjectData. A missing key makes
            // SerializationInfo throw.
            _alignment = (PenAlignment)info.GetValue("alignment", typeof(PenAlignment));
            _compoundArray = (float[])info.GetValue("compoundArray", typeof(float[]));
            // Custom caps come back through their own helper, because they are stored as a flag
            // plus either arrow parameters or a plain object.
            _customEndCap = DeserializeCustomLineCap("customEndCap", info, context);
            _customStartCap = DeserializeCustomLineCap("customStartCap", info, context);
            _dashCap = (DashCap)info.GetValue("dashCap", typeof(DashCap));
            _dashOffset = info.GetSingle("dashOffset");
            _dashPattern = (float[])info.GetValue("dashPattern", typeof(float[]));
            _dashStyle = (DashStyle)info.GetValue("dashStyle", typeof(DashStyle));
            _endCap = (LineCap)info.GetValue("endCap", typeof(LineCap));
            // The fill's change events are not hooked in this constructor, so edits to a mutable
            // deserialized fill do not raise this stroke's events.
            _fill = (Fill)info.GetValue("fill", typeof(Fill));
            _lineJoin = (LineJoin)info.GetValue("lineJoin", typeof(LineJoin));
            _miterLimit = info.GetSingle("miterLimit");
            _startCap = (LineCap)info.GetValue("startCap", typeof(LineCap));
            _width = info.GetSingle("width");
            _minWidth = info.GetSingle("minWidth");
            _maxWidth = info.GetSingle("maxWidth");
        }

        /// <inheritdoc/>
        public override object Clone() {
            // base.Clone leaves the clone sharing this stroke's references. Each mutable reference
            // is replaced with a copy below, so editing the clone cannot change this stroke.
            Stroke stroke = (Stroke) base.Clone();
            // The copied fill must raise the clone's events, so the handlers are bound to stroke,
            // not this. A frozen fill stays shared.
            if (_fill != null && stroke._fill.Mutable) {
                stroke._fill = (Fill) _fill.Clone();
                stroke._fill.Changing += new StyleChangeEventHandler(stroke.FillChanging);
                stroke._fill.Changed += new StyleChangeEventHandler(stroke.FillChanged);
            }
            if (_dashPattern != null) {
                stroke._dashPattern = (float[])_dashPattern.Clone();
            }
            if (_customStartCap != null) {
                stroke._customStartCap = (CustomLineCap)_customStartCap.Clone();
            }
            if (_customEndCap != null) {
                stroke._customEndCap = (CustomLineCap)_customEndCap.Clone();
            }
            if (_compoundArray != null) {
                stroke._compoundArray = (float[])_compoundArray.Clone();
            }
            return stroke;
        }

        /// <inheritdoc/>
        public override void Freeze() {
            // The fill is frozen as well, so a frozen stroke cannot still change through its fill.
            base.Freeze();
            if (_fill != null)
                _fill.Freeze();
        }

        internal bool SupportsStringConversion {
            get {
                return _supportStringConversion;
            }
        }

        internal bool CanBeCreatedFromColorAndWidth() {
            // True only when every setting except the solid color and the width is at its default.
            // The caller can then describe the stroke by color and width alone.
            return Fill is SolidFill && Fill.Mutable 
                && _minWidth <= 0 && _maxWidth <= 0 && _alignment == 0
                && _lineJoin == 0 && _miterLimit == _defaultMiterLimit
                && _startCap == _defaultLineCap && _endCap == _defaultLineCap  && _dashCap == 0
                && _dashOffset == 0 && _dashStyle == 0
                && _dashPattern == null 
                && _customStartCap == null && _customEndCap == null 
                && _compoundArray == null;
        }

        private void UpdateStringConversionFlag() {
            // String conversion also needs a width of exactly 1. A stroke with a width of 2 and
            // default settings fails this test.
            _supportStringConversion = CanBeCreatedFromColorAndWidth() && _width == 1;
        }

        /// <summary>
        /// Computes the bounds.
        /// </summary>
        /// <remarks>
        /// <para> For internal use only.
        /// </para>
        /// </remarks>
        public Rectangle2D GetBounds(GraphicsPath path) {
            // The pen has geometry only (width, alignment, join and caps), which is all that
            // bounds depend on. It is disposed after the measurement.
            using (Pen pen = GetPenForBounds())
                return GeometryUtil.GetBounds(path, pen);
        }

        /// <summary>
        /// Computes the bounds.
        /// </summary>
        /// <remarks>
        /// <para> For internal use only.
        /// </para>
        /// </remarks>
        public Rectangle2D GetBounds(GraphicsPath path, Transform t) {
            using (Pen pen = GetPenForBounds(t)) {
                // Matrix holds a GDI+ handle, so it is disposed as soon as the bounds are
                // computed.
                using (Matrix mat = t.ToMatrix()) {
                    return GeometryUtil.GetBounds(path, pen, mat);
                }
            }

        }
        /// <summary>
        /// Get a Pen to compute the bounds.
        /// </summary>
        /// <remarks>
        /// Note: This pen is not suitable for drawing.
        /// </remarks>
        /// <returns>pen</returns>
        internal Pen GetPenForBounds() {
            return GetPenForBounds(Transform.Identity);
        }

        /// <summary>
        /// Creates a pen for computing the bounds of a vector.
        /// </summary>
        /// <remarks>
        /// Note: This pen is not suitable for drawing.
        /// </remarks>
        public Pen GetPenForBounds(Transform t) {
            // The width is clamped for the given transform, so the bounds match what is drawn at
            // that zoom.
            float width = GetWidth(t);
            return InternalGetPen(width);
        }

        /// <summary>
        /// HitTest a Path.
        /// </summary>
        /// <remarks>
        /// <para> For internal use only.
        /// </para>
        /// </remarks>
        internal bool HitTestPolygon(Point2D point, GraphicsPath path, DrawingContext context) {
            Transform t = context.Transform;
            float width = GetWidth(t);
            using (Pen pen = InternalGetPen(width)) {
                using (Matrix mat = t.ToMatrix()) {
                    // When the outline is under 4 units wide after the transform, a tolerance of 2
                    // is passed, so thin lines can still be clicked.
                    return GeometryUtil.HitTestPolygon(point, path, pen, mat, context.Graphics.VisibleClipBounds, GeometryUtil.GetWidth(pen, mat) < 4 ? 2 : 0);
                }
            }
        }

        /// <summary>
        /// HitTest a Path.
        /// </summary>
        /// <remarks>
        /// <para> For internal use only.
        /// </para>
        /// </remarks>
        internal bool HitTest(Point2D point, GraphicsPath path, DrawingContext context) {
            Transform t = context.Transform;
            float width = GetWidth(t);
            using (Pen pen = InternalGetPen(width)) {
                using (Matrix mat = t.ToMatrix()) {
                    // Same width clamp and tolerance rule as HitTestPolygon. Only the geometry
                    // test differs.
                    return GeometryUtil.HitTest(point, path, pen, mat, context.Graphics.VisibleClipBounds, GeometryUtil.GetWidth(pen, mat) < 4 ? 2 : 0);
                }
            }
        }

        /// <summary>
        /// A geometry-only pen: the color is always black and the fill is ignored. The dash style,
        /// dash offset, dash pattern and compound array are not applied.
        /// </summary>
        private Pen InternalGetPen(float width) {
            Pen pen = new Pen(Color.Black, width);
            if (_alignment != 0) {
                pen.Alignment = _alignment;
            }
            if (_lineJoin != 0) {
                pen.LineJoin = _lineJoin;
            }
            // Only settings that differ from the pen's own defaults are applied. An untouched
            // stroke therefore makes a plain pen.
            if (_miterLimit != _defaultMiterLimit) {
                pen.MiterLimit = _miterLimit;
            }
            if (_startCap !=0 ||
                _endCap !=0 ||
                _dashCap != 0) {
                // SetLineCap sets all three caps at once, so it runs when any one of them is not
                // the default.
                pen.SetLineCap(_startCap, _endCap, _dashCap);
            }
            if (_customStartCap != null) {
                pen.CustomStartCap = _customStartCap;
            }
            if (_customEndCap != null) {
                pen.CustomEndCap = _customEndCap;
            }
            return pen;
        }

        /// <summary>
        /// Computes the corresponding "physical" width.
        /// </summary>
        /// <param name="t">The transform to use.</param>
        /// <returns>
        /// The pen width that results in a physical width between
        /// the min width and max width when applied to 
        /// the current transform.</returns>
        /// <remarks>
        /// <para> See @X:Stroke.MinimumWidth@ and @X:Stroke.MaximumWidth@.</para>
        /// </remarks>
        internal float GetWidth(Transform t) {
            // possibly adjust width
            // Note : w' = w*Max(s, e) + Min(s,e)*(1-e), where e is 0 or 1
            // we modify it to compute in terms of:
            // w' = w.s
            // * and it solves the case were either scale factor is 0
            float width = _width;
            // The smaller scale factor is used. With ScaleX 2 and ScaleY 0.5, a width of 4 comes
            // out 2 units wide on screen.
            float transformScale = Math.Min(t.ScaleX, t.ScaleY);
            float realWidth = width * transformScale;
            // The limits are compared in transformed units, so they stay fixed on screen whatever
            // the zoom.
            if (_minWidth >= 0 && realWidth < _minWidth) {
                realWidth = _minWidth;
            }
            // Checked after the minimum. When both limits apply, the maximum wins, but the setters
            // keep the maximum at or above the minimum anyway.
            if (_maxWidth >= 0 && realWidth > _maxWidth) {
                realWidth = _maxWidth;
            }
            // The clamped width is converted back to untransformed units. Width 2, scale 0.5:
            // realWidth is 1. With a minimum of 3, realWidth becomes 3 and the pen width becomes
            // 6. A zero scale gives width 0 instead of dividing by zero.
            width = transformScale == 0 ? 0 : realWidth / transformScale;
            return width;
        }

        /// <remarks>
        /// <para>For internal use only.
        /// </para>
        /// </remarks>
        /// <overloads>
        /// <summary>
        /// Creates a Pen.
        /// </summary>
        /// </overloads>
        public Pen GetPen(Rectangle2D bbox, Transform t) {
            return GetPen(bbox, null, t);
        }

        /// <remarks>
        /// <para>For internal use only.
        /// </para>
        /// </remarks>
        public Pen GetPen(Rectangle2D bbox, GraphicsPath path, Transform t) {
            Pen pen;
            float width = GetWidth(t);

            // A solid fill becomes a plain color, passed through GetTransparentColor. Any other
            // fill becomes a brush sized to bbox and path.
            if (Fill is SolidFill) {
                SolidFill fill = (SolidFill)Fill;
                Color color = fill.GetTransparentColor(fill.Color);
                pen = new Pen(color, width);
            } else {
                Brush brush = _fill.GetBrush(bbox, path);
                pen = new Pen(brush, width);
            }
            // As in InternalGetPen, only settings that differ from the pen's defaults are applied.
            if (_alignment != 0) {
                pen.Alignment = _alignment;
            }
            if (_lineJoin != 0) {
                pen.LineJoin = _lineJoin;
            }

            if (_miterLimit != _defaultMiterLimit) {
                pen.MiterLimit = _miterLimit;
            }

            if (_startCap != 0 ||
                _endCap != 0 ||
                _dashCap != 0) {
                pen.SetLineCap(_startCap, _endCap, _dashCap);
            }

            if (_dashOffset != 0) {
                pen.DashOffset = _dashOffset;
            }

            // The dash style is set before the dash pattern. Setting a dash pattern on a GDI+ pen
            // switches its style to Custom, so a pattern, when present, takes effect.
            if (_dashStyle != 0) {
                pen.DashStyle = _dashStyle;
            }

            if (_dashPattern != null) {
                pen.DashPattern = _dashPattern;
            }

            if (_customStartCap != null) {
                pen.CustomStartCap = _customStartCap;
            }

            if (_customEndCap != null) {
                pen.CustomEndCap = _customEndCap;
            }

            // An exception from assigning the compound array is ignored, so the pen is still
            // returned without the compound lines.
            try {
                if (_compoundArray != null) {
                    pen.CompoundArray = _compoundArray;
                }
            } catch (Exception) {
                // If form is invisible, this call will throw an exception.
            }

            return pen;
        }

        /// <summary>
        /// Gets or sets the minimum width of this @X:Stroke@.
        /// The <see cref="MinimumWidth"/> can serve as a lower limit
        /// for the width of a @X:Shape@'s outline when the 
        /// @X:Shape@ is drawn. To ensure this limit is met, the
        /// <see cref="Width"/> of the outline will be automatically 
        /// adjusted as necessary.
        /// </summary>
        /// <value>The default value is -1,
        /// which means that the actual width will be exactly
        /// the @X:Stroke.Width@.</value>
        [DefaultValue(-1.0f), Localizable(true), LocalizedDescription("Stroke_MinimumWidthDescription"), LocalizedCategory("LineStyle")]
        public float MinimumWidth {
            get {
                return _minWidth;
            }
            set {
                CheckMutable();
                // When the value is unchanged, no events are raised.
                if (_minWidth != value) {
                    // The width limits change what is drawn, so the event type is Bounds and
                    // listeners recompute extents.
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _minWidth = value;
                    // Keeps the maximum at or above the minimum when both are set. With max 2,
                    // setting min 5 also raises max to 5.
                    if (_maxWidth >= 0 && _maxWidth < _minWidth) {
                        _maxWidth = _minWidth;
                    }
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum width of this @X:Stroke@.
        /// The <see cref="MaximumWidth"/> can serve as an upper limit
        /// for the width of a @X:Shape@'s outline when the 
        /// @X:Shape@ is drawn. To ensure this limit is met, the
        /// <see cref="Width"/> of the outline will be automatically 
        /// adjusted as necessary.
        /// </summary>
        /// <value>The default value is -1,
        /// which means that the actual width will be exactly
        /// the @X:Stroke.Width@.</value>
        [DefaultValue(-1.0f), Localizable(true), LocalizedDescription("Stroke_MaximumWidthDescription"), LocalizedCategory("LineStyle")]
        public float MaximumWidth {
            get {
                return _maxWidth;
            }
            set {
                CheckMutable();
                if (_maxWidth != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _maxWidth = value;
                    // The reverse of the MinimumWidth rule. With min 5, setting max 2 also lowers
                    // min to 2. A negative value removes the limit and leaves the minimum alone.
                    if (_maxWidth >= 0 && _minWidth >= 0 && _minWidth > _maxWidth) {
                        _minWidth = _maxWidth;
                    }
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Specifies the @X:Fill@ that describes the appearance of the stroke.
        /// </summary>
        /// <value>A type that extends @X:Fill@, such as a
        /// @X:SolidFill@, @X:Gradient@, @X:Pattern@ \
        /// or @X:ImageFill@. The default value is a @X:SolidFill@
        /// with color @Member:Color.Black@.</value>
        [Editor("ILOG.Diagrammer.Design.FillEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), Localizable(true), LocalizedCategory("LineStyle"), LocalizedDescription("Stroke_FillDescription")]
        public Fill Fill {
            get {
                return _fill;
            }
            set {
                CheckMutable();
                // Null is refused, because GetPen, Equals, GetHashCode and ToString all read the
                // fill.
                if (value == null) {
                    throw new ArgumentException("Fill cannot be null");
                }
                if (_fill != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    // The handlers are removed from the old fill before the new one is hooked.
                    // Otherwise a fill that is no longer used would keep raising this stroke's
                    // events.
                    if (_fill != null && _fill.Mutable) {
                        _fill.Changing -= new StyleChangeEventHandler(FillChanging);
                        _fill.Changed -= new StyleChangeEventHandler(FillChanged);
                    }
                    _fill = value;
                    // Only mutable fills are hooked. A frozen fill never raises change events.
                    if (_fill != null && _fill.Mutable) {
                        _fill.Changing += new StyleChangeEventHandler(FillChanging);
                        _fill.Changed += new StyleChangeEventHandler(FillChanged);
                    }
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Forwards the fill's notification with the fill's own event type, so a color change
        /// arrives as whatever type the fill reports.
        /// </summary>
        void FillChanging(Object source, StyleChangeEventArgs args) {
            OnChanging(args);
        }

        void FillChanged(Object source, StyleChangeEventArgs args) {
            OnChanged(args);
        }

        /// <summary>
        /// Specifies the alignment of the width of a @X:Stroke@.
        /// </summary>
        /// <value>The default value is
        /// @Member:ILOG.Diagrammer.PenAlignment.Center, ILOG.Diagrammer@.</value>
        [Localizable(true), DefaultValue(PenAlignment.Center), LocalizedCategory("LineStyle"), LocalizedDescription("Stroke_AlignmentDescription")]
        public PenAlignment Alignment {
            get {
                return _alignment;
            }
            set {
                CheckMutable();
                if (_alignment != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _alignment = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Specifies the cap style to use at the beginning and ending of dashed lines.
        /// </summary>
        /// <value>The default value is @Member:DashCap.Flat@.</value>
        /// <seealso cref="DashStyle"/>
        [Localizable(true), DefaultValue(DashCap.Flat), LocalizedCategory("LineCap"), LocalizedDescription("Stroke_DashCapDescription")]
        public DashCap DashCap {
            get {
                return _dashCap;
            }
            set {
                CheckMutable();
                if (_dashCap != value) {
                    // The dash cap is treated as an appearance change, not a bounds change, unlike
                    // the other line settings.
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Appearance);
                    OnChanging(args);
                    _dashCap = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Specifies the cap style to use at the end of lines.
        /// </summary>
        /// <value>The LineCap used to terminate the end @X:PointShape@
        /// of a shape drawn using this <see cref="Pen"/> object.
        /// </value>
        /// <seealso cref="StartCap"/>
        [Localizable(true), DefaultValue(LineCap.Flat), LocalizedCategory("LineCap"), LocalizedDescription("Stroke_EndCapDescription")]
        public LineCap EndCap {
            get {
                return _endCap;
            }
            set {
                CheckMutable();
                if (_endCap != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _endCap = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dash style for this @X:Stroke@.
        /// </summary>
        /// <value>Use @Member:DashStyle.Custom, DashStyle@ to specify a user-defined dash style.</value>
        [DefaultValue(DashStyle.Solid), Editor("ILOG.Diagrammer.Design.DashStyleEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), Localizable(true), LocalizedCategory("LineStyle"), LocalizedDescription("Stroke_DashStyleDescription")]
        public DashStyle DashStyle {
            get {
                return _dashStyle;
            }
            set {
                CheckMutable();
                if (_dashStyle != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _dashStyle = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance from the start of a line to the beginning of a dash pattern. 
        /// </summary>
        /// <value>The default value is 0.</value>
        [LocalizedCategory("LineStyle"), Localizable(true), DefaultValue(0.0f), LocalizedDescription("Stroke_DashOffsetDescription")]
        public float DashOffset {
            get {
                return _dashOffset;
            }
            set {
                CheckMutable();
                if (_dashOffset != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _dashOffset = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether a pattern is used to dash lines drawn with this @X:Stroke@.
        /// </summary>
        /// <value>A float[] array that represents a dash pattern.
        /// DashPattern elements must be greater than zero. The 
        /// first, third, fifth, ... elements of the array define 
        /// the length of the dashes; The
        /// other elements define the length of the spaces between the dashes.
        /// <para>For example, a value of {0.16f, 0.08, 0.08f, 0.08} produces a 
        /// line pattern of long dashes and small spaces (0.16 inches of a dash
        /// and 0.08 inches spaces).
        /// </para>
        /// </value>
        [LocalizedCategory("LineStyle"), TypeConverter(typeof(FloatArrayConverter)), LocalizedDescription("Stroke_DashPatternDescription"), Localizable(true)]
        public float[] DashPattern {
            get {
                if (_dashPattern == null) {
                    // A fresh empty array is returned each time, not the field. Callers never get
                    // null, and the field stays null.
                    return new float[0];
                }
                return _dashPattern;
            }
            set {
                CheckMutable();
                // An empty array is stored as null, so "no pattern" has only one form for Equals,
                // serialization and GetPen.
                if (value != null && value.Length==0) {
                    value = null;
                }

                // The values are checked only when they differ from the current pattern.
                if (!FloatArrayEquals(_dashPattern, value)) {
                    if (value != null) {
                        foreach (float item in value) {
                            float element = (float)item;
                            // A zero or negative entry is rejected before any event is raised, so
                            // a failed set leaves the stroke unchanged.
                            if (element <= 0) {
                                // Takes care of NaN!!
                                throw new ArgumentException("Dash pattern elements must be greater than zero.");
                            }
                        }
                    }
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    // The caller's array is kept, not copied. Later edits to that array reach this
                    // stroke without any events.
                    _dashPattern = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Null and empty both mean no pattern, which matches the normalization in the setter.
        /// </summary>
        private bool ShouldSerializeDashPattern() {
            return _dashPattern != null && _dashPattern.Length != 0;
        }

        private void ResetDashPattern() {
            // Goes through the setter, so the reset raises change events.
            DashPattern = null;
        }

        /// <summary>
        /// Get or sets the cap style to use at the beginning of line.
        /// </summary>
        [Localizable(true), DefaultValue(LineCap.Flat), LocalizedCategory("LineCap"), LocalizedDescription("Stroke_StartCapDescription")]
        public LineCap StartCap {
            get {
                return _startCap;
            }
            set {
                CheckMutable();
                if (_startCap != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _startCap = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the join style for the ends of two consecutive lines drawn
        /// with a @X:Stroke@.
        /// </summary>
        /// <value>A @X:LineJoin@ enumeration.
        /// The default value is @Member:LineJoin.Miter, ILOG.Diagrammer@.</value>
        [Localizable(true), DefaultValue(LineJoin.Miter), LocalizedCategory("LineJoin"), LocalizedDescription("Stroke_LineJoinDescription")]
        public LineJoin LineJoin {
            get {
                return _lineJoin;
            }
            set {
                CheckMutable ();
                if (_lineJoin != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _lineJoin = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the limit of the thickness of the join on a miter joint.
        /// </summary>
        /// <value>The default value is 10.</value>
        [Localizable(true), DefaultValue(10.0f), LocalizedCategory("LineJoin"), LocalizedDescription("Stroke_MiterLimitDescription")]
        public float MiterLimit {
            get {
                return _miterLimit;
            }
            set {
                CheckMutable();
                if (_miterLimit != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _miterLimit = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of lines drawn with a @X:Stroke@, 
        /// in the units given by @X:FreeFrame.DefaultUnit@.
        /// </summary>
        [DefaultValue(1.0f), Localizable(true), LocalizedCategory("LineStyle"), LocalizedDescription("Stroke_WidthDescription")]
        public float Width {
            get {
                return _width;
            }
            set {
                CheckMutable();
                // Zero is allowed, and NullStroke uses it. Only negative values are refused.
                if (value < 0) {
                    throw new ArgumentException("Width should be positive");
                }
                if (_width != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _width = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom cap to use at the beginning of line.
        /// @X:Stroke.StartCap@ has no effect if a custom cap is specified.
        /// </summary>
        /// <value>An instance of ArrowCap or ArrowAnchor.</value>
        /// <seealso cref="CustomEndCap"/>
        /// <seealso cref="StartCap"/>
        /// <seealso cref="EndCap"/>
        [Localizable(true), Editor("ILOG.Diagrammer.Design.CustomStartCapEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), TypeConverter(typeof(CustomLineCapConverter)), LocalizedDescription("Stroke_CustomStartCapDescription"), DefaultValue(null), LocalizedCategory("LineCap")]
        public CustomLineCap CustomStartCap {
            get {
                return _customStartCap;
            }
            set {
                CheckMutable();
                if (_customStartCap != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    // The cap object is kept as given. Clone and the copy constructor are the only
                    // places it is copied.
                    _customStartCap = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets the custom cap to use at the end of line.
        /// @X:Stroke.EndCap@ has no effect if a custom cap is specified.
        /// </summary>
        /// <value>An instance of ArrowCap or ArrowAnchor.</value>
        /// <seealso cref="CustomStartCap"/>
        /// <seealso cref="StartCap"/>
        /// <seealso cref="EndCap"/>
        [Localizable(true), DefaultValue(null), LocalizedDescription("Stroke_CustomEndCapDescription"), LocalizedCategory("LineCap"), Editor("ILOG.Diagrammer.Design.CustomEndCapEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), TypeConverter(typeof(CustomLineCapConverter))]
        public CustomLineCap CustomEndCap {
            get {
                return _customEndCap;
            }
            set {
                CheckMutable();
                if (_customEndCap != value) {
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _customEndCap = value;
                    OnChanged(args);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the @X:Stroke@ uses an array of lines 
        /// and gaps (a compound line) to draw a line.
        /// </summary>
        /// <value>An arbitrary array of real numbers that specifies the compound line pattern.
        /// The length of an array must be even because a compound array has a line and a gap, 
        /// or multiple lines and gaps. The first line begins at the specified start of the line. 
        /// Each number in the array, including the first number, must be in 
        /// increasing order and must not be less than zero or greater than 1.
        /// An array of {0.0, 0.5, 0.6, 0.7, 0.8, 1.0} would draw a line over the first
        /// half of the shape’s outline, leave a gap in the last two-tenths of the outline, 
        /// draw a line in the second-to-last tenth of the outline, and leave a gap in the
        /// last tenth of the outline.</value>
        [Localizable(true), LocalizedDescription("Stroke_CompoundArrayDescription"), LocalizedCategory("LineStyle"), TypeConverter(typeof(FloatArrayConverter)), Editor("ILOG.Diagrammer.Design.CompoundArrayEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor))]
        public float[] CompoundArray {
            get {
                // Same convention as DashPattern: an empty array is returned in place of null.
                if (_compoundArray == null) {
                    return new float[0];
                }
                return _compoundArray;
            }
            set {
                CheckMutable();
                if (value != null && value.Length==0) {
                    value = null;
                }
                if (!FloatArrayEquals(_compoundArray, value)) {
                    if (value != null)
                    {
                        // Entries come in line and gap pairs. A length of 3 is refused.
                        if (value.Length%2 != 0) {
                            throw new ArgumentException("Compound array length must be even.");
                        }
                        // Starting below 0 lets the first entry be 0. Each later entry must be
                        // strictly larger, so {0, 0.5, 0.5, 1} is refused and {0, 0.5, 0.6, 1} is
                        // accepted.
                        float previous = -1.0f;
                        foreach (float item in value) {
                            float element = (float)item;
                            if (element <= previous || element < 0 || element > 1) {
                                // note: this takes care of NaN
                                throw new ArgumentException("The elements in the compound array must be in increasing order, not less than 0, and not greater than 1.");
                            }
                            previous = element;
                        }
                    }
                    StyleChangeEventArgs args = new StyleChangeEventArgs(StyleChangeType.Bounds);
                    OnChanging(args);
                    _compoundArray = value;
                    OnChanged(args);
                }
            }
        }

        private bool ShouldSerializeCompoundArray() {
            return _compoundArray != null && _compoundArray.Length!=0;
        }

        private void ResetCompoundArray() {
            CompoundArray = null;
        }

        /// <inheritdoc/>
        protected override void OnChanged(StyleChangeEventArgs args) {
            // The flag is refreshed before listeners are notified, so handlers see the current
            // value.
            UpdateStringConversionFlag();
            base.OnChanged(args);
        }

        /// <inheritdoc/>
        public override int GetHashCode() {
            // Mutable and Alignment are left out. That keeps hashes equal for strokes that Equals
            // accepts. Custom caps contribute only their base properties, a subset of what
            // CompareCustomLineCap checks.
            return _fill.GetHashCode() ^
                _dashCap.GetHashCode() ^
                _dashOffset.GetHashCode() ^
                _dashStyle.GetHashCode() ^
                FloatArrayHashCode(_dashPattern) ^
                _endCap.GetHashCode() ^
                _lineJoin.GetHashCode() ^
                _miterLimit.GetHashCode() ^
                _startCap.GetHashCode() ^
                _width.GetHashCode() ^ 
                _minWidth.GetHashCode() ^
                _maxWidth.GetHashCode() ^
                (_customStartCap != null ? 
                   _customStartCap.BaseCap.GetHashCode() ^
                   _customStartCap.BaseInset.GetHashCode() ^
                   _customStartCap.StrokeJoin.GetHashCode() ^
                   _customStartCap.WidthScale.GetHashCode() : 0) ^
                (_customEndCap != null ? 
                   _customEndCap.BaseCap.GetHashCode() ^
                   _customEndCap.BaseInset.GetHashCode() ^
                   _customEndCap.StrokeJoin.GetHashCode() ^
                   _customEndCap.WidthScale.GetHashCode() : 0) ^
                FloatArrayHashCode(_compoundArray);
        }

        /// <inheritdoc/>
        public override bool Equals(Object obj) {
            if (obj is Stroke) {
                Stroke pen = (Stroke)obj;
                // Reference equality short-cuts the field-by-field comparison.
                if (pen == this) {
                    return true;
                }
                // Mutability is part of equality, so a frozen stroke never equals an editable copy
                // with the same settings.
                return pen._fill.Equals(_fill) && 
                    pen._dashCap == _dashCap &&
                    pen._dashOffset == _dashOffset &&
                    pen._dashStyle == _dashStyle &&
                    FloatArrayEquals(pen._dashPattern, _dashPattern) &&
                    pen._endCap == _endCap &&
                    pen._lineJoin == _lineJoin &&
                    pen.Mutable == Mutable &&
                    pen._startCap == _startCap &&
                    pen._width == _width &&
                    pen._minWidth == _minWidth &&
                    pen._maxWidth == _maxWidth &&
                    pen._miterLimit == _miterLimit &&
                    pen._alignment == _alignment &&
                    CompareCustomLineCap(pen._customStartCap, _customStartCap) &&
                    CompareCustomLineCap(pen._customEndCap, _customEndCap) &&
                    FloatArrayEquals(pen._compoundArray, _compoundArray);
            }
            return false;
        }

        private static bool CompareCustomLineCap(CustomLineCap cap1, CustomLineCap cap2) {
            // Covers the same instance and both null.
            if (cap1 == cap2) {
                return true;
            } else if (cap1 != null && cap2 != null && cap1.GetType() == cap2.GetType()) {
                bool result = cap1.BaseCap == cap2.BaseCap && 
                    cap1.BaseInset == cap2.BaseInset &&
                    cap1.StrokeJoin == cap2.StrokeJoin &&
                    cap1.WidthScale == cap2.WidthScale;
                // AdjustableArrowCap has its own shape parameters, and they must match too.
                if (result && cap1.GetType() == typeof(AdjustableArrowCap)) {
                    AdjustableArrowCap a1 = cap1 as AdjustableArrowCap;
                    AdjustableArrowCap a2 = cap2 as AdjustableArrowCap;
                    result = a1.Filled == a2.Filled &&
                            a1.Height == a2.Height &&
                            a1.MiddleInset == a2.MiddleInset &&
                            a1.Width == a2.Width;
                }
                return result;
            }
            return false;
        }

        /// <inheritdoc/>
        public override String ToString() {
            // Only the fill is shown. Two strokes that differ only in width give the same text.
            return Fill.ToString();
        }

        private static int FloatArrayHashCode(float[] p) {
            // Null and empty both hash to 0. XOR ignores order, so {1, 2} and {2, 1} hash alike,
            // which is allowed because they are not equal.
            if (p == null || p.Length == 0) {
                return 0;
            }
            int result = 0;
            for (int i = 0; i < p.Length; i++) {
                result ^= p[i].GetHashCode();
            }
            return result;
        }

        /// <summary>
        /// Compares two arrays of primitive float.
        /// </summary>
        /// <param name="p1">the first array</param>
        /// <param name="p2">the second array</param>
        /// <returns>true if both arrays are the same or have equal elements</returns>
        private static bool FloatArrayEquals(float[] p1, float[] p2) {
            // Covers the same array and both null.
            if (p1 == p2) {
                return true;
            }
            // Null is not equal to an empty array here. The setters store empty arrays as null, so
            // the two do not both occur in stored fields.
            if (p1 == null || p2 == null) {
                return false;
            }
            if (p1.Length != p2.Length) {
                return false;
            }
            for (int i = 0; i < p1.Length; i++) {
                // Compares with float ==, so a NaN entry never matches, and 0 equals -0.
                if (p1[i] != p2[i]) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The keys written here must match those read by the serialization constructor.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        internal override void GetObjectData(SerializationInfo info, StreamingContext context) {
            base.GetObjectData(info, context);
            info.AddValue("alignment", _alignment);
            info.AddValue("compoundArray", _compoundArray);
            info.AddValue("dashCap", _dashCap);
            info.AddValue("dashOffset", _dashOffset);
            info.AddValue("dashPattern", _dashPattern);
            info.AddValue("dashStyle", _dashStyle);
            info.AddValue("endCap", _endCap);
            info.AddValue("fill", _fill);
            info.AddValue("lineJoin", _lineJoin);
            info.AddValue("miterLimit", _miterLimit);
            info.AddValue("startCap", _startCap);
            info.AddValue("width", _width);
            info.AddValue("minWidth", _minWidth);
            info.AddValue("maxWidth", _maxWidth);
            // Each cap is stored as a flag plus either arrow parameters or the cap object itself.
            SerializeCustomLineCap("customEndCap", _customEndCap, info, context);
            SerializeCustomLineCap("customStartCap", _customStartCap, info, context);
        }

        private CustomLineCap DeserializeCustomLineCap(string p, SerializationInfo info, StreamingContext context) {
            // The flag written by SerializeCustomLineCap decides how the remaining keys for this
            // cap are read.
            bool isArrow = info.GetBoolean(p + "_isArrow");
            if (isArrow) {
                // The arrow cap is rebuilt from its width, height, filled flag and middle inset.
                // Base cap properties are not restored.
                return new AdjustableArrowCap(info.GetSingle(p + "_Width"),
                        info.GetSingle(p + "_Height"),
                        info.GetBoolean(p + "_Filled")) {
                                    MiddleInset = info.GetSingle(p + "_MiddleInset")
                            };
            } else {
                // Another cap type, or a missing cap, is read back as the stored object. Null
                // comes back as null.
                return info.GetValue(p, typeof(CustomLineCap)) as CustomLineCap;
            }
        }

        private static void SerializeCustomLineCap(string p, CustomLineCap customCap, SerializationInfo info, StreamingContext context) {
            // The flag is written for every cap, including null, so deserialization always finds
            // it.
            info.AddValue(p + "_isArrow", customCap is AdjustableArrowCap);
            AdjustableArrowCap brush = customCap as AdjustableArrowCap;
            if (brush != null) {
                info.AddValue(p + "_Width", brush.Width);
                info.AddValue(p + "_Height", brush.Height);
                info.AddValue(p + "_Filled", brush.Filled);
                info.AddValue(p + "_MiddleInset", brush.MiddleInset);
            } else {
                // Null and non-arrow caps are stored under the bare key.
                info.AddValue(p, customCap);
            }
        }

        /// <summary>
        /// Constant description of a Stroke which is null.
        /// </summary>
        internal static readonly Stroke NullStroke;

        /// <summary>
        /// Constant description of a Stroke whose all parameters are default.
        /// </summary>
        internal static readonly Stroke DefaultStroke;
        
        static Stroke() {
            // Built from a color, not DefaultFill, so it does not depend on DefaultFill, which is
            // assigned after it.
            NullStroke = new Stroke(System.Drawing.Color.Black, 0);
            NullStroke.Freeze();
            // DefaultFill must be assigned before DefaultStroke, because the parameterless
            // constructor reads it. It is frozen, so strokes made with new Stroke() share it and
            // it cannot be changed through any of them.
            DefaultFill = new SolidFill(System.Drawing.Color.Black);
            DefaultFill.Freeze();
            DefaultStroke = new Stroke();
            // Frozen so that shared use of the default stroke cannot change it.
            DefaultStroke.Freeze();
        }
    }
}
