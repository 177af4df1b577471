using Neo.Properties;
namespace Neo.forms.application.charts
{
    partial class CompetenceFilteredChartForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance bubbleChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.BubbleChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement3 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement4 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement5 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement6 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement7 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement8 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement9 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement10 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement11 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement12 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement13 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement14 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement15 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement16 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement17 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement18 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint1 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement19 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement20 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior fontScalingAxisLabelLayoutBehavior1 = new Infragistics.UltraChart.Resources.Appearance.FontScalingAxisLabelLayoutBehavior();
            Infragistics.UltraChart.Resources.Appearance.BarChartAppearance barChartAppearance1 = new Infragistics.UltraChart.Resources.Appearance.BarChartAppearance();
            Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance chartTextAppearance1 = new Infragistics.UltraChart.Resources.Appearance.ChartTextAppearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement21 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement22 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint2 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint3 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint4 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint5 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint6 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint7 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint8 = new Infragistics.Win.Layout.GridBagConstraint();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompetenceFilteredChartForm));
            Infragistics.Win.Layout.GridBagConstraint gridBagConstraint9 = new Infragistics.Win.Layout.GridBagConstraint();
            Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExportImage");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnGrid");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChart");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnGrid");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnChart");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExportImage");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanelSubTab1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.gapBubbleChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanelSubTab2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.gapBarChart = new Infragistics.Win.UltraWinChart.UltraChart();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.neoUltraGridGaps = new ZalnoTra.NeoUltraGrid();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel1 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraTabControlCHARTS = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraGroupBoxFilter = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGridBagLayoutPanelRight = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGridBagLayoutPanelBottom = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.ultraNumericEditorNumItems = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblNumItems = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControlMAIN = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGridBagLayoutPanel2 = new Infragistics.Win.Misc.UltraGridBagLayoutPanel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelSubTab1)).BeginInit();
            this.ultraGridBagLayoutPanelSubTab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gapBubbleChart)).BeginInit();
            this.ultraTabPageControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelSubTab2)).BeginInit();
            this.ultraGridBagLayoutPanelSubTab2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gapBarChart)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).BeginInit();
            this.ultraGridBagLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCHARTS)).BeginInit();
            this.ultraTabControlCHARTS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFilter)).BeginInit();
            this.ultraGroupBoxFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelRight)).BeginInit();
            this.ultraGridBagLayoutPanelRight.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBottom)).BeginInit();
            this.ultraGridBagLayoutPanelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorNumItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMAIN)).BeginInit();
            this.ultraTabControlMAIN.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGridBagLayoutPanelSubTab1);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(604, 552);
            // 
            // ultraGridBagLayoutPanelSubTab1
            // 
            this.ultraGridBagLayoutPanelSubTab1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(246)))), ((int)(((byte)(254)))));
            this.ultraGridBagLayoutPanelSubTab1.Controls.Add(this.gapBubbleChart);
            this.ultraGridBagLayoutPanelSubTab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelSubTab1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelSubTab1.Name = "ultraGridBagLayoutPanelSubTab1";
            this.ultraGridBagLayoutPanelSubTab1.Size = new System.Drawing.Size(604, 552);
            this.ultraGridBagLayoutPanelSubTab1.TabIndex = 0;
            // 
            // gapBubbleChart
            // 
            this.gapBubbleChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.BubbleChart;
            this.gapBubbleChart.Axis.BackColor = System.Drawing.Color.Cornsilk;
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.Cornsilk;
            this.gapBubbleChart.Axis.PE = paintElement1;
            this.gapBubbleChart.Axis.X.Extent = 20;
            this.gapBubbleChart.Axis.X.Labels.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBubbleChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.X.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
            this.gapBubbleChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.X.LineThickness = 1;
            this.gapBubbleChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBubbleChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.X.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.X.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.X.RangeMax = 190;
            this.gapBubbleChart.Axis.X.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            this.gapBubbleChart.Axis.X.TickmarkInterval = 5;
            this.gapBubbleChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Percentage;
            this.gapBubbleChart.Axis.X.Visible = true;
            this.gapBubbleChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBubbleChart.Axis.X2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.gapBubbleChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBubbleChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.X2.Labels.Visible = false;
            this.gapBubbleChart.Axis.X2.LineThickness = 1;
            this.gapBubbleChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBubbleChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.X2.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.X2.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.X2.TickmarkInterval = 10;
            this.gapBubbleChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBubbleChart.Axis.X2.Visible = false;
            this.gapBubbleChart.Axis.Y.Extent = 40;
            this.gapBubbleChart.Axis.Y.Labels.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBubbleChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0.##>%";
            this.gapBubbleChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Y.LineThickness = 1;
            this.gapBubbleChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.DarkGray;
            this.gapBubbleChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.gapBubbleChart.Axis.Y.MajorGridLines.Thickness = 2;
            this.gapBubbleChart.Axis.Y.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.Y.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
            this.gapBubbleChart.Axis.Y.Margin.Far.Value = 30D;
            this.gapBubbleChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Y.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.Y.RangeMax = 100;
            this.gapBubbleChart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            this.gapBubbleChart.Axis.Y.TickmarkInterval = 25;
            this.gapBubbleChart.Axis.Y.TickmarkPercentage = 25;
            this.gapBubbleChart.Axis.Y.Visible = true;
            this.gapBubbleChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.gapBubbleChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Y2.Labels.Visible = false;
            this.gapBubbleChart.Axis.Y2.LineThickness = 1;
            this.gapBubbleChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBubbleChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Y2.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Y2.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.Y2.TickmarkInterval = 10;
            this.gapBubbleChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBubbleChart.Axis.Y2.Visible = false;
            this.gapBubbleChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Z.Labels.FontColor = System.Drawing.Color.Red;
            this.gapBubbleChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Z.Labels.ItemFormatString = "";
            this.gapBubbleChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Z.Labels.Visible = false;
            this.gapBubbleChart.Axis.Z.LineThickness = 1;
            this.gapBubbleChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBubbleChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Z.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Z.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.Z.RangeMax = 200;
            this.gapBubbleChart.Axis.Z.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            this.gapBubbleChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBubbleChart.Axis.Z.Visible = false;
            this.gapBubbleChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Z2.Labels.ItemFormatString = "";
            this.gapBubbleChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBubbleChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.Axis.Z2.Labels.Visible = false;
            this.gapBubbleChart.Axis.Z2.LineThickness = 1;
            this.gapBubbleChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBubbleChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Z2.MajorGridLines.Visible = true;
            this.gapBubbleChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBubbleChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBubbleChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBubbleChart.Axis.Z2.MinorGridLines.Visible = false;
            this.gapBubbleChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBubbleChart.Axis.Z2.Visible = false;
            this.gapBubbleChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.gapBubbleChart.Border.Color = System.Drawing.Color.MidnightBlue;
            this.gapBubbleChart.Border.Thickness = 2;
            bubbleChartAppearance1.ColumnX = 1;
            bubbleChartAppearance1.ColumnY = 2;
            bubbleChartAppearance1.ColumnZ = 3;
            bubbleChartAppearance1.SortByRadius = Infragistics.UltraChart.Shared.Styles.ChartSortType.Descending;
            this.gapBubbleChart.BubbleChart = bubbleChartAppearance1;
            this.gapBubbleChart.ColorModel.AlphaLevel = ((byte)(150));
            this.gapBubbleChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.gapBubbleChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.gapBubbleChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(96)))), ((int)(((byte)(170)))));
            paintElement3.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(211)))), ((int)(((byte)(238)))));
            paintElement4.Fill = System.Drawing.Color.BurlyWood;
            paintElement5.Fill = System.Drawing.Color.Chocolate;
            paintElement6.Fill = System.Drawing.Color.DarkKhaki;
            paintElement7.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(255)))), ((int)(((byte)(112)))));
            paintElement8.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(143)))), ((int)(((byte)(188)))), ((int)(((byte)(143)))));
            paintElement9.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(193)))), ((int)(((byte)(34)))));
            paintElement10.Fill = System.Drawing.Color.Khaki;
            paintElement11.Fill = System.Drawing.Color.DarkOrange;
            paintElement12.Fill = System.Drawing.Color.Bisque;
            paintElement13.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(106)))), ((int)(((byte)(80)))));
            paintElement14.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(130)))), ((int)(((byte)(71)))));
            paintElement15.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(193)))), ((int)(((byte)(197)))));
            paintElement16.Fill = System.Drawing.Color.Lavender;
            this.gapBubbleChart.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement2,
            paintElement3,
            paintElement4,
            paintElement5,
            paintElement6,
            paintElement7,
            paintElement8,
            paintElement9,
            paintElement10,
            paintElement11,
            paintElement12,
            paintElement13,
            paintElement14,
            paintElement15,
            paintElement16});
            this.gapBubbleChart.Data.EmptyStyle.EnableLineStyle = true;
            this.gapBubbleChart.Data.EmptyStyle.EnablePE = true;
            this.gapBubbleChart.Data.EmptyStyle.EnablePoint = true;
            paintElement17.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement17.Stroke = System.Drawing.Color.Transparent;
            paintElement17.StrokeWidth = 0;
            this.gapBubbleChart.Data.EmptyStyle.PE = paintElement17;
            paintElement18.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement18.Stroke = System.Drawing.Color.Transparent;
            paintElement18.StrokeWidth = 0;
            this.gapBubbleChart.Data.EmptyStyle.PointPE = paintElement18;
            this.gapBubbleChart.Data.RowLabelsColumn = 0;
            this.gapBubbleChart.Data.UseRowLabelsColumn = true;
            this.gapBubbleChart.Data.ZeroAligned = true;
            this.gapBubbleChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gapBubbleChart.Effects.Effects.Add(gradientEffect1);
            this.gapBubbleChart.EmptyChartText = "";
            gridBagConstraint1.Insets.Bottom = 10;
            gridBagConstraint1.Insets.Left = 10;
            gridBagConstraint1.Insets.Right = 10;
            gridBagConstraint1.Insets.Top = 10;
            this.ultraGridBagLayoutPanelSubTab1.SetGridBagConstraint(this.gapBubbleChart, gridBagConstraint1);
            this.gapBubbleChart.Legend.FormatString = "<DATA_VALUE_RADIUS>";
            this.gapBubbleChart.Legend.SpanPercentage = 15;
            this.gapBubbleChart.Location = new System.Drawing.Point(0, 0);
            this.gapBubbleChart.Name = "gapBubbleChart";
            this.ultraGridBagLayoutPanelSubTab1.SetPreferredSize(this.gapBubbleChart, new System.Drawing.Size(500, 400));
            this.gapBubbleChart.Size = new System.Drawing.Size(604, 552);
            this.gapBubbleChart.TabIndex = 2;
            this.gapBubbleChart.TitleBottom.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBubbleChart.TitleBottom.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.TitleBottom.Margins.Top = 0;
            this.gapBubbleChart.TitleBottom.Text = "Nº personas que requieren el conocimiento";
            this.gapBubbleChart.TitleLeft.Font = new System.Drawing.Font("Arial", 8.25F);
            this.gapBubbleChart.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.TitleLeft.Margins.Top = 0;
            this.gapBubbleChart.TitleLeft.Text = "Criticidad";
            this.gapBubbleChart.TitleLeft.Visible = true;
            this.gapBubbleChart.TitleLeft.WrapText = true;
            this.gapBubbleChart.TitleTop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.gapBubbleChart.TitleTop.FontColor = System.Drawing.Color.MidnightBlue;
            this.gapBubbleChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBubbleChart.TitleTop.Text = "Desviaciones por conocimientos";
            this.gapBubbleChart.Tooltips.BorderThickness = 2;
            this.gapBubbleChart.Tooltips.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBubbleChart.Tooltips.FormatString = "<SERIES_LABEL> (<DATA_VALUE: 0.##> % gaps)";
            this.gapBubbleChart.Tooltips.HighlightFillColor = System.Drawing.Color.Transparent;
            this.gapBubbleChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            paintElement19.Fill = System.Drawing.Color.White;
            paintElement19.StrokeWidth = 2;
            this.gapBubbleChart.Tooltips.PE = paintElement19;
            this.gapBubbleChart.ChartDataDoubleClicked += new Infragistics.UltraChart.Shared.Events.ChartDataClickedEventHandler(this.gapBubbleChart_ChartDataDoubleClicked);
            // 
            // ultraTabPageControl6
            // 
            this.ultraTabPageControl6.Controls.Add(this.ultraGridBagLayoutPanelSubTab2);
            this.ultraTabPageControl6.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl6.Name = "ultraTabPageControl6";
            this.ultraTabPageControl6.Size = new System.Drawing.Size(604, 552);
            // 
            // ultraGridBagLayoutPanelSubTab2
            // 
            this.ultraGridBagLayoutPanelSubTab2.Controls.Add(this.gapBarChart);
            this.ultraGridBagLayoutPanelSubTab2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelSubTab2.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelSubTab2.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelSubTab2.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelSubTab2.Name = "ultraGridBagLayoutPanelSubTab2";
            this.ultraGridBagLayoutPanelSubTab2.Size = new System.Drawing.Size(604, 552);
            this.ultraGridBagLayoutPanelSubTab2.TabIndex = 0;
            // 
            // gapBarChart
            // 
            this.gapBarChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.BarChart;
            this.gapBarChart.Axis.BackColor = System.Drawing.Color.Cornsilk;
            paintElement20.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement20.Fill = System.Drawing.Color.Cornsilk;
            this.gapBarChart.Axis.PE = paintElement20;
            this.gapBarChart.Axis.X.Extent = 40;
            this.gapBarChart.Axis.X.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.X.Labels.ItemFormatString = "<DATA_VALUE:0.##>";
            this.gapBarChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.gapBarChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBarChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBarChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.X.LineThickness = 1;
            this.gapBarChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.X.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.X.Margin.Far.MarginType = Infragistics.UltraChart.Shared.Styles.LocationType.Percentage;
            this.gapBarChart.Axis.X.Margin.Far.Value = 10D;
            this.gapBarChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.X.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.X.RangeMax = 150;
            this.gapBarChart.Axis.X.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            this.gapBarChart.Axis.X.TickmarkInterval = 20;
            this.gapBarChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.X.Visible = true;
            this.gapBarChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBarChart.Axis.X2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.gapBarChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBarChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.X2.Labels.Visible = false;
            this.gapBarChart.Axis.X2.LineThickness = 1;
            this.gapBarChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.X2.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.X2.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.X2.TickmarkInterval = 20;
            this.gapBarChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.X2.Visible = false;
            this.gapBarChart.Axis.Y.Extent = 150;
            this.gapBarChart.Axis.Y.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.gapBarChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.gapBarChart.Axis.Y.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.gapBarChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.Flip = true;
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            fontScalingAxisLabelLayoutBehavior1.MaximumSize = 7F;
            fontScalingAxisLabelLayoutBehavior1.MinimumSize = 3F;
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.Layout.BehaviorCollection.AddRange(new Infragistics.UltraChart.Resources.Appearance.AxisLabelLayoutBehavior[] {
            fontScalingAxisLabelLayoutBehavior1});
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Y.Labels.Visible = false;
            this.gapBarChart.Axis.Y.LineThickness = 1;
            this.gapBarChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Y.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Y.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.Y.Visible = true;
            this.gapBarChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Y2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.gapBarChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBarChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Y2.Labels.Visible = false;
            this.gapBarChart.Axis.Y2.LineThickness = 1;
            this.gapBarChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Y2.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Y2.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.Y2.Visible = false;
            this.gapBarChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.gapBarChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Z.Labels.ItemFormatString = "";
            this.gapBarChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Z.Labels.Visible = false;
            this.gapBarChart.Axis.Z.LineThickness = 1;
            this.gapBarChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Z.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Z.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.Z.Visible = false;
            this.gapBarChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Z2.Labels.ItemFormatString = "";
            this.gapBarChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.gapBarChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.Axis.Z2.Labels.Visible = false;
            this.gapBarChart.Axis.Z2.LineThickness = 1;
            this.gapBarChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.gapBarChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Z2.MajorGridLines.Visible = true;
            this.gapBarChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.gapBarChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.gapBarChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.gapBarChart.Axis.Z2.MinorGridLines.Visible = false;
            this.gapBarChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.gapBarChart.Axis.Z2.Visible = false;
            this.gapBarChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            chartTextAppearance1.ChartTextFont = new System.Drawing.Font("Arial", 7F);
            chartTextAppearance1.Column = -2;
            chartTextAppearance1.HorizontalAlign = System.Drawing.StringAlignment.Far;
            chartTextAppearance1.ItemFormatString = "<DATA_VALUE:00>";
            chartTextAppearance1.Row = -2;
            barChartAppearance1.ChartText.Add(chartTextAppearance1);
            barChartAppearance1.SeriesSpacing = 2;
            this.gapBarChart.BarChart = barChartAppearance1;
            this.gapBarChart.Border.Color = System.Drawing.Color.MidnightBlue;
            this.gapBarChart.Border.Thickness = 2;
            this.gapBarChart.ColorModel.AlphaLevel = ((byte)(150));
            this.gapBarChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.gapBarChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.gapBarChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin;
            this.gapBarChart.ColorModel.Skin.ApplyRowWise = false;
            paintElement21.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(96)))), ((int)(((byte)(170)))));
            paintElement22.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(211)))), ((int)(((byte)(238)))));
            this.gapBarChart.ColorModel.Skin.PEs.AddRange(new Infragistics.UltraChart.Resources.Appearance.PaintElement[] {
            paintElement21,
            paintElement22});
            this.gapBarChart.Data.UseRowLabelsColumn = true;
            this.gapBarChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gapBarChart.Effects.Effects.Add(gradientEffect2);
            gridBagConstraint2.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint2.Insets.Bottom = 10;
            gridBagConstraint2.Insets.Left = 10;
            gridBagConstraint2.Insets.Right = 10;
            gridBagConstraint2.Insets.Top = 10;
            this.ultraGridBagLayoutPanelSubTab2.SetGridBagConstraint(this.gapBarChart, gridBagConstraint2);
            this.gapBarChart.Legend.BorderColor = System.Drawing.Color.MidnightBlue;
            this.gapBarChart.Legend.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBarChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Left;
            this.gapBarChart.Legend.Margins.Left = 155;
            this.gapBarChart.Legend.SpanPercentage = 15;
            this.gapBarChart.Legend.Visible = true;
            this.gapBarChart.Location = new System.Drawing.Point(0, 0);
            this.gapBarChart.Name = "gapBarChart";
            this.ultraGridBagLayoutPanelSubTab2.SetPreferredSize(this.gapBarChart, new System.Drawing.Size(763, 448));
            this.gapBarChart.Size = new System.Drawing.Size(604, 552);
            this.gapBarChart.TabIndex = 2;
            this.gapBarChart.TitleTop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gapBarChart.TitleTop.FontColor = System.Drawing.Color.MidnightBlue;
            this.gapBarChart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
            this.gapBarChart.TitleTop.Text = "Caracterización individual de conocimientos";
            this.gapBarChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.gapBarChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.neoUltraGridGaps);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(0, 0);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(863, 572);
            // 
            // neoUltraGridGaps
            // 
            this.neoUltraGridGaps.AllowUpdate = true;
            this.neoUltraGridGaps.AutoResizeColumns = true;
            this.neoUltraGridGaps.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridGaps.ButtonAddVisible = false;
            this.neoUltraGridGaps.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridGaps.ButtonDeleteVisible = false;
            this.neoUltraGridGaps.ButtonExcelExportVisible = false;
            this.neoUltraGridGaps.ButtonRefreshVisible = false;
            this.neoUltraGridGaps.ButtonUndoVisible = false;
            this.neoUltraGridGaps.ButtonViewText = "Editar";
            this.neoUltraGridGaps.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridGaps.ButtonViewVisible = false;
            this.neoUltraGridGaps.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGridGaps.ColumnWidths = null;
            this.neoUltraGridGaps.DataSource = null;
            this.neoUltraGridGaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridGaps.FooterVisible = true;
            this.neoUltraGridGaps.GroupByBoxHidden = true;
            this.neoUltraGridGaps.HeaderLabel = "lblHeader";
            this.neoUltraGridGaps.HeaderLabelVisible = false;
            this.neoUltraGridGaps.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridGaps.Name = "neoUltraGridGaps";
            this.neoUltraGridGaps.Size = new System.Drawing.Size(863, 572);
            this.neoUltraGridGaps.TabIndex = 1;
            this.neoUltraGridGaps.ToolBarVisible = false;
            this.neoUltraGridGaps.UsePercentualWidths = true;
            this.neoUltraGridGaps.initializeRowEvent += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.neoUltraGridGaps_initializeRowEvent);
            this.neoUltraGridGaps.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridGaps_rowDoubleClickEvent);
            this.neoUltraGridGaps.clickCellButtonEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridGaps_clickCellButtonEvent);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGridBagLayoutPanel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(863, 572);
            // 
            // ultraGridBagLayoutPanel1
            // 
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraTabControlCHARTS);
            this.ultraGridBagLayoutPanel1.Controls.Add(this.ultraGroupBoxFilter);
            this.ultraGridBagLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel1.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanel1.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel1.Name = "ultraGridBagLayoutPanel1";
            this.ultraGridBagLayoutPanel1.Size = new System.Drawing.Size(863, 572);
            this.ultraGridBagLayoutPanel1.TabIndex = 0;
            // 
            // ultraTabControlCHARTS
            // 
            this.ultraTabControlCHARTS.Controls.Add(this.ultraTabSharedControlsPage2);
            this.ultraTabControlCHARTS.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControlCHARTS.Controls.Add(this.ultraTabPageControl6);
            gridBagConstraint3.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint3.Insets.Bottom = 10;
            gridBagConstraint3.Insets.Left = 10;
            gridBagConstraint3.Insets.Right = 10;
            gridBagConstraint3.Insets.Top = 10;
            gridBagConstraint3.OriginX = 0;
            gridBagConstraint3.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraTabControlCHARTS, gridBagConstraint3);
            this.ultraTabControlCHARTS.Location = new System.Drawing.Point(10, 10);
            this.ultraTabControlCHARTS.Name = "ultraTabControlCHARTS";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraTabControlCHARTS, new System.Drawing.Size(604, 500));
            this.ultraTabControlCHARTS.SharedControlsPage = this.ultraTabSharedControlsPage2;
            this.ultraTabControlCHARTS.ShowPartialTabs = Infragistics.Win.DefaultableBoolean.False;
            this.ultraTabControlCHARTS.Size = new System.Drawing.Size(604, 552);
            this.ultraTabControlCHARTS.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            appearance1.BackColor = System.Drawing.Color.Transparent;
            this.ultraTabControlCHARTS.TabHeaderAreaAppearance = appearance1;
            this.ultraTabControlCHARTS.TabIndex = 4;
            this.ultraTabControlCHARTS.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.Flat;
            ultraTab1.Key = "BUBBLE";
            ultraTab1.TabPage = this.ultraTabPageControl4;
            ultraTab1.Text = "BUBBLE";
            ultraTab2.Key = "BARS";
            ultraTab2.TabPage = this.ultraTabPageControl6;
            ultraTab2.Text = "BARS";
            ultraTab2.Visible = false;
            this.ultraTabControlCHARTS.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.ultraTabControlCHARTS.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            this.ultraTabSharedControlsPage2.Size = new System.Drawing.Size(604, 552);
            // 
            // ultraGroupBoxFilter
            // 
            appearance2.BorderColor = System.Drawing.Color.MidnightBlue;
            this.ultraGroupBoxFilter.Appearance = appearance2;
            this.ultraGroupBoxFilter.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RoundedSolidWithShadow;
            this.ultraGroupBoxFilter.Controls.Add(this.ultraGridBagLayoutPanelRight);
            gridBagConstraint4.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint4.Insets.Bottom = 10;
            gridBagConstraint4.Insets.Left = 10;
            gridBagConstraint4.Insets.Right = 10;
            gridBagConstraint4.Insets.Top = 10;
            gridBagConstraint4.OriginX = 1;
            gridBagConstraint4.OriginY = 1;
            this.ultraGridBagLayoutPanel1.SetGridBagConstraint(this.ultraGroupBoxFilter, gridBagConstraint4);
            this.ultraGroupBoxFilter.Location = new System.Drawing.Point(634, 10);
            this.ultraGroupBoxFilter.Name = "ultraGroupBoxFilter";
            this.ultraGridBagLayoutPanel1.SetPreferredSize(this.ultraGroupBoxFilter, new System.Drawing.Size(219, 400));
            this.ultraGroupBoxFilter.Size = new System.Drawing.Size(219, 552);
            this.ultraGroupBoxFilter.TabIndex = 3;
            this.ultraGroupBoxFilter.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2007;
            // 
            // ultraGridBagLayoutPanelRight
            // 
            this.ultraGridBagLayoutPanelRight.BackColor = System.Drawing.Color.White;
            this.ultraGridBagLayoutPanelRight.Controls.Add(this.panel1);
            this.ultraGridBagLayoutPanelRight.Controls.Add(this.neoUltraTree1);
            this.ultraGridBagLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelRight.ExpandToFitHeight = true;
            this.ultraGridBagLayoutPanelRight.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelRight.Location = new System.Drawing.Point(2, 0);
            this.ultraGridBagLayoutPanelRight.Name = "ultraGridBagLayoutPanelRight";
            this.ultraGridBagLayoutPanelRight.Size = new System.Drawing.Size(215, 550);
            this.ultraGridBagLayoutPanelRight.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGridBagLayoutPanelBottom);
            gridBagConstraint5.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint5.OriginX = 3;
            gridBagConstraint5.OriginY = 1;
            this.ultraGridBagLayoutPanelRight.SetGridBagConstraint(this.panel1, gridBagConstraint5);
            this.panel1.Location = new System.Drawing.Point(0, 475);
            this.panel1.Name = "panel1";
            this.ultraGridBagLayoutPanelRight.SetPreferredSize(this.panel1, new System.Drawing.Size(200, 70));
            this.panel1.Size = new System.Drawing.Size(215, 75);
            this.panel1.TabIndex = 4;
            // 
            // ultraGridBagLayoutPanelBottom
            // 
            this.ultraGridBagLayoutPanelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ultraGridBagLayoutPanelBottom.Controls.Add(this.ultraNumericEditorNumItems);
            this.ultraGridBagLayoutPanelBottom.Controls.Add(this.lblNumItems);
            this.ultraGridBagLayoutPanelBottom.Controls.Add(this.btnFilter);
            this.ultraGridBagLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanelBottom.ExpandToFitWidth = true;
            this.ultraGridBagLayoutPanelBottom.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanelBottom.Name = "ultraGridBagLayoutPanelBottom";
            this.ultraGridBagLayoutPanelBottom.Size = new System.Drawing.Size(215, 75);
            this.ultraGridBagLayoutPanelBottom.TabIndex = 0;
            // 
            // ultraNumericEditorNumItems
            // 
            this.ultraNumericEditorNumItems.AlwaysInEditMode = true;
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraNumericEditorNumItems.Appearance = appearance3;
            this.ultraNumericEditorNumItems.BackColor = System.Drawing.Color.White;
            gridBagConstraint6.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint6.Insets.Bottom = 10;
            gridBagConstraint6.Insets.Left = 10;
            gridBagConstraint6.Insets.Right = 10;
            gridBagConstraint6.OriginX = 1;
            gridBagConstraint6.OriginY = 1;
            this.ultraGridBagLayoutPanelBottom.SetGridBagConstraint(this.ultraNumericEditorNumItems, gridBagConstraint6);
            this.ultraNumericEditorNumItems.Location = new System.Drawing.Point(145, 47);
            this.ultraNumericEditorNumItems.MaxValue = 15;
            this.ultraNumericEditorNumItems.MinValue = 1;
            this.ultraNumericEditorNumItems.Name = "ultraNumericEditorNumItems";
            this.ultraGridBagLayoutPanelBottom.SetPreferredSize(this.ultraNumericEditorNumItems, new System.Drawing.Size(80, 21));
            this.ultraNumericEditorNumItems.PromptChar = ' ';
            this.ultraNumericEditorNumItems.Size = new System.Drawing.Size(60, 21);
            this.ultraNumericEditorNumItems.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.ultraNumericEditorNumItems.SpinIncrement = 1;
            this.ultraNumericEditorNumItems.TabIndex = 2;
            this.ultraNumericEditorNumItems.Value = 5;
            this.ultraNumericEditorNumItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ultraNumericEditorNumItems_MouseClick);
            this.ultraNumericEditorNumItems.ValueChanged += new System.EventHandler(this.ultraNumericEditorNumItems_ValueChanged);
            // 
            // lblNumItems
            // 
            this.lblNumItems.AutoSize = true;
            gridBagConstraint7.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint7.Insets.Bottom = 8;
            gridBagConstraint7.Insets.Left = 10;
            gridBagConstraint7.Insets.Right = 10;
            gridBagConstraint7.Insets.Top = 5;
            gridBagConstraint7.OriginX = 0;
            gridBagConstraint7.OriginY = 1;
            this.ultraGridBagLayoutPanelBottom.SetGridBagConstraint(this.lblNumItems, gridBagConstraint7);
            this.lblNumItems.Location = new System.Drawing.Point(10, 52);
            this.lblNumItems.Name = "lblNumItems";
            this.ultraGridBagLayoutPanelBottom.SetPreferredSize(this.lblNumItems, new System.Drawing.Size(150, 13));
            this.lblNumItems.Size = new System.Drawing.Size(64, 13);
            this.lblNumItems.TabIndex = 1;
            this.lblNumItems.Text = "lblNumItems";
            // 
            // btnFilter
            // 
            gridBagConstraint8.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint8.Insets.Bottom = 10;
            gridBagConstraint8.Insets.Left = 10;
            gridBagConstraint8.Insets.Right = 10;
            gridBagConstraint8.Insets.Top = 10;
            gridBagConstraint8.OriginX = 1;
            gridBagConstraint8.OriginY = 0;
            this.ultraGridBagLayoutPanelBottom.SetGridBagConstraint(this.btnFilter, gridBagConstraint8);
            this.btnFilter.Location = new System.Drawing.Point(145, 10);
            this.btnFilter.Name = "btnFilter";
            this.ultraGridBagLayoutPanelBottom.SetPreferredSize(this.btnFilter, new System.Drawing.Size(80, 30));
            this.btnFilter.Size = new System.Drawing.Size(60, 27);
            this.btnFilter.TabIndex = 0;
            this.btnFilter.Text = "btnFilter";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTree1.ButtonAddImage = ((System.Drawing.Image)(resources.GetObject("neoUltraTree1.ButtonAddImage")));
            this.neoUltraTree1.ButtonAddToolTip = "Añadir";
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = false;
            this.neoUltraTree1.ButtonFindVisible = false;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            gridBagConstraint9.Fill = Infragistics.Win.Layout.FillType.Both;
            gridBagConstraint9.OriginX = 0;
            gridBagConstraint9.OriginY = 0;
            gridBagConstraint9.SpanX = 4;
            this.ultraGridBagLayoutPanelRight.SetGridBagConstraint(this.neoUltraTree1, gridBagConstraint9);
            this.neoUltraTree1.HeaderLabel = "lblFilter";
            this.neoUltraTree1.HeaderLabelVisible = true;
            this.neoUltraTree1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance4.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            override1.SelectedNodeAppearance = appearance4;
            override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.Override = override1;
            this.ultraGridBagLayoutPanelRight.SetPreferredSize(this.neoUltraTree1, new System.Drawing.Size(236, 450));
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(215, 475);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.None;
            this.neoUltraTree1.TabIndex = 3;
            this.neoUltraTree1.ToolBarVisible = true;
            this.neoUltraTree1.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(859, 549);
            // 
            // ultraTabControlMAIN
            // 
            this.ultraTabControlMAIN.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControlMAIN.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControlMAIN.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControlMAIN.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlMAIN.Location = new System.Drawing.Point(0, 28);
            this.ultraTabControlMAIN.Name = "ultraTabControlMAIN";
            this.ultraTabControlMAIN.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControlMAIN.Size = new System.Drawing.Size(863, 572);
            this.ultraTabControlMAIN.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Office2007Ribbon;
            appearance5.BackColor = System.Drawing.Color.White;
            this.ultraTabControlMAIN.TabHeaderAreaAppearance = appearance5;
            this.ultraTabControlMAIN.TabIndex = 0;
            this.ultraTabControlMAIN.TabLayoutStyle = Infragistics.Win.UltraWinTabs.TabLayoutStyle.Flat;
            ultraTab3.Key = "GRID";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = "GRID";
            ultraTab4.Key = "CHARTS";
            ultraTab4.TabPage = this.ultraTabPageControl1;
            ultraTab4.Text = "CHARTS";
            this.ultraTabControlMAIN.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.ultraTabControlMAIN.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(863, 572);
            // 
            // _CompetenceFilteredChartForm_Toolbars_Dock_Area_Left
            // 
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.Name = "_CompetenceFilteredChartForm_Toolbars_Dock_Area_Left";
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 572);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CompetenceFilteredChartForm_Toolbars_Dock_Area_Right
            // 
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(863, 28);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.Name = "_CompetenceFilteredChartForm_Toolbars_Dock_Area_Right";
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 572);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CompetenceFilteredChartForm_Toolbars_Dock_Area_Top
            // 
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.Name = "_CompetenceFilteredChartForm_Toolbars_Dock_Area_Top";
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(863, 28);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom
            // 
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 600);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.Name = "_CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom";
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(863, 0);
            this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Location = new System.Drawing.Point(2, 21);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(596, 468);
            // 
            // ultraGridBagLayoutPanel2
            // 
            this.ultraGridBagLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridBagLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.ultraGridBagLayoutPanel2.Name = "ultraGridBagLayoutPanel2";
            this.ultraGridBagLayoutPanel2.Size = new System.Drawing.Size(596, 468);
            this.ultraGridBagLayoutPanel2.TabIndex = 0;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockTop = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance6.Image = global::Neo.Properties.Resources._16_EXCEL;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool6.SharedProps.Caption = "btnExport";
            buttonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance7.Image = global::Neo.Properties.Resources._16_TABLE;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance7;
            buttonTool7.SharedProps.Caption = "btnGrid";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance8.Image = global::Neo.Properties.Resources._16_BUBLECHART;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance8;
            buttonTool8.SharedProps.Caption = "btnChart";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance9.Image = global::Neo.Properties.Resources._16_REFRESH;
            buttonTool9.SharedProps.AppearancesSmall.Appearance = appearance9;
            buttonTool9.SharedProps.Caption = "btnRefresh";
            buttonTool9.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            appearance10.Image = global::Neo.Properties.Resources._16_EXPORT_TOIMAGE;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance10;
            buttonTool10.SharedProps.Caption = "btnExportImage";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageOnlyOnToolbars;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // CompetenceFilteredChartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 600);
            this.Controls.Add(this.ultraTabControlMAIN);
            this.Controls.Add(this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._CompetenceFilteredChartForm_Toolbars_Dock_Area_Bottom);
            this.Name = "CompetenceFilteredChartForm";
            this.Text = "CompetenceFilteredChartForm";
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelSubTab1)).EndInit();
            this.ultraGridBagLayoutPanelSubTab1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gapBubbleChart)).EndInit();
            this.ultraTabPageControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelSubTab2)).EndInit();
            this.ultraGridBagLayoutPanelSubTab2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gapBarChart)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel1)).EndInit();
            this.ultraGridBagLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlCHARTS)).EndInit();
            this.ultraTabControlCHARTS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFilter)).EndInit();
            this.ultraGroupBoxFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelRight)).EndInit();
            this.ultraGridBagLayoutPanelRight.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanelBottom)).EndInit();
            this.ultraGridBagLayoutPanelBottom.ResumeLayout(false);
            this.ultraGridBagLayoutPanelBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraNumericEditorNumItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControlMAIN)).EndInit();
            this.ultraTabControlMAIN.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridBagLayoutPanel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
