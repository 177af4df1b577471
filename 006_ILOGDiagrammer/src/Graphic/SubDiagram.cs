/*
 * Draws a symbol that holds a nested diagram and shows it either expanded, as a panel with a title
 * bar above a scrollable content group, or collapsed, as a small rounded rectangle with an expand
 * button. The Expanded flag switches which of the two child panels is visible, and a double click
 * on the title bar or collapsed rectangle toggles it. Most appearance properties forward to one
 * inner child graphic, raise a change event keyed by a static object, and have
 * ShouldSerialize/Reset pairs that compare against defaults captured from the first instance
 * built. While initializing, rectangle and origin values are parked in the Properties bag and
 * applied in EndInit. Layout keeps the content group at a stored origin and then adjusts scroll
 * offsets and margins, or grows the whole symbol when AutoBounds is on.
 */
using System;
using ILOG.Diagrammer;
using System.Drawing;
using ILOG.Diagrammer.GraphLayout;
using ILOG.Diagrammer.Util;
using System.ComponentModel;
using System.ComponentModel.Design;
using ILOG.Diagrammer.Design;
using System.Drawing.Design;

namespace ILOG.Diagrammer.Graphic {
	/// <summary>
	/// A diagram symbol that takes on a new role.
	/// Often used to break up the visual complexity of a graph by allowing
	/// graphs to be specified recursively.
	/// </summary>
    [LocalizedDescription("SubDiagramDescription")]
    [SelectionGraphic(typeof(SubDiagramSelectionGraphic))]
    [System.ComponentModel.Designer(
		"ILOG.Diagrammer.Design.SubDiagramDesigner, ILOG.Diagrammer.Design, Version=1.6.0.0, " +
		"Culture=neutral, PublicKeyToken=7906592bc7cc7340", typeof(IDesigner))]
    public class SubDiagram : UserSymbol, INestedGraph {
	    /// <summary>
	    /// Bit masks held together in the single flags field. Each is a distinct power of two (1,
	    /// 2, 4, 8), so they can be or-ed together, as the flags initializer does with this bit and
	    /// expanded.
	    /// </summary>
	    private const int autoSizeAfterGraphLayout = 1;

        private const int autoBounds = 2;

        /// <summary>
        /// Set while UpdateScrollbars runs so that bounds changes it causes cannot start a second,
        /// nested update.
        /// </summary>
        private const int updating = 4;

		private const int expanded = 8;

		/// <summary>
		/// Slack added to every width and height computed when the symbol is resized to fit its
		/// scrolled content, in both CorrectSubgraph and UpdateScrollbars.
		/// </summary>
		private const float EPSILON = 0.01f;

		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Visible only while Expanded is true. It docks titlePanel and fills the rest with
		/// scrollViewer, and its background, border and corner radius back the Expanded* appearance
		/// properties.
		/// </summary>
		private DockPanel expandedPanel;
		/// <summary>
		/// Text and text appearance of this rectangle back TitleText and TitleTextAppearance.
		/// </summary>
		private Rect title;
		/// <summary>
		/// Fill, stroke, radius, text and text appearance of this rectangle back the Collapsed*
		/// appearance properties.
		/// </summary>
		private Rect collapsedRect;
		/// <summary>
		/// Visible only while Expanded is false. It holds collapsedRect and the plus group, and
		/// starts out with Collapsed visibility to match the flag default.
		/// </summary>
		private DockPanel collapsedPanel;
		private Circle circle2;
		private Path path2;
		private Path path4;
		/// <summary>
		/// Default graphic of the collapse button, assigned by ResetCollapseButton and by the
		/// CollapseButton setter when an icon has neither graphic nor image.
		/// </summary>
		private Group minus;
		private Circle circle1;
		private Path path1;
		private Path path3;
		/// <summary>
		/// Default graphic of the expand button, used the same way by ResetExpandButton and the
		/// ExpandButton setter.
		/// </summary>
		private Group plus;
		private Path path5;
		/// <summary>
		/// Holds the nested diagram. It is the scroll viewer's content, the container for logical
		/// children and the collection exposed as SubDiagramObjects.
		/// </summary>
		private Group contentGroup;
		internal ScrollViewer scrollViewer;
		internal DockPanel titlePanel;
		private SubDiagramIcon collapseButton;
		private SubDiagramIcon expandButton;
		private SubDiagramIcon collapsedIcon;
		private SubDiagramIcon expandedIcon;
		/// <summary>
		/// Extra space kept around the content bounds. It is added in UpdateScrollbars and copied
		/// into the scroll viewer's margins when the viewer is fitted.
		/// </summary>
		private Margins contentMargins;
		/// <summary>
		/// Location that UpdateScrollbars moves contentGroup to. It is updated from the group's own
		/// location when the group is moved outside a layout pass.
		/// </summary>
		private Point2D contentOrigin;
		/// <summary>
		/// Shared appearance defaults. They are filled once from the first constructed instance and
		/// then read by every ShouldSerialize and Reset method below.
		/// </summary>
		private static Fill defaultTitleBackground;
		private static Stroke defaultTitleBorder;
		private static TextAppearance defaultTitleTextAppearance;
		private static Fill defaultCollapsedBackground;
        private static Stroke defaultCollapsedBorder;
        private static TextAppearance defaultCollapsedTextAppearance;
		private static Fill defaultExpandedBackground;
        private static Stroke defaultExpandedBorder;
		/// <summary>
		/// Templates built in the static constructor. Instances install copies of them and never
		/// the templates themselves.
		/// </summary>
		private static SubDiagramIcon defaultCollapseButton;
		private static SubDiagramIcon defaultExpandButton;
		private static SubDiagramIcon defaultExpandedIcon;
		private static SubDiagramIcon defaultCollapsedIcon;
		/// <summary>
		/// Keys into the Properties bag for values set during initialization and applied in
		/// EndInit.
		/// </summary>
		private static readonly object expandedRectangleProperty;
		private static readonly object collapsedRectangleProperty;
		private static readonly object contentOriginProperty;
		/// <summary>
		/// Keys for the Events handler list, one per change event raised by FireEvent.
		/// </summary>
		private static readonly object EventExpandedChanged;
		private static readonly object EventTitleVisibleChanged;
		private static readonly object EventTitlePositionChanged;
        private static readonly object EventTitleBackgroundChanged;
        private static readonly object EventTitleBorderChanged;
        private static readonly object EventTitleTextChanged;
        private static readonly object EventTitleTextAppearanceChanged;
        private static readonly object EventCollapsedBackgroundChanged;
        private static readonly object EventCollapsedBorderChanged;
        private static readonly object EventCollapsedRadiusChanged;
        private static readonly object EventCollapsedTextChanged;
        private static readonly object EventCollapsedTextAppearanceChanged;
        private static readonly object EventExpandedBackgroundChanged;
        private static readonly object EventExpandedBorderChanged;
        private static readonly object EventExpandedRadiusChanged;
        private static readonly object EventExpandedRectangleChanged;
        private static readonly object EventCollapsedRectangleChanged;
        private static readonly object EventCollapseButtonChanged;
        private static readonly object EventExpandButtonChanged;
        private static readonly object EventCollapsedIconChanged;
        private static readonly object EventExpandedIconChanged;
        private static readonly object EventContentMarginsChanged;
        private static readonly object EventAutoSizeAfterGraphLayoutChanged;
        private static readonly object EventHScrollBarChanged;
        private static readonly object EventVScrollBarChanged;
		private static readonly object EventContentOriginChanged;
		private static readonly object EventAutoBoundsChanged;

