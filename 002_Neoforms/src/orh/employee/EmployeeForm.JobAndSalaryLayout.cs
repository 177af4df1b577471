/*
 * Sets up part of the employee form's layout: the remarks text box and labels, the job history,
 * contracts, competences and salary grids with their toolbar events wired to form handlers, and
 * two line charts with their axis styling. Tab pages start off-screen at -10000.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.XPath;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ZalnoTra;




using Calendar = System.Globalization.Calendar;
using Color=System.Drawing.Color;
using Font=System.Drawing.Font;
using Image=System.Drawing.Image;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : System.Windows.Forms.Form
    {
        #region Codigo modificado fuera del diseñador (comprar los cambios con el original del dictado)
        /// <summary>
        /// Only sets properties and attaches handlers; every control it touches must already exist
        /// before it runs.
        /// </summary>
        private void InitializeComponentPart3()
        {
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement1 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            Infragistics.UltraChart.Resources.Appearance.GradientEffect gradientEffect2 = new Infragistics.UltraChart.Resources.Appearance.GradientEffect();
            Infragistics.UltraChart.Resources.Appearance.PaintElement paintElement2 = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
            //
            // txtRemarks
            //
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemarks.Size = new System.Drawing.Size(697, 159);
            this.txtRemarks.TabIndex = 2;
            this.txtRemarks.TextChanged += new System.EventHandler(this.remarksTab_Modified);
            //
            // lblEmployeeRemarks
            //
            this.lblEmployeeRemarks.AutoSize = true;
            this.lblEmployeeRemarks.Location = new System.Drawing.Point(8, 16);
            this.lblEmployeeRemarks.Name = "lblEmployeeRemarks";
            this.lblEmployeeRemarks.Size = new System.Drawing.Size(108, 13);
            this.lblEmployeeRemarks.TabIndex = 1;
            this.lblEmployeeRemarks.Text = "lblEmployeeRemarks:";
            this.lblEmployeeRemarks.Visible = false;
            //
            // lblRRHHremarks
            //
            this.lblRRHHremarks.AutoSize = true;
            this.lblRRHHremarks.Location = new System.Drawing.Point(8, 34);
            this.lblRRHHremarks.Name = "lblRRHHremarks";
            this.lblRRHHremarks.Size = new System.Drawing.Size(87, 13);
            this.lblRRHHremarks.TabIndex = 0;
            this.lblRRHHremarks.Text = "lblRRHHremarks:";
            //
            // ultraTabPageControl9
            //
            this.ultraTabPageControl9.Controls.Add(this.neoUltraGridJobHistory);
            this.ultraTabPageControl9.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl9.Name = "ultraTabPageControl9";
            this.ultraTabPageControl9.Size = new System.Drawing.Size(718, 225);
            //
            // neoUltraGridJobHistory
            //
            this.neoUltraGridJobHistory.AllowUpdate = true;
            this.neoUltraGridJobHistory.AutoResizeColumns = true;
            this.neoUltraGridJobHistory.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridJobHistory.ButtonAddVisible = true;
            this.neoUltraGridJobHistory.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridJobHistory.ButtonDeleteVisible = true;
            this.neoUltraGridJobHistory.ButtonExcelExportVisible = true;
            this.neoUltraGridJobHistory.ButtonRefreshVisible = false;
            this.neoUltraGridJobHistory.ButtonRightText = "A cliente";
            this.neoUltraGridJobHistory.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridJobHistory.ButtonRightVisible = false;
            this.neoUltraGridJobHistory.ButtonSendVisible = false;
            this.neoUltraGridJobHistory.ButtonUndoVisible = false;
            this.neoUltraGridJobHistory.ButtonViewText = "Editar";
            this.neoUltraGridJobHistory.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridJobHistory.ButtonViewVisible = true;
            this.neoUltraGridJobHistory.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridJobHistory.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridJobHistory.columnChooserDisplayOrder = 0;
            this.neoUltraGridJobHistory.ColumnWidths = null;
            this.neoUltraGridJobHistory.DataSource = null;
            this.neoUltraGridJobHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridJobHistory.FooterVisible = true;
            this.neoUltraGridJobHistory.GroupByBoxHidden = false;
            this.neoUltraGridJobHistory.HeaderLabel = "lblHeader";
            this.neoUltraGridJobHistory.HeaderLabelVisible = true;
            this.neoUltraGridJobHistory.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridJobHistory.Name = "neoUltraGridJobHistory";
            this.neoUltraGridJobHistory.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridJobHistory.TabIndex = 0;
            this.neoUltraGridJobHistory.ToolbarHeight = 22;
            this.neoUltraGridJobHistory.ToolBarVisible = true;
            this.neoUltraGridJobHistory.UsePercentualWidths = true;
            this.neoUltraGridJobHistory.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridJobHistory_beforeCellUpdateEvent);
            this.neoUltraGridJobHistory.viewEvent += new System.EventHandler(this.neoUltraGridJobHistory_viewEvent);
            this.neoUltraGridJobHistory.exportToExcelEvent += new System.EventHandler(this.btnExportJobHistory_Click);
            this.neoUltraGridJobHistory.dataErrorEvent += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.General_dataErrorEvent);
            this.neoUltraGridJobHistory.addEvent += new System.EventHandler(this.btnAddJobHistory_Click);
            this.neoUltraGridJobHistory.beforeCellEnterEditModeEvent += new System.ComponentModel.CancelEventHandler(this.neoUltraGridJobHistory_beforeCellEnterEditModeEvent);
            this.neoUltraGridJobHistory.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridJobHistory_rowDoubleClickEvent);
            this.neoUltraGridJobHistory.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.neoUltraGridJobHistory_afterCellUpdateEvent);
            this.neoUltraGridJobHistory.deleteEvent += new System.EventHandler(this.btnDeleteJobHistory_Click);
            //
            // ultraTabPageControl11
            //
            this.ultraTabPageControl11.Controls.Add(this.neoUltraGridContracts);
            this.ultraTabPageControl11.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl11.Name = "ultraTabPageControl11";
            this.ultraTabPageControl11.Size = new System.Drawing.Size(718, 225);
            //
            // neoUltraGridContracts
            //
            this.neoUltraGridContracts.AllowUpdate = true;
            this.neoUltraGridContracts.AutoResizeColumns = true;
            this.neoUltraGridContracts.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridContracts.ButtonAddVisible = true;
            this.neoUltraGridContracts.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridContracts.ButtonDeleteVisible = true;
            this.neoUltraGridContracts.ButtonExcelExportVisible = true;
            this.neoUltraGridContracts.ButtonRefreshVisible = false;
            this.neoUltraGridContracts.ButtonRightText = "A cliente";
            this.neoUltraGridContracts.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridContracts.ButtonRightVisible = false;
            this.neoUltraGridContracts.ButtonSendVisible = false;
            this.neoUltraGridContracts.ButtonUndoVisible = false;
            this.neoUltraGridContracts.ButtonViewText = "Editar";
            this.neoUltraGridContracts.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridContracts.ButtonViewVisible = false;
            this.neoUltraGridContracts.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridContracts.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridContracts.columnChooserDisplayOrder = 0;
            this.neoUltraGridContracts.ColumnWidths = null;
            this.neoUltraGridContracts.DataSource = null;
            this.neoUltraGridContracts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridContracts.FooterVisible = true;
            this.neoUltraGridContracts.GroupByBoxHidden = false;
            this.neoUltraGridContracts.HeaderLabel = "lblHeader";
            this.neoUltraGridContracts.HeaderLabelVisible = true;
            this.neoUltraGridContracts.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridContracts.Name = "neoUltraGridContracts";
            this.neoUltraGridContracts.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridContracts.TabIndex = 0;
            this.neoUltraGridContracts.ToolbarHeight = 22;
            this.neoUltraGridContracts.ToolBarVisible = true;
            this.neoUltraGridContracts.UsePercentualWidths = true;
            this.neoUltraGridContracts.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridContracts_beforeCellUpdateEvent);
            this.neoUltraGridContracts.exportToExcelEvent += new System.EventHandler(this.btnExportContracts_Click);
            this.neoUltraGridContracts.dataErrorEvent += new Infragistics.Win.UltraWinGrid.CellDataErrorEventHandler(this.General_dataErrorEvent);
            this.neoUltraGridContracts.addEvent += new System.EventHandler(this.btnAddContract_Click);
            this.neoUltraGridContracts.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Contracts_afterCellUpdateEvent);
            this.neoUltraGridContracts.deleteEvent += new System.EventHandler(this.btnDeleteContracts_Click);
            //
            // ultraTabPageControl12
            //
            this.ultraTabPageControl12.Controls.Add(this.neoUltraGridCompetences);
            this.ultraTabPageControl12.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl12.Name = "ultraTabPageControl12";
            this.ultraTabPageControl12.Size = new System.Drawing.Size(718, 225);
            //
            // neoUltraGridCompetences
            //
            this.neoUltraGridCompetences.AllowUpdate = true;
            this.neoUltraGridCompetences.AutoResizeColumns = true;
            this.neoUltraGridCompetences.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridCompetences.ButtonAddVisible = true;
            this.neoUltraGridCompetences.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridCompetences.ButtonDeleteVisible = true;
            this.neoUltraGridCompetences.ButtonExcelExportVisible = true;
            this.neoUltraGridCompetences.ButtonRefreshVisible = false;
            this.neoUltraGridCompetences.ButtonRightText = "A cliente";
            this.neoUltraGridCompetences.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridCompetences.ButtonRightVisible = false;
            this.neoUltraGridCompetences.ButtonSendVisible = false;
            this.neoUltraGridCompetences.ButtonUndoVisible = false;
            this.neoUltraGridCompetences.ButtonViewText = "Editar";
            this.neoUltraGridCompetences.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridCompetences.ButtonViewVisible = true;
            this.neoUltraGridCompetences.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridCompetences.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridCompetences.columnChooserDisplayOrder = 0;
            this.neoUltraGridCompetences.ColumnWidths = null;
            this.neoUltraGridCompetences.DataSource = null;
            this.neoUltraGridCompetences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridCompetences.FooterVisible = true;
            this.neoUltraGridCompetences.GroupByBoxHidden = false;
            this.neoUltraGridCompetences.HeaderLabel = "lblHeader";
            this.neoUltraGridCompetences.HeaderLabelVisible = true;
            this.neoUltraGridCompetences.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridCompetences.Name = "neoUltraGridCompetences";
            this.neoUltraGridCompetences.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridCompetences.TabIndex = 0;
            this.neoUltraGridCompetences.ToolbarHeight = 22;
            this.neoUltraGridCompetences.ToolBarVisible = true;
            this.neoUltraGridCompetences.UsePercentualWidths = true;
            this.neoUltraGridCompetences.Resize += new System.EventHandler(this.neoUltraGridCompetences_Resize);
            this.neoUltraGridCompetences.clickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.neoUltraGridCompetences_clickCell);
            this.neoUltraGridCompetences.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.neoUltraGridCompetences_beforeCellUpdateEvent);
            this.neoUltraGridCompetences.viewEvent += new System.EventHandler(this.neoUltraGridCompetences_viewEvent);
            this.neoUltraGridCompetences.exportToExcelEvent += new System.EventHandler(this.btnExportCompetences_Click);
            this.neoUltraGridCompetences.addEvent += new System.EventHandler(this.btnAddCompetence_Click);
            this.neoUltraGridCompetences.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGridCompetences_rowDoubleClickEvent);
            this.neoUltraGridCompetences.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Competences_afterCellUpdateEvent);
            this.neoUltraGridCompetences.deleteEvent += new System.EventHandler(this.btnDeleteCompetences_Click);
            //
            // ultraTabPageControl17
            //
            this.ultraTabPageControl17.Controls.Add(this.neoUltraGridSalary);
            this.ultraTabPageControl17.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl17.Name = "ultraTabPageControl17";
            this.ultraTabPageControl17.Size = new System.Drawing.Size(718, 225);
            //
            // neoUltraGridSalary
            //
            this.neoUltraGridSalary.AllowUpdate = true;
            this.neoUltraGridSalary.AutoResizeColumns = true;
            this.neoUltraGridSalary.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGridSalary.ButtonAddVisible = true;
            this.neoUltraGridSalary.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGridSalary.ButtonDeleteVisible = true;
            this.neoUltraGridSalary.ButtonExcelExportVisible = true;
            this.neoUltraGridSalary.ButtonRefreshVisible = false;
            this.neoUltraGridSalary.ButtonRightText = "A cliente";
            this.neoUltraGridSalary.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGridSalary.ButtonRightVisible = false;
            this.neoUltraGridSalary.ButtonSendVisible = false;
            this.neoUltraGridSalary.ButtonUndoVisible = false;
            this.neoUltraGridSalary.ButtonViewText = "Editar";
            this.neoUltraGridSalary.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGridSalary.ButtonViewVisible = false;
            this.neoUltraGridSalary.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGridSalary.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGridSalary.columnChooserDisplayOrder = 0;
            this.neoUltraGridSalary.ColumnWidths = null;
            this.neoUltraGridSalary.DataSource = null;
            this.neoUltraGridSalary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGridSalary.FooterVisible = true;
            this.neoUltraGridSalary.GroupByBoxHidden = false;
            this.neoUltraGridSalary.HeaderLabel = "";
            this.neoUltraGridSalary.HeaderLabelVisible = true;
            this.neoUltraGridSalary.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGridSalary.Name = "neoUltraGridSalary";
            this.neoUltraGridSalary.Size = new System.Drawing.Size(718, 225);
            this.neoUltraGridSalary.TabIndex = 0;
            this.neoUltraGridSalary.ToolbarHeight = 22;
            this.neoUltraGridSalary.ToolBarVisible = true;
            this.neoUltraGridSalary.UsePercentualWidths = true;
            this.neoUltraGridSalary.Resize += new System.EventHandler(this.neoUltraGridSalary_Resize);
            this.neoUltraGridSalary.beforeCellUpdateEvent += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.Salary_beforeCellUpdateEvent);
            this.neoUltraGridSalary.exportToExcelEvent += new System.EventHandler(this.btnExportSalary_Click);
            this.neoUltraGridSalary.addEvent += new System.EventHandler(this.btnAddSalary_Click);
            this.neoUltraGridSalary.afterCellUpdateEvent += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.Salary_afterCellUpdateEvent);
            this.neoUltraGridSalary.deleteEvent += new System.EventHandler(this.btnDeleteSalary_Click);
            //
            // ultraTabPageControl18
            //
            this.ultraTabPageControl18.Controls.Add(this.panelSalaryChart);
            this.ultraTabPageControl18.Controls.Add(this.neoHeaderSalaryChart);
            this.ultraTabPageControl18.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl18.Name = "ultraTabPageControl18";
            this.ultraTabPageControl18.Size = new System.Drawing.Size(718, 225);
            //
            // panelSalaryChart
            //
            this.panelSalaryChart.Controls.Add(this.salaryChart);
            this.panelSalaryChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSalaryChart.Location = new System.Drawing.Point(0, 22);
            this.panelSalaryChart.Name = "panelSalaryChart";
            this.panelSalaryChart.Size = new System.Drawing.Size(718, 203);
            this.panelSalaryChart.TabIndex = 2;
            //
            // salaryChart
            //
            this.salaryChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.salaryChart.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement1.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement1.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.salaryChart.Axis.PE = paintElement1;
            this.salaryChart.Axis.X.Labels.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.salaryChart.Axis.X.Labels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.X.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.salaryChart.Axis.X.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.X.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.salaryChart.Axis.X.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.X.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.X.Labels.SeriesLabels.FormatString = "";
            this.salaryChart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.X.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.salaryChart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.X.LineThickness = 1;
            this.salaryChart.Axis.X.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.X.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.X.MajorGridLines.Visible = true;
            this.salaryChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.X.MinorGridLines.Visible = false;
            this.salaryChart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.X.Visible = true;
            this.salaryChart.Axis.X2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.X2.Labels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.X2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.salaryChart.Axis.X2.Labels.ItemFormatString = "<ITEM_LABEL>";
            this.salaryChart.Axis.X2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.X2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.salaryChart.Axis.X2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.X2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.X2.Labels.SeriesLabels.FormatString = "";
            this.salaryChart.Axis.X2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.salaryChart.Axis.X2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
            this.salaryChart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.X2.Labels.Visible = false;
            this.salaryChart.Axis.X2.LineThickness = 1;
            this.salaryChart.Axis.X2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.X2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.X2.MajorGridLines.Visible = true;
            this.salaryChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.X2.MinorGridLines.Visible = false;
            this.salaryChart.Axis.X2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.X2.Visible = false;
            this.salaryChart.Axis.Y.Labels.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.salaryChart.Axis.Y.Labels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.salaryChart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:#,##0.00 €>";
            this.salaryChart.Axis.Y.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Y.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Y.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Y.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.Y.Labels.SeriesLabels.FormatString = "";
            this.salaryChart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
            this.salaryChart.Axis.Y.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Y.LineThickness = 1;
            this.salaryChart.Axis.Y.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Y.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Y.MajorGridLines.Visible = true;
            this.salaryChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Y.MinorGridLines.Visible = false;
            this.salaryChart.Axis.Y.TickmarkInterval = 100D;
            this.salaryChart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.Y.Visible = true;
            this.salaryChart.Axis.Y2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Y2.Labels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Y2.Labels.ItemFormatString = "<DATA_VALUE:00.##>";
            this.salaryChart.Axis.Y2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Y2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.FormatString = "";
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Y2.Labels.Visible = false;
            this.salaryChart.Axis.Y2.LineThickness = 1;
            this.salaryChart.Axis.Y2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Y2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Y2.MajorGridLines.Visible = true;
            this.salaryChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Y2.MinorGridLines.Visible = false;
            this.salaryChart.Axis.Y2.TickmarkInterval = 100D;
            this.salaryChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.Y2.Visible = false;
            this.salaryChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Z.Labels.ItemFormatString = "";
            this.salaryChart.Axis.Z.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Z.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Z.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Z.Labels.SeriesLabels.FontColor = System.Drawing.Color.DimGray;
            this.salaryChart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Z.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Z.Labels.Visible = false;
            this.salaryChart.Axis.Z.LineThickness = 1;
            this.salaryChart.Axis.Z.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Z.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Z.MajorGridLines.Visible = true;
            this.salaryChart.Axis.Z.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Z.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.Z.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Z.MinorGridLines.Visible = false;
            this.salaryChart.Axis.Z.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.Z.Visible = false;
            this.salaryChart.Axis.Z2.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Z2.Labels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Z2.Labels.ItemFormatString = "";
            this.salaryChart.Axis.Z2.Labels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.Font = new System.Drawing.Font("Verdana", 7F);
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.FontColor = System.Drawing.Color.Gray;
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.Layout.Behavior = Infragistics.UltraChart.Shared.Styles.AxisLabelLayoutBehaviors.Auto;
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
            this.salaryChart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
            this.salaryChart.Axis.Z2.Labels.Visible = false;
            this.salaryChart.Axis.Z2.LineThickness = 1;
            this.salaryChart.Axis.Z2.MajorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Z2.MajorGridLines.Color = System.Drawing.Color.Gainsboro;
            this.salaryChart.Axis.Z2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Z2.MajorGridLines.Visible = true;
            this.salaryChart.Axis.Z2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.salaryChart.Axis.Z2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.salaryChart.Axis.Z2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.salaryChart.Axis.Z2.MinorGridLines.Visible = false;
            this.salaryChart.Axis.Z2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.salaryChart.Axis.Z2.Visible = false;
            this.salaryChart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.salaryChart.ColorModel.AlphaLevel = ((byte)(150));
            this.salaryChart.ColorModel.ColorBegin = System.Drawing.Color.RoyalBlue;
            this.salaryChart.ColorModel.ColorEnd = System.Drawing.Color.DarkRed;
            this.salaryChart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.LinearRange;
            this.salaryChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.salaryChart.Effects.Effects.Add(gradientEffect2);
            this.salaryChart.Location = new System.Drawing.Point(0, 0);
            this.salaryChart.Name = "salaryChart";
            this.salaryChart.Size = new System.Drawing.Size(718, 203);
            this.salaryChart.TabIndex = 0;
            this.salaryChart.Tooltips.HighlightFillColor = System.Drawing.Color.DimGray;
            this.salaryChart.Tooltips.HighlightOutlineColor = System.Drawing.Color.DarkGray;
            //
            // neoHeaderSalaryChart
            //
            this.neoHeaderSalaryChart.AutoSize = false;
            this.neoHeaderSalaryChart.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.neoHeaderSalaryChart.ForeColor = System.Drawing.Color.Black;
            this.neoHeaderSalaryChart.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.neoHeaderSalaryChart.HeaderStyle = ZalnoTra.AreaHeaderStyle.Error;
            this.neoHeaderSalaryChart.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSalaryChartExportImage,
            this.btnSalaryChartFilter});
            this.neoHeaderSalaryChart.Location = new System.Drawing.Point(0, 0);
            this.neoHeaderSalaryChart.Name = "neoHeaderSalaryChart";
            this.neoHeaderSalaryChart.Size = new System.Drawing.Size(718, 22);
            this.neoHeaderSalaryChart.Stretch = true;
            this.neoHeaderSalaryChart.TabIndex = 1;
            this.neoHeaderSalaryChart.Text = "neoHeaderStrip1";
            //
            // btnSalaryChartExportImage
            //
            this.btnSalaryChartExportImage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSalaryChartExportImage.Image = global::Neo.Properties.Resources._16_EXPORT_TOIMAGE;
            this.btnSalaryChartExportImage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSalaryChartExportImage.Name = "btnSalaryChartExportImage";
            this.btnSalaryChartExportImage.Size = new System.Drawing.Size(162, 19);
            this.btnSalaryChartExportImage.Text = "btnSalaryChartExportImage";
            this.btnSalaryChartExportImage.Click += new System.EventHandler(this.btnSalaryChartExportImage_Click);
            //
            // btnSalaryChartFilter
            //
            this.btnSalaryChartFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnSalaryChartFilter.Image = global::Neo.Properties.Resources._16_FILTER;
            this.btnSalaryChartFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSalaryChartFilter.Name = "btnSalaryChartFilter";
            this.btnSalaryChartFilter.Size = new System.Drawing.Size(124, 19);
            this.btnSalaryChartFilter.Text = "btnSalaryChartFilter";
            this.btnSalaryChartFilter.Click += new System.EventHandler(this.btnSalaryChartFilter_Click);
            //
            // ultraTabPageControl19
            //
            this.ultraTabPageControl19.Controls.Add(this.panelCompetencesChart);
            this.ultraTabPageControl19.Controls.Add(this.neoHeaderStripCompetencesChart);
            this.ultraTabPageControl19.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl19.Name = "ultraTabPageControl19";
            this.ultraTabPageControl19.Size = new System.Drawing.Size(718, 225);
            //
            // panelCompetencesChart
            //
            this.panelCompetencesChart.Controls.Add(this.competencesChart);
            this.panelCompetencesChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCompetencesChart.Location = new System.Drawing.Point(0, 22);
            this.panelCompetencesChart.Name = "panelCompetencesChart";
            this.panelCompetencesChart.Size = new System.Drawing.Size(718, 203);
            this.panelCompetencesChart.TabIndex = 2;
            //
            // competencesChart
            //
            this.competencesChart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.competencesChart.Axis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            paintElement2.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
            paintElement2.Fill = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(248)))), ((int)(((byte)(220)))));
            this.competencesChart.Axis.PE = paintElement2;
            this.competencesChart.Axis.X.Labels.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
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
            this.competencesChart.Axis.X.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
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
            this.competencesChart.Axis.X2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.X2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.X2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.X2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.X2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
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
            this.competencesChart.Axis.Y.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y.TickmarkInterval = 200D;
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
            this.competencesChart.Axis.Y2.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y2.MajorGridLines.Visible = true;
            this.competencesChart.Axis.Y2.MinorGridLines.AlphaLevel = ((byte)(255));
            this.competencesChart.Axis.Y2.MinorGridLines.Color = System.Drawing.Color.LightGray;
            this.competencesChart.Axis.Y2.MinorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
            this.competencesChart.Axis.Y2.MinorGridLines.Visible = false;
            this.competencesChart.Axis.Y2.TickmarkInterval = 200D;
            this.competencesChart.Axis.Y2.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
            this.competencesChart.Axis.Y2.Visible = false;
            this.competencesChart.Axis.Z.Labels.Font = new System.Drawing.Font("Verdana", 7F);
            this.competencesChart.Axis.Z.Labels.FontColor = System.Drawing.Color.DimGray;
            this.competencesChart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
            this.competencesChart.Axis.Z.Labels.ItemFormatString = "<ITEM_LABEL>";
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
            this.competencesChart.Axis.Z.MajorGridLines.DrawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Dot;
        }
        #endregion
    }
}
