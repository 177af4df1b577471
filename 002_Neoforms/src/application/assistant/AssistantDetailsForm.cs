/*
 * Shows a fixed dialog that lists employees, jobs or work centers as checkable children under one
 * bold root node in a tree. For each checked employee or job, it opens a card in the main MDI
 * window. The constructors set the list kind and load the localized strings, then build the tree
 * from either domain lists or DataTable rows. Each child's Tag holds "ID-letter", and
 * btnAccept_Click splits it to hand the ID to the card creators. Those creators reuse an open card
 * whose Tag matches or load the entity and open a new one, placing its tab after the active tab. A
 * search panel runs a resumable, case- and accent-insensitive search, and the tree's Excel button
 * exports the child texts.
 */
using System.Windows.Forms;
using System;
using System.Data;
using System.Drawing;
using Neo.Properties;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using System.Diagnostics;
using System.IO;

namespace Neo.forms.application.assistant
{
	/// <summary>
	/// Its state is the list kind, the section and tab to open on employee cards, and the search
	/// resume index. The click handlers read all of it after construction.
	/// </summary>
	public class AssistantDetailsForm : Form
    {
        /// <summary>
        /// Constantes para identificar las secciones a las que acceder desde el asistente
        /// </summary>
        public struct Section
        {
            /// <summary>
            /// These are the values stored in _section and passed to
            /// EmployeeForm.ActivateTabAndSection. CreateEmployeeCard also compares _section with
            /// the literal 2, which equals PROFESSIONAL_INFO.
            /// </summary>
            public const int PERSONAL_INFO = 1;
            public const int PROFESSIONAL_INFO = 2;
            public const int CV_INFO = 3;
            public const int COMPETENCES_INFO = 4;
            public const int SALARY_INFO = 5;
            public const int COSTS_INFO = 6;
        }

        /// <summary>
        /// Constantes para identificar las pestañas a las que acceder desde el asistente
        /// </summary>
        public struct TabKey
        {
            /// <summary>
            /// These are the values stored in _tabKey and sent along with _section to employee
            /// cards. CONTRACTS_TAB, paired with section 2, makes a newly opened card call
            /// RefreshData.
            /// </summary>
            public const string PERSONALINFO_TAB = "PERSONALINFO";
            public const string FILESPERSONAL_TAB = "FILESPERSONAL";
            public const string PROFESSIONALINFO_TAB = "PROFESSIONALINFO";
            public const string JOBHISTORY_TAB = "JOBHISTORY";
            public const string FILESPROFESSIONAL_TAB = "FILESPROFESSIONAL";
            public const string CONTRACTS_TAB = "CONTRACTS";
            public const string QUALIFICATIONS_TAB = "QUALIFICATIONS";
            public const string LANGUAGES_TAB = "LANGUAGES";
            public const string EXTEXPERIENCE_TAB = "EXTEXPERIENCE";
            public const string REMARKS_TAB = "REMARKS";
            public const string FILESCV_TAB = "FILESCV";
            public const string COMPETENCES_TAB = "COMPETENCES";
            public const string FILESCOMPETENCES_TAB = "FILESCOMPETENCES";
            public const string COMPETENCESCHART_TAB = "COMPETENCESCHART";
            public const string DEVELOPMENTPLAN_TAB = "DEVELOPMENTPLAN";
            public const string FILESSALARY_TAB = "FILESSALARY";
            public const string SALARY_TAB = "SALARY";
            public const string SALARYCHART_TAB = "SALARYCHART";
            public const string COSTS_TAB = "COSTS";
            public const string FILESCOSTS_TAB = "FILESCOSTS";
        }

        /// <summary>
        /// Enum para saber que tipo de datos se muestran en este formulario
        /// </summary>
        public enum Type { Employees = 1, Jobs = 2, WorkCenter = 3 }
        /// <summary>
        /// Set once by each constructor. It selects which card btnAccept_Click opens and which
        /// default file name the Excel export proposes. WorkCenter opens no card.
        /// </summary>
        private Type _type;
        /// <summary>
        /// Index among the root's children where the next search scan starts. It becomes hit index
        /// + 1 after a match and returns to 0 on any text edit or when a scan finds nothing.
        /// </summary>
        private int _indexLastFinded;
        /// <summary>
        /// The two list constructors keep these defaults; only the DataTable constructor replaces
        /// them with its section and tabKey arguments.
        /// </summary>
        private int _section = Section.PERSONAL_INFO;
        private string _tabKey = TabKey.PERSONALINFO_TAB;

        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoUltraTree neoUltraTree1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAccept;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.PictureBox btnCloseSearchPanel;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.TextBox tbSearch;
        private System.Windows.Forms.Button btnSearch;

