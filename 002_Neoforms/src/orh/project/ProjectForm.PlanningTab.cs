/*
 * Manages the planning tab of the project form: planned and actual dates, progress, evaluation
 * state and a grid of dated progress entries. SetPlaningTabData and BindGridMonitoring load the
 * project and its entries into the controls, planingInfo_modified keeps each end date from falling
 * before its start, and the grid handlers mark rows as added (A), updated (U) or deleted (X)
 * without touching the database. UpdatePlaningInfo then writes the controls back to _proj, derives
 * durations and actual start/end from progress, persists grid rows by flag and rebinds the grid.
 * The shared flag _settingPlaningInfoData is raised around programmatic changes so that
 * planingInfo_modified and the cell-update handler ignore them. _planingInfoTabModified and
 * _projectClosed record, for the rest of the form, that the tab changed and that a project got an
 * actual end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using NeoUtils;

using IntegraDBAccess.Core;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.project
{
	public partial class ProjectForm : Form
	{
        /// <summary>
        /// Reacts to an edit of the planning dates. Unless values are being set by code, it marks
        /// the tab modified and then clamps dates. For example, with a stored planned start of 1
        /// March, a new start of 10 March and an end of 5 March, the end's minimum becomes 10 March
        /// and the end is moved to 10 March. Actual dates only get the plain rule that an end
        /// earlier than its start is replaced by the start.
        /// </summary>
        private void planingInfo_modified(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.planingInfo_modified", Log.DEBUG);

            // Skips programmatic changes, such as the picker assignments below or the loads in
            // SetPlaningTabData, so they are not reported as user edits.
            if (!_settingPlaningInfoData)
            {
                //Inform that Planning Info has been modified...
                SetPlaningInfoModified();


                // In EDIT state, the end picker's MinDate is moved only when a stored planned
                // start exists and the picker now holds a different start.
                if (this.TAG_STATE == EDIT)
                {
                    if (_proj.PlannedStart != null)
                    {
                        if (this.neoDatePickerInfragisticsStarDate.Value != null && this.neoDatePickerInfragisticsStarDate.Value.ToString() != "")
                        {
                            // Raised so the end-picker assignments below are not treated as a new
                            // user edit by this handler. It is cleared unconditionally at the end
                            // of the method.
                            _settingPlaningInfoData = true;
                            if (_proj.PlannedStart.Value != Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value))
                            {
                                this.neoDatePickerInfragisticsEndDate.MinDate = Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value);
                                // When there is a stored planned end and the end picker has a
                                // value, the end changes only if it is earlier than the new start.
                                // With no stored end or an empty end picker, the end simply copies
                                // the start.
                                if (_proj.PlannedEnd != null
                                    && this.neoDatePickerInfragisticsEndDate.Value != null && this.neoDatePickerInfragisticsEndDate.Value.ToString() != ""
                                    )
                                {
                                    if (Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value) > Convert.ToDateTime(this.neoDatePickerInfragisticsEndDate.Value))
                                        this.neoDatePickerInfragisticsEndDate.Value = this.neoDatePickerInfragisticsStarDate.Value;
                                }
                                else
                                    this.neoDatePickerInfragisticsEndDate.Value = this.neoDatePickerInfragisticsStarDate.Value;
                            }
                        }
                    }
                    else
                        if (this.neoDatePickerInfragisticsStarDate.Value != null && this.neoDatePickerInfragisticsStarDate.Value.ToString() != ""
                            && this.neoDatePickerInfragisticsEndDate.Value != null && this.neoDatePickerInfragisticsEndDate.Value.ToString() != ""
                            && Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value) > Convert.ToDateTime(this.neoDatePickerInfragisticsEndDate.Value)
                        )
                        this.neoDatePickerInfragisticsEndDate.Value = this.neoDatePickerInfragisticsStarDate.Value;

                    // Actual start/end get the same end-not-before-start rule, but their MinDate
                    // is never changed.
                    if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != ""
                    && this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != ""
                    && Convert.ToDateTime(this.neoDateStartPickerInfragisticsStartDateReal.Value) > Convert.ToDateTime(this.neoDateEndPickerInfragisticsEndDateReal.Value)
                    )
                        this.neoDateEndPickerInfragisticsEndDateReal.Value = this.neoDateStartPickerInfragisticsStartDateReal.Value;

                }
                else
                {
                    // Outside EDIT state (for example a new project) there is no stored start to
                    // compare with, so both date pairs are only clamped.
                    if (this.neoDatePickerInfragisticsStarDate.Value != null && this.neoDatePickerInfragisticsStarDate.Value.ToString() != ""
                        && this.neoDatePickerInfragisticsEndDate.Value != null && this.neoDatePickerInfragisticsEndDate.Value.ToString() != ""
                        && Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value) > Convert.ToDateTime(this.neoDatePickerInfragisticsEndDate.Value)
                    )
                    this.neoDatePickerInfragisticsEndDate.Value = this.neoDatePickerInfragisticsStarDate.Value;

                    if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != ""
                    && this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != ""
                    && Convert.ToDateTime(this.neoDateStartPickerInfragisticsStartDateReal.Value) > Convert.ToDateTime(this.neoDateEndPickerInfragisticsEndDateReal.Value)
                    )
                        this.neoDateEndPickerInfragisticsEndDateReal.Value = this.neoDateStartPickerInfragisticsStartDateReal.Value;
                }

                // Always reset here, whether or not the EDIT branch raised it.
                _settingPlaningInfoData = false;


            }
        }

        /// <summary>
        /// Records that the planning tab changed. The tab caption and the form-wide modified state
        /// are updated only when the tab control already has tabs; otherwise only
        /// _planingInfoTabModified is set.
        /// </summary>
        private void SetPlaningInfoModified()
        {
            Log.Write("ProjectForm.SetPlaningInfoModified", Log.DEBUG);

            _planingInfoTabModified = true;
            if (this.ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(this.ultraTabControl1.Tabs[TAB_PLANING]);
                SetModified();
            }
        }
        /// <summary>
        /// Reloads the project by its ID in a new session, so the controls show the stored values
        /// rather than any unsaved in-memory ones. It then fills every planning control with the
        /// guard raised, so planingInfo_modified does not mark the tab modified.
        /// </summary>
        public void SetPlaningTabData()
        {
            Log.Write("ProjectForm.SetFeaturesTabData", Log.DEBUG);
            _settingPlaningInfoData = true;

            using (NHSession session = new NHSession())
            {
                _proj = new Prj_ActionPlanItemDao().Load(_proj.ID);
            }

            // The actual end may be any time up to 23:59:59 today. The actual start may not go
            // past the current moment. For example, at 14:30 the end can be set to today but the
            // start cannot be later than 14:30 today.
            DateTime now = DateTime.Now;
            this.neoDateEndPickerInfragisticsEndDateReal.MaxDate = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);       
            this.neoDateStartPickerInfragisticsStartDateReal.MaxDate = DateTime.Now;

            this.neoDateStartPickerInfragisticsStartDateReal.Value = null;
            this.neoDateEndPickerInfragisticsEndDateReal.Value = null;
            if (_proj.PlannedStart != null)
            {
                this.neoDatePickerInfragisticsStarDate.Value = _proj.PlannedStart.Value;
            }
            else
            {
                this.neoDatePickerInfragisticsStarDate.Value = null;
            }
            if (_proj.PlannedEnd != null)
            {
                this.neoDatePickerInfragisticsEndDate.Value = _proj.PlannedEnd.Value;
            }
            else
            {
                this.neoDatePickerInfragisticsEndDate.Value = null;
            }
            if (_proj.ActualStart != null)
            {
                this.neoDateStartPickerInfragisticsStartDateReal.Value = _proj.ActualStart.Value;
            }
            else
            {
                this.neoDateStartPickerInfragisticsStartDateReal.Value = null;
            }
            if (_proj.ActualEnd != null)
            {
                this.neoDateEndPickerInfragisticsEndDateReal.Value = _proj.ActualEnd.Value;
            }
            else
            {
                this.neoDateEndPickerInfragisticsEndDateReal.Value = null;
            }
            // The combo item text is built as "<n> %", the same format UpdatePlaningInfo uses when
            // it selects an entry's progress. A null progress shows "0 %".
            if (_proj.Progress != null)
            {
                this.cmbProgressPercentage.SelectedItem = _proj.Progress.Value + " %";
            }
            else
            {
                this.cmbProgressPercentage.SelectedItem = "0 %";
            }
            // The stored state character is turned into a string to match the one-character tags
            // added in BindEvaluationStatusCombo. A null state selects the 'P' item.
            if (_proj.EvaluationState != null)
            {
                this.neoListBoxEvaluationStatus.SelectedItemTag = _proj.EvaluationState.Value.ToString();
            }
            else
            {
                this.neoListBoxEvaluationStatus.SelectedItemTag = 'P'.ToString();
            }
            // The progress bar mirrors the progress value that UpdatePlaningInfo later reads back
            // as the project's progress.
            if (_proj.Progress != null)
            {
                this.ultraProgressBar1.Value = _proj.Progress.Value;
            }
            else
            {
                this.ultraProgressBar1.Value = 0;
            }

            _settingPlaningInfoData = false;

        }

        /// <summary>
        /// Defaults both planned dates to now with the guard raised, so setting them does not count
        /// as a user edit.
        /// </summary>
        private void InicializePlanificationDate()
        {
            _settingPlaningInfoData = true;
            this.neoDatePickerInfragisticsStarDate.Value = DateTime.Now;
            this.neoDatePickerInfragisticsEndDate.Value = DateTime.Now;
            _settingPlaningInfoData = false;
        }

        /// <summary>
        /// Adds the four evaluation items. Each tag is a single character that UpdatePlaningInfo
        /// converts with Convert.ToChar into EvaluationState, and SetPlaningTabData selects by the
        /// same tag.
        /// </summary>
        private void BindEvaluationStatusCombo()
        {
            this.neoListBoxEvaluationStatus.AddItem(ProjectForm_str_EvaluateStateNO_RATED, 'P'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(ProjectForm_str_EvaluateStateMEET, 'C'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(ProjectForm_str_EvaluateStateNO_POSIBLE_MEET, 'R'.ToString());
            this.neoListBoxEvaluationStatus.AddItem(ProjectForm_str_EvaluateStateNO_MEET, 'N'.ToString());
        }

        /// <summary>
        /// Rebuilds the monitoring grid from the stored progress entries of _proj. Each entry
        /// becomes one row of a new table whose columns have no DataType, so they hold
        /// string-converted values. Every row starts with an empty Flag, which means stored and
        /// unchanged.
        /// </summary>
        private void BindGridMonitoring()
        {
            Log.Write("ProjectForm.BindGridMonitoring", Log.DEBUG);
            _settingPlaningInfoData = true;

            DataTable dtMonitoringDetail = new Prj_ActionPlanItemProgressDao().GetPrj_ActionPlanItemProgress_ListItemsAndEmps(_proj.ID);

            DataTable dtGrid = new DataTable();

            // ID keeps the entry's key so that rows flagged U or X can be loaded again in
            // UpdatePlaningInfo. It and Flag are hidden further down.
            DataColumn col = new DataColumn();
            col.ColumnName = "ID";
            dtGrid.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Date";
            col.Caption = ProjectForm_GridMonitoring_column_DATE;
            dtGrid.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Employee";
            col.Caption = ProjectForm_GridMonitoring_column_EMPLOYEE;
            dtGrid.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Progress";
            col.Caption = ProjectForm_GridMonitoring_column_PROGRESS;
            dtGrid.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Info";
            col.Caption = ProjectForm_GridMonitoring_column_INFO;
            dtGrid.Columns.Add(col);

            col = new DataColumn();
            col.ColumnName = "Flag";
            col.Caption = ProjectForm_Grids_columnFlag;
            dtGrid.Columns.Add(col);

            foreach (DataRow pItemMonitoring in dtMonitoringDetail.Rows)
            {
                DataRow rowGrid = dtGrid.NewRow();
                rowGrid["ID"] = pItemMonitoring["ItemProgressID"];

                // Dates are shown as text "dd/MM/yyyy HH:mm". A null, DBNull or unparseable date
                // leaves the cell empty.
                rowGrid["Date"] = "";
                if ((pItemMonitoring["Date"] != null) && (pItemMonitoring["Date"] != DBNull.Value)
                    && DateTime.TryParse(pItemMonitoring["Date"].ToString(), out DateTime _dateTmp))
                {
                    rowGrid["Date"] = _dateTmp.ToString("dd/MM/yyyy HH:mm");
                }

                // DBNull name parts concatenate as empty text, so an entry without employee data
                // gives ", ", which is replaced by an empty string.
                string strEmployee = pItemMonitoring["EmpSurname"] + ", " + pItemMonitoring["EmpName"];
                if (strEmployee == ", ")
                {
                    strEmployee = "";
                }

                rowGrid["Employee"] = strEmployee;
                rowGrid["Progress"] = pItemMonitoring["Progress"];
                rowGrid["Info"] = pItemMonitoring["Remarks"];

                // The empty flag is the no-change state. The add, edit and delete handlers change
                // it, and UpdatePlaningInfo acts only on A, U and X.
                rowGrid["Flag"] = "";
                dtGrid.Rows.Add(rowGrid);
            }

            this.neoUltraGridMonitoring.DataSource = dtGrid;
            this.neoUltraGridMonitoring.AutoResizeColumns = false;
            // Progress is picked from _progressValueList in a drop-down, and Date gets a calendar
            // drop-down.
            this.neoUltraGridMonitoring.SetColumnsStyle(new string[] { "Progress" }, ColumnStyle.DropDownList);
            this.neoUltraGridMonitoring.SetColumnsStyle(new string[] { "Date" }, ColumnStyle.DropDownCalendar);

            this.neoUltraGridMonitoring.SetColumnsValueList(new string[] { "Progress" }, _progressValueList);
            // ID and Flag are hidden, and Employee can be activated but not edited.
            this.neoUltraGridMonitoring.SetHiddenColumns(new string[] { "ID", "Flag" }, true);
            this.neoUltraGridMonitoring.SetColumnsActivation(new string[] { "Employee" }, Activation.ActivateOnly, true);
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            this.neoUltraGridMonitoring.ResetFilteredColumns();
            this.neoUltraGridMonitoring.ResetMultilineColumns();

            this.neoUltraGridMonitoring.SetColumnsHAlign(new string[] { "Date" }, HAlign.Center);
            this.neoUltraGridMonitoring.SetColumnsHAlign(new string[] { "Info", "Employee", "Observations", "Progress" }, HAlign.Left);

            this.neoUltraGridMonitoring.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            // Fixed widths for the first columns. With ExtendLastColumn set above, the last column
            // takes the remaining width.
            this.neoUltraGridMonitoring.Column("Date").Width = 120;
            this.neoUltraGridMonitoring.Column("Employee").Width = 200;
            this.neoUltraGridMonitoring.Column("Progress").Width = 65;

            // Info shows up to three lines per row.
            this.neoUltraGridMonitoring.SetMultilineColumns(new string[] { "Info" }, 3);

            _settingPlaningInfoData = false;
        }

        /// <summary>
        /// Adds a progress entry for the current user. It is refused while the project is NEW.
        /// Entries are only written in UpdatePlaningInfo, where each one is linked to the project
        /// by _proj.ID.
        /// </summary>
        private void neoUltraGridMonitoring_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridMonitoring_addEvent", Log.DEBUG);

            _settingPlaningInfoData = true;

            if (this.TAG_STATE == NEW)
            {
                NeoMessage.ShowInfo(Program.AppName, ProjectForm_msg_BeforeWorkItemCreateProject);
                _settingPlaningInfoData = false;
                return;
            }

            // Only one unsaved added row is kept. If a row flagged A exists, its date is refreshed
            // to the current short date/time text, or left alone if it already equals it, and no
            // new row is added.
            string strNow = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
            foreach (UltraGridRow row in this.neoUltraGridMonitoring.Rows)
            {
                if (row.IsDataRow && row.Cells["Flag"].Value.ToString() == "A")
                {
                    if (row.Cells["Date"].Value.ToString() == strNow)
                    {
                        _settingPlaningInfoData = false;
                        return;
                    }
                    else
                    {
                        row.Cells["Date"].Value = strNow;
                        _settingPlaningInfoData = false;
                        return;
                    }
                }
            }

            // The new row gets the added-row image and flag A, the current time as its date, and
            // empty Info.
            UltraGridRow uRow = this.neoUltraGridMonitoring.AddRow();
            this.neoUltraGridMonitoring.SetRowAddedImage(uRow);
            uRow.Cells["Employee"].Activation = Activation.Disabled;
            uRow.Cells["Date"].Activation = Activation.Disabled; //CELL DATE SHOULD BE DATETIME AUTO COMPLETED FOR NEW ITEM...
            // A user with no Employee is shown by login.
            uRow.Cells["Employee"].Value = Program.User.Employee == null ? Program.User.User.Login : Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
            uRow.Cells["Info"].Value = "";
            uRow.Cells["Date"].Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
            uRow.Cells["Flag"].Value = "A";

            SetPlaningInfoModified();
            // Sorts the band by Date with the descending flag set.
            this.neoUltraGridMonitoring.Column("Date").Band.SortedColumns.Add("Date", true);

            _settingPlaningInfoData = false;

        }

        /// <summary>
        /// Deletes the selected monitoring rows after confirmation. Nothing happens when no row is
        /// selected or the user declines.
        /// </summary>
        private void neoUltraGridMonitoring_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridMonitoring_deleteEvent", Log.DEBUG);

            List<UltraGridRow> glRows = this.neoUltraGridMonitoring.GetSelectedRows();

            _settingPlaningInfoData = true;

            if (glRows.Count > 0
                && DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, ProjectForm_GridMonitoring_strSureToDelete)
                )
            {
                foreach (UltraGridRow ugrItem in glRows)
                {
                    String strRegType = ugrItem.Cells["Flag"].Text;
                    // A row flagged A was never saved, so it is removed from the grid outright.
                    // Any other row, including one flagged U, is flagged X, shown as deleted and
                    // disabled, and is deleted from the database only in UpdatePlaningInfo.
                    switch (strRegType)
                    {
                        case "A":
                            ugrItem.Delete(false);
                            break;
                        default: 
                            this.neoUltraGridMonitoring.SetRowDeletedImage(ugrItem);
                            ugrItem.Cells["Flag"].Value = "X";
                            foreach (UltraGridCell cell in ugrItem.Cells)
                            {
                                cell.Activation = Activation.Disabled;
                            }
                            // Commits the changed Flag cell to the row's data source. The guard
                            // raised above keeps the cell-update handler from reacting.
                            ugrItem.Update();
                            break;
                    }
                }
                SetPlaningInfoModified();
            }

            _settingPlaningInfoData = false;

        }

        /// <summary>
        /// Exports the monitoring grid to an .xls file chosen in a save dialog that opens on the
        /// desktop. The user is then offered to open it.
        /// </summary>
        private void neoUltraGridMonitoring_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridMonitoring_exportToExcelEvent", Log.DEBUG);

            _settingPlaningInfoData = true;

            SaveFileDialog dlgSave = new SaveFileDialog();
            dlgSave.Filter = "Excel(*.xls)|*.xls";
            dlgSave.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
            if (dlgSave.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    this.neoUltraGridMonitoring.ExportToExcel(dlgSave.FileName);
                    // The file is opened by starting a process with its path, and only if it
                    // exists. Any exception from exporting or opening ends in the error message.
                    if (NeoMessage.Show(2, Program.AppName, "", ProjectForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        //Check if file exists...
                        if (System.IO.File.Exists(dlgSave.FileName))
                        {
                            Process proces = new Process();
                            proces.StartInfo.FileName = dlgSave.FileName;
                            proces.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                // Every exception is caught above, so the wait cursor is decremented after both
                // success and failure.
                Program.DecWaitCursor();
            }

            _settingPlaningInfoData = false;

        }

        /// <summary>
        /// Handles a user edit of a monitoring cell. Edits made by code while the guard is raised
        /// are skipped.
        /// </summary>
        private void neoUltraGridMonitoring_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("ProjectForm.neoUltraGridMonitoring_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);

            if (!_settingPlaningInfoData)
            {
                _settingPlaningInfoData = true;

                String strColumnKey = e.Cell.Column.Key;
                switch (strColumnKey)
                {
                    case "Progress":
                    case "Info":
                    case "Date":
                        // Only an unchanged stored row (empty Flag) becomes U. Rows flagged A keep
                        // their flag so they are still inserted rather than updated.
                        if ((e.Cell.Row.Cells["Flag"].Value).Equals(""))
                        {
                            this.neoUltraGridMonitoring.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        // Dates in the future are not allowed. For example, a typed date of
                        // tomorrow is replaced by the current time in "dd/MM/yyyy HH:mm".
                        if (DateTime.TryParse(Convert.ToString(e.Cell.Row.Cells["Date"].Value), out DateTime dtCell) && dtCell > DateTime.Now)
                        {
                            e.Cell.Row.Cells["Date"].Value = DateTime.Now.ToString("dd/MM/yyyy HH:mm");
                        }
                        SetPlaningInfoModified();
                        // Resizes columns to the visible rows so edited multiline Info text is
                        // shown.
                        this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                }

                _settingPlaningInfoData = false;
            }
        }

        /// <summary>
        /// Writes the planning tab back to _proj and persists the monitoring rows. It then rebinds
        /// the grid, so the rows are read back from the database with empty flags and the new
        /// entries' IDs.
        /// </summary>
        private void UpdatePlaningInfo()
        {
            Log.Write("ProjectForm.UpdateResourcesInfo", Log.DEBUG);
            DateTime dtTMP;

            // In NEW state the actual dates are copied directly. In the other state
            // SavePlanningVariations runs first, before _proj's dates are overwritten from the
            // pickers.
            if (this.TAG_STATE == NEW)
            {
                if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != "")
                    _proj.ActualStart = Convert.ToDateTime(this.neoDateStartPickerInfragisticsStartDateReal.Value);
                else
                    _proj.ActualStart = null;
                // Actual and planned end dates are stored as 23:59:00 of the chosen day, whatever
                // time the picker holds.
                if (this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != "")
                {
                    dtTMP = Convert.ToDateTime(this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString());
                    _proj.ActualEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
                }
                else
                    _proj.ActualEnd = null;
                // Duration is the whole-day part of end minus start. For example, a start of 1
                // March 00:00 and an end picked as 3 March (stored as 23:59) give 2 days 23:59, so
                // the duration is 2. Nothing is recomputed when either picker is empty.
                if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != ""
                    && this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != "")
                {
                    var dateEnd = Convert.ToDateTime(_proj.ActualEnd);
                    var dateStart = Convert.ToDateTime(_proj.ActualStart);
                    TimeSpan t = dateEnd.Subtract(dateStart);
                    _proj.ActualDuration = t.Days;
                }
            }
            else
            {
                using (var session = new NHSession())
                {
                    SavePlanningVariations();
                }

                if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != "")
                    _proj.ActualStart = Convert.ToDateTime(this.neoDateStartPickerInfragisticsStartDateReal.Value);
                else
                    _proj.ActualStart = null;
                if (this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != "")
                {
                    // Setting an actual end on a project that had none raises _projectClosed.
                    if (_proj.ActualEnd == null)
                        _projectClosed = true;
                    dtTMP = Convert.ToDateTime(this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString());
                    _proj.ActualEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
                }
                else
                    _proj.ActualEnd = null;
                if (this.neoDateStartPickerInfragisticsStartDateReal.Value != null && this.neoDateStartPickerInfragisticsStartDateReal.Value.ToString() != ""
                    && this.neoDateEndPickerInfragisticsEndDateReal.Value != null && this.neoDateEndPickerInfragisticsEndDateReal.Value.ToString() != "")
                {
                    var dateEnd = Convert.ToDateTime(_proj.ActualEnd);
                    var dateStart = Convert.ToDateTime(_proj.ActualStart);
                    TimeSpan t = dateEnd.Subtract(dateStart);
                    _proj.ActualDuration = t.Days;
                }
            }

            if (this.neoDatePickerInfragisticsStarDate.Value != null && this.neoDatePickerInfragisticsStarDate.Value.ToString() != "")
                _proj.PlannedStart = Convert.ToDateTime(this.neoDatePickerInfragisticsStarDate.Value);
            else
                _proj.PlannedStart = null;
            if (this.neoDatePickerInfragisticsEndDate.Value != null && this.neoDatePickerInfragisticsEndDate.Value.ToString() != "")
            {
                dtTMP = Convert.ToDateTime(this.neoDatePickerInfragisticsEndDate.Value.ToString());
                _proj.PlannedEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
            }
            else
                _proj.PlannedEnd = null;
            if (this.neoDatePickerInfragisticsStarDate.Value != null && this.neoDatePickerInfragisticsStarDate.Value.ToString() != ""
                && this.neoDatePickerInfragisticsEndDate.Value != null && this.neoDatePickerInfragisticsEndDate.Value.ToString() != "")
            {
                var dateEnd = Convert.ToDateTime(_proj.PlannedEnd);
                var dateStart = Convert.ToDateTime(_proj.PlannedStart);
                TimeSpan t = dateEnd.Subtract(dateStart);
                _proj.PlannedDuration = t.Days;
            }

            // An empty tag leaves the stored evaluation state unchanged.
            if (this.neoListBoxEvaluationStatus.SelectedItemTag != "")
                _proj.EvaluationState = Convert.ToChar(this.neoListBoxEvaluationStatus.SelectedItemTag);

            // SaveProgressVariations receives the progress bar value before _proj.Progress is
            // replaced, so _proj still holds the previous progress during that call.
            using (var session = new NHSession())
            {
                SaveProgressVariations(this.ultraProgressBar1.Value);
            }

            // Going from a stored 100 to less than 100 clears the actual end. This also overrides
            // any actual end copied from the picker above.
            if (_proj.Progress != null && this.ultraProgressBar1.Value < 100)
            {
                if (_proj.Progress.Value == 100)
                    _proj.ActualEnd = null;
            }
            // Any progress above 0 without an actual start sets the start to today at 00:00.
            if (this.ultraProgressBar1.Value > 0 && _proj.ActualStart == null)
            {
                dtTMP = DateTime.Now;
                _proj.ActualStart = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 0, 0, 0);
            }
            _proj.Progress = this.ultraProgressBar1.Value;
            // Reaching 100 without an actual end closes the project at 23:59 today.
            if (this.ultraProgressBar1.Value == 100 && _proj.ActualEnd == null)
            {
                dtTMP = DateTime.Now;
                _proj.ActualEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
                _projectClosed = true;
            }


            // Finds the row with the latest parseable Date, whatever its flag. Because of >=, a
            // tie goes to the later row. indexDate stays -1 when no row has a date on or after 1
            // January 1900.
            DateTime dtAux = new DateTime(1900, 1, 1);
            int indexDate = -1;
            foreach (UltraGridRow xRow in this.neoUltraGridMonitoring.Rows)
            {
                if (DateTime.TryParse(Convert.ToString(xRow.Cells["Date"].Value), out DateTime dtAux2) && dtAux2 >= dtAux)
                {
                    dtAux = dtAux2;
                    indexDate = xRow.Index;
                }
            }

            // Each row is saved in its own session. Rows with an empty flag have no case and are
            // skipped.
            foreach (UltraGridRow row in this.neoUltraGridMonitoring.Rows)
            {
                using (var session = new NHSession())
                {
                    Prj_ActionPlanItemProgress pItemProgress;
                    switch (row.Cells["Flag"].Text)
                    {                        
                        // Creates a new entry for the current user, or with no employee when the
                        // user has none. An empty Progress cell is stored as 0.
                        case "A":
                            pItemProgress = new Prj_ActionPlanItemProgress();                            
                            pItemProgress.Employee = Program.User.Employee == null ? null : new Orh_Emp_Employee(Program.User.Employee.ID);
                            pItemProgress.Date = Convert.ToDateTime(row.Cells["Date"].Value);
                            if (String.IsNullOrEmpty(row.Cells["Progress"].Value.ToString()))
                                pItemProgress.Progress = 0;
                            else
                                pItemProgress.Progress = Convert.ToInt32(row.Cells["Progress"].Value);

                            // When this added row is the latest-dated one, its progress becomes
                            // the project's progress. It then gets the same reopen and close rules
                            // as the progress bar above. Unlike there, the actual start is filled
                            // in even when the entry's progress is 0.
                            if(indexDate == row.Index)
                            {
                                this.ultraProgressBar1.Value = pItemProgress.Progress;
                                this.cmbProgressPercentage.SelectedItem = pItemProgress.Progress + " %";

                                SaveProgressVariations(pItemProgress.Progress);

                                if (_proj.Progress != null && pItemProgress.Progress < 100)
                                {
                                    if (_proj.Progress.Value == 100)
                                        _proj.ActualEnd = null;
                                }
                                if (_proj.ActualStart == null)
                                {
                                    dtTMP = DateTime.Now;
                                    _proj.ActualStart = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 0, 0, 0);
                                }
                                _proj.Progress = pItemProgress.Progress;
                                if (pItemProgress.Progress == 100 && _proj.ActualEnd == null)
                                {
                                    dtTMP = DateTime.Now;
                                    _proj.ActualEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
                                    _projectClosed = true;
                                }

                            }

                            // Links the entry to the project by ID.
                            pItemProgress.ActionPlanItem = new Prj_ActionPlanItem(_proj.ID);
                            pItemProgress.Remarks = row.Cells["Info"].Text;
                            new Prj_ActionPlanItemProgressDao().Insert(pItemProgress);
                            break;
                        // Reloads the stored entry by its hidden ID and overwrites its progress,
                        // date and remarks.
                        case "U":
                            pItemProgress = new Prj_ActionPlanItemProgressDao().Load(Convert.ToInt32(row.Cells["ID"].Value));
                            pItemProgress.Progress = Convert.ToInt32(row.Cells["Progress"].Value);
                            // An empty date cell keeps the stored date.
                            if (DateTime.TryParse(Convert.ToString(row.Cells["Date"].Value), out DateTime dtRow))
                                pItemProgress.Date = dtRow;

                            // The latest-dated updated row also drives the project's progress and
                            // closing, but it never fills an empty actual start.
                            if (indexDate == row.Index)
                            {
                                this.ultraProgressBar1.Value = pItemProgress.Progress;
                                this.cmbProgressPercentage.SelectedItem = pItemProgress.Progress + " %";

                                SaveProgressVariations(pItemProgress.Progress);

                                if (_proj.Progress != null && pItemProgress.Progress < 100)
                                {
                                    if (_proj.Progress.Value == 100)
                                        _proj.ActualEnd = null;
                                }
                                _proj.Progress = pItemProgress.Progress;
                                if (pItemProgress.Progress == 100)
                                {
                                     if (_proj.ActualEnd == null)
                                     {
                                         dtTMP = DateTime.Now;
                                         _proj.ActualEnd = new DateTime(dtTMP.Year, dtTMP.Month, dtTMP.Day, 23, 59, 0); //Forcem que marqui la fi del dia seleccionat Val_Hora.Fi
                                         _projectClosed = true;
                                     }
                                 }

                            }

                            pItemProgress.Remarks = row.Cells["Info"].Text;
                            new Prj_ActionPlanItemProgressDao().Update(pItemProgress);
                            break;
                        // A row flagged X is loaded by ID and deleted.
                        case "X":
                            pItemProgress = new Prj_ActionPlanItemProgressDao().Load(Convert.ToInt32(row.Cells["ID"].Value));
                            new Prj_ActionPlanItemProgressDao().Delete(pItemProgress);
                            break;

                    }
                }
            }

            // Rebinding reloads the grid from the database, so every row returns with an empty
            // flag.
            BindGridMonitoring();
        }
    }
}
