// Stand-in for the Infragistics chart's styles and appearance objects (commercial, not served): only the
// types and members this project's code uses, written from its callers. They are plain holders that
// UltraChart (UltraChart.cs) reads when it draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.UltraChart.Shared.Styles
{
    public enum ChartType { ColumnChart, BarChart, LineChart, PieChart, PieChart3D, BubbleChart, ColumnLineChart }
    public enum AxisLabelLayoutBehaviors { Auto, None, UseCollection }
    public enum TextOrientation { Horizontal, VerticalLeftFacing, VerticalRightFacing, Custom }
    public enum LineDrawStyle { Solid, Dash, Dot, DashDot }
    public enum AxisTickStyle { Smart, DataInterval, Percentage }
    public enum LocationType { Pixels, Percentage, AxisCoordinate, DataValues, PE, XAxis_YAxis }
    public enum PaintElementType { None, SolidFill, Gradient }
    public enum AxisRangeType { Automatic, Custom }
    public enum ColorModels { CustomSkin, CustomLinear, LinearRange, PureRandom }
    public enum LegendLocation { Top, Left, Bottom, Right }
    public enum SymbolIcon { None, Bridge, Circle, Diamond, Sphere, Square, Triangle, UpsideDownTriangle }
    public enum SymbolIconSize { Auto, Small, Medium, Large, Extra_Large, Size20x20, Size31x31 }
    public enum LocationOffsetMode { Dimensional, Dynamic, Ordinal_Measure, PE }
    public enum NullHandling { Zero, DontPlot }
    public enum TooltipOverflow { ClientArea }
    public enum AxisItemLabelFormat { ChartText, Custom }
    public enum ChartSortType { None, Ascending, Descending, SortDescending }
    public enum ColorScaling { None, Increasing }
}

namespace Infragistics.UltraChart.Resources
{
    /// <summary>Turns a label's context (DATA_VALUE, ITEM_LABEL, SERIES_LABEL...) into its text; registered in UltraChart.LabelHash.</summary>
    public interface IRenderLabel
    {
        string ToString(Hashtable context);
    }
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    using Infragistics.UltraChart.Shared.Styles;

    public class PaintElement
    {
        public PaintElement() { FillOpacity = 255; StrokeWidth = 1; }
        public Color Fill { get; set; }
        public PaintElementType ElementType { get; set; }
        public int StrokeWidth { get; set; }
        public Color Stroke { get; set; }
        public byte FillOpacity { get; set; }
    }

    public class PaintElementCollection : List<PaintElement> { }

    public class ChartGridAppearance
    {
        public ChartGridAppearance() { X = new AxisItem(); Y = new AxisItem(); X2 = new AxisItem(); Y2 = new AxisItem(); Z = new AxisItem(); Z2 = new AxisItem(); }
        public AxisItem X { get; private set; }
        public AxisItem Y { get; private set; }
        public AxisItem X2 { get; private set; }
        public AxisItem Y2 { get; private set; }
        public AxisItem Z { get; private set; }
        public AxisItem Z2 { get; private set; }
        public Color BackColor { get; set; }
        public PaintElement PE { get; set; }
    }

    public class AxisItem
    {
        public AxisItem() { Visible = true; LineThickness = 1; Labels = new AxisLabelAppearance(); MajorGridLines = new GridlinesAppearance { Visible = true }; MinorGridLines = new GridlinesAppearance(); Margin = new AxisMarginsAppearance(); ScrollScale = new ScrollScaleAppearance(); }
        public AxisLabelAppearance Labels { get; private set; }
        public GridlinesAppearance MajorGridLines { get; private set; }
        public GridlinesAppearance MinorGridLines { get; private set; }
        public AxisTickStyle TickmarkStyle { get; set; }
        public int LineThickness { get; set; }
        public bool Visible { get; set; }
        public AxisMarginsAppearance Margin { get; private set; }
        public double TickmarkInterval { get; set; }
        public double TickmarkPercentage { get; set; }
        public int Extent { get; set; }
        public double RangeMax { get; set; }
        public double RangeMin { get; set; }
        public AxisRangeType RangeType { get; set; }
        public ScrollScaleAppearance ScrollScale { get; private set; }
    }