        #region i18n

        /// <summary>
        /// Filled by InitializeLabels; every string field below is read later by LoadI18N, the
        /// constructors or the tree loaders.
        /// </summary>
        private System.Resources.ResourceManager rm;
        string AssistantDetailsForm_lbl_lblTitle_Employees;
        string AssistantDetailsForm_lbl_lblTitle_Jobs;
        string AssistantDetailsForm_btn_btnCancel;
        string AssistantDetailsForm_btn_btnAccept;
        string AssistantDetailsForm_btn_btnCancel_Tooltip;
        string AssistantDetailsForm_btn_btnAccept_Tooltip;
        string AssistantDetailsForm_str_checkNodes;
        string AssistantDetailsForm_str_strEnterTextToSearch;
        string AssistantDetailsForm_str_strNoMoreMatchesFound;
        string AssistantDetailsForm_str_strNoMatchesFound;
        string AssistantDetailsForm_str_strErrorExportToExcel;
        string AssistantDetailsForm_str_strConfirmOpenExcelFile;
        string AssistantDetailsForm_lbl_lblTitle;
        string AssistantDetailsForm_lbl_lblTitle_WorkCenters;
        string AssistantDetailsForm_lbl_lblWorkCentersNumber;
        string AssistantDetailsForm_lbl_lblEmployeesNumber;
        string AssistantDetailsForm_lbl_lblJobsNumber;
        string AssistantDetailsForm_btn_btnSearch;
        string AssistantDetailsForm_lbl_lblSearch;
        string AssistantDetailsForm_lbl_lblCloseSearch;
        string AssistantDetailsForm_btn_btnSearch_Tooltip;

        #endregion

        /// <summary>
        /// Loads the assembly named "labels" and reads each string under a key equal to the field's
        /// own name. Every constructor calls this before LoadI18N and the tree loaders, which read
        /// these fields. The *Number strings carry a "$1" placeholder that the loaders replace with
        /// a row count.
        /// </summary>
        private void InitializeLabels()
        {
            System.Reflection.Assembly labelsAssembly = System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", labelsAssembly);
            if (rm != null)
            {
                AssistantDetailsForm_lbl_lblTitle_Employees = rm.GetString("AssistantDetailsForm_lbl_lblTitle_Employees");
                AssistantDetailsForm_lbl_lblTitle_Jobs = rm.GetString("AssistantDetailsForm_lbl_lblTitle_Jobs");
                AssistantDetailsForm_btn_btnCancel = rm.GetString("AssistantDetailsForm_btn_btnCancel");
                AssistantDetailsForm_btn_btnAccept = rm.GetString("AssistantDetailsForm_btn_btnAccept");
                AssistantDetailsForm_btn_btnCancel_Tooltip = rm.GetString("AssistantDetailsForm_btn_btnCancel_Tooltip");
                AssistantDetailsForm_btn_btnAccept_Tooltip = rm.GetString("AssistantDetailsForm_btn_btnAccept_Tooltip");
                AssistantDetailsForm_str_checkNodes = rm.GetString("AssistantDetailsForm_str_checkNodes");
                AssistantDetailsForm_str_strEnterTextToSearch = rm.GetString("AssistantDetailsForm_str_strEnterTextToSearch");
                AssistantDetailsForm_str_strNoMoreMatchesFound = rm.GetString("AssistantDetailsForm_str_strNoMoreMatchesFound");
                AssistantDetailsForm_str_strNoMatchesFound = rm.GetString("AssistantDetailsForm_str_strNoMatchesFound");
                AssistantDetailsForm_str_strConfirmOpenExcelFile = rm.GetString("AssistantDetailsForm_str_strConfirmOpenExcelFile");
                AssistantDetailsForm_str_strErrorExportToExcel = rm.GetString("AssistantDetailsForm_str_strErrorExportToExcel");
                AssistantDetailsForm_lbl_lblTitle = rm.GetString("AssistantDetailsForm_lbl_lblTitle");
                AssistantDetailsForm_lbl_lblTitle_WorkCenters = rm.GetString("AssistantDetailsForm_lbl_lblTitle_WorkCenters");
                AssistantDetailsForm_lbl_lblWorkCentersNumber = rm.GetString("AssistantDetailsForm_lbl_lblWorkCentersNumber");
                AssistantDetailsForm_lbl_lblEmployeesNumber = rm.GetString("AssistantDetailsForm_lbl_lblEmployeesNumber");
                AssistantDetailsForm_lbl_lblJobsNumber = rm.GetString("AssistantDetailsForm_lbl_lblJobsNumber");
                AssistantDetailsForm_btn_btnSearch = rm.GetString("AssistantDetailsForm_btn_btnSearch");
                AssistantDetailsForm_lbl_lblSearch = rm.GetString("AssistantDetailsForm_lbl_lblSearch");
                AssistantDetailsForm_lbl_lblCloseSearch = rm.GetString("AssistantDetailsForm_lbl_lblCloseSearch");
                AssistantDetailsForm_btn_btnSearch_Tooltip = rm.GetString("AssistantDetailsForm_btn_btnSearch_Tooltip");
            }
        }
        /// <summary>
        /// Pushes the loaded strings onto the form title, buttons, label and tooltips. The
        /// constructors then overwrite Text with a title for the list kind whenever the type is one
        /// of the three enum values.
        /// </summary>
        private void LoadI18N()
        {
            Text = AssistantDetailsForm_lbl_lblTitle;
            btnCancel.Text = AssistantDetailsForm_btn_btnCancel;
            btnAccept.Text = AssistantDetailsForm_btn_btnAccept;
            btnSearch.Text = AssistantDetailsForm_btn_btnSearch;
            lblSearch.Text = AssistantDetailsForm_lbl_lblSearch;
            toolTip1.SetToolTip(btnCancel, AssistantDetailsForm_btn_btnCancel_Tooltip);
            toolTip1.SetToolTip(btnAccept, AssistantDetailsForm_btn_btnAccept_Tooltip);
            toolTip1.SetToolTip(btnCloseSearchPanel, AssistantDetailsForm_lbl_lblCloseSearch);
            toolTip1.SetToolTip(btnSearch, AssistantDetailsForm_btn_btnSearch_Tooltip);
        }

