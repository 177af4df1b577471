/*
 * Shows a small modal dialog that validates or rejects employee presence records (type 0) or paid
 * extra hours (type 1) for a working calendar. A constructor stores the employee, calendar,
 * clicked date, date range and, for extra hours, a record ID, then fills three drop-downs with
 * labelled choices whose tags are the string constants below. On Apply, the combination of action,
 * employee scope and date scope picks one DAO call inside an NHSession, and its boolean result
 * becomes DialogResult.Yes or No. Cancel returns DialogResult.Cancel, so the caller can tell apart
 * cancelled, succeeded and failed runs.
 */
using System;
using System.Windows.Forms;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using System.Reflection;
using System.Resources;

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlRRHHActionsForm : Form
    {

        #region controlers
        /// <summary>
        /// Item tags for the action list; btnApply_Click compares neoListBoxAction.SelectedItemTag
        /// with these values, so the tags given to AddItem in InitializeForm must match them
        /// exactly.
        /// </summary>
        private const string VALIDATED = "VALIDATED";
        private const string REJECTED = "REJECTED";
        /// <summary>
        /// Item tags for the date list: the single clicked day (or month in extra-hours mode)
        /// versus the whole _begin to _end range.
        /// </summary>
        private const string CLICKED_DAY = "CLICKED_DAY";
        private const string RANGE_DATES = "RANGE_DATES";
        /// <summary>
        /// Item tags for the employee list: only _empID versus every employee of
        /// _workingCalendarID.
        /// </summary>
        private const string CLICKED_EMPLOYEE = "CLICKED_EMPLOYEE";
        private const string EMPLOYEES_IN_RANGE = "EMPLOYEES_IN_RANGE";
        #endregion

        #region I18N
        //INIT LABELS
        ResourceManager rm;
        //PRESENCE_CONTROL_RRHH_ACTIONS_FORM
        private string PresenceControlRRHHActionsForm_str_strSelectedDate;
        /// <summary>
        /// Text templates containing placeholders such as $DATEFROM$ and $DATETO$, filled in by
        /// InitializeForm before being added as list items.
        /// </summary>
        private string PresenceControlRRHHActionsForm_str_strSelectedRangeDates;
        private string PresenceControlRRHHActionsForm_str_strSelectedEmployee;
        private string PresenceControlRRHHActionsForm_str_strAllEmployeesInRange;
        private string PresenceControlRRHHActionsForm_lbl_btnApply;
        private string PresenceControlRRHHActionsForm_lbl_btnCancel;
        private string PresenceControlRRHHActionsForm_lbl_formTitle;
        private string PresenceControlRRHHActionsForm_neoTitle1_SubTitle;
        private string PresenceControlRRHHActionsForm_neoTitle1_Title;
        private string PresenceControlRRHHActionsForm_lbl_neoListBoxDate;
        private string PresenceControlRRHHActionsForm_lbl_neoListBoxEmployee;
        private string PresenceControlRRHHActionsForm_lbl_neoListBoxAction;
        private string PresenceControlRRHHActionsForm_str_strValidated;
        private string PresenceControlRRHHActionsForm_str_strRejected;

        /// <summary>
        /// Alternative texts used when _type is 1; LoadI18N and InitializeForm pick them instead of
        /// the day-calendar texts.
        /// </summary>
        private string PresenceControlRRHHActionsForm_lbl_formTitleExtraHours;
        private string PresenceControlRRHHActionsForm_lbl_neoListBoxMonths;
        private string PresenceControlRRHHActionsForm_lbl_neoListBoxEmployeeExtraHours;
        private string PresenceControlRRHHActionsForm_neoTitle1_SubTitleExtraHours;
        private string PresenceControlRRHHActionsForm_neoTitle1_TitleExtraHours;
        private string PresenceControlRRHHActionsForm_str_strAllEmployeesInRangeExtraHours;
        private string PresenceControlRRHHActionsForm_str_strSelectedMonth;
        private string PresenceControlRRHHActionsForm_str_strSelectedRangeMonths;
        //END LABELS
        #endregion

        #region properties
        private int _empID;
        /// <summary>
        /// Identifies the working calendar passed to every DAO call, including the all-employee
        /// variants that ignore _empID.
        /// </summary>
        private int _workingCalendarID;
        /// <summary>
        /// Inclusive bounds of the range used when the user picks RANGE_DATES; the single-day
        /// choice passes _clickedDate as both bounds instead.
        /// </summary>
        private DateTime _begin;
        private DateTime _end;
        private DateTime _clickedDate;
        /// <summary>
        /// Selects the mode: 0 is the day calendar and 1 is extra hours; any other value leaves the
        /// lists empty and makes Apply return DialogResult.No.
        /// </summary>
        private int _type;
        #region extrahours
        /// <summary>
        /// Passed to the single-employee extra-hours calls in place of a date pair; used only when
        /// _type is 1.
        /// </summary>
        private int _extraHoursPayedID;
        #endregion
        #endregion

        #region constructors
        #region default
        /// <summary>
        /// Loads the localized texts but never calls InitializeForm, so all three lists stay empty
        /// and Apply finds no matching tag and returns DialogResult.No.
        /// </summary>
        public PresenceControlRRHHActionsForm()
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
        }
        #endregion
        #region day calendar
        /// <summary>
        /// Opens the dialog in day-calendar mode for the clicked employee, date and visible range.
        /// </summary>
        public PresenceControlRRHHActionsForm(int empID, int workingCalendarID, DateTime clickedDate, DateTime begin, DateTime end)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();
            // LoadI18N has already run at this point, but an int field defaults to 0, so it picked
            // the day-calendar texts anyway; this line only makes the mode explicit before
            // InitializeForm reads it.
            _type = 0;
            this._empID = empID;
            this._workingCalendarID = workingCalendarID;
            this._begin = begin;
            this._end = end;
            this._clickedDate = clickedDate;
            this.InitializeForm();
            // Pressing Enter runs btnApply_Click with the default selections made by
            // InitializeForm.
            this.AcceptButton = btnApply;
        }
        #endregion
        #region extra hours
        /// <summary>
        /// Opens the dialog in the mode given by type; extraHoursPayedID names the record used when
        /// a single employee and the clicked month are chosen.
        /// </summary>
        public PresenceControlRRHHActionsForm(int empID, int workingCalendarID, DateTime clickedDate, DateTime begin, DateTime end, int type, int extraHoursPayedID)
        {
            InitializeComponent();
            // Must be set before LoadI18N, which picks the title and label texts by _type; setting
            // it afterwards would show the day-calendar texts.
            _type = type;
            InitializeLabels();
            LoadI18N();
            this._empID = empID;
            this._workingCalendarID = workingCalendarID;
            this._begin = begin;
            this._end = end;
            this._clickedDate = clickedDate;
            this._extraHoursPayedID = extraHoursPayedID;
            this.InitializeForm();
            this.AcceptButton = btnApply;
        }  
        #endregion
        #endregion

        #region private methods

        #region InitializeLabels
        /// <summary>
        /// Reads every text used by the form from the "labels" resource assembly into the string
        /// fields, which LoadI18N and InitializeForm consume afterwards.
        /// </summary>
        private void InitializeLabels()
        {
            //INIT LABELS
            Assembly fileForm = Assembly.Load("labels");
            // The ResourceManager looks up strings for the current UI culture, falling back to the
            // neutral resources; a missing key gives null.
            rm = new ResourceManager("labels", fileForm);

            //PRESENCE_CONTROL_RRHH_ACTIONS_FORM
            if (rm != null)
            {
                this.PresenceControlRRHHActionsForm_str_strSelectedDate = rm.GetString("PresenceControlRRHHActionsForm_str_strSelectedDate");
                this.PresenceControlRRHHActionsForm_str_strSelectedRangeDates = rm.GetString("PresenceControlRRHHActionsForm_str_strSelectedRangeDates");
                this.PresenceControlRRHHActionsForm_str_strSelectedEmployee = rm.GetString("PresenceControlRRHHActionsForm_str_strSelectedEmployee");
                this.PresenceControlRRHHActionsForm_str_strAllEmployeesInRange = rm.GetString("PresenceControlRRHHActionsForm_str_strAllEmployeesInRange");
                this.PresenceControlRRHHActionsForm_lbl_btnApply = rm.GetString("PresenceControlRRHHActionsForm_lbl_btnApply");
                this.PresenceControlRRHHActionsForm_lbl_btnCancel = rm.GetString("PresenceControlRRHHActionsForm_lbl_btnCancel");
                this.PresenceControlRRHHActionsForm_lbl_formTitle = rm.GetString("PresenceControlRRHHActionsForm_lbl_formTitle");
                this.PresenceControlRRHHActionsForm_neoTitle1_SubTitle = rm.GetString("PresenceControlRRHHActionsForm_neoTitle1_SubTitle");
                this.PresenceControlRRHHActionsForm_neoTitle1_Title = rm.GetString("PresenceControlRRHHActionsForm_neoTitle1_Title");
                this.PresenceControlRRHHActionsForm_lbl_neoListBoxDate = rm.GetString("PresenceControlRRHHActionsForm_lbl_neoListBoxDate");
                this.PresenceControlRRHHActionsForm_lbl_neoListBoxEmployee = rm.GetString("PresenceControlRRHHActionsForm_lbl_neoListBoxEmployee");
                this.PresenceControlRRHHActionsForm_lbl_neoListBoxAction = rm.GetString("PresenceControlRRHHActionsForm_lbl_neoListBoxAction");
                this.PresenceControlRRHHActionsForm_str_strValidated = rm.GetString("PresenceControlRRHHActionsForm_str_strValidated");
                this.PresenceControlRRHHActionsForm_str_strRejected = rm.GetString("PresenceControlRRHHActionsForm_str_strRejected");
            

                // Extra-hours texts are loaded in every mode, even though only _type 1 uses them.
                this.PresenceControlRRHHActionsForm_lbl_formTitleExtraHours = rm.GetString("PresenceControlRRHHActionsForm_lbl_formTitleExtraHours");
                this.PresenceControlRRHHActionsForm_lbl_neoListBoxMonths = rm.GetString("PresenceControlRRHHActionsForm_lbl_neoListBoxMonths");
                this.PresenceControlRRHHActionsForm_lbl_neoListBoxEmployeeExtraHours = rm.GetString("PresenceControlRRHHActionsForm_lbl_neoListBoxEmployeeExtraHours");
                this.PresenceControlRRHHActionsForm_neoTitle1_SubTitleExtraHours = rm.GetString("PresenceControlRRHHActionsForm_neoTitle1_SubTitleExtraHours");
                this.PresenceControlRRHHActionsForm_neoTitle1_TitleExtraHours = rm.GetString("PresenceControlRRHHActionsForm_neoTitle1_TitleExtraHours");
                this.PresenceControlRRHHActionsForm_str_strAllEmployeesInRangeExtraHours = rm.GetString("PresenceControlRRHHActionsForm_str_strAllEmployeesInRangeExtraHours");
                this.PresenceControlRRHHActionsForm_str_strSelectedMonth = rm.GetString("PresenceControlRRHHActionsForm_str_strSelectedMonth");
                this.PresenceControlRRHHActionsForm_str_strSelectedRangeMonths = rm.GetString("PresenceControlRRHHActionsForm_str_strSelectedRangeMonths");


            }
            //END LABELS
        }
        #endregion

        #region LoadI18N
        /// <summary>
        /// This method change the language in Form-controls
        /// </summary>
        private void LoadI18N()
        {
            // Button and action-list captions are the same in both modes, so they are set outside
            // the _type branch.
            btnApply.Text = this.PresenceControlRRHHActionsForm_lbl_btnApply;
            btnCancel.Text = this.PresenceControlRRHHActionsForm_lbl_btnCancel;

            neoListBoxAction.Label = this.PresenceControlRRHHActionsForm_lbl_neoListBoxAction;
            

            // Overwrites the designer placeholder texts such as "lblTitle"; with a _type other
            // than 0 or 1 those placeholders stay visible.
            if (_type == 0)
            {
                #region day calendar
                this.Text = this.PresenceControlRRHHActionsForm_lbl_formTitle;
                neoTitle1.Title = this.PresenceControlRRHHActionsForm_neoTitle1_Title;
                neoTitle1.Subtitle = this.PresenceControlRRHHActionsForm_neoTitle1_SubTitle;

                neoListBoxDate.Label = this.PresenceControlRRHHActionsForm_lbl_neoListBoxDate;
                neoListBoxEmployee.Label = this.PresenceControlRRHHActionsForm_lbl_neoListBoxEmployee;
                #endregion
            }
            else if (_type == 1)
            {
                #region extra hours
                this.Text = this.PresenceControlRRHHActionsForm_lbl_formTitleExtraHours;
                neoTitle1.Title = this.PresenceControlRRHHActionsForm_neoTitle1_TitleExtraHours;
                neoTitle1.Subtitle = this.PresenceControlRRHHActionsForm_neoTitle1_SubTitleExtraHours;

                // In extra-hours mode the date list offers a month, so it gets a month label while
                // keeping the same control.
                neoListBoxDate.Label = this.PresenceControlRRHHActionsForm_lbl_neoListBoxMonths;
                neoListBoxEmployee.Label = this.PresenceControlRRHHActionsForm_lbl_neoListBoxEmployeeExtraHours;
                #endregion
            }
        }
        #endregion

        #region btnCancel_Click
        /// <summary>
        /// Closing with DialogResult.Cancel lets the caller tell a dismissed dialog apart from a
        /// failed Apply, which returns No.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        #region btnApply_Click
        /// <summary>
        /// Dispatches on three selections: action (validate or reject), employee scope (clicked or
        /// all in calendar) and date scope (clicked day or range), giving up to eight DAO calls per
        /// mode.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Stays false when no tag combination matches, for example when a list has no
            // selection, which reports failure to the caller.
            bool result=false;
            if (_type == 0)
            {
                #region day calendar
                if (neoListBoxAction.SelectedItemTag == VALIDATED)//VALIDAR
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        // The single-day choice reuses the range methods with _clickedDate as both
                        // start and end.
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // Each DAO call runs inside a using block so the NHSession is
                                // disposed as soon as the call returns, even if the call throws.
                                result = new Orh_Sch_EmployeeScheduleRealityDao().ValidateRealitiesByHumanResources(_empID, _workingCalendarID, _clickedDate, _clickedDate);
                            }
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_EmployeeScheduleRealityDao().ValidateRealitiesByHumanResources(_empID, _workingCalendarID, _begin, _end);
                            }
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // The all-employee variant takes no employee ID and acts on every
                                // employee of _workingCalendarID for the given dates.
                                result = new Orh_Sch_EmployeeScheduleRealityDao().ValidateAllRealitiesByHumanResources(_workingCalendarID, _clickedDate, _clickedDate);
                            }
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_EmployeeScheduleRealityDao().ValidateAllRealitiesByHumanResources(_workingCalendarID, _begin, _end);
                            }
                        }
                    }
                }
                else if (neoListBoxAction.SelectedItemTag == REJECTED)//REBUTJAR
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_EmployeeScheduleRealityDao().RejectRealitiesByHumanResources(_empID, _workingCalendarID, _clickedDate, _clickedDate);
                            }
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_EmployeeScheduleRealityDao().RejectRealitiesByHumanResources(_empID, _workingCalendarID, _begin, _end);
                            }
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            // This call runs without the NHSession wrapper that its sibling
                            // branches open.
                            result = new Orh_Sch_EmployeeScheduleRealityDao().RejectAllRealitiesByHumanResources(_workingCalendarID, _clickedDate, _clickedDate);
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_EmployeeScheduleRealityDao().RejectAllRealitiesByHumanResources(_workingCalendarID, _begin, _end);
                            }
                        }
                    }
                } 
                #endregion
            }
            else if(_type==1)
            {
                #region extra hours
                if (neoListBoxAction.SelectedItemTag == VALIDATED)//VALIDAR
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        // In extra-hours mode the CLICKED_DAY tag stands for the clicked month.
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // For a single employee and the clicked month, the record is
                                // identified by _extraHoursPayedID rather than by dates.
                                result = new Orh_Sch_ExtraHoursPayedDao().ValidateExtraHoursPayedByHumanResources(_empID, _workingCalendarID, _extraHoursPayedID);
                            }
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_ExtraHoursPayedDao().ValidateExtraHoursPayedByHumanResources(_empID, _workingCalendarID,_begin,_end);
                            }
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            // Unlike the single-employee case, the all-employee case passes
                            // _clickedDate as both bounds instead of _extraHoursPayedID.
                            result = new Orh_Sch_ExtraHoursPayedDao().ValidateAllExtraHoursPayedByHumanResources(_workingCalendarID, _clickedDate, _clickedDate);
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_ExtraHoursPayedDao().ValidateAllExtraHoursPayedByHumanResources(_workingCalendarID, _begin, _end);
                            }
                        }
                    }
                }
                else if (neoListBoxAction.SelectedItemTag == REJECTED)//REBUTJAR
                {
                    if (neoListBoxEmployee.SelectedItemTag == CLICKED_EMPLOYEE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_ExtraHoursPayedDao().RejectExtraHoursPayedByHumanResources(_empID, _workingCalendarID, _extraHoursPayedID);
                            }
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_ExtraHoursPayedDao().RejectExtraHoursPayedByHumanResources(_empID, _workingCalendarID, _begin, _end);
                            }
                        }
                    }
                    else if (neoListBoxEmployee.SelectedItemTag == EMPLOYEES_IN_RANGE)
                    {
                        if (this.neoListBoxDate.SelectedItemTag == CLICKED_DAY)//day
                        {
                            result = new Orh_Sch_ExtraHoursPayedDao().RejectAllExtraHoursPayedByHumanResources(_workingCalendarID, _clickedDate, _clickedDate);
                        }
                        else if (this.neoListBoxDate.SelectedItemTag == RANGE_DATES)//range dates
                        {
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                result = new Orh_Sch_ExtraHoursPayedDao().RejectAllExtraHoursPayedByHumanResources(_workingCalendarID, _begin, _end);
                            }
                        }
                    }
                } 
                #endregion
            }
            // Maps the boolean DAO result onto the dialog result: true gives Yes, false gives No.
            if (result)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                this.DialogResult = DialogResult.No;
            }
            // Setting DialogResult already ends a modal dialog; Close also shuts the form if it
            // was shown modelessly.
            this.Close();
            return;
        }
        #endregion

        #region InitializeForm
        /// <summary>
        /// Fills the three lists from the stored fields, so it must run after the constructor has
        /// assigned _type, the dates and _empID; it also opens a session to read the employee's
        /// name.
        /// </summary>
        private void InitializeForm()
        {
            if (_type == 0)
            {
                #region day calendar
                // Display texts come from resources, while the tags are the constants that
                // btnApply_Click compares against.
                this.neoListBoxAction.AddItem(this.PresenceControlRRHHActionsForm_str_strValidated, VALIDATED.ToString());
                this.neoListBoxAction.AddItem(this.PresenceControlRRHHActionsForm_str_strRejected, REJECTED.ToString());
                
                // The template's $DATE$ placeholder is replaced with the short date string for the
                // current culture.
                string date = this.PresenceControlRRHHActionsForm_str_strSelectedDate;
                date = date.Replace("$DATE$", _clickedDate.ToShortDateString());
                string range = this.PresenceControlRRHHActionsForm_str_strSelectedRangeDates;
                // Both range placeholders are replaced in turn, so the template may place
                // $DATEFROM$ and $DATETO$ anywhere in the text.
                range = range.Replace("$DATEFROM$", _begin.ToShortDateString());
                range = range.Replace("$DATETO$", _end.ToShortDateString());

                // Item order matters: index 0 is the clicked day and index 1 the range, and the
                // default selection below picks index 0.
                this.neoListBoxDate.AddItem(date, CLICKED_DAY.ToString());
                this.neoListBoxDate.AddItem(range, RANGE_DATES.ToString());
                // Loading the employee needs an open NHSession; the name is read inside the using
                // block before the session is disposed.
                using (new IntegraDBAccess.Core.NHSession())
                {
                    Orh_Emp_Employee selectedEmp = new Orh_Emp_EmployeeDao().Load(_empID);
                    string emp = this.PresenceControlRRHHActionsForm_str_strSelectedEmployee;
                    // The $EMPLOYEE$ placeholder becomes the name and surname joined by one space.
                    emp = emp.Replace("$EMPLOYEE$", selectedEmp.Name + " " + selectedEmp.Surname);
                    this.neoListBoxEmployee.AddItem(emp, CLICKED_EMPLOYEE.ToString());
                    this.neoListBoxEmployee.AddItem(this.PresenceControlRRHHActionsForm_str_strAllEmployeesInRange, EMPLOYEES_IN_RANGE.ToString());
                }

                // Selecting index 0 in each list makes "validate, clicked day, clicked employee"
                // the default, so Enter via AcceptButton acts on exactly the clicked cell.
                this.neoListBoxAction.SelectedItemIndex = 0;
                this.neoListBoxDate.SelectedItemIndex = 0;
                this.neoListBoxEmployee.SelectedItemIndex = 0;
                #endregion
            }
            else if (_type == 1)
            {
                #region extra hours
                this.neoListBoxAction.AddItem(this.PresenceControlRRHHActionsForm_str_strValidated, VALIDATED.ToString());
                this.neoListBoxAction.AddItem(this.PresenceControlRRHHActionsForm_str_strRejected, REJECTED.ToString());

                // Extra-hours mode shows the month of _clickedDate instead of a day.
                string date = this.PresenceControlRRHHActionsForm_str_strSelectedMonth;
                // The "MMMM" format yields the full month name in the current culture.
                date = date.Replace("$DATE$", _clickedDate.ToString("MMMM"));

                // Only one date item is added in this mode, so RANGE_DATES is never offered here
                // and the date list always resolves to CLICKED_DAY.
                this.neoListBoxDate.AddItem(date, CLICKED_DAY.ToString());
                using (new IntegraDBAccess.Core.NHSession())
                {
                    Orh_Emp_Employee selectedEmp = new Orh_Emp_EmployeeDao().Load(_empID);
                    string emp = this.PresenceControlRRHHActionsForm_str_strSelectedEmployee;
                    emp = emp.Replace("$EMPLOYEE$", selectedEmp.Name + " " + selectedEmp.Surname);
                    this.neoListBoxEmployee.AddItem(emp, CLICKED_EMPLOYEE.ToString());
                    // Uses the extra-hours wording for the all-employee item, with the same
                    // EMPLOYEES_IN_RANGE tag that the day-calendar mode uses.
                    this.neoListBoxEmployee.AddItem(this.PresenceControlRRHHActionsForm_str_strAllEmployeesInRangeExtraHours, EMPLOYEES_IN_RANGE.ToString());
                }

                // As in day-calendar mode, index 0 selects validate, the clicked month and the
                // clicked employee as defaults.
                this.neoListBoxAction.SelectedItemIndex = 0;
                this.neoListBoxDate.SelectedItemIndex = 0;
                this.neoListBoxEmployee.SelectedItemIndex = 0;
                #endregion
            }
        }
        #endregion
        #endregion
    }
}
