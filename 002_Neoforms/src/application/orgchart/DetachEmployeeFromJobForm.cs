using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

namespace Neo.forms.application.orgchart
{
    /// <summary>
    /// Asks for the end date of one open employee-job assignment. The callers (the org chart and
    /// the job structure) write the chosen date into the assignment when the result is OK.
    /// </summary>
    public class DetachEmployeeFromJobForm : System.Windows.Forms.Form
    {
        //labels
        private ResourceManager rm;

        private string DetachEmployeeFromJobForm_tittle;
        private string DetachEmployeeFromJobForm_lbl_lblEndDate;
        private string DetachEmployeeFromJobForm_btn_btnAccept;
        private string DetachEmployeeFromJobForm_btn_btnAccept_ToolTip;
        private string DetachEmployeeFromJobForm_btn_btnCancel;
        private string DetachEmployeeFromJobForm_btn_btnCancel_Tooltip;
        private string DetachEmployeeFromJobForm_str_DateNotValid;

        private R_Employee_Job _employeeJob;

        private System.ComponentModel.IContainer components;
        private ZalnoTra.NeoTitle neoTitle1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Button btnAccept;
        private Button btnCancel;
        private ToolTip toolTip1;
        public ZalnoTra.NeoDatePicker neoDatePickerEnd;

        public DetachEmployeeFromJobForm(R_Employee_Job employeeJob)
        {
            InitializeComponent();
            _employeeJob = employeeJob;
            LoadI18N();
            // The day only, as the callers store it.
            neoDatePickerEnd.Value = Convert.ToDateTime(DateTime.Now.ToShortDateString());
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
                DetachEmployeeFromJobForm_tittle = rm.GetString("DetachEmployeeFromJobForm_tittle");
                DetachEmployeeFromJobForm_lbl_lblEndDate = rm.GetString("DetachEmployeeFromJobForm_lbl_lblEndDate");
                DetachEmployeeFromJobForm_btn_btnAccept = rm.GetString("DetachEmployeeFromJobForm_btn_btnAccept");
                DetachEmployeeFromJobForm_btn_btnAccept_ToolTip = rm.GetString("DetachEmployeeFromJobForm_btn_btnAccept_ToolTip");
                DetachEmployeeFromJobForm_btn_btnCancel = rm.GetString("DetachEmployeeFromJobForm_btn_btnCancel");
                DetachEmployeeFromJobForm_btn_btnCancel_Tooltip = rm.GetString("DetachEmployeeFromJobForm_btn_btnCancel_Tooltip");
                DetachEmployeeFromJobForm_str_DateNotValid = rm.GetString("DetachEmployeeFromJobForm_str_DateNotValid");
            }
        }

        private void LoadI18N()
        {
            InitializeLabels();

            btnAccept.Text = DetachEmployeeFromJobForm_btn_btnAccept;
            btnCancel.Text = DetachEmployeeFromJobForm_btn_btnCancel;
            toolTip1.SetToolTip(btnAccept, DetachEmployeeFromJobForm_btn_btnAccept_ToolTip);
            toolTip1.SetToolTip(btnCancel, DetachEmployeeFromJobForm_btn_btnCancel_Tooltip);
            neoDatePickerEnd.Label = DetachEmployeeFromJobForm_lbl_lblEndDate;
            neoTitle1.Title = DetachEmployeeFromJobForm_tittle;

            // The assignment was read in a session that is closed, so employee and job are
            // loaded again for the subtitle.
            using (new NHSession())
            {
                Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(_employeeJob.EmpID);
                Orh_Job_Job job = new Orh_Job_JobDao().Load(_employeeJob.JobID);
                neoTitle1.Subtitle = employee.Surname + ", " + employee.Name + " - " + job.Name;
            }

            Icon = Neo.Properties.Resources._16_USER_GREEN_DELETE_ICO;
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (neoDatePickerEnd.Value < new DateTime(1990, 1, 1) || neoDatePickerEnd.Value > new DateTime(2079, 6, 6))
            {
                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", DetachEmployeeFromJobForm_str_DateNotValid, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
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
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.neoDatePickerEnd = new ZalnoTra.NeoDatePicker();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAccept
            // 
            this.btnAccept.Location = new System.Drawing.Point(218, 120);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 1;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(321, 120);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Etched;
            this.ultraGroupBox1.Controls.Add(this.neoDatePickerEnd);
            this.ultraGroupBox1.Controls.Add(this.neoTitle1);
            this.ultraGroupBox1.Controls.Add(this.btnCancel);
            this.ultraGroupBox1.Controls.Add(this.btnAccept);
            this.ultraGroupBox1.Location = new System.Drawing.Point(-1, -1);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(414, 162);
            this.ultraGroupBox1.TabIndex = 0;
            // 
            // neoDatePickerEnd
            // 
            this.neoDatePickerEnd.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerEnd.Checked = true;
            this.neoDatePickerEnd.DateEnabled = true;
            this.neoDatePickerEnd.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoDatePickerEnd.Label = "lblEndDate";
            this.neoDatePickerEnd.LabelWidth = 90;
            this.neoDatePickerEnd.Location = new System.Drawing.Point(23, 80);
            this.neoDatePickerEnd.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerEnd.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerEnd.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerEnd.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoDatePickerEnd.Name = "neoDatePickerEnd";
            this.neoDatePickerEnd.ShowCheckBox = false;
            this.neoDatePickerEnd.Size = new System.Drawing.Size(182, 23);
            this.neoDatePickerEnd.TabIndex = 0;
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
            this.neoTitle1.TabIndex = 3;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            // 
            // DetachEmployeeFromJobForm
            // 
            this.AcceptButton = this.btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(410, 158);
            this.Controls.Add(this.ultraGroupBox1);
            this.Font = new System.Drawing.Font("Arial", 8F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DetachEmployeeFromJobForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DetachEmployeeFromJobForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
