/*
 * Builds one of several read-only HR and project reports in a single NeoUltraGrid, chosen by the
 * ReportType passed to a constructor. Each Create...Report method runs a DAO query inside an
 * NHSession, copies the result into a new DataTable whose captions come from the resource strings
 * that InitializeLabels loads, binds it, and then sets hidden key columns, widths, sorting,
 * merging and a filter row, moving Program's progress bar forward in fixed steps. The work-time
 * and action reports also keep their table in _tableToFilter, so the two date pickers can
 * re-filter it through FilterGridBetweenDates, which then reapplies the shared Format...Report
 * layout. Grid events rebuild the report, open the employee's card as a tab in the MDI parent on
 * the section that matches the report, or export the visible rows to a timestamped Excel file in
 * the temp directory and open it.
 */
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win;
using IntegraDBAccess.Core;
using IntegraDBAccess.DataAccess.calneren;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinGrid;
using integradbaccess.Core;
using Infragistics.Win.UltraWinToolbars;
using Neo.forms.orh.employee;
using ZalnoTra;
using NeoUtils;
using System;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace Neo.forms.application.reports
{
    /// <summary>
    /// Windows Forms window that shows one report. _reportType, set once in a constructor, decides
    /// which builder runs at start and on refresh, which base name the export file gets, which
    /// fixed export widths apply, which layout the date filter reapplies and which employee tab a
    /// double-click opens. Every report replaces the grid's DataSource with a table built here, so
    /// the grid never edits stored data directly.
    /// </summary>
    public class ReportsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Container created by InitializeComponent that owns the toolbar manager; Dispose releases
        /// it together with the form, so components added to it need no separate cleanup.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        #region Enums

        /// <summary>
        /// Report kinds the form can build, numbered explicitly. Values 1 to 9 are built by the
        /// one-argument constructor and by both refresh handlers; 10 and 11 are built only by the
        /// constructor that takes a project id, and 12 and 13 only by the one that also takes an
        /// employee id. Adding a kind means adding it to each switch that should handle it, since
        /// none of them has a default build.
        /// </summary>
        public enum ReportType
        {
            Contracts = 1,
            JobStructure = 2,
            Salary = 3,
            Competences = 4,
            Employees = 5,
            Costs = 6,
            Development = 7,
            WorkTime = 8,
            Actions = 9,
            WorkTimeByProject = 10,
            ActionsByProject = 11,
            WorkTimeByProjectByEmployee = 12,
            ActionsByProjectByEmployee = 13            
        }

        #endregion
        /// <summary>
        /// The single grid every report binds its DataTable to. Its refresh, view, export and row
        /// double-click events are wired in InitializeComponent; the work-time and action builders
        /// unhook the double-click and hide the view button because their rows carry no EmpID.
        /// </summary>
        private ZalnoTra.NeoUltraGrid neoUltraGrid1;
        /// <summary>
        /// Hosts the btnRefresh tool whose click rebuilds the current report through
        /// ultraToolbarsManager1_ToolClick; InitializeComponent sets it invisible and locks its
        /// toolbars against docking, floating and customizing.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel ReportsForm_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ReportsForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ReportsForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ReportsForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ReportsForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Lookup from a level number to its localized label, used by the Development report for
        /// its three level columns once SetColumnsValueList attaches it; CreateDevelopmentReport
        /// adds its items each time it runs.
        /// </summary>
        private ValueList _developmentPlanLevels = new ValueList();

        #region Propiedades

        /// <summary>
        /// Upper-bound picker for the date filter. It starts hidden and is shown only by the
        /// work-time and action builders, which also reset its range and clear its value so the
        /// report first appears unfiltered.
        /// </summary>
        private ZalnoTra.NeoDatePickerInfragistics filterToDate;
        private ZalnoTra.NeoDatePickerInfragistics filterFromDate;
        /// <summary>
        /// Report kind given to the constructor and never changed afterwards; read by both refresh
        /// handlers, the export file naming, the export column widths, FilterGridBetweenDates when
        /// choosing a layout and ActivateTabEmployeeForm.
        /// </summary>
        private ReportType _reportType;

        #endregion
        #region declaracion de variables

        /// <summary>
        /// Resource manager over the labels assembly, created by InitializeLabels and read only
        /// there to fill the string fields below.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// Each string field below holds the resource text whose key equals the field name, filled
        /// once by InitializeLabels before any report is built. ResourceManager.GetString returns
        /// null for a key the resources lack, so a missing key leaves its field null rather than
        /// failing; captions, titles and cell labels then get that null value.
        /// </summary>
        private string ReportsForm_Contracts_column_INDATE;
        private string ReportsForm_Contracts_column_INREASON;
        private string ReportsForm_Contracts_column_CONTRACT;
        private string ReportsForm_Contracts_column_CENTRE;
        private string ReportsForm_Contracts_column_OUTDATE;
        private string ReportsForm_Contracts_column_OUTREASON;
        private string ReportsForm_Contracts_column_DAILYPERCENT;
        private string ReportsForm_Contracts_column_EMPLOYEE;
        private string ReportsForm_Contracts_lbl_lblTitle;
        private string ReportsForm_uGrid_confirmOpenExcelFile;
        private string ReportsForm_strErrorExportToExcel;
        private string ReportsForm_Competences_lbl_lblTitle;
        private string ReportsForm_Competence_column_EMPLOYEE;
        private string ReportsForm_Competence_column_JOB;
        private string ReportsForm_Competence_column_DEPARTMENT;
        private string ReportsForm_Competence_column_COMPNAME;
        private string ReportsForm_Competence_column_JOBLEVEL;
        private string ReportsForm_Competence_column_EMPLEVEL;
        private string ReportsForm_Competence_column_GAP;
        private string ReportsForm_Contracts_lbl_lblExpert;
        private string ReportsForm_Contracts_lbl_lblAdvanced;
        private string ReportsForm_Contracts_lbl_lblBasic;
        private string ReportsForm_Contracts_lbl_lblMedium;
        private string ReportsForm_Salary_column_WORKCENTER;
        private string ReportsForm_Salary_column_COSTCENTER;
        private string ReportsForm_Salary_column_EMPLOYEE;
        private string ReportsForm_Salary_column_BEGINDATE;
        private string ReportsForm_Salary_column_ENDDATE;
        private string ReportsForm_Salary_column_GROSS;
        private string ReportsForm_Salary_column_VARIABLE;
        private string ReportsForm_Salary_column_TOTAL1;
        private string ReportsForm_Salary_column_BONUS;
        private string ReportsForm_Salary_column_INSURANCE;
        private string ReportsForm_Salary_column_OTHERS1;
        private string ReportsForm_Salary_column_OTHERS2;
        private string ReportsForm_Salary_column_TOTAL2;
        private string ReportsForm_Structure_lbl_lblTitle;
        private string ReportsForm_Structure_column_EMPLOYEE;
        private string ReportsForm_Structure_column_WORKCENTER;
        private string ReportsForm_Structure_column_JOB;
        private string ReportsForm_Structure_column_DEPARTMENT;
        private string ReportsForm_Structure_column_BEGINDATE;
        private string ReportsForm_Structure_column_ENDDATE;
        private string ReportsForm_Employees_column_EMPLOYEE;
        private string ReportsForm_Employees_column_CODE;
        private string ReportsForm_Employees_column_PROFESSIONALEMAIL;
        private string ReportsForm_Employees_column_WORKCENTER;
        private string ReportsForm_Employees_column_WORKSUBDIVISION;
        private string ReportsForm_Employees_column_HEALTHID;
        private string ReportsForm_Employees_column_CARDID;
        private string ReportsForm_Employees_column_BIRTHDATE;
        private string ReportsForm_Employees_column_GENDER;
        private string ReportsForm_Employees_column_CIVILSTATUS;
        private string ReportsForm_Employees_column_NAC1;
        private string ReportsForm_Employees_column_NAC2;
        private string ReportsForm_Employees_column_ADDRESS;
        private string ReportsForm_Employees_column_CITY;
        private string ReportsForm_Employees_column_REGION;
        private string ReportsForm_Employees_column_POSTALCODE;
        private string ReportsForm_Employees_column_PERSONALEMAIL;
        private string ReportsForm_Employees_column_PERSONALPHONE;
        private string ReportsForm_Employees_column_PERSONALMOBILE;
        private string ReportsForm_Employees_column_INTCAT;
        private string ReportsForm_Employees_column_LEVEL;
        private string ReportsForm_Employees_column_CONTRACTTYPE;
        private string ReportsForm_Employees_column_GROUP;
        private string ReportsForm_Employees_column_PROFCAT;
        private string ReportsForm_Employees_column_PROFGROUP;
        private string ReportsForm_Employees_column_PROFPHONE;
        private string ReportsForm_Employees_column_EXTENSION;
        private string ReportsForm_Employees_column_PROFMOBILE;
        private string ReportsForm_Employees_column_PROFFAX;
        private string ReportsForm_Employees_column_COSTCENTER;
        private string ReportsForm_Employees_lblGender_MALE;
        private string ReportsForm_Employees_lblGender_FEMALE;
        private string ReportsForm_Employees_column_HANDICAPPED;
        private string ReportsForm_Employees_column_HANDICAPPEDPERCENTAGE;
        private string ReportsForm_Costs_column_Year;
        private string ReportsForm_Costs_column_BEGINDATE;
        private string ReportsForm_Costs_column_ENDDATE;
        private string ReportsForm_Costs_column_GROSS;
        /// <summary>
        /// Its resource key in InitializeLabels carries the same leading E, so the field and the
        /// key go together; it captions the Costs report's Variable column.
        /// </summary>
        private string EReportsForm_Costs_column_VARIABLE;
        private string ReportsForm_Costs_column_SOCIALSECURITY;
        private string ReportsForm_Costs_column_ACCIDENTS;
        private string ReportsForm_Costs_column_TRAINING;
        private string ReportsForm_Costs_column_BONUS;
        private string ReportsForm_Costs_column_MEDICALINSURANCE;
        private string ReportsForm_Costs_column_OTHERS;
        private string ReportsForm_Costs_column_Employee;
        private string ReportsForm_Costs_column_WorkCenterName;
        private string ReportsForm_Costs_column_CostCenterName;
        private string ReportsForm_Costs_column_TOTAL;
        private string ReportsForm_str_ExcelFile_Competences;
        private string ReportsForm_str_ExcelFile_Contracts;
        private string ReportsForm_str_ExcelFile_Salary;
        private string ReportsForm_str_ExcelFile_JobStructure;
        private string ReportsForm_str_ExcelFile_Employees;
        private string ReportsForm_str_ExcelFile_Costs;
        private string ReportsForm_Costs_lbl_lblTitle;
        private string ReportsForm_Salary_lbl_lblTitle;
        private string ReportsForm_Employees_lbl_lblTitle;
        private string ReportsForm_DevelopmentPlan_lblLevel_Basic;
        private string ReportsForm_DevelopmentPlan_lblLevel_Medium;
        private string ReportsForm_DevelopmentPlan_lblLevel_Advanced;
        private string ReportsForm_DevelopmentPlan_lblLevel_Expert;
        private string ReportsForm_Development_lbl_lblTitle;
        private string ReportsForm_DevelopmentPlan_column_PERIOD;
        private string ReportsForm_DevelopmentPlan_column_COMPETENCE;
        private string ReportsForm_DevelopmentPlan_column_JOB;
        private string ReportsForm_DevelopmentPlan_column_EMPLEVEL;
        private string ReportsForm_DevelopmentPlan_column_JOBLEVEL;
        private string ReportsForm_DevelopmentPlan_column_DESCRIPTION;
        private string ReportsForm_DevelopmentPlan_column_EXPECTEDRESULTS;
        private string ReportsForm_DevelopmentPlan_column_OBTAINEDRESULTS;
        private string ReportsForm_DevelopmentPlan_column_EMLEVELAFTERPLAN;
        private string ReportsForm_DevelopmentPlan_column_DATE;
        private string ReportsForm_DevelopmentPlan_column_EMPLOYEE;
        private string ReportsForm_DevelopmentPlan_column_WORKCENTER;
        private string ReportsForm_btn_btnRefresh;
        private string ReportsForm_btn_btnRefresh_Tooltip;
        private string ReportsForm_Competence_column_ISCOMPULSORY;
        private string ReportsForm_Competence_column_ACTIVITY;
        private string ReportsForm_strYes;
        private string ReportsForm_strNo;
        private string ReportsForm_strStatusActive;
        private string ReportsForm_strStatusHistoric;
        private string ReportsForm_Structure_column_STATUS;
        private string ReportsForm_WorkTime_lbl_lblTitle;
        private string ReportsForm_WorkTime_column_AREA;
        private string ReportsForm_WorkTime_column_PROJECT;
        private string ReportsForm_WorkTime_column_TASK;
        private string ReportsForm_WorkTime_column_EMPLOYEE;
        private string ReportsForm_WorkTime_column_DATE;
        private string ReportsForm_WorkTime_column_HOURS;
        private string ReportsForm_WorkTime_column_DESCRIPTION;
        private string ReportsForm_Actions_column_AREA;
        private string ReportsForm_Actions_column_PROJECT;
        private string ReportsForm_Actions_column_TASK;
        private string ReportsForm_Actions_column_RESPONSIBLE;
        private string ReportsForm_Actions_column_DEADLINE;
        private string ReportsForm_Actions_column_HOURS;
        private string ReportsForm_Actions_column_STATE;
        private string ReportsForm_Actions_column_DESCRIPTION;
        private string ReportsForm_Actions_lbl_lblTitle;
        private string ReportsForm_Actions_lbl_lblAccomplished;
        private string ReportsForm_Actions_lbl_lblCancelled;
        private string ReportsForm_Actions_lbl_lblExecution;
        private string ReportsForm_Actions_lbl_lblNotAccomplished;
        private string ReportsForm_Actions_lbl_lblPartiallyAccomplished;
        private string ReportsForm_Actions_lbl_lblPostponed;
        private string ReportsForm_Actions_lbl_lblWaiting;
        private string ReportsForm_Actions_lbl_lblNotEvaluated;
        private string ReportsForm_str_ExcelFile_WorkTime;
        private string ReportsForm_str_ExcelFile_WorkTimeByProject;
        private string ReportsForm_str_ExcelFile_WorkTimeByProjectByEmployee;
        /// <summary>
        /// File base name that the export uses for report kinds without their own entry in its
        /// switch, which covers Development and all three action reports.
        /// </summary>
        private string ReportsForm_str_ExcelFile_Default;


        /// <summary>
        /// Full, unfiltered table of the last work-time or action report. FilterGridBetweenDates
        /// always filters from it and binds a copy, so the stored rows never shrink; it stays null
        /// for every other report, and the filter then does nothing.
        /// </summary>
        private System.Data.DataTable _tableToFilter;
        /// <summary>
        /// Share of the progress bar added per exported row, set by neoUltraGrid1_beginExportEvent
        /// to 1 divided by the main grid's filtered row count.
        /// </summary>
        private double _step;
        /// <summary>
        /// Progress value accumulated during export; reset to 0 when an export begins and raised by
        /// _step for each row the temporary grid exports.
        /// </summary>
        private double _currentProgressBarValue;

        #endregion



        #region Dispose

        /// <summary>
        /// Releases the designer components only when called from Dispose rather than from a
        /// finalizer, then lets the base Form release its controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion



        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The fill panel holds the grid docked to fill and the two date pickers
        /// anchored to its top right; both pickers start hidden and the toolbar manager starts
        /// invisible. buttonTool1 is the instance placed on the toolbar and buttonTool2 the shared
        /// tool registered with the manager under the same key btnRefresh, whose caption and
        /// tooltip LoadI18N replaces. The grid's refresh, view, export and double-click events and
        /// the pickers' ValueChanged events are hooked here to the handlers further down, so
        /// renaming a handler means updating this wiring too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnRefresh");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ReportsForm_Fill_Panel = new System.Windows.Forms.Panel();
            this._ReportsForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ReportsForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ReportsForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ReportsForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.filterToDate = new ZalnoTra.NeoDatePickerInfragistics();
            this.filterFromDate = new ZalnoTra.NeoDatePickerInfragistics();
            this.neoUltraGrid1 = new ZalnoTra.NeoUltraGrid();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ReportsForm_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ReportsForm_Fill_Panel
            // 
            this.ReportsForm_Fill_Panel.Controls.Add(this.filterToDate);
            this.ReportsForm_Fill_Panel.Controls.Add(this.filterFromDate);
            this.ReportsForm_Fill_Panel.Controls.Add(this.neoUltraGrid1);
            this.ReportsForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ReportsForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReportsForm_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.ReportsForm_Fill_Panel.Name = "ReportsForm_Fill_Panel";
            this.ReportsForm_Fill_Panel.Size = new System.Drawing.Size(733, 465);
            this.ReportsForm_Fill_Panel.TabIndex = 0;
            // 
            // _ReportsForm_Toolbars_Dock_Area_Left
            // 
            this._ReportsForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ReportsForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ReportsForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ReportsForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ReportsForm_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._ReportsForm_Toolbars_Dock_Area_Left.Name = "_ReportsForm_Toolbars_Dock_Area_Left";
            this._ReportsForm_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 465);
            this._ReportsForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ReportsForm_Toolbars_Dock_Area_Right
            // 
            this._ReportsForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ReportsForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ReportsForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ReportsForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ReportsForm_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(733, 28);
            this._ReportsForm_Toolbars_Dock_Area_Right.Name = "_ReportsForm_Toolbars_Dock_Area_Right";
            this._ReportsForm_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 465);
            this._ReportsForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ReportsForm_Toolbars_Dock_Area_Top
            // 
            this._ReportsForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ReportsForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ReportsForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ReportsForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ReportsForm_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ReportsForm_Toolbars_Dock_Area_Top.Name = "_ReportsForm_Toolbars_Dock_Area_Top";
            this._ReportsForm_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(733, 28);
            this._ReportsForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ReportsForm_Toolbars_Dock_Area_Bottom
            // 
            this._ReportsForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ReportsForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ReportsForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ReportsForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ReportsForm_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 493);
            this._ReportsForm_Toolbars_Dock_Area_Bottom.Name = "_ReportsForm_Toolbars_Dock_Area_Bottom";
            this._ReportsForm_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(733, 0);
            this._ReportsForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // filterToDate
            // 
            this.filterToDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterToDate.BackColor = System.Drawing.Color.FromArgb(226, 234, 247);
            this.filterToDate.ContentColor = System.Drawing.Color.Empty;
            this.filterToDate.ContentColorDisabled = System.Drawing.Color.Empty;
            this.filterToDate.DateButtonAreaVisible = true;
            this.filterToDate.DateEnabled = true;
            this.filterToDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterToDate.Label = "lblTo";
            this.filterToDate.LabelWidth = 50;
            this.filterToDate.Location = new System.Drawing.Point(544, 28);
            this.filterToDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.filterToDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.filterToDate.Name = "filterToDate";
            this.filterToDate.ReadOnly = false;
            this.filterToDate.Size = new System.Drawing.Size(164, 23);
            this.filterToDate.TabIndex = 2;
            this.filterToDate.Value = new System.DateTime(2009, 10, 13, 0, 0, 0, 0);
            this.filterToDate.Visible = false;
            this.filterToDate.ValueChanged += new System.EventHandler(this.filterToDate_ValueChanged);
            // 
            // filterFromDate
            // 
            this.filterFromDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filterFromDate.BackColor = System.Drawing.Color.FromArgb(226, 234, 247);
            this.filterFromDate.ContentColor = System.Drawing.Color.Empty;
            this.filterFromDate.ContentColorDisabled = System.Drawing.Color.Empty;
            this.filterFromDate.DateButtonAreaVisible = true;
            this.filterFromDate.DateEnabled = true;
            this.filterFromDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filterFromDate.Label = "lblFrom";
            this.filterFromDate.LabelWidth = 50;
            this.filterFromDate.Location = new System.Drawing.Point(374, 28);
            this.filterFromDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.filterFromDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.filterFromDate.Name = "filterFromDate";
            this.filterFromDate.ReadOnly = false;
            this.filterFromDate.Size = new System.Drawing.Size(164, 23);
            this.filterFromDate.TabIndex = 1;
            this.filterFromDate.Value = new System.DateTime(2009, 10, 13, 0, 0, 0, 0);
            this.filterFromDate.Visible = false;
            this.filterFromDate.ValueChanged += new System.EventHandler(this.filterFromDate_ValueChanged);
            // 
            // neoUltraGrid1
            // 
            this.neoUltraGrid1.AllowUpdate = true;
            this.neoUltraGrid1.AutoResizeColumns = true;
            this.neoUltraGrid1.AutoSize = true;
            this.neoUltraGrid1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraGrid1.ButtonAddVisible = false;
            this.neoUltraGrid1.ButtonDeleteToolTip = "Pulsa para eliminar el elemento seleccionado";
            this.neoUltraGrid1.ButtonDeleteVisible = false;
            this.neoUltraGrid1.ButtonExcelExportVisible = true;
            this.neoUltraGrid1.ButtonRefreshVisible = true;
            this.neoUltraGrid1.ButtonRightText = "A cliente";
            this.neoUltraGrid1.ButtonRightTooltip = "Pasar a indicador de cliente";
            this.neoUltraGrid1.ButtonRightVisible = false;
            this.neoUltraGrid1.ButtonSendVisible = false;
            this.neoUltraGrid1.ButtonUndoVisible = false;
            this.neoUltraGrid1.ButtonViewText = "Editar";
            this.neoUltraGrid1.ButtonViewTooltip = "Pulsa para editar el elemento seleccionado";
            this.neoUltraGrid1.ButtonViewVisible = true;
            this.neoUltraGrid1.ClearGroupByColumnsOnAdd = true;
            this.neoUltraGrid1.ClearGroupByColumnsOnDelete = true;
            this.neoUltraGrid1.columnChooserDisplayOrder = Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;
            this.neoUltraGrid1.ColumnWidths = null;
            this.neoUltraGrid1.DataSource = null;
            this.neoUltraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraGrid1.FooterVisible = true;
            this.neoUltraGrid1.GroupByBoxHidden = false;
            this.neoUltraGrid1.HeaderLabel = "";
            this.neoUltraGrid1.HeaderLabelVisible = true;
            this.neoUltraGrid1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraGrid1.Name = "neoUltraGrid1";
            this.neoUltraGrid1.Size = new System.Drawing.Size(733, 465);
            this.neoUltraGrid1.TabIndex = 0;
            this.neoUltraGrid1.ToolbarHeight = 22;
            this.neoUltraGrid1.ToolBarVisible = true;
            this.neoUltraGrid1.UsePercentualWidths = true;
            this.neoUltraGrid1.refreshEvent += new System.EventHandler(this.neoUltraGrid1_refreshEvent);
            this.neoUltraGrid1.viewEvent += new System.EventHandler(this.neoUltraGrid1_viewEvent);
            this.neoUltraGrid1.exportToExcelEvent += new System.EventHandler(this.neoUltraGrid1_exportToExcelEvent);
            this.neoUltraGrid1.rowDoubleClickEvent += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.neoUltraGrid1_rowDoubleClickEvent);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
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
            appearance1.Image = Neo.Properties.Resources._16_REFRESH;
            buttonTool2.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool2.SharedProps.Caption = "btnRefresh";
            buttonTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool2});
            this.ultraToolbarsManager1.Visible = false;
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // ReportsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(733, 493);
            this.Controls.Add(this.ReportsForm_Fill_Panel);
            this.Controls.Add(this._ReportsForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ReportsForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ReportsForm_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ReportsForm_Toolbars_Dock_Area_Bottom);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ReportsForm";
            this.Text = "Reports";
            this.ReportsForm_Fill_Panel.ResumeLayout(false);
            this.ReportsForm_Fill_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion



        #region Constructores

        #region Constructor

        /// <summary>
        /// Builds one of the nine company-wide report kinds. Order matters: InitializeComponent
        /// must create the toolbar before LoadI18N captions it, and InitializeLabels must fill the
        /// string fields before LoadI18N and the report builder read them as captions and titles.
        /// </summary>
        public ReportsForm(ReportType type)
        {
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            // Stored before the builder runs, so any handler the builder triggers, such as a
            // picker's ValueChanged when the work-time and action builders clear the pickers,
            // already sees the right report kind.
            this._reportType = type;

            // The report icon is kept only when Program.CompanyName equals the one fixed company
            // name tested here; every other company gets the document icon instead. The export
            // handler tests the same name to choose its export path.
            Icon = Neo.Properties.Resources._16_REPORT_ICO;

            if (Program.CompanyName != "CALNEREN")
            {
                Icon = Neo.Properties.Resources._16_document_ico;
            }

            // Only kinds 1 to 9 have a case; a by-project kind passed here leaves the grid without
            // a data source, since those reports need the project id that only the other
            // constructors receive.
            switch (_reportType)
            {
                case ReportType.Contracts:
                    CreateContractsReport();
                    break;
                case ReportType.Competences:
                    CreateCompetencesReport();
                    break;
                case ReportType.Salary:
                    CreateSalaryReport();
                    break;
                case ReportType.JobStructure:
                    CreateJobStructureReport();
                    break;
                case ReportType.Employees:
                    CreateEmployeesReport();
                    break;
                case ReportType.Costs:
                    CreateCostsReport();
                    break;
                case ReportType.Development:
                    CreateDevelopmentReport();
                    break;
                case ReportType.WorkTime:
                    CreateWorkTimeReport();
                    break;
                case ReportType.Actions:
                    CreateActionsReport();
                    break;

            }

        }

        #endregion



        #region Constructor: TAREAS Y PROYECTOS

        /// <summary>
        /// Builds a report limited to one project item. itemID serves as the project id both for
        /// loading the item whose name goes into the title and for the query; the label, caption
        /// and icon setup matches the one-argument constructor.
        /// </summary>
        public ReportsForm(ReportType type, int itemID)
        {
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            this._reportType = type;

            Icon = Neo.Properties.Resources._16_REPORT_ICO;

            if (Program.CompanyName != "CALNEREN")
            {
                Icon = Neo.Properties.Resources._16_document_ico;
            }

            // Only WorkTimeByProject and ActionsByProject are handled; any other kind leaves the
            // grid unbound, including the ByEmployee kinds that need the three-argument
            // constructor.
            switch (_reportType)
            {
                case ReportType.WorkTimeByProject:
                    CreateWorkTimeReport(itemID);
                    break;

                case ReportType.ActionsByProject:
                    CreateActionsReport(itemID);
                    break;
            }

        }

        #endregion



        #region Constructor: TAREAS Y PROYECTOS

        /// <summary>
        /// Builds a report limited to one project and one employee: itemID is the project id, used
        /// for the title and the query, and employeeID narrows the query to that employee's rows.
        /// </summary>
        public ReportsForm(ReportType type, int itemID, int employeeID)
        {
            InitializeComponent();

            InitializeLabels();
            LoadI18N();

            this._reportType = type;

            Icon = Neo.Properties.Resources._16_REPORT_ICO;

            if (Program.CompanyName != "CALNEREN")
            {
                Icon = Neo.Properties.Resources._16_document_ico;
            }

            // Only the two ByEmployee kinds are handled; every other kind, including the
            // single-project ones, leaves the grid unbound.
            switch (_reportType)
            {
                case ReportType.WorkTimeByProjectByEmployee:
                    CreateWorkTimeReport(itemID, employeeID);
                    break;

                case ReportType.ActionsByProjectByEmployee:
                    CreateActionsReport(itemID, employeeID);
                    break;
            }

        }

        #endregion

        #endregion

        #region Métodos

        #region InitializeLabels

        /// <summary>
        /// InitializeLabels
        /// </summary>
        private void InitializeLabels()
        {
            // Loads the assembly named labels by its simple name; if it cannot be found,
            // Assembly.Load throws and the constructor fails before any report is built.
            System.Reflection.Assembly upd1 = System.Reflection.Assembly.Load("labels");
            // Strings are looked up under the base name labels inside that assembly, and GetString
            // uses the current UI culture, so every caption below follows the user's language
            // settings with the resource fallback rules of the framework.
            rm = new System.Resources.ResourceManager("labels", upd1);
            if (rm != null)
            {
                ReportsForm_Contracts_column_INDATE = rm.GetString("ReportsForm_Contracts_column_INDATE");
                ReportsForm_Contracts_column_INREASON = rm.GetString("ReportsForm_Contracts_column_INREASON");
                ReportsForm_Contracts_column_CONTRACT = rm.GetString("ReportsForm_Contracts_column_CONTRACT");
                ReportsForm_Contracts_column_CENTRE = rm.GetString("ReportsForm_Contracts_column_CENTRE");
                ReportsForm_Contracts_column_OUTDATE = rm.GetString("ReportsForm_Contracts_column_OUTDATE");
                ReportsForm_Contracts_column_OUTREASON = rm.GetString("ReportsForm_Contracts_column_OUTREASON");
                ReportsForm_Contracts_column_DAILYPERCENT = rm.GetString("ReportsForm_Contracts_column_DAILYPERCENT");
                ReportsForm_Contracts_column_EMPLOYEE = rm.GetString("ReportsForm_Contracts_column_EMPLOYEE");
                ReportsForm_Contracts_lbl_lblTitle = rm.GetString("ReportsForm_Contracts_lbl_lblTitle");
                ReportsForm_uGrid_confirmOpenExcelFile = rm.GetString("ReportsForm_uGrid_confirmOpenExcelFile");
                ReportsForm_strErrorExportToExcel = rm.GetString("ReportsForm_strErrorExportToExcel");
                ReportsForm_Competences_lbl_lblTitle = rm.GetString("ReportsForm_Competences_lbl_lblTitle");
                ReportsForm_Competence_column_EMPLOYEE = rm.GetString("ReportsForm_Competence_column_EMPLOYEE");
                ReportsForm_Competence_column_DEPARTMENT = rm.GetString("ReportsForm_Competence_column_DEPARTMENT");
                ReportsForm_Competence_column_JOB = rm.GetString("ReportsForm_Competence_column_JOB");
                ReportsForm_Competence_column_COMPNAME = rm.GetString("ReportsForm_Competence_column_COMPNAME");
                ReportsForm_Competence_column_JOBLEVEL = rm.GetString("ReportsForm_Competence_column_JOBLEVEL");
                ReportsForm_Competence_column_EMPLEVEL = rm.GetString("ReportsForm_Competence_column_EMPLEVEL");
                ReportsForm_Competence_column_GAP = rm.GetString("ReportsForm_Competence_column_GAP");
                ReportsForm_Contracts_lbl_lblExpert = rm.GetString("ReportsForm_Contracts_lbl_lblExpert");
                ReportsForm_Contracts_lbl_lblAdvanced = rm.GetString("ReportsForm_Contracts_lbl_lblAdvanced");
                ReportsForm_Contracts_lbl_lblBasic = rm.GetString("ReportsForm_Contracts_lbl_lblBasic");
                ReportsForm_Contracts_lbl_lblMedium = rm.GetString("ReportsForm_Contracts_lbl_lblMedium");
                ReportsForm_Salary_column_WORKCENTER = rm.GetString("ReportsForm_Salary_column_WORKCENTER");
                ReportsForm_Salary_column_COSTCENTER = rm.GetString("ReportsForm_Salary_column_COSTCENTER");
                ReportsForm_Salary_column_EMPLOYEE = rm.GetString("ReportsForm_Salary_column_EMPLOYEE");
                ReportsForm_Salary_column_BEGINDATE = rm.GetString("ReportsForm_Salary_column_BEGINDATE");
                ReportsForm_Salary_column_ENDDATE = rm.GetString("ReportsForm_Salary_column_ENDDATE");
                ReportsForm_Salary_column_GROSS = rm.GetString("ReportsForm_Salary_column_GROSS");
                ReportsForm_Salary_column_VARIABLE = rm.GetString("ReportsForm_Salary_column_VARIABLE");
                ReportsForm_Salary_column_TOTAL1 = rm.GetString("ReportsForm_Salary_column_TOTAL1");
                ReportsForm_Salary_column_BONUS = rm.GetString("ReportsForm_Salary_column_BONUS");
                ReportsForm_Salary_column_INSURANCE = rm.GetString("ReportsForm_Salary_column_INSURANCE");
                ReportsForm_Salary_column_OTHERS1 = rm.GetString("ReportsForm_Salary_column_OTHERS1");
                ReportsForm_Salary_column_OTHERS2 = rm.GetString("ReportsForm_Salary_column_OTHERS2");
                ReportsForm_Salary_column_TOTAL2 = rm.GetString("ReportsForm_Salary_column_TOTAL2");
                ReportsForm_Structure_lbl_lblTitle = rm.GetString("ReportsForm_Structure_lbl_lblTitle");
                ReportsForm_Structure_column_EMPLOYEE = rm.GetString("ReportsForm_Structure_column_EMPLOYEE");
                ReportsForm_Structure_column_WORKCENTER = rm.GetString("ReportsForm_Structure_column_WORKCENTER");
                ReportsForm_Structure_column_JOB = rm.GetString("ReportsForm_Structure_column_JOB");
                ReportsForm_Structure_column_DEPARTMENT = rm.GetString("ReportsForm_Structure_column_DEPARTMENT");
                ReportsForm_Structure_column_BEGINDATE = rm.GetString("ReportsForm_Structure_column_BEGINDATE");
                ReportsForm_Structure_column_ENDDATE = rm.GetString("ReportsForm_Structure_column_ENDDATE");
                ReportsForm_Employees_column_EMPLOYEE = rm.GetString("ReportsForm_Employees_column_EMPLOYEE");
                ReportsForm_Employees_column_CODE = rm.GetString("ReportsForm_Employees_column_CODE");
                ReportsForm_Employees_column_PROFESSIONALEMAIL = rm.GetString("ReportsForm_Employees_column_PROFESSIONALEMAIL");
                ReportsForm_Employees_column_WORKCENTER = rm.GetString("ReportsForm_Employees_column_WORKCENTER");
                ReportsForm_Employees_column_WORKSUBDIVISION = rm.GetString("ReportsForm_Employees_column_WORKSUBDIVISION");
                ReportsForm_Employees_column_HEALTHID = rm.GetString("ReportsForm_Employees_column_HEALTHID");
                ReportsForm_Employees_column_CARDID = rm.GetString("ReportsForm_Employees_column_CARDID");
                ReportsForm_Employees_column_BIRTHDATE = rm.GetString("ReportsForm_Employees_column_BIRTHDATE");
                ReportsForm_Employees_column_GENDER = rm.GetString("ReportsForm_Employees_column_GENDER");
                ReportsForm_Employees_column_CIVILSTATUS = rm.GetString("ReportsForm_Employees_column_CIVILSTATUS");
                ReportsForm_Employees_column_NAC1 = rm.GetString("ReportsForm_Employees_column_NAC1");
                ReportsForm_Employees_column_NAC2 = rm.GetString("ReportsForm_Employees_column_NAC2");
                ReportsForm_Employees_column_ADDRESS = rm.GetString("ReportsForm_Employees_column_ADDRESS");
                ReportsForm_Employees_column_CITY = rm.GetString("ReportsForm_Employees_column_CITY");
                ReportsForm_Employees_column_REGION = rm.GetString("ReportsForm_Employees_column_REGION");
                ReportsForm_Employees_column_POSTALCODE = rm.GetString("ReportsForm_Employees_column_POSTALCODE");
                ReportsForm_Employees_column_PERSONALEMAIL = rm.GetString("ReportsForm_Employees_column_PERSONALEMAIL");
                ReportsForm_Employees_column_PERSONALPHONE = rm.GetString("ReportsForm_Employees_column_PERSONALPHONE");
                ReportsForm_Employees_column_PERSONALMOBILE = rm.GetString("ReportsForm_Employees_column_PERSONALMOBILE");
                ReportsForm_Employees_column_INTCAT = rm.GetString("ReportsForm_Employees_column_INTCAT");
                ReportsForm_Employees_column_LEVEL = rm.GetString("ReportsForm_Employees_column_LEVEL");
                ReportsForm_Employees_column_CONTRACTTYPE = rm.GetString("ReportsForm_Employees_column_CONTRACTTYPE");
                ReportsForm_Employees_column_GROUP = rm.GetString("ReportsForm_Employees_column_GROUP");
                ReportsForm_Employees_column_PROFCAT = rm.GetString("ReportsForm_Employees_column_PROFCAT");
                ReportsForm_Employees_column_PROFGROUP = rm.GetString("ReportsForm_Employees_column_PROFGROUP");
                ReportsForm_Employees_column_PROFPHONE = rm.GetString("ReportsForm_Employees_column_PROFPHONE");
                ReportsForm_Employees_column_EXTENSION = rm.GetString("ReportsForm_Employees_column_EXTENSION");
                ReportsForm_Employees_column_PROFMOBILE = rm.GetString("ReportsForm_Employees_column_PROFMOBILE");
                ReportsForm_Employees_column_PROFFAX = rm.GetString("ReportsForm_Employees_column_PROFFAX");
                ReportsForm_Employees_column_COSTCENTER = rm.GetString("ReportsForm_Employees_column_COSTCENTER");
                ReportsForm_Employees_lblGender_MALE = rm.GetString("ReportsForm_Employees_lblGender_MALE");
                ReportsForm_Employees_lblGender_FEMALE = rm.GetString("ReportsForm_Employees_lblGender_FEMALE");
                ReportsForm_Employees_column_HANDICAPPED = rm.GetString("ReportsForm_Employees_column_HANDICAPPED");
                ReportsForm_Employees_column_HANDICAPPEDPERCENTAGE = rm.GetString("ReportsForm_Employees_column_HANDICAPPEDPERCENTAGE");
                ReportsForm_Costs_column_Year = rm.GetString("ReportsForm_Costs_column_Year");
                ReportsForm_Costs_column_BEGINDATE = rm.GetString("ReportsForm_Costs_column_BEGINDATE");
                ReportsForm_Costs_column_ENDDATE = rm.GetString("ReportsForm_Costs_column_ENDDATE");
                ReportsForm_Costs_column_GROSS = rm.GetString("ReportsForm_Costs_column_GROSS");
                EReportsForm_Costs_column_VARIABLE = rm.GetString("EReportsForm_Costs_column_VARIABLE");
                ReportsForm_Costs_column_SOCIALSECURITY = rm.GetString("ReportsForm_Costs_column_SOCIALSECURITY");
                ReportsForm_Costs_column_ACCIDENTS = rm.GetString("ReportsForm_Costs_column_ACCIDENTS");
                ReportsForm_Costs_column_TRAINING = rm.GetString("ReportsForm_Costs_column_TRAINING");
                ReportsForm_Costs_column_BONUS = rm.GetString("ReportsForm_Costs_column_BONUS");
                ReportsForm_Costs_column_MEDICALINSURANCE = rm.GetString("ReportsForm_Costs_column_MEDICALINSURANCE");
                ReportsForm_Costs_column_OTHERS = rm.GetString("ReportsForm_Costs_column_OTHERS");
                ReportsForm_Costs_column_TOTAL = rm.GetString("ReportsForm_Costs_column_TOTAL");
                ReportsForm_Costs_column_Employee = rm.GetString("ReportsForm_Costs_column_Employee");
                ReportsForm_Costs_column_WorkCenterName = rm.GetString("ReportsForm_Costs_column_WorkCenterName");
                ReportsForm_Costs_column_CostCenterName = rm.GetString("ReportsForm_Costs_column_CostCenterName");
                ReportsForm_str_ExcelFile_Competences = rm.GetString("ReportsForm_str_ExcelFile_Competences");
                ReportsForm_str_ExcelFile_Contracts = rm.GetString("ReportsForm_str_ExcelFile_Contracts");
                ReportsForm_str_ExcelFile_Salary = rm.GetString("ReportsForm_str_ExcelFile_Salary");
                ReportsForm_str_ExcelFile_JobStructure = rm.GetString("ReportsForm_str_ExcelFile_JobStructure");
                ReportsForm_str_ExcelFile_Employees = rm.GetString("ReportsForm_str_ExcelFile_Employees");
                ReportsForm_str_ExcelFile_Costs = rm.GetString("ReportsForm_str_ExcelFile_Costs");
                ReportsForm_Costs_lbl_lblTitle = rm.GetString("ReportsForm_Costs_lbl_lblTitle");
                ReportsForm_Salary_lbl_lblTitle = rm.GetString("ReportsForm_Salary_lbl_lblTitle");
                ReportsForm_Employees_lbl_lblTitle = rm.GetString("ReportsForm_Employees_lbl_lblTitle");
                ReportsForm_DevelopmentPlan_lblLevel_Basic = rm.GetString("ReportsForm_DevelopmentPlan_lblLevel_Basic");
                ReportsForm_DevelopmentPlan_lblLevel_Medium = rm.GetString("ReportsForm_DevelopmentPlan_lblLevel_Medium");
                ReportsForm_DevelopmentPlan_lblLevel_Advanced = rm.GetString("ReportsForm_DevelopmentPlan_lblLevel_Advanced");
                ReportsForm_DevelopmentPlan_lblLevel_Expert = rm.GetString("ReportsForm_DevelopmentPlan_lblLevel_Expert");
                ReportsForm_Development_lbl_lblTitle = rm.GetString("ReportsForm_Development_lbl_lblTitle");
                ReportsForm_DevelopmentPlan_column_PERIOD = rm.GetString("ReportsForm_DevelopmentPlan_column_PERIOD");
                ReportsForm_DevelopmentPlan_column_COMPETENCE = rm.GetString("ReportsForm_DevelopmentPlan_column_COMPETENCE");
                ReportsForm_DevelopmentPlan_column_JOB = rm.GetString("ReportsForm_DevelopmentPlan_column_JOB");
                ReportsForm_DevelopmentPlan_column_EMPLEVEL = rm.GetString("ReportsForm_DevelopmentPlan_column_EMPLEVEL");
                ReportsForm_DevelopmentPlan_column_JOBLEVEL = rm.GetString("ReportsForm_DevelopmentPlan_column_JOBLEVEL");
                ReportsForm_DevelopmentPlan_column_DESCRIPTION = rm.GetString("ReportsForm_DevelopmentPlan_column_DESCRIPTION");
                ReportsForm_DevelopmentPlan_column_EXPECTEDRESULTS = rm.GetString("ReportsForm_DevelopmentPlan_column_EXPECTEDRESULTS");
                ReportsForm_DevelopmentPlan_column_OBTAINEDRESULTS = rm.GetString("ReportsForm_DevelopmentPlan_column_OBTAINEDRESULTS");
                ReportsForm_DevelopmentPlan_column_EMLEVELAFTERPLAN = rm.GetString("ReportsForm_DevelopmentPlan_column_EMLEVELAFTERPLAN");
                ReportsForm_DevelopmentPlan_column_DATE = rm.GetString("ReportsForm_DevelopmentPlan_column_DATE");
                ReportsForm_DevelopmentPlan_column_EMPLOYEE = rm.GetString("ReportsForm_DevelopmentPlan_column_EMPLOYEE");
                ReportsForm_DevelopmentPlan_column_WORKCENTER = rm.GetString("ReportsForm_DevelopmentPlan_column_WORKCENTER");
                ReportsForm_btn_btnRefresh = rm.GetString("ReportsForm_btn_btnRefresh");
                ReportsForm_btn_btnRefresh_Tooltip = rm.GetString("ReportsForm_btn_btnRefresh_Tooltip");
                ReportsForm_Competence_column_ISCOMPULSORY = rm.GetString("ReportsForm_Competence_column_ISCOMPULSORY");
                ReportsForm_Competence_column_ACTIVITY = rm.GetString("ReportsForm_Competence_column_ACTIVITY");
                ReportsForm_strYes = rm.GetString("ReportsForm_strYes");
                ReportsForm_strNo = rm.GetString("ReportsForm_strNo");
                ReportsForm_strStatusActive = rm.GetString("ReportsForm_strStatusActive");
                ReportsForm_strStatusHistoric = rm.GetString("ReportsForm_strStatusHistoric");
                ReportsForm_Structure_column_STATUS = rm.GetString("ReportsForm_Structure_column_STATUS");
                ReportsForm_WorkTime_lbl_lblTitle = rm.GetString("ReportsForm_WorkTime_lbl_lblTitle");
                ReportsForm_WorkTime_column_AREA = rm.GetString("ReportsForm_WorkTime_column_AREA");
                ReportsForm_WorkTime_column_PROJECT = rm.GetString("ReportsForm_WorkTime_column_PROJECT");
                ReportsForm_WorkTime_column_TASK = rm.GetString("ReportsForm_WorkTime_column_TASK");
                ReportsForm_WorkTime_column_EMPLOYEE = rm.GetString("ReportsForm_WorkTime_column_EMPLOYEE");
                ReportsForm_WorkTime_column_DATE = rm.GetString("ReportsForm_WorkTime_column_DATE");
                ReportsForm_WorkTime_column_HOURS = rm.GetString("ReportsForm_WorkTime_column_HOURS");
                ReportsForm_WorkTime_column_DESCRIPTION = rm.GetString("ReportsForm_WorkTime_column_DESCRIPTION");
                ReportsForm_Actions_column_AREA = rm.GetString("ReportsForm_Actions_column_AREA");
                ReportsForm_Actions_column_PROJECT = rm.GetString("ReportsForm_Actions_column_PROJECT");
                ReportsForm_Actions_column_TASK = rm.GetString("ReportsForm_Actions_column_TASK");
                ReportsForm_Actions_column_RESPONSIBLE = rm.GetString("ReportsForm_Actions_column_RESPONSIBLE");
                ReportsForm_Actions_column_DEADLINE = rm.GetString("ReportsForm_Actions_column_DEADLINE");
                ReportsForm_Actions_column_HOURS = rm.GetString("ReportsForm_Actions_column_HOURS");
                ReportsForm_Actions_column_STATE = rm.GetString("ReportsForm_Actions_column_STATE");
                ReportsForm_Actions_column_DESCRIPTION = rm.GetString("ReportsForm_Actions_column_DESCRIPTION");
                ReportsForm_Actions_lbl_lblTitle = rm.GetString("ReportsForm_Actions_lbl_lblTitle");
                ReportsForm_Actions_lbl_lblAccomplished = rm.GetString("ReportsForm_Actions_lbl_lblAccomplished");
                ReportsForm_Actions_lbl_lblCancelled = rm.GetString("ReportsForm_Actions_lbl_lblCancelled");
                ReportsForm_Actions_lbl_lblExecution = rm.GetString("ReportsForm_Actions_lbl_lblExecution");
                ReportsForm_Actions_lbl_lblNotAccomplished = rm.GetString("ReportsForm_Actions_lbl_lblNotAccomplished");
                ReportsForm_Actions_lbl_lblPartiallyAccomplished = rm.GetString("ReportsForm_Actions_lbl_lblPartiallyAccomplished");
                ReportsForm_Actions_lbl_lblPostponed = rm.GetString("ReportsForm_Actions_lbl_lblPostponed");
                ReportsForm_Actions_lbl_lblWaiting = rm.GetString("ReportsForm_Actions_lbl_lblWaiting");
                ReportsForm_Actions_lbl_lblNotEvaluated = rm.GetString("ReportsForm_Actions_lbl_lblNotEvaluated");
                ReportsForm_str_ExcelFile_WorkTime = rm.GetString("ReportsForm_str_ExcelFile_WorkTime");
                ReportsForm_str_ExcelFile_WorkTimeByProject = rm.GetString("ReportsForm_str_ExcelFile_WorkTimeByProject");
                ReportsForm_str_ExcelFile_WorkTimeByProjectByEmployee = rm.GetString("ReportsForm_str_ExcelFile_WorkTimeByProjectByEmployee");
                ReportsForm_str_ExcelFile_Default = rm.GetString("ReportsForm_str_ExcelFile_Default");
            }
        }

        #endregion



        #region LoadI18N

        /// <summary>
        /// LoadI18N
        /// </summary>
        private void LoadI18N()
        {
            // The refresh tool is looked up by the key btnRefresh, which has to match the key
            // given to both tool instances in InitializeComponent.
            ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.Caption = ReportsForm_btn_btnRefresh;
            ultraToolbarsManager1.Tools["btnRefresh"].SharedProps.ToolTipText = ReportsForm_btn_btnRefresh_Tooltip;
            // The picker labels are set to fixed text here, replacing the designer placeholders
            // lblFrom and lblTo, rather than being read from the resource strings like the other
            // captions.
            this.filterFromDate.Label = "Desde";
            this.filterToDate.Label = "Hasta";
        }

        #endregion



        #region CreateContractsReport

        /// <summary>
        /// Lists the contract in and out records returned for employee status code A, one grid row
        /// per record, with the employee shown as Surname, Name, the contract type, daily percent
        /// and centre, and both dates with their reasons. EmpID is kept in a hidden column so
        /// double-click and the view button can open the employee card on its contracts section.
        /// </summary>
        private void CreateContractsReport()
        {
            this.Text = ReportsForm_Contracts_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            // Progress marks are fixed fractions rather than measured work: 0.25 before the query,
            // 0.5 after it, 0.7 once the table is bound, then 0.9, 0.95 and 1.0 at the end. Every
            // builder in this form follows the same sequence.
            Program.SetProgressBarValue(0.25);

			System.Data.DataTable dtTable;
			// The DAO call runs inside the NHSession scope; the returned DataTable is read after
			// the session has been disposed, so it has to hold all its data already rather than
			// load it lazily.
			using (NHSession session = new NHSession())
			{
				Orh_Emp_EmployeeInOutDao employeeInOutDao = new Orh_Emp_EmployeeInOutDao();
				// Parámetros
				dtTable = employeeInOutDao.GetInfoByEmployeeStatus('A');
			}

            Program.SetProgressBarValue(0.50);

            // A new table is built instead of binding the query result, so column names, captions
            // and types are set by this form and the grid keys used in the layout calls stay fixed
            // whatever columns the query returns.
            DataTable datatable = new DataTable();
            DataColumn datacolumn;

            // EmpID gets no caption and keeps the default string type; it is hidden after binding
            // and read back by the row double-click and view handlers, which convert it to an int.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Contracts_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "InDate";
            datacolumn.Caption = ReportsForm_Contracts_column_INDATE;
            // Typing the date and percent columns makes the grid sort and filter them as dates and
            // numbers instead of text; the other columns keep the default string type.
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "InReason";
            datacolumn.Caption = ReportsForm_Contracts_column_INREASON;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Type";
            datacolumn.Caption = ReportsForm_Contracts_column_CONTRACT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "DailyPercent";
            datacolumn.Caption = ReportsForm_Contracts_column_DAILYPERCENT;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Center";
            datacolumn.Caption = ReportsForm_Contracts_column_CENTRE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "OutDate";
            datacolumn.Caption = ReportsForm_Contracts_column_OUTDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.DataType = System.Type.GetType("System.String");
            datacolumn.ColumnName = "OutReason";
            datacolumn.Caption = ReportsForm_Contracts_column_OUTREASON;
            datatable.Columns.Add(datacolumn);

            // Copies the query rows one to one; each source column named below has to exist in the
            // query result, or the DataRow indexer throws and the constructor fails.
            DataRow datarow;
            // Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                datarow = datatable.NewRow();
                datarow["EmpID"] = row["pk_EmpID"];
                // Joining the two values yields Surname, Name; a DBNull part turns into empty
                // text, so a missing surname leaves the name after a leading comma and space.
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["InReason"] = row["InReasonName"];
                datarow["OutReason"] = row["OutReasonName"];
                datarow["Type"] = row["ContractTypeName"];
                datarow["Center"] = row["ContractCenterName"];
                datarow["DailyPercent"] = row["DailyPercent"];
                datarow["InDate"] = row["InDate"];
                datarow["OutDate"] = row["OutDate"];
                datatable.Rows.Add(datarow);
            } // fin de foreach

            // Binding comes before the layout calls because the grid columns they address by key
            // exist only once a data source is set.
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            // Hiding EmpID keeps it in each row for the double-click and view handlers while
            // leaving it out of the view; the copy-based export also skips hidden columns unless
            // they are grouped.
            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            // Fixed pixel widths replace percentual and automatic sizing, and ExtendLastColumn
            // stretches the last column over any width left in the grid.
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 200;
            this.neoUltraGrid1.Column("InDate").Width = 150;
            this.neoUltraGrid1.Column("InReason").Width = 200;
            this.neoUltraGrid1.Column("Type").Width = 200;
            this.neoUltraGrid1.Column("DailyPercent").Width = 80;
            this.neoUltraGrid1.Column("Center").Width = 200;
            this.neoUltraGrid1.Column("OutDate").Width = 150;
            this.neoUltraGrid1.Column("OutReason").Width = 200;
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            // The two date columns get the drop-down calendar style and centered text; editing
            // stays blocked by the NoEdit loop that follows, so the calendar only changes how the
            // dates look.
            this.neoUltraGrid1.SetColumnsStyle(new string[] { "InDate", "OutDate" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar);
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "InDate", "OutDate" }, Infragistics.Win.HAlign.Center);
            // Every column of the first band is made read-only, so nothing can be typed into the
            // report even though the designer leaves the grid's AllowUpdate on.
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            // Por defecto por el empleado
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            // The dates and the daily percent are passed to SetGroupByColumns with false; the text
            // columns are not passed at all.
            this.neoUltraGrid1.SetGroupByColumns(new string[] { "InDate", "DailyPercent", "OutDate" }, false);

            // The last three marks are set back to back, so the bar jumps straight to full once
            // the layout is done.
            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion



        #region CreateCompetencesReport

        /// <summary>
        /// CreateCompetencesReport
        /// </summary>
        private void CreateCompetencesReport()
        {
            // Lists, per employee and competence, the level the job requires, the level the
            // employee holds and the gap between them, with job, department and activity area.
            // Numeric levels 1 to 4 are replaced by localized labels, the compulsory flag by yes
            // or no text, and the employee, job, department and area columns merge repeated cells.
            this.Text = ReportsForm_Competences_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable dtTable = null;
            using (NHSession session = new NHSession())
            {
                Assistant assistantDao = new Assistant();
                dtTable = assistantDao.RaldaVo_GetCompetencesReport();
            }

            Program.SetProgressBarValue(0.50);

            DataTable datatable = new DataTable();
            DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Competence_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobName";
            datacolumn.Caption = ReportsForm_Competence_column_JOB;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "DepartmentName";
            datacolumn.Caption = ReportsForm_Competence_column_DEPARTMENT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CompAreaName";
            datacolumn.Caption = ReportsForm_Competence_column_ACTIVITY;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CompName";
            datacolumn.Caption = ReportsForm_Competence_column_COMPNAME;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "IsCompulsory";
            datacolumn.Caption = ReportsForm_Competence_column_ISCOMPULSORY;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobCompLevel";
            datacolumn.Caption = ReportsForm_Competence_column_JOBLEVEL;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpCompLevel";
            datacolumn.Caption = ReportsForm_Competence_column_EMPLEVEL;
            datatable.Columns.Add(datacolumn);

            // Gap is the only typed column; the two level columns keep the default string type
            // because they end up holding labels instead of numbers.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Gap";
            datacolumn.Caption = ReportsForm_Competence_column_GAP;
            datacolumn.DataType = System.Type.GetType("System.Int32");
            datatable.Columns.Add(datacolumn);

            DataRow datarow;
            // Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                // Each query row yields one grid row; the same employee appears on as many
                // consecutive rows as the query returns competences for them once sorted.
                datarow = datatable.NewRow();

                datarow["EmpID"] = row["EmpID"];
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["JobName"] = row["JobName"];
                datarow["DepartmentName"] = row["DepartmentName"];
                datarow["CompName"] = row["CompName"];
                // The raw job level is copied first; the switch below overwrites it with a label
                // only for levels 1 to 4, so any other value stays as its raw text.
                datarow["JobCompLevel"] = row["JobCompLevel"];
                datarow["IsCompulsory"] = row["IsCompulsory"];
                datarow["CompAreaName"] = row["CompAreaName"];
                
                double dJobCompLevel = Convert.ToDouble(row["JobCompLevel"]);

                int JobCompLevel = Convert.ToInt32(dJobCompLevel);

                switch (JobCompLevel)
                {
                    case 4:
                        datarow["JobCompLevel"] = ReportsForm_Contracts_lbl_lblExpert;
                        break;
                    case 3:
                        datarow["JobCompLevel"] = ReportsForm_Contracts_lbl_lblAdvanced;
                        break;
                    case 2:
                        datarow["JobCompLevel"] = ReportsForm_Contracts_lbl_lblMedium;
                        break;
                    case 1:
                        datarow["JobCompLevel"] = ReportsForm_Contracts_lbl_lblBasic;
                        break;
                }

                // Si el empleado no tiene nivel en esta competencia, se le pone un 0
                double dEmpCompLevel = 0;

                // A missing or empty employee level leaves the EmpCompLevel cell empty and counts
                // as 0 for the gap, so a job level of 4 with no employee level gives a gap of 4.
                if ((DBNull.Value != row["EmpCompLevel"]) &&
                    (!string.IsNullOrEmpty(row["EmpCompLevel"].ToString())))
                {
                    dEmpCompLevel = Convert.ToDouble(row["EmpCompLevel"]);

                    // Same rounding and label mapping as for the job level, but nothing was copied
                    // into this cell first, so an employee level outside 1 to 4 leaves it empty.
                    int EmpCompLevel = Convert.ToInt32(dEmpCompLevel);
                    switch (EmpCompLevel)
                    {
                        case 4:
                            datarow["EmpCompLevel"] = ReportsForm_Contracts_lbl_lblExpert;
                            break;
                        case 3:
                            datarow["EmpCompLevel"] = ReportsForm_Contracts_lbl_lblAdvanced;
                            break;
                        case 2:
                            datarow["EmpCompLevel"] = ReportsForm_Contracts_lbl_lblMedium;
                            break;
                        case 1:
                            datarow["EmpCompLevel"] = ReportsForm_Contracts_lbl_lblBasic;
                            break;
                    }
                }

                // Example: job level 3 and employee level 1 give a gap of 2, stored in the Int32
                // column as 2. When the employee meets or exceeds the job level the gap is 0 or
                // negative and the cell stays empty, so only shortfalls show a number.
                double dGap = dJobCompLevel - dEmpCompLevel;
                if (dGap > 0)
                {
                    datarow["Gap"] = dGap;
                }
                datatable.Rows.Add(datarow);
            } // fin de foreach

            Program.SetProgressBarValue(0.70);

            // The table is bound before the compulsory flag is translated, so the loop below
            // rewrites grid cells, and Row.Update pushes each new text into the bound DataRow.
            this.neoUltraGrid1.DataSource = datatable;

            // BeginUpdate suspends painting while every row is rewritten, and EndUpdate repaints
            // once at the end instead of once per cell.
            this.neoUltraGrid1.Grid.BeginUpdate();
            //Bucle para los checkbox
            foreach (UltraGridRow row in this.neoUltraGrid1.Rows)
            {
                // The flag is compared as text: only the exact text True becomes the yes label,
                // and anything else, including an empty value, becomes the no label.
                if (row.Cells["IsCompulsory"].Value.ToString() == "True")
                {
                    row.Cells["IsCompulsory"].Value = ReportsForm_strYes;
                }
                else
                {
                    row.Cells["IsCompulsory"].Value = ReportsForm_strNo;
                }
                row.Update();
            }
            this.neoUltraGrid1.Grid.EndUpdate();

            // From here the layout follows the same pattern as the contracts report: EmpID hidden,
            // fixed widths, the last column stretched, all cells read-only and a filter row.
            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("JobName").Width = 200;
            this.neoUltraGrid1.Column("DepartmentName").Width = 200;
            this.neoUltraGrid1.Column("CompName").Width = 220;
            this.neoUltraGrid1.Column("JobCompLevel").Width = 100;
            this.neoUltraGrid1.Column("EmpCompLevel").Width = 100;
            this.neoUltraGrid1.Column("Gap").Width = 100;
            this.neoUltraGrid1.Column("IsCompulsory").Width = 60;
            this.neoUltraGrid1.Column("CompAreaName").Width = 180;
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            // Always merging shows consecutive rows with the same employee, job, department or
            // area as one tall cell; the Employee sort below brings each employee's rows next to
            // each other so the merge groups them.
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Employee"].MergedCellStyle =
                MergedCellStyle.Always;
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["JobName"].MergedCellStyle =
                MergedCellStyle.Always;
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["DepartmentName"].MergedCellStyle =
                MergedCellStyle.Always;
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["CompAreaName"].MergedCellStyle =
                MergedCellStyle.Always;

            // Sorts ascending by Employee without grouping; SortedColumns.Add takes the key, a
            // descending flag and a group-by flag.
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateSalaryReport()

        /// <summary>
        /// CreateSalaryReport
        /// </summary>
        private void CreateSalaryReport()
        {
            // Turns one query row per salary concept into one grid row per employee and period,
            // with six known concepts as currency columns and two computed totals. Rows whose
            // overall total is zero are removed before binding, so only periods with some amount
            // appear.
            this.Text = ReportsForm_Salary_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable dtTable = null;
            using (NHSession session = new NHSession())
            {
                Orh_Emp_EmployeeSalaryDao dao = new Orh_Emp_EmployeeSalaryDao();
                // The grouping loop below needs all rows of one employee and period to arrive next
                // to each other; a group interrupted by another one's rows comes out as two grid
                // rows.
                dtTable = dao.getReport();
            }

            Program.SetProgressBarValue(0.50);

            // Column order matters here: the currency formatting later applies to every column
            // from ADMITEM_SALARY_GROSS to the end, so all columns added after it are numeric.
            System.Data.DataTable datatable = new System.Data.DataTable();
            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Salary_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkCenterName";
            datacolumn.Caption = ReportsForm_Salary_column_WORKCENTER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CostCenterName";
            datacolumn.Caption = ReportsForm_Salary_column_COSTCENTER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "BeginDate";
            datacolumn.Caption = ReportsForm_Salary_column_BEGINDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EndDate";
            datacolumn.Caption = ReportsForm_Salary_column_ENDDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_GROSS";
            datacolumn.Caption = ReportsForm_Salary_column_GROSS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_VARIABLE";
            datacolumn.Caption = ReportsForm_Salary_column_VARIABLE;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            // TOTAL1 and TOTAL2 are never filled from the query; the totals loop computes them
            // after grouping.
            datacolumn.ColumnName = "TOTAL1";
            datacolumn.Caption = ReportsForm_Salary_column_TOTAL1;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_VARIABLE_BONUS";
            datacolumn.Caption = ReportsForm_Salary_column_BONUS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_VARIABLE_INSURANCE";
            datacolumn.Caption = ReportsForm_Salary_column_INSURANCE;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_VARIABLE_OTHERS1";
            datacolumn.Caption = ReportsForm_Salary_column_OTHERS1;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ADMITEM_SALARY_VARIABLE_OTHERS2";
            datacolumn.Caption = ReportsForm_Salary_column_OTHERS2;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TOTAL2";
            datacolumn.Caption = ReportsForm_Salary_column_TOTAL2;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);


            // El nombre de los conceptos que se utilizarán en la tabla
            // para poder recorrerlos y añadirlos como columnas del grid
            List<string> lstConcepts = new List<string>();
            // Only these concept names are copied; a row with any other ConceptName still starts
            // or continues a group but adds no amount. The names double as column names of the
            // grid table, so they have to match the columns added above.
            lstConcepts.Add("ADMITEM_SALARY_GROSS");
            lstConcepts.Add("ADMITEM_SALARY_VARIABLE");
            lstConcepts.Add("ADMITEM_SALARY_VARIABLE_BONUS");
            lstConcepts.Add("ADMITEM_SALARY_VARIABLE_INSURANCE");
            lstConcepts.Add("ADMITEM_SALARY_VARIABLE_OTHERS1");
            lstConcepts.Add("ADMITEM_SALARY_VARIABLE_OTHERS2");

            //***************************************************************************
            // Cargando los datos de inforesetacion
            // NO es lo mismo value = "" que value = null
            // Si el concepto viene a "" no se
            // mostrará en el grid ya que no quiere decir que el empleado no tenga ese concepto
            // pero lo tenga a 0. Por eso si esta a "" no se mostrará
            string EmpID = "";
            string BeginDateTmp = "";
            string EndDateTmp = "";
            // newRow is the grid row being filled for the current group. The group key is the text
            // form of EmpID, BeginDate and EndDate; a change in any of the three closes the
            // current row and opens a new one.
            DataRow newRow = null;

            // The first output row is primed from the first query row, so the loop's first pass
            // matches its key and goes to the else branch, where that row's concept value is
            // added. An empty result leaves newRow null, and no row is added at the end.
            if (dtTable.Rows.Count > 0)
            {
                newRow = datatable.NewRow();
                EmpID = dtTable.Rows[0]["EmpID"].ToString();
                BeginDateTmp = dtTable.Rows[0]["BeginDate"].ToString();
                EndDateTmp = dtTable.Rows[0]["EndDate"].ToString();

                newRow["EmpID"] = dtTable.Rows[0]["EmpID"].ToString();
                newRow["Employee"] = dtTable.Rows[0]["EmpSurname"] + ", " + dtTable.Rows[0]["EmpName"];
                newRow["WorkCenterName"] = dtTable.Rows[0]["WorkCenterName"];
                newRow["CostCenterName"] = dtTable.Rows[0]["CostCenterName"];
                newRow["BeginDate"] = dtTable.Rows[0]["BeginDate"];
                newRow["EndDate"] = dtTable.Rows[0]["EndDate"];
            }

            // Example: rows for employee 5 in one period with GROSS 20000 and VARIABLE 3000,
            // followed by a row for employee 7, produce one grid row for employee 5 holding both
            // amounts, and the row for employee 7 starts the next grid row.
            foreach (DataRow row in dtTable.Rows)
            {
                if (EmpID != row["EmpID"].ToString() ||
                    BeginDateTmp != row["BeginDate"].ToString() ||
                    EndDateTmp != row["EndDate"].ToString())
                {
                    // A finished row is added only when the key changes, so the last group is
                    // still pending when the loop ends and is added after it.
                    datatable.Rows.Add(newRow);
                    newRow = datatable.NewRow();

                    newRow["EmpID"] = row["EmpID"];
                    newRow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                    newRow["WorkCenterName"] = row["WorkCenterName"];
                    newRow["CostCenterName"] = row["CostCenterName"];
                    newRow["BeginDate"] = row["BeginDate"];
                    newRow["EndDate"] = row["EndDate"];
                    EmpID = row["EmpID"].ToString();
                    BeginDateTmp = row["BeginDate"].ToString();
                    EndDateTmp = row["EndDate"].ToString();

                    // The concept of the row that opened the new group is stored here, since that
                    // row does not reach the else branch.
                    if (lstConcepts.Contains(row["ConceptName"].ToString()))
                    {
                        newRow[row["ConceptName"].ToString()] = row["ConceptValue"];
                    }
                }
                else
                {
                    if (lstConcepts.Contains(row["ConceptName"].ToString()))
                    {
                        newRow[row["ConceptName"].ToString()] = row["ConceptValue"];
                    }
                }
            } // fin de foreach

            // Adds the last pending group; without this step the final employee and period would
            // be missing from the report.
            if (newRow != null)
            {
                datatable.Rows.Add(newRow);
            }
            //***************************************************************************
            // Calculos de sumas de los conceptos
            double gross;
            double variable;
            double bonus;
            double insurance;
            double otros1;
            double otros2;

            // Per grid row, TOTAL1 is gross plus variable and TOTAL2 adds bonus, insurance and the
            // two others. A concept that was never set turns into empty text, TryParse fails and
            // the amount counts as 0, so gross 20000 and variable 3000 with nothing else give
            // 23000 in both totals.
            foreach (DataRow rowTotal in datatable.Rows)
            {
                gross = 0;
                variable = 0;
                bonus = 0;
                insurance = 0;
                otros1 = 0;
                otros2 = 0;

                double.TryParse(rowTotal["ADMITEM_SALARY_GROSS"].ToString(), out gross);
                double.TryParse(rowTotal["ADMITEM_SALARY_VARIABLE"].ToString(), out variable);
                double.TryParse(rowTotal["ADMITEM_SALARY_VARIABLE_BONUS"].ToString(), out bonus);
                double.TryParse(rowTotal["ADMITEM_SALARY_VARIABLE_INSURANCE"].ToString(), out insurance);
                double.TryParse(rowTotal["ADMITEM_SALARY_VARIABLE_OTHERS1"].ToString(), out otros1);
                double.TryParse(rowTotal["ADMITEM_SALARY_VARIABLE_OTHERS2"].ToString(), out otros2);

                rowTotal["TOTAL1"] = gross + variable;
                rowTotal["TOTAL2"] = gross + variable + bonus + insurance + otros1 + otros2;
            }

            //***************************************************************************

            string filter = "TOTAL2 <> 0.0 AND TOTAL2 IS NOT NULL";
            // The row filter drops every period whose TOTAL2 is zero, such as a group holding only
            // concepts outside the list; TOTAL2 is set on every row by the loop above, so the null
            // test never removes one.
            datatable.DefaultView.RowFilter = filter;
            // ToTable copies the rows that pass the filter into a new table, and that copy, not
            // datatable itself, is what the grid is bound to.
            System.Data.DataTable tableToShow = datatable.DefaultView.ToTable();

            this.neoUltraGrid1.DataSource = tableToShow;

            Program.SetProgressBarValue(0.70);

            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("WorkcenterName").Width = 150;
            this.neoUltraGrid1.Column("CostCenterName").Width = 150;
            this.neoUltraGrid1.Column("BeginDate").Width = 120;
            this.neoUltraGrid1.Column("EndDate").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_GROSS").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_VARIABLE").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_VARIABLE_BONUS").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_VARIABLE_INSURANCE").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_VARIABLE_OTHERS1").Width = 120;
            this.neoUltraGrid1.Column("ADMITEM_SALARY_VARIABLE_OTHERS2").Width = 120;
            this.neoUltraGrid1.Column("TOTAL1").Width = 120;
            this.neoUltraGrid1.Column("TOTAL2").Width = 190;
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, Infragistics.Win.HAlign.Center);
            // Formatting runs from the ADMITEM_SALARY_GROSS column to the last column by index,
            // covering gross, variable, TOTAL1, the four variable concepts and TOTAL2.
            int startCellsNumericIndex = this.neoUltraGrid1.Column("ADMITEM_SALARY_GROSS").Index;
            for (int i = startCellsNumericIndex; i <= this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
            {
                // Each amount column shows two decimals with group separators and a euro sign, is
                // right aligned, and cannot be dragged into the group-by box.
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].Format = "#,##0.00 €";
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;

                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].AllowGroupBy = DefaultableBoolean.False;
            }
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            // The two total columns get a light grey background that sets them apart from the
            // concept amounts.
            this.neoUltraGrid1.Column("TOTAL1").CellAppearance.BackColor = Color.WhiteSmoke;
            this.neoUltraGrid1.Column("TOTAL2").CellAppearance.BackColor = Color.WhiteSmoke;

            // Merging Employee cells joins the consecutive periods of one employee once the
            // Employee sort below puts them next to each other.
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Employee"].MergedCellStyle =
                MergedCellStyle.Always;

            this.neoUltraGrid1.SetGroupByColumns(new string[] { "BeginDate", "EndDate", "ADMITEM_SALARY_GROSS", "ADMITEM_SALARY_VARIABLE", "ADMITEM_SALARY_VARIABLE_BONUS", "ADMITEM_SALARY_VARIABLE_INSURANCE", "ADMITEM_SALARY_VARIABLE_OTHERS1", "ADMITEM_SALARY_VARIABLE_OTHERS2", "TOTAL1", "TOTAL2" }, false);

            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateJobStructureReport

        /// <summary>
        /// CreateJobStructureReport
        /// </summary>
        private void CreateJobStructureReport()
        {
            // Lists each employee's job assignments with work center, job, department, begin and
            // end dates, and a status shown as an active or historic label; rows are sorted by
            // employee.
            this.Text = ReportsForm_Structure_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            DataTable dtTable = null;
            using (NHSession session = new NHSession())
            {
                Orh_Job_JobDao dao = new Orh_Job_JobDao();
                // GetJobsReport runs inside the NHSession scope and its rows are copied one to one
                // below, so each query row becomes one grid row.
                dtTable = dao.GetJobsReport();
            }

            Program.SetProgressBarValue(0.50);

            System.Data.DataTable datatable = new System.Data.DataTable();
            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Structure_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkCenterName";
            datacolumn.Caption = ReportsForm_Structure_column_WORKCENTER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobName";
            datacolumn.Caption = ReportsForm_Structure_column_JOB;
            datatable.Columns.Add(datacolumn);

            // JobStatus is filled with a label rather than the stored code, so filtering in the
            // grid works on the translated text.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobStatus";
            datacolumn.Caption = ReportsForm_Structure_column_STATUS;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "DepartmentName";
            datacolumn.Caption = ReportsForm_Structure_column_DEPARTMENT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "BeginDate";
            datacolumn.Caption = ReportsForm_Structure_column_BEGINDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EndDate";
            datacolumn.Caption = ReportsForm_Structure_column_ENDDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            DataRow datarow;
            // Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                datarow = datatable.NewRow();
                datarow["EmpID"] = row["EmpID"];
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["WorkCenterName"] = row["WorkCenterName"];
                datarow["JobName"] = row["JobName"];
                datarow["DepartmentName"] = row["DepartmentName"];
                datarow["BeginDate"] = row["BeginDate"];
                datarow["EndDate"] = row["EndDate"];
                // Only the status code A is shown as active; every other value, including an empty
                // one, is shown as historic.
                string status = row["JobStatus"].ToString();
                if (status == "A")
                {
                    datarow["JobStatus"] = ReportsForm_strStatusActive;
                }
                else
                {
                    datarow["JobStatus"] = ReportsForm_strStatusHistoric;
                }
                datatable.Rows.Add(datarow);
            } // fin de foreach

            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("WorkcenterName").Width = 150;
            this.neoUltraGrid1.Column("JobName").Width = 150;
            this.neoUltraGrid1.Column("DepartmentName").Width = 150;
            this.neoUltraGrid1.Column("BeginDate").Width = 120;
            this.neoUltraGrid1.Column("EndDate").Width = 120;
            this.neoUltraGrid1.Column("JobStatus").Width = 80;
            // The two date columns are centered; being typed DateTime, they sort and filter as
            // real dates.
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, Infragistics.Win.HAlign.Center);
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            this.neoUltraGrid1.SetGroupByColumns(new string[] { "BeginDate", "EndDate" }, false);
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateEmployeesReport()

        /// <summary>
        /// CreateEmployeesReport
        /// </summary>
        private void CreateEmployeesReport()
        {
            // Lists the employee records returned by ListBySurnameLetter with personal, contact
            // and classification data, one grid row per employee. Gender codes become localized
            // labels, the handicap flag defaults to false when empty, and the work subdivision and
            // contract type columns are filled but hidden. Double-click opens the card on its
            // personal information section.
            this.Text = ReportsForm_Employees_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable dtTable;
			using (NHSession session = new NHSession())
			{
				Orh_Emp_EmployeeDao employeeDao = new Orh_Emp_EmployeeDao();
				// Parámetros
				dtTable = employeeDao.ListBySurnameLetter("", 'A');
			}
            

            System.Data.DataTable datatable = new System.Data.DataTable();

            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Employees_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Code";
            datacolumn.Caption = ReportsForm_Employees_column_CODE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfEmail";
            datacolumn.Caption = ReportsForm_Employees_column_PROFESSIONALEMAIL;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkCenter";
            datacolumn.Caption = ReportsForm_Employees_column_WORKCENTER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkSubdivision";
            datacolumn.Caption = ReportsForm_Employees_column_WORKSUBDIVISION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "HealthID";
            datacolumn.Caption = ReportsForm_Employees_column_HEALTHID;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CardID";
            datacolumn.Caption = ReportsForm_Employees_column_CARDID;
            datatable.Columns.Add(datacolumn);

            // IsHandicapped is typed Boolean so that the grid can draw it as a check box later in
            // this method.
            datacolumn = new DataColumn();
            datacolumn.DataType = System.Type.GetType("System.Boolean");
            datacolumn.ColumnName = "IsHandicapped";
            datacolumn.Caption = ReportsForm_Employees_column_HANDICAPPED;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.DataType = System.Type.GetType("System.Double");
            datacolumn.ColumnName = "HandicappedPercentage";
            datacolumn.Caption = ReportsForm_Employees_column_HANDICAPPEDPERCENTAGE;
            datatable.Columns.Add(datacolumn);

            // BirthDate is typed DateTime, so the short date text written below is converted back
            // to a date when it is assigned.
            datacolumn = new DataColumn();
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datacolumn.ColumnName = "BirthDate";
            datacolumn.Caption = ReportsForm_Employees_column_BIRTHDATE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Gender";
            datacolumn.Caption = ReportsForm_Employees_column_GENDER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CivilStatus";
            datacolumn.Caption = ReportsForm_Employees_column_CIVILSTATUS;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Nac1";
            datacolumn.Caption = ReportsForm_Employees_column_NAC1;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Nac2";
            datacolumn.Caption = ReportsForm_Employees_column_NAC2;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Address";
            datacolumn.Caption = ReportsForm_Employees_column_ADDRESS;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "City";
            datacolumn.Caption = ReportsForm_Employees_column_CITY;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Region";
            datacolumn.Caption = ReportsForm_Employees_column_REGION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "PostalCode";
            datacolumn.Caption = ReportsForm_Employees_column_POSTALCODE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "PersonalEmail";
            datacolumn.Caption = ReportsForm_Employees_column_PERSONALEMAIL;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "PersonalPhone";
            datacolumn.Caption = ReportsForm_Employees_column_PERSONALPHONE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "PersonalMobile";
            datacolumn.Caption = ReportsForm_Employees_column_PERSONALMOBILE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "IntCat";
            datacolumn.Caption = ReportsForm_Employees_column_INTCAT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Level";
            datacolumn.Caption = ReportsForm_Employees_column_LEVEL;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ContractType";
            datacolumn.Caption = ReportsForm_Employees_column_CONTRACTTYPE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Group";
            datacolumn.Caption = ReportsForm_Employees_column_GROUP;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfCat";
            datacolumn.Caption = ReportsForm_Employees_column_PROFCAT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfGroup";
            datacolumn.Caption = ReportsForm_Employees_column_PROFGROUP;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfPhone";
            datacolumn.Caption = ReportsForm_Employees_column_PROFPHONE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfPhoneExtension";
            datacolumn.Caption = ReportsForm_Employees_column_EXTENSION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfMobile";
            datacolumn.Caption = ReportsForm_Employees_column_PROFMOBILE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProfFax";
            datacolumn.Caption = ReportsForm_Employees_column_PROFFAX;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CostCenter";
            datacolumn.Caption = ReportsForm_Employees_column_COSTCENTER;
            datatable.Columns.Add(datacolumn);

            DataRow datarow;
            // Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                datarow = datatable.NewRow();
                datarow["EmpID"] = row["pk_EmpID"];
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["Code"] = row["EmpCode"];
                datarow["WorkCenter"] = row["WorkCenterName"];
                datarow["WorkSubdivision"] = row["WorkSubdivisionName"];
                datarow["HealthID"] = row["EmpHealthID"];
                datarow["CardID"] = row["EmpCardID"];

                
                // The initial value only satisfies TryParse's out parameter; when parsing fails
                // the cell receives DBNull instead, never this value.
                DateTime birthDate = new DateTime(1900, 1, 1);

                // The birth date is parsed from its text form: DBNull turns into empty text,
                // TryParse fails, and the cell stays DBNull, so a missing date shows empty rather
                // than throwing.
                if ((row["EmpBirthDate"] != null) &&
                     DateTime.TryParse(row["EmpBirthDate"].ToString(), out birthDate))
                {
                    // Going through the short date text drops any time part of the stored value
                    // before it reaches the DateTime column.
                    datarow["BirthDate"] = birthDate.ToShortDateString();
                }
                else
                {
                    datarow["BirthDate"] = System.DBNull.Value;
                }

                // Only the codes M and F are mapped to labels; any other code leaves Gender empty.
                switch (row["EmpGender"].ToString())
                {
                    case "M":
                        datarow["Gender"] = ReportsForm_Employees_lblGender_MALE;
                        break;
                    case "F":
                        datarow["Gender"] = ReportsForm_Employees_lblGender_FEMALE;
                        break;
                }

                // An empty handicap value is written as false, so the check box column never holds
                // DBNull for this field.
                if (!string.IsNullOrEmpty(row["EmpIsHandicapped"].ToString()))
                {
                    datarow["IsHandicapped"] = row["EmpIsHandicapped"];
                }
                else
                {
                    datarow["IsHandicapped"] = false;
                }

				// DBNull is not null, so a missing percentage is still copied through as DBNull
				// and its cell shows empty.
				if (row["EmpHandicapPercentage"] != null)
				{
					datarow["HandicappedPercentage"] = row["EmpHandicapPercentage"];
				}

                // The remaining fields are copied as they come, with no conversion, so the query
                // has to return every column named here.
                datarow["CivilStatus"] = row["EmpCivilStatus"];
                datarow["Nac1"] = row["Nationality1Name"];
                datarow["Nac2"] = row["Nationality2Name"];
                datarow["Address"] = row["EmpAddress"];
                datarow["City"] = row["EmpCity"];
                datarow["Region"] = row["EmpRegion"];
                datarow["PostalCode"] = row["EmpPostalCode"];
                datarow["PersonalEmail"] = row["EmpPersonalEmail"];
                datarow["PersonalPhone"] = row["EmpPersonalPhoneNumber"];
                datarow["PersonalMobile"] = row["EmpPersonalMobilePhoneNumber"];
                datarow["IntCat"] = row["EmpTypeName"];
                datarow["CostCenter"] = row["CostCenterName"];
                datarow["Level"] = row["WorkLevelName"];
                datarow["ContractType"] = row["ContractTypeName"];
                datarow["Group"] = row["EmpGroupName"];
                datarow["ProfCat"] = row["SalaryGroupName"];
                datarow["ProfGroup"] = row["ProfessionalGroupName"];
                datarow["ProfEmail"] = row["EmpEmail"];
                datarow["ProfPhone"] = row["EmpWorkPhoneNumber"];
                datarow["ProfPhoneExtension"] = row["EmpExtension"];
                datarow["ProfMobile"] = row["EmpWorkMobilePhoneNumber"];
                datarow["ProfFax"] = row["EmpFax"];

                datatable.Rows.Add(datarow);
            } // fin de foreach

            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("Code").Width = 80;
            this.neoUltraGrid1.Column("ProfEmail").Width = 150;
            this.neoUltraGrid1.Column("WorkCenter").Width = 150;
            this.neoUltraGrid1.Column("WorkSubdivision").Width = 150;
            // WorkSubdivision is filled and sized but hidden, like ContractType below; both stay
            // in the data, and the copy-based export leaves them out unless they are grouped.
            this.neoUltraGrid1.Column("WorkSubdivision").Hidden = true;
            this.neoUltraGrid1.Column("HealthID").Width = 120;
            this.neoUltraGrid1.Column("CardID").Width = 100;
            this.neoUltraGrid1.Column("BirthDate").Width = 150;
            this.neoUltraGrid1.Column("Gender").Width = 70;
            this.neoUltraGrid1.Column("CivilStatus").Width = 100;
            this.neoUltraGrid1.Column("Nac1").Width = 120;
            this.neoUltraGrid1.Column("Nac2").Width = 120;
            this.neoUltraGrid1.Column("Address").Width = 200;
            this.neoUltraGrid1.Column("City").Width = 120;
            this.neoUltraGrid1.Column("Region").Width = 120;
            this.neoUltraGrid1.Column("PostalCode").Width = 90;
            this.neoUltraGrid1.Column("PersonalEmail").Width = 150;
            this.neoUltraGrid1.Column("PersonalPhone").Width = 90;
            this.neoUltraGrid1.Column("PersonalMobile").Width = 90;
            this.neoUltraGrid1.Column("IntCat").Width = 200;
            this.neoUltraGrid1.Column("IsHandicapped").Width = 100;
            this.neoUltraGrid1.Column("HandicappedPercentage").Width = 120;
            this.neoUltraGrid1.Column("Level").Width = 80;
            this.neoUltraGrid1.Column("ContractType").Width = 100;
            this.neoUltraGrid1.Column("ContractType").Hidden = true;
            this.neoUltraGrid1.Column("Group").Width = 200;
            this.neoUltraGrid1.Column("ProfCat").Width = 200;
            this.neoUltraGrid1.Column("ProfGroup").Width = 200;
            this.neoUltraGrid1.Column("ProfPhone").Width = 90;
            this.neoUltraGrid1.Column("ProfPhoneExtension").Width = 60;
            this.neoUltraGrid1.Column("ProfMobile").Width = 90;
            this.neoUltraGrid1.Column("ProfFax").Width = 90;
            this.neoUltraGrid1.Column("CostCenter").Width = 150;
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "BirthDate" }, Infragistics.Win.HAlign.Center);
            // The Boolean IsHandicapped column is drawn as a check box, and the NoEdit loop that
            // follows keeps it from being toggled.
            this.neoUltraGrid1.Column("IsHandicapped").Style = Infragistics.Win.UltraWinGrid.ColumnStyle.CheckBox;
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            this.neoUltraGrid1.SetGroupByColumns(new string[] { "Employee", "Code", "ProfEmail", "HealthID", "CardID", "BirthDate", "Address", "PostalCode", "Bonus", "Total", "PersonalEmail", "PersonalPhone", "PersonalMobile", "ProfPhone", "ProfPhoneExtension", "ProfMobile", "ProfFax" }, false);
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateCostsReport()

        /// <summary>
        /// CreateCostsReport
        /// </summary>
        private void CreateCostsReport()
        {
            // Lists each employee cost record with its period, the year of its begin date, eight
            // cost amounts and their total. The amounts are stored encrypted, so each non-empty
            // value is decrypted with RijndaelMethod.Decrypt and parsed before it is shown;
            // double-click opens the card on its costs section.
            this.Text = ReportsForm_Costs_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable dtTable = null;
            using (NHSession session = new NHSession())
            {
                Orh_Emp_EmployeeCostDao dao = new Orh_Emp_EmployeeCostDao();
                // GetEmployeeCostsReport runs inside the NHSession scope and returns one row per
                // cost record, copied one to one below.
                dtTable = dao.GetEmployeeCostsReport();
            }

            Program.SetProgressBarValue(0.50);

            System.Data.DataTable datatable = new System.Data.DataTable();
            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_Costs_column_Employee;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkCenterName";
            datacolumn.Caption = ReportsForm_Costs_column_WorkCenterName;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CostCenterName";
            datacolumn.Caption = ReportsForm_Costs_column_CostCenterName;
            datatable.Columns.Add(datacolumn);

            // Year is typed Int32; the loop writes the year as text and the column converts it
            // back to a number, so it sorts numerically.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Year";
            datacolumn.Caption = ReportsForm_Costs_column_Year;
            datacolumn.DataType = System.Type.GetType("System.Int32");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "BeginDate";
            datacolumn.Caption = ReportsForm_Costs_column_BEGINDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EndDate";
            datacolumn.Caption = ReportsForm_Costs_column_ENDDATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            // As in the salary report, every column from Gross to the end is an amount; the
            // currency formatting later applies to all of them by index.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Gross";
            datacolumn.Caption = ReportsForm_Costs_column_GROSS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Variable";
            datacolumn.Caption = EReportsForm_Costs_column_VARIABLE;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "SocialSecurity";
            datacolumn.Caption = ReportsForm_Costs_column_SOCIALSECURITY;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Accidents";
            datacolumn.Caption = ReportsForm_Costs_column_ACCIDENTS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Training";
            datacolumn.Caption = ReportsForm_Costs_column_TRAINING;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Bonus";
            datacolumn.Caption = ReportsForm_Costs_column_BONUS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "MedicalInsurance";
            datacolumn.Caption = ReportsForm_Costs_column_MEDICALINSURANCE;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Others";
            datacolumn.Caption = ReportsForm_Costs_column_OTHERS;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TOTAL";
            datacolumn.Caption = ReportsForm_Costs_column_TOTAL;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            DataRow datarow;
            //Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                // Each cost record becomes one grid row; no grouping or pivoting happens here.
                datarow = datatable.NewRow();
                datarow["EmpID"] = row["EmpID"];
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["WorkCenterName"] = row["WorkCenterName"];
                datarow["CostCenterName"] = row["CostCenterName"];
                datarow["BeginDate"] = row["BeginDate"];
                datarow["EndDate"] = row["EndDate"];

                // The year comes from converting BeginDate's text back into a date, so BeginDate
                // has to be present and readable in the current culture, or Convert.ToDateTime
                // throws and the report fails.
                datarow["Year"] = Convert.ToDateTime(row["BeginDate"].ToString()).Year.ToString();

                // Each amount is read as text because the encrypted form is text; a DBNull amount
                // becomes empty text here.
                string sGross = row["Gross"].ToString();
                string sVariable = row["Variable"].ToString();
                string sSocialSecurity = row["SocialSecurity"].ToString();
                string sAccidents = row["Accidents"].ToString();
                string sTraining = row["Training"].ToString();
                string sBonus = row["Bonus"].ToString();
                string sMedicalInsurance = row["MedicalInsurance"].ToString();
                string sOthers = row["Others"].ToString();

                // Empty amounts skip decryption and stay empty, which later keeps their cells
                // empty instead of showing 0.
                if (!string.IsNullOrEmpty(sGross))
                {
                    sGross = RijndaelMethod.Decrypt(sGross, "");
                }
                if (!string.IsNullOrEmpty(sVariable))
                {
                    sVariable = RijndaelMethod.Decrypt(sVariable, "");
                }
                if (!string.IsNullOrEmpty(sSocialSecurity))
                {
                    sSocialSecurity = RijndaelMethod.Decrypt(sSocialSecurity, "");
                }
                if (!string.IsNullOrEmpty(sAccidents))
                {
                    sAccidents = RijndaelMethod.Decrypt(sAccidents, "");
                }
                if (!string.IsNullOrEmpty(sTraining))
                {
                    sTraining = RijndaelMethod.Decrypt(sTraining, "");
                }
                if (!string.IsNullOrEmpty(sBonus))
                {
                    sBonus = RijndaelMethod.Decrypt(sBonus, "");
                }
                if (!string.IsNullOrEmpty(sMedicalInsurance))
                {
                    sMedicalInsurance = RijndaelMethod.Decrypt(sMedicalInsurance, "");
                }
                if (!string.IsNullOrEmpty(sOthers))
                {
                    sOthers = RijndaelMethod.Decrypt(sOthers, "");
                }

                // Each decrypted text is parsed on its own; a text that does not parse leaves its
                // amount at 0, which still counts toward the total.
                double dGross = 0;
                double.TryParse(sGross, out dGross);
                double dVariable = 0;
                double.TryParse(sVariable, out dVariable);
                double dSocialSecurity = 0;
                double.TryParse(sSocialSecurity, out dSocialSecurity);
                double dAccidents = 0;
                double.TryParse(sAccidents, out dAccidents);
                double dTraining = 0;
                double.TryParse(sTraining, out dTraining);
                double dBonus = 0;
                double.TryParse(sBonus, out dBonus);
                double dMedicalInsurance = 0;
                double.TryParse(sMedicalInsurance, out dMedicalInsurance);
                double dOthers = 0;
                double.TryParse(sOthers, out dOthers);

                // A cell is filled only when its amount text is non-empty, so a missing amount
                // shows empty while a decrypted text that failed to parse shows 0.
                if (sGross != "")
                {
                    datarow["Gross"] = dGross;
                }
                if (sVariable != "")
                {
                    datarow["Variable"] = dVariable;
                }
                if (sSocialSecurity != "")
                {
                    datarow["SocialSecurity"] = dSocialSecurity;
                }
                if (sAccidents != "")
                {
                    datarow["Accidents"] = dAccidents;
                }
                if (sTraining != "")
                {
                    datarow["Training"] = dTraining;
                }
                if (sBonus != "")
                {
                    datarow["Bonus"] = dBonus;
                }
                if (sMedicalInsurance != "")
                {
                    datarow["MedicalInsurance"] = dMedicalInsurance;
                }
                if (sOthers != "")
                {
                    datarow["Others"] = dOthers;
                }
                // Total adds all eight amounts, with missing ones counting as 0; gross 1000 and
                // social security 300 with the rest empty give 1300. The key Total reaches the
                // TOTAL column because DataTable column lookup ignores case when no exact match
                // exists.
                datarow["Total"] = dGross + dVariable + dSocialSecurity + dAccidents + dTraining + dBonus + dMedicalInsurance + dOthers;

                datatable.Rows.Add(datarow);
            } // fin de foreach

            // The unfiltered table is bound directly; unlike the salary report, rows whose total
            // is 0 are kept.
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            this.neoUltraGrid1.SetHiddenColumns(new string[] { "EmpID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("WorkcenterName").Width = 150;
            this.neoUltraGrid1.Column("CostCenterName").Width = 150;
            this.neoUltraGrid1.Column("Year").Width = 100;
            this.neoUltraGrid1.Column("BeginDate").Width = 120;
            this.neoUltraGrid1.Column("EndDate").Width = 120;
            this.neoUltraGrid1.Column("Gross").Width = 120;
            this.neoUltraGrid1.Column("Variable").Width = 120;
            this.neoUltraGrid1.Column("SocialSecurity").Width = 120;
            this.neoUltraGrid1.Column("Accidents").Width = 120;
            this.neoUltraGrid1.Column("Training").Width = 120;
            this.neoUltraGrid1.Column("Bonus").Width = 120;
            this.neoUltraGrid1.Column("MedicalInsurance").Width = 120;
            this.neoUltraGrid1.Column("Others").Width = 120;
            this.neoUltraGrid1.Column("Total").Width = 120;
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, Infragistics.Win.HAlign.Center);
            // Formatting runs from the Gross column to the last one by index, covering the seven
            // other amounts and TOTAL, with the same euro format, right alignment and no grouping
            // as the salary report.
            int startCellsNumericIndex = this.neoUltraGrid1.Column("Gross").Index;
            for (int i = startCellsNumericIndex; i <= this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns.Count - 1; i++)
            {
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].Format = "#,##0.00 €";
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Double;
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns[i].AllowGroupBy = DefaultableBoolean.False;
            }
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            // The Total column is tinted to set it apart from the individual amounts.
            this.neoUltraGrid1.Column("Total").CellAppearance.BackColor = Color.WhiteSmoke;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            // Consecutive rows of one employee merge their Employee cells; this report adds no
            // sort, so the merge follows the order the query returns.
            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Employee"].MergedCellStyle =
                MergedCellStyle.Always;

            this.neoUltraGrid1.SetGroupByColumns(new string[] { "BeginDate", "EndDate", "MedicalInsurance", "Others", "Gross", "Variable", "SocialSecurity", "Accidents", "Bonus", "Total" }, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateDevelopmentReport()

        /// <summary>
        /// CreateDevelopmentReport
        /// </summary>
        private void CreateDevelopmentReport()
        {
            // Lists development plan entries per employee and competence with period, work center,
            // job, the employee's and the job's levels, the plan's description, expected and
            // obtained results, its date and the level reached after the plan. First it maps
            // levels 1 to 4 to localized labels, so the level columns show text while their cells
            // keep numbers.
            _developmentPlanLevels.ValueListItems.Add(1, ReportsForm_DevelopmentPlan_lblLevel_Basic);
            _developmentPlanLevels.ValueListItems.Add(2, ReportsForm_DevelopmentPlan_lblLevel_Medium);
            _developmentPlanLevels.ValueListItems.Add(3, ReportsForm_DevelopmentPlan_lblLevel_Advanced);
            _developmentPlanLevels.ValueListItems.Add(4, ReportsForm_DevelopmentPlan_lblLevel_Expert);
            // Level 0 maps to a single space, so a zero level shows as an empty-looking cell
            // rather than a number.
            _developmentPlanLevels.ValueListItems.Add(0, " ");

            this.Text = ReportsForm_Development_lbl_lblTitle;
            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable dtTable;
            using (NHSession session = new NHSession())
            {
                Orh_Dev_DevelopmentPlanDalbetroDao dao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                // getReport on the development plan DAO runs inside the NHSession scope, and its
                // rows are copied one to one below.
                dtTable = dao.getReport();
            }
            
            Program.SetProgressBarValue(0.5);

            System.Data.DataTable datatable = new System.Data.DataTable();
            System.Data.DataColumn datacolumn;

            // ID, EmpID and CompID are carried in the table and hidden after binding; only EmpID
            // is read back, by the double-click and view handlers.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CompID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Period";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_PERIOD;
            // Period and the two level columns are typed Int32, so they sort numerically and hold
            // the integer keys the value list maps.
            datacolumn.DataType = System.Type.GetType("System.Int32");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "CompName";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_COMPETENCE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkCenter";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_WORKCENTER;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobName";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_JOB;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpLevel";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_EMPLEVEL;
            datacolumn.DataType = System.Type.GetType("System.Int32");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "JobLevel";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_JOBLEVEL;
            datacolumn.DataType = System.Type.GetType("System.Int32");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ExpectedResults";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_EXPECTEDRESULTS;
            datatable.Columns.Add(datacolumn);
            
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_DATE;
            datacolumn.DataType = System.Type.GetType("System.DateTime");
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ObtainedResults";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_OBTAINEDRESULTS;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmpLevelAfterPlan";
            datacolumn.Caption = ReportsForm_DevelopmentPlan_column_EMLEVELAFTERPLAN;
            datacolumn.DataType = System.Type.GetType("System.Double");
            datatable.Columns.Add(datacolumn);

            DataRow datarow;
            //Cargando los datos de inforesetacion
            foreach (DataRow row in dtTable.Rows)
            {
                datarow = datatable.NewRow();
                datarow["ID"] = row["PlanID"];
                datarow["EmpID"] = row["EmpID"];
                datarow["CompID"] = row["CompID"];
                datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                datarow["WorkCenter"] = row["WorkCenter"];
                datarow["CompName"] = row["CompName"];
                datarow["Period"] = row["Period"];
                datarow["JobName"] = row["JobName"];
                // Both levels are converted to int so they match the integer keys of
                // _developmentPlanLevels; a value of 2 is then shown with the medium label.
                datarow["EmpLevel"] = Convert.ToInt32(row["EmpLevel"]);
                datarow["JobLevel"] = Convert.ToInt32(row["JobLevel"]);
                datarow["Description"] = row["Description"];
                datarow["ExpectedResults"] = row["ExpectedResults"];
                datarow["Date"] = row["Date"];
                datarow["ObtainedResults"] = row["ObtainedResults"];
                // The level after the plan is copied as it comes into a Double column and shown
                // through the same value list.
                datarow["EmpLevelAfterPlan"] = row["EmpLevelAfterPlan"];

                datatable.Rows.Add(datarow);
            } // fin de foreach

            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            this.neoUltraGrid1.SetHiddenColumns(new string[] { "ID", "EmpID", "CompID" }, true);
            this.neoUltraGrid1.UsePercentualWidths = false;
            this.neoUltraGrid1.AutoResizeColumns = false;
            this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // The value list is attached only after binding, because the grid columns it targets
            // exist only once a data source is set.
            this.neoUltraGrid1.SetColumnsValueList(new string[] { "EmpLevelAfterPlan", "EmpLevel", "JobLevel" }, _developmentPlanLevels);

            this.neoUltraGrid1.Column("Employee").Width = 180;
            this.neoUltraGrid1.Column("Period").Width = 120;
            this.neoUltraGrid1.Column("CompName").Width = 180;
            this.neoUltraGrid1.Column("JobName").Width = 120;
            this.neoUltraGrid1.Column("WorkCenter").Width = 120;
            this.neoUltraGrid1.Column("EmpLevel").Width = 120;
            this.neoUltraGrid1.Column("JobLevel").Width = 120;
            this.neoUltraGrid1.Column("Description").Width = 200;
            this.neoUltraGrid1.Column("Date").Width = 120;
            this.neoUltraGrid1.Column("ExpectedResults").Width = 200;
            this.neoUltraGrid1.Column("ObtainedResults").Width = 200;
            this.neoUltraGrid1.Column("EmpLevelAfterPlan").Width = 140;
            this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Period" }, Infragistics.Win.HAlign.Center);
            this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
            foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            } // fin de foreach

            //Properties of the UltraGrid
            //Enabling the filtering function
            this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
            //Specify which type of filter UI will be used 
            //(the icons in the column header)
            this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
            //Specify the color pattern for the filter row
            ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

            this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Employee"].MergedCellStyle =
                MergedCellStyle.Always;

            // Description and both result texts are passed to SetGroupByColumns with false; the
            // other columns are not passed.
            this.neoUltraGrid1.SetGroupByColumns(new string[] { "Description", "ExpectedResults", "ObtainedResults" }, false);

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateWorkTimeReport()

        /// <summary>
        /// CreateWorkTimeReport
        /// </summary>
        public void CreateWorkTimeReport()
        {
            // Lists every recorded work-time entry between Program.MINDATE and Program.MAXDATE
            // with its area, project, task, employee, date, hours and description. The built table
            // is kept in _tableToFilter and the date pickers are shown, so the user can narrow the
            // rows afterwards without querying again.
            this.Text = ReportsForm_WorkTime_lbl_lblTitle;
            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            // The picker bounds follow Program.MINDATE and Program.MAXDATE, the same range passed
            // to the query, so any date the user can pick can match rows.
            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            // Clearing both pickers makes the report start unfiltered. If the picker raises
            // ValueChanged here, FilterGridBetweenDates runs while _tableToFilter still holds the
            // previous table, or null on the first build, where it does nothing.
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            // These rows carry EmployeeID but no EmpID column, which the double-click and view
            // handlers read, so the double-click handler is unhooked and the view button hidden.
            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanWorkTimeDao dao = new Prj_ActionPlanWorkTimeDao();
                // The query gets the full program date range and null as its third argument; the
                // by-project builders call separate queries that add the project id and, for one
                // of them, the employee id.
                tableToShow = dao.GetPrj_ActionPlanWorkTime_GetAllWorkTimes(Program.MINDATE, Program.MAXDATE, null);
            }
            

            System.Data.DataTable datatable = new System.Data.DataTable();
            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            // The six id columns are hidden by FormatWorkTimeReport; the visible layout consists
            // only of the named columns added after them.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkTimeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_WorkTime_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_WorkTime_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_WorkTime_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            // EmployeeID is kept in the table but hidden, and is the column these reports use
            // instead of EmpID.
            datacolumn.ColumnName = "EmployeeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_WorkTime_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_WorkTime_column_DATE;
            // Date is typed DateTime because FilterGridBetweenDates compares it in a RowFilter
            // expression and FormatWorkTimeReport formats it as day, month and year.
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_WorkTime_column_HOURS;
            // Hours is typed double; the F2 text written below is converted back on assignment, so
            // the only effect is rounding to two decimals.
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_WorkTime_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            // A null query result leaves the table with its columns but no rows, so the grid still
            // receives a bound layout.
            if (tableToShow != null)
            {
                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["WorkTimeID"] = row["WorkTimeID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    // The lower-case area, project and task columns of the query hold ids, while
                    // the names shown come from AreaName, ProjectName and TaskName.
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    // Equal project and task ids leave Task blank and show only the project name;
                    // project 12 with task 12 shows no task, while task 15 shows its TaskName.
                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["EmployeeID"] = row["EmployeeID"];
                    // The employee is shown as Surname, Name, built the same way as in the HR
                    // reports.
                    datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Date"];
                    datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    datarow["Description"] = row["Description"];

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // _tableToFilter holds the full table for later date filtering, and the grid starts
            // bound to that same instance.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            // The layout lives in FormatWorkTimeReport because FilterGridBetweenDates has to apply
            // it again after every rebind.
            FormatWorkTimeReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Applies the layout shared by the three work-time reports to whatever table is bound:
        /// hidden ids, fixed widths, alignment, read-only cells, a filter row, sorting by project
        /// and then newest date first, a day, month and year date format and a wrapping
        /// description. It does nothing while the grid has no data source.
        /// </summary>
        private void FormatWorkTimeReport()
        {
            if (this.neoUltraGrid1.DataSource != null)
            {
                // These keys must exist in the bound table, which holds for all three work-time
                // builders because they create identical columns, and for the filtered copies made
                // from them.
                this.neoUltraGrid1.SetHiddenColumns(new string[] { "WorkTimeID", "ActionPlanID", "EmployeeID", "AreaID", "ProjectID", "TaskID" }, true);
                this.neoUltraGrid1.UsePercentualWidths = false;
                this.neoUltraGrid1.AutoResizeColumns = false;
                this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                this.neoUltraGrid1.Column("Area").Width = 220;
                this.neoUltraGrid1.Column("Project").Width = 220;
                this.neoUltraGrid1.Column("Task").Width = 220;
                this.neoUltraGrid1.Column("Employee").Width = 150;
                this.neoUltraGrid1.Column("Date").Width = 90;
                this.neoUltraGrid1.Column("Hours").Width = 90;
                this.neoUltraGrid1.Column("Description").Width = 500;
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Date" }, Infragistics.Win.HAlign.Center);
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Hours" }, Infragistics.Win.HAlign.Right);
                this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
                // All cells are made read-only again on each call, because each call follows a
                // fresh DataSource.
                foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
                {
                    col.CellActivation = Activation.NoEdit;
                } // fin de foreach

                //Properties of the UltraGrid
                //Enabling the filtering function
                this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
                //Specify which type of filter UI will be used 
                //(the icons in the column header)
                this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
                //Specify the color pattern for the filter row
                ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

                // The area, project, task and employee columns are passed to SetGroupByColumns
                // with true, and description, hours and date with false.
                this.neoUltraGrid1.SetGroupByColumns(new string[] { "Area", "Project", "Task", "Employee" }, true);
                this.neoUltraGrid1.SetGroupByColumns(new string[] { "Description", "Hours", "Date" }, false);

                // Description is left-aligned after the group-by settings, so its wide text reads
                // from the start of the cell.
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Description" }, Infragistics.Win.HAlign.Left);

                // Project sorts ascending and Date descending, both without grouping, so within
                // each project the newest entries come first.
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Project", false, false);
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Date", true, false);

                // The display format drops the time part of the date; sorting and filtering still
                // use the full value.
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Date"].Format = "dd/MM/yyyy";

                // Description wraps over several lines so long texts stay readable within its
                // 500-pixel column.
                this.neoUltraGrid1.SetMultilineColumns(new string[] { "Description" }, true);
            }
        }

        /// <summary>
        /// Same report as CreateWorkTimeReport restricted to one project, with the project's name
        /// added to the window title and grid header.
        /// </summary>
        public void CreateWorkTimeReport(int projectID)
        {
            Prj_ActionPlanItem item;
            string projectName;

            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanItemDao daoItem = new Prj_ActionPlanItemDao();
                // The project item is loaded only to read its name for the title, inside its own
                // NHSession.
                item = daoItem.Load(projectID);

                projectName = item.Name;
                // Names longer than 50 characters are cut to their first 50 and followed by three
                // dots, so a 60-character name becomes 53 characters; shorter names stay whole.
                if (projectName.Length > 50)
                {
                    projectName = projectName.Remove(50);
                    projectName += "...";
                }

                // The title is the localized work-time title, a colon and the project name, and it
                // is copied to the grid header a few lines below.
                this.Text = ReportsForm_WorkTime_lbl_lblTitle + ": " + projectName;
            }

            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            // As in the unfiltered builder, these rows have no EmpID, so the double-click and view
            // actions are turned off.
            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
			using (NHSession session = new NHSession())
			{
				// The same full date range as the unfiltered report, narrowed to the given project
				// by a separate query.
				Prj_ActionPlanWorkTimeDao dao = new Prj_ActionPlanWorkTimeDao();
				//Parámetros
				tableToShow = dao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProject(Program.MINDATE, Program.MAXDATE, projectID);
			}

            System.Data.DataTable datatable = new System.Data.DataTable();

            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkTimeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_WorkTime_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_WorkTime_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_WorkTime_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmployeeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_WorkTime_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_WorkTime_column_DATE;
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_WorkTime_column_HOURS;
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_WorkTime_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            // The rows are copied exactly as in CreateWorkTimeReport, column for column, so
            // FormatWorkTimeReport and the seven fixed export widths fit this table too.
            if (tableToShow != null)
            {
                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["WorkTimeID"] = row["WorkTimeID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["EmployeeID"] = row["EmployeeID"];
                    datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Date"];
                    datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    datarow["Description"] = row["Description"];

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // Kept for the date filter in the same way as the unfiltered report; the filter picks
            // FormatWorkTimeReport because WorkTimeByProject is a work-time kind.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            FormatWorkTimeReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Work-time report for one project and one employee; the title, pickers, disabled card
        /// actions, row copy and layout match the single-project overload, and only the query adds
        /// the employee id.
        /// </summary>
        public void CreateWorkTimeReport(int projectID, int employeeID)
        {
            Prj_ActionPlanItem item;
            string projectName;

            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanItemDao daoItem = new Prj_ActionPlanItemDao();
                item = daoItem.Load(projectID);

                projectName = item.Name;
                if (projectName.Length > 50)
                {
                    projectName = projectName.Remove(50);
                    projectName += "...";
                }

                this.Text = ReportsForm_WorkTime_lbl_lblTitle + ": " + projectName;
            }

            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanWorkTimeDao dao = new Prj_ActionPlanWorkTimeDao();

                // Passes both the project id and the employee id to the query, again over the full
                // program date range.
                tableToShow = dao.GetPrj_ActionPlanWorkTime_GetWorkTimesByProjectByEmployee(Program.MINDATE, Program.MAXDATE, projectID, employeeID);
            }
            

            System.Data.DataTable datatable = new System.Data.DataTable();

            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "WorkTimeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_WorkTime_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_WorkTime_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_WorkTime_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "EmployeeID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Employee";
            datacolumn.Caption = ReportsForm_WorkTime_column_EMPLOYEE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_WorkTime_column_DATE;
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_WorkTime_column_HOURS;
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_WorkTime_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            if (tableToShow != null)
            {
                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["WorkTimeID"] = row["WorkTimeID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["EmployeeID"] = row["EmployeeID"];
                    datarow["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Date"];
                    datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    datarow["Description"] = row["Description"];

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // Shared with FilterGridBetweenDates, whose reformatting picks FormatWorkTimeReport
            // because WorkTimeByProjectByEmployee is a work-time kind.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            FormatWorkTimeReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion

        #region CreateActionsReport()

        /// <summary>
        /// Lists every action-plan action between Program.MINDATE and Program.MAXDATE with its
        /// area, project, task, responsible employee, deadline, hours, state and agreement text.
        /// Like the work-time report it keeps the table in _tableToFilter and shows the date
        /// pickers, which then filter on the deadline.
        /// </summary>
        public void CreateActionsReport()
        {
            this.Text = ReportsForm_Actions_lbl_lblTitle;
            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            // The responsible person is stored under ResponsibleID, not EmpID, so the employee
            // card actions are turned off here as well.
            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanActionDao dao = new Prj_ActionPlanActionDao();
                // The query receives the full program date range and null as its third argument,
                // while the by-project builders use separate queries with the ids.
                tableToShow = dao.GetPrj_ActionPlanAction_GetAllActions(Program.MINDATE, Program.MAXDATE, null);
            }
            

            System.Data.DataTable datatable = new System.Data.DataTable();
            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            // As in the work-time tables, the id columns come first and stay hidden;
            // FormatActionsReport hides ActionID, ActionPlanID, ResponsibleID, AreaID, ProjectID
            // and TaskID.
            datacolumn.ColumnName = "ActionID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_Actions_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_Actions_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_Actions_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ResponsibleID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Responsible";
            datacolumn.Caption = ReportsForm_Actions_column_RESPONSIBLE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            // The deadline is stored under the key Date, so FilterGridBetweenDates and the shared
            // layout code can treat actions and work times alike.
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_Actions_column_DEADLINE;
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_Actions_column_HOURS;
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            // State holds a localized label derived from the action state code further down, not
            // the code itself.
            datacolumn = new DataColumn();
            datacolumn.ColumnName = "State";
            datacolumn.Caption = ReportsForm_Actions_column_STATE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_Actions_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            // A null query result leaves the table with columns and no rows, which
            // FormatActionsReport can still lay out.
            if (tableToShow != null)
            {
                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["ActionID"] = row["ActionID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    // The lower-case area, project and task columns hold ids; equal project and
                    // task ids leave Task blank, as in the work-time reports.
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["ResponsibleID"] = row["ResponsibleID"];
                    datarow["Responsible"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Deadline"];

                    // Present hours go through the same two-decimal rounding as the work-time
                    // report, while missing ones are written as the text 0,00 instead of leaving
                    // the cell empty.
                    if (!string.IsNullOrEmpty(row["Hours"].ToString()))
                    {
                        datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    }
                    else
                    {
                        datarow["Hours"] = "0,00";
                    }

                    // The Description column shows the ActionAgreement text of the action.
                    datarow["Description"] = row["ActionAgreement"];

                    // An empty state code leaves State empty; otherwise the code has to be exactly
                    // one character for Convert.ToChar, and longer text throws.
                    if (!string.IsNullOrEmpty(row["ActionState"].ToString()))
                    {
                        // C, X, N, M, P and O each have their own label, while E, D and any
                        // unrecognized code all show the not-evaluated label.
                        switch (Convert.ToChar(row["ActionState"].ToString()))
                        {
                            case 'C':
                                datarow["State"] = ReportsForm_Actions_lbl_lblAccomplished;
                                break;
                            case 'X':
                                datarow["State"] = ReportsForm_Actions_lbl_lblCancelled;
                                break;
                            case 'E':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                            case 'N':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotAccomplished;
                                break;
                            case 'M':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPartiallyAccomplished;
                                break;
                            case 'P':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPostponed;
                                break;
                            case 'O':
                                datarow["State"] = ReportsForm_Actions_lbl_lblWaiting;
                                break;
                            case 'D':
                            default:
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                        }
                    }

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // Stored for the date filter, which for actions compares the deadline copied into
            // Date.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            // The layout is applied through FormatActionsReport so that FilterGridBetweenDates can
            // reapply the identical layout after rebinding.
            FormatActionsReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Layout shared by the three action reports, applied after each build and after each
        /// date-filter rebind. It follows FormatWorkTimeReport but hides ResponsibleID instead of
        /// EmployeeID, adds a centered State column and left-aligns the description before the
        /// group-by settings; it does nothing while no data source is bound.
        /// </summary>
        private void FormatActionsReport()
        {
            if (this.neoUltraGrid1.DataSource != null)
            {
                // These keys exist in every table the three action builders create and in the
                // filtered copies made from them.
                this.neoUltraGrid1.SetHiddenColumns(new string[] { "ActionID", "ActionPlanID", "ResponsibleID", "AreaID", "ProjectID", "TaskID" }, true);
                this.neoUltraGrid1.UsePercentualWidths = false;
                this.neoUltraGrid1.AutoResizeColumns = false;
                this.neoUltraGrid1.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
                this.neoUltraGrid1.Column("Area").Width = 220;
                this.neoUltraGrid1.Column("Project").Width = 220;
                this.neoUltraGrid1.Column("Task").Width = 220;
                this.neoUltraGrid1.Column("Responsible").Width = 150;
                this.neoUltraGrid1.Column("Date").Width = 90;
                this.neoUltraGrid1.Column("Hours").Width = 90;
                this.neoUltraGrid1.Column("Description").Width = 500;
                this.neoUltraGrid1.Column("State").Width = 100;
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Date", "State" }, Infragistics.Win.HAlign.Center);
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Hours" }, Infragistics.Win.HAlign.Right);
                this.neoUltraGrid1.SetColumnsHAlign(new string[] { "Description" }, Infragistics.Win.HAlign.Left);
                this.neoUltraGrid1.Grid.DisplayLayout.UseFixedHeaders = true;
                foreach (UltraGridColumn col in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
                {
                    col.CellActivation = Activation.NoEdit;
                } // fin de foreach

                //Properties of the UltraGrid
                //Enabling the filtering function
                this.neoUltraGrid1.Grid.DisplayLayout.Override.AllowRowFiltering = DefaultableBoolean.True;
                //Specify which type of filter UI will be used 
                //(the icons in the column header)
                this.neoUltraGrid1.Grid.DisplayLayout.Override.FilterUIType = FilterUIType.FilterRow;
                //Specify the color pattern for the filter row
                ((UltraGridRow)this.neoUltraGrid1.Grid.Rows.FilterRow).Appearance.BackColor = Color.LightYellow;

                // State joins area, project, task and responsible among the columns passed with
                // true; description, hours and date are passed with false.
                this.neoUltraGrid1.SetGroupByColumns(new string[] { "Area", "Project", "Task", "Responsible", "State" }, true);
                this.neoUltraGrid1.SetGroupByColumns(new string[] { "Description", "Hours", "Date" }, false);

                // Sorting is by project ascending, then deadline descending, without grouping, so
                // the latest deadlines of a project come first.
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Project", false, false);
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Date", true, false);

                // The deadline is shown as day, month and year without a time part.
                this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns["Date"].Format = "dd/MM/yyyy";

                this.neoUltraGrid1.SetMultilineColumns(new string[] { "Description" }, true);
            }
        }

        /// <summary>
        /// Actions report restricted to one project, titled with the project name cut to its first
        /// 50 characters plus three dots when longer.
        /// </summary>
        public void CreateActionsReport(int projectID)
        {
            Prj_ActionPlanItem item;
            string projectName;

            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanItemDao daoItem = new Prj_ActionPlanItemDao();
                // The project item is loaded in its own NHSession only for its name.
                item = daoItem.Load(projectID);

                projectName = item.Name;
                if (projectName.Length > 50)
                {
                    projectName = projectName.Remove(50);
                    projectName += "...";
                }

                this.Text = ReportsForm_Actions_lbl_lblTitle + ": " + projectName;
            }

            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
			using (NHSession session = new NHSession())
			{
				// Only the query differs from CreateActionsReport: it passes the project id
				// together with the full date range.
				Prj_ActionPlanActionDao dao = new Prj_ActionPlanActionDao();
				// Parámetros
				tableToShow = dao.GetPrj_ActionPlanAction_GetActionsByProject(Program.MINDATE, Program.MAXDATE, projectID);
			}

            System.Data.DataTable datatable = new System.Data.DataTable();
            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_Actions_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_Actions_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_Actions_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ResponsibleID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Responsible";
            datacolumn.Caption = ReportsForm_Actions_column_RESPONSIBLE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_Actions_column_DEADLINE;
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_Actions_column_HOURS;
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "State";
            datacolumn.Caption = ReportsForm_Actions_column_STATE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_Actions_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            if (tableToShow != null)
            {
                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["ActionID"] = row["ActionID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["ResponsibleID"] = row["ResponsibleID"];
                    datarow["Responsible"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Deadline"];

                    // Hours and state are handled exactly as in CreateActionsReport, so the two
                    // reports show the same values for the same action.
                    if (!string.IsNullOrEmpty(row["Hours"].ToString()))
                    {
                        datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    }
                    else
                    {
                        datarow["Hours"] = "0,00";
                    }

                    datarow["Description"] = row["ActionAgreement"];

                    if (!string.IsNullOrEmpty(row["ActionState"].ToString()))
                    {
                        switch (Convert.ToChar(row["ActionState"].ToString()))
                        {
                            case 'C':
                                datarow["State"] = ReportsForm_Actions_lbl_lblAccomplished;
                                break;
                            case 'X':
                                datarow["State"] = ReportsForm_Actions_lbl_lblCancelled;
                                break;
                            case 'E':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                            case 'N':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotAccomplished;
                                break;
                            case 'M':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPartiallyAccomplished;
                                break;
                            case 'P':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPostponed;
                                break;
                            case 'O':
                                datarow["State"] = ReportsForm_Actions_lbl_lblWaiting;
                                break;
                            case 'D':
                            default:
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                        }
                    }

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // Same columns as CreateActionsReport, so FormatActionsReport and the eight fixed
            // export widths apply without change.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            FormatActionsReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Actions report for one project and one employee, whose id is passed as empID to the
        /// query; title, pickers, row copy and layout match the single-project overload.
        /// </summary>
        public void CreateActionsReport(int projectID, int empID)
        {
            Prj_ActionPlanItem item;
            string projectName;

            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanItemDao daoItem = new Prj_ActionPlanItemDao();
                item = daoItem.Load(projectID);

                projectName = item.Name;
                if (projectName.Length > 50)
                {
                    projectName = projectName.Remove(50);
                    projectName += "...";
                }

                this.Text = ReportsForm_Actions_lbl_lblTitle + ": " + projectName;
            }

            this.filterFromDate.Visible = true;
            this.filterToDate.Visible = true;

            this.filterFromDate.MaxDate = Program.MAXDATE;
            this.filterToDate.MaxDate = Program.MAXDATE;
            this.filterFromDate.MinDate = Program.MINDATE;
            this.filterToDate.MinDate = Program.MINDATE;
            this.filterFromDate.Value = null;
            this.filterToDate.Value = null;

            this.neoUltraGrid1.rowDoubleClickEvent -= neoUltraGrid1_rowDoubleClickEvent;
            this.neoUltraGrid1.ButtonViewVisible = false;

            this.neoUltraGrid1.HeaderLabel = this.Text;

            Program.SetProgressBarValue(0.25);

            System.Data.DataTable tableToShow = null;
            using (NHSession session = new NHSession())
            {
                Prj_ActionPlanActionDao dao = new Prj_ActionPlanActionDao();
                // Passes the project id and the employee id together with the full program date
                // range.
                tableToShow = dao.GetPrj_ActionPlanAction_GetActionsByProjectByEmployee(Program.MINDATE, Program.MAXDATE, projectID, empID);
            }
            

            System.Data.DataTable datatable = new System.Data.DataTable();

            Program.SetProgressBarValue(0.50);

            System.Data.DataColumn datacolumn;

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ActionPlanID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "AreaID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ProjectID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "TaskID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Area";
            datacolumn.Caption = ReportsForm_Actions_column_AREA;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Project";
            datacolumn.Caption = ReportsForm_Actions_column_PROJECT;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Task";
            datacolumn.Caption = ReportsForm_Actions_column_TASK;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "ResponsibleID";
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Responsible";
            datacolumn.Caption = ReportsForm_Actions_column_RESPONSIBLE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Date";
            datacolumn.Caption = ReportsForm_Actions_column_DEADLINE;
            datacolumn.DataType = typeof(DateTime);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Hours";
            datacolumn.Caption = ReportsForm_Actions_column_HOURS;
            datacolumn.DataType = typeof(double);
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "State";
            datacolumn.Caption = ReportsForm_Actions_column_STATE;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            datacolumn = new DataColumn();
            datacolumn.ColumnName = "Description";
            datacolumn.Caption = ReportsForm_Actions_column_DESCRIPTION;
            datatable.Columns.Add(datacolumn);

            datacolumn = new DataColumn();

            if (tableToShow != null)
            {

                DataRow datarow;
                //Cargando los datos de inforesetacion
                foreach (DataRow row in tableToShow.Rows)
                {
                    datarow = datatable.NewRow();
                    datarow["ActionID"] = row["ActionID"];
                    datarow["ActionPlanID"] = row["ActionPlanID"];
                    datarow["AreaID"] = row["area"];
                    datarow["ProjectID"] = row["project"];
                    datarow["TaskID"] = row["task"];

                    datarow["Area"] = row["AreaName"];

                    if (row["project"].ToString() == row["task"].ToString())
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = "";
                    }
                    else
                    {
                        datarow["Project"] = row["ProjectName"];
                        datarow["Task"] = row["TaskName"];
                    }

                    datarow["ResponsibleID"] = row["ResponsibleID"];
                    datarow["Responsible"] = row["EmpSurname"] + ", " + row["EmpName"];
                    datarow["Date"] = row["Deadline"];

                    if (!string.IsNullOrEmpty(row["Hours"].ToString()))
                    {
                        datarow["Hours"] = Convert.ToDouble(row["Hours"].ToString()).ToString("F2");
                    }
                    else
                    {
                        datarow["Hours"] = "0,00";
                    }

                    datarow["Description"] = row["ActionAgreement"];

                    if (!string.IsNullOrEmpty(row["ActionState"].ToString()))
                    {
                        switch (Convert.ToChar(row["ActionState"].ToString()))
                        {
                            case 'C':
                                datarow["State"] = ReportsForm_Actions_lbl_lblAccomplished;
                                break;
                            case 'X':
                                datarow["State"] = ReportsForm_Actions_lbl_lblCancelled;
                                break;
                            case 'E':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                            case 'N':
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotAccomplished;
                                break;
                            case 'M':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPartiallyAccomplished;
                                break;
                            case 'P':
                                datarow["State"] = ReportsForm_Actions_lbl_lblPostponed;
                                break;
                            case 'O':
                                datarow["State"] = ReportsForm_Actions_lbl_lblWaiting;
                                break;
                            case 'D':
                            default:
                                datarow["State"] = ReportsForm_Actions_lbl_lblNotEvaluated;
                                break;
                        }
                    }

                    datatable.Rows.Add(datarow);
                } // fin de foreach
            }

            // Stored for the date filter; the filter picks FormatActionsReport because
            // ActionsByProjectByEmployee is an action kind.
            this._tableToFilter = datatable;
            this.neoUltraGrid1.DataSource = datatable;
            Program.SetProgressBarValue(0.70);

            FormatActionsReport();

            Program.SetProgressBarValue(0.90);
            Program.SetProgressBarValue(0.95);
            Program.SetProgressBarValue(1.0);
        }

        #endregion



        #region neoUltraGrid1_exportToExcelEvent

        /// <summary>
        /// Exports the report to an Excel file in the temp directory and opens it. For every
        /// company except the one named in the test, it copies the filtered, visible rows as
        /// display text into a temporary grid, replays the main grid's sorting and grouping there
        /// and exports that; for the named company, the main grid exports itself. Any exception
        /// shows the localized export error.
        /// </summary>
        private void neoUltraGrid1_exportToExcelEvent(object sender, EventArgs e)
        {
            // The file name starts with the temp directory returned by NeoGlobal.GetTempDir,
            // followed by a timestamp and the report's base name.
            string fileName = NeoGlobal.GetTempDir();

            DateTime date = System.DateTime.Now;
            // Date parts are joined without zero padding, so month 3, day 7 at 9:05:02 gives the
            // year followed by 37_952_.
            string sDate = date.Year.ToString() + date.Month.ToString() + date.Day.ToString() + "_" + date.Hour.ToString() + date.Minute.ToString() + date.Second.ToString() + "_";
            sDate = sDate.Replace(":", "");
            fileName += sDate;

            // The base name after the timestamp comes from the resource string for the report
            // kind; kinds without a case use the default name, and every name gets the .xls
            // extension.
            switch (this._reportType)
            {
                case ReportType.Competences:
                    fileName += ReportsForm_str_ExcelFile_Competences + ".xls";
                    break;

                case ReportType.Contracts:
                    fileName += ReportsForm_str_ExcelFile_Contracts + ".xls";
                    break;

                case ReportType.Salary:
                    fileName += ReportsForm_str_ExcelFile_Salary + ".xls";
                    break;

                case ReportType.JobStructure:
                    fileName += ReportsForm_str_ExcelFile_JobStructure + ".xls";
                    break;

                case ReportType.Employees:
                    fileName += ReportsForm_str_ExcelFile_Employees + ".xls";
                    break;

                case ReportType.Costs:
                    fileName += ReportsForm_str_ExcelFile_Costs + ".xls";
                    break;

                case ReportType.WorkTime:
                    fileName += ReportsForm_str_ExcelFile_WorkTime + ".xls";
                    break;

                case ReportType.WorkTimeByProject:
                    fileName += ReportsForm_str_ExcelFile_WorkTimeByProject + ".xls";
                    break;

                case ReportType.WorkTimeByProjectByEmployee:
                    fileName += ReportsForm_str_ExcelFile_WorkTimeByProjectByEmployee + ".xls";
                    break;

                default:
                    fileName += ReportsForm_str_ExcelFile_Default + ".xls";
                    break;
            }

            // The wait cursor is raised before the export and lowered after the try block, so it
            // comes back both after success and after a caught error.
            Program.IncWaitCursor();

            try
            {
                // Exportar en la base ORH
                if (Program.CompanyName != "CALNEREN")
                {
                    // A new NeoUltraGrid receives the copied data; its export events drive the
                    // progress bar through the three handlers at the end of this form.
                    NeoUltraGrid neoTempGrid = new NeoUltraGrid();
                    neoTempGrid.beginExportEvent += new Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventHandler(neoUltraGrid1_beginExportEvent);
                    neoTempGrid.endExportEvent += new Infragistics.Win.UltraWinGrid.ExcelExport.EndExportEventHandler(neoUltraGrid1_endExportEvent);
                    neoTempGrid.rowExportedEvent += new Infragistics.Win.UltraWinGrid.ExcelExport.RowExportedEventHandler(neoUltraGrid1_rowExportedEvent);

                    // Only rows that pass the grid's filters count, and group-by header rows are
                    // left out, so the file matches what the user filtered.
                    UltraGridRow[] rowsFilteredIn = this.neoUltraGrid1.Grid.Rows.GetFilteredInNonGroupByRows();

                    DataTable tableToExport = new DataTable();

                    // The export columns are read from the cells of the first filtered row: every
                    // visible column, plus hidden ones that are grouped, with caption and data
                    // type copied. The new columns get the default names DataTable gives unnamed
                    // columns, while the captions carry the headers.
                    foreach (UltraGridCell cell in rowsFilteredIn[0].Cells)
                    {
                        if ((cell.Column.Hidden == false) || (cell.Column.IsGroupByColumn == true))
                        {
                            DataColumn column = new DataColumn();
                            column.Caption = cell.Column.Header.Caption;
                            column.DataType = cell.Column.DataType;
                            tableToExport.Columns.Add(column);
                        }
                    }

                    // i1 counts export columns and j1 all cells, so each kept cell goes to the
                    // next export column; with cells EmpID hidden, Employee and InDate, Employee
                    // goes to export column 0 and InDate to column 1.
                    int i1 = 0;
                    int j1 = 0;

                    foreach (UltraGridRow row in rowsFilteredIn)
                    {
                        DataRow rowToExport = tableToExport.NewRow();
                        i1 = 0;
                        j1 = 0;

                        foreach (UltraGridCell cell in row.Cells)
                        {
                            // Same visibility test as the header loop, so values line up with the
                            // columns created there; each kept cell is copied as its display text,
                            // and an empty text becomes DBNull.
                            if ((cell.Column.Hidden == false) || (cell.Column.IsGroupByColumn == true))
                            {
                                // Llegar a las columnas del siguiente en orden 
                                rowToExport[i1] = row.Cells[j1].Text.Length == 0 ? (object)DBNull.Value : row.Cells[j1].Text;
                                i1++;
                            }

                            j1++;
                        }

                        tableToExport.Rows.Add(rowToExport);
                    }

                    // Binding the copy creates the temporary grid's columns in the same order as
                    // the exported source columns, which the sort replay below depends on.
                    neoTempGrid.DataSource = tableToExport;

                    // The work-time and action exports get fixed pixel widths, one per exported
                    // column: seven for work time and eight for actions, where State adds the
                    // extra 90.
                    if ((this._reportType == ReportType.WorkTime) ||
                        (this._reportType == ReportType.WorkTimeByProject) ||
                        (this._reportType == ReportType.WorkTimeByProjectByEmployee))
                    {
                        neoTempGrid.UsePercentualWidths = false;

                        neoTempGrid.ColumnWidths = new int[] { 220, 220, 220, 150, 90, 90, 500 };
                    }
                    else if ((this._reportType == ReportType.Actions) ||
                        (this._reportType == ReportType.ActionsByProject) ||
                        (this._reportType == ReportType.ActionsByProjectByEmployee))
                    {
                        neoTempGrid.UsePercentualWidths = false;

                        neoTempGrid.ColumnWidths = new int[] { 220, 220, 220, 150, 90, 90, 90, 500 };
                    }

                    // i walks the temporary grid's columns in step with the exported source
                    // columns, so the i-th exported source column maps to the i-th temporary
                    // column.
                    int i = 0;

                    // Se reordenan las columnas para que coincidan con las
                    // que se exportan desde la neoUltraGrid de la ventana principal
                    foreach (UltraGridColumn column in this.neoUltraGrid1.Grid.DisplayLayout.Bands[0].Columns)
                    {
                        if ((column.Hidden == false) || (column.IsGroupByColumn == true))
                        {
                            string currentName = neoTempGrid.Grid.DisplayLayout.Bands[0].Columns[i].Key;
                            // Grouped source columns become ascending group-by columns in the
                            // temporary grid, while sorted columns keep their direction, so the
                            // file groups and orders rows like the screen.
                            if (column.IsGroupByColumn == true)
                            {
                                neoTempGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add(currentName, false, true);
                            }
                            else if (column.SortIndicator == SortIndicator.Ascending)
                            {
                                // An ascending column already in the sorted list is not added a
                                // second time.
                                if (!neoTempGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Contains(currentName))
                                {
                                    neoTempGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add(currentName, false, false);
                                }
                            }
                            else if (column.SortIndicator == SortIndicator.Descending)
                            {
                                neoTempGrid.Grid.DisplayLayout.Bands[0].SortedColumns.Add(currentName, true, false);
                            }
                            i++;
                        }
                    }

                    // Repaints the form before the export begins.
                    this.Refresh();

                    // Y exportar
                    neoTempGrid.ExportToExcel(fileName);
                }
                else
                {
                    // For the named company the main grid's own ExportToExcel writes the file
                    // directly, with no copy step and no progress handlers attached.
                    this.neoUltraGrid1.ExportToExcel(fileName);
                }

                // The file is opened only when it now exists; Process.Start with just a file name
                // hands it to the program associated with .xls files.
                if (File.Exists(fileName))
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = fileName;
                    process.Start();
                }
            }
            catch (Exception)
            {
                // Any exception from building, exporting or opening the file ends here, showing
                // the localized export error under the application name.
                NeoMessage.ShowError(Program.AppName, ReportsForm_strErrorExportToExcel);
            }

            Program.DecWaitCursor();
        }

        #endregion

        #region neoUltraGrid1_rowDoubleClickEvent

        /// <summary>
        /// Opens the employee card for a double-clicked data row; group-by and other non-data rows
        /// are ignored, and an EmpID of 0 opens nothing.
        /// </summary>
        private void neoUltraGrid1_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            Program.IncWaitCursor();

            if ((e.Row.IsDataRow) && (e.Row.Cells != null))
            {
                // EmpID has to exist in the bound table, which is why the work-time and action
                // builders unhook this handler: their tables have no such column.
                int key = Convert.ToInt32(e.Row.Cells["EmpID"].Value);
                if (key != 0)
                {
                    CreateEmployeeCard(key);
                }
            }

            Program.DecWaitCursor();
        }

        #endregion



        #region neoUltraGrid1_SelectionDoubleClick

        /// <summary>
        /// Opens an employee card for every selected data row, skipping rows whose EmpID is 0;
        /// several selected rows open several cards in turn.
        /// </summary>
        private void neoUltraGrid1_viewEvent(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            foreach (UltraGridRow row in this.neoUltraGrid1.Grid.Selected.Rows)
            {
                if (row.IsDataRow)
                {
                    int key = Convert.ToInt32(row.Cells["EmpID"].Value);
                    if (key != 0)
                    {
                        CreateEmployeeCard(key);
                    }
                }
            }

            Program.DecWaitCursor();
        }

        #endregion

        #region CreateEmployeeCard()

        /// <summary>
        /// CreateEmployeeCard
        /// </summary>
        /// <param name="empID"></param>
        private void CreateEmployeeCard(int empID)
        {
            // Finds the MDI parent among the open forms, then either brings forward an employee
            // form already open for this id or loads the employee and opens a new maximized tab.
            // In both cases the tab moves right after the tab that was active, and the form
            // switches to the section that matches this report.
            MDIMain MDIMain = null;

            foreach (Form frm in Application.OpenForms)
            {
                // Comprobamos el mdi padre
                if (frm is MDIMain)
                {
                    MDIMain = (MDIMain)frm;
                    break;
                }
            }

            // Nothing opens once the parent reports that its limit of open tabs is reached.
            if (MDIMain.MaxTabsOpenedReached())
            {
                return;
            }
            // The active tab is read before any form is activated, so the employee tab can be
            // placed right after it.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab tabMdiActive = MDIMain.ultraTabbedMdiManager1.ActiveTab;

            bool isOpened = false;
            // The tag names an employee card by id, for example EmployeeForm-42, and is how an
            // open card is found again.
            string templateKey = "EmployeeForm-" + empID;
            // Each MDI child needs a non-null Tag, since its text is compared with the template
            // key.
            foreach (Form frm in MDIMain.MdiChildren)
            {
                // Comprobamos el mdi padre
                if (frm.Tag.ToString() == templateKey)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = MDIMain.ultraTabbedMdiManager1.TabFromForm(frm);
                    // An already open card moves right after the active tab and is activated
                    // instead of opening a second copy.
                    tab.Reposition(tabMdiActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.AfterTab);
                    frm.Activate();
                    isOpened = true;
                    // The cast assumes that a child with this tag is an EmployeeForm.
                    ActivateTabEmployeeForm((EmployeeForm)frm);
                    break;
                }
            }

            if (!isOpened)
            {
                Orh_Emp_Employee employee;

                // The employee is loaded in its own NHSession; a null result opens nothing.
                using (NHSession session = new NHSession())
                {
                    Orh_Emp_EmployeeDao daoEmp = new Orh_Emp_EmployeeDao();

                    employee = daoEmp.Load(empID);
                }
                

                if (employee != null)
                {
                    Neo.forms.orh.employee.EmployeeForm empForm = new Neo.forms.orh.employee.EmployeeForm(employee);
                    empForm.MdiParent = MDIMain;
                    // The new card opens maximized inside the parent and is titled Surname, Name.
                    empForm.WindowState = FormWindowState.Maximized;
                    empForm.Text = employee.Surname + ", " + employee.Name;
                    // Setting the tag lets a later double-click or view find and reuse this card
                    // instead of opening another one.
                    empForm.Tag = templateKey;
                    empForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = MDIMain.ultraTabbedMdiManager1.TabFromForm(empForm);
                    tab.Reposition(tabMdiActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.AfterTab);

                    // Switches the new card to the tab and section tied to this report kind.
                    ActivateTabEmployeeForm(empForm);
                }
            }
        }

        #endregion



        #region ActivateTabEmployeeForm()

        /// <summary>
        /// ActivateTabEmployeeForm
        /// </summary>
        /// <param name="empForm"></param>
        public void ActivateTabEmployeeForm(EmployeeForm empForm)
        {
            // Maps the report kind to the employee form's tab index and section key. Competences
            // and Development both use tab 4 with different sections, Employees and JobStructure
            // both open the personal information section, and the work-time and action kinds
            // change nothing.
            switch (this._reportType)
            {
                case ReportType.Competences:
                    empForm.ActivateTabAndSection(4, "COMPETENCES");
                    break;

                case ReportType.Employees:
                    empForm.ActivateTabAndSection(1, "PERSONALINFO");
                    break;

                case ReportType.Contracts:
                    empForm.ActivateTabAndSection(2, "CONTRACTS");
                    break;
                
                case ReportType.Costs:
                    empForm.ActivateTabAndSection(6, "COSTS");
                    break;
                
                case ReportType.Development:
                    empForm.ActivateTabAndSection(4, "DEVELOPMENTPLAN");
                    break;
                
                case ReportType.JobStructure:
                    empForm.ActivateTabAndSection(1, "PERSONALINFO");
                    break;
                
                case ReportType.Salary:
                    empForm.ActivateTabAndSection(5, "SALARY");
                    break;
            }
        }

        #endregion



        #region ultraToolbarsManager1_ToolClick

        /// <summary>
        /// Handles the toolbar's refresh tool by rebuilding the current report from the database;
        /// only kinds 1 to 9 have a case, so the by-project reports are not rebuilt here.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "btnRefresh":
                    switch (this._reportType)
                    {
                        case ReportType.Contracts:
                            CreateContractsReport();
                            break;
                        case ReportType.Competences:
                            CreateCompetencesReport();
                            break;
                        case ReportType.Salary:
                            CreateSalaryReport();
                            break;
                        case ReportType.JobStructure:
                            CreateJobStructureReport();
                            break;
                        case ReportType.Employees:
                            CreateEmployeesReport();
                            break;
                        case ReportType.Costs:
                            CreateCostsReport();
                            break;
                        case ReportType.Development:
                            CreateDevelopmentReport();
                            break;
                        case ReportType.WorkTime:
                            CreateWorkTimeReport();
                            break;
                        case ReportType.Actions:
                            CreateActionsReport();
                            break;
                    }
                    break;
            }
        }

        #endregion



        #region filterFromDate_ValueChanged

        /// <summary>
        /// Any change of the lower bound re-runs the date filter on the stored table.
        /// </summary>
        private void filterFromDate_ValueChanged(object sender, EventArgs e)
        {
            FilterGridBetweenDates();
        }

        #endregion

        #region filterToDate_ValueChanged

        /// <summary>
        /// Any change of the upper bound re-runs the date filter on the stored table.
        /// </summary>
        private void filterToDate_ValueChanged(object sender, EventArgs e)
        {
            FilterGridBetweenDates();
        }

        #endregion

        #region FilterGridBetweenDates

        /// <summary>
        /// Binds the grid to the rows of _tableToFilter whose Date falls within the chosen bounds,
        /// inclusive at both ends, using whichever pickers have a value; with neither it shows a
        /// full copy. It then reapplies the format method of the current report kind to the rebound
        /// table.
        /// </summary>
        private void FilterGridBetweenDates()
        {
            if (this._tableToFilter != null)
            {
                // A picker counts as set only when its value is neither null nor DBNull and its
                // text is non-empty.
                if (filterFromDate.Value != null && !filterFromDate.Value.Equals(DBNull.Value))
                {
                    if (filterToDate.Value != null && !filterToDate.Value.Equals(DBNull.Value))
                    {

                        if ((!string.IsNullOrEmpty(filterFromDate.Value.ToString())) &&
                            (!string.IsNullOrEmpty(filterToDate.Value.ToString())))
                        {
                            // Both bounds are written into the RowFilter as quoted date text in
                            // the current culture, which the DataView parses back into dates; rows
                            // dated exactly on either bound are kept.
                            string filter = "(Date >= '" + Convert.ToDateTime(filterFromDate.Value) + "' AND Date <= '" + Convert.ToDateTime(filterToDate.Value) + "')";
                            this._tableToFilter.DefaultView.RowFilter = filter;
                            // ToTable copies the rows that pass into a new table, so
                            // _tableToFilter keeps all rows and every later filter starts from the
                            // full data.
                            System.Data.DataTable tableToShow = this._tableToFilter.DefaultView.ToTable();
                            this.neoUltraGrid1.DataSource = tableToShow;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(filterFromDate.Value.ToString()))
                        {
                            // With only the lower bound set, rows on or after it are kept.
                            string filter = "Date >= '" + Convert.ToDateTime(filterFromDate.Value) + "'";
                            this._tableToFilter.DefaultView.RowFilter = filter;
                            System.Data.DataTable tableToShow = this._tableToFilter.DefaultView.ToTable();
                            this.neoUltraGrid1.DataSource = tableToShow;
                        }
                    }
                }
                else
                {
                    if (filterToDate.Value != null && !filterToDate.Value.Equals(DBNull.Value))
                    {
                        if (!string.IsNullOrEmpty(filterToDate.Value.ToString()))
                        {
                            // With only the upper bound set, rows on or before it are kept.
                            string filter = "Date <= '" + Convert.ToDateTime(filterToDate.Value) + "'";
                            this._tableToFilter.DefaultView.RowFilter = filter;
                            System.Data.DataTable tableToShow = this._tableToFilter.DefaultView.ToTable();
                            this.neoUltraGrid1.DataSource = tableToShow;

                        }
                    }
                    else
                    {
                        // Copy duplicates every row whatever view filter an earlier call left, so
                        // clearing both pickers shows all rows again.
                        System.Data.DataTable tableToShow = this._tableToFilter.Copy();
                        this.neoUltraGrid1.DataSource = tableToShow;
                    }
                }

                // The rebound table needs its layout again; report kinds other than work time and
                // actions get none, and for those _tableToFilter stays null, so this point is not
                // reached.
                if ((this._reportType == ReportType.Actions) ||
                    (this._reportType == ReportType.ActionsByProject) ||
                    (this._reportType == ReportType.ActionsByProjectByEmployee))
                {
                    FormatActionsReport();
                }
                else if ((this._reportType == ReportType.WorkTime) ||
                    (this._reportType == ReportType.WorkTimeByProject) ||
                    (this._reportType == ReportType.WorkTimeByProjectByEmployee))
                {
                    FormatWorkTimeReport();
                }
            }
        }

        #endregion

        #region neoUltraGrid1_refreshEvent

        /// <summary>
        /// The grid's own refresh button rebuilds the report from the database exactly like the
        /// toolbar tool, again only for kinds 1 to 9.
        /// </summary>
        private void neoUltraGrid1_refreshEvent(object sender, EventArgs e)
        {
            switch (this._reportType)
            {
                case ReportType.Contracts:
                    CreateContractsReport();
                    break;
                case ReportType.Competences:
                    CreateCompetencesReport();
                    break;
                case ReportType.Salary:
                    CreateSalaryReport();
                    break;
                case ReportType.JobStructure:
                    CreateJobStructureReport();
                    break;
                case ReportType.Employees:
                    CreateEmployeesReport();
                    break;
                case ReportType.Costs:
                    CreateCostsReport();
                    break;
                case ReportType.Development:
                    CreateDevelopmentReport();
                    break;
                case ReportType.WorkTime:
                    CreateWorkTimeReport();
                    break;
                case ReportType.Actions:
                    CreateActionsReport();
                    break;
            }
        }

        #endregion

        #region neoUltraGrid1_rowsExportedEvent

        /// <summary>
        /// neoUltraGrid1_rowsExportedEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGrid1_rowExportedEvent(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.RowExportedEventArgs e)
        {
            // Advances the bar by one _step per exported row, so after the last row it reaches
            // about 1.0.
            this._currentProgressBarValue = this._currentProgressBarValue + this._step;
            Program.SetProgressBarValue(this._currentProgressBarValue);
        }

        #endregion

        #region neoUltraGrid1_beginExportEvent

        /// <summary>
        /// neoUltraGrid1_beginExportEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGrid1_beginExportEvent(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventArgs e)
        {
            // Spreads the bar over the main grid's filtered row count; with 200 rows each exported
            // row adds 0.005.
            this._step = 1.0 / Convert.ToDouble(this.neoUltraGrid1.Grid.Rows.FilteredInRowCount);
            this._currentProgressBarValue = 0.0;
        }

        #endregion

        #region neoUltraGrid1_endExportEvent

        /// <summary>
        /// neoUltraGrid1_endExportEvent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGrid1_endExportEvent(object sender, Infragistics.Win.UltraWinGrid.ExcelExport.EndExportEventArgs e)
        {
            // Sets the bar to full at the end, whatever rounding the per-row steps left.
            Program.SetProgressBarValue(1.0);
        }

        #endregion



        #endregion
    }
}
