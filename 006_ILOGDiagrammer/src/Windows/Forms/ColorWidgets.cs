using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ILOG.Diagrammer.Windows.Forms
{
    /// <summary>A caption followed by a horizontal line that separates groups of fields.</summary>
    public class LabelledDivider : System.Windows.Forms.Control
    {
        public LabelledDivider()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            TabStop = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Size text = TextRenderer.MeasureText(e.Graphics, Text, Font);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, (Height - text.Height) / 2), ForeColor);
            int y = Height / 2;
            int x = string.IsNullOrEmpty(Text) ? 0 : text.Width + 2;
            if (x < Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width, y + 1);
            }
        }
    }

    /// <summary>
    /// Base of the controls that pick a color on an image of color components: maps points to
    /// colors and back, draws the image (cached) and the marker at the model's color, and moves the
    /// model's color when the user clicks or drags.
    /// </summary>
    internal abstract class BaseColorControl : System.Windows.Forms.Control
    {
        private ColorSelectionModel _model;
        private Bitmap _cachedBitmap;
        private GenericColor _baseColor = GenericColor.FromColor(Color.Red);
        private bool _updateBaseColor = true;
        private Point _marker;
        private bool _dragging;

        protected BaseColorControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            Padding = new Padding(4);
            ColorSelectionModel = new ColorSelectionModel();
        }

        public ColorSelectionModel ColorSelectionModel
        {
            get { return _model; }
            set
            {
                if (_model != null)
                    _model.ColorChanged -= ModelColorChanged;
                _model = value;
                if (_model != null)
                    _model.ColorChanged += ModelColorChanged;
                UpdateColorComponentFromModel();
            }
        }

        /// <summary>The color from which the image is computed.</summary>
        public GenericColor BaseColor
        {
            get { return _baseColor; }
            set { _baseColor = value; InvalidateCachedBitmap(); Invalidate(); }
        }

        /// <summary>Whether the base color follows the model's color.</summary>
        public bool UpdateBaseColor
        {
            get { return _updateBaseColor; }
            set { _updateBaseColor = value; }
        }

        public Color MarkerColor
        {
            get { return Color.Black; }
        }

        public Color FocusedMarkerColor
        {
            get { return SystemColors.Highlight; }
        }

        private void ModelColorChanged(object sender, EventArgs e)
        {
            if (!_dragging)
                UpdateColorComponentFromModel();
        }

        /// <summary>Places the marker at the model's color.</summary>
        protected void UpdateColorComponentFromModel()
        {
            if (_model == null)
                return;
            if (_updateBaseColor)
            {
                _baseColor = _model.Color;
                InvalidateCachedBitmap();
            }
            _marker = ColorToPoint(_model.Color);
            Invalidate();
        }

        protected void InvalidateCachedBitmap()
        {
            if (_cachedBitmap != null)
            {
                _cachedBitmap.Dispose();
                _cachedBitmap = null;
            }
        }

        /// <summary>The number of color steps for a length in pixels: one per 2 pixels, at least 1.</summary>
        protected int ComputeSteps(int length)
        {
            return Math.Max(1, length / 2);
        }

        public abstract Point ColorToPoint(GenericColor color);
        public abstract GenericColor PointToColor(Point p);
        protected abstract void DrawImage(Graphics g, Size size);
        protected abstract void DrawMarker(Graphics g, Size size);
        protected abstract Rectangle GetImageBBox();
        protected abstract Rectangle GetMarkerBBox(Point p);
        protected abstract Point GetValidPoint(int x, int y);

        internal Point MarkerLocation
        {
            get { return _marker; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Width <= 0 || Height <= 0)
                return;
            if (_cachedBitmap == null || _cachedBitmap.Size != Size)
            {
                InvalidateCachedBitmap();
                _cachedBitmap = new Bitmap(Width, Height);
                using (Graphics g = Graphics.FromImage(_cachedBitmap))
                    DrawImage(g, Size);
            }
            e.Graphics.DrawImageUnscaled(_cachedBitmap, 0, 0);
            DrawMarker(e.Graphics, Size);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            InvalidateCachedBitmap();
            UpdateColorComponentFromModel();
        }

        private void SetColorAt(Point p)
        {
            p = GetValidPoint(p.X, p.Y);
            Invalidate(GetMarkerBBox(_marker));
            _marker = p;
            Invalidate(GetMarkerBBox(_marker));
            if (_model != null)
                _model.Color = PointToColor(p);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            Focus();
            _dragging = true;
            SetColorAt(e.Location);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragging)
                SetColorAt(e.Location);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragging = false;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                InvalidateCachedBitmap();
                if (_model != null)
                    _model.ColorChanged -= ModelColorChanged;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A slider for one component (0 to 1) of the model's color, drawn as the ramp of that component.</summary>
    internal class SingleColorComponentControl : BaseColorControl
    {
        private ColorComponentType _type = ColorComponentType.Alpha;
        private System.Windows.Forms.Orientation _orientation = System.Windows.Forms.Orientation.Horizontal;

        public SingleColorComponentControl() { }

        public ColorComponentType ColorComponentType
        {
            get { return _type; }
            set { _type = value; InvalidateCachedBitmap(); UpdateColorComponentFromModel(); }
        }

        public System.Windows.Forms.Orientation Orientation
        {
            get { return _orientation; }
            set { _orientation = value; InvalidateCachedBitmap(); UpdateColorComponentFromModel(); }
        }

        public float Value
        {
            get { return ColorSelectionModel.Color.GetColorComponent(_type); }
            set { ColorSelectionModel.Color = ColorSelectionModel.Color.SetColorComponent(_type, Math.Max(0, Math.Min(1, value))); }
        }

        private bool Horizontal
        {
            get { return _orientation == System.Windows.Forms.Orientation.Horizontal; }
        }

        public override Point ColorToPoint(GenericColor color)
        {
            Rectangle r = GetImageBBox();
            float v = color.GetColorComponent(_type);
            return Horizontal ? new Point(r.X + (int)(v * r.Width), r.Y + r.Height / 2)
                              : new Point(r.X + r.Width / 2, r.Bottom - (int)(v * r.Height));
        }

        public override GenericColor PointToColor(Point p)
        {
            Rectangle r = GetImageBBox();
            float v = Horizontal ? (r.Width == 0 ? 0 : (float)(p.X - r.X) / r.Width)
                                 : (r.Height == 0 ? 0 : 1 - (float)(p.Y - r.Y) / r.Height);
            return ColorSelectionModel.Color.SetColorComponent(_type, Math.Max(0, Math.Min(1, v)));
        }

        protected override Rectangle GetImageBBox()
        {
            return new Rectangle(Padding.Left, Padding.Top, Math.Max(0, Width - Padding.Horizontal), Math.Max(0, Height - Padding.Vertical));
        }

        protected override Rectangle GetMarkerBBox(Point p)
        {
            return Horizontal ? new Rectangle(p.X - 4, 0, 9, Height) : new Rectangle(0, p.Y - 4, Width, 9);
        }

        protected override Point GetValidPoint(int x, int y)
        {
            Rectangle r = GetImageBBox();
            return new Point(Math.Max(r.Left, Math.Min(r.Right, x)), Math.Max(r.Top, Math.Min(r.Bottom, y)));
        }

        protected override void DrawImage(Graphics g, Size size)
        {
            Rectangle r = GetImageBBox();
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (HatchBrush checker = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
                g.FillRectangle(checker, r);
            int steps = ComputeSteps(Horizontal ? r.Width : r.Height);
            for (int i = 0; i < steps; i++)
            {
                float v = (i + 0.5f) / steps;
                Color c = BaseColor.SetColorComponent(_type, v).ToColor();
                using (SolidBrush b = new SolidBrush(c))
                {
                    if (Horizontal)
                    {
                        int x0 = r.X + i * r.Width / steps, x1 = r.X + (i + 1) * r.Width / steps;
                        g.FillRectangle(b, x0, r.Y, x1 - x0, r.Height);
                    }
                    else
                    {
                        int y1 = r.Bottom - i * r.Height / steps, y0 = r.Bottom - (i + 1) * r.Height / steps;
                        g.FillRectangle(b, r.X, y0, r.Width, y1 - y0);
                    }
                }
            }
            g.DrawRectangle(SystemPens.WindowFrame, r.X, r.Y, r.Width - 1, r.Height - 1);
        }

        protected override void DrawMarker(Graphics g, Size size)
        {
            Point p = MarkerLocation;
            using (Pen pen = new Pen(ContainsFocus ? FocusedMarkerColor : MarkerColor, 2))
            {
                if (Horizontal)
                    g.DrawRectangle(pen, p.X - 2, 1, 4, Height - 3);
                else
                    g.DrawRectangle(pen, 1, p.Y - 2, Width - 3, 4);
            }
        }
    }

    /// <summary>Two color buttons (foreground and background of a pattern); each opens a color dialog.</summary>
    internal class TwoColorsChooser : UserControl
    {
        private readonly Button _button1 = new Button();
        private readonly Button _button2 = new Button();

        public event EventHandler ColorChanged;

        public TwoColorsChooser()
        {
            _button1.Dock = DockStyle.Left;
            _button2.Dock = DockStyle.Left;
            _button1.Width = _button2.Width = 40;
            _button1.BackColor = Color.Black;
            _button2.BackColor = Color.White;
            _button1.Click += delegate { Pick(_button1); };
            _button2.Click += delegate { Pick(_button2); };
            Controls.Add(_button2);
            Controls.Add(_button1);
            Height = 24;
        }

        private void Pick(Button b)
        {
            using (CustomColorDialog dlg = new CustomColorDialog())
            {
                dlg.Color = b.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    b.BackColor = dlg.Color;
                    OnColorChanged();
                }
            }
        }

        private void OnColorChanged()
        {
            if (ColorChanged != null)
                ColorChanged(this, EventArgs.Empty);
        }

        public Color Color1
        {
            get { return _button1.BackColor; }
            set { _button1.BackColor = value; }
        }

        public Color Color2
        {
            get { return _button2.BackColor; }
            set { _button2.BackColor = value; }
        }
    }

    /// <summary>
    /// A color picker: a hue/saturation matrix, a luminance slider and an alpha slider sharing one
    /// color model, beside a preview of the new color.
    /// </summary>
    internal class CustomColorChooser : UserControl
    {
        private readonly ColorSelectionModel _model = new ColorSelectionModel();
        private readonly MatrixColorControl _matrix = new MatrixColorControl();
        private readonly SingleColorComponentControl _luminance = new SingleColorComponentControl();
        private readonly SingleColorComponentControl _alpha = new SingleColorComponentControl();
        private readonly Panel _preview = new Panel();

        public event EventHandler ColorChanged;

        public CustomColorChooser()
        {
            _matrix.ColorSelectionModel = _model;
            _luminance.ColorSelectionModel = _model;
            _luminance.ColorComponentType = ColorComponentType.Luminance;
            _luminance.Orientation = System.Windows.Forms.Orientation.Vertical;
            _alpha.ColorSelectionModel = _model;
            _alpha.ColorComponentType = ColorComponentType.Alpha;
            _matrix.Dock = DockStyle.Fill;
            _luminance.Dock = DockStyle.Right;
            _luminance.Width = 24;
            _alpha.Dock = DockStyle.Bottom;
            _alpha.Height = 20;
            _preview.Dock = DockStyle.Bottom;
            _preview.Height = 24;
            Controls.Add(_matrix);
            Controls.Add(_luminance);
            Controls.Add(_alpha);
            Controls.Add(_preview);
            _model.ColorChanged += delegate
            {
                _preview.BackColor = Color.FromArgb(255, _model.Color.ToColor());
                if (ColorChanged != null)
                    ColorChanged(this, EventArgs.Empty);
            };
            Size = new Size(220, 200);
        }

        public GenericColor CurrentColor
        {
            get { return _model.Color; }
            set { _model.Color = value; }
        }

        public GenericColor NewColor
        {
            get { return _model.Color; }
        }
    }

    /// <summary>A dialog around <see cref="CustomColorChooser"/> with OK and Cancel.</summary>
    internal class CustomColorDialog : Form
    {
        private readonly CustomColorChooser _chooser = new CustomColorChooser();

        public CustomColorDialog()
        {
            Text = "Color";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            _chooser.Dock = DockStyle.Fill;
            Controls.Add(_chooser);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(240, 260);
        }

        public GenericColor GenericColor
        {
            get { return _chooser.NewColor; }
            set { _chooser.CurrentColor = value; }
        }

        public Color Color
        {
            get { return _chooser.NewColor.ToColor(); }
            set { _chooser.CurrentColor = GenericColor.FromColor(value); }
        }
    }

    /// <summary>A bar showing a gradient with a handle per stop; a handle can be selected, dragged and recolored.</summary>
    internal class GradientStopControl : System.Windows.Forms.Control
    {
        private GradientFill _fill;
        private int _selected = -1;
        private bool _dragging;

        public event EventHandler SelectionChanged;
        public event EventHandler StartGradientStopDrag;
        public event EventHandler EndGradientStopDrag;

        public GradientStopControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Height = 40;
        }

        public GradientFill Fill
        {
            get { return _fill; }
            set { _fill = value; _selected = -1; Invalidate(); }
        }

        public bool Dragging
        {
            get { return _dragging; }
        }

        public Color SelectedStopColor
        {
            get { return _fill != null && _selected >= 0 && _selected < _fill.GradientStops.Count ? _fill.GradientStops[_selected].Color : Color.Empty; }
            set
            {
                if (_fill != null && _selected >= 0 && _selected < _fill.GradientStops.Count && _fill.Mutable)
                {
                    _fill.GradientStops[_selected].Color = value;
                    _fill.StartColor = _fill.StartColor;
                    Invalidate();
                }
            }
        }

        private Rectangle Bar
        {
            get { return new Rectangle(6, 2, Math.Max(1, Width - 12), Math.Max(1, Height - 14)); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_fill == null)
                return;
            Rectangle bar = Bar;
            LinearGradientFill preview = new LinearGradientFill(_fill.StartColor, _fill.EndColor);
            foreach (GradientStop s in _fill.GradientStops)
                preview.GradientStops.Add(new GradientStop(s.Color, s.Offset));
            using (Brush b = preview.GetBrush(new Rectangle2D(bar.X, bar.Y, bar.Width, bar.Height)))
                e.Graphics.FillRectangle(b, bar);
            e.Graphics.DrawRectangle(SystemPens.WindowFrame, bar);
            for (int i = 0; i < _fill.GradientStops.Count; i++)
            {
                int x = bar.X + (int)(_fill.GradientStops[i].Offset * bar.Width);
                Point[] tri = { new Point(x, bar.Bottom + 1), new Point(x - 5, Height - 1), new Point(x + 5, Height - 1) };
                using (SolidBrush b = new SolidBrush(_fill.GradientStops[i].Color))
                    e.Graphics.FillPolygon(b, tri);
                e.Graphics.DrawPolygon(i == _selected ? Pens.Red : Pens.Black, tri);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (_fill == null)
                return;
            Rectangle bar = Bar;
            int hit = -1;
            for (int i = 0; i < _fill.GradientStops.Count; i++)
                if (Math.Abs(bar.X + _fill.GradientStops[i].Offset * bar.Width - e.X) <= 5)
                    hit = i;
            if (hit != _selected)
            {
                _selected = hit;
                Invalidate();
                if (SelectionChanged != null)
                    SelectionChanged(this, EventArgs.Empty);
            }
            if (hit >= 0 && _fill.Mutable)
            {
                _dragging = true;
                if (StartGradientStopDrag != null)
                    StartGradientStopDrag(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!_dragging)
                return;
            Rectangle bar = Bar;
            float offset = Math.Max(0, Math.Min(1, (float)(e.X - bar.X) / bar.Width));
            _fill.GradientStops[_selected].Offset = offset;
            _fill.StartColor = _fill.StartColor;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragging)
            {
                _dragging = false;
                if (EndGradientStopDrag != null)
                    EndGradientStopDrag(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Edits a gradient fill: its start and end colors and its stops.</summary>
    internal class GradientChooser : UserControl
    {
        private readonly GradientStopControl _stops = new GradientStopControl();
        private readonly TwoColorsChooser _colors = new TwoColorsChooser();
        private GradientFill _fill;

        public event EventHandler GradientChanged;

        public GradientChooser()
        {
            _stops.Dock = DockStyle.Top;
            _colors.Dock = DockStyle.Top;
            Controls.Add(_colors);
            Controls.Add(_stops);
            _colors.ColorChanged += delegate
            {
                if (_fill == null)
                    return;
                if (!_fill.Mutable)
                    Fill = (GradientFill)_fill.Clone();
                _fill.StartColor = _colors.Color1;
                _fill.EndColor = _colors.Color2;
                _stops.Invalidate();
                OnGradientChanged();
            };
            _stops.EndGradientStopDrag += delegate { OnGradientChanged(); };
        }

        private void OnGradientChanged()
        {
            if (GradientChanged != null)
                GradientChanged(this, EventArgs.Empty);
        }

        public GradientFill Fill
        {
            get { return _fill; }
            set
            {
                _fill = value;
                _stops.Fill = value;
                if (value != null)
                {
                    _colors.Color1 = value.StartColor;
                    _colors.Color2 = value.EndColor;
                }
            }
        }
    }

    /// <summary>Picks a fill: none, a solid color, or a gradient, with a page per kind.</summary>
    internal class StylePanel : UserControl
    {
        private readonly ComboBox _kind = new ComboBox();
        private readonly Button _color = new Button();
        private readonly GradientChooser _gradient = new GradientChooser();
        private Fill _fill;
        private bool _refreshing;

        public event EventHandler UserActionStart;
        public event EventHandler UserActionEnd;
        public event EventHandler SelectedFillPageChanged;
        public event EventHandler PageFillChanged;

        public StylePanel()
        {
            _kind.DropDownStyle = ComboBoxStyle.DropDownList;
            _kind.Items.AddRange(new object[] { "None", "Solid", "Gradient" });
            _kind.Dock = DockStyle.Top;
            _color.Dock = DockStyle.Top;
            _gradient.Dock = DockStyle.Fill;
            Controls.Add(_gradient);
            Controls.Add(_color);
            Controls.Add(_kind);
            _kind.SelectedIndexChanged += delegate
            {
                if (_refreshing)
                    return;
                Fire(UserActionStart);
                switch (_kind.SelectedIndex)
                {
                    case 0: _fill = null; break;
                    case 1: if (!(_fill is SolidFill)) _fill = new SolidFill(_color.BackColor); break;
                    case 2: if (!(_fill is GradientFill)) _fill = new LinearGradientFill(Color.White, _color.BackColor); break;
                }
                ShowPage();
                Fire(SelectedFillPageChanged);
                Fire(PageFillChanged);
                Fire(UserActionEnd);
            };
            _color.Click += delegate
            {
                using (CustomColorDialog dlg = new CustomColorDialog())
                {
                    dlg.Color = _color.BackColor;
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    Fire(UserActionStart);
                    _color.BackColor = dlg.Color;
                    _fill = new SolidFill(dlg.Color);
                    Fire(PageFillChanged);
                    Fire(UserActionEnd);
                }
            };
            _gradient.GradientChanged += delegate
            {
                _fill = _gradient.Fill;
                Fire(PageFillChanged);
            };
        }

        private void Fire(EventHandler h)
        {
            if (h != null)
                h(this, EventArgs.Empty);
        }

        private void ShowPage()
        {
            _color.Visible = _fill is SolidFill;
            _gradient.Visible = _fill is GradientFill;
            if (_fill is GradientFill && !ReferenceEquals(_gradient.Fill, _fill))
                _gradient.Fill = (GradientFill)_fill;
        }

        public Fill Fill
        {
            get { return _fill; }
            set { RefreshFill(value); }
        }

        /// <summary>Shows the given fill without raising change events.</summary>
        public void RefreshFill(Fill fill)
        {
            _fill = fill;
            SolidFill solid = fill as SolidFill;
            if (solid != null)
                _color.BackColor = solid.Color;
            int index = fill == null ? 0 : fill is GradientFill ? 2 : 1;
            if (_kind.SelectedIndex != index)
            {
                _refreshing = true;
                try
                {
                    _kind.SelectedIndex = index;
                }
                finally
                {
                    _refreshing = false;
                }
            }
            ShowPage();
        }

        public void ResetPages()
        {
            _gradient.Fill = null;
            ShowPage();
        }
    }

    /// <summary>Picks a stroke: its color, width and dash style.</summary>
    internal class CompactStrokeChooser : UserControl
    {
        private readonly Button _color = new Button();
        private readonly NumericUpDown _width = new NumericUpDown();
        private readonly ComboBox _dash = new ComboBox();
        private Stroke _stroke;
        private bool _loading;

        public event EventHandler UserActionStart;
        public event EventHandler UserActionEnd;
        public event EventHandler StrokeChange;

        public CompactStrokeChooser()
        {
            _color.Dock = DockStyle.Left;
            _color.Width = 40;
            _width.Dock = DockStyle.Left;
            _width.Width = 50;
            _width.DecimalPlaces = 1;
            _width.Maximum = 100;
            _dash.Dock = DockStyle.Fill;
            _dash.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (DashStyle d in Enum.GetValues(typeof(DashStyle)))
                if (d != DashStyle.Custom)
                    _dash.Items.Add(d);
            Controls.Add(_dash);
            Controls.Add(_width);
            Controls.Add(_color);
            Height = 24;
            _color.Click += delegate
            {
                using (CustomColorDialog dlg = new CustomColorDialog())
                {
                    dlg.Color = _color.BackColor;
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        _color.BackColor = dlg.Color;
                        Apply();
                    }
                }
            };
            _width.ValueChanged += delegate { Apply(); };
            _dash.SelectedIndexChanged += delegate { Apply(); };
        }

        private void Apply()
        {
            if (_loading)
                return;
            if (UserActionStart != null) UserActionStart(this, EventArgs.Empty);
            DashStyle dash = _dash.SelectedItem is DashStyle ? (DashStyle)_dash.SelectedItem : DashStyle.Solid;
            _stroke = new Stroke(_color.BackColor, (float)_width.Value, dash);
            if (StrokeChange != null) StrokeChange(this, EventArgs.Empty);
            if (UserActionEnd != null) UserActionEnd(this, EventArgs.Empty);
        }

        public Stroke Stroke
        {
            get { return _stroke; }
            set
            {
                _stroke = value;
                _loading = true;
                try
                {
                    if (value != null)
                    {
                        SolidFill f = value.Fill as SolidFill;
                        _color.BackColor = f != null ? f.Color : Color.Black;
                        _width.Value = (decimal)Math.Min(100, Math.Max(0, value.Width));
                        _dash.SelectedItem = value.DashStyle;
                    }
                }
                finally
                {
                    _loading = false;
                }
            }
        }

        public void Reset()
        {
            Stroke = null;
        }
    }
}