        /// <summary>
        /// Releases the resources used by this symbol.
        /// </summary>
        protected override void Dispose(bool disposing){
            // The container is disposed only on an explicit dispose, not when called with
            // disposing false.
            if (disposing && components != null){
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the fixed child tree. expandedPanel docks titlePanel (title text plus minus
        /// group) on top and fills the rest with scrollViewer, whose content is contentGroup.
        /// collapsedPanel holds collapsedRect and the plus group and starts hidden. Every container
        /// gets BeginInit before it is configured and EndInit afterwards, so each is told that
        /// setup is in progress until all children and settings are in place. Both titlePanel and
        /// collapsedRect get the same mouse-down handler, which lets a double click toggle the
        /// state.
        /// </summary>
        private void InitializeComponent() {
            LinearGradientFill linearGradientFill1 = new LinearGradientFill();
            TextAppearance textAppearance1 = new TextAppearance();
            Stroke stroke1 = new Stroke();
            LinearGradientFill linearGradientFill2 = new LinearGradientFill();
            LinearGradientFill linearGradientFill3 = new LinearGradientFill();
            Stroke stroke2 = new Stroke();
            LinearGradientFill linearGradientFill4 = new LinearGradientFill();
            this.expandedPanel = new ILOG.Diagrammer.Graphic.DockPanel();
            this.scrollViewer = new ILOG.Diagrammer.Graphic.ScrollViewer();
            this.contentGroup = new ILOG.Diagrammer.Graphic.Group();
            this.titlePanel = new ILOG.Diagrammer.Graphic.DockPanel();
            this.title = new ILOG.Diagrammer.Graphic.Rect();
            this.minus = new ILOG.Diagrammer.Graphic.Group();
            this.circle2 = new ILOG.Diagrammer.Graphic.Circle();
            this.path2 = new ILOG.Diagrammer.Graphic.Path();
            this.path4 = new ILOG.Diagrammer.Graphic.Path();
            this.collapsedRect = new ILOG.Diagrammer.Graphic.Rect();
            this.collapsedPanel = new ILOG.Diagrammer.Graphic.DockPanel();
            this.plus = new ILOG.Diagrammer.Graphic.Group();
            this.circle1 = new ILOG.Diagrammer.Graphic.Circle();
            this.path1 = new ILOG.Diagrammer.Graphic.Path();
            this.path3 = new ILOG.Diagrammer.Graphic.Path();
            this.path5 = new ILOG.Diagrammer.Graphic.Path();
            ((System.ComponentModel.ISupportInitialize)(this.expandedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titlePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapsedPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // expandedPanel
            // 
            this.expandedPanel.Background = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.White);
            this.expandedPanel.Border = new ILOG.Diagrammer.Stroke(System.Drawing.Color.Gray);
            this.expandedPanel.CornerRadius = new ILOG.Diagrammer.CornerRadius(5F, 5F, 5F, 5F);
            this.expandedPanel.Name = "expandedPanel";
            this.expandedPanel.Objects.Add(this.scrollViewer);
            this.expandedPanel.Objects.Add(this.titlePanel);
            this.expandedPanel.Rectangle = new ILOG.Diagrammer.Rectangle2D(320, 150, 240, 170);
            // 
            // scrollViewer
            // 
            this.scrollViewer.Background = null;
            this.scrollViewer.Content = this.contentGroup;
            this.expandedPanel.SetDock(this.scrollViewer, ILOG.Diagrammer.Graphic.DockStyle.Fill);
            this.scrollViewer.Name = "scrollViewer";
            this.scrollViewer.Rectangle = new ILOG.Diagrammer.Rectangle2D(0, 22, 240, 148);
            // 
            // contentGroup
            // 
            this.contentGroup.Name = "contentGroup";
            this.contentGroup.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, 1F, 1F);
            // 
            // titlePanel
            // 
            this.titlePanel.AutoSize = true;
            linearGradientFill1.EndColor = System.Drawing.Color.FromArgb(242, 242, 249);
            linearGradientFill1.P2 = new ILOG.Diagrammer.Point2D(1, 1);
            linearGradientFill1.StartColor = System.Drawing.Color.LightSteelBlue;
            this.titlePanel.Background = linearGradientFill1;
            this.titlePanel.Border = null;
            this.expandedPanel.SetDock(this.titlePanel, ILOG.Diagrammer.Graphic.DockStyle.Top);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Objects.Add(this.title);
            this.titlePanel.Objects.Add(this.minus);
            this.titlePanel.Rectangle = new ILOG.Diagrammer.Rectangle2D(0, 0, 240, 22);
            this.expandedPanel.SetVerticalAlignment(this.titlePanel, ILOG.Diagrammer.Graphic.VerticalAlignment.Center);
            this.titlePanel.MouseDown += new ILOG.Diagrammer.ObjectMouseEventHandler(this.titlePanel_MouseDown);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.titlePanel.SetDock(this.title, ILOG.Diagrammer.Graphic.DockStyle.Fill);
            this.title.Name = "title";
            this.title.Rectangle = new ILOG.Diagrammer.Rectangle2D(0F, 1.087402F, 218F, 19.8252F);
            this.title.Stroke = null;
            textAppearance1.HorizontalAlignment = ILOG.Diagrammer.HorizontalTextAlignment.Left;
            textAppearance1.Margins = new ILOG.Diagrammer.Margins(3, 3, 3, 3);
            this.title.TextAppearance = textAppearance1;
            this.titlePanel.SetVerticalAlignment(this.title, ILOG.Diagrammer.Graphic.VerticalAlignment.Center);
            // 
            // minus
            // 
            this.titlePanel.SetDock(this.minus, ILOG.Diagrammer.Graphic.DockStyle.Right);
            this.titlePanel.SetHorizontalAlignment(this.minus, ILOG.Diagrammer.Graphic.HorizontalAlignment.Center);
            this.titlePanel.SetMargins(this.minus, new ILOG.Diagrammer.Margins(3, 3, 3, 3));
            this.minus.Name = "minus";
            this.minus.Objects.Add(this.circle2);
            this.minus.Objects.Add(this.path2);
            this.minus.Objects.Add(this.path4);
            this.minus.ResizeMode = ILOG.Diagrammer.ResizeMode.Zoom;
            this.minus.Transform = new ILOG.Diagrammer.Transform(0.1089915F, 0F, 0F, 0.1089916F, 185.1521F, -60.61029F);
            this.titlePanel.SetVerticalAlignment(this.minus, ILOG.Diagrammer.Graphic.VerticalAlignment.Center);
            // 
            // circle2
            // 
            this.circle2.Center = new ILOG.Diagrammer.Point2D(100.287F, 199.84F);
            this.circle2.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.FromArgb(128, 128, 255));
            this.circle2.Name = "circle2";
            this.circle2.Radius = 34.144F;
            stroke1.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.Gray);
            stroke1.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
            stroke1.MiterLimit = 4F;
            stroke1.Width = 2.8222F;
            this.circle2.Stroke = stroke1;
            this.circle2.Transform = new ILOG.Diagrammer.Transform(2.149724F, 0F, 0F, 2.149724F, 186.7165F, 227.425F);
            // 
            // path2
            // 
            this.path2.Data.SetGeometry("M121.4246 167.8712C123.1285 167.8712 123.0434 168.23 123.0434 169.4902C123.0434 170.7504 " +
                    "123.0434 174.6029 123.0434 175.8631C123.0434 177.1234 123.1289 177.4821 121.4246 177.4822C" +
                    "117.2103 177.4819 107.2975 177.4822 103.0823 177.4822C101.378 177.4822 101.4634 177.1234 " +
                    "101.4634 175.8631C101.4634 174.6028 101.4634 170.7505 101.4634 169.4902C101.4634 168.2299 " +
                    "101.3782 167.8713 103.0823 167.8712C107.3003 167.8712 117.2064 167.8712 121.4246 167.8712z");
            this.path2.Data.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, 0F, 0F);
            this.path2.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.WhiteSmoke);
            this.path2.Name = "path2";
            this.path2.Stroke = null;
            this.path2.Transform = new ILOG.Diagrammer.Transform(3.779527F, 0F, 0F, 3.779527F, -21.40698F, 4.653709F);
            // 
            // path4
            // 
            this.path4.Data.SetGeometry("M112.1074 155.2886C120.7262 155.2886 127.8754 161.5883 129.2033 169.8332C117.3331 15" +
                    "9.842 98.40715 169.9925 100.9634 185.8609C97.18893 182.6838 94.78913 177.9254 94." +
                    "78913 172.6069C94.78913 163.0439 102.5444 155.2886 112.1074 155.2886z");
            this.path4.Data.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, 0F, 0F);
            linearGradientFill2.CoordinateSpace = ILOG.Diagrammer.CoordinateSpace.UserSpaceOnUse;
            linearGradientFill2.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            linearGradientFill2.GradientStops.Add(new ILOG.Diagrammer.GradientStop(System.Drawing.Color.FromArgb(255, 255, 255), 0.04195291F));
            linearGradientFill2.GradientStops.Add(new ILOG.Diagrammer.GradientStop(System.Drawing.Color.FromArgb(0, 255, 255, 255), 0.6592028F));
            linearGradientFill2.P1 = new ILOG.Diagrammer.Point2D(96.75551F, 153.7921F);
            linearGradientFill2.P2 = new ILOG.Diagrammer.Point2D(124.6668F, 189.4614F);
            linearGradientFill2.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            linearGradientFill2.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.path4.Fill = linearGradientFill2;
            this.path4.Name = "path4";
            this.path4.Stroke = null;
            this.path4.Transform = new ILOG.Diagrammer.Transform(3.779527F, 0F, 0F, 3.779527F, -21.40698F, 4.653709F);
            // 
            // collapsedRect
            // 
            this.collapsedPanel.SetDock(this.collapsedRect, ILOG.Diagrammer.Graphic.DockStyle.Fill);
            linearGradientFill3.EndColor = System.Drawing.Color.FromArgb(242, 242, 249);
            linearGradientFill3.P2 = new ILOG.Diagrammer.Point2D(1, 1);
            linearGradientFill3.StartColor = System.Drawing.Color.LightSteelBlue;
            this.collapsedRect.Fill = linearGradientFill3;
            this.collapsedPanel.SetMargins(this.collapsedRect, new ILOG.Diagrammer.Margins(1, 1, 1, 1));
            this.collapsedRect.Name = "collapsedRect";
            this.collapsedRect.Radius = new ILOG.Diagrammer.Size2D(5F, 5F);
            this.collapsedRect.Rectangle = new ILOG.Diagrammer.Rectangle2D(1, 1, 108, 48);
            this.collapsedRect.Stroke = new ILOG.Diagrammer.Stroke(System.Drawing.Color.Gray);
            this.collapsedRect.MouseDown += new ILOG.Diagrammer.ObjectMouseEventHandler(this.titlePanel_MouseDown);
            // 
            // collapsedPanel
            // 
            this.collapsedPanel.Background = null;
            this.collapsedPanel.Border = null;
            this.collapsedPanel.Name = "collapsedPanel";
            this.collapsedPanel.Objects.Add(this.collapsedRect);
            this.collapsedPanel.Objects.Add(this.plus);
            this.collapsedPanel.Rectangle = new ILOG.Diagrammer.Rectangle2D(385F, 210F, 110F, 50F);
            this.collapsedPanel.Visibility = ILOG.Diagrammer.Visibility.Collapsed;
            this.collapsedPanel.SetDock(this.plus, ILOG.Diagrammer.Graphic.DockStyle.Fill);
            this.collapsedPanel.SetHorizontalAlignment(this.plus, ILOG.Diagrammer.Graphic.HorizontalAlignment.Right);
            this.collapsedPanel.SetMargins(this.plus, new ILOG.Diagrammer.Margins(3, 3, 3, 3));
            this.plus.Name = "plus";
            this.plus.Objects.Add(this.circle1);
            this.plus.Objects.Add(this.path1);
            this.plus.Objects.Add(this.path3);
            this.plus.Objects.Add(this.path5);
            this.plus.ResizeMode = ILOG.Diagrammer.ResizeMode.Zoom;
            this.plus.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, -549.0001F, -177F);
            this.collapsedPanel.SetVerticalAlignment(this.plus, ILOG.Diagrammer.Graphic.VerticalAlignment.Top);
            // 
            // circle1
            // 
            this.circle1.Center = new ILOG.Diagrammer.Point2D(100.287F, 199.84F);
            this.circle1.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.FromArgb(128, 128, 255));
            this.circle1.Name = "circle1";
            this.circle1.Radius = 34.144F;
            stroke2.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.Gray);
            stroke2.LineJoin = System.Drawing.Drawing2D.LineJoin.MiterClipped;
            stroke2.MiterLimit = 4F;
            stroke2.Width = 2.8222F;
            this.circle1.Stroke = stroke2;
            this.circle1.Transform = new ILOG.Diagrammer.Transform(0.2343018F, 0F, 0F, 0.234302F, 624.5026F, 141.1771F);
            // 
            // path1
            // 
            this.path1.Data.SetGeometry("M121.4246 167.8712C123.1285 167.8712 123.0434 168.23 123.0434 169.4902C123.0434 170.7504 " +
                    "123.0434 174.6029 123.0434 175.8631C123.0434 177.1234 123.1289 177.4821 121.4246 177.4822C" +
                    "117.2103 177.4819 107.2975 177.4822 103.0823 177.4822C101.378 177.4822 101.4634 177.1234 " +
                    "101.4634 175.8631C101.4634 174.6028 101.4634 170.7505 101.4634 169.4902C101.4634 168.2299 " +
                    "101.3782 167.8713 103.0823 167.8712C107.3003 167.8712 117.2064 167.8712 121.4246 167.8712z");
            this.path1.Data.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, 0F, 0F);
            this.path1.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.WhiteSmoke);
            this.path1.Name = "path1";
            this.path1.Stroke = null;
            this.path1.Transform = new ILOG.Diagrammer.Transform(0.4119368F, 0F, 0F, 0.411937F, 601.8188F, 116.8969F);
            // 
            // path3
            // 
            this.path3.Data.SetGeometry("M112.1074 155.2886C120.7262 155.2886 127.8754 161.5883 129.2033 169.8332C117.3331 15" +
                    "9.842 98.40715 169.9925 100.9634 185.8609C97.18893 182.6838 94.78913 177.9254 94." +
                    "78913 172.6069C94.78913 163.0439 102.5444 155.2886 112.1074 155.2886z");
            this.path3.Data.Transform = new ILOG.Diagrammer.Transform(1F, 0F, 0F, 1F, 0F, 0F);
            linearGradientFill4.CoordinateSpace = ILOG.Diagrammer.CoordinateSpace.UserSpaceOnUse;
            linearGradientFill4.EndColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            linearGradientFill4.GradientStops.Add(new ILOG.Diagrammer.GradientStop(System.Drawing.Color.FromArgb(255, 255, 255), 0.04195291F));
            linearGradientFill4.GradientStops.Add(new ILOG.Diagrammer.GradientStop(System.Drawing.Color.FromArgb(0, 255, 255, 255), 0.6592028F));
            linearGradientFill4.P1 = new ILOG.Diagrammer.Point2D(96.75551F, 153.7921F);
            linearGradientFill4.P2 = new ILOG.Diagrammer.Point2D(124.6668F, 189.4614F);
            linearGradientFill4.StartColor = System.Drawing.Color.FromArgb(255, 255, 255);
            linearGradientFill4.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;
            this.path3.Fill = linearGradientFill4;
            this.path3.Name = "path3";
            this.path3.Stroke = null;
            this.path3.Transform = new ILOG.Diagrammer.Transform(0.4119368F, 0F, 0F, 0.411937F, 601.8188F, 116.8969F);
            // 
            // path5
            // 
            this.path5.Data.SetGeometry("M121.4246 167.8712C123.1285 167.8712 123.0434 168.23 123.0434 169.4902C123.0434 170.7504 " +
                    "123.0434 174.6029 123.0434 175.8631C123.0434 177.1234 123.1289 177.4821 121.4246 177.4822C" +
                    "117.2103 177.4819 107.2975 177.4822 103.0823 177.4822C101.378 177.4822 101.4634 177.1234 " +
                    "101.4634 175.8631C101.4634 174.6028 101.4634 170.7505 101.4634 169.4902C101.4634 168.2299 " +
                    "101.3782 167.8713 103.0823 167.8712C107.3003 167.8712 117.2064 167.8712 121.4246 167.8712z");
            this.path5.Data.Transform = new ILOG.Diagrammer.Transform(1F, 4.162659E-20F, 4.162902E-20F, 1.00068F, 25.18601F, -6.026545F);
            this.path5.Fill = new ILOG.Diagrammer.SolidFill(System.Drawing.Color.WhiteSmoke);
            this.path5.Name = "path5";
            this.path5.Stroke = null;
            this.path5.Transform = new ILOG.Diagrammer.Transform(2.522302E-17F, 0.411937F, -0.4119368F, 2.522303E-17F, 579.3657F, 244.65F);
            // 
            // SubDiagram
            // 
            this.ChildResizeMode = ILOG.Diagrammer.ResizeMode.Resize;
            this.DefaultSize = new ILOG.Diagrammer.Size2D(240F, 170F);
            this.KeepAspectRatio = false;
            this.Objects.Add(this.expandedPanel);
            this.Objects.Add(this.collapsedPanel);
            ((System.ComponentModel.ISupportInitialize)(this.expandedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scrollViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contentGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titlePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.collapsedPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        /// <summary>
        /// Allows children to be moved into and out of this symbol.
        /// </summary>
        protected internal override bool SupportsChildReparenting {
            get {
                return true;
            }
        }

		/// <summary>
		/// Creates one unique key object per stored property and event, then the default icon
		/// templates. The collapse button is docked right, the expand button is aligned right and
		/// top, the expanded icon is docked left and the collapsed icon is aligned top.
		/// </summary>
		static SubDiagram(){
			expandedRectangleProperty = new object();
			collapsedRectangleProperty = new object();
			contentOriginProperty = new object();
			EventExpandedChanged = new object();
			EventTitleVisibleChanged = new object();
			EventTitlePositionChanged = new object();
			EventTitleBackgroundChanged = new object();
			EventTitleBorderChanged = new object();
			EventTitleTextChanged = new object();
			EventTitleTextAppearanceChanged = new object();
			EventCollapsedBackgroundChanged = new object();
			EventCollapsedBorderChanged = new object();
			EventCollapsedRadiusChanged = new object();
			EventCollapsedTextChanged = new object();
			EventCollapsedTextAppearanceChanged = new object();
			EventExpandedBackgroundChanged = new object();
			EventExpandedBorderChanged = new object();
			EventExpandedRadiusChanged = new object();
			EventExpandedRectangleChanged = new object();
			EventCollapsedRectangleChanged = new object();
			EventCollapseButtonChanged = new object();
			EventExpandButtonChanged = new object();
			EventCollapsedIconChanged = new object();
			EventExpandedIconChanged = new object();
			EventContentMarginsChanged = new object();
			EventAutoSizeAfterGraphLayoutChanged = new object();
			EventHScrollBarChanged = new object();
			EventVScrollBarChanged = new object();
			EventContentOriginChanged = new object();
			EventAutoBoundsChanged = new object();
			defaultCollapseButton = new SubDiagramIcon();
			defaultCollapseButton.Dock = DockStyle.Right;
			defaultExpandButton = new SubDiagramIcon();
			defaultExpandButton.HorizontalAlignment = HorizontalAlignment.Right;

			defaultExpandButton.VerticalAlignment = VerticalAlignment.Top;
			defaultExpandedIcon = new SubDiagramIcon();
			defaultExpandedIcon.Dock = DockStyle.Left;
			defaultCollapsedIcon = new SubDiagramIcon();
			defaultCollapsedIcon.VerticalAlignment = VerticalAlignment.Top;
		}

		/// <summary>
		/// A new symbol starts expanded with auto-sizing after graph layout on, while autoBounds
		/// and updating start cleared. This matches the DefaultValue attributes of Expanded,
		/// AutoSizeAfterGraphLayout and AutoBounds.
		/// </summary>
		private ILOG.Diagrammer.Util.Flags flags =
            new ILOG.Diagrammer.Util.Flags(autoSizeAfterGraphLayout | expanded);

		/// <summary>
		/// The child tree must exist before anything else, because the Reset calls install icons
		/// into titlePanel and collapsedPanel, and their defaults refer to the minus and plus
		/// groups. The static defaults are captured after this, so they hold the appearance that
		/// InitializeComponent built.
		/// </summary>
		public SubDiagram()
			: base() {
			this.InitializeComponent();

			// The icon fields are still null here, so each setter skips Uninstall and just
			// installs a fresh copy of the template.
			this.ResetExpandButton();
			this.ResetCollapseButton();
			this.ResetCollapsedIcon();
			this.ResetExpandedIcon();
			// A null defaultTitleBackground marks that the defaults have not yet been captured.
			// Each default is a clone, so later edits to this instance's fills, strokes or text
			// appearances do not change the shared defaults.
			if (SubDiagram.defaultTitleBackground == null){
				SubDiagram.defaultTitleBackground = SubDiagram.CloneFill(this.TitleBackground);
				SubDiagram.defaultTitleBorder = SubDiagram.CloneStroke(this.TitleBorder);
				SubDiagram.defaultTitleTextAppearance = (TextAppearance)this.TitleTextAppearance.Clone();
				SubDiagram.defaultCollapsedBackground = SubDiagram.CloneFill(this.CollapsedBackground);
				SubDiagram.defaultCollapsedBorder = SubDiagram.CloneStroke(this.CollapsedBorder);
				SubDiagram.defaultCollapsedTextAppearance = (TextAppearance)this.CollapsedTextAppearance.Clone();
				SubDiagram.defaultExpandedBackground = SubDiagram.CloneFill(this.ExpandedBackground);
				SubDiagram.defaultExpandedBorder = SubDiagram.CloneStroke(this.ExpandedBorder);
			}
			// Hooks content and scroll bar events. It needs scrollViewer and contentGroup, which
			// InitializeComponent has just created.
			this.SetupScrolling();
			// Places the new symbol at the origin.
			this.Move(Point2D.Empty);
		}

		/// <summary>
		/// Returns null for null, so a property whose value is null keeps a null default.
		/// </summary>
		private static Fill CloneFill(Fill fill) {
			if (fill == null) {
				return null;
			}
			return (Fill)fill.Clone();
		}

		private static Stroke CloneStroke(Stroke stroke) {
			if (stroke == null) {
				return null;
			}
			return (Stroke)stroke.Clone();
		}

		/// <summary>
		/// Logical children are placed in contentGroup, inside the scroll viewer, rather than next
		/// to the two panels.
		/// </summary>
		protected override GraphicContainer GetContainerForLogicalChildren() {
			return this.contentGroup;
		}

		[LocalizedDescription("SubDiagram_Expanded_Description")]
		[DefaultValue(true)]
		[LocalizedCategory("Behavior")]
		public bool Expanded {
			get {
				return this.flags.GetFlag(expanded);
			}
			set {
				// Equal values return early, so no visibility change and no event happen.
				bool oldvalue = this.Expanded;
				if (value != oldvalue) {
					// Expanding switches the panels before setting the flag, and collapsing sets
					// the flag first. SetChildBounds reads Expanded to decide which panel to treat
					// as hidden, so keep this order when editing.
					if (value) {
                        this.expandedPanel.Visibility = Visibility.Visible;
                        this.collapsedPanel.Visibility = Visibility.Collapsed;
						this.flags.SetFlag(expanded, value);
					}
					else {
						this.flags.SetFlag(expanded, value);
                        this.expandedPanel.Visibility = Visibility.Collapsed;
                        this.collapsedPanel.Visibility = Visibility.Visible;
					}
					// Raised only after both the flag and the visibilities hold the new state.
					this.OnExpandedChanged(oldvalue, value);
				}
			}
		}

		/// <summary>
		/// Override to react to the change, and call the base method so that ExpandedChanged
		/// handlers still run. The same applies to every On...Changed method below.
		/// </summary>
		protected virtual void OnExpandedChanged(bool oldvalue, bool newvalue) {
			this.FireEvent(SubDiagram.EventExpandedChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_ExpandedChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ExpandedChanged {
			// Handlers are stored in the shared Events list under the static key, and FireEvent
			// looks them up by that key.
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedChanged, value);
			}
		}

		[LocalizedDescription("SubDiagram_TitleVisible_Description")]
		[DefaultValue(true)]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public bool TitleVisible {
			// No separate field: the value is read from the title panel's visibility, and false
			// maps to Collapsed.
			get {
				return this.titlePanel.Visibility == Visibility.Visible;
			}
			set {
				bool oldvalue = this.TitleVisible;
				if (value != oldvalue) {
					this.titlePanel.Visibility = (value ? Visibility.Visible : Visibility.Collapsed);
					this.OnTitleVisibleChanged(oldvalue, value);
				}
			}
		}

		protected virtual void OnTitleVisibleChanged(bool oldvalue, bool newvalue) {
			this.FireEvent(SubDiagram.EventTitleVisibleChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_TitleVisibleChanged_Description")]
		public event EventHandler TitleVisibleChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventTitleVisibleChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitleVisibleChanged, value);
			}
		}

		[LocalizedDescription("SubDiagram_TitlePosition_Description")]
		[DefaultValue(DockStyle.Top)]
		[Localizable(true)]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public DockStyle TitlePosition {
			get {
				// The position is the title panel's dock style inside expandedPanel.
				return this.expandedPanel.GetDock(this.titlePanel);
			}
			set {
				DockStyle oldvalue = this.TitlePosition;
				if (value != oldvalue) {
					this.expandedPanel.SetDock(this.titlePanel, value);
					float num;
					// A horizontal title is centered and left unrotated. A side title is stretched
					// and turned: Left gives -90 degrees and Right gives 90. For example, setting
					// Left stores Transform(-90, Point2D.Empty) on titlePanel.
					if (value == DockStyle.Top || value == DockStyle.Bottom) {
						this.expandedPanel.SetVerticalAlignment(this.titlePanel, VerticalAlignment.Center);
						num = 0f;
					}
					else {
						this.expandedPanel.SetVerticalAlignment(this.titlePanel, VerticalAlignment.Stretch);
						num = (float)((value == DockStyle.Left) ? (-90) : 90);
					}
					// Top and Bottom reset titlePanel to identity, which removes any rotation left
					// from an earlier side position.
					this.titlePanel.Transform = ((num != 0f) ? new Transform(num, Point2D.Empty) : Transform.Identity);
					// The button and icon recompute their transforms from the newly rotated title
					// panel.
					if (this.collapseButton != null) {

						this.collapseButton.SetTransform();
					}
					if (this.expandedIcon != null) {
						this.expandedIcon.SetTransform();
					}
					this.OnTitlePositionChanged(oldvalue, value);
				}
			}
		}

		protected virtual void OnTitlePositionChanged(DockStyle oldvalue, DockStyle newvalue) {
			this.FireEvent(SubDiagram.EventTitlePositionChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_TitlePositionChanged_Description")]
		public event EventHandler TitlePositionChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventTitlePositionChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitlePositionChanged, value);
			}
		}
		[LocalizedDescription("SubDiagram_TitleBackground_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[Localizable(true)]
		public Fill TitleBackground{
			get {
				return this.titlePanel.Background;
			}
			set {
				Fill oldvalue = this.TitleBackground;
				// The event fires only when the new value differs from the current one by !=. All
				// the Fill, Stroke and TextAppearance setters below follow this rule.
				if (value != oldvalue) {
					this.titlePanel.Background = value;
					this.OnTitleBackgroundChanged(oldvalue, value);
				}
			}
		}

		/// <summary>
		/// The component model finds private ShouldSerialize and Reset methods by name. The
		/// property is written out only when it differs from the default captured by the first
		/// instance, using object.Equals.
		/// </summary>
		private bool ShouldSerializeTitleBackground(){
			return !object.Equals(this.TitleBackground, SubDiagram.defaultTitleBackground);
		}

		private void ResetTitleBackground(){
			// Assigns a clone, so editing this instance's background later cannot change the
			// shared default.
			this.TitleBackground = SubDiagram.CloneFill(SubDiagram.defaultTitleBackground);
		}
		protected virtual void OnTitleBackgroundChanged(Fill oldvalue, Fill newvalue){
			this.FireEvent(SubDiagram.EventTitleBackgroundChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_TitleBackgroundChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler TitleBackgroundChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventTitleBackgroundChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitleBackgroundChanged, value);
			}
		}
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_TitleBorder_Description")]
		public Stroke TitleBorder{
			get {
				return this.titlePanel.Border;
			}
			set {
				Stroke oldvalue = this.TitleBorder;
				if (value != oldvalue) {
					this.titlePanel.Border = value;
					this.OnTitleBorderChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeTitleBorder(){
			return !object.Equals(this.TitleBorder, SubDiagram.defaultTitleBorder);
		}

		private void ResetTitleBorder(){
			this.TitleBorder = SubDiagram.CloneStroke(SubDiagram.defaultTitleBorder);
		}
		protected virtual void OnTitleBorderChanged(Stroke oldvalue, Stroke newvalue){
			this.FireEvent(SubDiagram.EventTitleBorderChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_TitleBorderChanged_Description")]
		public event EventHandler TitleBorderChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventTitleBorderChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitleBorderChanged, value);
			}
		}
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_TitleText_Description")]
		[DefaultValue("")]
		[Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string TitleText{
			get {
				// Text is held by the title rectangle, which is auto-sized within the title panel.
				return this.title.Text;
			}
			set {
				string oldvalue = this.TitleText;
				if (value != oldvalue) {
					this.title.Text = value;
					this.OnTitleTextChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnTitleTextChanged(string oldvalue, string newvalue){
			this.FireEvent(SubDiagram.EventTitleTextChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_TitleTextChanged_Description")]
		public event EventHandler TitleTextChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventTitleTextChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitleTextChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[LocalizedDescription("SubDiagram_TitleTextAppearance_Description")]
		public TextAppearance TitleTextAppearance{
			get {
				return this.title.TextAppearance;
			}
			set {
				TextAppearance oldvalue = this.TitleTextAppearance;
				if (value != oldvalue) {
					this.title.TextAppearance = value;
					this.OnTitleTextAppearanceChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeTitleTextAppearance(){
			// Compares against the clone taken at first construction. Because the constructor
			// called Clone on it, this default is never null, and the Reset method below can clone
			// it without a null check.
			return !object.Equals(this.TitleTextAppearance, SubDiagram.defaultTitleTextAppearance);
		}

		private void ResetTitleTextAppearance(){
			this.TitleTextAppearance = (TextAppearance)SubDiagram.defaultTitleTextAppearance.Clone();
		}
		protected virtual void OnTitleTextAppearanceChanged(TextAppearance oldvalue, TextAppearance newvalue){
			this.FireEvent(SubDiagram.EventTitleTextAppearanceChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_TitleTextAppearanceChanged_Description")]
		public event EventHandler TitleTextAppearanceChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventTitleTextAppearanceChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventTitleTextAppearanceChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_CollapsedBackground_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		public Fill CollapsedBackground{
			get {
				// Every Collapsed* appearance value lives on collapsedRect, so it shows only while
				// collapsed.
				return this.collapsedRect.Fill;
			}
			set {
				Fill oldvalue = this.CollapsedBackground;
				if (value != oldvalue) {
					this.collapsedRect.Fill = value;
					this.OnCollapsedBackgroundChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeCollapsedBackground(){
			return !object.Equals(this.CollapsedBackground, SubDiagram.defaultCollapsedBackground);
		}

		private void ResetCollapsedBackground(){
			this.CollapsedBackground = SubDiagram.CloneFill(SubDiagram.defaultCollapsedBackground);
		}
		protected virtual void OnCollapsedBackgroundChanged(Fill oldvalue, Fill newvalue){
			this.FireEvent(SubDiagram.EventCollapsedBackgroundChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedBackgroundChanged_Description")]
		public event EventHandler CollapsedBackgroundChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedBackgroundChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedBackgroundChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		[LocalizedDescription("SubDiagram_CollapsedBorder_Description")]
		public Stroke CollapsedBorder{
			get {
				return this.collapsedRect.Stroke;
			}
			set {
				Stroke oldvalue = this.CollapsedBorder;
				if (value != oldvalue) {
					this.collapsedRect.Stroke = value;
					this.OnCollapsedBorderChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeCollapsedBorder(){
			return !object.Equals(this.CollapsedBorder, SubDiagram.defaultCollapsedBorder);
		}

		private void ResetCollapsedBorder(){
			this.CollapsedBorder = SubDiagram.CloneStroke(SubDiagram.defaultCollapsedBorder);
		}
		protected virtual void OnCollapsedBorderChanged(Stroke oldvalue, Stroke newvalue){
			this.FireEvent(SubDiagram.EventCollapsedBorderChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedBorderChanged_Description")]
		public event EventHandler CollapsedBorderChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedBorderChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedBorderChanged, value);
			}
		}
		[LocalizedDescription("SubDiagram_CollapsedRadius_Description")]
		[Localizable(true)]
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		[DefaultValue(typeof(Size2D), "5,5")]
		public Size2D CollapsedRadius{
			// No ShouldSerialize method is needed here, because the DefaultValue of 5,5 matches
			// the radius set in InitializeComponent.
			get {
				return this.collapsedRect.Radius;
			}
			set {
				Size2D oldvalue = this.CollapsedRadius;
				if (value != oldvalue) {
					this.collapsedRect.Radius = value;
					this.OnCollapsedRadiusChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnCollapsedRadiusChanged(Size2D oldvalue, Size2D newvalue){
			this.FireEvent(SubDiagram.EventCollapsedRadiusChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedRadiusChanged_Description")]
		public event EventHandler CollapsedRadiusChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedRadiusChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedRadiusChanged, value);
			}
		}
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		[LocalizedDescription("SubDiagram_CollapsedText_Description")]
		[DefaultValue("")]
		[Localizable(true)]
		public string CollapsedText{
			get {
				// Empty by default, so the collapsed rectangle shows no text until this property
				// is set.
				return this.collapsedRect.Text;
			}
			set {
				string oldvalue = this.CollapsedText;
				if (value != oldvalue) {
					this.collapsedRect.Text = value;
					this.OnCollapsedTextChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnCollapsedTextChanged(string oldvalue, string newvalue){
			this.FireEvent(SubDiagram.EventCollapsedTextChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedTextChanged_Description")]
		public event EventHandler CollapsedTextChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedTextChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedTextChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_CollapsedTextAppearance_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		public TextAppearance CollapsedTextAppearance{
			get {
				return this.collapsedRect.TextAppearance;
			}
			set {
				TextAppearance oldvalue = this.CollapsedTextAppearance;
				if (value != oldvalue) {
					this.collapsedRect.TextAppearance = value;
					this.OnCollapsedTextAppearanceChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeCollapsedTextAppearance(){
			return !object.Equals(this.CollapsedTextAppearance, SubDiagram.defaultCollapsedTextAppearance);
		}

		private void ResetCollapsedTextAppearance(){
			this.CollapsedTextAppearance = (TextAppearance)SubDiagram.defaultCollapsedTextAppearance.Clone();
		}
		protected virtual void OnCollapsedTextAppearanceChanged(TextAppearance oldvalue, TextAppearance newvalue){
			this.FireEvent(SubDiagram.EventCollapsedTextAppearanceChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedTextAppearanceChanged_Description")]
		public event EventHandler CollapsedTextAppearanceChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedTextAppearanceChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedTextAppearanceChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_ExpandedBackground_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public Fill ExpandedBackground{
			get {
				// Backs the fill behind the title and the scrolled content while expanded.
				return this.expandedPanel.Background;
			}
			set {
				Fill oldvalue = this.ExpandedBackground;
				if (value != oldvalue) {
					this.expandedPanel.Background = value;
					this.OnExpandedBackgroundChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeExpandedBackground(){
			return !object.Equals(this.ExpandedBackground, SubDiagram.defaultExpandedBackground);
		}

		private void ResetExpandedBackground(){
			this.ExpandedBackground = SubDiagram.CloneFill(SubDiagram.defaultExpandedBackground);
		}
		protected virtual void OnExpandedBackgroundChanged(Fill oldvalue, Fill newvalue){
			this.FireEvent(SubDiagram.EventExpandedBackgroundChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_ExpandedBackgroundChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ExpandedBackgroundChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedBackgroundChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedBackgroundChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[LocalizedDescription("SubDiagram_ExpandedBorder_Description")]
		public Stroke ExpandedBorder{
			get {
				return this.expandedPanel.Border;
			}
			set {
				Stroke oldvalue = this.ExpandedBorder;
				if (value != oldvalue) {
					this.expandedPanel.Border = value;
					this.OnExpandedBorderChanged(oldvalue, value);
				}
			}
		}

		private bool ShouldSerializeExpandedBorder(){
			return !object.Equals(this.ExpandedBorder, SubDiagram.defaultExpandedBorder);
		}

		private void ResetExpandedBorder(){
			this.ExpandedBorder = SubDiagram.CloneStroke(SubDiagram.defaultExpandedBorder);
		}
		protected virtual void OnExpandedBorderChanged(Stroke oldvalue, Stroke newvalue){
			this.FireEvent(SubDiagram.EventExpandedBorderChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_ExpandedBorderChanged_Description")]
		public event EventHandler ExpandedBorderChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedBorderChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedBorderChanged, value);
			}
		}
		[LocalizedDescription("SubDiagram_ExpandedRadius_Description")]
		[DefaultValue(typeof(CornerRadius), "5,5,5,5")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[Localizable(true)]
		public CornerRadius ExpandedRadius {
			get {
				// Corner radius of the expanded panel, 5 on each corner by default as
				// InitializeComponent sets.
				return this.expandedPanel.CornerRadius;
			}
			set {
				CornerRadius oldvalue = this.ExpandedRadius;
				if (value != oldvalue) {
					this.expandedPanel.CornerRadius = value;
					this.OnExpandedRadiusChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnExpandedRadiusChanged(CornerRadius oldvalue, CornerRadius newvalue){
			this.FireEvent(SubDiagram.EventExpandedRadiusChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_ExpandedRadiusChanged_Description")]
		public event EventHandler ExpandedRadiusChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedRadiusChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedRadiusChanged, value);
			}
		}
		[Localizable(true)]
		[LocalizedDescription("SubDiagram_ExpandedRectangle_Description")]
		[LocalizedCategory("Geometry")]
		public Rectangle2D ExpandedRectangle{
			get {
				// While initializing, the stored value, or Rectangle2D.Empty if none was set.
				// Otherwise the panel's rectangle mapped through ChildTransform into this symbol's
				// coordinates.
				if (this.IsInitializing) {
					object obj = this.Properties[SubDiagram.expandedRectangleProperty];
					if (obj != null) {
						return (Rectangle2D)obj;
					}
					return Rectangle2D.Empty;
				}
				else {
					return this.ChildTransform.TransformRectangle(this.expandedPanel.Rectangle);
				}
			}
			set {
				// oldvalue comes from the getter, so during initialization it is compared against
				// the value in the bag, not the panel.
				Rectangle2D oldvalue = this.ExpandedRectangle;
				if (value != oldvalue) {
					// During initialization only the bag is written; EndInit applies it later, so
					// no layout or event happens yet.
					if (this.IsInitializing) {
						this.Properties[SubDiagram.expandedRectangleProperty] = value;
					}
					else {
						// Converts back into child coordinates. For example, if ChildTransform
						// scales by 2, a value of 0,0,200,100 is stored on the panel as
						// 0,0,100,50.
						this.expandedPanel.Rectangle = this.ChildTransform.Inverse().TransformRectangle(value);
						this.InvalidateLayout();
						this.OnExpandedRectangleChanged(oldvalue, value);
					}
				}
			}
		}

		protected virtual void OnExpandedRectangleChanged(Rectangle2D oldvalue, Rectangle2D newvalue){
			this.FireEvent(SubDiagram.EventExpandedRectangleChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_ExpandedRectangleChanged_Description")]
		public event EventHandler ExpandedRectangleChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedRectangleChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedRectangleChanged, value);
			}
		}
		[LocalizedCategory("Geometry")]
		[LocalizedDescription("SubDiagram_CollapsedRectangle_Description")]
		[Localizable(true)]
		public Rectangle2D CollapsedRectangle{
			get {
				// Same scheme as ExpandedRectangle: the bag while initializing, otherwise
				// collapsedPanel's rectangle through ChildTransform.
				if (this.IsInitializing) {
					object obj = this.Properties[SubDiagram.collapsedRectangleProperty];
					if (obj != null) {
						return (Rectangle2D)obj;
					}
					return Rectangle2D.Empty;
				}
				else {
					return this.ChildTransform.TransformRectangle(this.collapsedPanel.Rectangle);
				}
			}
			set {
				Rectangle2D oldvalue = this.CollapsedRectangle;
				if (value != oldvalue) {
					if (this.IsInitializing) {
						this.Properties[SubDiagram.collapsedRectangleProperty] = value;
					}
					else {
						// Mapped back through the inverse transform, then layout is invalidated
						// before the event is raised.
						this.collapsedPanel.Rectangle = this.ChildTransform.Inverse().TransformRectangle(value);
						this.InvalidateLayout();
						this.OnCollapsedRectangleChanged(oldvalue, value);
					}
				}
			}
		}
		protected virtual void OnCollapsedRectangleChanged(Rectangle2D oldvalue, Rectangle2D newvalue){
			this.FireEvent(SubDiagram.EventCollapsedRectangleChanged, EventArgs.Empty);
		}
		[LocalizedDescription("SubDiagram_CollapsedRectangleChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CollapsedRectangleChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedRectangleChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedRectangleChanged, value);
			}
		}
		[LocalizedDescription("SubDiagram_CollapseButton_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public SubDiagramIcon CollapseButton{
			get {
				return this.collapseButton;
			}
			set {
				// Null is rejected, and the constructor installs a default, so after construction
				// this field is never null. ShouldSerializeCollapseButton and
				// ShouldDispatchSelectionEvents rely on that.
				if (value == null) {
					throw new ArgumentException("Value cannot be null.");
				}
				SubDiagramIcon obj = this.collapseButton;
				if (value != obj) {
					// The old button is removed from titlePanel before the new one is installed in
					// the same panel.
					if (this.collapseButton != null) {
						this.collapseButton.Uninstall(this.titlePanel);
					}
					this.collapseButton = value;
					if (this.collapseButton != null) {
						// An icon with neither a graphic nor an image is changed in place to use
						// the minus group, so the caller's instance is modified.
						if (this.collapseButton.GraphicObject == null && this.collapseButton.Image == null) {
							this.collapseButton.GraphicObject = this.minus;
						}
						// Both buttons pass true here, while CollapsedIcon and ExpandedIcon pass
						// false.
						this.collapseButton.Install(this, this.titlePanel, true);
					}
					this.OnCollapseButtonChanged(obj, value);
				}
			}
		}

		/// <summary>
		/// The button is written out if it differs from the template, or if its graphic is anything
		/// other than this instance's minus group. A fresh result of ResetCollapseButton has the
		/// minus group as its graphic.
		/// </summary>
		private bool ShouldSerializeCollapseButton(){
            return !object.Equals(this.collapseButton,
                                  SubDiagram.defaultCollapseButton) ||
                    this.collapseButton.GraphicObject != this.minus;
		}

		private void ResetCollapseButton(){
			// A copy is installed so the shared template never becomes part of one symbol's child
			// tree. The minus graphic is set on the copy because the template has none.
			SubDiagramIcon icon = SubDiagram.defaultCollapseButton.Copy();
			icon.GraphicObject = this.minus;
			this.CollapseButton = icon;
		}
		protected virtual void OnCollapseButtonChanged(SubDiagramIcon oldvalue, SubDiagramIcon newvalue){
			this.FireEvent(SubDiagram.EventCollapseButtonChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_CollapseButtonChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler CollapseButtonChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapseButtonChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapseButtonChanged, value);
			}
		}
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		[LocalizedDescription("SubDiagram_ExpandButton_Description")]
		public SubDiagramIcon ExpandButton{
			get {
				return this.expandButton;
			}
			set {
				if (value == null) {
					throw new ArgumentException("Value cannot be null.");
				}
				SubDiagramIcon obj = this.expandButton;
				if (value != obj) {
					if (this.expandButton != null) {
						// The expand button lives in collapsedPanel, so it is removed from and
						// installed into that panel.
						this.expandButton.Uninstall(this.collapsedPanel);
					}
					this.expandButton = value;
					if (this.expandButton != null) {
						// Same fallback as the collapse button, using the plus group.
						if (this.expandButton.GraphicObject == null && this.expandButton.Image == null) {
							this.expandButton.GraphicObject = this.plus;
						}
						this.expandButton.Install(this, this.collapsedPanel, true);
					}
					this.OnExpandButtonChanged(obj, value);
				}
			}
		}

		private bool ShouldSerializeExpandButton(){
            return !object.Equals(this.expandButton,
                                SubDiagram.defaultExpandButton) ||
            this.expandButton.GraphicObject != this.plus;
        }

		private void ResetExpandButton(){
			SubDiagramIcon icon = SubDiagram.defaultExpandButton.Copy();
			icon.GraphicObject = this.plus;
			this.ExpandButton = icon;
		}
		protected virtual void OnExpandButtonChanged(SubDiagramIcon oldvalue, SubDiagramIcon newvalue){
			this.FireEvent(SubDiagram.EventExpandButtonChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_ExpandButtonChanged_Description")]
		public event EventHandler ExpandButtonChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventExpandButtonChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandButtonChanged, value);
			}
		}
		[LocalizedCategory("SubDiagram_Appearance_Collapsed")]
		[LocalizedDescription("SubDiagram_CollapsedIcon_Description")]
		public SubDiagramIcon CollapsedIcon{
			get {
				return this.collapsedIcon;
			}
			set {
				if (value == null) {
					throw new ArgumentException("Value cannot be null.");
				}
				SubDiagramIcon obj = this.collapsedIcon;
				if (value != obj) {
					if (this.collapsedIcon != null) {
						this.collapsedIcon.Uninstall(this.collapsedPanel);
					}
					this.collapsedIcon = value;
					if (this.collapsedIcon != null) {
						// Unlike the buttons, the collapsed icon gets no default graphic, so one
						// with neither graphic nor image is installed as it is.
						this.collapsedIcon.Install(this, this.collapsedPanel, false);
					}
					this.OnCollapsedIconChanged(obj, value);
				}
			}
		}
		private bool ShouldSerializeCollapsedIcon(){
            // The template has no graphic, so any graphic set on the icon forces it to be written
            // out.
            return !object.Equals(this.collapsedIcon,
                                  SubDiagram.defaultCollapsedIcon) ||
                    this.collapsedIcon.GraphicObject != null;
		}

		private void ResetCollapsedIcon(){
			this.CollapsedIcon = SubDiagram.defaultCollapsedIcon.Copy();
		}
		protected virtual void OnCollapsedIconChanged(SubDiagramIcon oldvalue, SubDiagramIcon newvalue){
			this.FireEvent(SubDiagram.EventCollapsedIconChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_CollapsedIconChanged_Description")]
		public event EventHandler CollapsedIconChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventCollapsedIconChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventCollapsedIconChanged, value);
			}
		}
		[LocalizedDescription("SubDiagram_ExpandedIcon_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public SubDiagramIcon ExpandedIcon{
			get {
				return this.expandedIcon;
			}
			set {
				if (value == null) {
					throw new ArgumentException("Value cannot be null.");
				}
				SubDiagramIcon obj = this.expandedIcon;
				if (value != obj) {
					if (this.expandedIcon != null) {
						this.expandedIcon.Uninstall(this.titlePanel);
					}
					this.expandedIcon = value;
					if (this.expandedIcon != null) {
						this.expandedIcon.Install(this, this.titlePanel, false);
					}
					this.OnExpandedIconChanged(obj, value);
				}
			}
		}

		private bool ShouldSerializeExpandedIcon(){
			// Same rule as CollapsedIcon: written out when it differs from the template or carries
			// a graphic.
			return !object.Equals(this.expandedIcon, SubDiagram.defaultExpandedIcon) || this.expandedIcon.GraphicObject != null;
		}

		private void ResetExpandedIcon(){
			this.ExpandedIcon = SubDiagram.defaultExpandedIcon.Copy();
		}
		protected virtual void OnExpandedIconChanged(SubDiagramIcon oldvalue, SubDiagramIcon newvalue){
			this.FireEvent(SubDiagram.EventExpandedIconChanged, EventArgs.Empty);
		}
		[LocalizedDescription("SubDiagram_ExpandedIconChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ExpandedIconChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventExpandedIconChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventExpandedIconChanged, value);
			}
		}
		[Browsable(false)]
		public new Rectangle2D Rectangle{
			get {
				return base.Rectangle;
			}
			set {
				base.Rectangle = value;
			}
		}

		private bool ShouldSerializeRectangle(){
			return false;
		}

		protected override void SetChildBounds(GraphicObject obj, Rectangle2D rect){
			// Outside initialization, the hidden panel is only recentered on the new rectangle and
			// keeps its size. For example, resizing an expanded symbol to 400x300 around center
			// (200,150) moves the collapsed 110x50 panel to that center without resizing it. The
			// visible panel and every other child get the base behavior.
			if (!this.IsInitializing && ((!this.Expanded && obj == this.expandedPanel) || (this.Expanded && obj == this.collapsedPanel))) {
				obj.Move(rect.Center, System.Drawing.ContentAlignment.MiddleCenter);
			}
			else {
				base.SetChildBounds(obj, rect);
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Collection<GraphicObject> SubDiagramObjects {
			get {
				return this.contentGroup.Objects;
			}
		}

		private bool ShouldSerializeSubDiagramObjects(){
			return this.contentGroup.Objects.Count > 0;
		}
		[Localizable(true)]
		[DefaultValue(typeof(Margins), "0")]
		[LocalizedDescription("SubDiagram_ContentMargins_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public Margins ContentMargins{
			get {
				return this.contentMargins;
			}
			set {
				Margins oldvalue = this.contentMargins;
				// Layout is invalidated so UpdateScrollbars reapplies the margins, then the event
				// fires.
				if (!value.Equals(oldvalue)) {
					this.contentMargins = value;
					this.InvalidateLayout();
					this.OnContentMarginsChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnContentMarginsChanged(Margins oldvalue, Margins newvalue){
			this.FireEvent(SubDiagram.EventContentMarginsChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_ContentMarginsChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler ContentMarginsChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventContentMarginsChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventContentMarginsChanged, value);
			}
		}
		/// <summary>
		/// Graph layout may be run on this symbol's contents.
		/// </summary>
		public override bool SupportsGraphLayout() {
			return true;
		}

		[LocalizedDescription("SubDiagram_AutoSizeAfterGraphLayout_Description")]
		[LocalizedCategory("GraphicContainer_GraphLayoutCategory")]
		[DefaultValue(true)]
		public bool AutoSizeAfterGraphLayout{
			get {
				// When set, CorrectSubgraph resizes the symbol to fit its content after a graph
				// layout. It is on by default.
				return this.flags.GetFlag(autoSizeAfterGraphLayout);
			}
			set {
				bool oldvalue = this.AutoSizeAfterGraphLayout;
				if (value != oldvalue) {
					this.flags.SetFlag(autoSizeAfterGraphLayout, value);
					this.OnAutoSizeAfterGraphLayoutChanged(oldvalue, value);
				}
			}
		}

		protected virtual void OnAutoSizeAfterGraphLayoutChanged(bool oldvalue, bool newvalue) {
			this.FireEvent(SubDiagram.EventAutoSizeAfterGraphLayoutChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_AutoSizeAfterGraphLayoutChanged_Description")]
		public event EventHandler AutoSizeAfterGraphLayoutChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventAutoSizeAfterGraphLayoutChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventAutoSizeAfterGraphLayoutChanged, value);
			}
		}

		/// <summary>
		/// An expanded symbol is laid out as a subgraph with its contents, and a collapsed one as a
		/// single node.
		/// </summary>
		NestedGraphMode INestedGraph.NestedGraphMode {
			get {
				if (this.Expanded) {
					return NestedGraphMode.Subgraph;
				}
				return NestedGraphMode.Node;
			}
		}

		/// <summary>
		/// Moves the content so its top-left sits at the content margins. With auto-sizing on, it
		/// fits the scroll viewer to the content and resizes the symbol by the viewer's growth,
		/// keeping the chrome around it. For example, symbol 240x170 with viewer 240x148 fitted to
		/// 300x200 becomes 300.01 x 222.01.
		/// </summary>
		void INestedGraph.CorrectSubgraph(ILOG.Diagrammer.GraphLayout.GraphLayout layout) {
			this.contentGroup.Move(new Point2D(this.contentMargins.Left, this.contentMargins.Top));
			if (this.flags.GetFlag(autoSizeAfterGraphLayout)) {
				Rectangle2D bounds = this.Bounds;
				Rectangle2D bounds2 = this.scrollViewer.Bounds;
				// The margins are set before FitToSize so the fitted size includes them.
				this.scrollViewer.ContentMargins = this.contentMargins;
				this.scrollViewer.FitToSize();
				Rectangle2D bounds3 = this.scrollViewer.Bounds;
				this.Resize(bounds3.Width + bounds.Width - bounds2.Width + EPSILON, bounds3.Height + bounds.Height - bounds2.Height + EPSILON);
			}
		}

		/// <summary>
		/// True for a button graphic or any of its descendants, and for either scroll bar. It
		/// dereferences both buttons, which the setters keep non-null.
		/// </summary>
		protected internal override bool ShouldDispatchSelectionEvents(GraphicObject child) {
			return child == this.collapseButton.GraphicObject || (this.collapseButton.GraphicObject is GraphicContainer && child.IsDescendantOf((GraphicContainer)this.collapseButton.GraphicObject)) || child == this.expandButton.GraphicObject || (this.expandButton.GraphicObject is GraphicContainer && child.IsDescendantOf((GraphicContainer)this.expandButton.GraphicObject)) || child == this.scrollViewer.HorizontalScrollBar || child == this.scrollViewer.VerticalScrollBar;
		}

		protected internal override bool SupportsMultipleChildSelection {
			get {
				return true;
			}
		}

		/// <summary>
		/// A multiple selection starts only when expanded and the click lands on the scroll viewer,
		/// the area showing the nested content.
		/// </summary>
		internal override bool ShouldStartMultipleChildrenSelection(GraphicObject child) {
			return this.Expanded && child == this.scrollViewer;
		}

		protected override void OnBoundsChanged(EventArgs args) {
			// After the base handling, the button and icon recompute their transforms for the new
			// bounds, as TitlePosition also does.
			base.OnBoundsChanged(args);
			if (this.collapseButton != null) {
				this.collapseButton.SetTransform();
			}
			if (this.expandedIcon != null) {
				this.expandedIcon.SetTransform();
			}
		}

		/// <summary>
		/// Wired to both titlePanel and collapsedRect, so a double click toggles from either state.
		/// Single and triple clicks do nothing.
		/// </summary>
		private void titlePanel_MouseDown(object sender, ObjectMouseEventArgs e) {
			if (e.Clicks == 2) {
				this.ToggleExpanded();
			}
		}

		/// <summary>
		/// When the symbol has a Site, the change to Expanded is bracketed by component changing
		/// and changed notifications.
		/// </summary>
		internal void ToggleExpanded() {
			if (this.Site != null) {
				DiagramUtil.RaiseComponentChanging(this, "Expanded");
			}
			this.Expanded = !this.Expanded;
			if (this.Site != null) {
				DiagramUtil.RaiseComponentChanged(this, "Expanded");
			}
		}

		[LocalizedDescription("SubDiagram_HScrollBar_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[DefaultValue(ScrollBarVisibility.AsNeeded)]
		public ScrollBarVisibility HScrollBar{
			get {
				// Forwarded to the scroll viewer, with no state of its own.
				return this.scrollViewer.HScrollBar;
			}
			set {
				ScrollBarVisibility oldvalue = this.HScrollBar;
				if (value != oldvalue) {
					this.scrollViewer.HScrollBar = value;
					this.OnHScrollBarChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnHScrollBarChanged(ScrollBarVisibility oldvalue, ScrollBarVisibility newvalue){
			this.FireEvent(SubDiagram.EventHScrollBarChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_HScrollBarChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler HScrollBarChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventHScrollBarChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventHScrollBarChanged, value);
			}
		}
		[DefaultValue(ScrollBarVisibility.AsNeeded)]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		[LocalizedDescription("SubDiagram_VScrollBar_Description")]
		public ScrollBarVisibility VScrollBar{
			get {
				return this.scrollViewer.VScrollBar;
			}
			set {
				ScrollBarVisibility oldvalue = this.VScrollBar;
				if (value != oldvalue) {
					this.scrollViewer.VScrollBar = value;
					this.OnVScrollBarChanged(oldvalue, value);
				}
			}
		}
		protected virtual void OnVScrollBarChanged(ScrollBarVisibility oldvalue, ScrollBarVisibility newvalue){
			this.FireEvent(SubDiagram.EventVScrollBarChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_VScrollBarChanged_Description")]
		public event EventHandler VScrollBarChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventVScrollBarChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventVScrollBarChanged, value);
			}
		}
		[Localizable(true)]
		[DefaultValue(typeof(Point2D), "0,0")]
		[LocalizedDescription("SubDiagram_ContentOrigin_Description")]
		[LocalizedCategory("SubDiagram_Appearance_Expanded")]
		public Point2D ContentOrigin {
			get {
				// During initialization this reads the bag, or Point2D.Empty if nothing was
				// stored. Otherwise it returns the field.
				if (this.IsInitializing) {
					object obj = this.Properties[SubDiagram.contentOriginProperty];
					if (obj != null) {
						return (Point2D)obj;
					}
					return Point2D.Empty;
				}
				else {
					return this.contentOrigin;
				}
			}
			set {
				// Unlike the rectangle setters, this compares against the field rather than the
				// getter. So during initialization a value equal to the current field is not
				// stored in the bag.
				Point2D oldvalue = this.contentOrigin;
				if (!value.Equals(oldvalue)) {
					if (this.IsInitializing) {
						this.Properties[SubDiagram.contentOriginProperty] = value;
					}
					else {
						// Layout is invalidated so UpdateScrollbars moves contentGroup to the new
						// origin.
						this.contentOrigin = value;
						this.InvalidateLayout();
						this.OnContentOriginChanged(oldvalue, value);
					}
				}
			}
		}
		protected virtual void OnContentOriginChanged(Point2D oldvalue, Point2D newvalue){
			this.FireEvent(SubDiagram.EventContentOriginChanged, EventArgs.Empty);
		}

		[LocalizedCategory("PropertyChanged")]
		[LocalizedDescription("SubDiagram_ContentOriginChanged_Description")]
		public event EventHandler ContentOriginChanged{
			add {
				this.Events.AddHandler(SubDiagram.EventContentOriginChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventContentOriginChanged, value);
			}
		}
		/// <summary>
		/// The content group hook records origin changes, and the scroll bar mouse-down and
		/// mouse-up pairs bracket each scroll drag with changing and changed notifications for
		/// ContentOrigin.
		/// </summary>
		private void SetupScrolling(){
			this.contentGroup.BoundsChanged += 
                new EventHandler(this.ContentGroupBoundsChanged);
			this.scrollViewer.HorizontalScrollBar.MouseDown += 
                new ObjectMouseEventHandler(this.ScrollBar_MouseDown);
			this.scrollViewer.HorizontalScrollBar.MouseUp += 
                new ObjectMouseEventHandler(this.ScrollBar_MouseUp);
			this.scrollViewer.VerticalScrollBar.MouseDown += 
                new ObjectMouseEventHandler(this.ScrollBar_MouseDown);
			this.scrollViewer.VerticalScrollBar.MouseUp += 
                new ObjectMouseEventHandler(this.ScrollBar_MouseUp);
		}
		private void ContentGroupBoundsChanged(object sender, EventArgs e){
			// Only an expanded symbol records the origin. The loop walks from expandedPanel up
			// through this symbol and its ancestors, and ignores the change if any of them reports
			// IsInLayout or IsInitializing. DoLayout calls UpdateScrollbars, which moves the
			// group, so those moves happen in a layout pass rather than from direct edits.
			if (this.Expanded) {
				GraphicContainer parent;
				for (parent = this.expandedPanel; parent != null; parent = parent.Parent) {
					if ((parent is UserSymbol && ((UserSymbol)parent).IsInLayout) || (parent is Control && ((Control)parent).IsInLayout) || parent.IsInitializing) {
						return;
					}
				}
				// A move made outside layout becomes the new origin, and the following layout
				// keeps the group there.
				this.contentOrigin = this.contentGroup.Location;
				this.InvalidateLayout();
			}
		}
		protected override void DoLayout() {
			// Base layout runs first, so the panels have their final sizes before scroll offsets
			// and margins are computed from them.
			base.DoLayout();
			if (this.Expanded) {
				this.UpdateScrollbars();
			}
		}
		private void ScrollBar_MouseDown(object sender, ObjectMouseEventArgs e) {
			if (this.Site != null) {
				DiagramUtil.RaiseComponentChanging(this, "ContentOrigin");
			}
		}
		private void ScrollBar_MouseUp(object sender, ObjectMouseEventArgs e) {
			if (this.Site != null) {
				DiagramUtil.RaiseComponentChanged(this, "ContentOrigin");
			}
		}
		/// <summary>
		/// The updating flag makes nested calls return at once, and the finally block clears it
		/// even if a step throws.
		/// </summary>
		private void UpdateScrollbars() {
			if (!this.flags.GetFlag(updating)) {
				try{
					this.flags.SetFlag(updating, true);
					// The content is placed at the stored origin first, and its bounds plus the
					// content margins drive everything below.
					this.contentGroup.Move(this.contentOrigin);
					Rectangle2D rectangle2D = this.contentGroup.Bounds;
					rectangle2D = this.contentMargins.Inflate(rectangle2D);
					// AutoBounds grows or shifts the symbol instead of scrolling. For example,
					// inflated content at (-10,-5) with the viewer fitted from 240x148 to 260x160
					// moves the bounds by -10,-5 and widens them by 20.01 and 12.01.
					if (this.flags.GetFlag(autoBounds)) {
						Rectangle2D bounds = this.Bounds;
						Rectangle2D bounds2 = bounds;
						// The panel is laid out first so the viewer size read next is current
						// before FitToSize changes it.
						this.expandedPanel.PerformLayout();
						Size2D size = this.scrollViewer.Size;
						this.scrollViewer.ContentMargins = this.contentMargins;
						this.scrollViewer.FitToSize();
						Size2D size2 = this.scrollViewer.Size;
						bounds2.X += rectangle2D.X;
						bounds2.Y += rectangle2D.Y;
						bounds2.Width += size2.Width - size.Width + EPSILON;
						bounds2.Height += size2.Height - size.Height + EPSILON;
						// Bounds are assigned only when something changed, to avoid a redundant
						// bounds change.
						if (bounds2 != bounds) {
							this.Bounds = bounds2;
						}
					}
					else {
						// Content reaching left of the origin is scrolled into view. For example,
						// x = -30 gives offset 30, and x = 15 gives 0.
						float num = Math.Max(-rectangle2D.X, 0f);
						if (num != this.scrollViewer.HorizontalOffset) {
							// The range is opened to the float extremes before the offset is set,
							// so the new offset falls inside the bar's range whatever its earlier
							// limits were.
							this.scrollViewer.HorizontalScrollBar.LargeChange = 0f;
							this.scrollViewer.HorizontalScrollBar.Minimum = float.MinValue;
							this.scrollViewer.HorizontalScrollBar.Maximum = float.MaxValue;
							this.scrollViewer.HorizontalOffset = num;
						}
						num = Math.Max(-rectangle2D.Y, 0f);
						if (num != this.scrollViewer.VerticalOffset) {
							this.scrollViewer.VerticalScrollBar.LargeChange = 0f;
							this.scrollViewer.VerticalScrollBar.Minimum = float.MinValue;
							this.scrollViewer.VerticalScrollBar.Maximum = float.MaxValue;
							this.scrollViewer.VerticalOffset = num;
						}
						Rectangle2D viewRectangle = this.scrollViewer.ViewRectangle;
						// Left and top margins keep the empty space when content starts right of
						// or below the origin. Right and bottom margins pad to the view's edge
						// only when content starts left of or above it. For example, x = -30,
						// content right 200 and view right 240 give left 0 and right 40, before
						// the content margins are added.
						Margins margins = new Margins(Math.Max(rectangle2D.X, 0f), 
                            (rectangle2D.X < 0) ? Math.Max(
                            viewRectangle.Right - rectangle2D.Right, 0f) : 0f, 
                            Math.Max(rectangle2D.Y, 0f), 
                            (rectangle2D.Y < 0) ? Math.Max(
                            viewRectangle.Bottom - rectangle2D.Bottom, 0f) : 0f);
						margins.Left += this.contentMargins.Left;
						margins.Right += this.contentMargins.Right;
						margins.Top += this.contentMargins.Top;
						margins.Bottom += this.contentMargins.Bottom;
						// Assigned only when different, to avoid another change in the scroll
						// viewer.
						if (margins != this.scrollViewer.ContentMargins) {
							this.scrollViewer.ContentMargins = margins;
						}
					}
				}
				finally {
					this.flags.SetFlag(updating, false);
				}
			}
		}

		public override void EndInit() {
			// Base EndInit runs first. Each parked value is removed from the bag and then applied
			// through its public setter, which now takes the non-initializing path: it updates the
			// panel, invalidates layout and raises the change event.
			base.EndInit();
			object obj = this.Properties[SubDiagram.expandedRectangleProperty];
			if (obj != null) {
				this.Properties.Remove(SubDiagram.expandedRectangleProperty);
				this.ExpandedRectangle = (Rectangle2D)obj;
			}
			obj = this.Properties[SubDiagram.collapsedRectangleProperty];
			if (obj != null) {
				this.Properties.Remove(SubDiagram.collapsedRectangleProperty);
				this.CollapsedRectangle = (Rectangle2D)obj;
			}
			obj = this.Properties[SubDiagram.contentOriginProperty];
			if (obj != null) {
				this.Properties.Remove(SubDiagram.contentOriginProperty);
				// Returning here skips the fallback below. When no origin was stored,
				// ContentOrigin is set to 0,0, which does nothing if the field is already 0,0.
				this.ContentOrigin = (Point2D)obj;
				return;
			}
			this.ContentOrigin = new Point2D(0, 0);
		}

		/// <summary>
		/// Reports no preferred size on either axis, so both width and height come from the
		/// symbol's own bounds.
		/// </summary>
		public override bool HasPreferredWidth {
			get {
				return false;
			}
		}

		public override bool HasPreferredHeight {
			get {
				return false;
			}
		}
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("SubDiagram_AutoBounds_Description")]
		[DefaultValue(false)]
		public bool AutoBounds {
			// Off by default, so content is scrolled rather than enlarging the symbol.
			get {
				return this.flags.GetFlag(autoBounds);
			}
			set {
				bool oldvalue = this.AutoBounds;
				if (value != oldvalue) {
					// Wrapped in geometry-bounds changing and changed notifications, because the
					// flag decides whether UpdateScrollbars may rewrite the symbol's bounds during
					// the layout invalidated here.
					GraphicChangeEventArgs args = new GraphicChangeEventArgs(this, GraphicChange.GeometryBounds, "AutoBounds");
					this.OnGraphicChanging(args);
					this.flags.SetFlag(autoBounds, value);
					this.InvalidateLayout();
					this.OnGraphicChanged(args);
					this.OnAutoBoundsChanged(oldvalue, value);
				}
			}
		}

		protected virtual void OnAutoBoundsChanged(bool oldvalue, bool newvalue) {
			this.FireEvent(SubDiagram.EventAutoBoundsChanged, EventArgs.Empty);
		}

		[LocalizedDescription("SubDiagram_AutoBoundsChanged_Description")]
		[LocalizedCategory("PropertyChanged")]
		public event EventHandler AutoBoundsChanged {
			add {
				this.Events.AddHandler(SubDiagram.EventAutoBoundsChanged, value);
			}
			remove {
				this.Events.RemoveHandler(SubDiagram.EventAutoBoundsChanged, value);
			}
		}
	}
}
