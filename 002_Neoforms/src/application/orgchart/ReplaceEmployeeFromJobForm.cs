using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using SelectType = Infragistics.Win.UltraWinTree.SelectType;

namespace Neo.forms.application.orgchart
{
    /// <summary>
    /// Chooses the employee who takes over a job from its current holder, and the date the new
    /// assignment begins. The callers (the org chart and the job structure) end the old
    /// assignment and start the new one on that date when the result is OK.
    /// </summary>
    public class ReplaceEmployeeFromJobForm : System.Windows.Forms.Form
    {
        private const string TAG_ROOT = "ROOT";
        private const string TAG_LETTER = "LETTER";
        private const string TAG_EMPLOYEE = "EMPLOYEE";

        //labels
        private ResourceManager rm;

        private string ReplaceEmployeeFromJobForm_tittle;
        private string ReplaceEmployeeFromJobForm_lbl_lblActualEmployees;
        private string ReplaceEmployeeFromJobForm_lbl_lblNewEmployee;
        private string ReplaceEmployeeFromJobForm_lbl_lblBeginDate;
        private string ReplaceEmployeeFromJobForm_btn_btnAccept;
        private string ReplaceEmployeeFromJobForm_btn_btnAccept_ToolTip;
        private string ReplaceEmployeeFromJobForm_btn_btnCancel;
        private string ReplaceEmployeeFromJobForm_btn_btnCancel_Tooltip;
        private string ReplaceEmployeeFromJobForm_str_MustSelectEmployee;
        private string ReplaceEmployeeFromJobForm_str_DateNotValid;

        private bool _changingNodes = false;

        public List<int> _empIdsList = new List<int>(); //identifiers of the employees selected
        private int _jobID;
        private int _empID;

        private System.ComponentModel.IContainer components;
        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Button btnAccept;
        private Button btnCancel;
        private ToolTip toolTip1;
        private Label lblEmployee;
        private ZalnoTra.NeoUltraTree neoUltraTree1;
        public ZalnoTra.NeoDatePicker neoDatePickerBeginDate;

        public ReplaceEmployeeFromJobForm(int jobID, int empID)
        {
            InitializeComponent();
            _jobID = jobID;
            _empID = empID;
            // LoadI18N must run before LoadTree, whose root node text is a label.
            LoadI18N();
            LoadTree();
            DisableEmployeesAlreadyExistOnJob();
            neoDatePickerBeginDate.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            Text = Program.AppName;
            if (Program.CompanyName != "CALNEREN")
                neoTitle1.TitleImage = null;
        }

        private void InitializeLabels()
        {
            Assembly ensamblado = Assembly.Load("labels");
            rm = new ResourceManager("labels", ensamblado);
            if (rm != null)
            {
                ReplaceEmployeeFromJobForm_tittle = rm.GetString("ReplaceEmployeeFromJobForm_tittle");
                ReplaceEmployeeFromJobForm_lbl_lblActualEmployees = rm.GetString("ReplaceEmployeeFromJobForm_lbl_lblActualEmployees");
                ReplaceEmployeeFromJobForm_lbl_lblNewEmployee = rm.GetString("ReplaceEmployeeFromJobForm_lbl_lblNewEmployee");
                ReplaceEmployeeFromJobForm_lbl_lblBeginDate = rm.GetString("ReplaceEmployeeFromJobForm_lbl_lblBeginDate");
                ReplaceEmployeeFromJobForm_btn_btnAccept = rm.GetString("ReplaceEmployeeFromJobForm_btn_btnAccept");
                ReplaceEmployeeFromJobForm_btn_btnAccept_ToolTip = rm.GetString("ReplaceEmployeeFromJobForm_btn_btnAccept_ToolTip");
                ReplaceEmployeeFromJobForm_btn_btnCancel = rm.GetString("ReplaceEmployeeFromJobForm_btn_btnCancel");
                ReplaceEmployeeFromJobForm_btn_btnCancel_Tooltip = rm.GetString("ReplaceEmployeeFromJobForm_btn_btnCancel_Tooltip");
                ReplaceEmployeeFromJobForm_str_MustSelectEmployee = rm.GetString("ReplaceEmployeeFromJobForm_str_MustSelectEmployee");
                ReplaceEmployeeFromJobForm_str_DateNotValid = rm.GetString("ReplaceEmployeeFromJobForm_str_DateNotValid");
            }
        }

