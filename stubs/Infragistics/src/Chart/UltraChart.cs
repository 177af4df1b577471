// Stand-in for the Infragistics chart control (commercial, not served): only the members this project's
// code uses, written from its callers. It draws the bound DataTable with plain GDI+ as the chosen chart
// type (line: one series a row, one point a numeric column; bar/column: one group a row, one bar a numeric
// column; pie: one slice a row; bubble: ColumnX/ColumnY/ColumnZ of each row), with titles, legend,
// axis labels through LabelHash renderers, tooltips, FillSceneGraph and SaveTo an image file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
    public class UltraChart : Control, IChartCore, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private static readonly Color[] Palette = { Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Coral, Color.CadetBlue, Color.OliveDrab };
        private static readonly Regex Token = new Regex(@"<([A-Za-z_0-9]+)(?::([^>]*))?>");
        private readonly List<KeyValuePair<RectangleF, Hashtable>> _hits = new List<KeyValuePair<RectangleF, Hashtable>>();
        private object _dataSource;
        private ToolTip _toolTip;
        private bool _loaded;

        public UltraChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            Axis = new ChartGridAppearance(); ColorModel = new ColorAppearance(); Legend = new LegendAppearance(); Tooltips = new WinTooltipAppearance();
            TitleTop = new TitleAppearance(); TitleLeft = new TitleAppearance { Visible = false }; TitleBottom = new TitleAppearance { Visible = false };
            Data = new DataAppearance(); Border = new BorderAppearance(); Effects = new EffectsAppearance(); Annotations = new AnnotationsAppearance();
            LineChart = new LineChartAppearance(); BarChart = new BarChartAppearance(); BubbleChart = new BubbleChartAppearance(); ColumnChart = new ColumnChartAppearance();
            ColumnLineChart = new ColumnLineChartAppearance(); PieChart3D = new PieChartAppearance(); Transform3D = new View3DAppearance();
            EmptyChartText = "Data Not Available";
            ChartType = ChartType.ColumnChart;
            Data.Bound += delegate { Invalidate(); };
        }

        public ChartType ChartType { get; set; }
        public ChartGridAppearance Axis { get; private set; }
        public ColorAppearance ColorModel { get; private set; }
        public LegendAppearance Legend { get; private set; }
        public WinTooltipAppearance Tooltips { get; private set; }
        public TitleAppearance TitleTop { get; private set; }
        public TitleAppearance TitleLeft { get; private set; }
        public TitleAppearance TitleBottom { get; private set; }
        public DataAppearance Data { get; private set; }
        public BorderAppearance Border { get; private set; }
        public EffectsAppearance Effects { get; private set; }
        public AnnotationsAppearance Annotations { get; private set; }
        public LineChartAppearance LineChart { get; private set; }
        public BarChartAppearance BarChart { get; set; }
        public BubbleChartAppearance BubbleChart { get; set; }
        public ColumnChartAppearance ColumnChart { get; set; }
        public ColumnLineChartAppearance ColumnLineChart { get; private set; }
        public PieChartAppearance PieChart3D { get; set; }
        public View3DAppearance Transform3D { get; set; }
        /// <summary>Renderers (IRenderLabel) by the token name they replace in format strings.</summary>
        public Hashtable LabelHash { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Image ScrollBarImage { get; set; }
        public string EmptyChartText { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; Invalidate(); }
        }

        public event EventHandler Load;
        public event FillSceneGraphEventHandler FillSceneGraph;
        public event ChartDataClickedEventHandler ChartDataDoubleClicked;

        public void DataBind() { Invalidate(); }

        IChartLayer IChartCore.GetChartLayer() { return ChartLayer.Instance; }
        private sealed class ChartLayer : IChartLayer { internal static readonly ChartLayer Instance = new ChartLayer(); }

        /// <summary>Draws the chart at its current size (800x600 if it has none) and saves it in the given format.</summary>
        public void SaveTo(string fileName, ImageFormat format)
        {
            Size size = Width > 0 && Height > 0 ? Size : new Size(800, 600);
            using (Bitmap bitmap = new Bitmap(size.Width, size.Height))
            {
                using (Graphics g = Graphics.FromImage(bitmap)) Render(g, new Rectangle(Point.Empty, size), false);
                bitmap.Save(fileName, format);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!_loaded) { _loaded = true; if (Load != null) Load(this, EventArgs.Empty); }
        }

        protected override void OnPaint(PaintEventArgs e) { Render(e.Graphics, ClientRectangle, true); }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Hashtable context = HitTest(e.Location);
            string text = context == null ? "" : Format(string.IsNullOrEmpty(Tooltips.FormatString) ? "<DATA_VALUE:0.##>" : Tooltips.FormatString, context);
            if (_toolTip == null) _toolTip = new ToolTip();
            if (_toolTip.GetToolTip(this) != text) _toolTip.SetToolTip(this, text);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            Hashtable context = HitTest(e.Location);
            if (context != null && ChartDataDoubleClicked != null) ChartDataDoubleClicked(this, new ChartDataEventArgs((int)context["DATA_ROW"]));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _toolTip != null) _toolTip.Dispose();
            base.Dispose(disposing);
        }

        private Hashtable HitTest(Point p)
        {
            for (int i = _hits.Count - 1; i >= 0; i--) if (_hits[i].Key.Contains(p)) return _hits[i].Value;
            return null;
        }

        /// <summary>Replaces each &lt;KEY&gt; or &lt;KEY:format&gt; by its LabelHash renderer's text or the context's value.</summary>
        internal string Format(string format, Hashtable context)
        {
            if (format == null) return "";
            return Token.Replace(format, m =>
            {
                IRenderLabel renderer = LabelHash == null ? null : LabelHash[m.Groups[1].Value] as IRenderLabel;
                if (renderer != null) return renderer.ToString(context);
                if (!context.ContainsKey(m.Groups[1].Value)) return m.Value;
                object value = context[m.Groups[1].Value];
                IFormattable formattable = value as IFormattable;
                return m.Groups[2].Success && formattable != null ? formattable.ToString(m.Groups[2].Value, null) : Convert.ToString(value);
            });
        }

        private static Hashtable Context(double value, string item, string series, int row, int column)
        {
            Hashtable context = new Hashtable();
            context["DATA_VALUE"] = value; context["ITEM_LABEL"] = item; context["SERIES_LABEL"] = series;
            context["DATA_ROW"] = row; context["DATA_COLUMN"] = column;
            return context;
        }

        // ---- data ----

        private DataTable Table
        {
            get
            {
                DataTable table = _dataSource as DataTable;
                if (table == null && _dataSource is DataView) table = ((DataView)_dataSource).ToTable();
                if (table == null && _dataSource is DataSet && ((DataSet)_dataSource).Tables.Count > 0) table = ((DataSet)_dataSource).Tables[0];
                return table;
            }
        }

        private static bool IsNumeric(Type t)
        {
            return t == typeof(int) || t == typeof(double) || t == typeof(decimal) || t == typeof(float) || t == typeof(long)
                || t == typeof(short) || t == typeof(byte) || t == typeof(uint) || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte);
        }

        private static double Value(DataRow row, int column)
        {
            object value = row[column];
            return value == null || value is DBNull ? double.NaN : Convert.ToDouble(value);
        }

        private sealed class Model
        {
            internal List<DataRow> Rows = new List<DataRow>();
            internal List<int> Columns = new List<int>();
            internal List<string> RowLabels = new List<string>();
            internal List<string> ColumnLabels = new List<string>();
        }

        private Model BuildModel(DataTable table)
        {
            Model model = new Model();
            int label = Data.RowLabelsColumn >= 0 && Data.RowLabelsColumn < table.Columns.Count ? Data.RowLabelsColumn : -1;
            for (int c = 0; c < table.Columns.Count && label < 0; c++)
                if (!IsNumeric(table.Columns[c].DataType)) label = c;
            for (int c = 0; c < table.Columns.Count; c++)
            {
                bool include;
                if (c == label || !IsNumeric(table.Columns[c].DataType) || (Data.Included.TryGetValue(table.Columns[c].ColumnName, out include) && !include)) continue;
                model.Columns.Add(c);
                model.ColumnLabels.Add(table.Columns[c].Caption);
            }
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                model.Rows.Add(row);
                model.RowLabels.Add(label >= 0 ? Convert.ToString(row[label]) : "Row " + model.Rows.Count);
            }
            return model;
        }

        private Color SeriesColor(int index, int count)
        {
            Color color;
            if (ColorModel.ModelStyle == ColorModels.CustomSkin && ColorModel.Skin.PEs.Count > 0)
                color = ColorModel.Skin.PEs[index % ColorModel.Skin.PEs.Count].Fill;
            else if ((ColorModel.ModelStyle == ColorModels.CustomLinear || ColorModel.ModelStyle == ColorModels.LinearRange) && !ColorModel.ColorBegin.IsEmpty && !ColorModel.ColorEnd.IsEmpty)
            {
                double t = count > 1 ? (double)index / (count - 1) : 0;
                Color a = ColorModel.ColorBegin, b = ColorModel.ColorEnd;
                color = Color.FromArgb((int)(a.R + (b.R - a.R) * t), (int)(a.G + (b.G - a.G) * t), (int)(a.B + (b.B - a.B) * t));
            }
            else color = Palette[index % Palette.Length];
            return Color.FromArgb(ColorModel.AlphaLevel == 0 ? 255 : ColorModel.AlphaLevel, color);
        }

        // ---- axes ----

        /// <summary>Maps [Min, Max] linearly onto [Start, End] pixels; categories use Min = -0.5, Max = n - 0.5.</summary>
        private sealed class ChartAxis : IAdvanceAxis
        {
            internal double Min, Max; internal float Start, End;
            public double Map(double value) { return Start + (value - Min) / (Max - Min) * (End - Start); }
        }

        private static void ValueRange(AxisItem axis, double min, double max, out double from, out double to, out double step)
        {
            if (axis.RangeType == AxisRangeType.Custom && axis.RangeMax > axis.RangeMin) { from = axis.RangeMin; to = axis.RangeMax; }
            else
            {
                if (double.IsInfinity(min) || double.IsNaN(min)) { min = 0; max = 1; }
                from = Math.Min(0, min); to = Math.Max(0, max);
                if (to <= from) to = from + 1;
                double nice = NiceStep((to - from) / 5);
                from = Math.Floor(from / nice) * nice; to = Math.Ceiling(to / nice) * nice;
                if (to <= max) to += nice;
            }
            if (axis.TickmarkInterval > 0 && axis.TickmarkStyle != AxisTickStyle.Percentage) step = axis.TickmarkInterval;
            else if (axis.TickmarkStyle == AxisTickStyle.Percentage && axis.TickmarkPercentage > 0) step = (to - from) * axis.TickmarkPercentage / 100;
            else if (axis.TickmarkInterval > 0) step = axis.TickmarkInterval;
            else step = NiceStep((to - from) / 5);
            if ((to - from) / step > 100) step = NiceStep((to - from) / 5);
        }

        private static double NiceStep(double raw)
        {
            if (raw <= 0) return 1;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double r = raw / magnitude;
            return (r <= 1 ? 1 : r <= 2 ? 2 : r <= 5 ? 5 : 10) * magnitude;
        }

        private static float Margin(AxisMarginAppearance margin, float length)
        {
            return (float)(margin.MarginType == LocationType.Percentage ? length * margin.Value / 100 : margin.Value);
        }

        // ---- drawing ----

        private void Render(Graphics g, Rectangle bounds, bool recordHits)
        {
            if (recordHits) _hits.Clear();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint;
            g.Clear(BackColor);
            Rectangle area = bounds;
            if (Border.Thickness > 0)
                using (Pen pen = new Pen(Border.Color, Border.Thickness)) g.DrawRectangle(pen, area.X + Border.Thickness / 2, area.Y + Border.Thickness / 2, area.Width - Border.Thickness, area.Height - Border.Thickness);
            area.Inflate(-Border.Thickness - 4, -Border.Thickness - 4);
            DrawTitle(g, TitleTop, ref area, 0);
            DrawTitle(g, TitleBottom, ref area, 1);
            DrawTitle(g, TitleLeft, ref area, 2);

            DataTable table = Table;
            Model model = table == null ? null : BuildModel(table);
            if (model == null || model.Rows.Count == 0 || (model.Columns.Count == 0 && ChartType != ChartType.BubbleChart))
            {
                using (Brush brush = new SolidBrush(ForeColor))
                using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                    g.DrawString(EmptyChartText ?? "", Font, brush, area, center);
                return;
            }
            bool rowSeries = ChartType == ChartType.LineChart || ChartType == ChartType.PieChart || ChartType == ChartType.PieChart3D || ChartType == ChartType.BubbleChart;
            List<string> seriesLabels = rowSeries ? model.RowLabels : model.ColumnLabels;
            if (Legend.Visible) DrawLegend(g, ref area, seriesLabels);

            ChartAxis x, y;
            if (ChartType == ChartType.PieChart || ChartType == ChartType.PieChart3D) { DrawPie(g, area, model, recordHits); x = y = null; }
            else DrawAxesAndData(g, area, model, recordHits, out x, out y);

            if (FillSceneGraph != null)
            {
                Hashtable grid = new Hashtable();
                grid["X"] = x; grid["Y"] = y;
                SceneGraph scene = new SceneGraph();
                FillSceneGraph(this, new FillSceneGraphEventArgs(grid, scene, this));
                foreach (Primitive primitive in scene) primitive.Draw(g);
            }
        }

        private void DrawTitle(Graphics g, TitleAppearance title, ref Rectangle area, int side)
        {
            if (!title.Visible || string.IsNullOrEmpty(title.Text)) return;
            Font font = title.Font ?? Font;
            int length = side == 2 ? area.Height : area.Width;
            SizeF size = g.MeasureString(title.Text, font, title.WrapText ? length : int.MaxValue);
            int thickness = (int)Math.Ceiling(size.Height) + title.Margins.Top + title.Margins.Bottom;
            using (Brush brush = new SolidBrush(title.FontColor.IsEmpty ? Color.Black : title.FontColor))
            using (StringFormat format = new StringFormat { Alignment = title.HorizontalAlign, LineAlignment = StringAlignment.Center })
            {
                if (side == 2)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(area.Left, area.Bottom);
                    g.RotateTransform(-90);
                    g.DrawString(title.Text, font, brush, new RectangleF(0, 0, area.Height, thickness), format);
                    g.Restore(state);
                    area = new Rectangle(area.Left + thickness, area.Top, area.Width - thickness, area.Height);
                }
                else
                {
                    RectangleF r = new RectangleF(area.Left, side == 0 ? area.Top : area.Bottom - thickness, area.Width, thickness);
                    g.DrawString(title.Text, font, brush, r, format);
                    area = side == 0 ? new Rectangle(area.Left, area.Top + thickness, area.Width, area.Height - thickness)
                                     : new Rectangle(area.Left, area.Top, area.Width, area.Height - thickness);
                }
            }
        }

        private void DrawLegend(Graphics g, ref Rectangle area, List<string> labels)
        {
            bool horizontal = Legend.Location == LegendLocation.Top || Legend.Location == LegendLocation.Bottom;
            int span = (int)((horizontal ? area.Height : area.Width) * Math.Max(5, Math.Min(90, Legend.SpanPercentage)) / 100.0);
            Rectangle r;
            switch (Legend.Location)
            {
                case LegendLocation.Top: r = new Rectangle(area.Left, area.Top, area.Width, span); area = new Rectangle(area.Left, area.Top + span, area.Width, area.Height - span); break;
                case LegendLocation.Bottom: r = new Rectangle(area.Left, area.Bottom - span, area.Width, span); area.Height -= span; break;
                case LegendLocation.Left: r = new Rectangle(area.Left, area.Top, span, area.Height); area = new Rectangle(area.Left + span, area.Top, area.Width - span, area.Height); break;
                default: r = new Rectangle(area.Right - span, area.Top, span, area.Height); area.Width -= span; break;
            }
            r = Rectangle.FromLTRB(r.Left + Legend.Margins.Left, r.Top + Legend.Margins.Top, r.Right - Legend.Margins.Right, r.Bottom - Legend.Margins.Bottom);
            if (r.Width <= 0 || r.Height <= 0) return;
            if (!Legend.BackgroundColor.IsEmpty) using (Brush b = new SolidBrush(Legend.BackgroundColor)) g.FillRectangle(b, r);
            if (!Legend.BorderColor.IsEmpty) using (Pen p = new Pen(Legend.BorderColor)) g.DrawRectangle(p, r);
            Font font = Legend.Font ?? Font;
            float px = r.Left + 4, py = r.Top + 4, line = font.GetHeight(g) + 2;
            for (int i = 0; i < labels.Count; i++)
            {
                float width = g.MeasureString(labels[i], font).Width + 20;
                if (horizontal && px + width > r.Right && px > r.Left + 4) { px = r.Left + 4; py += line; }
                if (py + line > r.Bottom + 1) break;
                using (Brush b = new SolidBrush(SeriesColor(i, labels.Count))) g.FillRectangle(b, px, py + 2, 10, line - 6);
                using (Brush t = new SolidBrush(Color.Black)) g.DrawString(labels[i], font, t, px + 14, py);
                if (horizontal) px += width; else py += line;
            }
        }

        private void DrawPie(Graphics g, Rectangle area, Model model, bool recordHits)
        {
            int column = model.Columns[0];
            double total = 0;
            foreach (DataRow row in model.Rows) { double v = Value(row, column); if (v > 0) total += v; }
            if (total <= 0) return;
            int diameter = (int)(Math.Min(area.Width, area.Height) * Math.Max(10, Math.Min(100, PieChart3D.RadiusFactor)) / 100.0);
            Rectangle pie = new Rectangle(area.Left + (area.Width - diameter) / 2, area.Top + (area.Height - diameter) / 2, diameter, diameter);
            float angle = -90;
            Font font = PieChart3D.Labels.Font ?? Font;
            for (int i = 0; i < model.Rows.Count; i++)
            {
                double v = Value(model.Rows[i], column);
                if (!(v > 0)) continue;
                float sweep = (float)(v / total * 360);
                using (Brush b = new SolidBrush(SeriesColor(i, model.Rows.Count))) g.FillPie(b, pie, angle, sweep);
                g.DrawPie(Pens.White, pie, angle, sweep);
                Hashtable context = Context(v, model.RowLabels[i], model.RowLabels[i], i, column);
                context["PERCENT_VALUE"] = v / total * 100;
                double mid = (angle + sweep / 2) * Math.PI / 180;
                PointF at = new PointF(pie.Left + diameter / 2f + (float)Math.Cos(mid) * diameter * 0.35f, pie.Top + diameter / 2f + (float)Math.Sin(mid) * diameter * 0.35f);
                string text = Format(string.IsNullOrEmpty(PieChart3D.Labels.FormatString) ? "<ITEM_LABEL>" : PieChart3D.Labels.FormatString, context);
                SizeF size = g.MeasureString(text, font);
                g.DrawString(text, font, Brushes.Black, at.X - size.Width / 2, at.Y - size.Height / 2);
                if (recordHits) _hits.Add(new KeyValuePair<RectangleF, Hashtable>(new RectangleF(at.X - 15, at.Y - 15, 30, 30), context));
                angle += sweep;
            }
        }

        private void DrawAxesAndData(Graphics g, Rectangle area, Model model, bool recordHits, out ChartAxis x, out ChartAxis y)
        {
            bool bar = ChartType == ChartType.BarChart, bubble = ChartType == ChartType.BubbleChart;
            AxisItem valueAxis = bar ? Axis.X : Axis.Y, categoryAxis = bar ? Axis.Y : Axis.X;
            int left = Axis.Y.Visible ? (Axis.Y.Extent > 0 ? Axis.Y.Extent : 60) : 0;
            int bottom = Axis.X.Visible ? (Axis.X.Extent > 0 ? Axis.X.Extent : 40) : 0;
            Rectangle plot = Rectangle.FromLTRB(area.Left + left, area.Top + 4, area.Right - 8, area.Bottom - bottom);
            if (plot.Width < 10 || plot.Height < 10) { x = y = null; return; }
            if (!Axis.BackColor.IsEmpty) using (Brush b = new SolidBrush(Axis.BackColor)) g.FillRectangle(b, plot);

            x = new ChartAxis(); y = new ChartAxis();
            float xNear = Margin(Axis.X.Margin.Near, plot.Width), xFar = Margin(Axis.X.Margin.Far, plot.Width);
            float yNear = Margin(Axis.Y.Margin.Near, plot.Height), yFar = Margin(Axis.Y.Margin.Far, plot.Height);
            x.Start = plot.Left + xNear; x.End = plot.Right - xFar;
            y.Start = plot.Bottom - yNear; y.End = plot.Top + yFar;

            double min = double.PositiveInfinity, max = double.NegativeInfinity, xMin = double.PositiveInfinity, xMax = double.NegativeInfinity, zMax = 0;
            foreach (DataRow row in model.Rows)
            {
                if (bubble)
                {
                    double bx = Value(row, BubbleChart.ColumnX), by = Value(row, BubbleChart.ColumnY), bz = Value(row, BubbleChart.ColumnZ);
                    if (!double.IsNaN(bx)) { xMin = Math.Min(xMin, bx); xMax = Math.Max(xMax, bx); }
                    if (!double.IsNaN(by)) { min = Math.Min(min, by); max = Math.Max(max, by); }
                    if (!double.IsNaN(bz)) zMax = Math.Max(zMax, Math.Abs(bz));
                }
                else foreach (int c in model.Columns) { double v = Value(row, c); if (!double.IsNaN(v)) { min = Math.Min(min, v); max = Math.Max(max, v); } }
            }
            double from, to, step;
            ValueRange(valueAxis, min, max, out from, out to, out step);
            ChartAxis values = bar ? x : y, categories = bar ? y : x;
            values.Min = from; values.Max = to;
            int categoryCount = ChartType == ChartType.LineChart ? model.Columns.Count : model.Rows.Count;
            if (bubble)
            {
                double xFrom, xTo, xStep;
                ValueRange(Axis.X, xMin, xMax, out xFrom, out xTo, out xStep);
                x.Min = xFrom; x.Max = xTo;
                DrawValueTicks(g, plot, Axis.X, x, xFrom, xTo, xStep, true);
            }
            else { categories.Min = -0.5; categories.Max = Math.Max(1, categoryCount) - 0.5; }
            DrawValueTicks(g, plot, valueAxis, values, from, to, step, bar);

            using (Pen axisPen = new Pen(Color.DimGray, Math.Max(1, Axis.X.LineThickness)))
            {
                if (Axis.X.Visible) g.DrawLine(axisPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
                if (Axis.Y.Visible) g.DrawLine(axisPen, plot.Left, plot.Top, plot.Left, plot.Bottom);
            }
            if (!bubble && categoryAxis.Visible && categoryAxis.Labels.Visible)
                for (int i = 0; i < categoryCount; i++)
                {
                    string item = ChartType == ChartType.LineChart ? model.ColumnLabels[i] : model.RowLabels[i];
                    string text = Format(string.IsNullOrEmpty(categoryAxis.Labels.ItemFormatString) ? "<ITEM_LABEL>" : categoryAxis.Labels.ItemFormatString, Context(i, item, item, i, i));
                    float p = (float)categories.Map(i);
                    DrawAxisLabel(g, categoryAxis.Labels, text, bar ? new PointF(plot.Left - 3, p) : new PointF(p, plot.Bottom + 3), !bar, bar ? left : bottom);
                }

            if (ChartType == ChartType.LineChart) DrawLines(g, model, x, y, recordHits);
            else if (bubble) DrawBubbles(g, model, x, y, plot, zMax, recordHits);
            else DrawBars(g, model, categories, values, bar, recordHits);
            DrawAnnotations(g, x, y);
        }

        private void DrawValueTicks(Graphics g, Rectangle plot, AxisItem axis, ChartAxis map, double from, double to, double step, bool horizontal)
        {
            using (Pen grid = new Pen(Color.FromArgb(axis.MajorGridLines.AlphaLevel, axis.MajorGridLines.Color), Math.Max(1, axis.MajorGridLines.Thickness)))
            {
                grid.DashStyle = axis.MajorGridLines.DrawStyle == LineDrawStyle.Dot ? DashStyle.Dot : axis.MajorGridLines.DrawStyle == LineDrawStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                for (double v = from; v <= to + step / 1000; v += step)
                {
                    float p = (float)map.Map(v);
                    if (axis.MajorGridLines.Visible)
                    {
                        if (horizontal) g.DrawLine(grid, p, plot.Top, p, plot.Bottom); else g.DrawLine(grid, plot.Left, p, plot.Right, p);
                    }
                    if (axis.Visible && axis.Labels.Visible)
                    {
                        Hashtable context = Context(v, Convert.ToString(v), "", -1, -1);
                        string text = Format(string.IsNullOrEmpty(axis.Labels.ItemFormatString) ? "<DATA_VALUE:0.##>" : axis.Labels.ItemFormatString, context);
                        DrawAxisLabel(g, axis.Labels, text, horizontal ? new PointF(p, plot.Bottom + 3) : new PointF(plot.Left - 3, p), horizontal, 0);
                    }
                }
            }
        }

        /// <summary>Below the axis for the X axis (rotated when the orientation is vertical), left of it for the Y axis.</summary>
        private void DrawAxisLabel(Graphics g, AxisLabelAppearance labels, string text, PointF at, bool xAxis, int extent)
        {
            Font font = labels.Font ?? Font;
            using (Brush brush = new SolidBrush(labels.FontColor.IsEmpty ? Color.DimGray : labels.FontColor))
            using (StringFormat format = new StringFormat())
            {
                if (!xAxis)
                {
                    format.Alignment = StringAlignment.Far; format.LineAlignment = StringAlignment.Center;
                    SizeF size = g.MeasureString(text, font);
                    g.DrawString(text, font, brush, new RectangleF(at.X - Math.Max(size.Width, extent), at.Y - size.Height / 2, Math.Max(size.Width, extent), size.Height), format);
                }
                else if (labels.Orientation == TextOrientation.Horizontal)
                {
                    format.Alignment = StringAlignment.Center;
                    g.DrawString(text, font, brush, at, format);
                }
                else
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(at.X, at.Y);
                    g.RotateTransform(labels.Orientation == TextOrientation.VerticalRightFacing ? 90 : -90);
                    format.Alignment = labels.Orientation == TextOrientation.VerticalRightFacing ? StringAlignment.Near : StringAlignment.Far;
                    format.LineAlignment = StringAlignment.Center;
                    g.DrawString(text, font, brush, PointF.Empty, format);
                    g.Restore(state);
                }
            }
        }

        private void DrawLines(Graphics g, Model model, ChartAxis x, ChartAxis y, bool recordHits)
        {
            for (int r = 0; r < model.Rows.Count; r++)
            {
                LineAppearance look = r < LineChart.LineAppearances.Count ? LineChart.LineAppearances[r] : null;
                Color color = SeriesColor(r, model.Rows.Count);
                int icon = look == null ? 6 : look.IconAppearance.IconSize == SymbolIconSize.Extra_Large ? 14 : look.IconAppearance.IconSize == SymbolIconSize.Large ? 10 : 7;
                using (Pen pen = new Pen(color, look != null ? look.Thickness : LineChart.Thickness))
                using (Brush brush = new SolidBrush(color))
                {
                    PointF? last = null;
                    for (int i = 0; i < model.Columns.Count; i++)
                    {
                        double v = Value(model.Rows[r], model.Columns[i]);
                        if (double.IsNaN(v)) { if (LineChart.NullHandling == NullHandling.Zero) v = 0; else { last = null; continue; } }
                        PointF p = new PointF((float)x.Map(i), (float)y.Map(v));
                        if (last.HasValue) g.DrawLine(pen, last.Value, p);
                        if (look == null || look.IconAppearance.Icon != SymbolIcon.None) g.FillEllipse(brush, p.X - icon / 2f, p.Y - icon / 2f, icon, icon);
                        last = p;
                        Hashtable context = Context(v, model.ColumnLabels[i], model.RowLabels[r], r, model.Columns[i]);
                        DrawChartText(g, LineChart.ChartText, context, r, i, p);
                        if (recordHits) _hits.Add(new KeyValuePair<RectangleF, Hashtable>(new RectangleF(p.X - 6, p.Y - 6, 12, 12), context));
                    }
                }
            }
        }

        private void DrawBars(Graphics g, Model model, ChartAxis categories, ChartAxis values, bool horizontal, bool recordHits)
        {
            int n = model.Columns.Count;
            float band = (float)Math.Abs(categories.Map(1) - categories.Map(0)) * 0.8f, thickness = band / n;
            float zero = (float)values.Map(Math.Max(values.Min, Math.Min(values.Max, 0)));
            ChartTextCollection texts = horizontal ? BarChart.ChartText : ColumnChart.ChartText;
            for (int r = 0; r < model.Rows.Count; r++)
                for (int i = 0; i < n; i++)
                {
                    double v = Value(model.Rows[r], model.Columns[i]);
                    if (double.IsNaN(v)) { if (BarChart.NullHandling == NullHandling.Zero) v = 0; else continue; }
                    float start = (float)categories.Map(r) - band / 2 + i * thickness, p = (float)values.Map(v);
                    RectangleF rect = horizontal ? RectangleF.FromLTRB(Math.Min(zero, p), start, Math.Max(zero, p), start + thickness - 1)
                                                 : RectangleF.FromLTRB(start, Math.Min(zero, p), start + thickness - 1, Math.Max(zero, p));
                    using (Brush b = new SolidBrush(SeriesColor(i, n))) g.FillRectangle(b, rect);
                    Hashtable context = Context(v, model.ColumnLabels[i], model.RowLabels[r], r, model.Columns[i]);
                    DrawChartText(g, texts, context, r, i, horizontal ? new PointF(rect.Right, rect.Top + rect.Height / 2) : new PointF(rect.Left + rect.Width / 2, rect.Top));
                    if (recordHits) _hits.Add(new KeyValuePair<RectangleF, Hashtable>(rect, context));
                }
        }

        private void DrawBubbles(Graphics g, Model model, ChartAxis x, ChartAxis y, Rectangle plot, double zMax, bool recordHits)
        {
            float maxRadius = Math.Min(plot.Width, plot.Height) / 10f;
            List<int> order = new List<int>();
            for (int r = 0; r < model.Rows.Count; r++) order.Add(r);
            if (BubbleChart.SortByRadius == ChartSortType.Descending || BubbleChart.SortByRadius == ChartSortType.SortDescending)
                order.Sort((a, b) => Math.Abs(Value(model.Rows[b], BubbleChart.ColumnZ)).CompareTo(Math.Abs(Value(model.Rows[a], BubbleChart.ColumnZ))));
            foreach (int r in order)
            {
                DataRow row = model.Rows[r];
                double bx = Value(row, BubbleChart.ColumnX), by = Value(row, BubbleChart.ColumnY), bz = Value(row, BubbleChart.ColumnZ);
                if (double.IsNaN(bx) || double.IsNaN(by)) continue;
                float radius = zMax > 0 && !double.IsNaN(bz) ? Math.Max(3, (float)(Math.Sqrt(Math.Abs(bz) / zMax) * maxRadius)) : 3;
                PointF c = new PointF((float)x.Map(bx), (float)y.Map(by));
                RectangleF rect = new RectangleF(c.X - radius, c.Y - radius, 2 * radius, 2 * radius);
                using (Brush b = new SolidBrush(SeriesColor(r, model.Rows.Count))) g.FillEllipse(b, rect);
                Hashtable context = Context(by, model.RowLabels[r], model.RowLabels[r], r, BubbleChart.ColumnY);
                context["DATA_VALUE_X"] = bx; context["DATA_VALUE_Y"] = by; context["DATA_VALUE_RADIUS"] = bz;
                DrawChartText(g, BubbleChart.ChartText, context, r, 0, c);
                if (recordHits) _hits.Add(new KeyValuePair<RectangleF, Hashtable>(rect, context));
            }
        }

        /// <summary>Draws each visible ChartText whose Row and Column match (a negative one matches all).</summary>
        private void DrawChartText(Graphics g, ChartTextCollection texts, Hashtable context, int row, int column, PointF at)
        {
            foreach (ChartTextAppearance text in texts)
            {
                if (!text.Visible || (text.Row >= 0 && text.Row != row) || (text.Column >= 0 && text.Column != column)) continue;
                string s = Format(text.ItemFormatString ?? "<DATA_VALUE:0.##>", context);
                Font font = text.ChartTextFont ?? Font;
                SizeF size = g.MeasureString(s, font);
                using (Brush b = new SolidBrush(text.FontColor.IsEmpty ? Color.Black : text.FontColor))
                    g.DrawString(s, font, b, at.X - size.Width / 2, at.Y - size.Height);
            }
        }

        private void DrawAnnotations(Graphics g, ChartAxis x, ChartAxis y)
        {
            if (!Annotations.Visible) return;
            foreach (CalloutAnnotation a in Annotations.Annotations)
            {
                if (!a.Visible || string.IsNullOrEmpty(a.Text)) continue;
                PointF target = Locate(a.Location, x, y), label = Locate(a.Offset, x, y);
                if (a.Offset.ValueX == 0 && a.Offset.ValueY == 0) label = new PointF(target.X + 10, target.Y - 10);
                SizeF size = g.MeasureString(a.Text, Font);
                RectangleF box = new RectangleF(label.X, label.Y - size.Height, size.Width + 4, size.Height);
                g.DrawLine(Pens.DimGray, target, new PointF(box.Left, box.Bottom));
                g.FillRectangle(Brushes.LightYellow, box);
                g.DrawRectangle(Pens.DimGray, box.X, box.Y, box.Width, box.Height);
                g.DrawString(a.Text, Font, Brushes.Black, box.X + 2, box.Y);
            }
        }

        private PointF Locate(Location location, ChartAxis x, ChartAxis y)
        {
            if (location.Type == LocationType.Percentage) return new PointF((float)(Width * location.ValueX / 100), (float)(Height * location.ValueY / 100));
            if (location.Type == LocationType.Pixels) return new PointF((float)location.ValueX, (float)location.ValueY);
            return new PointF((float)x.Map(location.ValueX), (float)y.Map(location.ValueY));
        }
    }
}
