/*
 * Shows a line chart that compares one employee's competence levels with the levels a selected job
 * asks for, with shaded bands that group the competences by area. The constructor loads the
 * employee and fills the job combo. Each job change, or each toggle of the compulsory-only button,
 * rebuilds the data through SetCompetencesChartTabData, which calls
 * CreateDataTable_CompetencesChart and then FormatCompetencesChart.
 * CreateDataTable_CompetencesChart also stores the filtered job rows in _jobCompetencesRows, which
 * competencesChart_FillSceneGraph reads to draw the area bands, so the bands match the last table
 * built. The export button saves the chart as an image and offers to open it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using NeoUtils;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using System.Diagnostics;
using System.IO;
using integradbaccess.util;

namespace Neo.forms.application.charts
{
    /// <summary>
    /// Form tied to one employee ID; each rebuild replaces the chart's DataSource with a new table
    /// rather than editing the old one.
    /// </summary>
    public class EmployeeCompetencesChart : System.Windows.Forms.Form
    {
        #region IControles

        /// <summary>
        /// Container that owns ultraToolbarsManager1, so Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeCompetencesChart_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeCompetencesChart_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeCompetencesChart_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinChart.UltraChart competencesChart;

        #endregion

        #region Variables de clase

        /// <summary>
        /// Holds the resource set loaded by InitializeLabels; only the label strings below are read
        /// from it.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Localized texts read once by InitializeLabels; each is null when its key is missing, and
        /// they are used as they are by LoadI18N and the message boxes.
        /// </summary>
        private string EmployeeCompetencesChart_cmb_cmbJobs;
        private string EmployeeCompetencesChart_btn_btnShowOnlyCompulsory;
        private string EmployeeCompetencesChart_btn_btnShowOnlyCompulsory_Tooltip;
        private string EmployeeCompetencesChart_btn_btnExport;
        private string EmployeeCompetencesChart_btn_btnExport_Tooltip;
        private string EmployeeCompetencesChart_title;
        private string EmployeeCompetencesChart_salaryChart_msgExportToImageOK;
        private string EmployeeCompetencesChart_salaryChart_msgExportToImageFAIL;
        private string EmployeeCompetencesChart_lbl_lblCompetencesChartScore;
        private string EmployeeCompetencesChart_lblCompetences;
        /// <summary>
        /// Question shown after a successful image save, before the file is opened.
        /// </summary>
        private string EmployeeCompetencesChart_str_confirmOpenExcelFile;

        /// <summary>
        /// Competence names in the same order as the COMP- columns of the last built table; used to
        /// rename those columns by position.
        /// </summary>
        private List<string> _competenceNames;

        /// <summary>
        /// Toggled by btnShowOnlyCompulsory_Click; when true, CreateDataTable_CompetencesChart adds
        /// JobComIsCompulsory=1 to its row filter.
        /// </summary>
        private bool _compChartShowOnlyCompulsory;
        /// <summary>
        /// Filtered, area-sorted rows of the current job, one per plotted competence; written by
        /// CreateDataTable_CompetencesChart and read by the FillSceneGraph handler and its helpers,
        /// so it must be set before the chart paints.
        /// </summary>
        private DataRow[] _jobCompetencesRows;

        /// <summary>
        /// Employee loaded in the constructor; its ID drives every query and its names form the
        /// first series label.
        /// </summary>
        private Orh_Emp_Employee _emp;
        #endregion

        /// <summary>
        /// Releases the container-held components only on explicit disposal, then lets the base
        /// form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar with the job combo and two buttons, docks the line chart to fill the
        /// area under it, and wires ToolClick, ToolValueChanged and FillSceneGraph. Captions set
        /// here equal the tool keys; LoadI18N replaces them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool comboBoxTool1 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbJobs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnShowOnlyCompulsory");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.UltraWinToolbars.ButtonTool btnExport;
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmbJobs;
            Infragistics.Win.UltraWinToolbars.ButtonTool btnShowOnlyCompulsory;

            cmbJobs = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("cmbJobs");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            btnShowOnlyCompulsory = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnShowOnlyCompulsory");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            btnExport = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnExport");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect1 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.competencesChart = new Infragistics.Win.UltraWinChart.UltraChart();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.competencesChart)).BeginInit();
            this.SuspendLayout();
            // 
            // _EmployeeCompetencesChart_Toolbars_Dock_Area_Left
            // 
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 53);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.Name = "_EmployeeCompetencesChart_Toolbars_Dock_Area_Left";
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 474);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            comboBoxTool1,
            buttonTool1,
            buttonTool2});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            cmbJobs.SharedProps.Caption = "cmbJobs";
            cmbJobs.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            cmbJobs.SharedProps.Width = 350;
            cmbJobs.ValueList = valueList1;
            appearance2.Image = global::Neo.Properties.Resources._16_CHECKBOX_EMPTY;
            btnShowOnlyCompulsory.SharedProps.AppearancesSmall.Appearance = appearance2;
            btnShowOnlyCompulsory.SharedProps.Caption = "btnShowOnlyCompulsory";
            btnShowOnlyCompulsory.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance1.Image = global::Neo.Properties.Resources._16_EXPORT_TOIMAGE;
            btnExport.SharedProps.AppearancesSmall.Appearance = appearance1;
            btnExport.SharedProps.Caption = "btnExport";
            btnExport.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            cmbJobs,
            btnShowOnlyCompulsory,
            btnExport});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _EmployeeCompetencesChart_Toolbars_Dock_Area_Right
            // 
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(749, 53);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.Name = "_EmployeeCompetencesChart_Toolbars_Dock_Area_Right";
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 474);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _EmployeeCompetencesChart_Toolbars_Dock_Area_Top
            // 
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.Name = "_EmployeeCompetencesChart_Toolbars_Dock_Area_Top";
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(749, 53);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom
            // 
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 527);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.Name = "_EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom";
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(749, 0);
            this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // competencesChart
            // 
            this.competencesChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.competencesChart.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.competencesChart.Axis.PE = paintElement2;
            this.competencesChart.Axis.X.Labels.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.competencesChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.competencesChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X.LineThickness = 1;
            this.competencesChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.X.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.X.MinorGridLines.Visible = false;
            this.competencesChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.X.Visible = true;
            this.competencesChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.competencesChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.competencesChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.X2.Labels.Visible = false;
            this.competencesChart.Axis.X2.LineThickness = 1;
            this.competencesChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.X2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.X2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.X2.Visible = false;
            this.competencesChart.Axis.Y.Labels.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.competencesChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.competencesChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y.LineThickness = 1;
            this.competencesChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Y.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Y.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y.TickmarkInterval = 50;
            this.competencesChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Y.Visible = true;
            this.competencesChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.competencesChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Y2.Labels.Visible = false;
            this.competencesChart.Axis.Y2.LineThickness = 1;
            this.competencesChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Y2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Y2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y2.TickmarkInterval = 50;
            this.competencesChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Y2.Visible = false;
            this.competencesChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z.Labels.ItemFormatString = "";
            this.competencesChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z.Labels.Visible = false;
            this.competencesChart.Axis.Z.LineThickness = 1;
            this.competencesChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Z.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Z.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Z.Visible = false;
            this.competencesChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.ItemFormatString = "";
            this.competencesChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.competencesChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.competencesChart.Axis.Z2.Labels.Visible = false;
            this.competencesChart.Axis.Z2.LineThickness = 1;
            this.competencesChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.competencesChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Z2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;
            this.competencesChart.Axis.Z2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Z2.Visible = false;
            this.competencesChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.competencesChart.ColorModel.AlphaLevel = ((byte)(150));
            this.competencesChart.ColorModel.ColorBegin = System.Drawing.Color.Pink;
            this.competencesChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.competencesChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.LinearRange;
            this.competencesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.competencesChart.Effects.Effects.Add(gradientEffect1);
            this.competencesChart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Top;
            this.competencesChart.Legend.Visible = true;
            this.competencesChart.Location = new System.Drawing.Point(0, 53);
            this.competencesChart.Name = "competencesChart";
            this.competencesChart.Size = new System.Drawing.Size(749, 474);
            this.competencesChart.TabIndex = 4;
            this.competencesChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.competencesChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            this.competencesChart.FillSceneGraph += new Infragistics.UltraChart.Shared.Events.FillSceneGraphEventHandler(this.competencesChart_FillSceneGraph);
            // 
            // EmployeeCompetencesChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 527);
            this.Controls.Add(this.competencesChart);
            this.Controls.Add(this._EmployeeCompetencesChart_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._EmployeeCompetencesChart_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._EmployeeCompetencesChart_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._EmployeeCompetencesChart_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EmployeeCompetencesChart";
            this.Text = "EmployeeCompetencesChart";
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.competencesChart)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Loads the assembly named labels and reads every form text from its labels resource set;
        /// Assembly.Load throws if that assembly cannot be found, and the constructor does not
        /// catch it.
        /// </summary>
        private void InitializeLabels()
        {
            Assembly myAssembly = Assembly.Load("labels");

            rm = new System.Resources.ResourceManager("labels", myAssembly);
            if (rm != null)
            {
                EmployeeCompetencesChart_cmb_cmbJobs = rm.GetString("EmployeeCompetencesChart_cmb_cmbJobs");
                EmployeeCompetencesChart_btn_btnShowOnlyCompulsory = rm.GetString("EmployeeCompetencesChart_btn_btnShowOnlyCompulsory");
                EmployeeCompetencesChart_btn_btnShowOnlyCompulsory_Tooltip = rm.GetString("EmployeeCompetencesChart_btn_btnShowOnlyCompulsory_Tooltip");
                EmployeeCompetencesChart_btn_btnExport = rm.GetString("EmployeeCompetencesChart_btn_btnExport");
                EmployeeCompetencesChart_btn_btnExport_Tooltip = rm.GetString("EmployeeCompetencesChart_btn_btnExport_Tooltip");
                EmployeeCompetencesChart_title = rm.GetString("EmployeeCompetencesChart_title");
                EmployeeCompetencesChart_salaryChart_msgExportToImageOK = rm.GetString("EmployeeCompetencesChart_salaryChart_msgExportToImageOK");
                EmployeeCompetencesChart_salaryChart_msgExportToImageFAIL = rm.GetString("EmployeeCompetencesChart_salaryChart_msgExportToImageFAIL");
                EmployeeCompetencesChart_lbl_lblCompetencesChartScore = rm.GetString("EmployeeCompetencesChart_lbl_lblCompetencesChartScore");
                EmployeeCompetencesChart_lblCompetences = rm.GetString("EmployeeCompetencesChart_lblCompetences");
                EmployeeCompetencesChart_str_confirmOpenExcelFile = rm.GetString("EmployeeCompetencesChart_str_confirmOpenExcelFile");
            }
        }

        /// <summary>
        /// Must run after InitializeComponent, since it looks tools up by key in
        /// ultraToolbarsManager1 and overwrites their captions, tooltips and the form title.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();

            this.ultraToolbarsManager1.Tools["cmbJobs"].SharedProps.Caption = EmployeeCompetencesChart_cmb_cmbJobs;

            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.Caption = EmployeeCompetencesChart_btn_btnExport;
            this.ultraToolbarsManager1.Tools["btnExport"].SharedProps.ToolTipText = EmployeeCompetencesChart_btn_btnExport_Tooltip;

            this.ultraToolbarsManager1.Tools["btnShowOnlyCompulsory"].SharedProps.Caption = EmployeeCompetencesChart_btn_btnShowOnlyCompulsory;
            this.ultraToolbarsManager1.Tools["btnShowOnlyCompulsory"].SharedProps.ToolTipText = EmployeeCompetencesChart_btn_btnShowOnlyCompulsory_Tooltip;

            this.Text = EmployeeCompetencesChart_title;
        }
        #region Constructor
        /// <summary>
        /// Length in characters of the longest competence name seen, starting at 20; only
        /// CreateDataTable_CompetencesChart changes it and only upward, so it carries over between
        /// rebuilds. It sets the X axis extent per character: 20 gives 100 in
        /// FormatCompetencesChart and 120 when SetCompetencesChartTabData overrides it.
        /// </summary>
        private int _nameMaxLenght = 20;

        /// <summary>
        /// Order matters: the controls must exist before LoadI18N, and _emp must be loaded before
        /// BindCmbChartCompetencesSelectJob reads its ID. The NHSession covers only the Load call.
        /// </summary>
        public EmployeeCompetencesChart(int empID)
        {
            InitializeComponent();
            // Keeps this form's toolbar from merging into an MDI parent's toolbar.
            ultraToolbarsManager1.MdiMergeable = false;
            LoadI18N();
            this.Icon = global::Neo.Properties.Resources._16_ARROWOUT_ICO;

            using (new IntegraDBAccess.Core.NHSession())
            {
                _emp = (new Orh_Emp_EmployeeDao()).Load(empID);
            }

            BindCmbChartCompetencesSelectJob();
        }
        #endregion

        #region Gráfica resultados compatibilidad

        /// <summary>
        /// Adds shaded bands behind runs of adjacent competences of the same area, alternating
        /// light blue and transparent, each labelled with its AreaName. The bands span the full 0
        /// to 5 level height, and their x positions come from mapping row indices onto the X axis.
        /// Trace for areas A,A,B: the first boundary is index 2, so A is drawn from Map(0) to
        /// midway between points 1 and 2; then next=2 and index=2, the last row, so B gets the half
        /// step ending at Map(2).
        /// </summary>
        private void competencesChart_FillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            IAdvanceAxis xAxis = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis yAxis = (IAdvanceAxis)e.Grid["Y"];
            // The grid may lack these axes; then no bands are drawn.
            if (xAxis == null || yAxis == null)
                return;

            // Pixel height of the 0 to 5 level range; Map(5) is the top edge, so it is also each
            // band's y.
            int height = (int)yAxis.Map(0) - (int)yAxis.Map(5);
            Color color = Color.LightBlue;

            // An empty row filter leaves nothing to draw.
            if ((_jobCompetencesRows.Length > 0))
            {

                int next = 0;
                // index is the first row of the next area, or the last row when all remaining rows
                // share this area.
                int index = getLastCommonAreaIndex(next);

                // True when there is more than one area; with a single area the else branch draws
                // one band.
                if (index < _jobCompetencesRows.Length - 1 || startsNewArea(next, index))
                {
                    while (index < _jobCompetencesRows.Length - 1 || startsNewArea(next, index))
                    {
                        int width = (int)xAxis.Map(index) - (int)xAxis.Map(next);
                        // Subtracting half a step makes the band end midway between the boundary
                        // point and the point before it.
                        width -= ((int)xAxis.Map(index) - (int)xAxis.Map(index - 1)) / 2;

                        String strArea = _jobCompetencesRows[next]["AreaName"].ToString();

                        drawRectangle((int)xAxis.Map(next), (int)yAxis.Map(5), width, height, color, e, strArea);
                        // Colors alternate per band so that neighbouring areas stay distinct.
                        if (color == Color.LightBlue)
                        {
                            color = Color.Transparent;
                        }
                        else
                        {
                            color = Color.LightBlue;
                        }
                        // Advance: the boundary row becomes the first row of the next area.
                        next = index;
                        index = getLastCommonAreaIndex(next);
                        // Once the next boundary is the last row and that row belongs to this same
                        // area, this band is drawn straight to Map(index) with no half-step trim,
                        // and the loop then ends.
                        if (index >= _jobCompetencesRows.Length - 1 && !startsNewArea(next, index))
                        {
                            width = (int)xAxis.Map(index) - (int)xAxis.Map(next);
                            int x = (int)xAxis.Map(next);
                            if (next == index)
                            {
                                // A last area with a single row takes the half step before its point.
                                width = ((int)xAxis.Map(index) - (int)xAxis.Map(index - 1)) / 2;
                                x = (int)xAxis.Map(index) - width;
                            }
                            strArea = _jobCompetencesRows[next]["AreaName"].ToString();
                            drawRectangle(x, (int)yAxis.Map(5), width, height, color, e, strArea);
                        }
                    }
                }
                else
                {
                    // Single area: one band from the first point to the last; with only one row
                    // the width is zero.
                    int width = (int)xAxis.Map(index) - (int)xAxis.Map(next);
                    String strArea = _jobCompetencesRows[next]["AreaName"].ToString();
                    drawRectangle((int)xAxis.Map(next), (int)yAxis.Map(5), width, height, color, e, strArea);
                }
            }
        }

        /// <summary>
        /// Scans from start for the first row whose AreaID differs and returns its index; if none
        /// differs it returns the last index, so callers use startsNewArea to tell the two cases
        /// apart. IDs are compared as strings. It relies on same-area rows being adjacent, which
        /// the AreaName sort in CreateDataTable_CompetencesChart gives when each area name goes
        /// with one ID.
        /// </summary>
        private int getLastCommonAreaIndex(int start)
        {
            string areaID = _jobCompetencesRows[start]["AreaID"].ToString();
            for (int i = start; i < _jobCompetencesRows.Length; i++)
            {
                if (_jobCompetencesRows[i]["AreaID"].ToString() != areaID)
                    return i;
            }
            return _jobCompetencesRows.Length - 1;
        }

        /// <summary>
        /// True when the row at index belongs to a different area than the row at start; separates
        /// a real boundary from the end-of-rows fallback.
        /// </summary>
        private bool startsNewArea(int start, int index)
        {
            return _jobCompetencesRows[index]["AreaID"].ToString() != _jobCompetencesRows[start]["AreaID"].ToString();
        }

        /// <summary>
        /// Adds one box with FillOpacity 35 and a transparent outline to the chart layer, then the
        /// area name in blue across its top, in a strip half one level high ((Map(4) - Map(5)) / 2
        /// pixels). The box is added to the scene graph before its text.
        /// </summary>
        private void drawRectangle(int x, int y, int width, int height, Color color, FillSceneGraphEventArgs e, String areaName)
        {
            IAdvanceAxis xAxis = (IAdvanceAxis)e.Grid["X"];
            IAdvanceAxis yAxis = (IAdvanceAxis)e.Grid["Y"];
            Box box = new Box(new Rectangle(x, y, width, height));
            box.PE.FillOpacity = 35;
            box.PE.Fill = color;
            box.PE.Stroke = Color.Transparent;
            box.PE.StrokeWidth = 1;
            box.Layer = e.ChartCore.GetChartLayer();
            box.Chart = competencesChart.ChartType;

            Text text = new Text();
            text.PE.Fill = Color.Blue;
            text.bounds = new Rectangle(x, y, width, ((int)yAxis.Map(4) - (int)yAxis.Map(5)) / 2);
            text.SetTextString(areaName);
            e.SceneGraph.Add(box);
            e.SceneGraph.Add(text);
        }

        #endregion

        #region Otros Métodos


        /// <summary>
        /// Rebuilds the chart for the current job and filter: builds the table (which also
        /// refreshes _jobCompetencesRows and _nameMaxLenght), binds it, applies the formatting, and
        /// then adjusts the axis extents.
        /// </summary>
        private void SetCompetencesChartTabData()
        {
            Log.Write("EmployeeCompetencesChart.SetCompetencesChartTabData", Log.DEBUG);
            DataTable dt = CreateDataTable_CompetencesChart();
            this.competencesChart.DataSource = dt;
            FormatCompetencesChart();
            // Without a NODATA column the X axis is widened to six pixels per character of the
            // longest name; with one, the Y extent is shrunk and the chart is repainted.
            if (dt.Columns["NODATA"] == null)
            {
                this.competencesChart.Legend.Visible = true;
                competencesChart.Axis.X.Extent = this._nameMaxLenght * 6;
            }
            else
            {
                competencesChart.Legend.Visible = true;
                competencesChart.Axis.Y.Extent = 5;
                this.competencesChart.Refresh();
            }
        }

        /// <summary>
        /// Fills the job combo from the employee's job relation rows that match the property filter
        /// below, adding each job only once even when several rows share it; the item value is the
        /// relation's JobID and the text is the job name.
        /// </summary>
        private void BindCmbChartCompetencesSelectJob()
        {
            List<R_Employee_Job> lstEmpJob = new List<R_Employee_Job>();
            using (new IntegraDBAccess.Core.NHSession())
            {
                // Keys are property paths on R_Employee_Job, and the values are matched as given,
                // including a null EndDate.
                Dictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("ID.EmpID", this._emp.ID);
                dic.Add("ID.Type", "EO");
                dic.Add("ID.IsNotConsolidated", false);
                dic.Add("EndDate", null);

                Dictionary<string, object> operators = new Dictionary<string, object>();
                operators.Add("Job", 2);
                lstEmpJob = (new R_Employee_JobDao()).ListByProperties(dic, operators);
            }

            List<int> lstJobs = new List<int>();

            foreach (R_Employee_Job empJob in lstEmpJob)
            {
                // lstJobs tracks the job IDs already added, so duplicates are skipped.
                if (!lstJobs.Contains(empJob.Job.ID))
                {
                    ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems.Add(empJob.ID.JobID, empJob.Job.Name);
                    lstJobs.Add(empJob.Job.ID);
                }
            }

            // With no jobs the chart is built at once with jobID 0; with jobs, this method only
            // selects item 0 and does not load the chart itself, leaving the load to
            // ultraToolbarsManager1_ToolValueChanged.
            if (lstJobs.Count > 0)
            {
                ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).SelectedIndex = 0;
            }
            else
            {
                this.SetCompetencesChartTabData();
            }
        }

        /// <summary>
        /// Builds a two-row table with one Double column per competence of the selected job, plus
        /// SERIE_NAME. The first row holds the employee's levels and the second the job's basic
        /// levels, added in the same order as the two LineAppearances in FormatCompetencesChart. It
        /// also sets _jobCompetencesRows, _competenceNames and _nameMaxLenght.
        /// </summary>
        private DataTable CreateDataTable_CompetencesChart()
        {
            Log.Write("EmployeeCompetencesChart.CreateDataTable_CompetencesChart", Log.DEBUG);
            List<R_Employee_Competence> empCompsList = new List<R_Employee_Competence>();
            List<R_Employee_Job> infos = new List<R_Employee_Job>();
            DataTable compatibilityChart = new DataTable();
            DataTable empCompsDT = new DataTable();
            int jobID = 0;
            int selectedIndex = 0;

            // The combo is hidden when it has zero or one job; with zero, jobID stays 0 and the
            // filter becomes JobID=0.
            if (((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems.Count == 0)
            {
                this.ultraToolbarsManager1.Tools["cmbJobs"].SharedProps.Visible = false;
            }
            else if(((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems.Count == 1)
            {
                this.ultraToolbarsManager1.Tools["cmbJobs"].SharedProps.Visible = false;
                selectedIndex = ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).SelectedIndex;
                // The cast needs DataValue to be a boxed int.
                jobID = (int)((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems[selectedIndex].DataValue;
            }
            else
            {
                this.ultraToolbarsManager1.Tools["cmbJobs"].SharedProps.Visible = true;
                selectedIndex = ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).SelectedIndex;
                jobID = (int)((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems[selectedIndex].DataValue;
            }

            // Both lists come from one session: the employee's own competence levels, and a table
            // of competences per job for this employee.
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                empCompsList = (new R_Employee_CompetenceDao()).ListCompetencesByEmployee(this._emp.ID);

                empCompsDT = (new R_Job_CompetenceDao()).GetCompetencesAndJobsByEmployee(this._emp.ID);
            }

            // Sorting by area and then by name keeps each area's rows together, which the band
            // drawing relies on; ToTable stores that order, so Select returns the rows in it.
            empCompsDT.DefaultView.Sort = "AreaName ASC,ComName ASC";
            empCompsDT = empCompsDT.DefaultView.ToTable();

            DataTable jobCompetences = new DataTable();
            // Example: job 7 with the compulsory toggle on gives the filter JobID=7 AND
            // JobComIsCompulsory=1.
            string filter = "JobID=" + jobID;

            if (this._compChartShowOnlyCompulsory)
            {
                filter = filter + " AND JobComIsCompulsory=1";
            }

            this._jobCompetencesRows = empCompsDT.Select(filter);
            _competenceNames = new List<string>();

            // construimos los campos dinámicos
            DataColumn dtCol;
            foreach (DataRow dr in _jobCompetencesRows)
            {
                // Column names are COMP- plus the competence ID so the ID can be parsed back
                // below; DataTable refuses a second column with the same name, so each filtered
                // row must carry a distinct CompID.
                dtCol = new DataColumn("COMP-" + dr["CompID"].ToString(), typeof(System.Double), null, System.Data.MappingType.Element);
                jobCompetences.Columns.Add(dtCol);
                this._competenceNames.Add(dr["ComName"].ToString());
            }
            // SERIE_NAME is added after all the competence columns, so those columns keep indexes
            // 0..n-1, matching _competenceNames.
            dtCol = new DataColumn("SERIE_NAME", typeof(System.String), null, System.Data.MappingType.Element);
            jobCompetences.Columns.Add(dtCol);

            // cargamos el DataTable con los datos
            DataRow drNew = jobCompetences.NewRow();
            DataRow drNewJob = jobCompetences.NewRow();

            int intCompID = 0;
            // primero rellenamos los niveles de la persona
            foreach (DataColumn dc in jobCompetences.Columns)
            {
                if (dc.ColumnName != "SERIE_NAME")
                {
                    // Recovers the competence ID from the column name; COMP-12 gives 12.
                    intCompID = Convert.ToInt32(dc.ColumnName.Split(new char[] { '-' })[1]);
                    foreach (R_Employee_Competence rec in empCompsList)
                    {
                        if (rec.Competence.ID == intCompID)
                        {
                            // An empty employee level counts as 0; a competence the employee lacks
                            // leaves the cell DBNull, which the totals below treat as having no
                            // result.
                            drNew["COMP-" + intCompID] = String.IsNullOrEmpty(rec.Level) ? 0 : Convert.ToDouble(rec.Level);
                            break;
                        }
                    }

                    // Ahora rellenamos los del puesto de trabajo con los que coinciden con la persona
                    foreach (DataRow dr in _jobCompetencesRows)
                    {
                        // Every column came from one of these rows, so each job cell gets a value;
                        // the (int) cast needs CompID to be an Int32 column.
                        if ((int)dr["CompID"] == intCompID)
                        {
                            string sLevel = dr["JobBasicLevel"].ToString();
                            drNewJob["COMP-" + intCompID] = String.IsNullOrEmpty(sLevel) ? 0 : Convert.ToDouble(sLevel);
                            break;
                        }
                    }
                }
            }
            // ponemos el nombre de la serie
            drNew["SERIE_NAME"] = "  " + this._emp.Surname + ", " + this._emp.Name;
            // The job series name is set only when the combo has a selected item; otherwise it
            // stays DBNull.
            if (this.ultraToolbarsManager1.Tools["cmbJobs"] is ComboBoxTool && ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).SelectedItem != null)
                drNewJob["SERIE_NAME"] = "  " + ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).ValueList.ValueListItems[selectedIndex].DisplayText;

            // lvlJob sums the job levels, nResult counts the competences where the employee has a
            // value, and gaps adds only shortfalls, ignoring employee levels above the job's.
            double lvlJob = 0;
            int nResult = 0;
            int nCompetences = 0;
            double gaps = 0;
            double gap = 0;

            // ahora calculamos la compatibilidad global
            foreach (DataColumn dc in jobCompetences.Columns)
            {
                if (dc.ColumnName != "SERIE_NAME")
                {
                    lvlJob += (double)drNewJob[dc.ColumnName];
                    nCompetences++;
                    if (!String.IsNullOrEmpty(drNew[dc.ColumnName].ToString()))
                        nResult++;

                    // A DBNull employee cell prints as empty, so the whole job level counts as the
                    // gap.
                    if (String.IsNullOrEmpty(drNew[dc.ColumnName].ToString()))
                    {
                        gap = (double)drNewJob[dc.ColumnName] - 0;
                    }
                    else
                    {
                        gap = (double)drNewJob[dc.ColumnName] - (double)drNew[dc.ColumnName];
                    }

                    if (gap > 0)
                    {
                        gaps += gap;
                    }
                }
            }

            // Suitability is (lvlJob - gaps) * 100 / lvlJob, rounded to two places. Example: job
            // levels 3 and 2 against employee levels 2 and 4 give gaps of 1 and -2; only the 1
            // counts, so the result is (5 - 1) * 100 / 5 = 80 %. With lvlJob 0 the label gets no
            // scores, which avoids dividing by zero.
            if (lvlJob > 0)
                drNew["SERIE_NAME"] = drNew["SERIE_NAME"] + " -- " + EmployeeCompetencesChart_lblCompetences + ": " + nResult + " Gaps:" + gaps +
                                        " -- Idoneidad: " + Math.Round(((lvlJob - gaps) * 100 / lvlJob), 2) + " %";

            if (this.ultraToolbarsManager1.Tools["cmbJobs"] is ComboBoxTool && ((ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbJobs"]).SelectedItem != null)
                drNewJob["SERIE_NAME"] = drNewJob["SERIE_NAME"] + "  -- " + EmployeeCompetencesChart_lblCompetences + ": " + nCompetences;

            jobCompetences.Rows.Add(drNew);
            jobCompetences.Rows.Add(drNewJob);

            // Only SERIE_NAME is left when no competence matched; a blank column holding -1 in
            // both rows keeps one point in each series, and -1 renders with an empty level label.
            if (jobCompetences.Columns.Count == 1)
            {
                // Nos aseguramos que aparezca en la gráfica al menos una serie de datos.
                dtCol = new DataColumn(" ", typeof(System.Double), null, System.Data.MappingType.Element);
                jobCompetences.Columns.Add(dtCol);
                drNew[" "] = -1;
                drNewJob[" "] = -1;
            }

            // renombramos las columnas con los nombres de las competencias
            int i = 0;
            // Renames the columns by position to the competence names; SERIE_NAME lies past the
            // end of the list and keeps its name. DataTable would refuse two competences with the
            // same name.
            foreach (String strName in this._competenceNames)
            {
                jobCompetences.Columns[i].ColumnName = strName;
                // Raises _nameMaxLenght for the X axis extent; it is never lowered.
                if (strName.Length > this._nameMaxLenght)
                    this._nameMaxLenght = strName.Length;
                i++;
            }

            return jobCompetences;
        }

        /// <summary>
        /// Sets the fixed level range, the label renderers, the two line styles, X label wrapping
        /// and scrolling, and the legend; it runs after each new DataSource is bound.
        /// </summary>
        private void FormatCompetencesChart()
        {
            competencesChart.BarChart.NullHandling = Infragistics.UltraChart.Shared.Styles.NullHandling.DontPlot;
            competencesChart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            competencesChart.Border.Color = Color.White;
            competencesChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalRightFacing;
            competencesChart.Axis.X.Margin.Near.Value = 1;
            competencesChart.Axis.X.Margin.Far.Value = 3;
            competencesChart.Axis.Y.Margin.Far.Value = 3;
            competencesChart.Axis.Y.Margin.Near.Value = 1;
            // A custom range pins the Y axis to levels 0 through 5 whatever the data holds, the
            // same span the area bands fill.
            competencesChart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;

            competencesChart.Axis.Y.RangeMin = 0;
            competencesChart.Axis.Y.RangeMax = 5;


            competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
            // The second assignment wins; UseCollection makes the wrap-text behavior added next
            // apply to the X labels.
            competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.UseCollection;
            competencesChart.Axis.X.Labels.Layout.BehaviorCollection.Add(new WrapTextAxisLabelLayoutBehavior());
            competencesChart.Axis.X.Extent = this._nameMaxLenght * 5;


            competencesChart.Axis.Y.TickmarkStyle = AxisTickStyle.Percentage;
            competencesChart.Axis.Y.TickmarkInterval = 1;
            // The token is resolved through the LabelHash set below, which maps it to
            // LevelLabelRenderer.
            competencesChart.Axis.Y.Labels.ItemFormatString = "<MY_LEVELS_VALUE>";
            competencesChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            competencesChart.Axis.Y.Labels.Layout.Padding = 5;

            // The keys must match the tokens used in the Y label and tooltip format strings.
            Hashtable hash = new Hashtable();
            hash.Add("MY_LEVELS_VALUE", new LevelLabelRenderer());
            hash.Add("MY_LEVELSANDCOMPETENCES_VALUE", new LevelAndCompetenceLabelRenderer());
            this.competencesChart.LabelHash = hash;
            this.competencesChart.Tooltips.FormatString = "<MY_LEVELSANDCOMPETENCES_VALUE>";
            this.competencesChart.Tooltips.Overflow = TooltipOverflow.ClientArea;

            // Two line styles, applied in order to the employee row and then the job row; the
            // second is thicker, with larger square markers.
            LineAppearance lineAppearance3 = new LineAppearance();
            lineAppearance3.Thickness = 3;
            lineAppearance3.IconAppearance.Icon = SymbolIcon.Diamond;
            lineAppearance3.IconAppearance.IconSize = SymbolIconSize.Medium;

            LineAppearance lineAppearance2 = new LineAppearance();
            lineAppearance2.Thickness = 6;
            lineAppearance2.IconAppearance.Icon = SymbolIcon.Square;
            lineAppearance2.IconAppearance.IconSize = SymbolIconSize.Extra_Large;

            competencesChart.LineChart.LineAppearances.Add(lineAppearance3);
            competencesChart.LineChart.LineAppearances.Add(lineAppearance2);


            // A horizontal scrollbar lets long competence lists scroll along X.
            competencesChart.Axis.X.ScrollScale.Visible = true;
            competencesChart.ScrollBarImage = global::Neo.Properties.Resources.XP_BLUE;

            competencesChart.Axis.X.Labels.Layout.Padding = 5;
            competencesChart.Legend.Visible = true;
            // The legend sits at the top, takes 10 percent of the chart, and is inset 150 pixels
            // on each side.
            competencesChart.Legend.SpanPercentage = 10;
            competencesChart.Legend.Margins.Left = 150;
            competencesChart.Legend.Margins.Right = 150;
            competencesChart.Legend.Margins.Bottom = 5;
            competencesChart.Legend.Location = LegendLocation.Top;
        }

        /// <summary>
        /// Turns a Y value into a level label by truncating it to an int: 2.7 gives 2-Medio, while
        /// 5, -1 or any value outside 0 to 4 gives an empty string.
        /// </summary>
        public class LevelLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                // The cast needs DATA_VALUE to be a boxed double.
                double doubleLevel = (double)context["DATA_VALUE"];
                int level = (int)doubleLevel;
                if (level == 0)
                {
                    return "0-Ninguno";
                }
                else if (level == 1)
                {
                    return "1-Básico";
                }
                else if (level == 2)
                {
                    return "2-Medio";
                }
                else if (level == 3)
                {
                    return "3-Avanzado";
                }
                else if (level == 4)
                {
                    return "4-Experto";
                }
                return "";
            }
        }

        /// <summary>
        /// Tooltip text: the point's competence label, a line break, then the same level text as
        /// LevelLabelRenderer; a value outside 0 to 4 gives an empty tooltip, without the name.
        /// </summary>
        public class LevelAndCompetenceLabelRenderer : IRenderLabel
        {
            public string ToString(Hashtable context)
            {
                double doubleLevel = (double)context["DATA_VALUE"];
                int level = (int)doubleLevel;
                String competence = context["ITEM_LABEL"].ToString();
                if (level == 0)
                {
                    return competence + Environment.NewLine + "0-Ninguno";
                }
                else if (level == 1)
                {
                    return competence + Environment.NewLine + "1-Básico";
                }
                else if (level == 2)
                {
                    return competence + Environment.NewLine + "2-Medio";
                }
                else if (level == 3)
                {
                    return competence + Environment.NewLine + "3-Avanzado";
                }
                else if (level == 4)
                {
                    return competence + Environment.NewLine + "4-Experto";
                }
                return "";
            }
        }

        #endregion

        #region Eventos de controles

        /// <summary>
        /// Dispatches toolbar buttons by tool key; other tools, including the combo, are ignored
        /// here.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Log.Write("EmployeeCompetencesChart.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "btnExport":
                    btnCompetencesChartExportImage_Click();
                    break;
                case "btnShowOnlyCompulsory":
                    btnShowOnlyCompulsory_Click();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A job change in the combo rebuilds the whole chart.
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            Log.Write("EmployeeCompetencesChart.ultraToolbarsManager1_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "cmbJobs":
                    SetCompetencesChartTabData();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Saves the chart in the format of the chosen filter, then offers to open the file. Any
        /// exception from saving or from starting the process is caught and reported with one
        /// failure message and a log entry.
        /// </summary>
        private void btnCompetencesChartExportImage_Click()
        {
            Log.Write("EmployeeCompetencesChart.btnExport_Click:", Log.DEBUG);

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            {
                saveFileDialog1.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Imaging.ImageFormat imgFormat;

                // FilterIndex is 1-based and follows the filter order: 1 is PNG, 2 is JPEG, 3 is
                // GIF, and anything else falls back to PNG.
                switch (saveFileDialog1.FilterIndex)
                {
                    case 1:
                        imgFormat = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                    case 2:
                        imgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                        break;
                    case 3:
                        imgFormat = System.Drawing.Imaging.ImageFormat.Gif;
                        break;
                    default:
                        imgFormat = System.Drawing.Imaging.ImageFormat.Png;
                        break;
                }

                try
                {
                    this.competencesChart.SaveTo(saveFileDialog1.FileName, imgFormat);

                    if (NeoMessage.Show(2, Program.AppName, "",
                                        EmployeeCompetencesChart_str_confirmOpenExcelFile, this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The saved file is opened with Process.Start only if it exists on disk.
                        if (File.Exists(saveFileDialog1.FileName))
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = saveFileDialog1.FileName;
                            process.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.Show(1, Program.AppName, "",
                                    EmployeeCompetencesChart_salaryChart_msgExportToImageFAIL, this,
                                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("EmployeeCompetencesChart_btnCompetencesChartExportImage_Click: error al exportar la grafica", Log.ERROR);
                }
            }
        }

        /// <summary>
        /// Toggles the compulsory-only filter, swaps the checkbox icon to show the new state, and
        /// rebuilds the chart with it.
        /// </summary>
        private void btnShowOnlyCompulsory_Click()
        {
            Log.Write("EmployeeCompetencesChart.btnShowOnlyCompulsory_Click:", Log.DEBUG);
            _compChartShowOnlyCompulsory = !_compChartShowOnlyCompulsory;
            if (_compChartShowOnlyCompulsory)
            {
                this.ultraToolbarsManager1.Tools["btnShowOnlyCompulsory"].SharedProps.AppearancesSmall.Appearance.Image = global::Neo.Properties.Resources._16_CHECKBOX_CHECKED;
            }
            else
            {
                this.ultraToolbarsManager1.Tools["btnShowOnlyCompulsory"].SharedProps.AppearancesSmall.Appearance.Image = global::Neo.Properties.Resources._16_CHECKBOX_EMPTY;
            }
            this.SetCompetencesChartTabData();
        }
        #endregion

    }
}
