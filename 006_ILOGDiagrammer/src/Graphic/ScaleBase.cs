using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ILOG.Diagrammer.Util;
using ILOG.Diagrammer.Design;

namespace ILOG.Diagrammer.Graphic {

    /// <summary>
    /// Abstract class for scales.
    /// </summary>
    [LocalizedDescription("Scale_Description")]
    public abstract class ScaleBase : Shape {
        private static readonly string _defaultLabelFormat = "G";

        private const float _defaultMinimum = 0.0f;
        private const float _defaultMaximum = 100.0f;
        private const float _defaultMajorTickInterval = 10.0f;
        private const float _defaultMinorTickInterval = 5.0f;
        private const float _defaultMajorTickSize = 10.0f;
        private const float _defaultMinorTickSize = 5.0f;
        private const float _defaultLabelDistance = 10.0f;
        private const ScaleLabelType _defaultLabelType = ScaleLabelType.Numeric;

        private const int DRAW_BASELINE = 1;

        private const int AUTO_MAJOR_TICKS = 2;

        private const int AUTO_MINOR_TICKS = 4;

        private const int SKIP_OVERLAPPING_LABELS = 8;

        private const int AUTO_ROTATE_LABELS = 16;

        internal const float _autoRotatePointDistance = 100;

        /// <summary>
        /// Default flags: base line, automatic major and minor ticks, and overlap skipping are on.
        /// Auto-rotation is off.
        /// </summary>
        private ILOG.Diagrammer.Util.Flags _flags = new ILOG.Diagrammer.Util.Flags(DRAW_BASELINE | AUTO_MAJOR_TICKS | AUTO_MINOR_TICKS | SKIP_OVERLAPPING_LABELS);

        private float _minimum = _defaultMinimum;
        private float _maximum = _defaultMaximum;
        private float _majorTickInterval = _defaultMajorTickInterval;
        private float _minorTickInterval = _defaultMinorTickInterval;
        private float _majorTickSize = _defaultMajorTickSize;
        private float _minorTickSize = _defaultMinorTickSize;
        private string _labelFormat = _defaultLabelFormat;
        private float _labelDistance = _defaultLabelDistance;
        private TextAppearance _labelAppearance = null;
        private TextAppearance _sharedLabelAppearance = null;
        private ScaleLabelCollection _labels = null;
        private float _labelRotation = 0;
        private ScaleLabelType _labelType = _defaultLabelType;
        /// <summary>
        /// 0 (any value of 1 or less) selects a linear scale. Values above 1 make the scale
        /// logarithmic.
        /// </summary>
        private float _logBase = 0;
        /// <summary>
        /// Label objects built by UpdateGraphicsPath, owned and disposed by this scale. Null when
        /// there are none.
        /// </summary>
        private GraphicObject[] _textObjects;