        /// <summary>
        /// Each regex matches one lowercase acute vowel. btnSearch_Click lowercases first and then
        /// runs all five on both the typed text and every node text, so "Á" and "a" end up equal.
        /// They are compiled once per form because the search runs them for every child node.
        /// </summary>
        readonly System.Text.RegularExpressions.Regex replace_a_Accents = new System.Text.RegularExpressions.Regex("[á]", System.Text.RegularExpressions.RegexOptions.Compiled);
        readonly System.Text.RegularExpressions.Regex replace_e_Accents = new System.Text.RegularExpressions.Regex("[é]", System.Text.RegularExpressions.RegexOptions.Compiled);
        readonly System.Text.RegularExpressions.Regex replace_i_Accents = new System.Text.RegularExpressions.Regex("[í]", System.Text.RegularExpressions.RegexOptions.Compiled);
        readonly System.Text.RegularExpressions.Regex replace_o_Accents = new System.Text.RegularExpressions.Regex("[ó]", System.Text.RegularExpressions.RegexOptions.Compiled);
        readonly System.Text.RegularExpressions.Regex replace_u_Accents = new System.Text.RegularExpressions.Regex("[ú]", System.Text.RegularExpressions.RegexOptions.Compiled);

        /// <summary>
        /// Employee list version: _section and _tabKey keep their defaults, so cards open on the
        /// personal info tab. LoadEmployeeTree sorts the passed list in place, which changes the
        /// caller's list order.
        /// </summary>
        public AssistantDetailsForm(List<Orh_Emp_Employee> empsList)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _type = Type.Employees;
            Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
            Text = AssistantDetailsForm_lbl_lblTitle_Employees;
            LoadEmployeeTree(empsList);
        }

