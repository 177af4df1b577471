/*
 * Handles clicks on the button cells of the presence-control grid and chooses what to do from the
 * clicked column's key, the row's status, the user-type field and the selected view. The "btnCell"
 * column opens an actions dialog for one employee-day, and "btnDeleteColumn" hands the row to
 * DeleteEmpRealityFromGrid. "btnPayColumn" records extra-hours payments: it reads hours and money
 * from the row, checks them, asks a yes/no question, then inserts an Orh_Sch_ExtraHoursPayed
 * through its DAO inside an NHSession. Success is judged by whether Insert returns null, and most
 * paths that can change data end by calling RefreshList so the grid is reloaded.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NeoUtils;
using ZalnoTra;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.Printing;
using System.Data.SqlClient;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
#endregion

namespace Neo.forms.orh.scheduling
{
    public partial class PresenceControlForm : Form
    {
        /// <summary>
        /// Each branch reads from the clicked row only the cells it needs, converting them with
        /// Convert, so the matching columns must exist in whatever view is active. A click on a
        /// column with any other key does nothing beyond the debug log line.
        /// </summary>
        private void neoUltraGrid1_clickCellButtonEvent(Object sender, CellEventArgs e)
        {
            // Every click is logged at debug level before any branching.
            integradbaccess.util.Log.Write("PresenceControlForm.neoUltraGrid1_clickCellButtonEvent()", integradbaccess.util.Log.DEBUG);
            // The status read below is compared as a string against the fields _planning,
            // _inProcess, _sent and _verified, so the cell text must match those values exactly.
            if (e.Cell.Column.Key == "btnCell")
            {
                // A DBNull cell turns into an empty string here, which matches none of the status
                // fields, so such a click does nothing.
                String Status = e.Cell.Row.Cells["StatusColumn"].Value.ToString();

                // Only user types 0 and 1 have branches; any other value makes a click on this
                // column do nothing.
                if (_typeOfUser == 0) //Manager
                {
                    // A planning row opens the actions dialog in mode 0, but only for dates that
                    // are not in the future.
                    if (Status == _planning)
                    {
                        // Employee, date and calendar come from hidden row cells and identify the
                        // day the dialog will act on.
                        int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                        DateTime date = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
                        int calendarId = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);

                        // Comprobamos la fecha: la fecha a introducir no puede ser superior al día actual
                        if (DateTime.Today < date)
                        {
                            // For example, if today is 10 March and the row date is 11 March, this
                            // message is shown and no dialog opens. A row dated 10 March passes,
                            // because only dates strictly later than today are rejected.
                            NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorTooLateDate);
                        }
                        else
                        {
                            // The first argument 0 selects the mode used for planning rows, and
                            // the range comes from the form's current week fields _beginWeekDate
                            // and _endWeekDate.
                            PresenceControlActionsForm window = new PresenceControlActionsForm(0, empID, calendarId, date, _beginWeekDate, _endWeekDate);
                            window.ShowDialog();

                            // The dialog's result is ignored here: the list is reloaded however
                            // the window was closed.
                            RefreshList();
                        }
                    }
                    else if (Status == _inProcess)
                    {
                        // An in-process row opens the same dialog, but with mode 1.
                        int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                        DateTime date = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
                        int calendarId = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);

                        PresenceControlActionsForm window = new PresenceControlActionsForm(1, empID, calendarId, date, _beginWeekDate, _endWeekDate);

                        // Only Yes triggers a reload. No returns, and any other result ends the
                        // method the same way, because nothing follows the if chain.
                        DialogResult result = window.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            RefreshList();
                        }
                        else if (result == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else if (Status == _sent)
                    {
                        // Sent and verified rows only show an explanation; nothing is opened or
                        // changed.
                        NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorRealityAlreadySent);
                    }
                    else if (Status == _verified)
                    {
                        NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorRealityAlreadyValidated);
                    }
                }
                else if (_typeOfUser == 1) //RRHH
                {
                    // For RRHH users, sent and in-process rows both go to the RRHH dialog. A
                    // verified row has no branch, so clicking it does nothing.
                    if (Status == _sent || Status == _inProcess)
                    {
                        int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                        DateTime date = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
                        int calendarId = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);
                        // Unlike the manager paths, the date range comes from the form's two date
                        // pickers, trimmed to their date part, rather than from the week fields.
                        PresenceControlRRHHActionsForm window = new PresenceControlRRHHActionsForm(empID, calendarId, date, neoDatePickerFrom.Value.Date, neoDatePickerTo.Value.Date);

                        DialogResult result = window.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            // The success message is shown here before the reload, which the
                            // manager in-process path does not do.
                            NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                            RefreshList();
                        }
                        else if (result == DialogResult.No)
                        {
                            return;
                        }

                    } // Status == _sent || Status == _inProcess
                    else if (Status == _planning)
                    {
                        // RRHH users can also act on planning rows, under the same rule against
                        // future dates as managers.
                        int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                        DateTime date = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
                        int calendarId = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);

                        // Comprobamos la fecha: la fecha a introducir no puede ser superior al día actual
                        if (DateTime.Today < date)
                        {
                            NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorTooLateDate);
                        }
                        else
                        {
                            // The call is the same as the manager planning call except for the
                            // trailing argument 1.
                            PresenceControlActionsForm window = new PresenceControlActionsForm(0, empID, calendarId, date, _beginWeekDate, _endWeekDate, 1);
                            window.ShowDialog();

                            RefreshList();
                        }
                    }

                } // fin _typeOfUser == 1
            }
            else if (e.Cell.Column.Key == "btnDeleteColumn")
            {
                // The name is read from EmpNameColumn in this branch, while the payment branches
                // read EmployeeNameColumn.
                int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                DateTime date = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
                String name = e.Cell.Row.Cells["EmpNameColumn"].Value.ToString();
                int calendarId = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);

                // Everything else about the delete, including any refresh of the list, is left to
                // DeleteEmpRealityFromGrid.
                DeleteEmpRealityFromGrid(empID, date, name, calendarId);
            }
            else if (e.Cell.Column.Key == "btnPayColumn")
            {
                // Payment behaviour depends on which of three view constants is selected; in any
                // other view a pay click does nothing.
                if (_selectedView == TABLE_EXTRA_HOURS_VIEW)
                {
                    int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                    String name = e.Cell.Row.Cells["EmployeeNameColumn"].Value.ToString();
                    double hoursToPay = 0;
                    int extraHoursPayedID = Convert.ToInt32(e.Cell.Row.Cells["ExtraHoursPayedID"].Value);
                    // An empty cell, including a DBNull value, whose ToString is empty, stops the
                    // payment with a message naming the employee.
                    if (String.IsNullOrEmpty(e.Cell.Row.Cells["NumHoursToPayColumn"].Value.ToString()))
                    {
                        String msg = PresenceControlForm_str_strEmptyHoursToPay;
                        // $NAME$ is the placeholder for the employee's name in the localized text.
                        msg = msg.Replace("$NAME$", name);
                        NeoUtils.NeoMessage.ShowInfo("", msg);
                    }
                    else
                    {
                        // The cell value is converted to double using the current culture, and the
                        // number is then formatted back into the question text.
                        hoursToPay = Convert.ToDouble(e.Cell.Row.Cells["NumHoursToPayColumn"].Value);

                        String message = PresenceControlForm_str_strPayQuestion;
                        message = message.Replace("$NAME$", name);
                        message = message.Replace("$HOURS$", hoursToPay.ToString());

                        // Button1 is the default, so pressing Enter answers Yes and goes ahead
                        // with the insert.
                        DialogResult result = NeoMessage.Show(
                            NeoMessage.QUESTION_BOX,
                            "",
                            "",
                            message,
                            this,
                            MessageBoxButtons.YesNo,
                            MessageBoxDefaultButton.Button1);

                        if (result == DialogResult.Yes)
                        {
                            // The session covers the two loads and the insert and is disposed
                            // before RefreshList runs.
                            using (NHSession session = new NHSession())
                            {
                                Orh_Sch_ExtraHoursPayed extraHoursPayed = new Orh_Sch_ExtraHoursPayed();

                                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                                // The calendar comes from the form's _workingCalendar field, not
                                // from the row, so every payment in this view is stored against
                                // the form's current calendar.
                                Orh_Hol_WorkingCalendar calendar = new Orh_Hol_WorkingCalendarDao().Load(_workingCalendar.ID);

                                extraHoursPayed.Employee = emp;
                                extraHoursPayed.WorkingCalendar = calendar;
                                extraHoursPayed.HoursPayed = hoursToPay;
                                // In this view the record gets only employee, calendar, hours and
                                // send date; no money, month or status is assigned.
                                extraHoursPayed.DateSended = DateTime.Today;

                                // The returned entity replaces the local one, and a null result is
                                // treated as a failed insert.
                                extraHoursPayed = new Orh_Sch_ExtraHoursPayedDao().Insert(extraHoursPayed);

                                if (extraHoursPayed != null)
                                {
                                    NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                                }
                                else
                                {
                                    NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorPayingHours);
                                }
                            }

                            // The reload happens after any Yes answer, whether the insert
                            // succeeded or not.
                            RefreshList();
                        }
                    }
                }
                else if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW)
                {
                    //Payment from table Personal View
                    if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() != Char.ToString('V'))
                    {
                        // Managers may pay any row whose status is not 'V'. RRHH users may pay
                        // directly only rows in status 'C'; their other non-'V' rows go to the
                        // dialog branch further down.
                        if (_typeOfUser == 0
                            ||
                            (_typeOfUser == 1 && e.Cell.Row.Cells["StatusColumn"].Value.ToString() == Char.ToString('C')
                        )
                        )
                        {
                            // extraHoursPayedID and month are read here, but only the pay path
                            // further down uses month, and it reads the cell again.
                            int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                            String name = e.Cell.Row.Cells["EmployeeNameColumn"].Value.ToString();
                            double hoursToPay = 0;
                            double hoursLeftTotal = 0;
                            double moneyToPay = 0;
                            int extraHoursPayedID = Convert.ToInt32(e.Cell.Row.Cells["ExtraHoursPayedID"].Value);
                            DateTime month = Convert.ToDateTime(e.Cell.Row.Cells["MonthColumn"].Value);
                            // Checks run in order: hours must be filled first, then money. Only
                            // when both are present is anything compared or stored.
                            if (String.IsNullOrEmpty(e.Cell.Row.Cells["HoursToPayColumn"].Value.ToString()))
                            {
                                String msg = PresenceControlForm_str_strEmptyHoursToPay;
                                msg = msg.Replace("$NAME$", name);
                                NeoUtils.NeoMessage.ShowInfo("", msg);
                            }
                            else if (String.IsNullOrEmpty(e.Cell.Row.Cells["MoneyToPayColumn"].Value.ToString()))
                            {
                                hoursToPay = Convert.ToDouble(e.Cell.Row.Cells["HoursToPayColumn"].Value);
                                // The message reports the hours already entered. For example, with
                                // 5 in the hours cell and an empty money cell, $NUM$ becomes "5".
                                String msg = PresenceControlForm_str_strEmptyMoneyToPay.Replace("$NUM$", hoursToPay.ToString());
                                msg = msg.Replace("$NAME$", name);
                                NeoUtils.NeoMessage.ShowInfo("", msg);
                            }
                            else
                            {
                                hoursToPay = Convert.ToDouble(e.Cell.Row.Cells["HoursToPayColumn"].Value);
                                moneyToPay = Convert.ToDouble(e.Cell.Row.Cells["MoneyToPayColumn"].Value);
                                month = Convert.ToDateTime(e.Cell.Row.Cells["MonthColumn"].Value);
                                // Hours left is the upper limit for this payment, read from the
                                // same row.
                                hoursLeftTotal = Convert.ToDouble(e.Cell.Row.Cells["HoursLeftTotalColumn"].Value);
                                // For example, with 12 hours to pay and 10 left, the message shows
                                // 12 as $hoursPayed$ and 10 as $hours$, and nothing is stored.
                                // Paying exactly 10 of 10 passes, because only a larger amount is
                                // rejected.
                                if (hoursToPay > hoursLeftTotal)
                                {
                                    String message3 = PresenceControlForm_str_strTooManyHoursPayed.Replace("$hoursPayed$", hoursToPay.ToString());
                                    message3 = message3.Replace("$hours$", hoursLeftTotal.ToString());
                                    NeoUtils.NeoMessage.ShowInfo("", message3);
                                    // The grid is reloaded even though nothing was stored.
                                    RefreshList();
                                }
                                else
                                {
                                    String message = PresenceControlForm_str_strPayQuestion;
                                    message = message.Replace("$NAME$", name);
                                    message = message.Replace("$HOURS$", hoursToPay.ToString());
                                    // The question includes name, hours and amount, so the user
                                    // confirms all three before the insert.
                                    message = message.Replace("$MONEY$", moneyToPay.ToString());

                                    DialogResult result = NeoMessage.Show(
                                        NeoMessage.QUESTION_BOX,
                                        "",
                                        "",
                                        message,
                                        this,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxDefaultButton.Button1);

                                    if (result == DialogResult.Yes)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Orh_Sch_ExtraHoursPayed extraHoursPayed = new Orh_Sch_ExtraHoursPayed();

                                            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                                            Orh_Hol_WorkingCalendar calendar = new Orh_Hol_WorkingCalendarDao().Load(_workingCalendar.ID);

                                            extraHoursPayed.Employee = emp;
                                            extraHoursPayed.WorkingCalendar = calendar;
                                            extraHoursPayed.HoursPayed = hoursToPay;
                                            extraHoursPayed.QuantityPayed = moneyToPay;
                                            extraHoursPayed.DateSended = DateTime.Today;
                                            // Month comes from the row's MonthColumn and ties the
                                            // payment to that month.
                                            extraHoursPayed.Month = month;

                                            // A payment by RRHH is stored as already verified,
                                            // status 'V' with today's verification date. A
                                            // manager's payment is stored with status 'E' and no
                                            // verification date.
                                            if (_typeOfUser == 1)
                                            {
                                                extraHoursPayed.Status = 'V';
                                                extraHoursPayed.DateVerified = DateTime.Today;
                                            }
                                            else
                                            {
                                                extraHoursPayed.Status = 'E';
                                            }

                                            // As in the older view, a null return from Insert is
                                            // reported as a payment error.
                                            extraHoursPayed = new Orh_Sch_ExtraHoursPayedDao().Insert(extraHoursPayed);

                                            if (extraHoursPayed != null)
                                            {
                                                NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                                            }
                                            else
                                            {
                                                NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorPayingHours);
                                            }
                                        }

                                        // The reload follows any Yes answer, so the grid shows the
                                        // new status or the unchanged row.
                                        RefreshList();
                                    }
                                }
                            }
                        }
                        else if (_typeOfUser == 1)
                        {
                            // RRHH users reach this branch for rows whose status is neither 'V'
                            // nor 'C'; instead of paying directly, they get the RRHH dialog in its
                            // payment mode.
                            int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                            String name = e.Cell.Row.Cells["EmployeeNameColumn"].Value.ToString();
                            int extraHoursPayedID = Convert.ToInt32(e.Cell.Row.Cells["ExtraHoursPayedID"].Value);
                            DateTime month = Convert.ToDateTime(e.Cell.Row.Cells["MonthColumn"].Value);
                            // The range starts on the first day of _setupDate's month. For
                            // example, a setup date of 17 May gives 1 May, and the range ends
                            // today.
                            DateTime date = new DateTime(_setupDate.Year, _setupDate.Month, 1);
                            // The calendar is the form's calendar, the month is the row's, and the
                            // trailing 1 and extraHoursPayedID point the dialog at the existing
                            // payment record.
                            PresenceControlRRHHActionsForm window = new PresenceControlRRHHActionsForm(
                            empID, _workingCalendar.ID, month, date, DateTime.Today, 1, extraHoursPayedID);
                            DialogResult result = window.ShowDialog();
                            // Yes shows success and reloads. No, or any other result, ends the
                            // method without a reload.
                            if (result == DialogResult.Yes)
                            {
                                NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                                RefreshList();

                            } // Yes
                            else if (result == DialogResult.No)
                            {
                                return;
                            }

                        }
                    }
                }
                else if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS)
                {
                    //Payment from table Team View
                    if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() != Char.ToString('V') && _typeOfUser == 1)
                    {
                        // Only RRHH users reach this point in the team view, because the outer
                        // condition requires _typeOfUser 1 and a status other than 'V'. Status 'C'
                        // pays directly; any other status opens the dialog.
                        if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() == Char.ToString('C'))
                        {
                            int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                            String name = e.Cell.Row.Cells["EmployeeNameColumn"].Value.ToString();
                            double hoursToPayTmp = 0;
                            double moneyToPay = 0;
                            int extraHoursPayedID = Convert.ToInt32(e.Cell.Row.Cells["ExtraHoursPayedID"].Value);
                            // The team view spans several centers, so the calendar is found from
                            // the row's work center rather than taken from the form.
                            int extraHoursCenterID = Convert.ToInt32(e.Cell.Row.Cells["WorkCenterIDColumn"].Value);
                            List<R_Hol_WorkingCalendar_WorkCenter> calendarCenters = new List<R_Hol_WorkingCalendar_WorkCenter>();
                            using (NHSession session = new NHSession())
                            {
                                Dictionary<String, Object> properties = new Dictionary<string, object>();
                                // "ID.WorkCenterID" filters the calendar–work-center links by the
                                // work-center part of their ID.
                                properties.Add("ID.WorkCenterID", extraHoursCenterID);
                                calendarCenters = new R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(properties);
                            }
                            // If no calendar is linked to the center, the click ends silently,
                            // with no message.
                            if (calendarCenters.Count != 0)
                            {
                                // The same order of checks as the personal view: hours first, then
                                // money, each with its own message.
                                if (String.IsNullOrEmpty(e.Cell.Row.Cells["HoursToPayColumn"].Value.ToString()))
                                {
                                    String msg = PresenceControlForm_str_strEmptyHoursToPay;
                                    msg = msg.Replace("$NAME$", name);
                                    NeoUtils.NeoMessage.ShowInfo("", msg);
                                }
                                else if (String.IsNullOrEmpty(e.Cell.Row.Cells["MoneyToPayColumn"].Value.ToString()))
                                {
                                    hoursToPayTmp = Convert.ToDouble(e.Cell.Row.Cells["HoursToPayColumn"].Value);
                                    String msg = PresenceControlForm_str_strEmptyMoneyToPay.Replace("$NUM$", hoursToPayTmp.ToString());
                                    msg = msg.Replace("$NAME$", name);
                                    NeoUtils.NeoMessage.ShowInfo("", msg);
                                }
                                else
                                {
                                    hoursToPayTmp = Convert.ToDouble(e.Cell.Row.Cells["HoursToPayColumn"].Value);
                                    moneyToPay = Convert.ToDouble(e.Cell.Row.Cells["MoneyToPayColumn"].Value);
                                    // Month is read only on this path, just before it is used in
                                    // the record.
                                    DateTime month = Convert.ToDateTime(e.Cell.Row.Cells["MonthColumn"].Value);
                                    String message = PresenceControlForm_str_strPayQuestion;
                                    message = message.Replace("$NAME$", name);
                                    message = message.Replace("$HOURS$", hoursToPayTmp.ToString());
                                    message = message.Replace("$MONEY$", moneyToPay.ToString());

                                    DialogResult result = NeoMessage.Show(
                                        NeoMessage.QUESTION_BOX,
                                        "",
                                        "",
                                        message,
                                        this,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxDefaultButton.Button1);

                                    if (result == DialogResult.Yes)
                                    {
                                        using (NHSession session = new NHSession())
                                        {
                                            Orh_Sch_ExtraHoursPayed extraHoursPayed = new Orh_Sch_ExtraHoursPayed();

                                            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
                                            extraHoursPayed.Employee = emp;
                                            // The calendar is taken from the first link returned,
                                            // so when a center has several calendars, the one
                                            // stored depends on the order of the list.
                                            extraHoursPayed.WorkingCalendar = calendarCenters[0].WorkingCalendar;
                                            extraHoursPayed.HoursPayed = hoursToPayTmp;
                                            extraHoursPayed.QuantityPayed = moneyToPay;
                                            extraHoursPayed.DateSended = DateTime.Today;
                                            extraHoursPayed.Month = month;

                                            // Only user type 1 reaches this branch, so the record
                                            // is stored as verified, with today as the
                                            // verification date.
                                            if (_typeOfUser == 1)
                                            {
                                                extraHoursPayed.Status = 'V';
                                                extraHoursPayed.DateVerified = DateTime.Today;
                                            }
                                            else
                                            {
                                                extraHoursPayed.Status = 'E';
                                            }

                                            // A null return from Insert is reported as an error,
                                            // and the reload still follows.
                                            extraHoursPayed = new Orh_Sch_ExtraHoursPayedDao().Insert(extraHoursPayed);

                                            if (extraHoursPayed != null)
                                            {
                                                NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                                            }
                                            else
                                            {
                                                NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strErrorPayingHours);
                                            }
                                        }

                                        // The reload runs after the session has been disposed, for
                                        // any Yes answer.
                                        RefreshList();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Rows whose status is neither 'C' nor 'V' open the RRHH dialog, again
                            // using the work center's calendar.
                            int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
                            String name = e.Cell.Row.Cells["EmployeeNameColumn"].Value.ToString();
                            int extraHoursPayedID = Convert.ToInt32(e.Cell.Row.Cells["ExtraHoursPayedID"].Value);
                            DateTime month = Convert.ToDateTime(e.Cell.Row.Cells["MonthColumn"].Value);
                            int extraHoursCenterID = Convert.ToInt32(e.Cell.Row.Cells["WorkCenterIDColumn"].Value);
                            List<R_Hol_WorkingCalendar_WorkCenter> calendarCenters = new List<R_Hol_WorkingCalendar_WorkCenter>();
                            using (NHSession session = new NHSession())
                            {
                                Dictionary<String, Object> properties = new Dictionary<string, object>();
                                properties.Add("ID.WorkCenterID", extraHoursCenterID);
                                calendarCenters = new R_Hol_WorkingCalendar_WorkCenterDao().ListByProperties(properties);
                            }
                            // Without a linked calendar there is nothing to pass to the dialog, so
                            // the click does nothing.
                            if (calendarCenters.Count != 0)
                            {
                                // The first day of the setup month starts the dialog's range, as
                                // in the personal view.
                                DateTime date = new DateTime(_setupDate.Year, _setupDate.Month, 1);
                                // The calendar ID comes from the first link found for the row's
                                // work center, and the existing payment record's ID is passed with
                                // the mode argument 1.
                                PresenceControlRRHHActionsForm window = new PresenceControlRRHHActionsForm(
                                empID, calendarCenters[0].WorkingCalendarID, month, date, DateTime.Today, 1, extraHoursPayedID);
                                // Only Yes is acted on, with a success message and a reload; any
                                // other result leaves the grid as it is.
                                DialogResult result = window.ShowDialog();
                                if (result == DialogResult.Yes)
                                {
                                    NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strSuccessfulAction);
                                    RefreshList();
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
