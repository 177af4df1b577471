/*
 * Applies edits made in the hour-by-hour scheduling grid and handles the form's other grid events.
 * When the user changes the hours in one hour cell, EditScheduleRequestFromCMenu first checks the
 * date range, holidays, closed weeks and center permissions. It then loads the employee's requests
 * for that day and decides whether to insert, stretch, shrink, delete, merge or split a request,
 * writing the result through the DAOs before recoloring the cell and updating the row's total. The
 * remaining handlers export the grid to Excel, set up each row's delete button by view and user
 * rights, and pass delete-button clicks to DeleteEmpSchedulingFromGrid.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using ILOG.Views;
using ILOG.Views.Gantt;
using Neo.Properties;
using Resources = Neo.Properties.Resources;
using NeoUtils;
using ZalnoTra;
using JallaRa;
using integradbaccess;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.scheduling {
	#region WorkingHoursSchedulingForm
	public partial class WorkingHoursSchedulingForm : System.Windows.Forms.Form
	{
		#region EditScheduleRequestFromCMenu
		/// <summary>
		/// Applies an hour-cell change from oldValue to newValue hours, where fractions such as 0.5
		/// are allowed, to the stored requests for the row's employee, date and working calendar.
		/// It returns true only when the store was changed and the cell and total were updated.
		/// startHour and endHour are built on the date 1900-01-01 and compared directly with
		/// request times. start2/end2 hold the final interval, while start1/end1 and start3/end3
		/// hold the extra or restore intervals used by splits and merges.
		/// </summary>
		private bool EditScheduleRequestFromCMenu(UltraGridCell clickedCell, double oldValue, double newValue)
		{
			bool returnValue = false;
			DateTime startTime;
			int selectedWorkingCalendarID;
			int employeeID;
			int columnHour;
			DateTime startHour;
			DateTime endHour;
			// req1 is the request that gets changed or deleted; req2 is set only as the second
			// request of a merge.
			Orh_Sch_EmployeeScheduleRequest req1 = null;
			Orh_Sch_EmployeeScheduleRequest req2 = null;
			Orh_Sch_EmployeeScheduleRequest req3 = null;
			DateTime start1 = new DateTime();
			DateTime end1 = new DateTime();
			DateTime start2 = new DateTime();
			DateTime end2 = new DateTime();
			DateTime start3 = new DateTime();
			DateTime end3 = new DateTime();
			int _finallyAction = 0; // 0 = Alta, 1 = Edición, 2 = borrado, 3 = borrado y alta, 4 = división y alta
			Orh_Hol_WorkingCalendarsDay workCalendarDay = null;
			List<Orh_Sch_EmployeeScheduleRequest> daySchedulingList;
			bool edited = false;
			// Reused below to hold whether the week is closed, not whether anything was deleted.
			bool deleted = false;

				
			if (oldValue == newValue)
				return false;
			// Any other view returns false without touching the store.
			if (_selectedView == 3 || _selectedView == TABLE_ALL_REQUESTS_VIEW)
			{
				startTime = Convert.ToDateTime(clickedCell.Row.Cells["DateColumn"].Value);
				selectedWorkingCalendarID = Convert.ToInt32(clickedCell.Row.Cells["CalendarIDColumn"].Value);
				Orh_Hol_WorkingCalendar workingCalendar;
				R_Hol_WorkingCalendar_WorkCenter r_Cale_WorkCenter;
				// The calendar's work-center link supplies the center used for the day's shift
				// times and the permission check below.
				using (NHSession session = new NHSession())
				{
					workingCalendar = new Orh_Hol_WorkingCalendarDao().Load(selectedWorkingCalendarID);
					new R_Hol_WorkingCalendar_WorkCenterDao().TryGetR_Hol_WorkingCalendar_WorkCenterByWorkingCalendar(workingCalendar,out r_Cale_WorkCenter);
				}
				
				// Each rejected edit shows a message, sets the progress bar to 1 and decrements
				// the wait cursor before returning false, leaving the cell unchanged.
				if (startTime < _setupDate)
				{
					string str = this.WorkingHoursSchedulingForm_str_strDateTooEarly;
					str = str.Replace("$DATE$", _setupDate.ToShortDateString());
					NeoMessage.ShowInfo("",str);
					Program.SetProgressBarValue(1);
					Program.DecWaitCursor();
					return false;
				}
				// Compares by year only, so every day of next year is accepted and any day of the
				// year after is refused.
				if (startTime.Year > DateTime.Today.AddYears(1).Year)
				{
					string str = this.WorkingHoursSchedulingForm_str_strDateTooLate;
					str = str.Replace("$YEAR$", DateTime.Today.AddYears(1).Year.ToString());
					NeoMessage.ShowInfo("",str);
					Program.SetProgressBarValue(1);
					Program.DecWaitCursor();
					return false;
				}
				// Holiday rows are recognized by the absence text being equal to the holiday
				// label.
				if (clickedCell.Row.Cells["TypeOfAbsenceColumn"].Value != null && !String.IsNullOrEmpty(clickedCell.Row.Cells["TypeOfAbsenceColumn"].Value.ToString()) && clickedCell.Row.Cells["TypeOfAbsenceColumn"].Value.ToString() == this.WorkingHoursSchedulingForm_lbl_lblHoliday)
				{
					string str = this.WorkingHoursSchedulingForm_str_strEmployeeOnHolidays;
					str = str.Replace("$NAME$", clickedCell.Row.Cells["EmpNameColumn"].Value.ToString());
					str = str.Replace("$DATE$", Convert.ToDateTime(clickedCell.Row.Cells["DateColumn"].Value).ToShortDateString());
					NeoMessage.ShowInfo("",str);
					Program.SetProgressBarValue(1);
					Program.DecWaitCursor();
					return false;
				}

				
				// The switch below widens startTime to its Monday-to-Sunday week; for a Wednesday
				// it gives the Monday two days earlier and the Sunday four days later. If that
				// week is closed for the calendar, no edit is allowed.
				DateTime startClosedScheduling = new DateTime();
				DateTime endClosedScheduling = new DateTime();
				
				// Primero hay que mirar si el horario está cerrado
				switch (startTime.DayOfWeek)
				{
					case DayOfWeek.Monday:
						startClosedScheduling = startTime;
						endClosedScheduling = startTime.AddDays(6);
						break;
					case DayOfWeek.Tuesday:
						startClosedScheduling = startTime.AddDays(-1);
						endClosedScheduling = startTime.AddDays(5);
						break;
					case DayOfWeek.Wednesday:
						startClosedScheduling = startTime.AddDays(-2);
						endClosedScheduling = startTime.AddDays(4);
						break;
					case DayOfWeek.Thursday:
						startClosedScheduling = startTime.AddDays(-3);
						endClosedScheduling = startTime.AddDays(3);
						break;
					case DayOfWeek.Friday:
						startClosedScheduling = startTime.AddDays(-4);
						endClosedScheduling = startTime.AddDays(2);
						break;
					case DayOfWeek.Saturday:
						startClosedScheduling = startTime.AddDays(-5);
						endClosedScheduling = startTime.AddDays(1);
						break;
					case DayOfWeek.Sunday:
						startClosedScheduling = startTime.AddDays(-6);
						endClosedScheduling = startTime;
						break;
				}

				using (NHSession session = new NHSession())
				{
					deleted = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(selectedWorkingCalendarID, startClosedScheduling, endClosedScheduling);
				}
				if (deleted)
				{
					NeoMessage.ShowInfo("",this.WorkingHoursSchedulingForm_str_strClosedScheduling);
					Program.SetProgressBarValue(1);
					Program.DecWaitCursor();
					return false;
				}


				workCalendarDay = null;
				using (NHSession session = new NHSession())
				{ 
					// Only the first calendar day found for the work center on that date is used.
					// workCalendarDay stays null when none exists, which turns off the shift-start
					// checks below.
					List<Orh_Hol_WorkingCalendarsDay> daysList = new Orh_Hol_WorkingCalendarsDayDao().ListByDates(r_Cale_WorkCenter.WorkCenterID, startTime, startTime);
					if (daysList != null && daysList.Count >= 1)
						workCalendarDay = daysList[0];
				}

				clickedCell.Row.Cells["TypeOfRowColumn"].Value.ToString();
				returnValue = false;
				startHour = new DateTime();
				double hours = Convert.ToDouble(clickedCell.Value);
			
				employeeID = Convert.ToInt32(clickedCell.Row.Cells["EmpIDColumn"].Value);

				// Users of type 0 may edit only work centers present in _workCentersTable. The
				// table is copied so that setting the row filter leaves the shared table's
				// DefaultView alone; a center with no matching row is refused by name.
				if (_typeOfUser == 0)
				{
					string rowFilterCudCenters = "CenterID = " + r_Cale_WorkCenter.WorkCenterID;
					
					DataTable workCenters = _workCentersTable.Copy();
					workCenters.DefaultView.RowFilter = rowFilterCudCenters;
					DataTable filteredWorkCenters = workCenters.DefaultView.ToTable();

					if(filteredWorkCenters == null)
					{
						using (NHSession session = new NHSession())
						{
							Gen_AdministrationItem gai = new Gen_AdministrationItemDao().Load(r_Cale_WorkCenter.WorkCenterID);
							NeoMessage.ShowInfo("",this.WorkingHoursSchedulingForm_str_strNotAllowedToEdit.Replace("$CENTER$", gai.Name));
						}
						
						Program.SetProgressBarValue(1);
						Program.DecWaitCursor();
						return false;
					}
					if(filteredWorkCenters.Rows.Count == 0)
					{
						using (NHSession session = new NHSession())
						{
							Gen_AdministrationItem gai = new Gen_AdministrationItemDao().Load(r_Cale_WorkCenter.WorkCenterID);
							NeoMessage.ShowInfo("",this.WorkingHoursSchedulingForm_str_strNotAllowedToEdit.Replace("$CENTER$", gai.Name));
						}
						Program.SetProgressBarValue(1);
						Program.DecWaitCursor();
						return false;
					}	
				}
				// Maps the grid column to a clock hour. For example, with _first_column 3 and
				// _first_hour 7, column index 5 gives hour 9, so startHour is 09:00 and endHour is
				// 10:00. Hour 23 ends at 23:59 because 24 is not a valid DateTime hour.
				columnHour = clickedCell.Column.Index - _first_column + _first_hour;

				startHour = new DateTime(1900,1,1,columnHour,0,0);

				if (columnHour == 23)
					endHour = new DateTime(1900,1,1,columnHour,59,0);
				else
					endHour = new DateTime(1900,1,1,columnHour+1,0,0);

				// Adding hours to an empty cell, first case: a request ending inside this hour and
				// another starting inside it, with a gap equal to the new hours. For example, one
				// ending 09:15 and the next starting 09:45 with newValue 0.5 leave a 30-minute
				// gap, so both are replaced by one request running from the first start to the
				// second end (action 3).
				if (oldValue == 0 && newValue != 0)
				{
					// Primero miramos si algún turno termina dentro del nuevo turno
					bool edited1 = false;
					using (NHSession session = new NHSession())
					{
						daySchedulingList = new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(employeeID,startTime,startTime,selectedWorkingCalendarID);
					}
					if (daySchedulingList.Count > 0)
					{
						foreach (Orh_Sch_EmployeeScheduleRequest req in daySchedulingList)
						{
							if (req.End >= startHour && req.End <= endHour)
							{
								foreach (Orh_Sch_EmployeeScheduleRequest req2a in daySchedulingList)
								{
									if (req2a != req)
									{
										if (req2a.Start <= endHour && req2a.Start >= startHour)
										{
											// Subtracting a TimeOfDay from a DateTime gives the
											// gap as a time of day; only its hours and minutes are
											// read.
											DateTime timeDif = req2a.Start - req.End.TimeOfDay;
											double minDif = timeDif.Hour * 60 + timeDif.Minute;
											if (minDif == (newValue * 60))
											{
												edited1 = true;
												_finallyAction = 3;
												req1 = req;
												req2 = req2a;
												start2 = req1.Start;
												end2 = req2.End;
												break;
											}	
										}
									}
								}
								if (edited1)
									break;
							}
						}
					}
					
					// Ahora si no lo hemos encontrado, miramos si algún turno empieza o termina justo al principio del nuevo turno
					bool edited2 = false;
					// Second case: a request ending exactly at startHour is stretched forward by
					// newValue hours, or one starting exactly at endHour is pulled back by
					// newValue hours. The first match in the list wins (action 1).
					if (!edited1)
					{
						if (daySchedulingList.Count > 0)
						{
							foreach (Orh_Sch_EmployeeScheduleRequest req in daySchedulingList)
							{
								if (req.End == startHour)
								{
									edited2 = true;
									_finallyAction = 1;
									req1 = req;
									start2 = req.Start;
									
									end2 = req.End;
									end2=end2.AddMinutes(newValue * 60);
									break;
								}
								else if (req.Start == endHour)
								{
									edited2 = true;
									_finallyAction = 1;
									req1 = req;
									end2 = req.Start;
									start2 = end2.AddMinutes(-(newValue * 60));
									end2 = req.End;
									break;
								}
							}
						}
					}
					else
						edited2 = true;
					// Ahora si no lo hemos encontrado de ninguna de las dos maneras, entonces sí que creamos un turno
					if (!edited2)
					{
						// Third case: there is no neighbour to join, so a new request starts at
						// the top of the hour; for example, 09:00 plus 0.5 hours gives
						// 09:00–09:30.
						_finallyAction = 0;
						start2 = startHour;
						end2 = startHour.AddMinutes(newValue * 60);
					}
				}
				else if (oldValue != 0 && newValue != 0)
				{
					// Changing a non-empty cell to another non-zero value.
					using (NHSession session = new NHSession())
					{
						daySchedulingList = new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(employeeID,startTime,startTime,selectedWorkingCalendarID);
					}
					bool edited1 = false;	
					// Only a full hour can bridge two requests: with newValue 1, any gap under 60
					// minutes inside this hour is merged, as in the empty-cell case.
					if (newValue == 1 && daySchedulingList.Count > 0)
					{
						foreach (Orh_Sch_EmployeeScheduleRequest req in daySchedulingList)
						{
							if (req.End >= startHour && req.End <= endHour)
							{
								foreach (Orh_Sch_EmployeeScheduleRequest req2a in daySchedulingList)
								{
									if (req2a != req)
									{
										if (req2a.Start <= endHour && req2a.Start >= startHour)
										{
											DateTime timeDif = req2a.Start - req.End.TimeOfDay;
											double minDif = timeDif.Hour * 60 + timeDif.Minute;
											if (minDif < (newValue * 60))
											{
												edited1 = true;
												_finallyAction = 3;
												req1 = req;
												req2 = req2a;
												start2 = req1.Start;
												end2 = req2.End;
												break;
											}	
										}
									}
								}
								if (edited1)
									break;
							}
						}
					}
					
					if (!edited1)
					{
						bool modified = false;
						// Otherwise the first request whose start hour and end hour enclose the
						// column hour is edited; if none matches, the method returns false.
						foreach (Orh_Sch_EmployeeScheduleRequest req in daySchedulingList)
						{
							if (req.Start.Hour <= startHour.Hour)
								if (req.End.Hour >= startHour.Hour)
								{
									req1 = req;
									modified = true;
									break;
								}
						}
						if (modified)
						{
							// Reducing a full hour (oldValue 1) in the middle of a longer request
							// splits that request. The first piece ends at startHour and the
							// second starts late by the removed share. For example, 08:00–12:00 at
							// column hour 10 with newValue 0.5 gives 08:00–10:00 and 10:30–12:00
							// (action 4).
							if (req1.Start < startHour && req1.End > endHour && oldValue == 1)
							{
								_finallyAction = 4;
								start1 = req1.Start;
								end1 = startHour;
								start2 = startHour.AddMinutes(60 - newValue * 60);
								end2 = req1.End;
							}
							else
							{
							bool extended = false;
							// A request is stretched at its end by the extra hours when all of
							// these hold: it starts and ends inside this hour, it begins on the
							// hour or on a shift start, and its cell value is being increased.
							if (req1.Start >= startHour && req1.Start <= endHour)
								if (req1.Start.Hour == req1.End.Hour && oldValue < newValue && (req1.Start.Minute==0 || (workCalendarDay != null && (workCalendarDay.Shift1Start.HasValue && workCalendarDay.Shift1Start.Value == req1.Start || workCalendarDay.Shift2Start.HasValue && workCalendarDay.Shift2Start.Value == req1.Start))))
								{
									extended = true;
									_finallyAction = 1;
									start2 = req1.Start;
									// An end at minute 59 gets one extra minute, so it lands on
									// the following full hour.
									if (req1.End.Minute == 59)
										end2 = req1.End.AddMinutes(((newValue - oldValue) * 60) + 1);
									else
									 	end2 = req1.End.AddMinutes(((newValue - oldValue) * 60));
								}
						
							if (!extended)
							{
							// Otherwise a request ending inside this hour moves its end by
							// newValue − oldValue hours. For example, an end of 10:30 with the
							// cell going from 0.5 to 0.25 becomes 10:15.
							if (req1.End >= startHour && req1.End <= endHour)
							{
								_finallyAction = 1;
								start2 = req1.Start;
								if (req1.End.Minute == 59)
									end2 = req1.End.AddMinutes(-(oldValue - newValue) * 60 + 1);
								else
								 	end2 = req1.End.AddMinutes(-(oldValue - newValue) * 60);
							}
							else
								if (req1.Start >= startHour && req1.Start <= endHour)
								{
									// A request starting inside this hour moves its start later by
									// oldValue − newValue hours. For example, a start of 10:30
									// with the cell going from 0.5 to 0.25 becomes 10:45.
									_finallyAction = 1;
									start2 = req1.Start.AddMinutes((oldValue - newValue) * 60);
									end2 = req1.End;
								}
							}
						}	
						}
						else
							return false;
					}
				}
				else if (oldValue != 0 && newValue == 0)
				{
					// Clearing a cell targets the first request that starts in or before this hour
					// and ends after startHour. If none is found, the method returns false.
					bool edited1 = false;
					using (NHSession session = new NHSession())
					{
						daySchedulingList = new Orh_Sch_EmployeeScheduleRequestDao().ListByEmployeeByDateRangeByWorkingCalendar(employeeID,startTime,startTime,selectedWorkingCalendarID);
					}
					foreach (Orh_Sch_EmployeeScheduleRequest req in daySchedulingList)
					{
						if (req.Start.Hour <= startHour.Hour && req.End > startHour)
						{
							req1 = req;
							edited1 = true;
							break;
						}
					}
					if (edited1)
					{
						// Duration of the request in minutes. When it equals the cleared hours,
						// the whole request is deleted (action 2). For example, 09:15–09:45 with
						// oldValue 0.5 gives 30 = 30.
						DateTime diff = req1.End - req1.Start.TimeOfDay;
						double DiffHour = diff.Hour * 60 + diff.Minute;
						if (DiffHour == (oldValue * 60))
						{
							_finallyAction = 2;
						}
						// Mirar si es que el req1 empieza antes de startHour y acaba despues de endHour
						else if (req1.Start < startHour && req1.End > endHour && oldValue == 1)
						{
							// Clearing a full hour inside a longer request splits it into two
							// requests. For example, 08:00–12:00 cleared at column hour 10 gives
							// 08:00–10:00 and 11:00–12:00.
							_finallyAction = 4;
							start1 = req1.Start;
							end1 = startHour;
							start2 = endHour;
							end2 = req1.End;
						}
						else if (req1.Start >= startHour && req1.Start <= endHour)
						{
							// Otherwise only the part inside this hour is cut off: a request
							// starting here now starts at endHour, and one ending here now ends at
							// startHour.
							_finallyAction = 1;
							start2 = endHour;
							end2 = req1.End;
						}
						else if (req1.End >= startHour && req1.End <= endHour)
						{
							_finallyAction = 1;
							start2 = req1.Start;
							end2 = startHour;
						}
					}
					else
						return false;
				}
				// Retocamos la hora de fin si pasa al día siguiente
				if (end2.Day == 2)
					end2 = end2.AddMinutes(-1);
				
				#region Ajustar horas al periodo de trabajo de esa jornada
				// An end that rolled past midnight onto the next day was just pulled back one
				// minute, so 23:00 plus one hour ends at 23:59. The adjustment below applies only
				// to new requests, fitting them to a shift that starts off the hour. If the new
				// start lies in the same hour as Shift1Start or Shift2Start but before it, and the
				// minutes left until the next full hour cover the new length, start and end both
				// move by the shift's start minute. For example, with Shift1Start 08:30 and
				// newValue 0.5, 08:00–08:30 becomes 08:30–09:00.
				if (_finallyAction == 0)
				{
					if (workCalendarDay != null)
					{
						if (workCalendarDay.Shift1Start.HasValue && workCalendarDay.Shift1End.HasValue)
						{
							
							if (workCalendarDay.Shift1Start.Value.Minute != 0)
							{
								//Ajustamos la hora del primer turno en el caso que la creación del turno esté en el primer turno del día y la nueva hora de comienzo sea enterior a la del comienzo del primer descanso. Esto servirá para evitar el conflicto de comenzar el tuno en un periodo de no trabajo.
								if (start2 < workCalendarDay.Shift1Start.Value && start2.TimeOfDay.Hours == workCalendarDay.Shift1Start.Value.TimeOfDay.Hours)
								{
									DateTime time1 = new DateTime(1900,1,1,workCalendarDay.Shift1Start.Value.TimeOfDay.Hours + 1,0,0);
									DateTime diffRest1 = time1 - workCalendarDay.Shift1Start.Value.TimeOfDay;
									double diffHourRest1 = diffRest1.Hour * 60 + diffRest1.Minute;
									if (diffHourRest1 >= (newValue * 60))
									{
										start2 = start2.AddMinutes(workCalendarDay.Shift1Start.Value.Minute);
										end2 = end2.AddMinutes(workCalendarDay.Shift1Start.Value.Minute);
									}
								}
							}
						}
						
						if (workCalendarDay.Shift2Start.HasValue && workCalendarDay.Shift2End.HasValue)
						{
							if (workCalendarDay.Shift2Start.Value.Minute != 0)
							{
								//Ajustamos la hora del segundo turno en el caso que la creación del turno esté en el segundo turno del día y la nueva hora de comienzo sea enterior a la del comienzo del segundo descanso. Esto servirá para evitar el conflicto de comenzar el tuno en un periodo de no trabajo.
								if (start2 < workCalendarDay.Shift2Start.Value && start2.TimeOfDay.Hours == workCalendarDay.Shift2Start.Value.TimeOfDay.Hours)
								{
									DateTime time2 = new DateTime(1900,1,1,workCalendarDay.Shift2Start.Value.TimeOfDay.Hours + 1,0,0);
									DateTime diffRest2 = time2 - workCalendarDay.Shift2Start.Value.TimeOfDay;
									double diffHourRest2 = diffRest2.Hour * 60 + diffRest2.Minute;
									if (diffHourRest2 >= (newValue * 60))
									{
										start2 = start2.AddMinutes(workCalendarDay.Shift2Start.Value.Minute);
										end2 = end2.AddMinutes(workCalendarDay.Shift2Start.Value.Minute);
									}
								}
							}
						}
					}
				}
				#endregion				
				
				// Continuamos con el resto del código //
				if (_finallyAction == 0)
				{
					// Insertamos un turno
					returnValue = this.InsertNewEmployeeScheduling(employeeID,
																   selectedWorkingCalendarID,
																   startTime,
																   start2,end2);
				}
				else if (_finallyAction == 1)
				{
					// No hacemos nada si no hay ningún turno que editar
					if (req1 != null)
					{
						// Editamos el turno
						edited = this.EditScheduleRequest(req1,startTime,start2,end2);
						if (!edited)
							returnValue = true;
					}
				}
				else if (_finallyAction == 2)
				{
					// Deletes the single request that filled this cell.
					using (NHSession session = new NHSession())
					{
							new Orh_Sch_EmployeeScheduleRequestDao().Delete(req1);
						returnValue = true;
					}
				}
				else if (_finallyAction == 3)
				{
					// The times of both originals are kept before they are deleted. If the merged
					// request cannot be inserted, both are inserted again and the method returns
					// false.
					start1 = req1.Start;
					end1 = req1.End;
					start3 = req2.Start;
					end3 = req2.End;
					using (NHSession session = new NHSession())
					{
						new Orh_Sch_EmployeeScheduleRequestDao().Delete(req1);
						new Orh_Sch_EmployeeScheduleRequestDao().Delete(req2);
						returnValue = true;
					}
					bool created = this.InsertNewEmployeeScheduling(employeeID,
																   selectedWorkingCalendarID,
																   startTime,
																   start2,end2);
					if (!created)
					{
						returnValue = false;
						this.InsertNewEmployeeScheduling(employeeID,
											   selectedWorkingCalendarID,
											   startTime,
											   start1,end1);
						this.InsertNewEmployeeScheduling(employeeID,
											   selectedWorkingCalendarID,
											   startTime,
											   start3,end3);
					}
				}
				else if (_finallyAction == 4)
				{
					// The split deletes the original and inserts both pieces; returnValue is set
					// by the delete step alone.
					using (NHSession session = new NHSession())
						{
							new Orh_Sch_EmployeeScheduleRequestDao().Delete(req1);
						returnValue = true;
					}
					this.InsertNewEmployeeScheduling(employeeID,
							selectedWorkingCalendarID,
							startTime,
							start1,end1);
					this.InsertNewEmployeeScheduling(employeeID,
													   selectedWorkingCalendarID,
													   startTime,
													   start2,end2);
				}
				// On success, this flags the form for reload, writes the new value into the cell
				// and adjusts TotalHoursColumn by the difference, rounded to two decimals. For
				// example, a total of 7.5 with a cell raised from 0.5 to 1 becomes 8.
				if (returnValue)
				{
					_needToReload = true;
					clickedCell.Value = newValue;
					if (newValue != 0)
					{
						string rowFilter = "EmpID = " + clickedCell.Row.Cells["EmpIDColumn"].Value.ToString();
						
						DataTable empInfo = _infoTable.Copy();
						empInfo.DefaultView.RowFilter = rowFilter;
						DataTable filteredEmpInfo = empInfo.DefaultView.ToTable();
						if (filteredEmpInfo.Rows.Count >= 1)
						{
							if (!String.IsNullOrEmpty(filteredEmpInfo.Rows[0]["GenericColor"].ToString()))
							{
								// GenericColor holds an integer that is formatted as a hex string
								// for HexToColor. Employees without a color, or not found in
								// _infoTable, get light blue.
								string colorRGB = String.Format("{0:x}", Convert.ToInt32(filteredEmpInfo.Rows[0]["GenericColor"].ToString()));
								clickedCell.Appearance.BackColor = this.HexToColor(colorRGB);
							}
							else
								clickedCell.Appearance.BackColor = Color.LightBlue;
						}
						else
							clickedCell.Appearance.BackColor = Color.LightBlue;
						
						clickedCell.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(clickedCell.Row.Cells["TotalHoursColumn"].Value) + (newValue - oldValue),2);
					}
					else
					{
						// A cleared cell turns white, and the old hours are subtracted from the
						// total.
						clickedCell.Appearance.BackColor = Color.White;
						clickedCell.Row.Cells["TotalHoursColumn"].Value = Math.Round(Convert.ToDouble(clickedCell.Row.Cells["TotalHoursColumn"].Value) - oldValue,2);
					}
							
				}
				return returnValue;
			}	
			else
				return false;
		}
#endregion
		
		#region Evento de exportar a Excel
		/// <summary>
		/// Asks for a file name, exports the whole grid to it and offers to open it. The file is
		/// started through Process only when the user answers yes and the file exists.
		/// </summary>
		private void neoUltraGrid1_exportToExcelEvent(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnExportCompetences_Click", Log.DEBUG);
			
			if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				Program.IncWaitCursor();
				 
				this.neoUltraGrid1.ExportToExcel(this.saveExcelDialog.FileName);
				
				Program.DecWaitCursor();
				if (NeoMessage.Show(2,
									"",
									"",
									"La exportación a Excel ha sido realizada correctamente.\n¿Desea abrir el archivo?",
									this,
									MessageBoxButtons.YesNo,
									MessageBoxDefaultButton.Button1) == DialogResult.Yes
					&& File.Exists(this.saveExcelDialog.FileName))
				{
					Process oProcess = new Process();
					oProcess.StartInfo.FileName = saveExcelDialog.FileName;
					oProcess.Start();
					
				}
			}
		}
		#endregion
		
		#region Evento initializeRow
		/// <summary>
		/// Sets up each row's delete button as the row is initialized. In view 3 every row gets an
		/// active button with the delete icon. In the all-requests view a row gets one only when
		/// its calendar is in _userCalendars or _typeOfUser is 1; rows with no calendar get one
		/// only for type 1.
		/// </summary>
		private void neoUltraGrid1_initializeRowEvent(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			if (_selectedView == 3)
			{
				e.Row.Cells["btnDeleteColumn"].Value = "";
				e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = Resources._16_DELETE1;
				e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageHAlign = HAlign.Center;
				e.Row.Update();
			}	
			else if (_selectedView == TABLE_ALL_REQUESTS_VIEW)
			{
				if (!string.IsNullOrEmpty(e.Row.Cells["CalendarIDColumn"].Value.ToString()))
				{
					if (_userCalendars.Contains(Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value.ToString())) || _typeOfUser == 1)
					{
						e.Row.Cells["btnDeleteColumn"].Value = "";
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = Resources._16_DELETE1;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageHAlign = HAlign.Center;
						e.Row.Update();
					}	
					else
					{
						// Rows without rights get a disabled cell painted white with no image, so
						// no button is visible.
						e.Row.Cells["btnDeleteColumn"].Value = "";
						e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageAlpha = Alpha.Transparent;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
						e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
						e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
					}
				}
				else
				{
					if (_typeOfUser == 1)
					{
						e.Row.Cells["btnDeleteColumn"].Value = "";
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = Resources._16_DELETE1;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageHAlign = HAlign.Center;
						e.Row.Update();
					}	
					else
					{
						e.Row.Cells["btnDeleteColumn"].Value = "";
						e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageAlpha = Alpha.Transparent;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
						e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
						e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
						e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
					}
				}	
			}	
		}
		#endregion		
		
		#region Evento clickCellButton
		/// <summary>
		/// Only the delete-button column reacts; the row's employee, date, name and calendar are
		/// passed to DeleteEmpSchedulingFromGrid.
		/// </summary>
		private void neoUltraGrid1_clickCellButtonEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			Log.Write("WorkingHoursSchedulingForm.neoUltraGrid1_clickCellButtonEvent()", Log.DEBUG);
			if (_selectedView == 3 || _selectedView == TABLE_ALL_REQUESTS_VIEW)
			{
				if (e.Cell.Column.Key == "btnDeleteColumn")
				{
					int employeeID = Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value);
					DateTime startDay = Convert.ToDateTime(e.Cell.Row.Cells["DateColumn"].Value);
					string empName = e.Cell.Row.Cells["EmpNameColumn"].Value.ToString();
					int selectedWorkingCalendarID = Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value);
					this.DeleteEmpSchedulingFromGrid(employeeID,startDay,empName,selectedWorkingCalendarID);
				}	
			}
		}
		#endregion		
	}
#endregion
}
