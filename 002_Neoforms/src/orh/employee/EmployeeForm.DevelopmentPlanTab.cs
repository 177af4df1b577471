/*
 * Builds the development-plan grid on the employee card and fills its lookup lists.
 * InitializeDevelopmentPlanTab fills two value lists: the level labels and the selectable years.
 * SetDevelopmentPlanTabData reloads the grid from the database for _empleado. It calls
 * CreateDataTable_DevelopmentPlan to turn plan entries, job competences and employee competences
 * into a DataTable, binds it, and then runs FormatDevelopmentPlanList on the bound columns.
 * GetLevelName turns stored level numbers into the same labels used in the level list.
 * SetDevelopmentPlanModified raises the tab's modified flag and passes the change up to the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ILOG.Diagrammer;
using integradbaccess.util;
using IntegraDBAccess.Core;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinDockManager;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Peldevio.forms;

using integradbaccess.Domain;
using integradbaccess.DataAccess;

using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
	/// <summary>
	/// Employee card dialog form.
	/// </summary>
	public partial class EmployeeForm : Form
	{
        /// <summary>
        /// Fills the lists FormatDevelopmentPlanList relies on, so it must run before the grid is
        /// formatted; the Period column's dropdown is bound to _developmentPlanPeriods and shows
        /// only the years added here.
        /// </summary>
        private void InitializeDevelopmentPlanTab()
        {
            // Keys 1 to 4 match the cases in GetLevelName, so a stored level shows the same label
            // in the dropdown and in the name columns built for each row.
            _developmentPlanLevels.ValueListItems.Add(1, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Basic);
            _developmentPlanLevels.ValueListItems.Add(2, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Medium);
            _developmentPlanLevels.ValueListItems.Add(3, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Advanced);
            _developmentPlanLevels.ValueListItems.Add(4, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Expert);
            //The default must be added, its for competences with no level assigned.
            _developmentPlanLevels.ValueListItems.Add(0, " ");

            // Declared outside the using block so the list outlives the session and can be read
            // after the NHSession is disposed.
            List<int> years;
            // The periods query runs inside an NHSession that is disposed when the block ends; the
            // year checks below only touch the in-memory list.
            using (NHSession session = new NHSession())
            {
                years = new Orh_Dev_DevelopmentPlanDalbetroDao().getPeriods();
                //If current year or next year not in the list..we add it
                if (!years.Contains(DateTime.Now.Year))
                {
                    // Years are appended at the end and the list is never sorted. For example, if
                    // getPeriods returns Y-2 and Y-1 and the current year is Y, the list becomes
                    // Y-2, Y-1, Y, Y+1. If it already holds Y and Y+1, nothing is added.
                    years.Add(DateTime.Now.Year);
                }
                if (!years.Contains(DateTime.Now.Year + 1))
                {
                    years.Add(DateTime.Now.Year + 1);
                }
            }

            // Each year becomes an item whose data value is the int year and whose display text is
            // its string form, in list order; this int key matches the Int32 type given to the
            // Period column.
            foreach (int year in years)
            {
                _developmentPlanPeriods.ValueListItems.Add(year, year.ToString());
            }
        }        

        /// <summary>
        /// Rebuilds the grid from the database on every call; each call replaces the data source
        /// rather than merging rows into it.
        /// </summary>
        private void SetDevelopmentPlanTabData()
        {
            Log.Write("EmployeeForm.SetDevelopmentPlanTabData", Log.DEBUG);
            // The flag is true only from before the data source is replaced until formatting has
            // finished, then it is cleared.
            _settingDevelopmentPlanData = true;
            // Turned off before binding; the column widths are set explicitly in
            // FormatDevelopmentPlanList instead.
            neoUltraGridDevelopmentPlan.AutoResizeColumns = false;
            neoUltraGridDevelopmentPlan.DataSource = CreateDataTable_DevelopmentPlan();
            // Must follow the DataSource assignment, because formatting looks up band 0 columns by
            // the names created in CreateDataTable_DevelopmentPlan, and those exist only once the
            // new table is bound.
            FormatDevelopmentPlanList();
            _settingDevelopmentPlanData = false;
        }

        /// <summary>
        /// Returns one row per development-plan entry of the employee. The three lists are loaded
        /// in one session, and each row is then checked against the employee's own competences and
        /// the competences of the employee's jobs.
        /// </summary>
        private DataTable CreateDataTable_DevelopmentPlan()
        {
            Log.Write("EmployeeForm.CreateDataTable_DevelopmentPlan", Log.DEBUG);
            // These empty lists are replaced by the DAO results inside the session, so after this
            // point they always hold query results.
            List<Orh_Dev_DevelopmentPlanDalbetro> developmentPlanDalbetro = new List<Orh_Dev_DevelopmentPlanDalbetro>();
            List<R_Job_Competence> jobCompetence = new List<R_Job_Competence>();
            List<R_Employee_Competence> employeeCompetence = new List<R_Employee_Competence>();
            
            using (NHSession session = new NHSession())
            { 
                // All three queries are keyed by the same employee ID, so the competence checks
                // below compare within one employee's data.
                developmentPlanDalbetro = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByEmployee(_empleado.ID);
                jobCompetence = new R_Job_CompetenceDao().ListFromEmployeeJobs(_empleado.ID);
                employeeCompetence = new R_Employee_CompetenceDao().ListCompetencesByEmployee(_empleado.ID);
            }

            // Every column is left untyped (string) except Period (Int32) and the entity column,
            // so the numeric levels are stored as text.
            DataTable dt = new DataTable();

            // ID and CompID are bookkeeping keys; FormatDevelopmentPlanList hides both.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "ID";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "CompID";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Period";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_PERIOD;
            // Int32 makes the cell value match the int keys of _developmentPlanPeriods, so the
            // value list can show its text for the stored year.
            dc.DataType = Type.GetType("System.Int32");
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "CompName";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_COMPETENCE;
            dt.Columns.Add(dc);
            
            dc = new DataColumn();
            dc.ColumnName = "JobName";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOB;
            dt.Columns.Add(dc);

            // JobLevel and EmpLevel hold the raw level numbers and are hidden; users see the
            // matching labels in JobLevelName and EmpLevelName.
            dc = new DataColumn();
            dc.ColumnName = "JobLevel";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "EmpLevel";
            dt.Columns.Add(dc);

            // None of the B, M, A, E level columns for employee, job or reached level is given a
            // value in this method, so they are null in every new row.
            dc = new DataColumn();
            dc.ColumnName = "EmpBasicLevel";
            dc.Caption = "B";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "EmpMediumLevel";
            dc.Caption = "M";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "EmpAdvancedLevel";
            dc.Caption = "A";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "EmpExpertLevel";
            dc.Caption = "E";
            dt.Columns.Add(dc);           

            dc = new DataColumn();
            dc.ColumnName = "EmpLevelName";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMPLEVEL;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "JobBasicLevel";
            dc.Caption = "B";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "JobMediumLevel";
            dc.Caption = "M";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "JobAdvancedLevel";
            dc.Caption = "A";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "JobExpertLevel";
            dc.Caption = "E";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "JobLevelName";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOBLEVEL;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Description";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DESCRIPTION;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Details";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DETAILS;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ExpectedResults";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EXPECTEDRESULTS;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "Date";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DATE;
            dt.Columns.Add(dc);
            
            dc = new DataColumn();
            dc.ColumnName = "ObtainedResults";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_OBTAINEDRESULTS;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ReachedBasicLevel";
            dc.Caption = "B";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ReachedMediumLevel";
            dc.Caption = "M";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ReachedAdvancedLevel";
            dc.Caption = "A";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ReachedExpertLevel";
            dc.Caption = "E";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            dc.ColumnName = "ReachedLevelName";
            dc.Caption = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMLEVELAFTERPLAN;
            dt.Columns.Add(dc);

            dc = new DataColumn();
            // The raw number after the plan. Its label goes to ReachedLevelName, which is the
            // column users see.
            dc.ColumnName = "EmpLevelAfterPlan";
            dt.Columns.Add(dc);

            // Blank caption, never filled here, and hidden by FormatDevelopmentPlanList, which
            // still pins its width at 100.
            dc = new DataColumn();
            dc.ColumnName = "UpdateProfile";
            dc.Caption = "";
            dt.Columns.Add(dc);

            dc = new DataColumn();
            // Holds the loaded entity object itself, so each row carries the entity next to the
            // field values copied from it.
            dc.ColumnName = "Orh_Dev_DevelopmentPlanDalbetro_Original";
            dc.DataType = typeof(Orh_Dev_DevelopmentPlanDalbetro);
            dt.Columns.Add(dc);

            dc = new DataColumn();
            // Set to an empty string for every row loaded here, and hidden in the grid.
            dc.ColumnName = "Flag";
            dc.Caption = "Flag";
            dt.Columns.Add(dc);

            DataRow dr;
            // Rows are added in the order ListByEmployee returns the entries; no sorting is done
            // here.
            foreach (Orh_Dev_DevelopmentPlanDalbetro devPlan in developmentPlanDalbetro)
            {
                dr = dt.NewRow();
                dr["Orh_Dev_DevelopmentPlanDalbetro_Original"] = devPlan;
                dr["ID"] = devPlan.ID;
                // Each plan entry must have a Competence, since its ID and Name are read directly
                // with no null check.
                dr["CompID"] = devPlan.Competence.ID;
                dr["CompName"] = devPlan.Competence.Name;
                dr["Period"] = devPlan.Period;               
                dr["JobName"] = devPlan.JobName;
                // Convert.ToInt32 turns a null level into 0, which GetLevelName maps to an empty
                // name. For example, EmpLevel 3 stores 3 and the Advanced label.
                dr["EmpLevel"] = Convert.ToInt32(devPlan.EmpLevel);
                dr["JobLevel"] = Convert.ToInt32(devPlan.JobLevel);
                dr["EmpLevelName"] = GetLevelName(Convert.ToInt32(devPlan.EmpLevel));
                dr["JobLevelName"] = GetLevelName(Convert.ToInt32(devPlan.JobLevel));
                dr["Description"] = devPlan.Description;
                dr["ExpectedResults"] = devPlan.ExpectedResults;
                // Copied as-is into an untyped column; the DropDownCalendar style and the date
                // limits are added later during formatting.
                dr["Date"] = devPlan.Date;
                dr["ObtainedResults"] = devPlan.ObtainedResults;
                dr["EmpLevelAfterPlan"] = Convert.ToInt32(devPlan.EmpLevelAfterPlan);
                dr["ReachedLevelName"] = GetLevelName(Convert.ToInt32(devPlan.EmpLevelAfterPlan));

                // Linear scan of the employee's competences by CompId; it stops at the first
                // match.
                bool isOwnCompetence = false;
                foreach (R_Employee_Competence empComp in employeeCompetence)
                {
                    if (empComp.ID.CompId == devPlan.Competence.ID)
                    {
                        isOwnCompetence = true;
                        break;
                    }
                }

                // Same scan over the job competences, matching through jobComp.ID.Competence.ID,
                // so each row costs up to one pass over each list.
                bool isNeededCompetence = false;
                foreach (R_Job_Competence jobComp in jobCompetence)
                {
                    if (jobComp.ID.Competence.ID == devPlan.Competence.ID)
                    {
                        isNeededCompetence = true;
                        break;
                    }
                }
                // The row is marked when the competence is missing from either list. For example,
                // a competence the employee holds that no job of theirs needs is marked; Details
                // stays null only when the competence is in both lists.
                if (!isOwnCompetence || !isNeededCompetence)
                {                    
                    //competence is compromise
                    dr["Details"] = EmployeeForm_str_strIsACompromise;
                }
                
                dr["Flag"] = "";    
                // The Flag value is set before the row is added, so every row is added with it
                // already filled.
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Applies layout, editability, filtering and widths by column name; every name used must
        /// exist in the table built by CreateDataTable_DevelopmentPlan.
        /// </summary>
        private void FormatDevelopmentPlanList()
        {
            Log.Write("EmployeeForm.FormatDevelopmentPlanList", Log.DEBUG);

            // Hides the raw level numbers and the bookkeeping columns, leaving the label columns
            // and text fields visible.
            neoUltraGridDevelopmentPlan.SetHiddenColumns(
                new String[] 
                { 
                    "JobName",  
                    "Flag",
                    "Orh_Dev_DevelopmentPlanDalbetro_Original",
                    "ID",
                    "CompID",
                    "UpdateProfile",
                    "JobLevel",
                    "EmpLevel",
                    "EmpLevelAfterPlan"
                    
                },
                true);

            // Date gets a calendar dropdown, and Period is tied to the year list filled in
            // InitializeDevelopmentPlanTab.
            neoUltraGridDevelopmentPlan.SetColumnsStyle(new String[] { "Date" }, ColumnStyle.DropDownCalendar);            
            neoUltraGridDevelopmentPlan.SetColumnsValueList(new String[] { "Period" }, this._developmentPlanPeriods);
            // Date values are limited to the range Program.MINDATE to Program.MAXDATE.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Date"].MaxValue = Program.MAXDATE;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Date"].MinValue = Program.MINDATE;

            // Period and CompName are pinned at the left; UseFixedHeaders below must be true for
            // these Fixed settings to apply.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Period"].Header.Fixed = true;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["CompName"].Header.Fixed = true;
            // Disabled cells can be neither edited nor entered. Period and Description are not
            // disabled and get a LemonChiffon background at the end of this method.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["ExpectedResults"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["ObtainedResults"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["EmpLevelAfterPlan"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Date"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.UseFixedHeaders = true;

            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["CompName"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["EmpLevelName"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["JobLevelName"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Details"].CellActivation = Activation.Disabled;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["ReachedLevelName"].CellActivation = Activation.Disabled;

            //Deshabilitar agrupacion en todas las columnas.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Date"].AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["Description"].AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["ExpectedResults"].AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["ObtainedResults"].AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.Bands[0].Columns["EmpLevelAfterPlan"].AllowGroupBy = DefaultableBoolean.False;

            // Left alignment is also applied to columns hidden above, such as EmpLevel and
            // JobLevel; that has no visible effect while they stay hidden.
            neoUltraGridDevelopmentPlan.SetColumnsHAlign(new String[] { "Period", "CompName", "EmpLevel", "JobLevel", "Description", "ExpectedResults", "ObtainedResults", "EmpLevelAfterPlan" }, HAlign.Left);
            // The three free-text columns show up to 3 lines per cell.
            neoUltraGridDevelopmentPlan.SetMultilineColumns(new String[] { "Description", "ExpectedResults", "ObtainedResults" }, 3);

            // Filter setup is cleared before exactly these four columns are made filterable, since
            // the method runs again on each reload.
            neoUltraGridDevelopmentPlan.ResetFilteredColumns();         
            neoUltraGridDevelopmentPlan.SetFilteredColumns(new String[] { "Period", "EmpLevelName", "JobLevelName", "EmpLevelAfterPlan" }, true);
            // EmpLevelAfterPlan and Period offer all filter operators, with Contains chosen by
            // default.
            neoUltraGridDevelopmentPlan.Column("EmpLevelAfterPlan").FilterOperatorDropDownItems = FilterOperatorDropDownItems.All;
            neoUltraGridDevelopmentPlan.Column("EmpLevelAfterPlan").FilterOperatorDefaultValue = FilterOperatorDefaultValue.Contains;
            neoUltraGridDevelopmentPlan.Column("Period").FilterOperatorDropDownItems = FilterOperatorDropDownItems.All;
            neoUltraGridDevelopmentPlan.Column("Period").FilterOperatorDefaultValue = FilterOperatorDefaultValue.Contains;

            // The last visible column stretches to fill any width the fixed widths below leave
            // free.
            neoUltraGridDevelopmentPlan.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridDevelopmentPlan.Column("Period").Width = 75;
            neoUltraGridDevelopmentPlan.Column("CompName").Width = 180;           
            neoUltraGridDevelopmentPlan.Column("EmpLevel").Width = 120;
            neoUltraGridDevelopmentPlan.Column("JobLevel").Width = 120;
            neoUltraGridDevelopmentPlan.Column("Description").Width = 200;
            neoUltraGridDevelopmentPlan.Column("Date").Width = 120;
            neoUltraGridDevelopmentPlan.Column("ExpectedResults").Width = 200;
            neoUltraGridDevelopmentPlan.Column("ObtainedResults").Width = 200;            
            neoUltraGridDevelopmentPlan.Column("EmpLevelAfterPlan").Width = 140;
            neoUltraGridDevelopmentPlan.Column("UpdateProfile").Width = 100;

            // Equal minimum and maximum lock UpdateProfile at 100.
            neoUltraGridDevelopmentPlan.Column("UpdateProfile").MinWidth = 100;
            neoUltraGridDevelopmentPlan.Column("UpdateProfile").MaxWidth = 100;
            // The B, M, A, E columns are 18 wide, wide enough only for their one-letter captions.
            neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("JobBasicLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("JobMediumLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("JobExpertLevel").Width = 18;            
            
            // The Button indicator shows a pin in each of these headers, so the user can fix or
            // unfix these columns at run time.
            neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("JobBasicLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("JobMediumLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("JobExpertLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("EmpLevelName").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("JobLevelName").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("Details").Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;
            neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("JobBasicLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("JobMediumLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("JobExpertLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("EmpLevelName").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("JobLevelName").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            neoUltraGridDevelopmentPlan.Column("ReachedLevelName").Layout.Override.AllowColMoving = AllowColMoving.NotAllowed;
            

            //Deshabilitar agrupacion en todas las columnas desde el codigo.
            neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("JobBasicLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("JobMediumLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("JobExpertLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("EmpLevelName").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("JobLevelName").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").AllowGroupBy = DefaultableBoolean.False;
            neoUltraGridDevelopmentPlan.Column("ReachedLevelName").AllowGroupBy = DefaultableBoolean.False;
            // Details is also kept out of grouping, together with all the level columns above.
            neoUltraGridDevelopmentPlan.Column("Details").AllowGroupBy = DefaultableBoolean.False;

            // The tint marks the two columns left editable here, Period and Description.
            neoUltraGridDevelopmentPlan.Column("Period").CellAppearance.BackColor = Color.LemonChiffon;
            neoUltraGridDevelopmentPlan.Column("Description").CellAppearance.BackColor = Color.LemonChiffon;
            // The reached-level columns get the same 18 width as the employee and job level
            // columns.
            neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").Width = 18;
            neoUltraGridDevelopmentPlan.Column("Details").Width = 120;
            
      }

        /// <summary>
        /// Maps 1 to 4 to the same labels used as items in the level list. Any other value,
        /// including 0 from a null level, gives an empty string. For example, GetLevelName(2)
        /// returns the Medium label, and GetLevelName(5) returns "".
        /// </summary>
        private string GetLevelName(int level)
        {
            switch (level)
            {
                case 1:
                    return EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Basic;
                case 2:
                    return EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Medium;
                case 3:
                    return EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Advanced;
                case 4:
                    return EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Expert;
                default:
                    return "";
            }
        }

        /// <summary>
        /// First raises the tab-specific flag, then marks the DevelopmentPlan tab by its key, then
        /// flags the whole form through SetModified.
        /// </summary>
        private void SetDevelopmentPlanModified()
        {
            Log.Write("EmployeeForm.SetDevelopmentPlanModified", Log.DEBUG);
            _developmentPlanTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["DevelopmentPlan"]);
            SetModified();
        }
        
    }
}
