using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    /// <summary>
    /// Edits the shift behind a calendar appointment, whose Tag holds "scheduleId-logId", through
    /// the individual edit of Orh_Sch_EmployeeScheduleRequestDao. Returns DialogResult.Yes once
    /// saved, Cancel when closed, and No when the save fails.
    /// </summary>
    public class EditEmployeeSchedulingForms : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoTitle neoTitle1;
        private Label lblShift;
        private DateTimePicker timePickerFrom;
        private DateTimePicker timePickerTo;
        private Button btnSave;
        private Button btnCancel;
        private ResourceManager rm = null;

        private string EditEmployeeSchedulingForms_lbl_formTitle = null;
        private string EditEmployeeSchedulingForms_lbl_lblShift = null;
        private string EditEmployeeSchedulingForms_lbl_btnSave = null;
        private string EditEmployeeSchedulingForms_lbl_btnCancel = null;
        private string EditEmployeeSchedulingForms_msg_errorSaving = null;

        private Orh_Sch_EmployeeScheduleRequest _request;
        private int _workCenterID;
        private int _workingCalendarID;
        private DateTime _setupDate;

        public EditEmployeeSchedulingForms(Appointment appointment, int workCenterID, int workingCalendarID, DateTime setupDate)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            _workCenterID = workCenterID;
            _workingCalendarID = workingCalendarID;
            _setupDate = setupDate;

            int empScheduleID = Convert.ToInt32(appointment.Tag.ToString().Split('-')[0]);
            using (new NHSession())
            {
                _request = new Orh_Sch_EmployeeScheduleRequestDao().Load(empScheduleID);
                neoTitle1.Subtitle = _request.Employee.Surname + ", " + _request.Employee.Name + " - " + _request.DayDate.ToLongDateString();
            }
            timePickerFrom.Value = _request.DayDate.Date.Add(_request.Start.TimeOfDay);
            timePickerTo.Value = _request.DayDate.Date.Add(_request.End.TimeOfDay);
            AcceptButton = btnSave;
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
                EditEmployeeSchedulingForms_lbl_formTitle = rm.GetString("EditEmployeeSchedulingForms_lbl_formTitle");
                EditEmployeeSchedulingForms_lbl_lblShift = rm.GetString("EditEmployeeSchedulingForms_lbl_lblShift");
                EditEmployeeSchedulingForms_lbl_btnSave = rm.GetString("EditEmployeeSchedulingForms_lbl_btnSave");
                EditEmployeeSchedulingForms_lbl_btnCancel = rm.GetString("EditEmployeeSchedulingForms_lbl_btnCancel");
                EditEmployeeSchedulingForms_msg_errorSaving = rm.GetString("EditEmployeeSchedulingForms_msg_errorSaving");
            }
        }

        private void LoadI18N()
        {
            this.Text = EditEmployeeSchedulingForms_lbl_formTitle;
            neoTitle1.Title = EditEmployeeSchedulingForms_lbl_formTitle;
            lblShift.Text = EditEmployeeSchedulingForms_lbl_lblShift;
            btnSave.Text = EditEmployeeSchedulingForms_lbl_btnSave;
            btnCancel.Text = EditEmployeeSchedulingForms_lbl_btnCancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Log.Write("EditEmployeeSchedulingForms.btnSave_Click()");

            // The new times go on 1900-01-01, as the planning form's own edit sends them.
            DateTime nwStart = new DateTime(1900, 1, 1, timePickerFrom.Value.Hour, timePickerFrom.Value.Minute, 0);
            DateTime nwEnd = new DateTime(1900, 1, 1, timePickerTo.Value.Hour, timePickerTo.Value.Minute, 0);
            DateTime day = _request.DayDate.Date;

            DataTable warningsTable;
            using (new NHSession())
            {
                warningsTable = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsEditingIndividualSchedule(_workingCalendarID, _request.ID, nwStart, nwEnd, day);
            }

            if (warningsTable != null && warningsTable.Rows != null && warningsTable.Rows.Count >= 1)
            {
                WarningsForm warnings = new WarningsForm(warningsTable, nwStart, nwEnd, nwStart, nwEnd, true);
                DialogResult result = warnings.ShowDialog();
                if (result != DialogResult.Ignore && result != DialogResult.Yes)
                {
                    // Back to the form with nothing written.
                    return;
                }
            }

            bool saved;
            using (new NHSession())
            {
                // The DAO answers false once saved and true on an SQL error.
                saved = !new Orh_Sch_EmployeeScheduleRequestDao().EditIndividualScheduleCheckinWarnings(_workingCalendarID, _request.ID, nwStart, nwEnd, day);
            }

            if (saved)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                NeoMessage.ShowInfo("", EditEmployeeSchedulingForms_msg_errorSaving);
                DialogResult = DialogResult.No;
            }
        }

        private void InitializeComponent()
        {
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.lblShift = new System.Windows.Forms.Label();
            this.timePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.timePickerTo = new System.Windows.Forms.DateTimePicker();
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
            // lblShift, timePickerFrom, timePickerTo
            //
            this.lblShift.Location = new System.Drawing.Point(12, 82);
            this.lblShift.Name = "lblShift";
            this.lblShift.Size = new System.Drawing.Size(140, 18);
            this.timePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerFrom.ShowUpDown = true;
            this.timePickerFrom.Location = new System.Drawing.Point(160, 80);
            this.timePickerFrom.Name = "timePickerFrom";
            this.timePickerFrom.Size = new System.Drawing.Size(120, 20);
            this.timePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timePickerTo.ShowUpDown = true;
            this.timePickerTo.Location = new System.Drawing.Point(288, 80);
            this.timePickerTo.Name = "timePickerTo";
            this.timePickerTo.Size = new System.Drawing.Size(120, 20);
            //
            // btnSave, btnCancel
            //
            this.btnSave.Location = new System.Drawing.Point(232, 116);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 25);
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancel.Location = new System.Drawing.Point(323, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 25);
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // EditEmployeeSchedulingForms
            //
            this.ClientSize = new System.Drawing.Size(420, 153);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.timePickerTo);
            this.Controls.Add(this.timePickerFrom);
            this.Controls.Add(this.lblShift);
            this.Controls.Add(this.neoTitle1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditEmployeeSchedulingForms";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