        /// <summary>
        /// Job list version: sets the folder icon and job title, then builds the tree from the
        /// list, which LoadJobsTree sorts in place by name.
        /// </summary>
        public AssistantDetailsForm(List<Orh_Job_Job> jobsList)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _type = Type.Jobs;
            Icon = Neo.Properties.Resources._16_FOLDER_ICO;
            Text = AssistantDetailsForm_lbl_lblTitle_Jobs;
            LoadJobsTree(jobsList);
        }

        /// <summary>
        /// The DataTable version needs type-specific columns: JobName/JobID for Jobs,
        /// EmpSurname/EmpName/EmpID for Employees, and WorkCenterName for WorkCenter. Rows appear
        /// in table order without sorting. The section and tabKey arguments go to every employee
        /// card opened later.
        /// </summary>
        public AssistantDetailsForm(Type type, DataTable data, int section, string tabKey)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            _type = type;
            _section = section;
            _tabKey = tabKey;
            if (type == Type.Jobs)
            {
                Icon = Neo.Properties.Resources._16_FOLDER_ICO;
                Text = AssistantDetailsForm_lbl_lblTitle_Jobs;
                LoadJobsTree(data);
            }
            if (type == Type.Employees)
            {
                Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
                Text = AssistantDetailsForm_lbl_lblTitle_Employees;
                LoadEmployeeTree(data);
            }
            if (type == Type.WorkCenter)
            {
                Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
                Text = AssistantDetailsForm_lbl_lblTitle_WorkCenters;
                LoadWorkCenterTree(data);                
                // Work center nodes carry no Tag and no checkbox, and btnAccept_Click has no
                // WorkCenter case, so hiding the button leaves only viewing, search and export.
                btnAccept.Visible = false; //Avoid open sub entities
            }

        }

        #region Load trees

        /// <summary>
        /// Builds one root tagged "0-R" whose text is the jobs-number label with "$1" replaced by
        /// the count; for 12 jobs, "$1" becomes "12". Children are sorted by Name ascending through
        /// the DAO comparer and tagged "ID-J". For example, job 57 gives "57-J", which
        /// btnAccept_Click splits on '-' to get 57.
        /// </summary>
        private void LoadJobsTree(List<Orh_Job_Job> jobsList)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode myRootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            myRootNode.Text = AssistantDetailsForm_lbl_lblJobsNumber.Replace("$1", jobsList.Count.ToString());
            myRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            myRootNode.Tag = "0-R";
            myRootNode.Expanded = true;
            myRootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

            jobsList.Sort(new Orh_Job_JobDao().GetComparer("Name", "ASC"));
            foreach (Orh_Job_Job item in jobsList)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-J";
                node.Override.NodeStyle = NodeStyle.CheckBox;
                node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                myRootNode.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(myRootNode);
        }

        /// <summary>
        /// Same root and child shape as the list version, but it takes text from JobName and the ID
        /// from JobID in row order. A 0-row table still produces the root, with "$1" replaced by
        /// "0".
        /// </summary>
        private void LoadJobsTree(DataTable jobsData)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode myRootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            myRootNode.Text = AssistantDetailsForm_lbl_lblJobsNumber.Replace("$1", jobsData.Rows.Count.ToString());
            myRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            myRootNode.Tag = "0-R";
            myRootNode.Expanded = true;
            myRootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            foreach (DataRow item in jobsData.Rows)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                node.Text = item["JobName"].ToString();
                node.Tag = item["JobID"].ToString() + "-J";
                node.Override.NodeStyle = NodeStyle.CheckBox;
                node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                myRootNode.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(myRootNode);
        }

        /// <summary>
        /// Uses the first open MDIMain as the parent. If a child form already has Tag
        /// "JobForm-&lt;id&gt;", its tab is moved after the active tab and activated, so no
        /// duplicate card opens. Otherwise the job is loaded fresh, and a maximized JobForm is
        /// shown only when Load returns non-null.
        /// </summary>
        private void CreateJobCard(int jobID)
        {
            MDIMain parentForm = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is MDIMain)
                {
                    parentForm = (MDIMain)f;
                    break;
                }
            }

            // Read before any card is activated or shown, so every card opened in one accept pass
            // is positioned relative to the tab that was current on entry.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab tabActive = parentForm.ultraTabbedMdiManager1.ActiveTab;

            bool isActivated = false;
            string formTag = "JobForm-" + jobID;
            foreach (var item in parentForm.MdiChildren)
            {
                if (item.Tag.ToString() == formTag) // Comprobar si la ficha que queremos abrir ya está abierta
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab th = parentForm.ultraTabbedMdiManager1.TabFromForm(item);
                    th.Reposition(tabActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
                    item.Activate();
                    isActivated = true;                 
                    break;
                }
            }
            
            if (!isActivated)
            {
                //Get last version of Job
                Orh_Job_Job job;
                // The session exists only around Load. The loaded job is used to build the form
                // after the session has been disposed.
                using (var s=new IntegraDBAccess.Core.NHSession())
                {
                   job = new Orh_Job_JobDao().Load(jobID);
                 }

                if (null != job)
                {
                    Neo.forms.orh.job.JobForm jForm = new Neo.forms.orh.job.JobForm(job, false);
                    jForm.Text = job.Name;
                    jForm.MdiParent = parentForm;
                    jForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    jForm.Tag = formTag;
                    jForm.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab t = parentForm.ultraTabbedMdiManager1.TabFromForm(jForm);
                    // The tab can only be looked up after Show, and it is then moved right after
                    // the tab captured on entry.
                    t.Reposition(tabActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
                }
            }
        }

        /// <summary>
        /// Follows the same reuse-or-open flow as CreateJobCard, keyed by
        /// "EmployeeForm-&lt;id&gt;". A reused card is also sent ActivateTabAndSection with this
        /// dialog's _section and _tabKey, so it jumps to the requested tab. A new card gets the
        /// same call before Show and is titled "Surname, Name".
        /// </summary>
        private void CreateEmployeeCard(int empID)
        {
            MDIMain parentForm = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is MDIMain)
                {
                    parentForm = (MDIMain)f;
                    break;
                }
            }

            Infragistics.Win.UltraWinTabbedMdi.MdiTab tabActive = parentForm.ultraTabbedMdiManager1.ActiveTab;

            bool isActivated = false;
            string formTag = "EmployeeForm-" + empID;
            foreach (var item in parentForm.MdiChildren)
            {
                if (item.Tag.ToString() == formTag) // Check if file open
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab th = parentForm.ultraTabbedMdiManager1.TabFromForm(item);
                    th.Reposition(tabActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
                    item.Activate();
                    ((Neo.forms.orh.employee.EmployeeForm)item).ActivateTabAndSection(_section, _tabKey);
                    isActivated = true;
                    break;
                }
            }

            if (!isActivated)
            {
                Orh_Emp_Employee emp;
                using (var s=new IntegraDBAccess.Core.NHSession())
                {
                    emp = new Orh_Emp_EmployeeDao().Load(empID);
                }

                if (null != emp)
                {
                    Neo.forms.orh.employee.EmployeeForm empForm = new Neo.forms.orh.employee.EmployeeForm(emp);
                    empForm.MdiParent = parentForm;
                    empForm.WindowState = FormWindowState.Maximized;
                    empForm.Text = emp.Surname + ", " + emp.Name;
                    empForm.Tag = formTag;
                    empForm.ActivateTabAndSection(_section, _tabKey);
                    empForm.Show();

                    //Refrescar datos de la ficha si es preciso
                    if (_section == 2 && _tabKey == TabKey.CONTRACTS_TAB)
                    {
                        // Only the pair section 2 with CONTRACTS_TAB reloads the new card after
                        // Show; every other section/tab pair skips RefreshData.
                        empForm.RefreshData(); 
                    }

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab t = parentForm.ultraTabbedMdiManager1.TabFromForm(empForm);
                    t.Reposition(tabActive, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);                    
                }
            }
        }

        /// <summary>
        /// Sorts the list in place by Surname ascending, shows each child as "Surname, Name" and
        /// tags it "ID-E". For example, employee 42 "Ruiz, Ana" gives Tag "42-E" and opens card tag
        /// "EmployeeForm-42".
        /// </summary>
        private void LoadEmployeeTree(List<Orh_Emp_Employee> empsList)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode myRootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            myRootNode.Text = AssistantDetailsForm_lbl_lblEmployeesNumber.Replace("$1", empsList.Count.ToString());
            myRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            myRootNode.Tag = "0-R";
            myRootNode.Expanded = true;
            myRootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_GREEN);


            empsList.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
            foreach (Orh_Emp_Employee item in empsList)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                node.Text = item.Surname + ", " + item.Name;
                node.Tag = item.ID.ToString() + "-E";
                node.Override.NodeStyle = NodeStyle.CheckBox;
                node.LeftImages.Add(Neo.Properties.Resources._16_USER_GREEN);
                myRootNode.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(myRootNode);
        }

        /// <summary>
        /// Row-order version that builds each child from the EmpSurname, EmpName and EmpID columns;
        /// the root text counts the table's rows.
        /// </summary>
        private void LoadEmployeeTree(DataTable empsData)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode myRootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            myRootNode.Text = AssistantDetailsForm_lbl_lblEmployeesNumber.Replace("$1", empsData.Rows.Count.ToString());
            myRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            myRootNode.Tag = "0-R";
            myRootNode.Expanded = true;
            myRootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER_USER_GREEN);
            foreach (DataRow item in empsData.Rows)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                node.Text = item["EmpSurname"].ToString() + ", " + item["EmpName"].ToString();
                node.Tag = item["EmpID"].ToString() + "-E";
                node.Override.NodeStyle = NodeStyle.CheckBox;
                node.LeftImages.Add(Neo.Properties.Resources._16_USER_GREEN);
                myRootNode.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(myRootNode);

        }

        /// <summary>
        /// Children use the Standard style, so they have no checkbox, and they get no Tag or image.
        /// The root's "$1" is replaced by the row count.
        /// </summary>
        private void LoadWorkCenterTree(DataTable data)
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode myRootNode = new Infragistics.Win.UltraWinTree.UltraTreeNode();
            myRootNode.Text = AssistantDetailsForm_lbl_lblWorkCentersNumber.Replace("$1", data.Rows.Count.ToString());
            myRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            myRootNode.Tag = "0-R";
            myRootNode.Expanded = true;
            myRootNode.LeftImages.Add(Neo.Properties.Resources._16_TOOLS);
            foreach (DataRow item in data.Rows)
            {
                Infragistics.Win.UltraWinTree.UltraTreeNode node = new Infragistics.Win.UltraWinTree.UltraTreeNode();
                node.Text = item["WorkCenterName"].ToString();
                node.Override.NodeStyle = NodeStyle.Standard; //Avoid open sub entities
                myRootNode.Nodes.Add(node);
            }
            neoUltraTree1.RootNodes.Add(myRootNode);
        }

        #endregion

        /// <summary>
        /// The wait cursor is raised here and lowered on every return path. With nothing checked,
        /// it shows a hint and leaves the dialog open. Otherwise it opens a card per checked child
        /// in tree order and then closes the dialog with DialogResult.Yes.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            List<Infragistics.Win.UltraWinTree.UltraTreeNode> checkedNodes = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
            // Only direct children of the first root node are scanned; the root itself has no
            // checkbox.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
                if (node.CheckedState == System.Windows.Forms.CheckState.Checked) checkedNodes.Add(node);

            if (checkedNodes.Count == 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, AssistantDetailsForm_str_checkNodes);
                Program.DecWaitCursor();
                return;
            }
            
            //Check max number of tabs reached
            MDIMain parentForm = null;
            foreach (Form f in Application.OpenForms)
            {
                if (f is MDIMain)
                {
                    parentForm = (MDIMain)f;
                    break;
                }
            }
            
            // The list built above serves only the empty check. This loop re-reads CheckedState in
            // tree order and asks MDIMain before each card whether the tab limit has been hit.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode check in neoUltraTree1.RootNodes[0].Nodes)
            {
                if (check.CheckedState == System.Windows.Forms.CheckState.Checked)
                {
                    //Check if max tabs open reached
                    if (parentForm.MaxTabsOpenedReached())
                    {
                        // Stopping here sets no DialogResult and does not close, so the cards
                        // already opened stay open and the dialog remains showing.
                        Program.DecWaitCursor();
                        return;
                    }

                    switch (_type)
                    {
                        case Type.Employees:
                            // For Tag "42-E", Split('-')[0] is "42", giving 42.
                            int empID = Convert.ToInt32(check.Tag.ToString().Split('-')[0]);
                            CreateEmployeeCard(empID);
                            break;
                        case Type.Jobs:
                            int jobID = Convert.ToInt32(check.Tag.ToString().Split('-')[0]);
                            CreateJobCard(jobID);
                            break;
                        // WorkCenter lands here and opens nothing.
                        default:
                            break;
                    }
                }
            }

            Program.DecWaitCursor();

            // Yes is set only when the loop ran through every checked node without hitting the tab
            // limit.
            DialogResult = DialogResult.Yes;
            Close();
        }

        /// <summary>
        /// Closes without setting DialogResult, unlike the accept path.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wired to the tree toolbar's find button. Because the tree is docked at the top and the
        /// hidden panel sits over its bottom edge, showing the panel shrinks the tree by the panel
        /// height and hiding it grows the tree back. Clearing the text fires TextChanged, which
        /// restarts the search from the first child.
        /// </summary>
        private void neoUltraTree1_findClick(object sender, EventArgs e)
        {
            panelSearch.Visible = !panelSearch.Visible;
            if (panelSearch.Visible)
            {
                neoUltraTree1.Height = neoUltraTree1.Height - panelSearch.Height;
                tbSearch.Text = "";
                tbSearch.Focus();
            }
            else
            {
                neoUltraTree1.Height = neoUltraTree1.Height + panelSearch.Height;
            }
        }

        /// <summary>
        /// The close picture box sits inside the panel, so this only runs while the panel is
        /// visible; it restores the height that findClick took from the tree.
        /// </summary>
        private void btnCloseSearchPanel_Click(object sender, EventArgs e)
        {
            panelSearch.Visible = false;
            neoUltraTree1.Height = neoUltraTree1.Height + panelSearch.Height;
        }

        /// <summary>
        /// The term is lowercased, trimmed and stripped of acute accents, and the scan starts at
        /// _indexLastFinded, selecting the first child whose normalized text contains it. Example
        /// with children "Álvarez", "García", "Garcés" and term "gar": the first click selects
        /// index 1 and stores 2, and the second selects index 2 and stores 3. The third finds
        /// nothing, shows "no more matches" and resets to 0, so the next click wraps to the top.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            string textToSearch = tbSearch.Text.ToLower().Trim();
            textToSearch = replace_a_Accents.Replace(textToSearch, "a");
            textToSearch = replace_e_Accents.Replace(textToSearch, "e");
            textToSearch = replace_i_Accents.Replace(textToSearch, "i");
            textToSearch = replace_o_Accents.Replace(textToSearch, "o");
            textToSearch = replace_u_Accents.Replace(textToSearch, "u");

            // Whitespace-only input also ends here because of the Trim above.
            if (textToSearch == "")
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, AssistantDetailsForm_str_strEnterTextToSearch);
                return;
            }

            bool found = false;
            for (int i = _indexLastFinded; i < neoUltraTree1.RootNodes[0].Nodes.Count; i++)
            {
                var node = neoUltraTree1.RootNodes[0].Nodes[i];
                // Both the node text and the typed text are lowered and stripped of acute accents.
                // So "garcia" matches a node "García", which becomes "garcia" here.
                string scannedText = node.Text.ToLower();
                // reemplazar vocales con acentos para que coincidan con las que no tienen (se usa el método replace de lo contrario da problemas al escribir)
                scannedText = replace_a_Accents.Replace(scannedText, "a");
                scannedText = replace_e_Accents.Replace(scannedText, "e");
                scannedText = replace_i_Accents.Replace(scannedText, "i");
                scannedText = replace_o_Accents.Replace(scannedText, "o");
                scannedText = replace_u_Accents.Replace(scannedText, "u");
                if (scannedText.Contains(textToSearch))
                {
                    // Clearing first keeps only the hit selected, even though the tree allows
                    // multiple selection.
                    neoUltraTree1.SelectedNodes.Clear();
                    node.Selected = true;
                    node.Parent.Expanded = true;

                    _indexLastFinded = i + 1; //avoid process last finded again

                    node.BringIntoView();
                    found = true;
                    break;
                }
            }

            // A miss starting from 0 means nothing matches anywhere. A miss starting later means
            // earlier hits exist but none follow, so a different message is shown; both cases
            // reset the index.
            if (!found && _indexLastFinded == 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, AssistantDetailsForm_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!found)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, AssistantDetailsForm_str_strNoMoreMatchesFound);
                _indexLastFinded = 0;
            }

            Program.DecWaitCursor();
        }

        /// <summary>
        /// Any edit invalidates the resume point, so the next search scans from the first child.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            _indexLastFinded = 0;
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, which runs the same search as the button.
            if (e.KeyValue == 13)
            {
                btnSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Wired to the tree toolbar's Excel button. It proposes a desktop file named for the list
        /// kind and returns if the dialog is cancelled. It then writes one root child per row in
        /// column 0 of sheet "hoja1", in tree order and without the root text, and saves. If the
        /// user agrees, it starts a process on the saved path; any exception in the whole sequence
        /// shows one generic error.
        /// </summary>
        private void neoUltraTree1_excelClick(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.Filter = "Excel(*.xls)|*.xls";

                // Specify the starting location ad the filename.
                SaveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                switch (_type)
                {
                    case Type.Employees:
                        SaveFileDialog1.FileName = "empleados.xls";
                        break;
                    case Type.Jobs:
                        SaveFileDialog1.FileName = "puestos.xls";
                        break;
                    case Type.WorkCenter:
                        SaveFileDialog1.FileName = "centrosTrabajo.xls";
                        break;
                    default:
                        break;
                }

                //Abrir solo si se confirma la grabación del archivo
                if (SaveFileDialog1.ShowDialog() != DialogResult.OK)
                    return;

                Infragistics.Excel.Workbook wb = new Infragistics.Excel.Workbook();
                Infragistics.Excel.Worksheet worksheet = wb.Worksheets.Add("hoja1");
                // Row index, so the first child goes to row 0, the second to row 1, and so on.
                int i = 0;
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in neoUltraTree1.RootNodes[0].Nodes)
                {
                    worksheet.Rows[i].Cells[0].Value = node.Text;
                    i++;
                }

                wb.Save(SaveFileDialog1.FileName);
                
                
                if (NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName, "", AssistantDetailsForm_str_strConfirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The process is only started when the saved file exists at the chosen path.
                    if (File.Exists(SaveFileDialog1.FileName))
                        new System.Diagnostics.Process() { StartInfo = { FileName = @"" + SaveFileDialog1.FileName } }.Start();
                }
            }
            catch
            {
                NeoUtils.NeoMessage.ShowError(Program.AppName, AssistantDetailsForm_str_strErrorExportToExcel);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the tooltip, before the base
        /// form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 432x456 fixed-border dialog. The tree is docked at the top, 419 high, with
        /// only its find and Excel toolbar buttons shown. The hidden 31-high search panel starts at
        /// y=387 and covers the tree's bottom edge until findClick shrinks the tree. The texts set
        /// here are replaced by LoadI18N and the constructors.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssistantDetailsForm));
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.btnCloseSearchPanel = new System.Windows.Forms.PictureBox();
            this.lblSearch = new System.Windows.Forms.Label();
            this.tbSearch = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(255, 426);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 0;
            this.btnAccept.Text = "Ver Ficha";
            this.toolTip1.SetToolTip(this.btnAccept, "Ver ficha de los elementos seleccionados");
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(341, 425);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.White;
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = true;
            this.neoUltraTree1.ButtonFindVisible = true;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTree1.HeaderLabel = "";
            this.neoUltraTree1.HeaderLabelVisible = false;
            this.neoUltraTree1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            appearance1.BackColorDisabled = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            _override1.SelectedNodeAppearance = appearance1;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.Override = _override1;
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.Default;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(432, 419);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTree1.TabIndex = 1;
            this.neoUltraTree1.ToolBarVisible = true;
            this.neoUltraTree1.excelClick += new System.EventHandler(this.neoUltraTree1_excelClick);
            this.neoUltraTree1.findClick += new System.EventHandler(this.neoUltraTree1_findClick);
            // 
            // panelSearch
            // 
            this.panelSearch.BackColor = System.Drawing.Color.LightSteelBlue;
            this.panelSearch.Controls.Add(this.btnCloseSearchPanel);
            this.panelSearch.Controls.Add(this.lblSearch);
            this.panelSearch.Controls.Add(this.tbSearch);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Location = new System.Drawing.Point(0, 387);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(433, 31);
            this.panelSearch.TabIndex = 4;
            this.panelSearch.Visible = false;
            // 
            // btnCloseSearchPanel
            // 
            this.btnCloseSearchPanel.BackgroundImage = Neo.Properties.Resources._16_CLOSE;
            this.btnCloseSearchPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCloseSearchPanel.InitialImage = Neo.Properties.Resources._16_CLOSE;
            this.btnCloseSearchPanel.Location = new System.Drawing.Point(2, 7);
            this.btnCloseSearchPanel.Name = "btnCloseSearchPanel";
            this.btnCloseSearchPanel.Size = new System.Drawing.Size(16, 16);
            this.btnCloseSearchPanel.TabIndex = 3;
            this.btnCloseSearchPanel.TabStop = false;
            this.btnCloseSearchPanel.Click += new System.EventHandler(this.btnCloseSearchPanel_Click);
            // 
            // lblSearch
            // 
            this.lblSearch.AutoSize = true;
            this.lblSearch.Location = new System.Drawing.Point(33, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(52, 14);
            this.lblSearch.TabIndex = 2;
            this.lblSearch.Text = "lblSearch";
            // 
            // tbSearch
            // 
            this.tbSearch.Location = new System.Drawing.Point(91, 5);
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new System.Drawing.Size(239, 20);
            this.tbSearch.TabIndex = 1;
            this.tbSearch.TextChanged += new System.EventHandler(this.tbSearch_TextChanged);
            this.tbSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbSearch_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = Neo.Properties.Resources._16_FIND;
            this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnSearch.Location = new System.Drawing.Point(341, 2);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 25);
            this.btnSearch.TabIndex = 0;
            this.btnSearch.Text = "Buscar";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // AssistantDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(432, 456);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panelSearch);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.neoUltraTree1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssistantDetailsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AssistantDetailsForm";
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseSearchPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
