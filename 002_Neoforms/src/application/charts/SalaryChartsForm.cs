/*
 * Declares a Windows Forms dialog's state: Infragistics layout panels, a tab control with six
 * pages, five charts, two captioned text boxes, a toolbar manager with dock areas, a save dialog
 * and a grid, plus a resource manager, many string fields and salary data fields. None of these
 * fields is assigned in this code, so reference fields start as null and the two doubles as 0.0
 * until something sets them. The only logic is the Dispose override, which releases the components
 * container before the base form cleans itself up.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using JallaRa;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.Domain;
using ZalnoTra;
using NeoUtils;
using integradbaccess;
using System.Resources;
namespace Neo.forms.application.charts
{
    public partial class SalaryChartsForm : Form
    {
        /// <summary>
        /// Container for components that are not child controls; Dispose below releases everything
        /// added to it, and it stays null if nothing is ever assigned.
        /// </summary>
        private IContainer components;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
        /// <summary>
        /// The tab control's pages are the six UltraTabPageControl fields plus one shared controls
        /// page; five pages pair with a chart field and the sixth with the grid field.
        /// </summary>
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        /// <summary>
        /// One of five UltraChart fields: lineChart, salaryBar, salaryPieChart, OUSalaryBarChart
        /// and OUSalaryBarChartTotal.
        /// </summary>
        private UltraChart lineChart;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelBarChart;
        private UltraChart salaryBar;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPieChart;
        private UltraChart salaryPieChart;
        private UltraGroupBox ultraGroupBoxBarChart;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel4;
        private TextBox textBoxBarChart;
        private UltraGroupBox ultraGroupBoxPieChart;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel5;
        private TextBox textBoxPieChart;
        private UltraToolbarsManager ultraToolbarsManager1;
        private UltraToolbarsDockArea _SalaryChartsForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _SalaryChartsForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _SalaryChartsForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _SalaryChartsForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Lets the user pick a target file path; nothing here opens it.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraChart OUSalaryBarChart;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraChart OUSalaryBarChartTotal;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraGrid ultraGridExcelExport;

        /// <summary>
        /// ResourceManager for looking up resources; the string fields declared after it are plain
        /// fields with no value in this code.
        /// </summary>
        private ResourceManager rm;
        private string SalaryChartsForm_ultraGroupBoxBarChart_lblTitle;
        private string SalaryChartsForm_textBoxBarChart_Label;
        private string SalaryChartsForm_ultraGroupBoxPieChart_lblTitle;
        private string SalaryChartsForm_textBoxPieChart_Label;
        private string SalaryChartsForm_ultraGroupBoxOUBarChart_lblTitle;
        private string SalaryChartsForm_textBoxOUBarChart_Label;
        private string SalaryChartsForm_lbl_salaryRange1;
        private string SalaryChartsForm_lbl_salaryRange2;
        private string SalaryChartsForm_lbl_salaryRange3;
        private string SalaryChartsForm_lbl_salaryRange4;
        private string SalaryChartsForm_lbl_salaryRange5;
        private string SalaryChartsForm_lbl_salaryRange6;
        private string SalaryChartsForm_lbl_salaryRange7;
        private string SalaryChartsForm_ultraToolbarsManager_lblSave;
        private string SalaryChartsForm_ultraTabControl1_LineChartTab_title;
        private string SalaryChartsForm_ultraTabControl1_BarChartTab_title;
        private string SalaryChartsForm_ultraTabControl1_PieChartTab_title;
        private string SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_title;
        private string SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_title;
        private string SalaryChartsForm_msgExportToImageFAIL;
        private string SalaryChartsForm_msgExportToImageOK;
        private string SalaryChartsForm_msgconfirmOpenExcelFile;
        private string SalaryChartsForm_uGrid_confirmOpenExcelFile;
        private string SalaryChartsForm_strErrorExportToExcel;
        private string SalaryChartsForm_lbl_MeanSalary;
        private string SalaryChartsForm_lbl_OrganizativeUnit;
        private string SalaryChartsForm_lbl_TotalSalary;
        private string SalaryChartsForm_ultraTabControl1_BarChartOUAverageTab_titleTop;
        private string SalaryChartsForm_ultraTabControl1_BarChartOUTotalTab_titleTop;
        private string SalaryChartsForm_ultraToolbarsManager_lblSaveExcel;
        private string SalaryChartsForm_ultraToolbarsManager_lblSaveImage;
        private string SalaryChartsForm_ultraToolbarsManager_lblSaveExcel_Tooltip;
        private string SalaryChartsForm_ultraToolbarsManager_lblFileName1;
        private string SalaryChartsForm_ultraToolbarsManager_lblFileName2;

        /// <summary>
        /// Typed list of Orh_Emp_EmployeeSalary entries; null until assigned.
        /// </summary>
        private List<Orh_Emp_EmployeeSalary> _allActiveSalaryList;
        /// <summary>
        /// Integer array with no length fixed here; any code indexing it needs it assigned first.
        /// </summary>
        private int[] _distributionOfSalary;
        /// <summary>
        /// Table reference, null until assigned.
        /// </summary>
        private DataTable _dataTableTotalSalaryByOU;
        /// <summary>
        /// Both maximum fields start at 0.0 by default.
        /// </summary>
        private double _maxTotalSalary;
        private double _maxAverageSalary;

        /// <summary>
        /// Standard dispose pattern: disposing is true for an explicit Dispose call, and managed
        /// objects are released only in that case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skips the container when it was never created, avoiding a NullReferenceException.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs on both paths, so the base Form always gets to release its own resources.
            base.Dispose(disposing);
        }
    }
}
