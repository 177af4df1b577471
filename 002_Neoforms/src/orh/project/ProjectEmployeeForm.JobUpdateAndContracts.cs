/*
 * Saves the employee's job history grid to the database, decides whether an employee may be
 * attached to a job, and handles editing, adding and exporting rows in the contracts grid. Both
 * grids mark pending work in a "Flag" column: "A" for added, "U" for updated and, in job history,
 * "X" for deleted. UpdateJobHistory reads those flags, writes each row through R_Employee_JobDao
 * inside one NHSession, and then reloads the tab. The contracts handlers share the
 * _settingContractsData field as a guard: while it is true the cell update handlers do nothing, so
 * writes made by the form itself are not checked or flagged again.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;

using integradbaccess.util;

using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {
        #region Functions

        #region Job History
        #region UpdateJobHistory
        /// <summary>
        /// Returns at once when no row is flagged. Otherwise it stores flagged rows in grid order:
        /// "A" inserts, "U" updates in place or deletes and re-inserts, and "X" deletes. The first
        /// failed DAO call throws, which ends the loop, so later rows are not processed. The catch
        /// shows a single save error, and the tab is reloaded whether the save worked or not.
        /// </summary>
        private void UpdateJobHistory()
        {
            Log.Write("EmployeeForm.UpdateJobHistory", Log.DEBUG);

            // This first pass only detects pending work. Rows with an empty or any other Flag are
            // ignored by both passes.
            bool anyChanges = false;

            foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
            {
                switch (row.Cells["Flag"].Text)
                {
                    case "A":
                    case "U":
                    case "X":
                        anyChanges = true;
                        break;
                }
            }

            if (!anyChanges)
                return;

            // Group-by is cleared before the saving pass walks the rows. The grid is rebuilt by
            // SetJobHistoryTabData at the end anyway.
            neoUltraGridJobHistory.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                List<R_Employee_Job> result = new List<R_Employee_Job>();

                using (NHSession session = new NHSession())
                {
                    #region Database Fill
                    R_Employee_JobDao dao = new R_Employee_JobDao();
                    R_Employee_Job dbObject;

                    // Holds the stored jobs for this employee. "U" and "X" rows are matched
                    // against this list by JobID and original begin date, not looked up one at a
                    // time.
                    result = dao.ListByEmployee(_employee.ID, false);

                    foreach (UltraGridRow row in neoUltraGridJobHistory.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                // The begin date is part of the key, together with type "EO", the
                                // employee and the job. Begin date or JobID text that Convert
                                // cannot parse throws here, and the outer catch reports it.
                                R_Employee_Job.DomainObjectID idAdded = new R_Employee_Job.DomainObjectID("EO", Convert.ToDateTime(row.Cells["BeginDate"].Text), false, _employee.ID, Convert.ToInt32(row.Cells["JobID"].Text));

                                R_Employee_Job employeeJobAdded = new R_Employee_Job(idAdded);

                                // A DBNull or blank EndDate is stored as null. checkAtachEmpToJob
                                // uses a null EndDate to pick out the open relation.
                                if (DBNull.Value.Equals(row.Cells["EndDate"].Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                    employeeJobAdded.EndDate = null;
                                else
                                    employeeJobAdded.EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);

                                employeeJobAdded.Remarks = row.Cells["Remarks"].Value.ToString();

                                if (DBNull.Value.Equals(row.Cells["IsTemporary"].Value) || string.IsNullOrEmpty(row.Cells["IsTemporary"].Value.ToString()))
                                    employeeJobAdded.IsTemporary = null;
                                else
                                    employeeJobAdded.IsTemporary = Convert.ToBoolean(row.Cells["IsTemporary"].Value);

                                employeeJobAdded.LastUpdate = DateTime.Now;

                                // TryParse leaves result2 at 0 when it fails, so a blank or
                                // non-numeric percentage is saved as 0. For example, "" gives 0
                                // and "50" gives 50.
                                double result2 = 0;
                                double.TryParse(row.Cells["JobOccupationPercentage"].Value.ToString(), out result2);
                                employeeJobAdded.OccupationPercentage = result2;

                                // Insert returning null counts as failure. The attempt is logged
                                // and then thrown as the generic save error message, which the
                                // outer catch displays.
                                if (dao.Insert(employeeJobAdded) == null)
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateJobHistory: Adding JobID=" + employeeJobAdded.ID.JobID + " beginDate=" + employeeJobAdded.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                    throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                }
                                else
                                    Log.Write("ProjectEmployeeForm.UpdateJobHistory: Added JobID=" + employeeJobAdded.ID.JobID + " beginDate=" + employeeJobAdded.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);

                                break;
                            case "U":
                                // Finds the stored record whose JobID matches and whose begin
                                // date, formatted as a short date, equals the row's
                                // BeginDateOriginal text. For example, a row with JobID "12" and
                                // BeginDateOriginal "03/05/2020" matches job 12 if its stored
                                // BeginDate prints the same way. The break leaves only the inner
                                // search.
                                dbObject = null;

                                foreach (R_Employee_Job employeeJob in result)
                                    if (row.Cells["JobID"].Text == employeeJob.ID.JobID.ToString())
                                        if (row.Cells["BeginDateOriginal"].Text == employeeJob.ID.BeginDate.ToShortDateString())
                                        {
                                            dbObject = employeeJob;
                                            break;
                                        }

                                // The begin date is in the key, so a changed begin date cannot be
                                // updated in place. The old record is deleted and a new one is
                                // inserted under the new key. A DBNull BeginDate takes the
                                // in-place branch instead.
                                if (row.Cells["BeginDate"].Text != dbObject.ID.BeginDate.ToShortDateString() && !DBNull.Value.Equals(row.Cells["BeginDate"].Value))
                                {
                                    if (!dao.Delete(dbObject))
                                    {
                                        Log.Write("ProjectEmployeeForm.UpdateJobHistory: Deleting JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                        throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                        Log.Write("ProjectEmployeeForm.UpdateJobHistory: Deleted JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);

                                    // Builds the replacement key from the edited BeginDate. The
                                    // other fields are filled exactly as in the "A" branch.
                                    R_Employee_Job.DomainObjectID idUpdated = new R_Employee_Job.DomainObjectID("EO", Convert.ToDateTime(row.Cells["BeginDate"].Text), false, _employee.ID, Convert.ToInt32(row.Cells["JobID"].Text));

                                    R_Employee_Job employeeJobUpdated = new R_Employee_Job(idUpdated);

                                    if (DBNull.Value.Equals(row.Cells["EndDate"].Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                        employeeJobUpdated.EndDate = null;
                                    else
                                        employeeJobUpdated.EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);

                                    employeeJobUpdated.Remarks = row.Cells["Remarks"].Value.ToString();

                                    if (DBNull.Value.Equals(row.Cells["IsTemporary"].Value) || string.IsNullOrEmpty(row.Cells["IsTemporary"].Value.ToString()))
                                        employeeJobUpdated.IsTemporary = null;
                                    else
                                        employeeJobUpdated.IsTemporary = Convert.ToBoolean(row.Cells["IsTemporary"].Value);

                                    employeeJobUpdated.LastUpdate = DateTime.Now;

                                    double occupationPercentage = 0;
                                    double.TryParse(row.Cells["JobOccupationPercentage"].Value.ToString(), out occupationPercentage);
                                    employeeJobUpdated.OccupationPercentage = occupationPercentage;

                                    // Runs only after the delete succeeded. If this insert fails,
                                    // the old record is already gone when the error is raised.
                                    if (dao.Insert(employeeJobUpdated) == null)
                                    {
                                        Log.Write("ProjectEmployeeForm.UpdateJobHistory: Adding JobID=" + employeeJobUpdated.ID.JobID + " beginDate=" + employeeJobUpdated.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                        throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                        Log.Write("EmployeeForm.UpdateJobHistory: Added JobID=" + employeeJobUpdated.ID.JobID + " beginDate=" + employeeJobUpdated.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                }
                                else
                                {
                                    // The begin date is unchanged, so the stored object is
                                    // modified in place. As in the insert paths,
                                    // OccupationPercentage is copied too.
                                    if (DBNull.Value.Equals(row.Cells["EndDate"].Value) || string.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString()))
                                        dbObject.EndDate = null;
                                    else
                                        dbObject.EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);

                                    dbObject.Remarks = row.Cells["Remarks"].Value.ToString();

                                    if (DBNull.Value.Equals(row.Cells["IsTemporary"].Value) || string.IsNullOrEmpty(row.Cells["IsTemporary"].Value.ToString()))
                                        dbObject.IsTemporary = null;
                                    else
                                        dbObject.IsTemporary = Convert.ToBoolean(row.Cells["IsTemporary"].Value);

                                    double currentPercentage = 0;
                                    double.TryParse(row.Cells["JobOccupationPercentage"].Value.ToString(), out currentPercentage);
                                    dbObject.OccupationPercentage = currentPercentage;

                                    dbObject.LastUpdate = DateTime.Now;

                                    // Update returning null is treated as failure, the same way as
                                    // Insert.
                                    if (dao.Update(dbObject) == null)
                                    {
                                        Log.Write("ProjectEmployeeForm.UpdateJobHistory: Updating JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                        throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                        Log.Write("ProjectEmployeeForm.UpdateJobHistory: Updated JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                }

                                break;
                            case "X":
                                // A deleted row is matched by the same JobID and original begin
                                // date search as "U". A false result from Delete aborts the save.
                                dbObject = null;

                                foreach (R_Employee_Job employeeJob in result)
                                    if (row.Cells["JobID"].Text == employeeJob.ID.JobID.ToString())
                                        if (row.Cells["BeginDateOriginal"].Text == employeeJob.ID.BeginDate.ToShortDateString())
                                        {
                                            dbObject = employeeJob;
                                            break;
                                        }

                                if (!dao.Delete(dbObject))
                                {
                                    Log.Write("ProjectEmployeeForm.UpdateJobHistory: Deleting JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);
                                    throw new Exception(ProjectEmployeeForm_lbl_messageSaveError);
                                }
                                else
                                    Log.Write("ProjectEmployeeForm.UpdateJobHistory: Deleted JobID=" + dbObject.ID.JobID + " beginDate=" + dbObject.ID.BeginDate.ToShortDateString() + " empID=" + _employee.ID, Log.DEBUG);

                                break;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Logs the full exception and shows one generic message naming the job history
                // grid. The exception is not rethrown, so the caller carries on.
                Log.Write("ProjectEmployeeForm.UpdateJobHistory " + e.ToString(), Log.DEBUG);
                NeoMessage.Show(1, Program.AppName, "", ProjectEmployeeForm_lbl_messageSaveError + ": " + ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // Reached both after success and after a caught failure, so the tab is reloaded in
            // either case.
            SetJobHistoryTabData();
        }
        #endregion

        /// <summary>
        /// Returns true when the job has no open "EO" relation. When one exists, returns false if
        /// the job has any active sub-jobs (Parent is this job, Status 'A') and true otherwise. For
        /// example, job 7 with an open holder and two active children gives false, while the same
        /// job with no active children gives true.
        /// </summary>
        private bool checkAtachEmpToJob(int jobID)
        {

            Dictionary<string, object> criteria = new Dictionary<string, object>();

            criteria.Add("ID.JobID", jobID);
            criteria.Add("ID.Type", "EO");
            criteria.Add("EndDate", null); // ultima relação aberta

            List<R_Employee_Job> employeesJob = new R_Employee_JobDao().ListByProperties(criteria);




            if (employeesJob.Count == 0)
                return true;


            // This lookup is reached only when the job already has an open relation.
            Dictionary<string, object> criteria2 = new Dictionary<string, object>();
            Orh_Job_JobDao JobDao = new Orh_Job_JobDao();
            criteria2.Add("Parent", new Orh_Job_Job(jobID));
            criteria2.Add("Status", 'A'); //apenas procura subordinados activos                   
            List<Orh_Job_Job> subJobs = JobDao.ListByProperties(criteria2);

            if (subJobs.Count > 0)
                return false;
            
            return true;
        }

        /// <summary>
        /// Same checks as the one-argument overload, except that when active sub-jobs exist it
        /// returns true only if empID is among the open holders of the job. For example, if job 7
        /// is held open by employee 3 and has active children, empID 3 gives true and empID 5 gives
        /// false.
        /// </summary>
        private bool checkAtachEmpToJob(int jobID, int empID)
        {
            Dictionary<string, object> criteria = new Dictionary<string, object>();
            
            criteria.Add("ID.JobID", jobID);
            criteria.Add("ID.Type", "EO");
            criteria.Add("EndDate", null); // ultima relação aberta

            List<R_Employee_Job> employeesJob = new R_Employee_JobDao().ListByProperties(criteria);




            if (employeesJob.Count == 0)
                return true;


            Dictionary<string, object> criteria2 = new Dictionary<string, object>();
            Orh_Job_JobDao JobDao = new Orh_Job_JobDao();
            criteria2.Add("Parent", new Orh_Job_Job(jobID));
            criteria2.Add("Status", 'A'); //apenas procura subordinados activos        

            List<Orh_Job_Job> subJobs = JobDao.ListByProperties(criteria2);

            if (subJobs.Count > 0)
            {
                // Only the open relations found above are scanned, so a holder whose relation has
                // an EndDate does not count.
                foreach (R_Employee_Job emp in employeesJob)
                    if (emp.EmpID == empID)
                        return true;
                return false;
            }
            
            return true;
        }
        #endregion
        #region Monthly Data
        /// <summary>
        /// Validates InDate and OutDate edits in the contracts grid before they are committed, and
        /// rejects them by setting e.Cancel. Edits to other columns pass unchecked. The guard is
        /// raised for the duration of the handler and skips validation entirely when the form is
        /// writing the grid itself.
        /// </summary>
        private void neoUltraGridContracts_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent", Log.DEBUG);
            if (!_settingContractsData)
            {
                _settingContractsData = true;

                string beginDate = "";
                string endDate = "";

                switch (e.Cell.Column.Key)
                {
                    case "InDate":
                        String st1 = ((e.NewValue)).ToString();

                        if (!string.IsNullOrEmpty(st1))
                        {
                            beginDate = (string)e.NewValue;
                        }
                        else
                        {
                            // An empty InDate is always rejected. The guard is lowered here
                            // because this early return skips the reset at the end of the handler.
                            e.Cancel = true;
                            _settingContractsData = false;
                            return;
                        }

                        if (!string.IsNullOrEmpty(beginDate))
                        {
                            DateTime begintmp = Convert.ToDateTime(beginDate);

                            String st2 = ((e.Cell.Row.Cells["OutDate"].Value)).ToString();

                            if (!string.IsNullOrEmpty(st2))
                            {
                                endDate = ((e.Cell.Row.Cells["OutDate"].Value)).ToString();

                                // Editing InDate needs it to be strictly earlier than an existing
                                // OutDate, so equal dates are rejected. For example, InDate 10/01
                                // with OutDate 10/01 is cancelled.
                                if (Convert.ToDateTime(beginDate) >= Convert.ToDateTime(endDate))
                                {

                                    NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                    e.Cancel = true;
                                    Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message InDate>Outdate", Log.DEBUG);
                                }
                            }
                        }

                        // The duplicate check still runs after a date-order cancel. One edit can
                        // therefore show several messages, one for each other row whose InDate,
                        // formatted as a short date, equals the edited cell's Text.
                        foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                        {
                            if (row.Index != e.Cell.Row.Index)
                            {
                                if (!string.IsNullOrEmpty(((row.Cells["InDate"].Value)).ToString()))
                                {
                                    if (e.Cell.Text.ToString() == Convert.ToDateTime(((row.Cells["InDate"].Value)).ToString()).ToShortDateString())
                                    {
                                        NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeForm_lbl_ContractStartDateAlreadyExistsMessage + " " + row.Cells["InDate"].Text, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                        e.Cancel = true;
                                        Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message start date already exists " + row.Cells["InDate"].Text, Log.DEBUG);
                                    }
                                }
                            }
                        }
                        break;

                    case "OutDate":
                        // An empty OutDate leaves endDate as "", so no comparison runs and the
                        // edit is accepted. This leaves the contract open.
                        String st = ((e.NewValue)).ToString();
                        if (!string.IsNullOrEmpty(st))
                        {
                            endDate = (string)e.NewValue;
                        }

                        if (!string.IsNullOrEmpty(endDate) &&
                            !string.IsNullOrEmpty(((e.Cell.Row.Cells["InDate"].Value)).ToString()))
                        {
                            beginDate = ((e.Cell.Row.Cells["InDate"].Value)).ToString();

                            // Editing OutDate rejects it only when InDate is later, so OutDate
                            // equal to InDate is accepted on this path.
                            if (Convert.ToDateTime(beginDate) > Convert.ToDateTime(endDate))
                            {
                                NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                                e.Cancel = true;
                                Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message InDate>Outdate", Log.DEBUG);
                            }
                        }
                        break;
                }
                _settingContractsData = false;
            }
        }

        /// <summary>
        /// After an edit to one of the listed contract columns, a row whose Flag is exactly the
        /// empty string is marked "U" and given the modified image. Rows already flagged "A" keep
        /// their flag, so new rows stay inserts. Any listed edit also marks the contracts as
        /// modified and resizes the columns.
        /// </summary>
        private void neoUltraGridContracts_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("ProjectEmployeeForm.Contracts_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + ((e.Cell.Value)).ToString(), Log.DEBUG);
            if (!_settingContractsData)
            {
                // Raised so that writing the Flag cell below cannot run this handler again.
                _settingContractsData = true;

                switch (e.Cell.Column.Key)
                {
                    case "InDate":
                    case "InReason":
                    case "Type":
                    case "Center":
                    case "OutDate":
                    case "OutReason":
                    case "OutNotes":
                    case "DailyPercent":
                        if (((e.Cell.Row.Cells["Flag"].Value)).Equals(""))
                        {
                            neoUltraGridContracts.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }

                        SetContractsModified();
                        neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                        break;
                }
                _settingContractsData = false;
            }
        }

        /// <summary>
        /// Adds a contract row only if every existing row has an OutDate, which allows at most one
        /// open contract. The new InDate starts at today and moves forward one day at a time until
        /// no row shows the same InDate text.
        /// </summary>
        private void neoUltraGridContracts_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.btnAddContract_Click", Log.DEBUG);

            // Held true across the programmatic writes to the new row, so the cell update handlers
            // return immediately if those writes raise them. The early return and the normal exit
            // both lower it.
            _settingContractsData = true;

            foreach (UltraGridRow row in neoUltraGridContracts.Rows)
            {
                if (string.IsNullOrEmpty(((row.Cells["OutDate"].Value)).ToString()))
                {
                    NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeForm_lbl_ContractOpenAlreadyExists, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    _settingContractsData = false;
                    return;
                }
            }

            DateTime lastContractDate = DateTime.Now;
            
            bool found = false;
            
            // The scan restarts from the first row after each bump. For example, rows dated today
            // and tomorrow give the day after tomorrow. With no rows, today is used unchanged.
            if (neoUltraGridContracts.Rows.Count > 0)
                while (!found)
                {
                    found = true;
                    foreach (UltraGridRow row in neoUltraGridContracts.Rows)
                    {
                        if (lastContractDate.ToShortDateString() == row.Cells["InDate"].Text)
                        {
                            lastContractDate = lastContractDate.AddDays(1);
                            found = false;
                            break;
                        }
                    }
                }

            UltraGridRow added = neoUltraGridContracts.AddRow();

            neoUltraGridContracts.SetRowAddedImage(added);

            added.Cells["InDate"].Value = lastContractDate.ToShortDateString();
            added.Cells["InDate"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar;
            // Opens the calendar on the new InDate cell so the user can change the default date
            // straight away.
            added.Cells["InDate"].DroppedDown = true;
            added.Cells["InDate"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;

            // "A" marks the row for insertion. The after-update handler leaves it as "A" because
            // it only flags rows whose Flag is empty.
            added.Cells["Flag"].Value = "A";

            SetContractsModified();

            neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            _settingContractsData = false;            
        }

        /// <summary>
        /// Asks for a target file, exports the contracts grid, and offers to open the file with the
        /// system handler if it exists. Any exception from the export or from opening the file
        /// shows a single error message.
        /// </summary>
        private void neoUltraGridContracts_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.btnExportContracts_Click", Log.DEBUG);

            // The guard stays raised while the modal dialogs are open, so cell update handlers do
            // nothing during the export.
            _settingContractsData = true;

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();

                try
                {
                    neoUltraGridContracts.ExportToExcel(saveExcelDialog.FileName);

                    if (NeoMessage.Show(2, Program.AppName, "", ProjectEmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        if (System.IO.File.Exists(saveExcelDialog.FileName))
                            new System.Diagnostics.Process { StartInfo = { FileName = saveExcelDialog.FileName } }.Start();
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectEmployeeForm_strErrorExportToExcel);
                }

                // Runs after the try/catch, so every IncWaitCursor above is matched even when the
                // export fails.
                Program.DecWaitCursor();
            }
            _settingContractsData = false;
        }
        #endregion
        #endregion
    }
}