        private void LoadI18N()
        {
            InitializeLabels();

            btnAccept.Text = ReplaceEmployeeFromJobForm_btn_btnAccept;
            btnCancel.Text = ReplaceEmployeeFromJobForm_btn_btnCancel;
            toolTip1.SetToolTip(btnAccept, ReplaceEmployeeFromJobForm_btn_btnAccept_ToolTip);
            toolTip1.SetToolTip(btnCancel, ReplaceEmployeeFromJobForm_btn_btnCancel_Tooltip);
            lblEmployee.Text = ReplaceEmployeeFromJobForm_lbl_lblNewEmployee;
            neoDatePickerBeginDate.Label = ReplaceEmployeeFromJobForm_lbl_lblBeginDate;
            neoTitle1.Title = ReplaceEmployeeFromJobForm_tittle;

            // The subtitle names the job and the employee who leaves it.
            using (new NHSession())
            {
                Orh_Job_Job job = new Orh_Job_JobDao().Load(_jobID);
                Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(_empID);
                neoTitle1.Subtitle = job.Name + " - " + employee.Surname + ", " + employee.Name;
            }

            Icon = Neo.Properties.Resources._16_GROUP_ICO;
        }

        /// <summary>
        /// Disables the nodes of the employees who hold this job with no end date, the one being
        /// replaced among them, so they cannot be chosen.
        /// </summary>
        private void DisableEmployeesAlreadyExistOnJob()
        {
            List<R_Employee_Job> Rs;
            using (new NHSession())
            {
                Dictionary<string, object> querySet = new Dictionary<string, object>();
                querySet.Add("ID.Type", "EO");
                querySet.Add("EndDate", null);
                querySet.Add("ID.JobID", _jobID);
                Rs = new R_Employee_JobDao().ListByProperties(querySet);
            }

            foreach (R_Employee_Job R in Rs)
            {
                UltraTreeNode Node = neoUltraTree1.treeView.GetNodeByKey(R.EmpID.ToString());
                if (Node != null)
                    Node.Enabled = false;
            }
        }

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
                employees.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
            }
            neoUltraTree1.RootNodes.Clear();
            neoUltraTree1.RootNodes.Add(TAG_ROOT, ReplaceEmployeeFromJobForm_lbl_lblActualEmployees + " (" + employees.Count + ")").Tag = TAG_ROOT;
            neoUltraTree1.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_GREEN);
            neoUltraTree1.RootNodes[0].Override.NodeSpacingBefore = 4;

            UltraTreeNode node;
            foreach (char Initial in initials)
            {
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
                child = new UltraTreeNode(employee.ID.ToString(), employee.Surname + ", " + employee.Name);
                child.Tag = TAG_EMPLOYEE;
                child.LeftImages.Add(Properties.Resources._16_USER_GREEN);
                child.Override.NodeStyle = NodeStyle.CheckBox;
                child.Override.SelectionType = SelectType.ExtendedAutoDrag;
                firstLetter = " ";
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
            neoUltraTree1.SelectionType = SelectType.None;
        }

        /// <summary>
        /// Keeps one employee checked at most: checking a node unchecks the one checked before.
        /// </summary>
        private void neoUltraTree1_nodeCheck(object sender, NodeEventArgs e)
        {
            if (!_changingNodes)
            {
                _changingNodes = true;
                if (e.TreeNode.CheckedState == CheckState.Checked)
                {
                    foreach (UltraTreeNode letterNode in neoUltraTree1.RootNodes[0].Nodes)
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

        private List<int> findChecked()
        {
            List<int> EmpIds = new List<int>();
            foreach (UltraTreeNode letterNode in neoUltraTree1.RootNodes[0].Nodes)
                foreach (UltraTreeNode employeeNode in letterNode.Nodes)
                    if (employeeNode.CheckedState == CheckState.Checked)
                        EmpIds.Add(Convert.ToInt32(employeeNode.Key));
            return EmpIds;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Filled here for the caller to read once DialogResult is OK.
            _empIdsList = findChecked();

            if (_empIdsList.Count == 0)
            {
                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", ReplaceEmployeeFromJobForm_str_MustSelectEmployee, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }

            if (neoDatePickerBeginDate.Value < new DateTime(1990, 1, 1) || neoDatePickerBeginDate.Value > new DateTime(2079, 6, 6))
            {
                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", ReplaceEmployeeFromJobForm_str_DateNotValid, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblEmployee = new System.Windows.Forms.Label();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.neoUltraTree1 = new ZalnoTra.NeoUltraTree();
            this.neoDatePickerBeginDate = new ZalnoTra.NeoDatePicker();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(218, 460);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 3;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 460);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblEmployee
            // 
            this.lblEmployee.AutoSize = true;
            this.lblEmployee.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblEmployee.Location = new System.Drawing.Point(22, 75);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(63, 14);
            this.lblEmployee.TabIndex = 5;
            this.lblEmployee.Text = "lblEmployee";
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
            this.ultraGroupBox1.Controls.Add(this.lblEmployee);
            this.ultraGroupBox1.Controls.Add(this.neoDatePickerBeginDate);
            this.ultraGroupBox1.Controls.Add(this.neoUltraTree1);
            this.ultraGroupBox1.Controls.Add(this.neoTitle1);
            this.ultraGroupBox1.Controls.Add(this.btnCancel);
            this.ultraGroupBox1.Controls.Add(this.btnAccept);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -1);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(414, 502);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // neoDatePickerBeginDate
            // 
            this.neoDatePickerBeginDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerBeginDate.Checked = true;
            this.neoDatePickerBeginDate.DateEnabled = true;
            this.neoDatePickerBeginDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoDatePickerBeginDate.Label = "lblBeginDate";
            this.neoDatePickerBeginDate.LabelWidth = 90;
            this.neoDatePickerBeginDate.Location = new System.Drawing.Point(23, 94);
            this.neoDatePickerBeginDate.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerBeginDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerBeginDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerBeginDate.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoDatePickerBeginDate.Name = "neoDatePickerBeginDate";
            this.neoDatePickerBeginDate.ShowCheckBox = false;
            this.neoDatePickerBeginDate.Size = new System.Drawing.Size(182, 23);
            this.neoDatePickerBeginDate.TabIndex = 1;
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
            this.neoUltraTree1.Location = new System.Drawing.Point(19, 126);
            this.neoUltraTree1.MultiSelect = true;
            this.neoUltraTree1.Name = "neoUltraTree1";
            this.neoUltraTree1.SelectionBehaviour = Infragistics.Win.UltraWinTree.SelectionBehavior.ActiveNodeAndCheckedNodes;
            this.neoUltraTree1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
            this.neoUltraTree1.ShowLabelsInButtons = false;
            this.neoUltraTree1.ShowRootLines = true;
            this.neoUltraTree1.Size = new System.Drawing.Size(374, 320);
            this.neoUltraTree1.Sort = Infragistics.Win.UltraWinTree.SortType.Default;
            this.neoUltraTree1.TabIndex = 2;
            this.neoUltraTree1.ToolBarVisible = false;
            this.neoUltraTree1.nodeCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraTree1_nodeCheck);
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
            this.neoTitle1.TabIndex = 6;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // ReplaceEmployeeFromJobForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(410, 498);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceEmployeeFromJobForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ReplaceEmployeeFromJobForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
