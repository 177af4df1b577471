using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application;
using Neo.forms.orh.tree;
using NeoUtils;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// The busy flag stops cell events raised by rebinding from flagging the tab as modified.
        /// </summary>
        private void SetJobHistoryTabData()
        {
            Log.Write("EmployeeForm.SetJobHistoryTabData", Log.DEBUG);
            _settingJobHistoryData = true;
            neoUltraGridJobHistory.AutoResizeColumns = false;
            neoUltraGridJobHistory.DataSource = CreateDataTable_JobHistory();
            FormatJobHistoryList();
            _settingJobHistoryData = false;
        }

        private void SetJobHistoryModified()
        {
            Log.Write("EmployeeForm.SetJobHistoryModified", Log.DEBUG);
            _jobHistoryTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["JOBHISTORY"]);
            SetModified();
        }

        /// <summary>
        /// Rejects an empty begin date and a begin date that is not before the end date, as the
        /// contracts grid does.
        /// </summary>
        private void neoUltraGridJobHistory_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.neoUltraGridJobHistory_beforeCellUpdateEvent", Log.DEBUG);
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
                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        e.Cancel = true;
                    }
                    break;
                case "EndDate":
                    if (!string.IsNullOrEmpty(newValue) &&
                        !string.IsNullOrEmpty(e.Cell.Row.Cells["BeginDate"].Value.ToString()) &&
                        Convert.ToDateTime(e.Cell.Row.Cells["BeginDate"].Value) >= Convert.ToDateTime(newValue))
                    {
                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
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
            Log.Write("EmployeeForm.neoUltraGridJobHistory_afterCellUpdateEvent: Column=" + e.Cell.Column.Key, Log.DEBUG);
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
        /// Opens the job of each selected row.
        /// </summary>
        private void neoUltraGridJobHistory_viewEvent(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.neoUltraGridJobHistory_viewEvent", Log.DEBUG);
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
        /// Adds one row, flagged "A" and beginning today, for each job chosen in the active job
        /// structure. A job that can't take this employee is refused with its name.
        /// </summary>
        private void btnAddJobHistory_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddJobHistory_Click", Log.DEBUG);
            TreeDialog tree = new TreeDialog(TreeDialog.Type.ActiveJobsStructure);
            tree.JobsAccepted += new TreeDialog.JobsAcceptHandler(MDITree_JobHistoryJobsAccepted);
            tree.Owner = this;
            tree.ShowDialog();
        }

        private void MDITree_JobHistoryJobsAccepted(object sender, TreeDialog.TreeJobsSelectedEventArgs e)
        {
            Log.Write("EmployeeForm.MDITree_JobHistoryJobsAccepted", Log.DEBUG);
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
                        NeoMessage.ShowInfo(EmployeeForm_ultraTabControl_tabJobHistory_title,
                            EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob.Replace("$1", selectedJob.Name));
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
        /// locked, so the save can delete them.
        /// </summary>
        private void btnDeleteJobHistory_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteJobHistory_Click", Log.DEBUG);
            _settingJobHistoryData = true;
            List<UltraGridRow> rowsList = neoUltraGridJobHistory.GetSelectedRows();
            if (rowsList.Count > 0 && DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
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

        private void btnExportJobHistory_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportJobHistory_Click", Log.DEBUG);
            _settingJobHistoryData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridJobHistory.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                            new Process {StartInfo = {FileName = saveExcelDialog.FileName}}.Start();
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingJobHistoryData = false;
        }
    }
}
