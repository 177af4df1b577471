/*
 * Handles the edit actions of a scheduling calendar form: moving, adding, editing and deleting
 * schedule appointments, plus editing one schedule request's times. Most handlers first check the
 * target day against _setupDate and a horizon that ends with next calendar year. They then work
 * out the Monday-to-Sunday week holding that day and ask the request DAO whether that week's
 * scheduling is closed. Only then do they open a dialog or call DAO methods, each inside its own
 * NHSession using block. Appointments carry the request id as the first dash-separated part of
 * their Tag string. After a change, the calendar is cleared and reloaded for three months starting
 * at the month view's first month, widened by seven days on each side, with _needToReload set
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
	public partial class WorkingHoursSchedulingForm : Form
	{
		/// <summary>
		/// Returns true on every early exit: day out of range, no working-calendar link, no typed
		/// calendar day, a day of type 'H', or warnings found. So true does not mean the request
		/// was saved, and false can only come from the final DAO edit call. The day is checked on
		/// its own, while the new times keep only their hour and minute.
		/// </summary>
		private bool EditScheduleRequest(Orh_Sch_EmployeeScheduleRequest request, DateTime day, DateTime newStart, DateTime newEnd)
		{
			Log.Write("WorkingHoursSchedulingForm.EditScheduleRequest()", Log.DEBUG);

            bool result = true;

			// Moves the times onto a fixed date so that only the time of day reaches the DAO. For
			// example, 14:30:45 on any date becomes 1 January 1900 at 14:30, and the seconds are
			// dropped.
			DateTime nwStart = new DateTime(1900, 1, 1, newStart.Hour, newStart.Minute, 0);
			DateTime nwEnd = new DateTime(1900, 1, 1, newEnd.Hour, newEnd.Minute, 0);

			//Comprobamos si la fecha es válida
			if (day < _setupDate)
			{
                // The localized message holds a $DATE$ placeholder that is replaced with the setup
                // date in short date format.
                string dateTooEarly = WorkingHoursSchedulingForm_str_strDateTooEarly;
                dateTooEarly = dateTooEarly.Replace("$DATE$", _setupDate.ToShortDateString());
                
                NeoMessage.ShowInfo("", dateTooEarly);
				return true;
			}

            // Compares years, not full dates. Any day in next calendar year passes, and any day in
            // a later year is rejected. The allowed window therefore runs to the end of next year,
            // whatever today's month is.
            if (day.Year > DateTime.Today.AddYears(1).Year)
            {
                string dateTooLate = WorkingHoursSchedulingForm_str_strDateTooLate;
                dateTooLate = dateTooLate.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());
                
                NeoMessage.ShowInfo("", dateTooLate);
                return true;
            }

			// pseudoHoliday starts as a new object, so it is never null. It is only replaced when
			// a calendar day with a SchedulingType is found, and countCalendarDays tells whether
			// that happened.
			var valid = true;
            var countCalendarDays = 0;
            var pseudoHoliday = new Orh_Hol_WorkingCalendarsDay();

            // The lookup runs inside this block, so the session is disposed as soon as the
            // calendar days have been read.
            using (NHSession session = new NHSession())
			{
				//Tenemos que conseguir el calendario del centro de trabajo
                R_Hol_WorkingCalendar_WorkCenter calendar_WorkCenter;
                // If no work-center link exists for the request's working calendar,
                // countCalendarDays stays 0. The method then returns true without editing
                // anything.
                valid = new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(request.WorkingCalendar, out calendar_WorkCenter);
				if (valid)
				{
                    //Comprobamos si hay algun calendario dia con este centro de trabajo y en este dia
                    var workingCalendaysDays = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(calendar_WorkCenter.WorkCenterID, day, day);

					// Counts the calendar days for that single day that have a scheduling type.
					// When several match, the last one in list order is the one kept in
					// pseudoHoliday.
					foreach (Orh_Hol_WorkingCalendarsDay workingCalendarsDay in workingCalendaysDays)
					{
                        if (workingCalendarsDay.SchedulingType != null)
						{
							countCalendarDays++;
							pseudoHoliday = workingCalendarsDay;
						} 
					}
				}
			}

			// Editing only proceeds when at least one typed calendar day exists for the date.
			// Otherwise the method returns true and nothing is changed.
			if (countCalendarDays >= 1)
			{
				// A day whose scheduling type is 'H' leaves the request unchanged. The method
				// still returns true in that case.
				if ((pseudoHoliday.SchedulingType.Value != 'H') || pseudoHoliday.SchedulingType == null)
				{
					DataTable warningsTable;
					using (NHSession session = new NHSession())
					{
						// Asks the DAO which warnings the new times would cause for this request
						// on this day, before anything is written.
						warningsTable = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsEditingIndividualSchedule(request.WorkingCalendar.ID, request.ID, nwStart, nwEnd, day);
					}

					// Comprobación de existencia de avisos
					if (warningsTable != null && warningsTable.Rows != null)
					{
						// With two or more warning rows, the full WarningsForm is shown. Its
						// dialog result is not used, and the edit is abandoned.
						if (warningsTable.Rows.Count > 1)
						{
							var warnings = new WarningsForm(warningsTable, nwStart, nwEnd, nwStart, nwEnd, true);
							warnings.ShowDialog();
							return true;
						}

						// With exactly one warning row, SetWarnings builds a single message
						// instead of opening the dialog, and the edit is again abandoned. Only a
						// null table or zero rows lets the edit go ahead.
						if (warningsTable.Rows.Count == 1)
						{
							NeoMessage.ShowInfo("", SetWarnings(warningsTable, nwStart, nwEnd, nwStart, nwEnd));
							return true;
						}
					}

					using (NHSession session = new NHSession())
					{
						// This DAO result is the only value that can make the method return false.
						result = new Orh_Sch_EmployeeScheduleRequestDao().EditIndividualScheduleCheckinWarnings(request.WorkingCalendar.ID, request.ID, nwStart, nwEnd, day);
					}
				}
				else
				{
					return true;
				}
			}
			else
			{
				return true;
			}

			return result;
        }

        #region Edición

        /// <summary>
        /// Mover appointment
        /// </summary>
		private void MoveAppointments()
		{
			// Sends every selected appointment to the DAO as one batch for the week of
			// _clickedDay. The user then chooses how to handle any warnings, and the calendar is
			// reloaded afterwards.
			Log.Write("WorkingHoursSchedulingForm.MoveAppointment()", Log.DEBUG);
            
            DataTable warningsTable;

			// Builds a comma-separated list of "requestId-shortDate" pairs. For example, two
			// selected appointments with ids 12 and 15 give "12-<date>,15-<date>".
			var appointments = "";

			//Comprobamos que hay algun appointment
            if (String.IsNullOrEmpty(_lastClickedAppointment.Tag.ToString()))
			{
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
				return;
			}

            // Reads from ultraCalendarInfo1.SelectedAppointments, not from the appointment checked
            // above. Each appointment's request id is the text before the first dash in its Tag.
            foreach (Appointment appointment in ultraCalendarInfo1.SelectedAppointments)
			{
				DateTime day = appointment.Day.Date;
				var idReq = appointment.Tag.ToString().Split('-')[0];
				appointments += idReq + "-" + day.ToShortDateString() + ",";
			}

			if (appointments.Length > 0)
			{
				// Drops the trailing comma. With no selected appointments the list stays empty.
				appointments = appointments.Remove(appointments.Length - 1);
			}

			var dayStart = new DateTime();
			var dayEnd = new DateTime();
            // Finds the Monday-to-Sunday week that holds _clickedDay. For example, a Wednesday
            // gives the Monday two days earlier to the Sunday four days later.
            switch (_clickedDay.DayOfWeek)
			{
                case DayOfWeek.Monday: dayStart = _clickedDay; dayEnd = _clickedDay.AddDays(6); break;
                case DayOfWeek.Tuesday: dayStart = _clickedDay.AddDays(-1); dayEnd = _clickedDay.AddDays(5); break;
                case DayOfWeek.Wednesday: dayStart = _clickedDay.AddDays(-2); dayEnd = _clickedDay.AddDays(4); break;
                case DayOfWeek.Thursday: dayStart = _clickedDay.AddDays(-3); dayEnd = _clickedDay.AddDays(3); break;
                case DayOfWeek.Friday: dayStart = _clickedDay.AddDays(-4); dayEnd = _clickedDay.AddDays(2); break;
                case DayOfWeek.Saturday: dayStart = _clickedDay.AddDays(-5); dayEnd = _clickedDay.AddDays(1); break;
                case DayOfWeek.Sunday: dayStart = _clickedDay.AddDays(-6); dayEnd = _clickedDay; break;
			}
            
            // The warning check covers every listed appointment across the whole week range.
            warningsTable = new Orh_Sch_EmployeeScheduleRequestDao().CheckWarningsEditingMultipleSchedules(_workingCalendar.ID, appointments, dayStart, dayEnd);

            // Comprobación de existencia de avisos
			if (warningsTable != null)
			{
				if (warningsTable.Rows != null)
				{
					if (warningsTable.Rows.Count >= 1)
					{
						// Unlike EditScheduleRequest, this passes false as the last argument. It
						// also passes the form's two from/to time picker pairs rather than times
						// taken from the appointments.
						var warnings = new WarningsForm(warningsTable, neoTimePickerFrom1.Value, neoTimePickerTo1.Value, neoTimePickerFrom2.Value, neoTimePickerTo2.Value, false);

						// Ignore runs the edit with the warnings checked in, and Yes runs the edit
						// with the warnings deleted. Any other result, such as cancelling, changes
						// nothing, although the calendar is still reloaded below.
						DialogResult res = warnings.ShowDialog();

                        // Continuar y mostrar avisos
                        if (DialogResult.Ignore == res)
                        {
                            using (NHSession session = new NHSession())
                            {
                                new Orh_Sch_EmployeeScheduleRequestDao().EditMultipleSchedulesCheckingWarnings(_workingCalendar.ID, appointments, dayStart, dayEnd);
                            }
                        }
                        // Continuar eliminando avisos
                        else if (DialogResult.Yes == res)
                        {
                            using (NHSession session = new NHSession())
                            {
                                new Orh_Sch_EmployeeScheduleRequestDao().EditMultipleSchedulesDeletingWarnings(_workingCalendar.ID, appointments, dayStart, dayEnd);
                            }
                        }
                        //Cancelar edición, no hay que hacer nada
					}
					else if (warningsTable.Rows.Count == 0)
					{
                        // Editar normalmente
                        using (NHSession session = new NHSession())
                        {
                            // No warning rows means the batch is edited through the same
                            // checking-warnings call used for Ignore.
                            new Orh_Sch_EmployeeScheduleRequestDao().EditMultipleSchedulesCheckingWarnings(_workingCalendar.ID, appointments, dayStart, dayEnd);
                        }
					}
				}
			}
            // Editar normalmente
			else
			{
				using (NHSession session = new NHSession())
				{
					// A null warnings table is treated like an empty one. If the table exists but
					// Rows is null, no edit is made.
					new Orh_Sch_EmployeeScheduleRequestDao().EditMultipleSchedulesCheckingWarnings(_workingCalendar.ID, appointments, dayStart, dayEnd);
				}
			}

            // Cargamos los appointments
            DateTime start = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
            // Gives the last day of the third month. For example, a first month of March gives 1
            // March to 31 May, and the load below then covers 22 February to 7 June.
            DateTime end = start.AddMonths(3).AddDays(-1);

            // The flag is set before the appointments are cleared, so that code reacting to the
            // reload can see it.
            _needToReload = true;
            ultraCalendarInfo1.Appointments.Clear();
            this.LoadAppointmentsData(_workCenter.ID, start.AddDays(-7), end.AddDays(7));
            RefreshList();
		}

		/// <summary>
		/// Runs after appointments are moved in the calendar. It passes each appointment's day and
		/// times to EditAppointment one at a time. An appointment with an empty Tag shows an error
		/// and stops the loop, so later appointments are not processed.
		/// </summary>
		private void MoveAppointments(object sender, AfterAppointmentsMovedEventArgs e)
		{
			Log.Write("WorkingHoursSchedulingForm.MoveAppointments()", Log.DEBUG);

			//Obtengo los apointments y lo añado a un array
			Appointment[] appointments = e.Appointments;

			for (int i = 0; i < appointments.Length; i++)
			{
				// Ahora miro si estaban asociados a alguna planificacion
				Appointment ap = appointments[i];

                if (String.IsNullOrEmpty(ap.Tag.ToString()))
				{
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
					return;
				}

				DateTime day = ap.Day.Date;
                TimeSpan endTime = ap.EndDateTime.TimeOfDay;
                TimeSpan startTime = ap.StartDateTime.TimeOfDay;

                // An end at midnight is read as 23:59 on the same day, so a block such as 22:00 to
                // 00:00 becomes 22:00 to 23:59 and does not count as ending before it starts.
                if (endTime == new TimeSpan(0, 0, 0)) endTime = new TimeSpan(23, 59, 0);
                // An end at or before the start only shows an error for this appointment, and the
                // loop moves on to the next one.
                if (endTime <= startTime)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strErrorEditingScheduling);
                }
                else
                {
                    EditAppointment(appointments[i], day, startTime, endTime);
                }
			}
		}

		#endregion

        #region Eliminar

        /// <summary>
        /// Runs before the calendar deletes appointments. The control's own prompt is turned off
        /// and this method asks the user instead. Setting e.Cancel to true keeps the appointments
        /// in the calendar. Only the first appointment's day is used for the date and closed-week
        /// checks.
        /// </summary>
        private void DeleteAppointments(object sender, BeforeAppointmentsDeletedEventArgs e)
		{
			Log.Write("WorkingHoursSchedulingForm.DeleteAppointments()", Log.DEBUG);

			e.DisplayPromptMsg = false;
			Appointment[] appointments = e.Appointments;
			var length = appointments.Length;
            string msg;
			DateTime dayStart = new DateTime(), dayEnd = new DateTime();

			// Expects at least one appointment in e.Appointments.
			DateTime dayAppointment = appointments[0].Day.Date;

            //Comprobamos si la fecha es válida
            if (dayAppointment < _setupDate)
            {
                string dateTooEarly = WorkingHoursSchedulingForm_str_strDateTooEarly;
                dateTooEarly = dateTooEarly.Replace("$DATE$", _setupDate.ToShortDateString());

                NeoMessage.ShowInfo("", dateTooEarly);
                return;
            }
            if (dayAppointment.Year > DateTime.Today.AddYears(1).Year)
            {
                string dateTooLate = WorkingHoursSchedulingForm_str_strDateTooLate;
                dateTooLate = dateTooLate.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());

                NeoMessage.ShowInfo("", dateTooLate);
                return;
            }

			// Monday-to-Sunday week of the first appointment, built with the same mapping used by
			// the other handlers.
			switch (dayAppointment.DayOfWeek)
			{
				case DayOfWeek.Monday: dayStart = dayAppointment; dayEnd = dayAppointment.AddDays(6); break;
				case DayOfWeek.Tuesday: dayStart = dayAppointment.AddDays(-1); dayEnd = dayAppointment.AddDays(5); break;
				case DayOfWeek.Wednesday: dayStart = dayAppointment.AddDays(-2); dayEnd = dayAppointment.AddDays(4); break;
				case DayOfWeek.Thursday: dayStart = dayAppointment.AddDays(-3); dayEnd = dayAppointment.AddDays(3); break;
				case DayOfWeek.Friday: dayStart = dayAppointment.AddDays(-4); dayEnd = dayAppointment.AddDays(2); break;
				case DayOfWeek.Saturday: dayStart = dayAppointment.AddDays(-5); dayEnd = dayAppointment.AddDays(1); break;
				case DayOfWeek.Sunday: dayStart = dayAppointment.AddDays(-6); dayEnd = dayAppointment; break;
			}

			var closedScheduling = false;
			using (NHSession session = new NHSession())
			{
				// Deletion is refused for the whole selection if that week's scheduling is closed.
				closedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, dayStart, dayEnd);
			}

			if (closedScheduling)
			{
				NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
				Program.SetProgressBarValue(1);
				// Cancelling keeps the appointments visible, since nothing was deleted in the
				// database.
				e.Cancel = true;
				return;
			}

			// A single appointment gets the singular question. For more, $NUM$ is replaced with
			// the count.
			if (length == 1)
			{
				msg = WorkingHoursSchedulingForm_str_strQuestionDeleteSelectedScheduling;
			}
			else
			{
				msg = WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralSelectedScheduling;
				msg = msg.Replace("$NUM$", length.ToString());
			}

            // Preguntamos si desea eliminar
			if (DialogResult.Yes == NeoMessage.Show(2, "", "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
			{
				// Each appointment is deleted in its own session. A failure shows a message and
				// does not stop the remaining deletions.
				for (int i = 0; i < length; i++)
				{
					using (NHSession session = new NHSession())
					{
                        if(String.IsNullOrEmpty(appointments[i].Tag.ToString()))
                        {
                            var error = WorkingHoursSchedulingForm_str_strErrorDeletingScheduling;
                            // $NUM$ here receives the zero-based position in the selection, so the
                            // third appointment is reported as 2.
                            error = error.Replace("$NUM$", i.ToString());
                            NeoMessage.ShowInfo("", error);
                        }
                        else
                        {
                            // The request id is the Tag text before the first dash, converted to
                            // an integer. The request is loaded and then passed to Delete, whose
                            // boolean result signals success.
                            var idReq = Convert.ToInt32(appointments[i].Tag.ToString().Split('-')[0]);
                            var sch_EmployeeScheduleRequestDao = new Orh_Sch_EmployeeScheduleRequestDao();
                            var request = sch_EmployeeScheduleRequestDao.Load(idReq);
                            var valid = sch_EmployeeScheduleRequestDao.Delete(request);
                            if (!valid)
                            {
                                var error = WorkingHoursSchedulingForm_str_strErrorDeletingScheduling;
                                error = error.Replace("$NUM$", i.ToString());
                                NeoMessage.ShowInfo("", error);
                            }
                        }
					}
				}
			}
            else
            {
                // Answering No cancels the calendar's deletion as well.
                e.Cancel = true;
            }
		}

		#endregion

        #region Añadir

        /// <summary>
        /// Añadimos solicitud/planificación
        /// </summary>
		private void AddAppointment(object sender, EventArgs e)
		{
			// Opens the new-request dialog for the last clicked day and time slot. It is offered
			// the employees active at the work center that day, sorted by surname. Nothing happens
			// unless the work center and working calendar are set.
			Log.Write("WorkingHoursSchedulingForm.AddAppointment()", Log.DEBUG);

			List<Orh_Emp_EmployeeInOut> employeeInOuts = null;

			if (_lastClickedDay != null && _workCenter != null && _workingCalendar != null)
			{
                // Comprobamos que la fecha es válida
				if (_lastClickedDay.Date < _setupDate)
				{
					string dateTooEarly = WorkingHoursSchedulingForm_str_strDateTooEarly;
					dateTooEarly = dateTooEarly.Replace("$DATE$", _setupDate.ToShortDateString());
                    
                    NeoMessage.ShowInfo("", dateTooEarly);
                    return;
				}

                // Same year-based horizon as the other handlers: any day of next calendar year is
                // allowed.
                if (_lastClickedDay.Date.Year > DateTime.Today.AddYears(1).Year)
                {
                    string dateTooLate = WorkingHoursSchedulingForm_str_strDateTooLate;
                    dateTooLate = dateTooLate.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());

                    NeoMessage.ShowInfo("", dateTooLate);
                    return;
                }

                DateTime dayStart = new DateTime(); DateTime dayEnd = new DateTime();
                DateTime dayAppointment = _lastClickedDay.Date;

                // Monday-to-Sunday week of the clicked day, used for the closed-scheduling check.
                switch (dayAppointment.DayOfWeek)
                {
                    case DayOfWeek.Monday: dayStart = dayAppointment; dayEnd = dayAppointment.AddDays(6); break;
                    case DayOfWeek.Tuesday: dayStart = dayAppointment.AddDays(-1); dayEnd = dayAppointment.AddDays(5); break;
                    case DayOfWeek.Wednesday: dayStart = dayAppointment.AddDays(-2); dayEnd = dayAppointment.AddDays(4); break;
                    case DayOfWeek.Thursday: dayStart = dayAppointment.AddDays(-3); dayEnd = dayAppointment.AddDays(3); break;
                    case DayOfWeek.Friday: dayStart = dayAppointment.AddDays(-4); dayEnd = dayAppointment.AddDays(2); break;
                    case DayOfWeek.Saturday: dayStart = dayAppointment.AddDays(-5); dayEnd = dayAppointment.AddDays(1); break;
                    case DayOfWeek.Sunday: dayStart = dayAppointment.AddDays(-6); dayEnd = dayAppointment; break;
                }

                bool closedScheduling;
                using (NHSession session = new NHSession())
                {
                    closedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, dayStart, dayEnd);
                }

                if (closedScheduling)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                    Program.SetProgressBarValue(1);
                    return;
                }

                using (NHSession session = new NHSession())
                {
                    // When the work center has a parent, employees are listed from the parent
                    // center rather than from the center itself.
                    if (_workCenter.Parent != null)
                    {
                        employeeInOuts = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_workCenter.Parent, _lastClickedDay.Date, _lastClickedDay.Date);
                    }
                    else
                    {
                        employeeInOuts = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_workCenter, _lastClickedDay.Date, _lastClickedDay.Date);
                    }

                    //En el caso de la planificación de autónomos añadimos a la lista de empleados en/out el/los autónomos del centro de trabajo
                    if (_listEmployeesInOut != null && _listEmployeesInOut.Count > 0)
                    {
                        // Adds entries from _listEmployeesInOut that are active on the clicked
                        // day. An entry is active when its InDate is on or before the day and its
                        // OutDate is either missing or on or after the day. For example, an entry
                        // whose OutDate equals the clicked day is still included.
                        foreach (Orh_Emp_EmployeeInOut eio in _listEmployeesInOut)
                        {
                            if (eio.InDate <= _lastClickedDay.Date)
                            {
                                if (eio.OutDate != null && eio.OutDate >= _lastClickedDay.Date)
                                {
                                    employeeInOuts.Add(eio);
                                }
                                else if (eio.OutDate == null)
                                {
                                    employeeInOuts.Add(eio);
                                }
                            }
                        }
                    }

                    // Sorting happens after the extra entries are added, so they are mixed into
                    // the surname order.
                    employeeInOuts.Sort(CompareEmployeeInOutByEmployeeSurname);
                }

                // Abrimos el formulario de nueva solicitud/planificación
                var newEmployeeSchedulingForm = new NewEmployeeSchedulingForm(employeeInOuts, _lastClickedDay, _lastClickedTimeSlot, _workCenter.ID, _workingCalendar.ID, _setupDate);

                // Shows the same dialog instance again after any result other than Yes or Cancel.
                // Only those two results end the loop.
                var result = DialogResult.No;
                while (result != DialogResult.Yes && result != DialogResult.Cancel)
                {
                    result = newEmployeeSchedulingForm.ShowDialog();

                    if (result == DialogResult.Yes)
                    {
                        // On success, the three-month window is reloaded and a confirmation is
                        // shown before the loop ends.
                        _needToReload = true;
                        DateTime start = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                        DateTime end = start.AddMonths(3).AddDays(-1);

                        ultraCalendarInfo1.Appointments.Clear();
                        this.LoadAppointmentsData(_workCenter.ID, start.AddDays(-7), end.AddDays(7));

                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strCorrectSchedulePlanningInserted);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        break;
                    }
                }
			}
		}

		#endregion

        #region Editar

        /// <summary>
        /// Editar solicitud/planificación seleccionada
        /// </summary>
        private void EditSelectedAppointment(object sender, EventArgs e)
        {
            // Opens the edit dialog for _lastClickedAppointment after the same date-range and
            // closed-week checks as adding. When the dialog returns Yes, the calendar is reloaded.
            Log.Write("WorkingHoursSchedulingForm.EditSelectedAppointment()", Log.DEBUG);

            if (_lastClickedAppointment != null)
            {
                DateTime dayStart = new DateTime(); DateTime dayEnd = new DateTime();

                // The appointment's own day, not the clicked day, decides the date checks and the
                // week range.
                DateTime dayAppointment = _lastClickedAppointment.Day.Date;

                // Comprobamos que la fecha es válida
                if (dayAppointment < _setupDate)
                {
                    string dateTooEarly = WorkingHoursSchedulingForm_str_strDateTooEarly;
                    dateTooEarly = dateTooEarly.Replace("$DATE$", _setupDate.ToShortDateString());
                    
                    NeoMessage.ShowInfo("", dateTooEarly);
                    return;
                }
                if (dayAppointment.Year > DateTime.Today.AddYears(1).Year)
                {
                    string dateTooLate = WorkingHoursSchedulingForm_str_strDateTooLate;
                    dateTooLate = dateTooLate.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());

                    NeoMessage.ShowInfo("", dateTooLate);
                    return;
                }

                // Monday-to-Sunday week of the appointment's day.
                switch (dayAppointment.DayOfWeek)
                {
                    case DayOfWeek.Monday: dayStart = dayAppointment; dayEnd = dayAppointment.AddDays(6); break;
                    case DayOfWeek.Tuesday: dayStart = dayAppointment.AddDays(-1); dayEnd = dayAppointment.AddDays(5); break;
                    case DayOfWeek.Wednesday: dayStart = dayAppointment.AddDays(-2); dayEnd = dayAppointment.AddDays(4); break;
                    case DayOfWeek.Thursday: dayStart = dayAppointment.AddDays(-3); dayEnd = dayAppointment.AddDays(3); break;
                    case DayOfWeek.Friday: dayStart = dayAppointment.AddDays(-4); dayEnd = dayAppointment.AddDays(2); break;
                    case DayOfWeek.Saturday: dayStart = dayAppointment.AddDays(-5); dayEnd = dayAppointment.AddDays(1); break;
                    case DayOfWeek.Sunday: dayStart = dayAppointment.AddDays(-6); dayEnd = dayAppointment; break;
                }

                //Se comprueba si el scheduling está cerrado
                bool closedScheduling;
                using (NHSession session = new NHSession())
                {
                    // Editing is refused when that week's scheduling is closed.
                    closedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, dayStart, dayEnd);
                }
                if (closedScheduling)
                {
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
                    Program.SetProgressBarValue(1);
                    return;
                }

                // Abrimos el formulario para editar la solicitud/planificación
                var employeeSchedulingForm = new EditEmployeeSchedulingForms(_lastClickedAppointment, _workCenter.ID, _workingCalendar.ID, _setupDate);

                // As when adding, the dialog is shown again until it returns Yes or Cancel.
                var result = DialogResult.No;
                while (result != DialogResult.Yes && result != DialogResult.Cancel)
                {
                    result = employeeSchedulingForm.ShowDialog();

                    //Si hemos obtenido resultados añadimos
                    if (result == DialogResult.Yes)
                    {
                        //Cargamos los appointments
                        DateTime start = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                        DateTime end = start.AddMonths(3).AddDays(-1);

                        // The dialog is closed before the reload, and the loop then ends because
                        // the result is Yes.
                        employeeSchedulingForm.Close();

                        _needToReload = true;
                        ultraCalendarInfo1.Appointments.Clear();
                        this.LoadAppointmentsData(_workCenter.ID, start.AddDays(-7), end.AddDays(7));

                        NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulChange);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        break;
                    }
                }

            }
        }

        #endregion
        
        /// <summary>
        /// Runs before activities are deleted. It only checks the closed week and asks the user.
        /// The answer is stored in _wantToDelete for other code to act on, and no records are
        /// deleted here. Answering No sets the flag to false without cancelling the event.
        /// </summary>
        private void DeleteActivitiesOrAppointments(object sender, BeforeActivitiesDeletedEventArgs e)
		{
			Log.Write("WorkingHoursSchedulingForm.DeleteActivitiesOrAppointments()", Log.DEBUG);

			e.DisplayPromptMsg = false;
			// The plural question is always used, whatever the number of selected items.
			string msg = WorkingHoursSchedulingForm_str_strQuestionDeleteSeveralAppointments;

			DateTime dayStart = new DateTime(), dayEnd = new DateTime();

			// Takes the day from the first selected appointment, so at least one appointment must
			// be selected.
			DateTime dayAppointment = ultraCalendarInfo1.SelectedAppointments[0].Day.Date;
			// Monday-to-Sunday week of that day.
			switch (dayAppointment.DayOfWeek)
			{
				case DayOfWeek.Monday: dayStart = dayAppointment; dayEnd = dayAppointment.AddDays(6); break;
				case DayOfWeek.Tuesday: dayStart = dayAppointment.AddDays(-1); dayEnd = dayAppointment.AddDays(5); break;
				case DayOfWeek.Wednesday: dayStart = dayAppointment.AddDays(-2); dayEnd = dayAppointment.AddDays(4); break;
				case DayOfWeek.Thursday: dayStart = dayAppointment.AddDays(-3); dayEnd = dayAppointment.AddDays(3); break;
				case DayOfWeek.Friday: dayStart = dayAppointment.AddDays(-4); dayEnd = dayAppointment.AddDays(2); break;
				case DayOfWeek.Saturday: dayStart = dayAppointment.AddDays(-5); dayEnd = dayAppointment.AddDays(1); break;
				case DayOfWeek.Sunday: dayStart = dayAppointment.AddDays(-6); dayEnd = dayAppointment; break;
			}

			var closedScheduling = false;
			using (NHSession session = new NHSession())
			{
				closedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, dayStart, dayEnd);
			}

			// A closed week cancels the deletion before the user is asked.
			if (closedScheduling)
			{
				NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
				Program.SetProgressBarValue(1);
				e.Cancel = true;
				return;
			}

			if (DialogResult.Yes == NeoMessage.Show(2, "", "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
			{
				_wantToDelete = true;
			}
			else
			{
				_wantToDelete = false;
			}
		}

	}
}
