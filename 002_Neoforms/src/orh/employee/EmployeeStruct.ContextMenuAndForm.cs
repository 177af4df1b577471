/*
 * Provides the context-menu, toolbar and grid handlers of the employee explorer form. Handlers
 * read the selected rows of the explorer grid, load the matching employee or job records, and
 * either open a mailto link or open job forms as tabbed MDI children. Each database read or update
 * runs inside its own NHSession. The menu-opening handler decides which items are shown according
 * to the selected view. Lists of hidden grid columns are saved to per-user configuration options
 * as semicolon-separated text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Documents.Excel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using Neo.forms.application;
using Neo.forms.orh.job;
using ZalnoTra;
using NeoUtils;
using Orh_Emp_EmployeeDao = integradbaccess.DataAccess.Orh_Emp_EmployeeDao;
using Orh_Emp_Employee = integradbaccess.Domain.Orh_Emp_Employee;
using Orh_Job_JobDao = integradbaccess.DataAccess.Orh_Job_JobDao;
using Orh_Job_Job = integradbaccess.Domain.Orh_Job_Job;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeStruct : Form
    {
        #region EVENTOS CONTEXT MENU

        private void contextMenuBtnSendMailProf_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            // Each address is appended with a leading semicolon, and the first character is
            // dropped afterwards. Example: two employees a@x and b@y build ";a@x;b@y", which
            // becomes "a@x;b@y".
            var emails = "";

            foreach (var row in this.employeeExplorer.explorerGrid.GetSelectedRows())
            {
                // Rows without an EmployeeID cell are skipped, so a view lacking that column adds
                // no addresses.
                if (row.Cells.Exists("EmployeeID"))
                {
                    int employeeID = Convert.ToInt32(row.Cells["EmployeeID"].Value);
                    
                    Orh_Emp_Employee employee;
                    using (new NHSession())
                    {
                        employee = new Orh_Emp_EmployeeDao().Load(employeeID);
                    }
                    
                    if (employee != null)
                        emails += ";" + employee.Email;
                }
            }
            // If no employee was found, no mail client is launched.
            if (emails != "")
            {
                emails = emails.Remove(0, 1);
                Process.Start("mailto:" + emails);
            }

            Program.DecWaitCursor();
        }

        private void contextMenuBtnEditJob_Click(object sender, EventArgs e)
        {
            foreach (var row in this.employeeExplorer.explorerGrid.GetSelectedRows())
            {
                if (row.Cells.Exists("JobID"))
                {
                    var jobID = Convert.ToInt32(row.Cells["JobID"].Value);
                    // Rows with a non-positive JobID are skipped. Each valid selected row opens or
                    // focuses its own job tab, so a multi-row selection can open several tabs.
                    if (jobID > 0)
                    {
                        Orh_Job_Job job;
                        using (new NHSession())
                        {
                            job = new Orh_Job_JobDao().Load(jobID);
                        }
                        if (job != null)
                        {
                            CreateJobCard(job);
                        }
                    }
                }
            }
        }

        private void contextMenuStripRigthClick_Opening(object sender, CancelEventArgs e)
        {
            // Both mail items are re-enabled on every opening, because a previous single-row check
            // may have left them disabled.
            contextMenuBtnSendMailProf.Enabled = true;
            contextMenuBtnSendMailPers.Enabled = true;
            // View index 0 offers the mail items and hides job editing; every other view does the
            // reverse.
            if (((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).SelectedIndex == 0)
            {
                contextMenuBtnEditJob.Visible = false;
                contextMenuBtnSendMail.Visible = true;
                // Addresses are checked only for a single selected row; with several rows both
                // mail items stay enabled.
                if (employeeExplorer.explorerGrid.GetSelectedRows().Count == 1)
                {
                    UltraGridRow row = employeeExplorer.explorerGrid.GetSelectedRows()[0];

                    if (string.IsNullOrEmpty(row.Cells["ProfEmail"].Value.ToString()))
                        contextMenuBtnSendMailProf.Enabled = false;

                    if (string.IsNullOrEmpty(row.Cells["PersonalEmail"].Value.ToString()))
                        contextMenuBtnSendMailPers.Enabled = false;
                }
            }
            else
            {
                contextMenuBtnEditJob.Visible = true;
                contextMenuBtnSendMail.Visible = false;
            }
        }

        #endregion

        private void CreateJobCard(Orh_Job_Job job)
        {

            var open = false;
            // The key identifies the job's tab across MDI children. For example, job ID 42 gives
            // "JobForm-42".
            var key = "JobForm-" + job.ID;

            var mdi_main = (MDIMain)ParentForm;
            // This lookup relies on every MDI child having a Tag, because Tag.ToString() is called
            // on each one.
            foreach (var fm in ParentForm.MdiChildren)
            {
                if (fm.Tag.ToString() == key)
                {

                    var thisTab = mdi_main.ultraTabbedMdiManager1.TabFromForm(fm);
                    // An already open job tab is moved directly after this form's tab and
                    // activated, rather than opened a second time.
                    thisTab.Reposition(mdi_main.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);

                    fm.Activate();

                    open = true;
                    break;
                }
            }

            if (!open)
            {
                // When the MDI parent reports its tab limit, the method returns without opening a
                // form.
                if (mdi_main.MaxTabsOpenedReached()) return;
                    
                JobForm jobForm;
                // A job with a null Name is passed true as the second constructor argument. A
                // named job is passed false and takes its name as the window title.
                if (job.Name == null)
                {
                    jobForm = new JobForm(job, true);
                }
                else
                {
                    jobForm = new JobForm(job, false);
                    jobForm.Text = job.Name;
                }
                jobForm.MdiParent = ParentForm;
                jobForm.WindowState = FormWindowState.Maximized;
                // The tag is set so that later calls for the same job find this form in the lookup
                // above.
                jobForm.Tag = key;
                jobForm.Show();

                var thisTab = mdi_main.ultraTabbedMdiManager1.TabFromForm(jobForm);
                // The tab is repositioned after Show, so the new job tab sits next to this form's
                // tab.
                thisTab.Reposition(mdi_main.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
            }
        }

        private void SaveHiddenColumnsDB(int tipo)
        {
            var AuxColumns = "";
            // A tipo of 0 saves the general-data grid's hidden columns. Any other value saves the
            // job-data grid's hidden columns.
            if (tipo == 0)
            {
                // Columnas ocultas de la tabla Gen_ConfigOption
                using (var session = new NHSession())
                {
                    var properties = new Dictionary<string, object>();
                    properties.Add("User", Program.User.User);
                    properties.Add("Name", "EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA");
                    var opcionExistente = new integradbaccess.DataAccess.Gen_ConfigOptionDao().ListByProperties(properties);
                    // The value is updated only when exactly one matching option exists for the
                    // user. With zero or several matches, nothing is saved.
                    if (opcionExistente.Count == 1)
                    {

                        var configOption = opcionExistente[0];

                        foreach (var hiddenColumns in _grid_GENERALDATA_Hidden_Columns)
                        {
                            // Example: hidden columns "Name" and "Phone" build "Name;Phone;", and
                            // trimming gives "Name;Phone". An empty list stores an empty string.
                            AuxColumns = AuxColumns + hiddenColumns + ";";
                        }
                        // elimina ultimo punto y coma
                        if (AuxColumns.Length > 0)
                        {
                            AuxColumns = AuxColumns.Remove(AuxColumns.Length - 1);
                        }
                        configOption.Value = AuxColumns;

                        new integradbaccess.DataAccess.Gen_ConfigOptionDao().Update(configOption);

                    }
                }
            }
            else
            {
                // Columnas ocultas de la tabla Gen_ConfigOption
                using (var session = new NHSession())
                {
                    var properties = new Dictionary<string, object>();
                    properties.Add("User", Program.User.User);
                    properties.Add("Name", "EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA");
                    var opcionExistente = new integradbaccess.DataAccess.Gen_ConfigOptionDao().ListByProperties(properties);
                    if (opcionExistente.Count == 1)
                    {

                        var configOption = opcionExistente[0];

                        // Same joining and trimming as the general-data branch, applied to the
                        // job-data column list.
                        foreach (var hiddenColumns in _grid_JOBDATA_Hidden_Columns)
                        {
                            AuxColumns = AuxColumns + hiddenColumns + ";";
                        }
                        // elimina ultimo punto y coma
                        if (AuxColumns.Length > 0)
                        {
                            AuxColumns = AuxColumns.Remove(AuxColumns.Length - 1);
                        }
                        configOption.Value = AuxColumns;

                        new integradbaccess.DataAccess.Gen_ConfigOptionDao().Update(configOption);
                    }
                }
            }
        }

        private void EmployeeStruct_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing the selection first means the next assignment always changes the first root
            // node from unselected to selected, even when it was already selected.
            employeeExplorer.explorerTree.RootNodes[0].Selected = false;
            employeeExplorer.explorerTree.RootNodes[0].Selected = true;
        }

        private void EmployeeStruct_Load(object sender, EventArgs e)
        {
        }

        #region TOOLBAR EVENTS

        private void explorerToolbar_ToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            // Pressing Enter inside a toolbar tool runs the same search as the search button.
            if (e.KeyValue == (int)Keys.Enter)
            {
                employeeToolBar_buttonSearchClick();
            }
        }
        
        private void employeeExplorer_gridViewEvent(object sender, EventArgs e)
        {
            // The edit handler is invoked with null sender and arguments, so it must not depend on
            // either.
            contextMenuBtnEdit_Click(null, null);
        }
        #endregion
    }
}
