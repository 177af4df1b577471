/*
 * Builds the job-structure explorer's occupant list and opens detail windows from it.
 * CreateOccupantDataTable sorts employee–job links with JobNameComparer, then turns them into a
 * DataTable, and FormatList sets up the explorer grid to show it. Grid and tree events resolve the
 * selected job or employee and open its card as a tab in the parent MDI window; an already open
 * card is reused when its Tag matches. Database access is wrapped in short NHSession scopes.
 * changeEmployeeJob closes an employee's open link to one job and assigns the employee to another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using NeoUtils;
using Neo.forms.application;

namespace Neo.forms.orh.job
{
    public partial class JobStruct : Form
    {
        #region METODOS PARA EL MANEJO DE LA LISTA EN JOBSTRUCT

        /// <summary>
        /// Returns an empty table that has only the seven columns when list is null. The rows
        /// follow the comparer's order, and the same jobID and typeOfList values control both the
        /// ordering and the job-name indentation.
        /// </summary>
        private DataTable CreateOccupantDataTable(List<R_Employee_Job> list, int jobID, int typeOfList)
        {
            DataTable Table = new DataTable();
            
            // Both ID columns are typed as strings, so the grid shows the job and employee IDs as
            // text.
            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "pk_JobIDColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "pk_EmpIDColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "JobNameColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpFullNameColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "EmpCodeColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.DateTime");
            column.ColumnName = "pk_EmpJobBeginDateColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_5;
            Table.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.DateTime");
            column.ColumnName = "EmpJobEndDateColumn";
            column.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
            Table.Columns.Add(column);

            DataRow Row;
            if (list != null)
            {
                // The list passed in is sorted in place before any rows are built, so the table
                // rows follow the comparer's order. List.Sort is not stable, so links to the same
                // job may come out in any order.
                IComparer<R_Employee_Job> myComparer = new JobNameComparer(jobID, typeOfList);
                list.Sort(myComparer);

                foreach (R_Employee_Job i in list)
                {
                    Row = Table.NewRow();
                    Row["pk_JobIDColumn"] = i.JobID;
                    Row["pk_EmpIDColumn"] = i.EmpID;

                    // The display name is the surname, then a comma, then the given name. For
                    // example, Surname "Lopez" and Name "Ana" give "Lopez, Ana".
                    Row["EmpFullNameColumn"] = i.Employee.Surname + ", " + i.Employee.Name;

                    // When _selectedTreeView is 2, every row shows the plain job name, and
                    // typeOfList only affects the sort.
                    if (_selectedTreeView == 2)
                        Row["JobNameColumn"] = i.Job.Name;
                    else
                    {
                        // Other views treat jobID as the selected job. Its own rows always show
                        // the plain name. Rows of other jobs get eight leading spaces when
                        // typeOfList is 3, and the plain name when it is 2. Any other typeOfList
                        // leaves JobNameColumn empty for those rows.
                        if (i.JobID != jobID)
                        {
                            if (typeOfList == 3)
                            {
                                Row["JobNameColumn"] = "        " + i.Job.Name;
                            }
                            else if(typeOfList == 2)
                            {
                                Row["JobNameColumn"] = i.Job.Name;
                            }
                        }
                        else
                            Row["JobNameColumn"] = i.Job.Name;
                    }

                    // Keeps only the text before the first space of the date's string form, which
                    // drops the time part. The DateTime column then converts that text back to a
                    // date.
                    Row["pk_EmpJobBeginDateColumn"] = i.BeginDate.ToString().Split(' ')[0];
                    // An open-ended link, meaning one with no end date, is stored as DBNull so the
                    // grid shows an empty cell.
                    if(i.EndDate != null)
                        Row["EmpJobEndDateColumn"] = i.EndDate.Value.ToString().Split(' ')[0];
                    else
                        Row["EmpJobEndDateColumn"] = DBNull.Value;

                    Table.Rows.Add(Row);
                }
            }

            return Table;
        }

        /// <summary>
        /// Configures the explorer grid after its data source has been filled with a table such as
        /// the one from CreateOccupantDataTable. In the reporting-lines view (_selectedTreeView 1),
        /// the grid is changed only when the first selected node's Tag ends in "0-R"; otherwise the
        /// existing layout is left as it is.
        /// </summary>
        private void FormatList()
        {
            if (_selectedTreeView != 1)
            {
                // Automatic resizing is turned off here, and the columns are sized once with
                // PerformAutoResizeColumns at the end of the branch.
                jobExplorer.explorerGrid.AutoResizeColumns = false;

                // Earlier multiline, grouping, filter and trimming settings are cleared first,
                // because the same grid is reused between views and they would otherwise carry
                // over.
                jobExplorer.explorerGrid.ResetMultilineColumns();
                jobExplorer.explorerGrid.ResetGroupByColumns();
                jobExplorer.explorerGrid.ResetFilteredColumns();
                jobExplorer.explorerGrid.ResetColumnsTrimming();
                jobExplorer.explorerGrid.SetColumnsTrimming(new string[] { "JobNameColumn", "EmpFullNameColumn", "pk_EmpJobBeginDateColumn", "EmpJobEndDateColumn" }, Infragistics.Win.TextTrimming.EllipsisCharacterWithLineLimit);

                jobExplorer.explorerGrid.Grid.DisplayLayout.ClearGroupByColumns();
                // Every column is made read-only, so the list can only be browsed and opened, not
                // edited.
                jobExplorer.explorerGrid.SetColumnsActivation(new string[] { "pk_JobIDColumn", "pk_EmpIDColumn", "EmpFullNameColumn", "EmpCodeColumn", "JobNameColumn", "pk_EmpJobBeginDateColumn", "EmpJobEndDateColumn" }, Activation.NoEdit, true);
                jobExplorer.explorerGrid.ResetHiddenColumns();
                // The ID columns, the employee code and the end date stay in the table for lookups
                // but are hidden. Visible columns are the job, the employee name and the begin
                // date.
                jobExplorer.explorerGrid.SetHiddenColumns(new string[] { "pk_JobIDColumn", "pk_EmpIDColumn", "EmpCodeColumn", "EmpJobEndDateColumn" }, true);

                jobExplorer.explorerGrid.SetColumnsHAlign(new string[] { "pk_EmpJobBeginDateColumn", "EmpJobEndDateColumn" }, Infragistics.Win.HAlign.Center);
                // Turning off merged cells makes a job name that repeats across several occupants
                // show on every row.
                jobExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["JobNameColumn"].MergedCellStyle = MergedCellStyle.Never;

                // The sort is added only when JobNameColumn is not already sorted, so repeated
                // calls do not add it twice or flip an existing sort.
                if (!jobExplorer.explorerGrid.Column("JobNameColumn").Band.SortedColumns.Exists("JobNameColumn"))
                    jobExplorer.explorerGrid.Column("JobNameColumn").Band.SortedColumns.Add("JobNameColumn", true);

                jobExplorer.explorerGrid.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
                jobExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            }
            else
            {
                // ---- SPECIAL CASE: Reporting lines view -----
                // Handle the views when it's the reporting lines view

                if ((jobExplorer.explorerTree != null) && (jobExplorer.explorerTree.SelectedNodes != null) && (jobExplorer.explorerTree.SelectedNodes.Count > 0) && (jobExplorer.explorerTree.SelectedNodes[0] != null) && (jobExplorer.explorerTree.SelectedNodes[0].Tag != null) && (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R")))
                {
                    // The reporting-lines layout shows only the job name. pk_JobIDColumn is kept
                    // hidden so that jobExplorer_gridViewEvent can still read the ID.
                    jobExplorer.explorerGrid.AutoResizeColumns = false;

                    jobExplorer.explorerGrid.ResetMultilineColumns();
                    jobExplorer.explorerGrid.ResetGroupByColumns();
                    jobExplorer.explorerGrid.ResetFilteredColumns();

                    jobExplorer.explorerGrid.Grid.DisplayLayout.ClearGroupByColumns();
                    jobExplorer.explorerGrid.SetColumnsActivation(new string[] { "pk_JobIDColumn", "JobNameColumn" }, Activation.NoEdit, true);
                    jobExplorer.explorerGrid.ResetHiddenColumns();
                    jobExplorer.explorerGrid.SetHiddenColumns(new string[] { "pk_JobIDColumn" }, true);

                    jobExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].Columns["JobNameColumn"].MergedCellStyle = MergedCellStyle.Never;

                    if (!jobExplorer.explorerGrid.Column("JobNameColumn").Band.SortedColumns.Exists("JobNameColumn"))
                        jobExplorer.explorerGrid.Column("JobNameColumn").Band.SortedColumns.Add("JobNameColumn", false);

                    jobExplorer.explorerGrid.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                }
            }
        }        

        #endregion


        #region OTROS METODOS QUE INVOCAN OTRAS PANTALLAS


        /// <summary>
        /// Chooses between two windows. When the company name matches one listed value, or the
        /// WEB_MOD_JOBSTRUCTURE system option equals "Y", and the company is not one of the two
        /// excluded names, the job opens as a tabbed JobForm. Otherwise a modal JobEditForm opens,
        /// and only when _allowEditJobStruct is set.
        /// </summary>
        private void CreateJobCard(Orh_Job_Job job)
        {
            bool webModJobStructure = false;
            using (new NHSession())
            {
                // The system option is read inside its own short session, which closes before any
                // form is shown.
                webModJobStructure = new Gen_SystemOptionDao().EqualValue("WEB_MOD_JOBSTRUCTURE", "Y");
            }

            if ((Program.CompanyName == "CALNEREN" || webModJobStructure) && Program.CompanyName != "SYREREN" && Program.CompanyName != "Bridabex Ixvovo & Asociados, S.L.")
            {
                bool exists = false;

                // The Tag gives each job one window at most. For example, job 42 gets the tag
                // "JobForm-42", and a later request for the same job brings that tab forward
                // instead of opening a new one.
                string jobFormTag = "JobForm-" + job.ID;

                MDIMain infProMDI = (MDIMain)ParentForm;
                foreach (Form f in ParentForm.MdiChildren)
                {
                    if (f.Tag.ToString() == jobFormTag)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(f);
                        // An existing tab is moved next to this form's tab before it is activated,
                        // so it appears beside the explorer.
                        mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        f.Activate();
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    // When the parent MDI window reports that its tab limit is reached, the method
                    // returns without opening anything.
                    if (infProMDI.MaxTabsOpenedReached()) return;

                    JobForm jobForm;
                    // A job with a null Name opens through the constructor with true and gets the
                    // generic title. A named job uses false and shows its own name as the tab
                    // text.
                    if (job.Name == null)
                    {
                        jobForm = new JobForm(job, true);
                        jobForm.Text = JobStruct_lbl_lblJobFormTitle;
                    }
                    else
                    {
                        jobForm = new JobForm(job, false);
                        jobForm.Text = job.Name;
                    }

                    // The MDI parent, the Tag and the window state are set before Show, so the tab
                    // manager can look up the new tab right after it appears.
                    jobForm.MdiParent = ParentForm;
                    jobForm.WindowState = FormWindowState.Maximized;
                    jobForm.Tag = jobFormTag;
                    jobForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(jobForm);
                    mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                }
            }
            else
            {
                if (_allowEditJobStruct)
                {
                    JobEditForm jobEditForm;
                    // A job without a parent passes 0 as the parent ID to the edit form.
                    if (job.Parent != null)
                        jobEditForm = new JobEditForm(ParentForm, job.Parent.ID, job, _selectedStatus, false, false);
                    else
                        jobEditForm = new JobEditForm(ParentForm, 0, job, _selectedStatus, false, false);
                    jobEditForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Opens an employee window as an MDI tab, or reuses one that is already open. When the
        /// company name matches one value, the window is an EmployeeForm. In every other case it is
        /// a ProjectEmployeeForm, which uses its own Tag prefix, so the two kinds never match each
        /// other.
        /// </summary>
        private void ShowEmployeeCard(Orh_Emp_Employee emp)
        {
            if (Program.CompanyName == "CALNEREN")
            {
                bool exists = false;

                // The employee ID goes into the Tag, giving one EmployeeForm per employee. For
                // example, employee 7 gets "EmployeeForm-7".
                string employeeFormTag = "EmployeeForm-" + emp.ID.ToString();

                MDIMain infProMDI = (MDIMain)ParentForm;
                foreach (Form f in ParentForm.MdiChildren)
                {
                    if (f.Tag.ToString() == employeeFormTag)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(f);
                        mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        f.Activate();
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    if (infProMDI.MaxTabsOpenedReached()) return;

                    Neo.forms.orh.employee.EmployeeForm employeeForm = new Neo.forms.orh.employee.EmployeeForm(emp);

                    employeeForm.MdiParent = ParentForm;
                    employeeForm.WindowState = FormWindowState.Maximized;
                    // The tab title uses the same "Surname, Name" format as the occupant list.
                    employeeForm.Text = emp.Surname + ", " + emp.Name;
                    employeeForm.Tag = employeeFormTag;
                    employeeForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(employeeForm);
                    mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                }
            }
            else
            {
                bool exists = false;

                // A different prefix from the one above means a project window for an employee is
                // found and reused separately from any employee window.
                string employeeProjectsTag = "ProjectEmployeeForm-" + emp.ID.ToString();

                MDIMain infProMDI = (MDIMain)ParentForm;
                foreach (Form f in ParentForm.MdiChildren)
                {
                    if (f.Tag.ToString() == employeeProjectsTag)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(f);
                        mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        f.Activate();
                        exists = true;
                        break;
                    }
                }

                if (!exists)
                {
                    Neo.forms.orh.project.ProjectEmployeeForm projEmpForm = new Neo.forms.orh.project.ProjectEmployeeForm(emp);

                    projEmpForm.MdiParent = ParentForm;
                    projEmpForm.WindowState = FormWindowState.Maximized;
                    projEmpForm.Text = emp.Surname + ", " + emp.Name;
                    projEmpForm.Tag = employeeProjectsTag;
                    projEmpForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab mdiTab = infProMDI.ultraTabbedMdiManager1.TabFromForm(projEmpForm);
                    mdiTab.Reposition(infProMDI.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                }
            }
        }

        #endregion

        #region METODOS DEL PATRON DE CARGA FUNCIONAL


        /// <summary>
        /// Returns the first selected tree node, or null when nothing is selected. When several
        /// nodes are selected, the others are ignored.
        /// </summary>
        public UltraTreeNode GetSelectedNode()
        {
            if (jobExplorer.explorerTree.SelectedNodes.Count > 0)
                return jobExplorer.explorerTree.SelectedNodes[0];
            else
                return null;
        }

        /// <summary>
        /// Deselects the first root node before selecting the given node, so the root does not stay
        /// selected next to it. A null node changes nothing.
        /// </summary>
        public void SelectNode(UltraTreeNode node)
        {
            if (node != null)
            {
                jobExplorer.explorerTree.RootNodes[0].Selected = false;
                node.Selected = true;
            }
        }

        /// <summary>
        /// Searches the tree depth-first for the node of jobID. A match needs a Tag ending in "-J"
        /// but not in "0-R", and the text before the first '-' in the Tag must parse to jobID. For
        /// example, Tag "15-J" matches job 15. A matched node's children are not searched. Sibling
        /// branches are still visited by the caller's loop, and nodes that do not match still have
        /// their children searched.
        /// </summary>
        private void LocateJobInNode(int jobID, UltraTreeNode node)
        {
            if (!node.Tag.ToString().EndsWith("0-R") && node.Tag.ToString().EndsWith("-J"))
            {
                if (Convert.ToInt32(node.Tag.ToString().Split('-')[0]) == jobID)
                {
                    // On a match, the node is selected, its parent is expanded so the node is
                    // visible, and the node is saved in _locatedNode for the caller.
                    node.Selected = true;
                    node.Parent.Expanded = true;
                    _locatedNode = node;
                    return;
                }
            }

            foreach (UltraTreeNode childNode in node.Nodes)
            {
                LocateJobInNode(jobID, childNode);
            }

        }

        /// <summary>
        /// Moves an employee from oldJob to newJob as of today. The method finds the employee's
        /// open "EO" link to oldJob (one with a null EndDate), sets its end date to today, and then
        /// asks the DAO to create the new "EO" link starting on the same date.
        /// </summary>
        private void changeEmployeeJob(Orh_Emp_Employee emp, Orh_Job_Job oldJob, Orh_Job_Job newJob)
        {
            List<R_Employee_Job> vinculationList = new List<R_Employee_Job>();

            // Force no time on selected date
            DateTime date = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            // Both lookups use the same filter: link type "EO", no end date, oldJob and this
            // employee. The second lookup, inside the session that does the update, supplies the
            // entity that is changed.
            using (new NHSession())
            {

                Dictionary<string, object> filters = new Dictionary<string, object>();
                filters.Add("ID.Type", "EO");
                filters.Add("EndDate", null);
                filters.Add("ID.JobID", oldJob.ID);
                filters.Add("ID.EmpID", emp.ID);

                vinculationList = new R_Employee_JobDao().ListByProperties(filters);
            }

            using (new NHSession())
            {
                R_Employee_JobDao dao = new R_Employee_JobDao();
                Dictionary<string, object> filters = new Dictionary<string, object>();
                filters.Add("ID.Type", "EO");
                filters.Add("EndDate", null);
                filters.Add("ID.JobID", oldJob.ID);
                filters.Add("ID.EmpID", emp.ID);

                vinculationList = dao.ListByProperties(filters);
                // Only the first matching open link is closed. Its EndDate is today's date
                // converted through the short date string, so it has no time part.
                vinculationList[0].EndDate = date;
                dao.Update(vinculationList[0]);

                // The new assignment starts on the same date the old one ends. The old assignment
                // is already updated by this point, so a false result here reopens it.
                bool resultAssign = new R_Employee_JobDao().AssignEmployeesAndAddCompetences(emp.ID.ToString(), newJob.ID, "EO", date, false, 2);

                // After the rollback, or after a success, the user sees an error or success
                // message. The tree and list are not refreshed here.
                if (!resultAssign)
                {
                    vinculationList[0].EndDate = null;
                    dao.Update(vinculationList[0]);
                    NeoMessage.ShowError(Program.AppName, JobStruct_str_MessageError);
                }
                else
                {
                    NeoMessage.Show(4, Program.AppName, "", JobStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Method that implements 'Functional Loads' pattern. Loads de data into
        /// the controls so that the whole page is consistent.
        /// </summary>
        public void RefreshForm()
        {
            // Refill the tree view and put the correct view, and
            // if there is a subview for a node, put it too.
            RefreshTree();

            // Refill the list grid with the information selected.
            RefreshList();
        }        

        #endregion

        #region EVENTOS
        
        private void JobStruct_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a job card for each selected grid row that has a pk_JobIDColumn. The wait cursor
        /// is raised once before the loop and lowered once after it.
        /// </summary>
        private void jobExplorer_gridViewEvent(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            foreach (UltraGridRow row in jobExplorer.explorerGrid.GetSelectedRows())
            {
                if (row.Cells.Exists("pk_JobIDColumn"))
                {
                    MDIMain infProMDI = (MDIMain)ParentForm;
                    // Reaching the tab limit stops the loop, so rows after that one are skipped.
                    // The break still lets the wait cursor be lowered below.
                    if (infProMDI.MaxTabsOpenedReached()) break;

                    // Each job is loaded by ID in its own session, and only jobs that are found
                    // open a card. CreateJobCard then decides between the tabbed form and the edit
                    // dialog.
                    int jobID = Convert.ToInt32(row.Cells["pk_JobIDColumn"].Value);
                    Orh_Job_Job job;
                    using (new NHSession())
                    {
                        job = new Orh_Job_JobDao().Load(jobID);
                    }

                    if (job != null)
                        CreateJobCard(job);
                }
            }
            Program.DecWaitCursor();
        }

        private void JobStruct_FormClosing(object sender, FormClosingEventArgs e)
        {
            // _desktopAlert is disposed when the form closes, if one exists.
            if (_desktopAlert != null)
                _desktopAlert.Dispose();
        }        

        #endregion

        /// <summary>
        /// Orders employee–job links for CreateOccupantDataTable. With type 3, links to the
        /// selected job come first and all other links follow by job name. Any other type sorts by
        /// job name only. For example, with jobID 7 and links to job 9 "Alpha", job 7 "Zeta" and
        /// job 4 "Beta", the order is Zeta, Alpha, Beta.
        /// </summary>
        private sealed class JobNameComparer : IComparer<R_Employee_Job>
        {
            private int _jobID;
            private int _type;


            public JobNameComparer(int jobID, int type)
            {
                _jobID = jobID;
                _type = type;
            }

            /// <summary>
            /// Two links to the same job always compare as 0, so their relative order depends on
            /// List.Sort. The name comparison uses string.CompareTo, which follows the current
            /// culture.
            /// </summary>
            public int Compare(R_Employee_Job first, R_Employee_Job second)
            {
                int result = 0;
                if (_type == 3)
                {
                    if (first.Job.ID == second.Job.ID)
                        result = 0;
                    else if (first.Job.ID == _jobID)
                        result = -1;
                    else if (second.Job.ID == _jobID)
                        result = 1;
                    else
                        result = first.Job.Name.CompareTo(second.Job.Name);
                }
                else
                    result = first.Job.Name.CompareTo(second.Job.Name);

                return result;

            }
        }

        
    }
}
