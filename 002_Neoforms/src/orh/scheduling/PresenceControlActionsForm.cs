/*
 * A modal dialog that works on one clicked day of a presence-control calendar. Depending on the
 * action code, it either applies schedule requests to the recorded reality or sends realities to
 * human resources, for one employee or for the whole working calendar. The constructors store the
 * IDs and dates, load localized strings, set captions for the chosen action and fill a two-item
 * employee choice list. Pressing the confirm button opens a database session, calls the reality
 * DAO method picked by action, type and list choice, and closes with DialogResult Yes on success
 * or No otherwise.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.scheduling
{
    public class PresenceControlActionsForm : Form
    {
        /// <summary>
        /// Values compared against _action. With any other value LoadI18N leaves the designer
        /// captions in place, and btnCreate_Click runs no branch, so the dialog closes with No.
        /// </summary>
        private const int ACTION_APPLY = 0;
        private const int ACTION_SEND = 1;

        private System.Resources.ResourceManager rm;

        private const string CLICKED_DAY = "CLICKED_DAY";
        private const string RANGE_DATES = "RANGE_DATES";
        /// <summary>
        /// Tags given to the two list items in InitializeForm and compared with SelectedItemTag in
        /// btnCreate_Click. Because these are strings, == compares their content, so the tag text
        /// must match exactly.
        /// </summary>
        private const string CLICKED_EMPLOYEE = "CLICKED_EMPLOYEE";
        private const string EMPLOYEES_IN_RANGE = "EMPLOYEES_IN_RANGE";

        /// <summary>
        /// Localized texts filled by InitializeLabels and read by LoadI18N and InitializeForm, so
        /// InitializeLabels has to run before both of them.
        /// </summary>
        private string PresenceControlActionsForm_lbl_btnCancel;
        private string PresenceControlActionsForm_lbl_btnCreate;
        private string PresenceControlActionsForm_lbl_btnSend;
        private string PresenceControlActionsForm_lbl_formTitleCreate;
        private string PresenceControlActionsForm_lbl_formTitleSend;
        private string PresenceControlActionsForm_lbl_neoListBoxDate;
        private string PresenceControlActionsForm_lbl_neoListBoxEmployee;
        private string PresenceControlActionsForm_neoTitle1_SubtitleCreate;
        private string PresenceControlActionsForm_neoTitle1_SubtitleSend;
        private string PresenceControlActionsForm_neoTitle1_TitleCreate;
        private string PresenceControlActionsForm_neoTitle1_TitleSend;
        private string PresenceControlActionsForm_str_strSelectedDate;
        private string PresenceControlActionsForm_str_strSelectedRangeDates;
        private string PresenceControlActionsForm_str_strSelectedEmployee;
        private string PresenceControlActionsForm_str_strAllEmployeesInRange;
        private string PresenceControlActionsForm_str_strErrorEmptyPlanning;
        private string PresenceControlActionsForm_str_strErrorApplying;


        /// <summary>
        /// Context passed in by the parameterized constructors. The DAO calls use _empID and
        /// _workingCalendarID, and _clickedDate serves as both the start and the end of every range
        /// they pass.
        /// </summary>
        int _empID;
        int _workingCalendarID;
        DateTime _begin;
        DateTime _end;
        DateTime _clickedDate;

        int _action;
        /// <summary>
        /// Stays 0 when the six-argument constructor is used, so that constructor always takes the
        /// type 0 branch of the apply action.
        /// </summary>
        int _type;

        private System.ComponentModel.IContainer components = null;
        private ZalnoTra.NeoTitle neoTitle1;
        private ZalnoTra.NeoListBox neoListBoxEmployee;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lblDay;
        private System.Windows.Forms.Label lblDayValue;

        /// <summary>
        /// _action stays 0 here, so the apply captions are shown. InitializeForm is not called,
        /// which leaves the list empty; confirming then matches no tag and closes with No.
        /// </summary>
        public PresenceControlActionsForm()
        {
            InitializeComponent();

            this.InitializeLabels();
            this.LoadI18N();
        }

        /// <summary>
        /// _action is assigned before LoadI18N because LoadI18N chooses the create or send captions
        /// from it.
        /// </summary>
        public PresenceControlActionsForm(int actionCode, int empID, int workingCalendarID, DateTime clickedDate, DateTime begin, DateTime end)
        {
            InitializeComponent();

            _action = actionCode;

            this.InitializeLabels();
            this.LoadI18N();

            _empID = empID;
            _workingCalendarID = workingCalendarID;

            _begin = begin;
            _end = end;
            _clickedDate = clickedDate;

            this.InitializeForm();

            // Pressing Enter triggers btnCreate_Click.
            this.AcceptButton = btnCreate;
        }

        /// <summary>
        /// Same sequence as the six-argument constructor, but it also records the type. With type 1
        /// the apply action uses the DAO methods that take the status character 'V'.
        /// </summary>
        public PresenceControlActionsForm(int actionCode, int empID, int workingCalendarID, DateTime clickedDate, DateTime begin, DateTime end, int type)
        {
            InitializeComponent();

            _action = actionCode;

            this.InitializeLabels();
            this.LoadI18N();

            //Types:
            //0 - Modificaciones
            //1 - Vacaciones
            _type = type;

            _empID = empID;
            _workingCalendarID = workingCalendarID;

            _begin = begin;
            _end = end;
            _clickedDate = clickedDate;

            this.InitializeForm();

            this.AcceptButton = btnCreate;
        }

        private void InitializeLabels()
        {
            // The resource base name and the assembly loaded by name are both "labels". Each
            // GetString call below returns the text for the current UI culture.
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));

            if (rm != null)
            {
                PresenceControlActionsForm_lbl_btnCancel = rm.GetString("PresenceControlActionsForm_lbl_btnCancel");
                PresenceControlActionsForm_lbl_btnCreate = rm.GetString("PresenceControlActionsForm_lbl_btnCreate");
                PresenceControlActionsForm_lbl_btnSend = rm.GetString("PresenceControlActionsForm_lbl_btnSend");
                PresenceControlActionsForm_lbl_formTitleCreate = rm.GetString("PresenceControlActionsForm_lbl_formTitleCreate");
                PresenceControlActionsForm_lbl_formTitleSend = rm.GetString("PresenceControlActionsForm_lbl_formTitleSend");
                PresenceControlActionsForm_lbl_neoListBoxDate = rm.GetString("PresenceControlActionsForm_lbl_neoListBoxDate");
                PresenceControlActionsForm_lbl_neoListBoxEmployee = rm.GetString("PresenceControlActionsForm_lbl_neoListBoxEmployee");
                PresenceControlActionsForm_neoTitle1_SubtitleCreate = rm.GetString("PresenceControlActionsForm_neoTitle1_SubtitleCreate");
                PresenceControlActionsForm_neoTitle1_SubtitleSend = rm.GetString("PresenceControlActionsForm_neoTitle1_SubtitleSend");
                PresenceControlActionsForm_neoTitle1_TitleCreate = rm.GetString("PresenceControlActionsForm_neoTitle1_TitleCreate");
                PresenceControlActionsForm_neoTitle1_TitleSend = rm.GetString("PresenceControlActionsForm_neoTitle1_TitleSend");
                PresenceControlActionsForm_str_strSelectedDate = rm.GetString("PresenceControlActionsForm_str_strSelectedDate");
                PresenceControlActionsForm_str_strSelectedRangeDates = rm.GetString("PresenceControlActionsForm_str_strSelectedRangeDates");
                PresenceControlActionsForm_str_strSelectedEmployee = rm.GetString("PresenceControlActionsForm_str_strSelectedEmployee");
                PresenceControlActionsForm_str_strAllEmployeesInRange = rm.GetString("PresenceControlActionsForm_str_strAllEmployeesInRange");
                PresenceControlActionsForm_str_strErrorEmptyPlanning = rm.GetString("PresenceControlActionsForm_str_strErrorEmptyPlanning");
                PresenceControlActionsForm_str_strErrorApplying = rm.GetString("PresenceControlActionsForm_str_strErrorApplying");
            }
        }

        /// <summary>
        /// Sets the fixed captions first, then the title, subtitle and confirm-button caption for
        /// the apply or send action.
        /// </summary>
        private void LoadI18N()
        {
            neoListBoxEmployee.Label = PresenceControlActionsForm_lbl_neoListBoxEmployee;

            lblDay.Text = PresenceControlActionsForm_lbl_neoListBoxDate;

            btnCancel.Text = PresenceControlActionsForm_lbl_btnCancel;

            if (_action == ACTION_APPLY)
            {
                this.Text = PresenceControlActionsForm_lbl_formTitleCreate;
                neoTitle1.Title = PresenceControlActionsForm_neoTitle1_TitleCreate;
                neoTitle1.Subtitle = PresenceControlActionsForm_neoTitle1_SubtitleCreate;

                btnCreate.Text = PresenceControlActionsForm_lbl_btnCreate;
            }
            else if (_action == ACTION_SEND)
            {
                this.Text = PresenceControlActionsForm_lbl_formTitleSend;
                neoTitle1.Title = PresenceControlActionsForm_neoTitle1_TitleSend;
                neoTitle1.Subtitle = PresenceControlActionsForm_neoTitle1_SubtitleSend;

                btnCreate.Text = PresenceControlActionsForm_lbl_btnSend;
            }
        }

        /// <summary>
        /// Chooses one of six DAO calls: the action, then (for apply only) the type, then the list
        /// tag. For example, with _action 0, _type 1 and EMPLOYEES_IN_RANGE selected, it calls
        /// ApplyAllScheduleRequestsToRealityWithStatus(_workingCalendarID, day, day, 'V'). If the
        /// table that comes back has 3 rows, those rows are shown in the warnings dialog and the
        /// result is No.
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            bool isAllRight = false;
            DataTable dt = null;

            if (_action == ACTION_APPLY)
            {
                if (_type == 0)
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        // The DAO call runs inside an NHSession that is disposed when the block
                        // ends. The returned DataTable is inspected only after the session is
                        // closed.
                        using (NHSession session = new NHSession())
                        {
                            Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                            // Passing _clickedDate as both the from and the to date limits the
                            // operation to that single day.
                            dt = realityDao.ApplyScheduleRequestsToReality(_empID, _workingCalendarID, _clickedDate, _clickedDate);

                        }
                        // A null table and an empty table both count as success. Any rows are
                        // shown modally in WarningsWorkCenterForm, with 4 passed as its second
                        // argument, and the dialog result becomes No.
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                WarningsWorkCenterForm warningsWorkCenterFormDialog = new WarningsWorkCenterForm(dt, 4);
                                warningsWorkCenterFormDialog.ShowDialog();
                                isAllRight = false;
                            }
                            else
                            {
                                isAllRight = true;
                            }
                        }
                        else
                        {
                            isAllRight = true;
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        using (NHSession session = new NHSession())
                        {
                            Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                            // This call takes no employee ID, unlike the clicked-employee branch
                            // above.
                            dt = realityDao.ApplyAllScheduleRequestsToReality(_workingCalendarID, _clickedDate, _clickedDate);
                        }
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                WarningsWorkCenterForm warningsWorkCenterFormDialog = new WarningsWorkCenterForm(dt, 4);
                                warningsWorkCenterFormDialog.ShowDialog();
                                isAllRight = false;
                            }
                            else
                            {
                                isAllRight = true;
                            }
                        }
                        else
                        {
                            isAllRight = true;
                        }
                    }
                }
                else if (_type == 1)
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        using (NHSession session = new NHSession())
                        {
                            Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                            // Same single-day call as in the type 0 branch, except that the status
                            // character 'V' is passed to the WithStatus variant.
                            dt = realityDao.ApplyScheduleRequestsToRealityWithStatus(_empID, _workingCalendarID, _clickedDate, _clickedDate, 'V');

                        }
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                WarningsWorkCenterForm warningsWorkCenterFormDialog = new WarningsWorkCenterForm(dt, 4);
                                warningsWorkCenterFormDialog.ShowDialog();
                                isAllRight = false;
                            }
                            else
                            {
                                isAllRight = true;
                            }
                        }
                        else
                        {
                            isAllRight = true;
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        using (NHSession session = new NHSession())
                        {
                            Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                            // The calendar-wide counterpart of the call above, also passing status
                            // 'V'.
                            dt = realityDao.ApplyAllScheduleRequestsToRealityWithStatus(_workingCalendarID, _clickedDate, _clickedDate, 'V');
                        }
                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                WarningsWorkCenterForm warningsWorkCenterFormDialog = new WarningsWorkCenterForm(dt, 4);
                                warningsWorkCenterFormDialog.ShowDialog();
                                isAllRight = false;
                            }
                            else
                            {
                                isAllRight = true;
                            }
                        }
                        else
                        {
                            isAllRight = true;
                        }
                    }
                }
            }
            else if (_action == ACTION_SEND)
            {
                // Sending ignores _type. Each DAO method here returns the success flag directly,
                // so no warnings table is shown.
                if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                {
                    using (NHSession session = new NHSession())
                    {
                        Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                        isAllRight = realityDao.SendRealitiesToHumanResources(_empID, _workingCalendarID, _clickedDate, _clickedDate);

                    }
                }
                else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                {
                    using (NHSession session = new NHSession())
                    {
                        Orh_Sch_EmployeeScheduleRealityDao realityDao = new Orh_Sch_EmployeeScheduleRealityDao();
                        isAllRight = realityDao.SendAllRealitiesToHumanResources(_workingCalendarID, _clickedDate, _clickedDate);
                    }
                }
            }

            
            // The caller reads Yes or No to tell whether the operation succeeded. If no branch
            // matched, isAllRight is still false and the result is No.
            if (isAllRight)
            {
                DialogResult = DialogResult.Yes;
            }
            else
            {
                DialogResult = DialogResult.No;
            }
            Close();
        }

        /// <summary>
        /// Cancel gives a third outcome, separate from the No that a failed operation produces.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fills the day label and the employee choice list. It needs the localized strings and the
        /// stored IDs and dates, so it runs last in the constructors.
        /// </summary>
        private void InitializeForm()
        {
            string singleDayFormatText = PresenceControlActionsForm_str_strSelectedDate;
            // Placeholders in the resource texts are replaced with dates in the current culture's
            // short date format.
            singleDayFormatText = singleDayFormatText.Replace("$DATE$", _clickedDate.ToShortDateString());

            string rangeDayFormatText = PresenceControlActionsForm_str_strSelectedRangeDates;
            rangeDayFormatText = rangeDayFormatText.Replace("$DATEFROM$", _begin.ToShortDateString());
            rangeDayFormatText = rangeDayFormatText.Replace("$DATETO$", _end.ToShortDateString());

            lblDayValue.Text = _clickedDate.ToShortDateString();

            using (NHSession session = new NHSession())
            {
                Orh_Emp_EmployeeDao empDao = new Orh_Emp_EmployeeDao();
                // Loads the clicked employee inside its own session so its name can be shown in
                // the first list item.
                Orh_Emp_Employee emp = empDao.Load(_empID);

                string employeeString = PresenceControlActionsForm_str_strSelectedEmployee;
                // Name and surname are joined with a single space and put in place of the
                // $EMPLOYEE$ placeholder.
                employeeString = employeeString.Replace("$EMPLOYEE$", emp.Name + " " + emp.Surname);

                // Item order sets the indexes: the clicked employee is item 0 and the
                // whole-calendar option is item 1, each tagged with the constant that
                // btnCreate_Click checks.
                neoListBoxEmployee.AddItem(employeeString, CLICKED_EMPLOYEE.ToString());
                neoListBoxEmployee.AddItem(PresenceControlActionsForm_str_strAllEmployeesInRange, EMPLOYEES_IN_RANGE.ToString());
            }

            // Preselecting index 0 means that confirming without changing the list acts only on
            // the clicked employee.
            neoListBoxEmployee.SelectedItemIndex = 0;
        }

        /// <summary>
        /// Disposes the designer component container, if one exists, before the base form releases
        /// its controls.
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
        /// Builds the fixed layout. The Spanish title, subtitle and label texts set here are
        /// replaced by LoadI18N, and the equal minimum and maximum sizes keep the dialog at 410 by
        /// 225.
        /// </summary>
        private void InitializeComponent()
        {
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.neoListBoxEmployee = new ZalnoTra.NeoListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lblDay = new System.Windows.Forms.Label();
            this.lblDayValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(402, 60);
            this.neoTitle1.Subtitle = "Crear partes de trabajo para:";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "Creación de partes de trabajo";
            this.neoTitle1.TitleImage = Neo.Properties.Resources._32_IMGTRAIN;
            // 
            // neoListBoxEmployee
            // 
            this.neoListBoxEmployee.BackColor = System.Drawing.Color.Transparent;
            this.neoListBoxEmployee.BackColorDisabled = System.Drawing.Color.Empty;
            this.neoListBoxEmployee.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoListBoxEmployee.Label = "Empleado(s)";
            this.neoListBoxEmployee.LabelWidth = 94;
            this.neoListBoxEmployee.Location = new System.Drawing.Point(27, 74);
            this.neoListBoxEmployee.Margin = new System.Windows.Forms.Padding(0);
            this.neoListBoxEmployee.MinimumSize = new System.Drawing.Size(0, 23);
            this.neoListBoxEmployee.Name = "neoListBoxEmployee";
            this.neoListBoxEmployee.ReadOnly = false;
            this.neoListBoxEmployee.SelectedItemIndex = -1;
            this.neoListBoxEmployee.SelectedItemTag = "";
            this.neoListBoxEmployee.SelectedItemText = "";
            this.neoListBoxEmployee.Size = new System.Drawing.Size(350, 23);
            this.neoListBoxEmployee.TabIndex = 2;
            this.neoListBoxEmployee.TextEditable = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(302, 154);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(221, 154);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 5;
            this.btnCreate.Text = "btnCreate";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Location = new System.Drawing.Point(27, 118);
            this.lblDay.Name = "lblDay";
            this.lblDay.Size = new System.Drawing.Size(36, 13);
            this.lblDay.TabIndex = 6;
            this.lblDay.Text = "lblDay";
            // 
            // lblDayValue
            // 
            this.lblDayValue.AutoSize = true;
            this.lblDayValue.Location = new System.Drawing.Point(124, 118);
            this.lblDayValue.Name = "lblDayValue";
            this.lblDayValue.Size = new System.Drawing.Size(62, 13);
            this.lblDayValue.TabIndex = 7;
            this.lblDayValue.Text = "lblDayValue";
            // 
            // PresenceControlActionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(402, 191);
            this.Controls.Add(this.lblDayValue);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.neoListBoxEmployee);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(410, 225);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 225);
            this.Name = "PresenceControlActionsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PresenceControlActionsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
