using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application;
using Neo.forms.orh.job;
using Neo.forms.orh.tree;
using NeoUtils;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : Form
    {
        #region Job History
        /// <summary>
        /// The busy flag stops cell events raised by rebinding from flagging the tab as modified.
        /// </summary>
        private void SetJobHistoryTabData()
        {
            Log.Write("ProjectEmployeeForm.SetJobHistoryTabData", Log.DEBUG);
            _settingJobHistoryData = true;
            neoUltraGridJobHistory.AutoResizeColumns = false;
            neoUltraGridJobHistory.DataSource = CreateDataTable_JobHistory();
            FormatJobHistoryList();
            _settingJobHistoryData = false;
        }

        /// <summary>
        /// Builds the grid source with the columns UpdateJobHistory reads. BeginDateOriginal keeps
        /// the loaded begin date, which with JobID finds the stored record on update or delete.
        /// </summary>
        private DataTable CreateDataTable_JobHistory()
        {
            Log.Write("ProjectEmployeeForm.CreateDataTable_JobHistory", Log.DEBUG);

            DataTable table = new DataTable();
            AddColumn_JobHistory(table, "JobID", "", null);
            AddColumn_JobHistory(table, "JobName", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME, null);
            AddColumn_JobHistory(table, "JobParentName", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT, null);
            AddColumn_JobHistory(table, "BeginDate", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE, typeof(DateTime));
            AddColumn_JobHistory(table, "BeginDateOriginal", "", typeof(DateTime));
            AddColumn_JobHistory(table, "EndDate", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE, null);
            AddColumn_JobHistory(table, "JobOccupationPercentage", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION, typeof(double));
            AddColumn_JobHistory(table, "Remarks", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS, null);
            AddColumn_JobHistory(table, "DepartmentName", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT, null);
            AddColumn_JobHistory(table, "IsTemporary", ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY, null);
            AddColumn_JobHistory(table, "Flag", "Flag", null);

            IList<object[]> list;
            using (new NHSession())
            {
                list = new R_Employee_JobDao().getJobHistoryNEO(_employee.ID, false);
            }

            if (list != null)
            {
                // Positions follow the columns of the query getJobHistoryNEO; index 3 is not used.
                foreach (object[] item in list)
                {
                    DataRow row = table.NewRow();
                    row["JobID"] = item[1];
                    row["JobName"] = item[2];
                    row["DepartmentName"] = item[4];
                    row["BeginDate"] = item[5];
                    row["BeginDateOriginal"] = item[5];
                    row["EndDate"] = item[6];
                    row["JobOccupationPercentage"] = (item[7] == null ? 0 : item[7]);
                    row["Remarks"] = item[8];
                    row["IsTemporary"] = item[9];
                    row["JobParentName"] = item[10];
                    // An empty Flag marks a row unchanged since loading.
                    row["Flag"] = "";
                    table.Rows.Add(row);
                }
            }
            return table;
        }

        private void AddColumn_JobHistory(DataTable table, string name, string caption, Type type)
        {
            DataColumn column = new DataColumn();
            column.ColumnName = name;
            column.Caption = caption;
            if (type != null)
                column.DataType = type;
            table.Columns.Add(column);
        }

        private void FormatJobHistoryList()
        {
            Log.Write("ProjectEmployeeForm.FormatJobHistoryList", Log.DEBUG);

            neoUltraGridJobHistory.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridJobHistory.SetHiddenColumns(new string[] { "JobID", "Flag", "BeginDateOriginal", "JobOccupationPercentage", "DepartmentName", "IsTemporary" }, true);
            neoUltraGridJobHistory.SetColumnsActivation(new string[] { "BeginDate", "EndDate", "Remarks" }, Activation.AllowEdit, true);
            neoUltraGridJobHistory.SetColumnsActivation(new string[] { "JobName", "DepartmentName", "JobParentName", "JobOccupationPercentage" }, Activation.ActivateOnly, true);
            neoUltraGridJobHistory.SetColumnsStyle(new string[] { "BeginDate", "EndDate" }, ColumnStyle.DropDownCalendar);
            neoUltraGridJobHistory.Column("IsTemporary").Style = ColumnStyle.CheckBox;
            neoUltraGridJobHistory.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            neoUltraGridJobHistory.SetGroupByColumns(new string[] { "BeginDate", "EndDate", "Remarks" }, false);
            neoUltraGridJobHistory.ResetMultilineColumns();
            neoUltraGridJobHistory.SetColumnsHAlign(new string[] { "JobName", "Remarks", "JobParentName" }, Infragistics.Win.HAlign.Left);
            neoUltraGridJobHistory.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, Infragistics.Win.HAlign.Center);
            neoUltraGridJobHistory.SetColumnsVAlign(new string[] { "JobName", "JobParentName", "BeginDate", "EndDate" }, Infragistics.Win.VAlign.Middle);
            neoUltraGridJobHistory.Column("Remarks").MaxLength = R_Employee_Job.Constraints.Remarks_MAXLENGTH;
            neoUltraGridJobHistory.Column("BeginDate").MaxValue = Program.MAXDATE;
            neoUltraGridJobHistory.Column("BeginDate").MinValue = Program.MINDATE;
            neoUltraGridJobHistory.Column("EndDate").MaxValue = Program.MAXDATE;
            neoUltraGridJobHistory.Column("EndDate").MinValue = Program.MINDATE;
            neoUltraGridJobHistory.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            neoUltraGridJobHistory.ResetFilteredColumns();
            neoUltraGridJobHistory.SetFilteredColumns(new string[] { "JobName", "JobParentName" }, true);
            neoUltraGridJobHistory.SetMultilineColumns(new string[] { "Remarks" }, 3);
            if (neoUltraGridJobHistory.Rows.Count > 0)
            {
                neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
                neoUltraGridJobHistory.Column("BeginDate").Band.SortedColumns.Add("BeginDate", true);
            }
        }

        private void SetJobHistoryModified()
        {
            Log.Write("ProjectEmployeeForm.SetJobHistoryModified", Log.DEBUG);
            _jobHistoryTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["JOBS"]);
            SetModified();
        }

        /// <summary>
        /// Rejects an empty begin date and a begin date that is not before the end date, as the
        /// contracts grid does.
        /// </summary>
        private void neoUltraGridJobHistory_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_beforeCellUpdateEvent", Log.DEBUG);
            if (_settingJobHistoryData)
                return;

            _settingJobHistoryData = true;
            string newValue = Convert.ToString(e.NewValue);
            switch (e.Cell.Column.Key)
            {
                case "BeginDate":
                    if (string.IsNullOrEmpty(newValue))
                    {
                        e.Cancel = true;
                    }
                    else if (!string.IsNullOrEmpty(e.Cell.Row.Cells["EndDate"].Value.ToString()) &&
                             Convert.ToDateTime(newValue) >= Convert.ToDateTime(e.Cell.Row.Cells["EndDate"].Value))
                    {
                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                    break;
                case "EndDate":
                    if (!string.IsNullOrEmpty(newValue) &&
                        !string.IsNullOrEmpty(e.Cell.Row.Cells["BeginDate"].Value.ToString()) &&
                        Convert.ToDateTime(e.Cell.Row.Cells["BeginDate"].Value) >= Convert.ToDateTime(newValue))
                    {
                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                    break;
            }
            _settingJobHistoryData = false;
        }

        /// <summary>
        /// Marks an edited row as updated; rows flagged "A" keep their flag.
        /// </summary>
        private void neoUltraGridJobHistory_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_afterCellUpdateEvent: Column=" + e.Cell.Column.Key, Log.DEBUG);
            if (_settingJobHistoryData)
                return;

            _settingJobHistoryData = true;
            switch (e.Cell.Column.Key)
            {
                case "BeginDate":
                case "EndDate":
                case "Remarks":
                case "IsTemporary":
                case "JobOccupationPercentage":
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        neoUltraGridJobHistory.SetRowModifiedImage(e.Cell.Row);
                        e.Cell.Row.Cells["Flag"].Value = "U";
                    }
                    SetJobHistoryModified();
                    neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                    break;
            }
            _settingJobHistoryData = false;
        }

        /// <summary>
        /// Rows marked deleted stay locked until the save.
        /// </summary>
        private void neoUltraGridJobHistory_beforeCellEnterEditModeEvent(object sender, CancelEventArgs e)
        {
            UltraGridRow row = ((UltraGrid)sender).ActiveRow;
            if (row != null && row.Cells["Flag"].Text == "X")
                e.Cancel = true;
        }

        /// <summary>
        /// Shows the wrong-data message and selects the text of the bad cell so the user can type
        /// over it at once.
        /// </summary>
        private void neoUltraGridJobHistory_dataErrorEvent(object sender, CellDataErrorEventArgs e)
        {
            NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", ProjectEmployeeForm_str_wrongData, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            if (sender != null && ((UltraGrid)sender).ActiveCell != null)
                ((UltraGrid)sender).ActiveCell.SelectAll();
        }

        /// <summary>
        /// Opens the job of each selected row.
        /// </summary>
        private void neoUltraGridJobHistory_viewEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_viewEvent", Log.DEBUG);
            List<UltraGridRow> selectedRows = neoUltraGridJobHistory.GetSelectedRows();
            if (selectedRows.Count > 0)
            {
                if (((MDIMain)ParentForm).MaxTabsOpenedReached())
                    return;

                foreach (UltraGridRow row in selectedRows)
                    OpenJobForm(Convert.ToInt32(row.Cells["JobID"].Value));
            }
        }

        /// <summary>
        /// A double-click on an editable column edits that cell; any other column opens the job.
        /// </summary>
        private void neoUltraGridJobHistory_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            UltraGridCell cell = ((UltraGrid)sender).ActiveCell;
            if (cell != null)
            {
                string column = cell.Column.Key;
                if (column != "BeginDate" && column != "EndDate" && column != "Remarks" && column != "IsTemporary")
                    neoUltraGridJobHistory_viewEvent(null, null);
            }
        }

        /// <summary>
        /// Shows the job in an MDI tab, reusing the tab when the job is already open.
        /// </summary>
        private void OpenJobForm(int jobID)
        {
            Orh_Job_Job job;
            using (new NHSession())
            {
                job = new Orh_Job_JobDao().Load(jobID);
            }
            MDIMain mdiMain = (MDIMain)MdiParent;
            string tag = "JobForm-" + jobID;
            foreach (Form childForm in ParentForm.MdiChildren)
            {
                if (childForm.Tag.ToString() == tag)
                {
                    mdiMain.ultraTabbedMdiManager1.TabFromForm(childForm).Reposition(mdiMain.ultraTabbedMdiManager1.ActiveTab, MdiTabPosition.Next);
                    childForm.Activate();
                    return;
                }
            }

            JobForm jobForm = new JobForm(job, false);
            jobForm.Tag = tag;
            jobForm.MdiParent = MdiParent;
            jobForm.WindowState = FormWindowState.Maximized;
            jobForm.Text = job.Name;
            jobForm.Show();
            mdiMain.ultraTabbedMdiManager1.TabFromForm(jobForm).Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
        }

        /// <summary>
        /// Adds one row, flagged "A" and beginning today, for each job chosen in the active job
        /// structure. A job that can't take this employee is refused with its name.
        /// </summary>
        private void neoUltraGridJobHistory_addEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_addEvent", Log.DEBUG);
            TreeDialog tree = new TreeDialog(TreeDialog.Type.ActiveJobsStructure);
            tree.JobsAccepted += new TreeDialog.JobsAcceptHandler(MDITree_JobHistoryJobsAccepted);
            tree.Owner = this;
            tree.ShowDialog();
        }

        private void MDITree_JobHistoryJobsAccepted(object sender, TreeDialog.TreeJobsSelectedEventArgs e)
        {
            Log.Write("ProjectEmployeeForm.MDITree_JobHistoryJobsAccepted", Log.DEBUG);
            _settingJobHistoryData = true;
            // AddRow returns the last row, so rows must be neither grouped nor sorted here.
            neoUltraGridJobHistory.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
            foreach (Orh_Job_Job selectedJob in e.SelectedJobs)
            {
                string parentName = "";
                using (new NHSession())
                {
                    if (!checkAtachEmpToJob(selectedJob.ID))
                    {
                        NeoMessage.ShowInfo(ProjectEmployeeForm_ultraTabControl_tabJobHistory_title,
                            ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", selectedJob.Name));
                        continue;
                    }
                    Orh_Job_Job job = new Orh_Job_JobDao().Load(selectedJob.ID);
                    if (job != null && job.Parent != null)
                        parentName = job.Parent.Name;
                }

                UltraGridRow added = neoUltraGridJobHistory.AddRow();
                neoUltraGridJobHistory.SetRowAddedImage(added);
                added.Cells["JobID"].Value = selectedJob.ID;
                added.Cells["JobName"].Value = selectedJob.Name;
                added.Cells["JobParentName"].Value = parentName;
                added.Cells["BeginDate"].Value = DateTime.Today;
                added.Cells["Flag"].Value = "A";
                SetJobHistoryModified();
            }
            neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            _settingJobHistoryData = false;
        }

        /// <summary>
        /// Rows added and not yet saved are removed outright. Saved rows are kept, flagged "X" and
        /// locked, so UpdateJobHistory can delete them.
        /// </summary>
        private void neoUltraGridJobHistory_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_deleteEvent", Log.DEBUG);
            _settingJobHistoryData = true;
            List<UltraGridRow> rowsList = neoUltraGridJobHistory.GetSelectedRows();
            if (rowsList.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", ProjectEmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in rowsList)
                {
                    if (row.Cells["Flag"].Text == "A")
                    {
                        row.Delete(false);
                    }
                    else
                    {
                        neoUltraGridJobHistory.SetRowDeletedImage(row);
                        row.Cells["Flag"].Value = "X";
                        foreach (UltraGridCell cell in row.Cells)
                            cell.Activation = Activation.Disabled;
                        row.Update();
                        SetJobHistoryModified();
                    }
                }
            }
            _settingJobHistoryData = false;
        }

        private void neoUltraGridJobHistory_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeForm.neoUltraGridJobHistory_exportToExcelEvent", Log.DEBUG);
            _settingJobHistoryData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridJobHistory.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", ProjectEmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        if (File.Exists(saveExcelDialog.FileName))
                            new Process { StartInfo = { FileName = saveExcelDialog.FileName } }.Start();
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, ProjectEmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingJobHistoryData = false;
        }
        #endregion
    }
}
