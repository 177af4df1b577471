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
    /// Plans one or two shifts on the clicked day for the employees checked in the list, through
    /// the massive planning of Orh_Sch_EmployeeScheduleRequestDao limited to that day. Returns
    /// DialogResult.Yes once saved, Cancel when closed, and No when the save fails.
    /// </summary>
    public class NewEmployeeSchedulingForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoTitle neoTitle1;
        private CheckedListBox checkedListBoxEmployees;
        private Label lblEmployees;
        private Label lblShift1;
        private DateTimePicker timePickerFrom1;
        private DateTimePicker timePickerTo1;
        private DateTimePicker timePickerFrom2;
        private DateTimePicker timePickerTo2;
        private CheckBox cbShift2;
        private Button btnSave;
        private Button btnCancel;
        private ResourceManager rm = null;

        private string NewEmployeeSchedulingForm_lbl_formTitle = null;
        private string NewEmployeeSchedulingForm_lbl_lblEmployees = null;
        private string NewEmployeeSchedulingForm_lbl_lblShift1 = null;
        private string NewEmployeeSchedulingForm_lbl_lblShift2 = null;
        private string NewEmployeeSchedulingForm_lbl_btnSave = null;
        private string NewEmployeeSchedulingForm_lbl_btnCancel = null;
        private string NewEmployeeSchedulingForm_msg_noEmployeeSelected = null;
        private string NewEmployeeSchedulingForm_msg_errorSaving = null;

        private List<Orh_Emp_EmployeeInOut> _employeeInOuts;
        private DateTime _day;
        private int _workCenterID;
        private int _workingCalendarID;
        private DateTime _setupDate;

        public NewEmployeeSchedulingForm(List<Orh_Emp_EmployeeInOut> employeeInOuts, Infragistics.Win.UltraWinSchedule.Day day,
            Infragistics.Win.UltraWinSchedule.TimeSlot timeSlot, int workCenterID, int workingCalendarID, DateTime setupDate)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _employeeInOuts = employeeInOuts ?? new List<Orh_Emp_EmployeeInOut>();
            _day = day.Date.Date;
            _workCenterID = workCenterID;
            _workingCalendarID = workingCalendarID;
            _setupDate = setupDate;

            // The clicked time slot, when there is one, gives the first shift.
            if (timeSlot != null)
            {
                timePickerFrom1.Value = _day.Add(timeSlot.StartTime.TimeOfDay);
                timePickerTo1.Value = _day.Add(timeSlot.EndTime.TimeOfDay);
            }
            else
            {
                timePickerFrom1.Value = _day;
                timePickerTo1.Value = _day;
            }
            timePickerFrom2.Value = _day;
            timePickerTo2.Value = _day;

            foreach (Orh_Emp_EmployeeInOut eio in _employeeInOuts)
            {
                checkedListBoxEmployees.Items.Add(new EmployeeItem(eio.EmployeeId, eio.Employee.Surname + ", " + eio.Employee.Name));
            }
            neoTitle1.Subtitle = _day.ToLongDateString();
            AcceptButton = btnSave;
        }

        /// <summary>One entry of the employee list: the ID and the name shown.</summary>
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
                NewEmployeeSchedulingForm_lbl_formTitle = rm.GetString("NewEmployeeSchedulingForm_lbl_formTitle");
                NewEmployeeSchedulingForm_lbl_lblEmployees = rm.GetString("NewEmployeeSchedulingForm_lbl_lblEmployees");
                NewEmployeeSchedulingForm_lbl_lblShift1 = rm.GetString("NewEmployeeSchedulingForm_lbl_lblShift1");
                NewEmployeeSchedulingForm_lbl_lblShift2 = rm.GetString("NewEmployeeSchedulingForm_lbl_lblShift2");
                NewEmployeeSchedulingForm_lbl_btnSave = rm.GetString("NewEmployeeSchedulingForm_lbl_btnSave");
                NewEmployeeSchedulingForm_lbl_btnCancel = rm.GetString("NewEmployeeSchedulingForm_lbl_btnCancel");
                NewEmployeeSchedulingForm_msg_noEmployeeSelected = rm.GetString("NewEmployeeSchedulingForm_msg_noEmployeeSelected");
                NewEmployeeSchedulingForm_msg_errorSaving = rm.GetString("NewEmployeeSchedulingForm_msg_errorSaving");
            }
        }

        private void LoadI18N()
        {
            this.Text = NewEmployeeSchedulingForm_lbl_formTitle;
            neoTitle1.Title = NewEmployeeSchedulingForm_lbl_formTitle;
            lblEmployees.Text = NewEmployeeSchedulingForm_lbl_lblEmployees;
            lblShift1.Text = NewEmployeeSchedulingForm_lbl_lblShift1;
            cbShift2.Text = NewEmployeeSchedulingForm_lbl_lblShift2;
            btnSave.Text = NewEmployeeSchedulingForm_lbl_btnSave;
            btnCancel.Text = NewEmployeeSchedulingForm_lbl_btnCancel;
        }

        private void cbShift2_CheckedChanged(object sender, EventArgs e)
        {
            timePickerFrom2.Enabled = cbShift2.Checked;
            timePickerTo2.Enabled = cbShift2.Checked;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("NewEmployeeSchedulingForm.btnSave_Click()");

            List<int> listEmpIds = new List<int>();
            foreach (EmployeeItem item in checkedListBoxEmployees.CheckedItems)
            {
                listEmpIds.Add(item.ID);
            }
            if (listEmpIds.Count == 0)
            {
                NeoMessage.ShowInfo("", NewEmployeeSchedulingForm_msg_noEmployeeSelected);
                return;
            }

            // Shift times go on 1900-01-01, as the planning form sends them; an unused second
            // shift is left empty (1900-01-01 00:00 for both ends).
            DateTime time1F = new DateTime(1900, 1, 1, timePickerFrom1.Value.Hour, timePickerFrom1.Value.Minute, 0);
            DateTime time1T = new DateTime(1900, 1, 1, timePickerTo1.Value.Hour, timePickerTo1.Value.Minute, 0);
            DateTime time2F = new DateTime(1900, 1, 1, 0, 0, 0);
            DateTime time2T = new DateTime(1900, 1, 1, 0, 0, 0);
            if (cbShift2.Checked)
            {
                time2F = new DateTime(1900, 1, 1, timePickerFrom2.Value.Hour, timePickerFrom2.Value.Minute, 0);
                time2T = new DateTime(1900, 1, 1, timePickerTo2.Value.Hour, timePickerTo2.Value.Minute, 0);
            }

            DataTable dt;
            using (new NHSession())
            {
                dt = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsAddingMassive(_workingCalendarID, _day, _day,
                    true, true, true, true, true, true, true, time1F, time1T, time2F, time2T, listEmpIds);
            }

            bool saved = false;
            if (dt != null && dt.Rows != null && dt.Rows.Count >= 1)
            {
                WarningsForm warningsForm = new WarningsForm(dt, timePickerFrom1.Value, timePickerTo1.Value,
                    timePickerFrom2.Value, timePickerTo2.Value, false);
                DialogResult result = warningsForm.ShowDialog();
                if (result == DialogResult.Ignore)
                {
                    using (new NHSession())
                    {
                        saved = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendarID, _day, _day,
                            true, true, true, true, true, true, true, time1F, time1T, time2F, time2T, listEmpIds);
                    }
                }
                else if (result == DialogResult.Yes)
                {
                    using (new NHSession())
                    {
                        saved = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveDeletingIncidences(_workingCalendarID, _day, _day,
                            true, true, true, true, true, true, true, time1F, time1T, time2F, time2T, listEmpIds);
                    }
                }
                else
                {
                    // Back to the form with nothing written.
                    return;
                }
            }
            else
            {
                using (new NHSession())
                {
                    saved = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendarID, _day, _day,
                        true, true, true, true, true, true, true, time1F, time1T, time2F, time2T, listEmpIds);
                }
            }

            if (saved)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                NeoMessage.ShowInfo("", NewEmployeeSchedulingForm_msg_errorSaving);
                DialogResult = DialogResult.No;
            }
        }

        private void InitializeComponent()
        {
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.checkedListBoxEmployees = new System.Windows.Forms.CheckedListBox();
            this.lblEmployees = new System.Windows.Forms.Label();
            this.lblShift1 = new System.Windows.Forms.Label();
            this.timePickerFrom1 = new System.Windows.Forms.DateTimePicker();
            this.timePickerTo1 = new System.Windows.Forms.DateTimePicker();
            this.timePickerFrom2 = new System.Windows.Forms.DateTimePicker();
            this.timePickerTo2 = new System.Windows.Forms.DateTimePicker();
            this.cbShift2 = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // neoTitle1
            //
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(420, 60);
            //
            // lblEmployees
            //
            this.lblEmployees.Location = new System.Drawing.Point(12, 70);
            this.lblEmployees.Name = "lblEmployees";
            this.lblEmployees.Size = new System.Drawing.Size(396, 18);
            //
            // checkedListBoxEmployees
            //
            this.checkedListBoxEmployees.CheckOnClick = true;
            this.checkedListBoxEmployees.Location = new System.Drawing.Point(12, 90);
            this.checkedListBoxEmployees.Name = "checkedListBoxEmployees";
            this.checkedListBoxEmployees.Size = new System.Drawing.Size(396, 200);
            //
            // lblShift1, timePickerFrom1, timePickerTo1
            //
            this.lblShift1.Location = new System.Drawing.Point(12, 302);
            this.lblShift1.Name = "lblShift1";
            this.lblShift1.Size = new System.Drawing.Size(140, 18);
            this.timePickerFrom1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerFrom1.ShowUpDown = true;
            this.timePickerFrom1.Location = new System.Drawing.Point(160, 300);
            this.timePickerFrom1.Name = "timePickerFrom1";
            this.timePickerFrom1.Size = new System.Drawing.Size(120, 20);
            this.timePickerTo1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerTo1.ShowUpDown = true;
            this.timePickerTo1.Location = new System.Drawing.Point(288, 300);
            this.timePickerTo1.Name = "timePickerTo1";
            this.timePickerTo1.Size = new System.Drawing.Size(120, 20);
            //
            // cbShift2, timePickerFrom2, timePickerTo2
            //
            this.cbShift2.Location = new System.Drawing.Point(12, 330);
            this.cbShift2.Name = "cbShift2";
            this.cbShift2.Size = new System.Drawing.Size(140, 20);
            this.cbShift2.CheckedChanged += new System.EventHandler(this.cbShift2_CheckedChanged);
            this.timePickerFrom2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerFrom2.ShowUpDown = true;
            this.timePickerFrom2.Enabled = false;
            this.timePickerFrom2.Location = new System.Drawing.Point(160, 330);
            this.timePickerFrom2.Name = "timePickerFrom2";
            this.timePickerFrom2.Size = new System.Drawing.Size(120, 20);
            this.timePickerTo2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerTo2.ShowUpDown = true;
            this.timePickerTo2.Enabled = false;
            this.timePickerTo2.Location = new System.Drawing.Point(288, 330);
            this.timePickerTo2.Name = "timePickerTo2";
            this.timePickerTo2.Size = new System.Drawing.Size(120, 20);
            //
            // btnSave, btnCancel
            //
            this.btnSave.Location = new System.Drawing.Point(232, 366);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(323, 366);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // NewEmployeeSchedulingForm
            //
            this.ClientSize = new System.Drawing.Size(420, 403);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.timePickerTo2);
            this.Controls.Add(this.timePickerFrom2);
            this.Controls.Add(this.cbShift2);
            this.Controls.Add(this.timePickerTo1);
            this.Controls.Add(this.timePickerFrom1);
            this.Controls.Add(this.lblShift1);
            this.Controls.Add(this.checkedListBoxEmployees);
            this.Controls.Add(this.lblEmployees);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewEmployeeSchedulingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
