/*
 * Shows a dialog that collects a job name and, optionally, one active employee and a start date,
 * and leaves the result in public controls plus _empIdsList with DialogResult.OK when Accept
 * passes validation. The parameterless constructor opens it for adding a job. The (jobName, jobID)
 * constructor opens it for putting an employee into an existing vacant job: it locks the job box
 * and disables employees who already hold that job. Each constructor must set _formType before
 * LoadI18N, which picks the title from it, and LoadI18N must run before LoadTree, which uses the
 * loaded root label. neoUltraTree1_nodeCheck keeps the tree down to one checked employee, with
 * _changingNodes guarding its own changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTree;
using System.Reflection;
using System.Resources;
using IntegraDBAccess.Core;
using NeoUtils;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using SelectType = Infragistics.Win.UltraWinTree.SelectType;

namespace Neo.forms.application.orgchart
{
	/// <summary>
	/// Summary description for JobEmployeeForm.
	/// </summary>
	public class JobEmployeeForm : System.Windows.Forms.Form
	{
        
        
		
        /// <summary>
        /// Tags set on the root, letter-folder and employee nodes built by LoadTree.
        /// </summary>
        private const string TAG_ROOT = "ROOT";
		private const string TAG_LETTER = "LETTER";
		private const string TAG_EMPLOYEE = "EMPLOYEE";
        
        /// <summary>
        /// Mode values kept in _formType and compared in LoadI18N to choose the title and subtitle.
        /// </summary>
        public const string FORM_TYPE_ADDJOB = "FORM_TYPE_ADDJOB";
        public const string FORM_TYPE_ADDEMPLOYEE_TOVACANTJOB = "FORM_TYPE_ADDEMPLOYEE_TOVACANTJOB";

        //labels
        private System.Resources.ResourceManager rm;

        /// <summary>
        /// Localized texts filled by InitializeLabels; ResourceManager.GetString gives null for a
        /// key the resource does not contain.
        /// </summary>
        private string JobEmployeeForm_lbl_lblActualEmployees;
        private string JobEmployeeForm_btn_btnAccept;
        private string JobEmployeeForm_btn_btnAccept_ToolTip;
        private string JobEmployeeForm_btn_btnCancel;
        private string JobEmployeeForm_btn_btnCancel_Tooltip;
        private string JobEmployeeForm_tittle_addJob;
        private string JobEmployeeForm_lbl_lblJobName;
        
        private string JobEmployeeForm_grpBox_lblJobData;
        private string JobEmployeeForm_grpBox_lblEmployeeData;
        private string JobEmployeeForm_subtitle_addJob;
        private string JobEmployeeForm_str_questionEmployeeNotSelected;
        private string JobEmployeeForm_chkbox_cbSelectEmployees;
        private string JobEmployeeForm_lbl_lblBeginDate;
        private string JobEmployeeForm_str_MustSelectEmployee;
        private string JobEmployeeForm_tittle_addEmployeeToVacantJob;
        private string JobEmployeeForm_subtitle_addEmployeeToVacantJob;
        private string JobEmployeeForm_str_DateNotValid;
        private string JobEmployeeForm_str_EnterJobName;
        private string JobEmployeeForm_chkbox_cbIncludeCompulsoryCompetences;
        

        /// <summary>
        /// Set by each constructor before LoadI18N runs, since the title texts depend on it.
        /// </summary>
        private string _formType = "";

        /// <summary>
        /// Re-entry guard so that check-state changes made inside neoUltraTree1_nodeCheck are not
        /// handled again if they raise the event.
        /// </summary>
        private bool _changingNodes = false;

        /// <summary>
        /// Null until Accept is pressed; then holds the employee IDs parsed from the keys of the
        /// checked tree nodes.
        /// </summary>
        public List<int> _empIdsList; //identifiers of the employees selected
        /// <summary>
        /// Stays -1 in add-job mode; the vacant-job constructor sets it, and it is the JobID filter
        /// in DisableEmployeesAlreadyExistOnJob.
        /// </summary>
        private int _jobID = -1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private ZalnoTra.NeoTitle neoTitle1;
        private GroupBox groupBoxJob;
        private Button btnAccept;
        private Button btnCancel;
        private ToolTip toolTip1;
        private Label lblEmployee;
        public ZalnoTra.NeoTextBox tbJobName;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        public ZalnoTra.NeoDatePicker neoDatePicker1;
        public CheckBox cbSelectEmployees;
        private ZalnoTra.NeoUltraTree neoUltraTree1;
        private Panel panelEmployee;
        public CheckBox cbIncludeCompulsoryCompetences;

        private void InitializeLabels()
        {
           
            // Strings come from the resource set with base name "labels" in the assembly of the
            // same name.
            Assembly ensamblado = Assembly.Load("labels");
            rm = new ResourceManager("labels", ensamblado);
            if (rm != null)
            {
                JobEmployeeForm_lbl_lblActualEmployees = rm.GetString("JobEmployeeForm_lbl_lblActualEmployees");
                JobEmployeeForm_btn_btnAccept = rm.GetString("JobEmployeeForm_btn_btnAccept");
                JobEmployeeForm_btn_btnAccept_ToolTip = rm.GetString("JobEmployeeForm_btn_btnAccept_ToolTip");
                JobEmployeeForm_btn_btnCancel = rm.GetString("JobEmployeeForm_btn_btnCancel");
                JobEmployeeForm_btn_btnCancel_Tooltip = rm.GetString("JobEmployeeForm_btn_btnCancel_Tooltip");
                JobEmployeeForm_tittle_addJob = rm.GetString("JobEmployeeForm_tittle_addJob");
                JobEmployeeForm_lbl_lblJobName = rm.GetString("JobEmployeeForm_lbl_lblJobName");
                JobEmployeeForm_grpBox_lblJobData = rm.GetString("JobEmployeeForm_grpBox_lblJobData");
                JobEmployeeForm_grpBox_lblEmployeeData = rm.GetString("JobEmployeeForm_grpBox_lblEmployeeData");
                JobEmployeeForm_subtitle_addJob = rm.GetString("JobEmployeeForm_subtitle_addJob");
                JobEmployeeForm_str_questionEmployeeNotSelected = rm.GetString("JobEmployeeForm_str_questionEmployeeNotSelected");
                JobEmployeeForm_chkbox_cbSelectEmployees = rm.GetString("JobEmployeeForm_chkbox_cbSelectEmployees");
                JobEmployeeForm_chkbox_cbIncludeCompulsoryCompetences = rm.GetString("JobEmployeeForm_chkbox_cbIncludeCompulsoryCompetences");
                JobEmployeeForm_lbl_lblBeginDate = rm.GetString("JobEmployeeForm_lbl_lblBeginDate");
                JobEmployeeForm_str_MustSelectEmployee = rm.GetString("JobEmployeeForm_str_MustSelectEmployee");
                JobEmployeeForm_tittle_addEmployeeToVacantJob = rm.GetString("JobEmployeeForm_tittle_addEmployeeToVacantJob");
                JobEmployeeForm_subtitle_addEmployeeToVacantJob = rm.GetString("JobEmployeeForm_subtitle_addEmployeeToVacantJob");
                JobEmployeeForm_str_DateNotValid = rm.GetString("JobEmployeeForm_str_DateNotValid");
                JobEmployeeForm_str_EnterJobName = rm.GetString("JobEmployeeForm_str_EnterJobName");
            }
        }

        /// <summary>
        /// Applies the loaded strings to the controls. Text is blanked here and replaced with
        /// Program.AppName later by the constructors.
        /// </summary>
        private void LoadI18N()
        {
            InitializeLabels();
            
            btnAccept.Text = JobEmployeeForm_btn_btnAccept;
            btnCancel.Text = JobEmployeeForm_btn_btnCancel;
            toolTip1.SetToolTip(btnAccept, JobEmployeeForm_btn_btnAccept_ToolTip);
            toolTip1.SetToolTip(btnCancel, JobEmployeeForm_btn_btnCancel_Tooltip);
            groupBoxJob.Text = JobEmployeeForm_grpBox_lblJobData;
            tbJobName.Label = JobEmployeeForm_lbl_lblJobName;
            lblEmployee.Text = JobEmployeeForm_grpBox_lblEmployeeData;
            cbSelectEmployees.Text = JobEmployeeForm_chkbox_cbSelectEmployees;
            cbIncludeCompulsoryCompetences.Text = JobEmployeeForm_chkbox_cbIncludeCompulsoryCompetences;
            neoDatePicker1.Label = JobEmployeeForm_lbl_lblBeginDate;

            if (_formType == JobEmployeeForm.FORM_TYPE_ADDJOB)
            {
                Text = "";
                neoTitle1.Title = JobEmployeeForm_tittle_addJob;
                neoTitle1.Subtitle = JobEmployeeForm_subtitle_addJob;
            }

            if (_formType == JobEmployeeForm.FORM_TYPE_ADDEMPLOYEE_TOVACANTJOB)
            {
                Text = "";
                neoTitle1.Title = JobEmployeeForm_tittle_addEmployeeToVacantJob;
                neoTitle1.Subtitle = JobEmployeeForm_subtitle_addEmployeeToVacantJob;
            }

            Icon = Neo.Properties.Resources._16_USER_GREEN_ADD_ICO;
        }

		/// <summary>
		/// Add-job mode. The designer leaves cbSelectEmployees unchecked, so the employee panel
		/// starts disabled until the user ticks it.
		/// </summary>
		public JobEmployeeForm()
		{
            InitializeComponent();
            _formType = FORM_TYPE_ADDJOB;            
            LoadI18N();
			LoadTree();
            panelEmployee.Enabled = cbSelectEmployees.Checked;
            cbIncludeCompulsoryCompetences.Visible = false;
            // Round-tripping through the short date string drops the time of day, leaving today at
            // midnight, parsed with the current culture.
            neoDatePicker1.Value =  Convert.ToDateTime(DateTime.Now.ToShortDateString());
            Text = Program.AppName;

            // The title image is kept only for one specific Program.CompanyName value.
            if (Program.CompanyName != "CALNEREN")
                neoTitle1.TitleImage = null;

		}

        /// <summary>
        /// Vacant-job mode: the job name is fixed, so the user only picks the employee and the
        /// start date.
        /// </summary>
        public JobEmployeeForm(string jobName, int jobID)
        {
            InitializeComponent();
            _formType = FORM_TYPE_ADDEMPLOYEE_TOVACANTJOB;
            _jobID = jobID;            
            LoadI18N();
            LoadTree();
            // Must follow LoadTree, because it looks up the employee nodes that LoadTree creates.
            DisableEmployeesAlreadyExistOnJob();
            panelEmployee.Enabled = cbSelectEmployees.Checked;
            neoDatePicker1.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            tbJobName.Text = jobName;
            // Setting Checked raises CheckedChanged, which enables the panel; the later explicit
            // Enabled = true gives the same state.
            cbSelectEmployees.Checked = true;
            cbIncludeCompulsoryCompetences.Visible = false;            
            // Disabling the job box stops the user from editing the job name or unticking
            // cbSelectEmployees in this mode.
            groupBoxJob.Enabled = false;
            panelEmployee.Enabled = true;
            Text = Program.AppName;
            if (Program.CompanyName != "CALNEREN")
                neoTitle1.TitleImage = null;
        }

        /// <summary>
        /// Queries R_Employee_Job rows of type "EO" with no EndDate for _jobID and disables the
        /// tree node of each employee found, so that node cannot be checked. Nodes are keyed by
        /// employee ID in LoadTree. An employee with no node, such as one not listed as status 'A',
        /// is skipped because GetNodeByKey returns null.
        /// </summary>
        private void DisableEmployeesAlreadyExistOnJob()
        {
            NHSession NH = new NHSession();

            List<R_Employee_Job> Rs;

            using (NH)
            {
                Dictionary<string, object> querySet;
                querySet = new Dictionary<string, object>();
                querySet.Add("ID.Type", "EO");
                querySet.Add("EndDate", null);
                querySet.Add("ID.JobID", _jobID);

                Rs = new R_Employee_JobDao().ListByProperties(querySet);
            }                       

            TreeNodesCollection nodes = neoUltraTree1.RootNodes[0].Nodes;

            foreach (R_Employee_Job R in Rs)
            {
                UltraTreeNode Node = neoUltraTree1.treeView.GetNodeByKey(R.EmpID.ToString());
                if (Node != null)
                    Node.Enabled = false;                                
            }            
        }

		/// <summary>
		/// Builds root, then one folder per initial, then the employees under their letter, sorted
		/// by surname. The walk only moves forward through the letter folders. Each employee whose
		/// uppercase first surname letter differs from the current folder key advances
		/// actualNodeIndex by exactly one. Example: initials A, B, D with Alonso, Baez, Diaz:
		/// Alonso stays at index 0 (A), Baez moves to 1 (B), Diaz to 2 (D). This needs the initials
		/// list to match, in order, the letters met in the sorted employees.
		/// </summary>
		private void LoadTree()
        {            
            neoUltraTree1.treeView.Override.SelectedNodeAppearance.BackColor = Color.Transparent;
            neoUltraTree1.treeView.Override.SelectedNodeAppearance.ForeColor = Color.Black;
            neoUltraTree1.treeView.BorderStyle = UIElementBorderStyle.Solid;

            List<char> initials = new List<char>();
            List<Orh_Emp_Employee> employees = new List<Orh_Emp_Employee>();

            using (new NHSession())
            {
                initials = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus('A');
                employees = new Orh_Emp_EmployeeDao().ListByStatus('A');
                employees.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname","ASC"));                                    
            }
            neoUltraTree1.RootNodes.Clear();
            // Root caption shows the employee count, e.g. the label followed by " (42)".
            neoUltraTree1.RootNodes.Add(TAG_ROOT, JobEmployeeForm_lbl_lblActualEmployees + " (" + employees.Count + ")").Tag = TAG_ROOT;
            neoUltraTree1.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_GREEN);
            neoUltraTree1.RootNodes[0].Override.NodeSpacingBefore = 4;

            UltraTreeNode node; 
            foreach (char Initial in initials)
            {
                // The letter is both key and text; the key is what the employee loop compares
                // against.
                node = new UltraTreeNode(Initial.ToString(), Initial.ToString());
                node.LeftImages.Add(Properties.Resources._16_FOLDER);
                node.Tag = TAG_LETTER;
                neoUltraTree1.RootNodes[0].Nodes.Add(node);
            }

            UltraTreeNode child;
            String firstLetter;
            int actualNodeIndex = 0;
            foreach (Orh_Emp_Employee employee in employees)
            {
                // The key is the employee ID as a string; findChecked parses it back and
                // DisableEmployeesAlreadyExistOnJob looks it up.
                child = new UltraTreeNode(employee.ID.ToString(), employee.Surname + ", " + employee.Name);
                child.Tag = TAG_EMPLOYEE;
                child.LeftImages.Add(Properties.Resources._16_USER_GREEN);
                child.Override.NodeStyle = NodeStyle.CheckBox;
                child.Override.SelectionType = SelectType.ExtendedAutoDrag;
                firstLetter = " "; //si no encuentra empleado con nombre coloca como primera letra el espacio.
                //en teoria no puede existir empleado sin inicial su surname
                if (employee.Surname.Trim() != "")
                    firstLetter = employee.Surname[0].ToString().ToUpper();

                if (firstLetter == neoUltraTree1.RootNodes[0].Nodes[actualNodeIndex].Key)
                    neoUltraTree1.RootNodes[0].Nodes[actualNodeIndex].Nodes.Add(child);
                else
                {
                    actualNodeIndex++;
                    neoUltraTree1.RootNodes[0].Nodes[actualNodeIndex].Nodes.Add(child);
                }
            }

            neoUltraTree1.RootNodes[0].Expanded = true;
            // With selection off, clicking does not select anything, so only the checkboxes carry
            // the user's choice.
            neoUltraTree1.SelectionType = SelectType.None;
        }

        /// <summary>
        /// Method to maintain a tree with only one employee selected.
        /// It assures that when user select a employee then only can select a diferent employee if deselect before the last selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraTree1_nodeCheck(object sender, NodeEventArgs e)
        {
            // Acts only when a node becomes checked, not unchecked. It scans every employee leaf
            // and unchecks the first other checked one, then returns. Example: A is checked and
            // the user checks B, so A is unchecked. If that uncheck raises the event again, it
            // arrives while the flag is true and is ignored. The flag is reset on both exit paths.
            if (!_changingNodes)
            {
                _changingNodes = true;
                if (e.TreeNode.CheckedState == CheckState.Checked)
                {                    
                    UltraTreeNode rootNode = neoUltraTree1.RootNodes[0];
                    foreach (UltraTreeNode letterNode in rootNode.Nodes)
                        foreach (UltraTreeNode employeeNode in letterNode.Nodes)
                            if (employeeNode.CheckedState == CheckState.Checked && employeeNode != e.TreeNode)
                            {
                                employeeNode.CheckedState = CheckState.Unchecked;
                                _changingNodes = false;
                                return;
                            }
                }
                _changingNodes = false;
            }
        }

        /// <summary>
        /// Method to find the checked nodes
        /// </summary>
        /// <returns></returns>
        private List<int> findChecked()
        {
            // Looks only two levels below the root, where employee leaves sit, and returns IDs in
            // tree order, or an empty list when none is checked.
            List<int> EmpIds = new List<int>();            
            UltraTreeNode rootNode = neoUltraTree1.RootNodes[0];
            foreach (UltraTreeNode letterNode in rootNode.Nodes)
                foreach (UltraTreeNode employeeNode in letterNode.Nodes)
                    if (employeeNode.CheckedState == CheckState.Checked)
                    {
                        EmpIds.Add(Convert.ToInt32(employeeNode.Key));
                    }
            return EmpIds;
        }

        /// <summary>
        /// Method called on Accept button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Checks run in order: a non-blank job name first; then, only when cbSelectEmployees
            // is ticked, at least one checked employee and a date from 1990-01-01 to 2079-06-06
            // inclusive. The first failure shows a warning and keeps the dialog open.
            if (tbJobName.Text.Trim() == "")
            {
                NeoMessage.Show( NeoMessage.WARNING_BOX, Program.AppName,"", JobEmployeeForm_str_EnterJobName , this,   MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            _empIdsList = new List<int>();
            // Filled from the tree whatever the checkbox says, so checks left in the tree after
            // cbSelectEmployees is unticked still appear here.
            _empIdsList = findChecked();
             
            if (cbSelectEmployees.Checked == true)
            {
                if (_empIdsList.Count == 0)
                {
                    NeoMessage.Show( NeoMessage.WARNING_BOX, Program.AppName,"", JobEmployeeForm_str_MustSelectEmployee,this,   MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }

                if (neoDatePicker1.Value < new DateTime(1990, 1 , 1) || neoDatePicker1.Value > new DateTime(2079, 6, 6))
                {
                    NeoMessage.Show( NeoMessage.WARNING_BOX, Program.AppName,"", JobEmployeeForm_str_DateNotValid , this,   MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }
            }            
            // Setting OK before closing is what a ShowDialog caller sees; the cancel path closes
            // without it.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Method called on Cancel button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Unticking also clears cbIncludeCompulsoryCompetences, so it cannot stay set while no
        /// employee is being chosen.
        /// </summary>
        private void cbSelectEmployees_CheckedChanged(object sender, EventArgs e)
        {
            panelEmployee.Enabled = cbSelectEmployees.Checked;
            if (!cbSelectEmployees.Checked)
                cbIncludeCompulsoryCompetences.Checked = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns toolTip1, before the base form cleanup.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Designer layout. The tree's RootNodes loaded from resources are cleared and rebuilt by
        /// LoadTree, the date value is overwritten by the constructors, and the nodeCheck and
        /// button handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinTree.Override _neoUltraTree1_Override = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance _neoUltraTree1_Override_SelectedNodeAppearance = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobEmployeeForm));
            this.groupBoxJob = new System.Windows.Forms.GroupBox();
            this.cbSelectEmployees = new System.Windows.Forms.CheckBox();
            this.tbJobName = new ZalnoTra.NeoTextBox();
            this.cbIncludeCompulsoryCompetences = new System.Windows.Forms.CheckBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblEmployee = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panelEmployee = new System.Windows.Forms.Panel();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.neoDatePicker1 = new ZalnoTra.NeoDatePicker();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.groupBoxJob.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.panelEmployee.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxJob
            // 
            this.groupBoxJob.Controls.Add(this.cbSelectEmployees);
            this.groupBoxJob.Controls.Add(this.tbJobName);
            this.groupBoxJob.Location = new System.Drawing.Point(17, 81);
            this.groupBoxJob.Name = "groupBoxJob";
            this.groupBoxJob.Size = new System.Drawing.Size(382, 69);
            this.groupBoxJob.TabIndex = 1;
            this.groupBoxJob.TabStop = false;
            this.groupBoxJob.Text = "groupBoxJob";
            // 
            // cbSelectEmployees
            // 
            this.cbSelectEmployees.AutoSize = true;
            this.cbSelectEmployees.Location = new System.Drawing.Point(68, 45);
            this.cbSelectEmployees.Name = "cbSelectEmployees";
            this.cbSelectEmployees.Size = new System.Drawing.Size(120, 18);
            this.cbSelectEmployees.TabIndex = 6;
            this.cbSelectEmployees.Text = "cbSelectEmployees";
            this.cbSelectEmployees.UseVisualStyleBackColor = true;
            this.cbSelectEmployees.CheckedChanged += new System.EventHandler(this.cbSelectEmployees_CheckedChanged);
            // 
            // tbJobName
            // 
            this.tbJobName.BackColor = System.Drawing.Color.Transparent;
            this.tbJobName.Font = new System.Drawing.Font("Tahoma", 8F);
            this.tbJobName.HorizontalMultilineLayout = true;
            this.tbJobName.Label = "lblJobName";
            this.tbJobName.LabelWidth = 60;
            this.tbJobName.Location = new System.Drawing.Point(8, 18);
            this.tbJobName.Margin = new System.Windows.Forms.Padding(0);
            this.tbJobName.MaxLength = 32767;
            this.tbJobName.MinimumSize = new System.Drawing.Size(0, 23);
            this.tbJobName.Multiline = false;
            this.tbJobName.Name = "tbJobName";
            this.tbJobName.PasswordBox = false;
            this.tbJobName.ReadOnly = false;
            this.tbJobName.Size = new System.Drawing.Size(365, 23);
            this.tbJobName.TabIndex = 0;
            // 
            // cbIncludeCompulsoryCompetences
            // 
            this.cbIncludeCompulsoryCompetences.AutoSize = true;
            this.cbIncludeCompulsoryCompetences.Location = new System.Drawing.Point(10, 347);
            this.cbIncludeCompulsoryCompetences.Name = "cbIncludeCompulsoryCompetences";
            this.cbIncludeCompulsoryCompetences.Size = new System.Drawing.Size(195, 18);
            this.cbIncludeCompulsoryCompetences.TabIndex = 7;
            this.cbIncludeCompulsoryCompetences.Text = "cbIncludeCompulsoryCompetences";
            this.cbIncludeCompulsoryCompetences.UseVisualStyleBackColor = true;
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(218, 539);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 2;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 539);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblEmployee.Location = new System.Drawing.Point(7, 3);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(63, 14);
            this.lblEmployee.TabIndex = 4;
            this.lblEmployee.Text = "lblEmployee";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
            this.ultraGroupBox1.Controls.Add(this.panelEmployee);
            this.ultraGroupBox1.Controls.Add(this.neoTitle1);
            this.ultraGroupBox1.Controls.Add(this.btnCancel);
            this.ultraGroupBox1.Controls.Add(this.groupBoxJob);
            this.ultraGroupBox1.Controls.Add(this.btnAccept);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -1);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(414, 581);
            this.ultraGroupBox1.TabIndex = 5;
            // 
            // panelEmployee
            // 
            this.panelEmployee.Controls.Add(this.cbIncludeCompulsoryCompetences);
            this.panelEmployee.Controls.Add(this.neoUltraTree1);
            this.panelEmployee.Controls.Add(this.neoDatePicker1);
            this.panelEmployee.Controls.Add(this.lblEmployee);
            this.panelEmployee.Location = new System.Drawing.Point(15, 162);
            this.panelEmployee.Name = "panelEmployee";
            this.panelEmployee.Size = new System.Drawing.Size(381, 371);
            this.panelEmployee.TabIndex = 6;
            // 
            // neoUltraTree1
            // 
            this.neoUltraTree1.BackColor = System.Drawing.Color.Transparent;
            this.neoUltraTree1.ButtonAddVisible = false;
            this.neoUltraTree1.ButtonDeleteVisible = false;
            this.neoUltraTree1.ButtonExcelExportVisible = false;
            this.neoUltraTree1.ButtonFindVisible = false;
            this.neoUltraTree1.ButtonRefreshVisible = false;
            this.neoUltraTree1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoUltraTree1.HeaderLabel = "";
            this.neoUltraTree1.HeaderLabelVisible = false;
            this.neoUltraTree1.Location = new System.Drawing.Point(4, 52);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            _neoUltraTree1_Override_SelectedNodeAppearance.BackColorDisabled = System.Drawing.Color.FromArgb(224, 224, 224);
            _neoUltraTree1_Override.SelectedNodeAppearance = _neoUltraTree1_Override_SelectedNodeAppearance;
            _neoUltraTree1_Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.Override = _neoUltraTree1_Override;
            this.neoUltraTree1.RootNodes = ((Infragistics.Win.UltraWinTree.TreeNodesCollection)(resources.GetObject("neoUltraTree1.RootNodes")));
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.ActiveNodeAndCheckedNodes;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(374, 289);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTree1.TabIndex = 0;
            this.neoUltraTree1.ToolBarVisible = false;
            this.neoUltraTree1.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);
            // 
            // neoDatePicker1
            // 
            this.neoDatePicker1.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePicker1.Checked = true;
            this.neoDatePicker1.DateEnabled = true;
            this.neoDatePicker1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoDatePicker1.Label = "lblUndefined";
            this.neoDatePicker1.LabelWidth = 90;
            this.neoDatePicker1.Location = new System.Drawing.Point(8, 22);
            this.neoDatePicker1.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePicker1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePicker1.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePicker1.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoDatePicker1.Name = "neoDatePicker1";
            this.neoDatePicker1.ShowCheckBox = false;
            this.neoDatePicker1.Size = new System.Drawing.Size(182, 23);
            this.neoDatePicker1.TabIndex = 5;
            this.neoDatePicker1.Value = new System.DateTime(2009, 2, 6, 9, 33, 35, 533);
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(3, 2);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(407, 65);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // JobEmployeeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(410, 569);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "JobEmployeeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JobEmployeeForm";
            this.groupBoxJob.ResumeLayout(false);
            this.groupBoxJob.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.panelEmployee.ResumeLayout(false);
            this.panelEmployee.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