        /// <summary>
        /// Initializes a <see cref="ScaleBase"/> instance.
        /// </summary>
        protected ScaleBase() {
            ResetLabelAppearance();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the base line of the scale is displayed.
        /// </summary>
        [LocalizedDescription("Scale_DrawBaseLineDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(true)]
        public bool DrawBaseLine {
            get {
                return _flags.GetFlag(DRAW_BASELINE);
            }
            set {
                bool oldvalue = DrawBaseLine;
                if (value != oldvalue) {
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "DrawBaseLine");
                    OnGraphicChanging(change);
                    _flags.SetFlag(DRAW_BASELINE, value);
                    OnDrawBaseLineChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="DrawBaseLine"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnDrawBaseLineChanged(bool oldvalue, bool newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventDrawBaseLineChanged, EventArgs.Empty);
        }

        private static readonly object EventDrawBaseLineChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="DrawBaseLine"/> property value changes.
        /// </summary>
        [LocalizedDescription("ScaleBase_DrawBaseLineChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler DrawBaseLineChanged {
            add {
                Events.AddHandler(EventDrawBaseLineChanged, value);
            }
            remove {
                Events.RemoveHandler(EventDrawBaseLineChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that corresponds to the beginning of the scale.
        /// </summary>
        [LocalizedDescription("Scale_MinimumDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMinimum), TypeConverter(typeof(ScaleValueConverter))]
        public float Minimum {
            get {
                return _minimum;
            }
            set {
                if (value != _minimum) {
                    float oldvalue = _minimum;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Minimum");
                    OnGraphicChanging(change);
                    _minimum = value;
                    OnMinimumChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="Minimum"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMinimumChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMinimumChanged, EventArgs.Empty);
        }

        private static readonly object EventMinimumChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="Minimum"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MinimumChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MinimumChanged {
            add {
                Events.AddHandler(EventMinimumChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMinimumChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the value that corresponds to the end of the scale.
        /// </summary>
        [LocalizedDescription("Scale_MaximumDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMaximum), TypeConverter(typeof(ScaleValueConverter))]
        public float Maximum {
            get {
                return _maximum;
            }
            set {
                if (value != _maximum) {
                    float oldvalue = _maximum;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "Maximum");
                    OnGraphicChanging(change);
                    _maximum = value;
                    OnMaximumChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="Maximum"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMaximumChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMaximumChanged, EventArgs.Empty);
        }

        private static readonly object EventMaximumChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="Maximum"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MaximumChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MaximumChanged {
            add {
                Events.AddHandler(EventMaximumChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMaximumChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the major ticks are set automatically.
        /// </summary>
        [LocalizedDescription("Scale_AutoMajorTicksDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(true)]
        public bool AutoMajorTicks {
            get {
                return _flags.GetFlag(AUTO_MAJOR_TICKS);
            }
            set {
                bool oldvalue = AutoMajorTicks;
                if (value != oldvalue) {
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "AutoMajorTicks");
                    OnGraphicChanging(change);
                    _flags.SetFlag(AUTO_MAJOR_TICKS, value);
                    OnAutoMajorTicksChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="AutoMajorTicks"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnAutoMajorTicksChanged(bool oldvalue, bool newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventAutoMajorTicksChanged, EventArgs.Empty);
        }

        private static readonly object EventAutoMajorTicksChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="AutoMajorTicks"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_AutoMajorTicksChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler AutoMajorTicksChanged {
            add {
                Events.AddHandler(EventAutoMajorTicksChanged, value);
            }
            remove {
                Events.RemoveHandler(EventAutoMajorTicksChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the minor ticks are set automatically.
        /// </summary>
        [LocalizedDescription("Scale_AutoMinorTicksDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(true)]
        public bool AutoMinorTicks {
            get {
                return _flags.GetFlag(AUTO_MINOR_TICKS);
            }
            set {
                bool oldvalue = AutoMinorTicks;
                if (value != oldvalue) {
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "AutoMinorTicks");
                    OnGraphicChanging(change);
                    _flags.SetFlag(AUTO_MINOR_TICKS, value);
                    OnAutoMinorTicksChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="AutoMinorTicks"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnAutoMinorTicksChanged(bool oldvalue, bool newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventAutoMinorTicksChanged, EventArgs.Empty);
        }

        private static readonly object EventAutoMinorTicksChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="AutoMinorTicks"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_AutoMinorTicksChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler AutoMinorTicksChanged {
            add {
                Events.AddHandler(EventAutoMinorTicksChanged, value);
            }
            remove {
                Events.RemoveHandler(EventAutoMinorTicksChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the interval between major ticks.
        /// </summary>
        [LocalizedDescription("Scale_MajorTickIntervalDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMajorTickInterval), TypeConverter(typeof(ScaleValueConverter))]
        public float MajorTickInterval {
            get {
                return _majorTickInterval;
            }
            set {
                if (value != _majorTickInterval) {
                    float oldvalue = _majorTickInterval;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "MajorTickInterval");
                    OnGraphicChanging(change);
                    _majorTickInterval = value;
                    OnMajorTickIntervalChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="MajorTickInterval"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMajorTickIntervalChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMajorTickIntervalChanged, EventArgs.Empty);
        }

        private static readonly object EventMajorTickIntervalChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="MajorTickInterval"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MajorTickIntervalChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MajorTickIntervalChanged {
            add {
                Events.AddHandler(EventMajorTickIntervalChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMajorTickIntervalChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the interval between minor ticks.
        /// </summary>
        [LocalizedDescription("Scale_MinorTickIntervalDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMinorTickInterval), TypeConverter(typeof(ScaleValueConverter))]
        public float MinorTickInterval {
            get {
                return _minorTickInterval;
            }
            set {
                if (value != _minorTickInterval) {
                    float oldvalue = _minorTickInterval;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "MinorTickInterval");
                    OnGraphicChanging(change);
                    _minorTickInterval = value;
                    OnMinorTickIntervalChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="MinorTickInterval"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMinorTickIntervalChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMinorTickIntervalChanged, EventArgs.Empty);
        }

        private static readonly object EventMinorTickIntervalChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="MinorTickInterval"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MinorTickIntervalChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MinorTickIntervalChanged {
            add {
                Events.AddHandler(EventMinorTickIntervalChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMinorTickIntervalChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the length of the major ticks.
        /// </summary>
        [LocalizedDescription("Scale_MajorTickSizeDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMajorTickSize)]
        public float MajorTickSize {
            get {
                return _majorTickSize;
            }
            set {
                if (value != _majorTickSize) {
                    float oldvalue = _majorTickSize;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "MajorTickSize");
                    OnGraphicChanging(change);
                    _majorTickSize = value;
                    OnMajorTickSizeChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="MajorTickSize"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMajorTickSizeChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMajorTickSizeChanged, EventArgs.Empty);
        }

        private static readonly object EventMajorTickSizeChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="MajorTickSize"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MajorTickSizeChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MajorTickSizeChanged {
            add {
                Events.AddHandler(EventMajorTickSizeChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMajorTickSizeChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the length of the minor ticks.
        /// </summary>
        [LocalizedDescription("Scale_MinorTickSizeDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(_defaultMinorTickSize)]
        public float MinorTickSize {
            get {
                return _minorTickSize;
            }
            set {
                if (value != _minorTickSize) {
                    float oldvalue = _minorTickSize;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "MinorTickSize");
                    OnGraphicChanging(change);
                    _minorTickSize = value;
                    OnMinorTickSizeChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="MinorTickSize"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnMinorTickSizeChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventMinorTickSizeChanged, EventArgs.Empty);
        }

        private static readonly object EventMinorTickSizeChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="MinorTickSize"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_MinorTickSizeChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler MinorTickSizeChanged {
            add {
                Events.AddHandler(EventMinorTickSizeChanged, value);
            }
            remove {
                Events.RemoveHandler(EventMinorTickSizeChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the format string for the major tick labels.
        /// </summary>
        [LocalizedDescription("Scale_LabelFormatDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true)]
        public string LabelFormat {
            get {
                return _labelFormat;
            }
            set {
                if (value != _labelFormat) {
                    string oldvalue = _labelFormat;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelFormat");
                    OnGraphicChanging(change);
                    _labelFormat = value;
                    OnLabelFormatChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        private bool ShouldSerializeLabelFormat() {
            return _labelFormat != _defaultLabelFormat;
        }

        private void ResetLabelFormat() {
            LabelFormat = _defaultLabelFormat;
        }

        /// <summary>
        /// Called when the <see cref="LabelFormat"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLabelFormatChanged(string oldvalue, string newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLabelFormatChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelFormatChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LabelFormat"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelFormatChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelFormatChanged {
            add {
                Events.AddHandler(EventLabelFormatChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelFormatChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the distance between the end of the major ticks and the start of the labels.
        /// </summary>
        [LocalizedDescription("Scale_LabelDistanceDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true), DefaultValue(_defaultLabelDistance)]
        public float LabelDistance {
            get {
                return _labelDistance;
            }
            set {
                if (value != _labelDistance) {
                    float oldvalue = _labelDistance;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelDistance");
                    OnGraphicChanging(change);
                    _labelDistance = value;
                    OnLabelDistanceChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="LabelDistance"/> property gets changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLabelDistanceChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLabelDistanceChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelDistanceChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LabelDistance"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelDistanceChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelDistanceChanged {
            add {
                Events.AddHandler(EventLabelDistanceChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelDistanceChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the text appearance of the labels.
        /// </summary>
        [LocalizedDescription("Scale_LabelAppearanceDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true)]
        public TextAppearance LabelAppearance {
            get {
                return _labelAppearance;
            }
            set {
                if ((object)value != (object)_labelAppearance) {
                    TextAppearance oldvalue = _labelAppearance;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelAppearance");
                    OnGraphicChanging(change);
                    // Handlers are attached only to mutable appearances. A frozen appearance
                    // raises no change events, and unhooking the old one stops leaks and stale
                    // notifications.
                    if (_labelAppearance != null && _labelAppearance.Mutable) {
                        _labelAppearance.Changing -= new StyleChangeEventHandler(LabelAppearanceIsChanging);
                        _labelAppearance.Changed -= new StyleChangeEventHandler(LabelAppearanceHasChanged);
                    }
                    _labelAppearance = value;
                    // Drops the frozen copy so that labels are rebuilt from the new appearance.
                    _sharedLabelAppearance = null;
                    if (_labelAppearance != null && _labelAppearance.Mutable) {
                        _labelAppearance.Changing += new StyleChangeEventHandler(LabelAppearanceIsChanging);
                        _labelAppearance.Changed += new StyleChangeEventHandler(LabelAppearanceHasChanged);
                    }
                    OnLabelAppearanceChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        private void LabelAppearanceIsChanging(object sender, StyleChangeEventArgs e) {
            _sharedLabelAppearance = null;
            OnGraphicChanging(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelAppearance"));
        }

        private void LabelAppearanceHasChanged(object sender, StyleChangeEventArgs e) {
            _sharedLabelAppearance = null;
            OnLabelAppearanceChanged();
            OnGraphicChanged(new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelAppearance"));
        }

        private bool ShouldSerializeLabelAppearance() {
            // Note the argument order: Equals is called on the static default, so a null
            // _labelAppearance is handled there.
            return !TextAppearance._defaultTextAppearance.Equals(_labelAppearance);
        }

        private void ResetLabelAppearance() {
            LabelAppearance = new TextAppearance();
        }

        /// <summary>
        /// Called when the <see cref="LabelAppearance"/> property changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLabelAppearanceChanged(TextAppearance oldvalue, TextAppearance newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLabelAppearanceChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when a property of the <see cref="LabelAppearance"/> changed.
        /// </summary>
        protected virtual void OnLabelAppearanceChanged() {
            InvalidatePathAndCache();
            FireEvent(EventLabelAppearanceChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelAppearanceChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LabelAppearance"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelAppearanceChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelAppearanceChanged {
            add {
                Events.AddHandler(EventLabelAppearanceChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelAppearanceChanged, value);
            }
        }

        /// <summary>
        /// Gets the list of labels to use instead of tick values for discrete scales.
        /// </summary>
        [LocalizedDescription("Scale_LabelsDescription"), LocalizedCategory("Scale_LabelsCategory"), Editor("ILOG.Diagrammer.Design.ScaleLabelCollectionEditor, ILOG.Diagrammer.Design, Version=1.6.0.0, Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IList Labels {
            get {
                if (_labels == null) {
                    // Created lazily on first access. ShouldSerializeLabels and GetLabelObject
                    // treat null as empty.
                    _labels = new ScaleLabelCollection(this);
                }
                return _labels;
            }
        }

        private bool ShouldSerializeLabels() {
            return _labels != null && _labels.Count > 0;
        }

        private void ResetLabels() {
            if (_labels != null) {
                _labels.Clear();
            }
        }

        /// <summary>
        /// Called when a label item has been updated.
        /// </summary>
        internal void LabelsHasChanged() {
            OnGraphicChanging(GraphicChange.StyledBounds);
            OnLabelsChanged();
            OnGraphicChanged(GraphicChange.StyledBounds);
        }

        /// <summary>
        /// Called when the list of labels changed.
        /// </summary>
        protected virtual void OnLabelsChanged() {
            InvalidatePathAndCache();
            FireEvent(EventLabelsChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelsChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="Labels"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelsChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelsChanged {
            add {
                Events.AddHandler(EventLabelsChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelsChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the type of labels associated with this scale.
        /// </summary>
        [LocalizedDescription("Scale_LabelTypeDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true), DefaultValue(_defaultLabelType)]
        public ScaleLabelType LabelType {
            get {
                return _labelType;
            }
            set {
                if (value != _labelType) {
                    ScaleLabelType oldvalue = _labelType;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelType");
                    OnGraphicChanging(change);
                    _labelType = value;
                    OnLabelTypeChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="LabelType"/> property value changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLabelTypeChanged(ScaleLabelType oldvalue, ScaleLabelType newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLabelTypeChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelTypeChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LabelType"/> property changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelTypeChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelTypeChanged {
            add {
                Events.AddHandler(EventLabelTypeChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelTypeChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the base to use for logarithmic scales.
        /// </summary>
        [LocalizedDescription("Scale_LogBaseDescription"), LocalizedCategory("Scale_ScaleCategory"), Localizable(true), DefaultValue(0.0f)]
        public float LogBase {
            get {
                return _logBase;
            }
            set {
                if (value != _logBase) {
                    float oldvalue = _logBase;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LogBase");
                    OnGraphicChanging(change);
                    _logBase = value;
                    OnLogBaseChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="LogBase"/> property value changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLogBaseChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLogBaseChanged, EventArgs.Empty);
        }

        private static readonly object EventLogBaseChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LogBase"/> property changes.
        /// </summary>
        [LocalizedDescription("Scale_LogBaseChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LogBaseChanged {
            add {
                Events.AddHandler(EventLogBaseChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLogBaseChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the labels in degrees (clockwise).
        /// </summary>
        [LocalizedDescription("Scale_LabelRotationDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true), DefaultValue(0.0f)]
        public float LabelRotation {
            get {
                return _labelRotation;
            }
            set {
                if (value != _labelRotation) {
                    float oldvalue = _labelRotation;
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "LabelRotation");
                    OnGraphicChanging(change);
                    _labelRotation = value;
                    OnLabelRotationChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="LabelRotation"/> property value changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnLabelRotationChanged(float oldvalue, float newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventLabelRotationChanged, EventArgs.Empty);
        }

        private static readonly object EventLabelRotationChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="LabelRotation"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_LabelRotationChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler LabelRotationChanged {
            add {
                Events.AddHandler(EventLabelRotationChanged, value);
            }
            remove {
                Events.RemoveHandler(EventLabelRotationChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether labels are rotated automatically.
        /// </summary>
        [LocalizedDescription("Scale_AutoRotateLabelsDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true), DefaultValue(false)]
        public bool AutoRotateLabels {
            get {
                return _flags.GetFlag(AUTO_ROTATE_LABELS);
            }
            set {
                bool oldvalue = AutoRotateLabels;
                if (value != oldvalue) {
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "AutoRotateLabels");
                    OnGraphicChanging(change);
                    _flags.SetFlag(AUTO_ROTATE_LABELS, value);
                    OnAutoRotateLabelsChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="AutoRotateLabels"/> property value changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnAutoRotateLabelsChanged(bool oldvalue, bool newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventAutoRotateLabelsChanged, EventArgs.Empty);
        }

        private static readonly object EventAutoRotateLabelsChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="AutoRotateLabels"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_AutoRotateLabelsChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler AutoRotateLabelsChanged {
            add {
                Events.AddHandler(EventAutoRotateLabelsChanged, value);
            }
            remove {
                Events.RemoveHandler(EventAutoRotateLabelsChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether overlapping labels should be automatically skipped.
        /// </summary>
        [LocalizedDescription("Scale_SkipOverlappingLabelsDescription"), LocalizedCategory("Scale_LabelsCategory"), Localizable(true), DefaultValue(true)]
        public bool SkipOverlappingLabels {
            get {
                return _flags.GetFlag(SKIP_OVERLAPPING_LABELS);
            }
            set {
                bool oldvalue = SkipOverlappingLabels;
                if (value != oldvalue) {
                    GraphicChangeEventArgs change = new GraphicChangeEventArgs(this, GraphicChange.StyledBounds, "SkipOverlappingLabels");
                    OnGraphicChanging(change);
                    _flags.SetFlag(SKIP_OVERLAPPING_LABELS, value);
                    OnSkipOverlappingLabelsChanged(oldvalue, value);
                    OnGraphicChanged(change);
                }
            }
        }

        /// <summary>
        /// Called when the <see cref="SkipOverlappingLabels"/> property value changed.
        /// </summary>
        /// <param name="oldvalue">The old value.</param>
        /// <param name="newvalue">The new value.</param>
        protected virtual void OnSkipOverlappingLabelsChanged(bool oldvalue, bool newvalue) {
            InvalidatePathAndCache();
            FireEvent(EventSkipOverlappingLabelsChanged, EventArgs.Empty);
        }

        private static readonly object EventSkipOverlappingLabelsChanged = new object();

        /// <summary>
        /// Occurs when the <see cref="SkipOverlappingLabels"/> property value changes.
        /// </summary>
        [LocalizedDescription("Scale_SkipOverlappingLabelsChangedDescription"), LocalizedCategory("PropertyChanged")]
        public event EventHandler SkipOverlappingLabelsChanged {
            add {
                Events.AddHandler(EventSkipOverlappingLabelsChanged, value);
            }
            remove {
                Events.RemoveHandler(EventSkipOverlappingLabelsChanged, value);
            }
        }

        /// <summary>
        /// Gets or sets the interior of this object.
        /// </summary>
        [Browsable(false)]
        public override Fill Fill {
            get {
                return base.Fill;
            }
            set {
                base.Fill = value;
            }
        }

        /// <summary>
        /// Converts a value to a point.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The corresponding point.</returns>
        public Point2D GetPointFromValue(float value) {
            return GetPointFromPosition(GetPositionFromValue(value));
        }

        /// <summary>
        /// Converts a point to a value.
        /// </summary>
        /// <param name="point">The point to convert.</param>
        /// <returns>The corresponding value.</returns>
        public float GetValueFromPoint(Point2D point) {
            return GetValueFromPosition(GetPositionFromPoint(point));
        }

        /// <summary>
        /// When overridden in a derived class, converts a position between <c>0</c> and <c>1</c> to a point.
        /// </summary>
        /// <param name="position">The position to convert.</param>
        /// <returns>The corresponding point.</returns>
        protected abstract Point2D GetPointFromPosition(double position);

        /// <summary>
        /// When overridden in a derived class, converts a point to a position between 0 and 1.
        /// </summary>
        /// <param name="point">The point to convert.</param>
        /// <returns>The corresponding position.</returns>
        protected abstract double GetPositionFromPoint(Point2D point);

        private double GetPositionFromValue(float value) {
            // A LogBase of 1 or less means the scale is linear, so no log is taken. With
            // AutoMajorTicks on, the mapping uses the rounded range so points line up with the
            // drawn ticks.
            if (_logBase <= 1) {
                float minimum;
                float maximum;
                float majorTickInterval;
                if (AutoMajorTicks) {
                    ComputeAutoTicks(out minimum, out maximum, out majorTickInterval);
                } else {
                    minimum = _minimum;
                    maximum = _maximum;
                }
                // No guard here: if maximum equals minimum, the division gives infinity or NaN.
                return (value - minimum) / (maximum - minimum);
            }

            // Mirrors CreateLogarithmicTicks: the range is clamped to at least 1, but unlike the
            // drawn ticks it is not flipped for a reversed scale.
            float min = Math.Min(_minimum, _maximum);
            float max = Math.Max(_minimum, _maximum);
            if (min < 1) {
                min = 1;
            }
            double logMin = Math.Log(min, _logBase);
            double logDelta = Math.Log(max, _logBase) - logMin;
            return (Math.Log(value, _logBase) - logMin) / logDelta;
        }

        private float GetValueFromPosition(double position) {
            if (_logBase <= 1) {
                float minimum;
                float maximum;
                float majorTickInterval;
                if (AutoMajorTicks) {
                    ComputeAutoTicks(out minimum, out maximum, out majorTickInterval);
                } else {
                    minimum = _minimum;
                    maximum = _maximum;
                }
                return (float)(minimum + position * (maximum - minimum));
            }

            float min = Math.Min(_minimum, _maximum);
            float max = Math.Max(_minimum, _maximum);
            if (min < 1) {
                min = 1;
            }
            double logMin = Math.Log(min, _logBase);
            double logDelta = Math.Log(max, _logBase) - logMin;
            // This is the inverse of GetPositionFromValue: base^(logMin + position * logDelta).
            return (float)Math.Pow(_logBase, position * logDelta + logMin);
        }

        /// <summary>
        /// When overridden in a derived class, adds the base line to the <see cref="GraphicsPath"/>.
        /// </summary>
        /// <param name="path">The target <see cref="GraphicsPath">path</see>.</param>
        protected abstract void AddBaseLine(GraphicsPath path);

        /// <summary>
        /// Updates the path of this shape.
        /// </summary>
        /// <param name="path">A path to store the updated outline of the shape.</param>
        protected sealed override void UpdateGraphicsPath(GraphicsPath path) {
            if (DrawBaseLine) {
                AddBaseLine(path);
            }
            // Labels from the previous layout are disposed before they are rebuilt. Every path
            // update replaces them.
            if (_textObjects != null) {
                foreach (GraphicObject obj in _textObjects) {
                    obj.Dispose();
                }
                _textObjects = null;
            }
            {
                List<GraphicObject> labels = new List<GraphicObject>();
                {
                    {
                        {
                            {
                                float minimum;
                                float maximum;
                                float majorTickInterval;
                                // An empty range draws only the base line and no labels.
                                if (_maximum != _minimum) {
                                    // Auto ticks apply only to linear scales. Log scales always
                                    // use the raw minimum, maximum and intervals.
                                    if (AutoMajorTicks && _logBase <= 1) {
                                        ComputeAutoTicks(out minimum, out maximum, out majorTickInterval);
                                    } else {
                                        minimum = _minimum;
                                        maximum = _maximum;
                                        majorTickInterval = _majorTickInterval;
                                    }
                                    float minorTickInterval;
                                    if (AutoMinorTicks && _logBase <= 1) {
                                        // Automatic minor ticks fall halfway between major ticks.
                                        minorTickInterval = majorTickInterval / 2;
                                    } else {
                                        minorTickInterval = _minorTickInterval;
                                    }

                                    if (_logBase <= 1) {
                                        CreateLinearTicks(path, minimum, maximum, majorTickInterval, minorTickInterval, labels);
                                    } else {
                                        CreateLogarithmicTicks(path, minimum, maximum, majorTickInterval, minorTickInterval, labels);
                                    }

                                    if (labels.Count > 0) {
                                        if (SkipOverlappingLabels) {
                                            RemoveOverlappingLabels(labels);
                                        }
                                        // _textObjects stays null when no label survives. Paint,
                                        // hit testing and bounds all check for that.
                                        _textObjects = labels.ToArray();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ComputeAutoTicks(out float minimum, out float maximum, out float majorTickInterval) {
            // by default we chose an increment by rounding at the nearest power of 10
            // e.g if maxi = 17, the increment will be 1
            //     if maxi = 170, the incr will be 10
            maximum = _maximum;
            minimum = _minimum;
            majorTickInterval = _majorTickInterval;
            // The 1e-6 nudge makes exact halves round upward, so Log10 of 316.23 (2.5) goes to 3.
            // A zero range gives Log10(0) = -infinity, which makes computedInterval 0.
            double expOfTen = (Math.Round(Math.Log10(Math.Abs(maximum - minimum)) + 1e-6));
            // Example: a range of 170 gives Log10 of about 2.23, which rounds to 2, so the
            // interval is 10. A range of 17 gives 1.23, which rounds to 1, so the interval is 1. A
            // range of 0.5 rounds to 0, so the interval is 1.
            double computedInterval = (expOfTen == 0) ? 1 : Math.Pow(10, (expOfTen > 0) ? expOfTen - 1 : expOfTen);
            // Covers the zero-range case from Log10(0). The caller's own values are kept instead
            // of dividing by zero.
            if (computedInterval == 0) {
                // computed interval should never be equal to zero, keep the previously computed value
                return;
            }
            // Snaps outward to multiples of the interval. The 1e-4 tolerance keeps float noise
            // from pushing a value that is already a multiple down by one step. Example: a minimum
            // of 3 with interval 10 becomes 0.
            minimum = (float)(Math.Floor(minimum / computedInterval + 1e-4) * computedInterval);
            // Example: a maximum of 95 with interval 10 becomes 100, and a maximum of 100.00001
            // stays 100.
            maximum = (float)(Math.Ceiling(maximum / computedInterval - 1e-4) * computedInterval);
            majorTickInterval = (float)(computedInterval);
        }

        private void CreateLinearTicks(GraphicsPath path, float minimum, float maximum, float majorTickInterval, float minorTickInterval, List<GraphicObject> labels) {
            // The sign lets the loops walk downward when the scale is reversed (maximum <
            // minimum). Values are compared after multiplying by sign.
            float sign = (maximum > minimum) ? 1 : -1;
            // The caps of 1000 major and 2000 minor ticks stop a tiny interval from building huge
            // paths. An interval of zero or less draws no ticks of that kind.
            if ((majorTickInterval > 0) && (Math.Abs((maximum - minimum) / majorTickInterval) < 1000)) {
                int n = 0;
                while (true) {
                    float value = (minimum + (n * sign * majorTickInterval));
                    if (sign * value > sign * maximum) {
                        break;
                    }
                    double position = (value - minimum) / (maximum - minimum);
                    // n is the label index, so Discrete labels map to the major ticks in order
                    // starting from the minimum.
                    AddTick(path, value, position, true, n, labels);
                    n++;
                }
            }
            if ((minorTickInterval > 0) && (Math.Abs((maximum - minimum) / minorTickInterval) < 2000)) {
                int n = 0;
                while (true) {
                    float value = (minimum + (n * sign * minorTickInterval));
                    if (sign * value > sign * maximum) {
                        break;
                    }
                    // Skips minor ticks that fall on a major tick. Float remainders mean the match
                    // only works when the values line up exactly.
                    if (((value - minimum) % majorTickInterval) != 0) {
                        double position = (value - minimum) / (maximum - minimum);
                        AddTick(path, value, position, false, -1, null);
                    }
                    n++;
                }
            }
        }

        private void CreateLogarithmicTicks(GraphicsPath path, float minimum, float maximum, float majorTickInterval, float minorTickInterval, List<GraphicObject> labels) {
            float min = Math.Min(minimum, maximum);
            float max = Math.Max(minimum, maximum);
            // can't represent zero(or negative) on logarithmic scale
            if (min < 1) {
                min = 1;
            }
            if (max <= min) {
                return;
            }
            // minPower is the smallest power of the base at or above min, and maxPower is the
            // largest power at or below max. Example: with base 10 over [3, 500], minPower is 1
            // and maxPower is 2, giving major ticks at 10 and 100.
            int minPower = NearestPower(min, _logBase, true);
            int maxPower = NearestPower(max, _logBase, false);
            if (maxPower < minPower) {
                return;
            }
            double logMin = Math.Log(min, _logBase);
            double logDelta = Math.Log(max, _logBase) - logMin;

            float v = (float)Math.Pow(_logBase, minPower);
            // write additional ticks between the minimum and the smallest power
            if (minorTickInterval > 0 && v > min && minPower > 0) {
                CreateMinorLogarithmicTicks(path, minimum, maximum, (float)Math.Pow(_logBase, minPower - 1), min, max, logMin, logDelta);
            }
            for (int index = minPower; index <= maxPower; index++) {
                if (majorTickInterval > 0) {
                    double position = (Math.Log(v, _logBase) - logMin) / logDelta;
                    // A reversed scale mirrors the position, so ticks are built in ascending value
                    // order either way.
                    if (maximum < minimum) {
                        position = 1 - position;
                    }
                    AddTick(path, v, position, true, index - minPower, labels);
                }
                if (minorTickInterval > 0) {
                    CreateMinorLogarithmicTicks(path, minimum, maximum, v, min, max, logMin, logDelta);
                }
                v *= _logBase;
            }
        }

        private void CreateMinorLogarithmicTicks(GraphicsPath path, float minimum, float maximum, float v, float min, float max, double logMin, double logDelta) {
            float value = v;
            // Adds multiples 2v through (base-1)v of the current power. Example: base 10 at v = 10
            // gives 20, 30, ..., 90. A base of 2 or less draws no minor ticks.
            for (int k = 1; k < (_logBase - 1); k++) {
                value += v;
                if (value < min) {
                    continue;
                }
                if (value > max) {
                    break;
                }
                double position = (Math.Log(value, _logBase) - logMin) / logDelta;
                if (maximum < minimum) {
                    position = 1 - position;
                }
                AddTick(path, value, position, false, -1, null);
            }
        }

        /// <summary>
        /// Counts up from b^0 by repeated multiplication. A value of 1 or less always gives 0. The
        /// loop relies on b &gt; 1, which the callers only reach when _logBase &gt; 1.
        /// </summary>
        private static int NearestPower(double v, float b, bool greater) {
            if (v <= 1) {
                return 0;
            }
            int e = 0;
            double eq = 1;
            while (true) {
                if (!greater && eq > v) {
                    return e - 1;
                }
                if (greater && eq >= v) {
                    return e;
                }
                e++;
                eq *= b;
            }
        }

        private void AddTick(GraphicsPath path, float tickValue, double tickPosition, bool isMajorTick, int labelIndex, List<GraphicObject> labels) {
            Point2D p1;
            Point2D p2;
            Point2D p3;
            Point2D p4;
            // p1 and p2 are the ends of the tick. p3 is where the label anchors. p4 is used only
            // to work out the direction for auto-rotation.
            ComputeTickPoints(tickPosition, out p1, (isMajorTick) ? MajorTickSize : MinorTickSize, out p2, _labelDistance, out p3, out p4);
            // A zero-length tick adds no figure, but its label is still created.
            if (p1 != p2) {
                path.StartFigure();
                AddTickLine(path, p1, p2);
            }
            if (labels != null && _labelAppearance != null) {
                String labelText = GetLabelText(tickValue, labelIndex);
                if (labelText != null && labelText.Length > 0) {
                    // One frozen clone is shared by every label. It is cleared whenever the
                    // appearance or its properties change, so the next layout picks up the new
                    // style.
                    if (_sharedLabelAppearance == null) {
                        _sharedLabelAppearance = (TextAppearance)_labelAppearance.Clone();
                        _sharedLabelAppearance.Freeze();
                    }
                    Rect rect = new Rect();
                    rect.Text = labelText;
                    rect.Fill = null;
                    rect.Stroke = null;
                    rect.AutoSize = true;
                    rect.TextAppearance = _sharedLabelAppearance;
                    Size2D size = rect.Size;
                    // Moves the anchor so that the label's alignment point sits at p3 rather than
                    // its top-left corner.
                    switch (_sharedLabelAppearance.HorizontalAlignment) {
                        case HorizontalTextAlignment.Center:
                            p3.X -= (size.Width / 2);
                            break;
                        case HorizontalTextAlignment.Right:
                            p3.X -= size.Width;
                            break;
                    }
                    switch (_sharedLabelAppearance.VerticalAlignment) {
                        case VerticalTextAlignment.Bottom:
                            p3.Y -= size.Height;
                            break;
                        case VerticalTextAlignment.Center:
                            p3.Y -= (size.Height / 2);
                            break;
                        case VerticalTextAlignment.Baseline: {
                                Font font = _sharedLabelAppearance.Font;
                                FontStyle style = font.Style;
                                FontFamily family = font.FontFamily;
                                int emHeight = family.GetEmHeight(style);
                                // The ascent is scaled from design units to font size, so the text
                                // baseline lands on p3.
                                float baseline = family.GetCellAscent(style) * font.Size / emHeight;
                                p3.Y -= baseline;
                            }
                            break;
                    }
                    rect.Move(p3, ContentAlignment.TopLeft);
                    float textRotation = _labelRotation;
                    if (AutoRotateLabels) {
                        // Rotates the label to follow the tick direction from p1 to p4, plus 90
                        // degrees, added on top of LabelRotation.
                        textRotation += (float)(Math.Atan2(p4.Y - p1.Y, p4.X - p1.X) * 180 / Math.PI) + 90;
                    }
                    if (textRotation != 0) {
                        rect.Transform = rect.Transform.RotateAt(textRotation, Util.GeometryUtil.GetCenter(rect.Bounds));
                    }
                    labels.Add(rect);
                }
            }
        }

        private static void RemoveOverlappingLabels(List<GraphicObject> labels) {
            List<Rectangle2D> labelBounds = new List<Rectangle2D>();
            foreach (GraphicObject label in labels) {
                labelBounds.Add(label.GetRenderBounds(Transform.Identity));
            }
            {
                List<GraphicObject> labelsToRemove = ComputeLabelsToRemove(labels, labelBounds, true);
                {
                    // A stride that removes all but at most three labels leaves too few. In that
                    // case the stride without the max-tick adjustment is tried, and it is used
                    // only if it removes at least three fewer labels.
                    if (labelsToRemove.Count >= labels.Count - 3) {
                        List<GraphicObject> labelsToRemove2 = ComputeLabelsToRemove(labels, labelBounds, false);
                        if (labelsToRemove2.Count < labelsToRemove.Count - 2) {
                            labelsToRemove = labelsToRemove2;
                        }
                    }
                    foreach (GraphicObject label in labelsToRemove) {
                        labels.Remove(label);
                    }
                }
            }
        }

        /// <summary>
        /// Finds a stride: after each kept label, the next skip labels are dropped. skip starts at
        /// 0 and grows to the longest run of overlapping labels found, then the scan restarts. The
        /// result lists the labels to remove and never includes the first label.
        /// </summary>
        private static List<GraphicObject> ComputeLabelsToRemove(List<GraphicObject> labels, List<Rectangle2D> labelBounds, bool keepMax) {
            List<GraphicObject> result = new List<GraphicObject>();
            int skip = 0;
            bool restart = false;
            while (!restart) {
                restart = true;
                List<Rectangle2D> boxes = new List<Rectangle2D>();
                int count = 0;
                for (int n = 0; n < labels.Count; n++) {
                    GraphicObject label = labels[n];
                    // While inside a skip run, labels are dropped without testing them for
                    // overlap.
                    if (skip > 0 && count > 0) {
                        result.Add(label);
                        if (count == skip) {
                            count = 0;
                        } else {
                            count++;
                        }
                        continue;
                    }
                    Rectangle2D box = labelBounds[n];
                    bool overlap = false;
                    foreach (Rectangle2D other in boxes) {
                        if (other.IntersectsWith(box)) {
                            overlap = true;
                            break;
                        }
                    }
                    if (overlap) {
                        result.Add(label);
                        if (skip == 0) {
                            count++;
                            continue;
                        }
                        // Setting count to skip + 1 marks the current stride as too small, so the
                        // stride grows and the scan restarts.
                        count = skip + 1;
                        break;
                    }

                    boxes.Add(box);
                    if (count > skip) {
                        break;
                    }
                    if (skip == 0) {
                        count = 0;
                    } else {
                        count++;
                    }
                } {
                    if (count > skip) {
                        skip = count;
                        // When the stride would leave at most two labels, only the first label is
                        // kept.
                        if (skip >= labels.Count - 2) {
                            // keep only the first label
                            result.Clear();
                            for (int i = 1; i < labels.Count; i++) {
                                result.Add(labels[i]);
                            }
                            break;
                        }
                        if (keepMax) {
                            // adjust to respect max ticks
                            while (((labels.Count - 1) % (skip + 1)) != 0) {
                                skip++;
                            }
                        }
                        result.Clear();
                        restart = false;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Computes the label for the specified value and index.
        /// </summary>
        /// <param name="tickValue">The value of the tick.</param>
        /// <param name="labelIndex">The index of the label.</param>
        /// <returns>
        /// The corresponding label object, which is formatted with <see cref="LabelFormat"/> to produce the displayed text.
        /// </returns>
        protected virtual object GetLabelObject(float tickValue, int labelIndex) {
            switch (_labelType) {
                case ScaleLabelType.Numeric:
                    break;
                case ScaleLabelType.DateTime:
                    // The tick value is read as a count of seconds and turned into DateTime ticks.
                    return new DateTime((long)(tickValue * (double)TimeSpan.TicksPerSecond));
                case ScaleLabelType.Discrete:
                    // Discrete labels with no entry give null, so that tick gets no label. Minor
                    // ticks pass -1 but never reach this code, because their labels list is null.
                    if (_labels != null && _labels.Count > labelIndex) {
                        return _labels[labelIndex];
                    } else {
                        return null;
                    }
            }
            return tickValue;
        }

        /// <summary>
        /// Computes the string representation of a label for the specified value and index.
        /// </summary>
        /// <param name="tickValue">The value of the tick.</param>
        /// <param name="labelIndex">The index of the label.</param>
        /// <returns>The string representation of the corresponding label.</returns>
        private string GetLabelText(float tickValue, int labelIndex) {
            object labelObj = GetLabelObject(tickValue, labelIndex);
            string labelText = null;
            if (labelObj != null) {
                try {
                    // A format holding "{0" is used as a composite format string. Anything else is
                    // used as a format specifier for the value.
                    if (_labelFormat.Contains("{0")) {
                        labelText = String.Format(_labelFormat, labelObj);
                    } else {
                        if (labelObj is IFormattable) {
                            labelText = ((IFormattable)labelObj).ToString(_labelFormat, null);
                        } else {
                            labelText = String.Format("{0:" + _labelFormat + "}", labelObj);
                        }
                    }
                } catch (Exception e) {
                    if ((e.Message != null) && ((e.Message.Length) > 0)) {
                        labelText = e.Message;
                    } else {
                        labelText = e.ToString();
                    }
                }
            }
            return labelText;
        }

        /// <summary>
        /// Computes the bounding box taking line styles into account.
        /// </summary>
        /// <param name="t">The transform to apply to the bounding box.</param>
        /// <returns>The styled bounds.</returns>
        /// <remarks><para><b>Note:</b> You should not override this method.</para></remarks>
        protected override Rectangle2D ComputeStyledBounds(Transform t) {
            Rectangle2D result = base.ComputeStyledBounds(t);
            if ((_textObjects != null)) {
                foreach (GraphicObject textObj in _textObjects) {
                    Rectangle2D bounds = textObj.GetRenderBounds(t);
                    // An empty base rectangle, for example with no base line, must not widen the
                    // union towards the origin.
                    if (result.IsEmpty) {
                        result = bounds;
                    } else {
                        result = Rectangle2D.Union(result, bounds);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the rectangle that can enclose this object when it is transformed.
        /// </summary>
        /// <param name="t">The transform to apply.</param>
        /// <returns>The bounding rectangle of this object when transformed.</returns>
        /// <remarks><para><b>Note:</b> You should not override this method.</para></remarks>
        public override Rectangle2D GetBounds(Transform t) {
            // always draw the 'beginning to end' region
            return t.TransformRectangle(GeometryBounds);
        }

        /// <summary>
        /// Draws this graphic object and any children on the specified <see cref="Graphics"/>.
        /// </summary>
        /// <param name="context">The drawing context.</param>
        protected override void PaintCore(DrawingContext context) {
            base.PaintCore(context);
            if (_textObjects != null) {
                for (int i = 0; i < _textObjects.Length; i++) {
                    _textObjects[i].Paint(context);
                }
            }
        }

        /// <summary>
        /// Determines whether the specified point is near this object.
        /// </summary>
        /// <param name="point">The point to check.</param>
        /// <param name="context">The <see cref="DrawingContext"/>.</param>
        /// <returns>
        /// The <see cref="GraphicObject"/> that is found at the specified point, or a null reference (<c>Nothing</c> in Visual Basic) otherwise.
        /// </returns>
        protected override GraphicObject HitTestCore(Point2D point, DrawingContext context) {
            GraphicObject result = base.HitTestCore(point, context);
            if (result != null) {
                return result;
            }
            if (_textObjects != null) {
                foreach (GraphicObject obj in _textObjects) {
                    if (obj.HitTest(point, context) != null) {
                        // A hit on a label reports the scale itself, not the internal text object.
                        return this;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Determines whether this object intersects the specified <see cref="Region"/> when transformed.
        /// </summary>
        /// <param name="region">The region to intersect the object with.</param>
        /// <param name="context">The <see cref="DrawingContext"/>.</param>
        /// <returns>
        /// <c>true</c> if this graphic object intersects the region; <c>false</c> otherwise.
        /// </returns>
        protected override bool IntersectsCore(Region region, DrawingContext context) {
            if (base.IntersectsCore(region, context)) {
                return true;
            }
            if (_textObjects != null) {
                foreach (GraphicObject obj in _textObjects) {
                    if (obj.Intersects(region, context)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a line to the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="p1">The start point.</param>
        /// <param name="p2">The end point.</param>
        protected virtual void AddTickLine(GraphicsPath path, Point2D p1, Point2D p2) {
            Shape.AddLineShape(path, p1, p2);
        }

        /// <summary>
        /// Computes a point along the baseline corresponding to a position
        /// and end points for major and minor line ticks and the label that are perpendicular to the baseline.
        /// </summary>
        /// <param name="tickPosition">The position of the tick.</param>
        /// <param name="p1">Start point of the tick.</param>
        /// <param name="spacing1">Length of the tick.</param>
        /// <param name="p2">End point of the tick.</param>
        /// <param name="spacing2">Additional spacing from the end of the tick to the tick label.</param>
        /// <param name="p3">Point where the label starts.</param>
        /// <param name="p4">Point to determine the label rotation.</param>
        protected internal abstract void ComputeTickPoints(double tickPosition, out Point2D p1, float spacing1, out Point2D p2, float spacing2, out Point2D p3, out Point2D p4);
    }
}