    public class AxisLabelAppearance
    {
        public AxisLabelAppearance() { Visible = true; SeriesLabels = new AxisSeriesLabelAppearance(); Layout = new AxisLabelLayoutAppearance(); }
        public AxisSeriesLabelAppearance SeriesLabels { get; private set; }
        public AxisLabelLayoutAppearance Layout { get; private set; }
        public string ItemFormatString { get; set; }
        public AxisItemLabelFormat ItemFormat { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public TextOrientation Orientation { get; set; }
        public int OrientationAngle { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public bool Visible { get; set; }
        public bool Flip { get; set; }
    }

    public class AxisSeriesLabelAppearance
    {
        public AxisSeriesLabelAppearance() { Visible = true; Layout = new AxisLabelLayoutAppearance(); }
        public AxisLabelLayoutAppearance Layout { get; private set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public TextOrientation Orientation { get; set; }
        public string FormatString { get; set; }
        public bool Flip { get; set; }
        public bool Visible { get; set; }
    }

    public class AxisLabelLayoutAppearance
    {
        public AxisLabelLayoutAppearance() { BehaviorCollection = new AxisLabelLayoutBehaviorCollection(); }
        public AxisLabelLayoutBehaviors Behavior { get; set; }
        public int Padding { get; set; }
        public AxisLabelLayoutBehaviorCollection BehaviorCollection { get; private set; }
    }

    public class AxisLabelLayoutBehavior { }
    public class WrapTextAxisLabelLayoutBehavior : AxisLabelLayoutBehavior { }
    public class FontScalingAxisLabelLayoutBehavior : AxisLabelLayoutBehavior
    {
        public float MaximumSize { get; set; }
        public float MinimumSize { get; set; }
    }
    public class AxisLabelLayoutBehaviorCollection : List<AxisLabelLayoutBehavior> { }

    public class GridlinesAppearance
    {
        public GridlinesAppearance() { AlphaLevel = 255; Color = Color.Gainsboro; Thickness = 1; }
        public byte AlphaLevel { get; set; }
        public Color Color { get; set; }
        public LineDrawStyle DrawStyle { get; set; }
        public bool Visible { get; set; }
        public int Thickness { get; set; }
    }

    public class AxisMarginAppearance
    {
        public double Value { get; set; }
        public LocationType MarginType { get; set; }
    }

    public class AxisMarginsAppearance
    {
        public AxisMarginsAppearance() { Far = new AxisMarginAppearance(); Near = new AxisMarginAppearance(); }
        public AxisMarginAppearance Far { get; private set; }
        public AxisMarginAppearance Near { get; private set; }
    }

    public class ScrollScaleAppearance
    {
        public bool Visible { get; set; }
    }

    public class MarginsAppearance
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }

    public class TitleAppearance
    {
        public TitleAppearance() { Visible = true; Margins = new MarginsAppearance(); }
        public string Text { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public bool Visible { get; set; }
        public bool WrapText { get; set; }
        public MarginsAppearance Margins { get; private set; }
    }

    public class LegendAppearance
    {
        public LegendAppearance() { Margins = new MarginsAppearance(); SpanPercentage = 20; Location = LegendLocation.Right; }
        public bool Visible { get; set; }
        public MarginsAppearance Margins { get; private set; }
        public LegendLocation Location { get; set; }
        public int SpanPercentage { get; set; }
        public Color BorderColor { get; set; }
        public Color BackgroundColor { get; set; }
        public Font Font { get; set; }
        public string FormatString { get; set; }
    }

    public class WinTooltipAppearance
    {
        public Color HighlightFillColor { get; set; }
        public Color HighlightOutlineColor { get; set; }
        public string FormatString { get; set; }
        public Font Font { get; set; }
        public PaintElement PE { get; set; }
        public int BorderThickness { get; set; }
        public TooltipOverflow Overflow { get; set; }
    }

    public class BorderAppearance
    {
        public BorderAppearance() { Color = Color.Black; Thickness = 1; }
        public Color Color { get; set; }
        public int Thickness { get; set; }
    }

    public class SkinAppearance
    {
        public SkinAppearance() { PEs = new PaintElementCollection(); }
        public PaintElementCollection PEs { get; private set; }
        public bool ApplyRowWise { get; set; }
    }

    public class ColorAppearance
    {
        public ColorAppearance() { AlphaLevel = 255; Skin = new SkinAppearance(); }
        public byte AlphaLevel { get; set; }
        public Color ColorBegin { get; set; }
        public Color ColorEnd { get; set; }
        public ColorModels ModelStyle { get; set; }
        public ColorScaling Scaling { get; set; }
        public SkinAppearance Skin { get; private set; }
    }

    public class GradientEffect { }
    public class EffectsCollection : ArrayList { }
    public class EffectsAppearance
    {
        public EffectsAppearance() { Effects = new EffectsCollection(); }
        public EffectsCollection Effects { get; private set; }
    }

    public class EmptyAppearance
    {
        public bool EnableLineStyle { get; set; }
        public bool EnablePE { get; set; }
        public bool EnablePoint { get; set; }
        public PaintElement PE { get; set; }
        public PaintElement PointPE { get; set; }
    }

    /// <summary>Which columns of the bound table are plotted and which one labels the rows.</summary>
    public class DataAppearance
    {
        internal readonly Dictionary<string, bool> Included = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        internal event EventHandler Bound;
        public DataAppearance() { EmptyStyle = new EmptyAppearance(); RowLabelsColumn = -1; }
        public EmptyAppearance EmptyStyle { get; private set; }
        public bool UseRowLabelsColumn { get; set; }
        public int RowLabelsColumn { get; set; }
        public bool ZeroAligned { get; set; }
        public void IncludeColumn(string columnName, bool include) { Included[columnName] = include; }
        public void DataBind() { if (Bound != null) Bound(this, EventArgs.Empty); }
    }

    public class ChartTextAppearance
    {
        public int Column { get; set; }
        public int Row { get; set; }
        public string ItemFormatString { get; set; }
        public bool Visible { get; set; }
        public Font ChartTextFont { get; set; }
        public StringAlignment HorizontalAlign { get; set; }
        public StringAlignment VerticalAlign { get; set; }
        public Color FontColor { get; set; }
    }
    public class ChartTextCollection : List<ChartTextAppearance> { }

    public class LineIconAppearance
    {
        public SymbolIcon Icon { get; set; }
        public SymbolIconSize IconSize { get; set; }
    }

    public class LineAppearance
    {
        public LineAppearance() { IconAppearance = new LineIconAppearance(); Thickness = 2; }
        public LineIconAppearance IconAppearance { get; private set; }
        public int Thickness { get; set; }
    }
    public class LineAppearanceCollection : List<LineAppearance> { }

    public class LineChartAppearance
    {
        public LineChartAppearance() { LineAppearances = new LineAppearanceCollection(); ChartText = new ChartTextCollection(); Thickness = 2; }
        public LineAppearanceCollection LineAppearances { get; private set; }
        public ChartTextCollection ChartText { get; private set; }
        public NullHandling NullHandling { get; set; }
        public int Thickness { get; set; }
    }

    public class BarChartAppearance
    {
        public BarChartAppearance() { ChartText = new ChartTextCollection(); }
        public ChartTextCollection ChartText { get; private set; }
        public NullHandling NullHandling { get; set; }
        public int SeriesSpacing { get; set; }
    }

    public class ColumnChartAppearance
    {
        public ColumnChartAppearance() { ChartText = new ChartTextCollection(); }
        public ChartTextCollection ChartText { get; private set; }
    }

    public class ColumnLineChartAppearance
    {
        public ColumnLineChartAppearance() { Line = new LineChartAppearance(); }
        public LineChartAppearance Line { get; private set; }
    }

    /// <summary>ColumnX/ColumnY/ColumnZ are indexes into the bound table: position and radius of each row's bubble.</summary>
    public class BubbleChartAppearance
    {
        public BubbleChartAppearance() { ChartText = new ChartTextCollection(); ColumnX = 0; ColumnY = 1; ColumnZ = 2; }
        public ChartTextCollection ChartText { get; private set; }
        public int ColumnX { get; set; }
        public int ColumnY { get; set; }
        public int ColumnZ { get; set; }
        public ChartSortType SortByRadius { get; set; }
    }

    public class PieLabelAppearance
    {
        public Color BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public Color FillColor { get; set; }
        public Font Font { get; set; }
        public string FormatString { get; set; }
        public Color LeaderLineColor { get; set; }
    }

    public class PieChartAppearance
    {
        public PieChartAppearance() { Labels = new PieLabelAppearance(); ChartText = new ChartTextCollection(); RadiusFactor = 90; }
        public PieLabelAppearance Labels { get; private set; }
        public ChartTextCollection ChartText { get; private set; }
        public int RadiusFactor { get; set; }
    }

    public class View3DAppearance
    {
        public float XRotation { get; set; }
        public float YRotation { get; set; }
        public float ZRotation { get; set; }
    }

    public class Location
    {
        public LocationType Type { get; set; }
        public double ValueX { get; set; }
        public double ValueY { get; set; }
    }

    public class CalloutAnnotation
    {
        public CalloutAnnotation() { Location = new Location(); Offset = new Location(); }
        public Location Location { get; private set; }
        public Location Offset { get; private set; }
        public LocationOffsetMode OffsetMode { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
    }

    public class AnnotationsCollection : List<CalloutAnnotation> { }

    public class AnnotationsAppearance
    {
        public AnnotationsAppearance() { Annotations = new AnnotationsCollection(); Visible = true; }
        public AnnotationsCollection Annotations { get; private set; }
        public bool Visible { get; set; }
        public void Add(CalloutAnnotation annotation) { Annotations.Add(annotation); }
    }
}
