/*
 * Applies bulk and single-day changes to employees' working-hour schedules from the form's
 * controls. It can insert up to two daily shifts for checked employees over a date range, delete
 * schedules for checked or all employees, delete one employee's day from the grid, and put an
 * appointment back to its stored times after an edit. Each operation reads the pickers, checkboxes
 * and employee tree, validates them, and makes its DAO calls inside a short-lived NHSession.
 * Before the insert and selected-employee delete calls, the tree is flattened into the shared
 * _listEmpIds list. On success the changing methods set _needToReload and call RefreshList, and
 * the massive ones also reload calendar appointments when _selectedView is 0 or 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTree;
using NeoUtils;
using integradbaccess;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
        #region WorkingHoursScheduling

        #region Insert employee scheduling massive (INSERT EmployeeCalendar object)

        /// <summary>
        /// Checks run in a fixed order, and the first one that fails shows a message and returns
        /// before anything is written. The warnings returned by CheckWarningsAddingMassive then
        /// decide whether the user is asked how to write or the shifts are written directly.
        /// </summary>
        private void InsertEmpSchedulingMassive()
        {
            Log.Write("WorkingHoursSchedulingForm.InsertEmpSchedulingMassive()");

            //Siempre tiene que haber un calendario laboral seleccionado       
            if (null == _workCenter)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected);
                return;
            }

            //Hay que cojer las fechas de la cabecera 
            DateTime dateTimeBegin = datePickerBegin.Value;//Fecha inicio
            // Both dates go to the DAO as the pickers hold them; their time-of-day part is not
            // stripped here.
            DateTime dateTimeEnd = datePickerEnd.Value;//Fecha fin

            //Y las horas de los intervalos que se quiera cambiar
            TimeSpan startTime1 = neoTimePickerFrom1.Value.TimeOfDay;//Hora inicio
            // These TimeSpans keep their seconds and are used only by the shift validation below;
            // the DAO receives the DateTime versions built next.
            TimeSpan endTime1 = neoTimePickerTo1.Value.TimeOfDay;//Hora fin
            TimeSpan startTime2 = neoTimePickerFrom2.Value.TimeOfDay;//Hora inicio
            TimeSpan endTime2 = neoTimePickerTo2.Value.TimeOfDay;//Hora fin

            // Shift bounds sent to the DAO are moved onto 1 January 1900 with seconds forced to 0,
            // so only the hour and minute of each picker survive; e.g. a picker at 08:15:42 on any
            // day becomes 1900-01-01 08:15:00.
            DateTime time1F = new DateTime(1900, 1, 1);
            DateTime time1T = new DateTime(1900, 1, 1);
            DateTime time2F = new DateTime(1900, 1, 1);
            DateTime time2T = new DateTime(1900, 1, 1);

            DateTime timeNulo = neoTimePicker1.Value;
            time1F = new DateTime(1900, 1, 1, neoTimePickerFrom1.Value.Hour, neoTimePickerFrom1.Value.Minute, 0);
            time1T = neoTimePickerTo1.Value;
            time1T = new DateTime(1900, 1, 1, neoTimePickerTo1.Value.Hour, neoTimePickerTo1.Value.Minute, 0);
            timeNulo = neoTimePickerFrom2.Value;
            time2F = new DateTime(1900, 1, 1, neoTimePickerFrom2.Value.Hour, neoTimePickerFrom2.Value.Minute, 0);
            timeNulo = neoTimePickerFrom2.Value;
            // time2T1 is the value every DAO call below receives as the second shift's end.
            DateTime time2T1 = new DateTime(1900, 1, 1, neoTimePickerTo2.Value.Hour, neoTimePickerTo2.Value.Minute, 0);

            //Cojemos el estado de modificación
            bool checkWeek = false;

            // When no weekday box is checked, checkWeek stays false and every DAO call passes true
            // for all seven days, so an empty weekday selection means every day of the range
            // rather than none.
            if (cbMonday.Checked || cbTuesday.Checked || cbWednesday.Checked || cbThursday.Checked || cbFriday.Checked || cbSaturday.Checked || cbSunday.Checked)
            {
                checkWeek = true;
            }
            else
            {
                checkWeek = false;
            }

            //Comprobamos que las fechas estén dentro del rango permitido
            if (dateTimeBegin > dateTimeEnd)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorInDateRanges);
                return;
            }

            // The message template's $DATE$ placeholder is filled with _setupDate in short date
            // format before it is shown.
            if (dateTimeBegin < _setupDate)
            {
                string message = WorkingHoursSchedulingForm_str_strDateTooEarly;
                message = message.Replace("$DATE$", _setupDate.ToShortDateString());
                NeoMessage.ShowInfo("", message);
                return;
            }

            // Only the year of the end date is compared, so any end date up to 31 December of next
            // year passes and any date in the year after that is rejected, whatever its month.
            if (dateTimeEnd.Year > DateTime.Today.AddYears(1).Year)
            {
                string message = WorkingHoursSchedulingForm_str_strDateTooLate;
                message = message.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());
                NeoMessage.ShowInfo("", message);
                return;
            }


            //Y que los turnos también lo estén
            if (startTime1 > endTime1 || startTime2 > endTime2 || (startTime2 >= startTime1 && startTime2 <= endTime1))
            {
                // Reached when either shift ends before it starts, or when the second shift starts
                // inside the first with both bounds included; e.g. 08:00–14:00 with 14:00–18:00 is
                // rejected because 14:00 equals the first end, while 15:00–18:00 passes. A shift
                // whose start equals its end passes.
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorInShifts);
                return;
            }


            //Hacemos el proceso de búsqueda de los empleados seleccionados para modificar
            _listEmpIds.Clear();
            // Only the children of each root node are tested here, and root nodes themselves are
            // never added. Every child, checked or not, is then handed to SearchInChildNodes for
            // the levels below it.
            int nNodes = neoUltraTree1.RootNodes.Count;
            for (int j = 0; j < nNodes; j++)
            {
                foreach (UltraTreeNode n in neoUltraTree1.RootNodes[j].Nodes)
                {
                    if (n.CheckedState == CheckState.Checked)
                    {
                        // The employee ID is the node Tag's text before the first '-'; e.g. a Tag
                        // of "57-x" gives 57. A Tag that does not start with an integer makes
                        // Convert.ToInt32 throw.
                        _listEmpIds.Add(Convert.ToInt32(n.Tag.ToString().Split('-')[0]));
                    }
                    SearchInChildNodes(n);
                }
            }

            if (_listEmpIds == null)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoEmployeeSelected);
                return;
            }
            // With no employee collected the method stops here, before any database call.
            if (_listEmpIds.Count == 0)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoEmployeeSelected);
                return;
            }

            DataTable dt;

            // The NHSession is open only around the DAO call and is disposed when the block ends.
            // This first call writes nothing; it returns the warnings table that picks the path
            // below.
            using (var session = new NHSession())
            {
                if (checkWeek)
                    dt = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsAddingMassive(_workingCalendar.ID, dateTimeBegin,
                        dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                        cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                        cbSunday.Checked, time1F, time1T, time2F, time2T1, _listEmpIds);
                else
                    dt = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsAddingMassive(_workingCalendar.ID, dateTimeBegin,
                        dateTimeEnd, true, true, true, true, true, true, true, time1F, time1T,
                        time2F, time2T1, _listEmpIds);
                
            }
            // noExceptions stays false unless a write call reports success, and only then do the
            // reload and success message run. A failed write ends the method with no message from
            // here.
            bool noExceptions = false;
            // Despite its name, dataTableWithErrors is set when the check returned null, a table
            // with null Rows, or zero rows. In those cases there is nothing to show, and the
            // shifts are written directly with AddMassiveCheckingWarnings and no dialog.
            bool dataTableWithErrors = false;

            if (dt != null)
            {
                if (dt.Rows != null)
                {
                    if (dt.Rows.Count >= 1)
                    {
                        // WarningsForm receives the raw picker values, including their date parts
                        // and seconds, rather than the 1900-based times sent to the DAO.
                        WarningsForm warningsForm = new WarningsForm(dt, neoTimePickerFrom1.Value, neoTimePickerTo1.Value,
                            neoTimePickerFrom2.Value, neoTimePickerTo2.Value, false);
                        DialogResult result = warningsForm.ShowDialog();

                        // Ignore writes through AddMassiveCheckingWarnings and Yes writes through
                        // AddMassiveDeletingIncidences. Any other dialog result, such as closing
                        // the dialog, writes nothing and shows no message.
                        if (DialogResult.Ignore == result)
                        {
                            using (var session = new NHSession())
                            {
                                if (checkWeek)
                                    noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendar.ID, dateTimeBegin,
                                        dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                                        cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                                        cbSunday.Checked, time1F, time1T, time2F, time2T1, _listEmpIds);
                                else
                                    noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendar.ID, dateTimeBegin,
                                        dateTimeEnd, true, true, true, true, true, true, true, time1F, time1T,
                                        time2F, time2T1, _listEmpIds);
                            }

                            if (noExceptions)
                            {
                                // The flag is raised before the view refresh, so it is set even if
                                // the appointment reload below throws.
                                _needToReload = true;

                                if (_selectedView == 0 || _selectedView == 1)
                                {
                                    // The reload window starts seven days before the first day of
                                    // the first month shown by ultraMonthViewMulti1 and ends seven
                                    // days after the same day three months later. For example, if
                                    // March is the first visible month, appointments from seven
                                    // days before 1 March to seven days after 1 June are loaded.
                                    DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                    ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                    DateTime secondMonth = firstMonth.AddMonths(3);

                                    // The appointment collection is emptied before
                                    // LoadAppointmentsData fills the window again.
                                    ultraCalendarInfo1.Appointments.Clear();
                                    LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                                }

                                RefreshList();

                                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted);
                            }
                        }
                        else if (DialogResult.Yes == result)
                        {
                            // The Yes path takes the same weekday and shift arguments as the
                            // Ignore path and differs only in the DAO method called.
                            using (var session = new NHSession())
                            {
                                if (checkWeek)
                                    noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveDeletingIncidences(_workingCalendar.ID, dateTimeBegin,
                                        dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                                        cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                                        cbSunday.Checked, time1F, time1T, time2F, time2T1, _listEmpIds);
                                else
                                    noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveDeletingIncidences(_workingCalendar.ID, dateTimeBegin,
                                        dateTimeEnd, true, true, true, true, true, true, true, time1F, time1T,
                                        time2F, time2T1, _listEmpIds);
                            }

                            if (noExceptions)
                            {
                                _needToReload = true;
                                
                                // Success handling is the same as on the Ignore path.
                                if (_selectedView == 0 || _selectedView == 1)
                                {
                                    DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                   ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                    DateTime secondMonth = firstMonth.AddMonths(3);

                                    ultraCalendarInfo1.Appointments.Clear();
                                    LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                                }
                                RefreshList();

                                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted);
                            }
                        }
                    }
                    else
                        dataTableWithErrors = true;
                }
                else
                    dataTableWithErrors = true;
            }
            else
                dataTableWithErrors = true;

            // This block is reached only when there were no warnings to show. It writes exactly as
            // the Ignore path does.
            if (dataTableWithErrors)
            {
                using (var session = new NHSession())
                {
                    if (checkWeek)
                        noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendar.ID, dateTimeBegin,
                            dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                            cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                            cbSunday.Checked, time1F, time1T, time2F, time2T1, _listEmpIds);
                    else
                        noExceptions = new Orh_Sch_EmployeeScheduleRequestDao().AddMassiveCheckingWarnings(_workingCalendar.ID, dateTimeBegin,
                            dateTimeEnd, true, true, true, true, true, true, true, time1F, time1T,
                            time2F, time2T1, _listEmpIds);
                }

                // As on the dialog paths, a failed write returns without refreshing or showing a
                // message.
                if (noExceptions)
                {
                    _needToReload = true;

                    if (_selectedView == 0 || _selectedView == 1)
                    {
                        DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                        ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                        DateTime secondMonth = firstMonth.AddMonths(3);
                        
                        ultraCalendarInfo1.Appointments.Clear();
                        LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                    }

                    RefreshList();

                    NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted);
                }
            }
        }

        #endregion

        #region Delete employee scheduling massive (DELETE EmployeeCalendars object's)

        /// <summary>
        /// Deletes schedules in the header's date range, either for the employees checked in the
        /// tree or for all employees, depending on cbWholeWeek. Each path asks for confirmation
        /// twice before deleting. A returned table with rows is shown as warnings instead of the
        /// success message.
        /// </summary>
        private void DeleteEmpSchedulingMassive()
        {
            Log.Write("WorkingHoursSchedulingForm.DeleteEmpSchedulingMassive()");

            //Siempre tiene que haber un calendario laboral seleccionado       
            if (null == _workCenter)
            {
                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected);
                return;
            }

            //Hay que cojer las fechas de la cabecera 
            DateTime dateTimeBegin = datePickerBegin.Value;//Fecha inicio
            // Unlike insertion, this method validates only the order of the two dates; no
            // setup-date or year limit is applied before deleting.
            DateTime dateTimeEnd = datePickerEnd.Value;//Fecha fin

            bool checkWeek = false;

            // As in insertion, an empty weekday selection becomes all seven days being true in the
            // DAO calls below.
            if (cbMonday.Checked || cbTuesday.Checked || cbWednesday.Checked || cbThursday.Checked || cbFriday.Checked || cbSaturday.Checked || cbSunday.Checked)
            {
                checkWeek = true;
            }
            else
            {
                checkWeek = false;
            }

            //Comprobamos que las fechas estén dentro del rango permitido
            if (dateTimeBegin > dateTimeEnd)
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorInDateRanges);
                return;
            }

            DataTable dt;

            // Unchecked deletes for the employees selected in the tree, and Checked deletes for
            // all employees. An Indeterminate state matches neither branch, so the method ends
            // without asking or deleting.
            if (cbWholeWeek.CheckState == CheckState.Unchecked)//Borrado para los seleccionados
            {
                //Cojemos todos los empleados seleccionados en el árbol
                _listEmpIds.Clear();
                // The tree is walked exactly as in InsertEmpSchedulingMassive, and _listEmpIds is
                // rebuilt only in this branch.
                int nNodes = neoUltraTree1.RootNodes.Count;
                for (int j = 0; j < nNodes; j++)
                {
                    foreach (UltraTreeNode n in neoUltraTree1.RootNodes[j].Nodes)
                    {
                        if (n.CheckedState == CheckState.Checked)
                        {
                            _listEmpIds.Add(Convert.ToInt32(n.Tag.ToString().Split('-')[0]));
                        }
                        SearchInChildNodes(n);
                    }
                }

                if (_listEmpIds == null)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoEmployeeSelected);
                    return;
                }
                // With no selected employee the method stops before either confirmation prompt.
                if (_listEmpIds.Count == 0)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoEmployeeSelected);
                    return;
                }
                // The user must answer Yes to two prompts in a row; No at either one ends the
                // method with nothing deleted.
                if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", WorkingHoursSchedulingForm_str_strQuestionDelete, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", WorkingHoursSchedulingForm_str_strConfirmQuestionDelete, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        using (var session = new NHSession())
                        {
                            // No shift times are involved here; the range, the weekday flags and
                            // the employee list select what is removed.
                            if (checkWeek)
                                dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithEmpList(_workingCalendar.ID, dateTimeBegin,
                                    dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                                    cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                                    cbSunday.Checked, _listEmpIds);
                            else
                                dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithEmpList(_workingCalendar.ID, dateTimeBegin,
                                    dateTimeEnd, true, true, true, true, true, true, true, _listEmpIds);
                        }

                        // A null result and an empty table are both treated as success and trigger
                        // the same reload. Only a table with rows is treated as warnings.
                        if (dt == null)
                        {
                            _needToReload = true;

                            // Same window as in insertion: seven days around a three-month span
                            // that starts at the first visible month.
                            if (_selectedView == 0 || _selectedView == 1)
                            {
                                DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                DateTime secondMonth = firstMonth.AddMonths(3);

                                ultraCalendarInfo1.Appointments.Clear();
                                LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                            }
                            
                            RefreshList();

                            NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                        }
                        else
                        {
                            if (dt.Rows.Count == 0)
                            {
                                _needToReload = true;

                                if (_selectedView == 0 || _selectedView == 1)
                                {
                                    DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                    ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                    DateTime secondMonth = firstMonth.AddMonths(3);

                                    ultraCalendarInfo1.Appointments.Clear();
                                    LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                                }
                                RefreshList();

                                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                            }
                            else
                            {
                                // A non-empty result is shown modally in WarningsWorkCenterForm.
                                // No reload, refresh or success message follows.
                                WarningsWorkCenterForm warningsWCForm = new WarningsWorkCenterForm(dt, 3);
                                warningsWCForm.ShowDialog();
                            }
                        }
                    }
                }
            }
            else if (cbWholeWeek.CheckState == CheckState.Checked)//Borrado para todos en ese rango de fechas
            {

                // This branch neither reads the tree nor touches _listEmpIds, because the
                // all-employee DAO call takes only the calendar, the dates and the weekday flags.
                if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", WorkingHoursSchedulingForm_str_strQuestionDelete, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", WorkingHoursSchedulingForm_str_strConfirmQuestionDelete, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        using (var session = new NHSession())
                        {
                            if (checkWeek)
                                dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithAllEmp(_workingCalendar.ID, dateTimeBegin,
                                    dateTimeEnd, cbMonday.Checked, cbTuesday.Checked,
                                    cbWednesday.Checked, cbThursday.Checked, cbFriday.Checked, cbSaturday.Checked,
                                    cbSunday.Checked);
                            else
                                dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithAllEmp(_workingCalendar.ID, dateTimeBegin,
                                    dateTimeEnd, true, true, true, true, true, true, true);
                        }


                        // The result is handled as in the selected-employee branch: null or empty
                        // means success, and rows are shown as warnings.
                        if (dt == null)
                        {
                            _needToReload = true;

                            if (_selectedView == 0 || _selectedView == 1)
                            {
                                DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                DateTime secondMonth = firstMonth.AddMonths(3);

                                ultraCalendarInfo1.Appointments.Clear();
                                LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                            }
                            RefreshList();

                            NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                        }
                        else
                        {
                            if (dt.Rows.Count == 0)
                            {
                                _needToReload = true;

                                if (_selectedView == 0 || _selectedView == 1)
                                {
                                    DateTime firstMonth = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber,
                                    ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                                    DateTime secondMonth = firstMonth.AddMonths(3);

                                    ultraCalendarInfo1.Appointments.Clear();
                                    LoadAppointmentsData(_workCenter.ID, firstMonth.AddDays(-7), secondMonth.AddDays(7));
                                }
                                RefreshList();

                                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                            }
                            else
                            {
                                // As above, a table with rows goes to the warnings dialog and the
                                // view is not refreshed.
                                WarningsWorkCenterForm warningsWCForm = new WarningsWorkCenterForm(dt, 3);
                                warningsWCForm.ShowDialog();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region DeleteEmpSchedulingFromGrid

        /// <summary>
        /// Deletes one employee's schedule for a single day on _workingCalendar. Nothing is deleted
        /// if the Monday-to-Sunday week containing that day is reported closed, or if the user
        /// declines the single confirmation.
        /// </summary>
        private void DeleteEmpSchedulingFromGrid(int empID, DateTime date, string empName)
        {
            Log.Write("WorkingHoursSchedulingForm.InsertEmpSchedulingMassive()");

            //Siempre tiene que haber un calendario laboral seleccionado       
            if (null == _workCenter)
            {
                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected);
                return;
            }

            DateTime dateTimeBegin = new DateTime();
            DateTime dateTimeEnd = new DateTime();
            // Finds the Monday-to-Sunday week containing date; e.g. a Thursday gives a begin of
            // date minus 3 days (Monday) and an end of date plus 3 days (Sunday). Every DayOfWeek
            // value is covered, so the default values set above are always replaced, and date's
            // time-of-day carries into both ends.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dateTimeBegin = date;
                    dateTimeEnd = date.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    dateTimeBegin = date.AddDays(-1);
                    dateTimeEnd = date.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    dateTimeBegin = date.AddDays(-2);
                    dateTimeEnd = date.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    dateTimeBegin = date.AddDays(-3);
                    dateTimeEnd = date.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    dateTimeBegin = date.AddDays(-4);
                    dateTimeEnd = date.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    dateTimeBegin = date.AddDays(-5);
                    dateTimeEnd = date.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    dateTimeBegin = date.AddDays(-6);
                    dateTimeEnd = date.AddDays(0);
                    break;
            }

            bool closedDays = false;
            using (var session = new NHSession())
            {
                // The closed check covers the whole week, while the deletion below covers only
                // date itself.
                closedDays = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, dateTimeBegin, dateTimeEnd);
            }

            // A closed week stops the method after the message, and the progress bar is set to 1
            // before returning.
            if (closedDays)
            {
                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                Program.SetProgressBarValue(1);
                return;
            }

            List<int> listIds = new List<int>();
            listIds.Add(empID);
            // $NAME$ and $DAY$ in the template are replaced with the employee name and the day in
            // short date format.
            string message = WorkingHoursSchedulingForm_str_strQuestionDeleteFromGrid;
            message = message.Replace("$NAME$", empName);
            message = message.Replace("$DAY$", date.ToShortDateString());
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                DataTable dt;
                using (var session = new NHSession())
                {
                    // Begin and end are both date, and all seven weekday flags are true, so the
                    // weekday of date always matches. The list holds just empID.
                    dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithEmpList(_workingCalendar.ID, date,
                            date, true, true, true, true, true, true, true, listIds);
                }

                // A null result refreshes the list, flags a reload and shows the success message.
                // An empty table does the same without a message, and a table with rows only shows
                // the error message, with nothing refreshed.
                if (dt == null)
                {
                    RefreshList();
                    _needToReload = true;
                    NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                }
                else
                {
                    // The empty-table path returns silently after refreshing; the user is not told
                    // it succeeded.
                    if (dt.Rows.Count == 0)
                    {
                        RefreshList();
                        _needToReload = true;
                        return;
                    }
                    else
                        NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorDeletingScheduling);
                }
            }
        }

        /// <summary>
        /// Does the same as the overload above, but both the closed-week check and the deletion use
        /// the given calendarID instead of _workingCalendar.ID. A non-null _workCenter is still
        /// required.
        /// </summary>
        private void DeleteEmpSchedulingFromGrid(int empID, DateTime date, string empName, int calendarID)
        {
            Log.Write("WorkingHoursSchedulingForm.InsertEmpSchedulingMassive()");

            //Siempre tiene que haber un calendario laboral seleccionado       
            if (null == _workCenter)
            {
                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoWorkingCenterSelected);
                return;
            }

            DateTime dateTimeBegin = new DateTime();
            DateTime dateTimeEnd = new DateTime();
            // The same Monday-to-Sunday week calculation as in the other overload; e.g. a Saturday
            // gives a begin of date minus 5 days and an end of date plus 1 day.
            switch (date.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dateTimeBegin = date;
                    dateTimeEnd = date.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    dateTimeBegin = date.AddDays(-1);
                    dateTimeEnd = date.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    dateTimeBegin = date.AddDays(-2);
                    dateTimeEnd = date.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    dateTimeBegin = date.AddDays(-3);
                    dateTimeEnd = date.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    dateTimeBegin = date.AddDays(-4);
                    dateTimeEnd = date.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    dateTimeBegin = date.AddDays(-5);
                    dateTimeEnd = date.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    dateTimeBegin = date.AddDays(-6);
                    dateTimeEnd = date.AddDays(0);
                    break;
            }

            bool closedDays = false;
            using (var session = new NHSession())
            {
                // The closed check uses calendarID, so it can apply to a calendar other than the
                // form's current one.
                closedDays = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(calendarID, dateTimeBegin, dateTimeEnd);
            }

            if (closedDays)
            {
                NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                Program.SetProgressBarValue(1);
                return;
            }

            List<int> listIds = new List<int>();
            listIds.Add(empID);
            string message = WorkingHoursSchedulingForm_str_strQuestionDeleteFromGrid;
            message = message.Replace("$NAME$", empName);
            message = message.Replace("$DAY$", date.ToShortDateString());
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, "", "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                DataTable dt;
                using (var session = new NHSession())
                {
                    // The one-day, one-employee deletion is run against calendarID with every
                    // weekday flag true.
                    dt = new Orh_Sch_EmployeeScheduleRequestDao().DeleteEmployeeSchedulingMassiveWithEmpList(calendarID, date,
                            date, true, true, true, true, true, true, true, listIds);
                }

                // Result handling matches the other overload: null means success with a message,
                // an empty table means silent success, and rows mean an error message.
                if (dt == null)
                {
                    RefreshList();
                    _needToReload = true;
                    NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                }
                else
                {
                    if (dt.Rows.Count == 0)
                    {
                        RefreshList();
                        _needToReload = true;
                        return;
                    }
                    else
                        NeoUtils.NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorDeletingScheduling);
                }
            }
        }

        #endregion

        #region EditAppointment
        /// <summary>
        /// Loads the schedule request behind an appointment and passes it, with the new day and
        /// times, to EditScheduleRequest. EditScheduleRequest's result is returned unchanged, and
        /// the appointment is reset to its stored times when that result is true.
        /// </summary>
        private bool EditAppointment(Appointment appointment, DateTime day, TimeSpan newStartTime, TimeSpan newEndTime)
        {
            Log.Write("WorkingHoursSchedulingForm.EditAppointment()");

            // The appointment Tag must hold at least two '-'-separated integers, and the first is
            // the schedule request ID. A Tag without a second integer part makes this code throw
            // before anything is loaded.
            int empScheduleID = Convert.ToInt32(appointment.Tag.ToString().Split('-')[0]);
            int logId = Convert.ToInt32(appointment.Tag.ToString().Split('-')[1]);

            Orh_Sch_EmployeeScheduleRequest employeeScheduleRequestFromDB = null;

            using (var session = new NHSession())
            {
                var empScheduleRequestDao = new Orh_Sch_EmployeeScheduleRequestDao();
                // The request is loaded in its own session. The object is used after that session
                // is disposed, both below and in EditScheduleRequest.
                employeeScheduleRequestFromDB = empScheduleRequestDao.Load(empScheduleID);
            }

            // Rebuilds the stored span from the request's DayDate plus the time-of-day of its
            // Start and End; e.g. a DayDate with Start 08:00 and End 14:00 gives that day from
            // 08:00 to 14:00. The span is captured before EditScheduleRequest runs, so it still
            // holds the pre-edit values afterwards.
            DateTime StartAppointment = new DateTime(employeeScheduleRequestFromDB.DayDate.Year, employeeScheduleRequestFromDB.DayDate.Month, employeeScheduleRequestFromDB.DayDate.Day, employeeScheduleRequestFromDB.Start.Hour, employeeScheduleRequestFromDB.Start.Minute, employeeScheduleRequestFromDB.Start.Second);
            DateTime EndAppointment = new DateTime(employeeScheduleRequestFromDB.DayDate.Year, employeeScheduleRequestFromDB.DayDate.Month, employeeScheduleRequestFromDB.DayDate.Day, employeeScheduleRequestFromDB.End.Hour, employeeScheduleRequestFromDB.End.Minute, employeeScheduleRequestFromDB.End.Second);

            // The new times are moved onto 1 January 1900 like the shift bounds in insertion, but
            // here the seconds are kept; e.g. 17:45:30 becomes 1900-01-01 17:45:30. Any whole-day
            // part of the TimeSpan is dropped.
            DateTime newStartTimeDateTime = new DateTime(1900, 1, 1, newStartTime.Hours, newStartTime.Minutes, newStartTime.Seconds);
            DateTime newEndTimeDateTime = new DateTime(1900, 1, 1, newEndTime.Hours, newEndTime.Minutes, newEndTime.Seconds);

            // The day is passed separately from the times, and the loaded entity itself is handed
            // over for the edit.
            bool retorno = EditScheduleRequest(employeeScheduleRequestFromDB, day, newStartTimeDateTime, newEndTimeDateTime);

            // When the edit was not saved (retorno true), the appointment goes back to the times
            // read before the edit.
            if (retorno)
            {
                appointment.StartDateTime = StartAppointment;
                appointment.EndDateTime = EndAppointment;
            }

            // The caller receives the same flag that decided whether the appointment was reset.
            return retorno;
        }
        #endregion

        #endregion
    }
}
