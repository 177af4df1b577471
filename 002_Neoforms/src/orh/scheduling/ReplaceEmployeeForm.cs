using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Hands the plannings of one employee in the calendar between weekStart and weekEnd to a
    /// substitute of the work centre, through the replacement of Orh_Sch_EmployeeScheduleRequestDao.
    /// Returns DialogResult.OK once replaced and Cancel when closed.
    /// </summary>
    public class ReplaceEmployeeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoTitle neoTitle1;
        private Label lblEmployee;
        private Label lblSubstitute;
        private ComboBox cmbEmployee;
        private ComboBox cmbSubstitute;
        private Button btnAccept;
        private Button btnCancel;
        private ResourceManager rm = null;

        private string ReplaceEmployeeForm_lbl_formTitle = null;
        private string ReplaceEmployeeForm_lbl_lblEmployee = null;
        private string ReplaceEmployeeForm_lbl_lblSubstitute = null;
        private string ReplaceEmployeeForm_lbl_btnAccept = null;
        private string ReplaceEmployeeForm_lbl_btnCancel = null;
        private string ReplaceEmployeeForm_msg_mustSelectEmployees = null;
        private string ReplaceEmployeeForm_msg_errorReplacing = null;

        private int _workCenterID;
        private int _workingCalendarID;
        private DateTime _setupDate;
        private DateTime _weekStart;
        private DateTime _weekEnd;
        private List<Orh_Sch_EmployeeScheduleRequest> _requests = new List<Orh_Sch_EmployeeScheduleRequest>();

        public ReplaceEmployeeForm(int workCenterID, int workingCalendarID, DateTime setupDate, DateTime weekStart, DateTime weekEnd)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _workCenterID = workCenterID;
            _workingCalendarID = workingCalendarID;
            _setupDate = setupDate;
            _weekStart = weekStart.Date;
            _weekEnd = weekEnd.Date;

            InitializeForm();
            AcceptButton = btnAccept;
        }

        /// <summary>One entry of the employee lists: the ID and the name shown.</summary>
        private class EmployeeItem
        {
            public int ID;
            public string Name;
            public EmployeeItem(int id, string name) { ID = id; Name = name; }
            public override string ToString() { return Name; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeLabels()
        {
            rm = new ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
            if (rm != null)
            {
                ReplaceEmployeeForm_lbl_formTitle = rm.GetString("ReplaceEmployeeForm_lbl_formTitle");
                ReplaceEmployeeForm_lbl_lblEmployee = rm.GetString("ReplaceEmployeeForm_lbl_lblEmployee");
                ReplaceEmployeeForm_lbl_lblSubstitute = rm.GetString("ReplaceEmployeeForm_lbl_lblSubstitute");
                ReplaceEmployeeForm_lbl_btnAccept = rm.GetString("ReplaceEmployeeForm_lbl_btnAccept");
                ReplaceEmployeeForm_lbl_btnCancel = rm.GetString("ReplaceEmployeeForm_lbl_btnCancel");
                ReplaceEmployeeForm_msg_mustSelectEmployees = rm.GetString("ReplaceEmployeeForm_msg_mustSelectEmployees");
                ReplaceEmployeeForm_msg_errorReplacing = rm.GetString("ReplaceEmployeeForm_msg_errorReplacing");
            }
        }

        private void LoadI18N()
        {
            this.Text = ReplaceEmployeeForm_lbl_formTitle;
            neoTitle1.Title = ReplaceEmployeeForm_lbl_formTitle;
            lblEmployee.Text = ReplaceEmployeeForm_lbl_lblEmployee;
            lblSubstitute.Text = ReplaceEmployeeForm_lbl_lblSubstitute;
            btnAccept.Text = ReplaceEmployeeForm_lbl_btnAccept;
            btnCancel.Text = ReplaceEmployeeForm_lbl_btnCancel;
        }

        /// <summary>
        /// Lists the employees planned in the calendar in the weeks, and as substitutes the
        /// employees of the work centre in those weeks.
        /// </summary>
        private void InitializeForm()
        {
            Log.Write("ReplaceEmployeeForm.InitializeForm()");
            neoTitle1.Subtitle = _weekStart.ToShortDateString() + " - " + _weekEnd.ToShortDateString();

            List<Orh_Emp_EmployeeInOut> inOuts;
            using (new NHSession())
            {
                Orh_Hol_WorkingCalendar calendar = new Orh_Hol_WorkingCalendarDao().Load(_workingCalendarID);
                List<Orh_Sch_EmployeeScheduleRequest> requests = new Orh_Sch_EmployeeScheduleRequestDao().ListByDateRangeByWorkingCalendar(_weekStart, _weekEnd.AddDays(1).AddSeconds(-1), calendar);
                if (requests != null)
                {
                    _requests = requests;
                }
                Gen_AdministrationItem workCenter = new Gen_AdministrationItemDao().GetEncryptedOrNot(_workCenterID);
                inOuts = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(workCenter, _weekStart, _weekEnd);

                List<int> listed = new List<int>();
                foreach (Orh_Sch_EmployeeScheduleRequest request in _requests)
                {
                    if (!listed.Contains(request.Employee.ID))
                    {
                        listed.Add(request.Employee.ID);
                        cmbEmployee.Items.Add(new EmployeeItem(request.Employee.ID, request.Employee.Surname + ", " + request.Employee.Name));
                    }
                }
                listed.Clear();
                if (inOuts != null)
                {
                    foreach (Orh_Emp_EmployeeInOut eio in inOuts)
                    {
                        if (!listed.Contains(eio.EmployeeId))
                        {
                            listed.Add(eio.EmployeeId);
                            cmbSubstitute.Items.Add(new EmployeeItem(eio.EmployeeId, eio.Employee.Surname + ", " + eio.Employee.Name));
                        }
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Log.Write("ReplaceEmployeeForm.btnAccept_Click()");

            EmployeeItem employee = cmbEmployee.SelectedItem as EmployeeItem;
            EmployeeItem substitute = cmbSubstitute.SelectedItem as EmployeeItem;
            if (employee == null || substitute == null || employee.ID == substitute.ID)
            {
                NeoMessage.ShowInfo("", ReplaceEmployeeForm_msg_mustSelectEmployees);
                return;
            }

            // The requests to hand over, as a comma-separated list of request IDs.
            string requestsToReplace = "";
            foreach (Orh_Sch_EmployeeScheduleRequest request in _requests)
            {
                if (request.Employee.ID == employee.ID)
                {
                    requestsToReplace += (requestsToReplace.Length > 0 ? "," : "") + request.ID;
                }
            }

            DataTable warningsTable;
            using (new NHSession())
            {
                warningsTable = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsReplacingEmployee(_workingCalendarID, requestsToReplace, substitute.ID);
            }

            bool replaced = false;
            if (warningsTable != null && warningsTable.Rows != null && warningsTable.Rows.Count >= 1)
            {
                DateTime noShift = new DateTime(1900, 1, 1, 0, 0, 0);
                WarningsForm warningsForm = new WarningsForm(warningsTable, noShift, noShift, noShift, noShift, false);
                DialogResult result = warningsForm.ShowDialog();
                if (result == DialogResult.Ignore)
                {
                    using (new NHSession())
                    {
                        replaced = new Orh_Sch_EmployeeScheduleRequestDao().ReplaceEmployeeCheckingWarnings(_workingCalendarID, requestsToReplace, substitute.ID);
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    using (new NHSession())
                    {
                        replaced = new Orh_Sch_EmployeeScheduleRequestDao().ReplaceEmployeeDeletingIncidences(_workingCalendarID, requestsToReplace, substitute.ID);
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                using (new NHSession())
                {
                    replaced = new Orh_Sch_EmployeeScheduleRequestDao().ReplaceEmployeeCheckingWarnings(_workingCalendarID, requestsToReplace, substitute.ID);
                }
            }

            if (replaced)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                NeoMessage.ShowInfo("", ReplaceEmployeeForm_msg_errorReplacing);
            }
        }

        private void InitializeComponent()
        {
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.lblEmployee = new System.Windows.Forms.Label();
            this.lblSubstitute = new System.Windows.Forms.Label();
            this.cmbEmployee = new System.Windows.Forms.ComboBox();
            this.cmbSubstitute = new System.Windows.Forms.ComboBox();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // neoTitle1
            //
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(420, 60);
            //
            // lblEmployee, cmbEmployee
            //
            this.lblEmployee.Location = new System.Drawing.Point(12, 82);
            this.lblEmployee.Name = "lblEmployee";
            this.lblEmployee.Size = new System.Drawing.Size(140, 18);
            this.cmbEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEmployee.Location = new System.Drawing.Point(160, 80);
            this.cmbEmployee.Name = "cmbEmployee";
            this.cmbEmployee.Size = new System.Drawing.Size(248, 21);
            //
            // lblSubstitute, cmbSubstitute
            //
            this.lblSubstitute.Location = new System.Drawing.Point(12, 112);
            this.lblSubstitute.Name = "lblSubstitute";
            this.lblSubstitute.Size = new System.Drawing.Size(140, 18);
            this.cmbSubstitute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubstitute.Location = new System.Drawing.Point(160, 110);
            this.cmbSubstitute.Name = "cmbSubstitute";
            this.cmbSubstitute.Size = new System.Drawing.Size(248, 21);
            //
            // btnAccept, btnCancel
            //
            this.btnAccept.Location = new System.Drawing.Point(232, 146);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(85, 25);
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            this.btnCancel.Location = new System.Drawing.Point(323, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // ReplaceEmployeeForm
            //
            this.ClientSize = new System.Drawing.Size(420, 183);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.cmbSubstitute);
            this.Controls.Add(this.lblSubstitute);
            this.Controls.Add(this.cmbEmployee);
            this.Controls.Add(this.lblEmployee);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReplaceEmployeeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
