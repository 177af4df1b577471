/*
 * Closes a range of scheduling weeks, replaces an employee in the schedule, hides grid columns
 * outside the centre's hours, and folds absence and holiday requests into schedule tables. Closing
 * and replacing both start from the Monday–Sunday week around _clickedDay and widen it to whole
 * weeks that cover the From/To date pickers. They then do their data access inside an NHSession
 * and refresh the calendar or list on success. The two merge methods copy a schedule table and
 * walk each absence request day by day, marking matching employee-day rows or adding new rows
 * filled from _infoTable. These methods share the form's state (_clickedDay, _workingCalendar,
 * _workCenter, _infoTable) rather than taking it as parameters.
 */
namespace Neo.forms.orh.scheduling {
	using System;
	using System.Data;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Resources;

	using Neo.Properties;

	using ZalnoTra;
	using NeoUtils;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinSchedule;
	using Infragistics.Win.UltraWinGrid.ExcelExport;

	using IntegraDBAccess.Core;

	using integradbaccess;
	using integradbaccess.Core;
	using integradbaccess.Domain;
	using integradbaccess.DataAccess;
	using integradbaccess.util;


	public partial class WorkingHoursSchedulingForm : Form	{

		#region Métodos privados
		
        /// <summary>
        /// Closes scheduling for the week of _clickedDay, widened to cover the date pickers, after
        /// the user confirms. On success it updates the header status and refreshes the list;
        /// otherwise it shows the returned warnings.
        /// </summary>
        private void CloseSchedule()
        {
            DateTime checkedWeekStart = new DateTime();
            DateTime checkedWeekEnd = new DateTime();
            // Maps the clicked day to its Monday-based week. A Thursday moves back 3 days to
            // Monday and forward 3 days to Sunday, so the range is always 7 days inclusive.
            switch (_clickedDay.DayOfWeek)
            {
                case DayOfWeek.Monday:
                    checkedWeekStart = _clickedDay;
                    checkedWeekEnd = _clickedDay.AddDays(6);
                    break;
                case DayOfWeek.Tuesday:
                    checkedWeekStart = _clickedDay.AddDays(-1);
                    checkedWeekEnd = _clickedDay.AddDays(5);
                    break;
                case DayOfWeek.Wednesday:
                    checkedWeekStart = _clickedDay.AddDays(-2);
                    checkedWeekEnd = _clickedDay.AddDays(4);
                    break;
                case DayOfWeek.Thursday:
                    checkedWeekStart = _clickedDay.AddDays(-3);
                    checkedWeekEnd = _clickedDay.AddDays(3);
                    break;
                case DayOfWeek.Friday:
                    checkedWeekStart = _clickedDay.AddDays(-4);
                    checkedWeekEnd = _clickedDay.AddDays(2);
                    break;
                case DayOfWeek.Saturday:
                    checkedWeekStart = _clickedDay.AddDays(-5);
                    checkedWeekEnd = _clickedDay.AddDays(1);
                    break;
                case DayOfWeek.Sunday:
                    checkedWeekStart = _clickedDay.AddDays(-6);
                    checkedWeekEnd = _clickedDay;
                    break;
            }

            // If the From picker lies before the clicked week, the start moves back to the Monday
            // of the From date's week. For example, a Saturday From value gives that Saturday
            // minus 5 days.
            if (this.neoDatePickerFrom.Value < checkedWeekStart)
            {
                switch (this.neoDatePickerFrom.Value.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        checkedWeekStart = this.neoDatePickerFrom.Value;
                        break;
                    case DayOfWeek.Tuesday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-1);
                        break;
                    case DayOfWeek.Wednesday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-2);
                        break;
                    case DayOfWeek.Thursday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-3);
                        break;
                    case DayOfWeek.Friday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-4);
                        break;
                    case DayOfWeek.Saturday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-5);
                        break;
                    case DayOfWeek.Sunday:
                        checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-6);
                        break;
                }
            }

            // Likewise, a To value after the clicked week pushes the end to the Sunday of the To
            // date's week. A Monday To value gives that Monday plus 6 days.
            if (this.neoDatePickerTo.Value > checkedWeekEnd)
            {
                switch (this.neoDatePickerTo.Value.DayOfWeek)
                {
                    case DayOfWeek.Monday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(6);
                        break;
                    case DayOfWeek.Tuesday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(5);
                        break;
                    case DayOfWeek.Wednesday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(4);
                        break;
                    case DayOfWeek.Thursday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(3);
                        break;
                    case DayOfWeek.Friday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(2);
                        break;
                    case DayOfWeek.Saturday:
                        checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(1);
                        break;
                    case DayOfWeek.Sunday:
                        checkedWeekEnd = this.neoDatePickerTo.Value;
                        break;
                }
            }

            String mensajeConfirm = WorkingHoursSchedulingForm_str_strQuestionCloseScheduling;

            // The localized question carries a $WEEKRANGE$ placeholder, filled with both dates in
            // the current culture's short date format.
            mensajeConfirm = mensajeConfirm.Replace("$WEEKRANGE$", checkedWeekStart.ToShortDateString() + " - " + checkedWeekEnd.ToShortDateString());

            DataTable resultados = null;

            // Without a working calendar there is nothing to close, so the user gets an info
            // message and no confirmation is asked.
            if (_workingCalendar != null)
            {
                if (NeoMessage.Show(2, "", "", mensajeConfirm, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // The DAO call runs inside the using block so the session exists for the call
                    // and is disposed right after it.
                    using (NHSession session = new NHSession())
                    {
                        resultados = new Orh_Sch_EmployeeScheduleRequestDao().CloseSchedulingByDates(_workingCalendar.ID, checkedWeekStart, checkedWeekEnd);
                    }

                    if (resultados != null)
                    {
                        // An empty result table means the close went through. A null result does
                        // nothing at all, and any rows are treated as warnings to show instead.
                        if (resultados.Rows.Count == 0)
                        {
                            SetStatusOfSchedulingOnHeaders(checkedWeekStart, checkedWeekEnd, _clickedDay, _workCenter.ID);

                            RefreshList();
                        }
                        else
                        {
                            // Shows the warning rows modally, passing 1 as the form's second
                            // argument. Headers and list are not refreshed on this path.
                            WarningsWorkCenterForm nForm = new WarningsWorkCenterForm(resultados, 1);
                            nForm.ShowDialog();
                        }
                    }
                }
            }
            else
            {
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
            }
        }

		
		/// <summary>
		/// Builds the list of columns the centre's hours exclude, hides those the user has not
		/// asked to see, then hides the user's own hidden columns. Nothing here makes a column
		/// visible again.
		/// </summary>
		private void HideOutOfCenterCalendarColumns()
		{
            // Cleared first so repeated calls do not keep columns from an earlier
            // _minHour/_maxHour.
            _tableView_HiddenColumnsByCenterScheduleList.Clear();
            
            // columnas de 0 a _minHour
			for (int i = 0; i < _minHour; i++)
            {
                // With _minHour = 8 this adds "0h" through "7h". The names must match the hour
                // column keys that the merge methods also write, such as "8h".
                _tableView_HiddenColumnsByCenterScheduleList.Add("$HOUR$h".Replace("$HOUR$",i.ToString()));
            }

            // columnas de 23 a _maxHour
            for (int i = 23; i > _maxHour; i--)
            {
                // Counts down from 23. With _maxHour = 20 it adds "23h", "22h" and "21h"; with
                // _maxHour of 23 or more it adds nothing.
                _tableView_HiddenColumnsByCenterScheduleList.Add("$HOUR$h".Replace("$HOUR$", i.ToString()));
            }

            // otras columnas
            _tableView_HiddenColumnsByCenterScheduleList.Add("WeekNumberColumn");
            _tableView_HiddenColumnsByCenterScheduleList.Add("GenericJobColumn");
			

            // Muestreo de columnas. 
            // Primero oculta las columnas no permitidas por el Horario. Después Muestra (para este usuario) las columnas que debe mostrar. 

            // oculta las columnas no permitidas por el Horario
            foreach (String colName in _tableView_HiddenColumnsByCenterScheduleList)
            {
                // A column on the user's visible list wins over the centre's hours, so it stays as
                // it is.
                if (!_tableView_VisibleColumnsByUserList.Contains(colName))
                {
                    neoUltraGrid1.SetHiddenColumns(new String[] { colName }, true);
                }
            }

            // oculta las columnas especificamente segun HiddenColumnsByUser del usuario
            foreach (String colName in _tableView_HiddenColumnsByUserList)
            {
                // User-hidden columns are hidden whatever the centre's hours, which is why this
                // loop runs second.
                neoUltraGrid1.SetHiddenColumns(new String[] { colName }, true);
            }
		}

		
		/// <summary>
		/// Returns a copy of initialTable with absence (type 1) and holiday (type 2) requests from
		/// absenceTable applied for days in begin..end. Existing employee-day rows get the text
		/// appended; missing ones get a new row.
		/// </summary>
		private DataTable MergeScheduleAndAbsenceTables(DateTime begin, DateTime end, DataTable initialTable, DataTable absenceTable)
		{
			// Works on a copy so initialTable stays unchanged; the lookups below still filter
			// initialTable.
			DataTable outputTable = initialTable.Copy();
			int tmpEmpID, searchIndex;
			DateTime tmpDateBegin, tmpDateEnd;
			DataRow nRow;			
			string empName;
			DateTime timeToEvaluate = new DateTime();
			
			foreach (DataRow absenceRow in absenceTable.Rows)
			{
				// Each field goes through ToString and Convert, so dates parse in the current
				// culture. An empty or malformed value throws and stops the whole merge.
				tmpEmpID = Convert.ToInt32(absenceRow["EmployeeID"].ToString());
				tmpDateBegin = Convert.ToDateTime(absenceRow["BeginDate"].ToString());
				tmpDateEnd = Convert.ToDateTime(absenceRow["EndDate"].ToString());
				int holidayRequestType = Convert.ToInt32(absenceRow["HolidayRequestType"].ToString());
				
				// formatteo del nombre como apellido, nombre
				empName = absenceRow["EmployeeSurname"].ToString() + ", " + absenceRow["EmployeeName"].ToString();
				
				absenceRow["WorkCenterName"].ToString();
				
				// Hay que hacer dia por dia del periodo de vacaciones (tmpDateBegin -> tmpDateEnd)
				// siempre que esté dentro del periodo del calendario para cruzar información con los dataCells que correspondan
				for (DateTime currentAbsenceDay = new DateTime(tmpDateBegin.Year, tmpDateBegin.Month, tmpDateBegin.Day); currentAbsenceDay <= new DateTime(tmpDateEnd.Year, tmpDateEnd.Month, tmpDateEnd.Day); currentAbsenceDay = currentAbsenceDay.AddDays(1))
				{
					// si emp.Id es la misma y la fecha está dentro del rango de la plantilla
					if (currentAbsenceDay >= begin && currentAbsenceDay <= end)
					{
						// The day loop runs over date parts only. A request from Tuesday 15:00 to
						// Thursday 10:00 visits Tuesday, Wednesday and Thursday at midnight, and
						// days outside begin..end are skipped. This filter matches the employee
						// and the day.
						String searchString = "(EmpIDColumn = " + tmpEmpID + " AND Datecolumn = '" + currentAbsenceDay + "')";

						DataTable tempDataTable = new DataTable();

						// En primer lugar, seleccionar de la salida si esta el empleado
						tempDataTable = initialTable.Copy();
						// The match is taken from initialTable, not outputTable, so rows added
						// earlier in this call are not found. A second request for such a day adds
						// another row.
						tempDataTable.DefaultView.RowFilter = searchString;
						DataTable searchTable = tempDataTable.DefaultView.ToTable();
						// Si searchTable != null es decir, si existía el empleado en esta cuadrícula
						if (searchTable != null)
						{
							// Si hay alguna fila del empleado en esa fecha, se le añade la ausencia o las vacaciones
							if (searchTable.Rows.Count > 0)
							{
								foreach (DataRow searchRow in searchTable.Rows)
								{
									// localizar la fila
									searchIndex = SearchInTable(outputTable, tmpEmpID, currentAbsenceDay);

									// Only types 1 and 2 are handled; any other type leaves the
									// existing row untouched.
									if (holidayRequestType == 1)
									{
										// mostrar en la tabla de salida el letrero de ausencia
										if ((tmpDateBegin.ToShortTimeString() == (timeToEvaluate.ToShortTimeString())) && (tmpDateEnd.ToShortTimeString() == timeToEvaluate.ToShortTimeString()))
										{
											// timeToEvaluate is the default DateTime at midnight.
											// When both ends print as midnight the request counts
											// as all day. Existing text is kept and a new line
											// added, so several requests on one day stack up.
											if (string.IsNullOrEmpty(outputTable.Rows[searchIndex]["AbsenceColumn"].ToString()))
											{
												outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + " (" + WorkingHoursSchedulingForm_lbl_AllDay + ")";
											}
											else
											{
												outputTable.Rows[searchIndex]["AbsenceColumn"] = outputTable.Rows[searchIndex]["AbsenceColumn"].ToString() + "\n" + WorkingHoursSchedulingForm_lbl_lblAbsence + " (" + WorkingHoursSchedulingForm_lbl_AllDay + ")";
											}
										}
										else
										{
											if (string.IsNullOrEmpty(outputTable.Rows[searchIndex]["AbsenceColumn"].ToString()))
											{
												// A partial absence shows its times, for example
												// "label: 09:00 - 13:00", in the culture's short
												// time format.
												outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + ": " + tmpDateBegin.ToShortTimeString() + " - " + tmpDateEnd.ToShortTimeString();
											}
											else
											{
												outputTable.Rows[searchIndex]["AbsenceColumn"] = outputTable.Rows[searchIndex]["AbsenceColumn"].ToString() + "\n" + WorkingHoursSchedulingForm_lbl_lblAbsence + ": " + tmpDateBegin.ToShortTimeString() + " - " + tmpDateEnd.ToShortTimeString();
											}
										}

										// The type column keeps only the last request applied,
										// unlike the appended text.
										outputTable.Rows[searchIndex]["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence;
									}
									else if (holidayRequestType == 2)
									{
										// mostrar en la tabla de salida el letrero de vacaciones
										if (string.IsNullOrEmpty(outputTable.Rows[searchIndex]["AbsenceColumn"].ToString()))
										{
											// Holidays carry no times, only the holiday label,
											// appended the same way as absences.
											outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
										}
										else
										{
											outputTable.Rows[searchIndex]["AbsenceColumn"] = outputTable.Rows[searchIndex]["AbsenceColumn"].ToString() + "\n" + WorkingHoursSchedulingForm_lbl_lblHoliday;
										}

										outputTable.Rows[searchIndex]["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
									}
								}
							}
							// Si no, hay que crear manualmente una nueva fila, colocarla y actualizar la info fija que correspondería según calendario y datos UserInfo
							else
							{
                                currentAbsenceDay = new DateTime(currentAbsenceDay.Year, currentAbsenceDay.Month, currentAbsenceDay.Day);
                                
								// No row exists for this employee and day, so one is built from
								// the request and the employee's info.
								nRow = outputTable.NewRow();

								nRow["EmpIDColumn"] = tmpEmpID;
								nRow["DateColumn"] = currentAbsenceDay;
								nRow["EmpNameColumn"] = empName;
								// Needs _workingCalendar to be set; a null calendar would throw
								// here.
								nRow["CalendarIDColumn"] = _workingCalendar.ID;

								CultureInfo ci = CultureInfo.CurrentCulture;
                                // The week number follows the current culture's week rule and
                                // first day of week, so it can differ between cultures for the
                                // same date.
                                int weekNumber = ci.Calendar.GetWeekOfYear(currentAbsenceDay, ci.DateTimeFormat.CalendarWeekRule,
													  ci.DateTimeFormat.FirstDayOfWeek);	
								
								// recolección de datos para info fija
								String valueFilter = "EmpID = " + tmpEmpID;

								// Uses only the first _infoTable row for the employee. Colour and
								// job are filled only when such a row exists and its GenericColor
								// is not empty.
								DataTable tempInfo = _infoTable.Copy();
								tempInfo.DefaultView.RowFilter = valueFilter;
								DataTable searchInfo = tempInfo.DefaultView.ToTable();
																
								if (searchInfo.Rows.Count >= 1)
									if (!string.IsNullOrEmpty(searchInfo.Rows[0]["GenericColor"].ToString()))
									{	
		
										// recuperar el color y formatearlo
										String tempColor = String.Format("{0:x}",Convert.ToInt32(searchInfo.Rows[0]["GenericColor"].ToString()));
										// The colour integer is written as lowercase hex without
										// padding, so 255 gives "ff" and 16711680 gives "ff0000".
										nRow["ColorColumn"] = tempColor;

										// recuperar el GenericJobName o poner GenericJob de la settings si no hay ConfigGenericJob para este empleado
										String tempJob = searchInfo.Rows[0]["GenericJobName"].ToString();

										// An empty GenericJobName falls back to the localized
										// no-generic-job label.
										if (string.IsNullOrEmpty(tempJob))
										{
											nRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
										}
										else
										{
											nRow["GenericJobColumn"] = searchInfo.Rows[0]["GenericJobName"].ToString();
										}
								}

                                nRow["WeekNumberColumn"] = weekNumber;

                                // An absence day gets all 24 hour columns and the total set to
                                // zero. Holiday rows and rows of other types leave those columns
                                // unset.
                                if (holidayRequestType == 1)
                                {								
									if ((tmpDateBegin.ToShortTimeString() == (timeToEvaluate.ToShortTimeString())) && (tmpDateEnd.ToShortTimeString() == timeToEvaluate.ToShortTimeString()))
									{
										nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + " (" + WorkingHoursSchedulingForm_lbl_AllDay + ")";
									}
									else
									{
										nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence+ ": " + tmpDateBegin.ToShortTimeString() + " - " + tmpDateEnd.ToShortTimeString();
									}

									nRow["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence;
									
									nRow["0h"] = 0.0;
									nRow["1h"] = 0.0;
									nRow["2h"] = 0.0;
									nRow["3h"] = 0.0;
									nRow["4h"] = 0.0;
									nRow["5h"] = 0.0;
									nRow["6h"] = 0.0;
									nRow["7h"] = 0.0;
									nRow["8h"] = 0.0;
									nRow["9h"] = 0.0;
									nRow["10h"] = 0.0;
									nRow["11h"] = 0.0;
									nRow["12h"] = 0.0;
									nRow["13h"] = 0.0;
									nRow["14h"] = 0.0;
									nRow["15h"] = 0.0;
									nRow["16h"] = 0.0;
									nRow["17h"] = 0.0;
									nRow["18h"] = 0.0;
									nRow["19h"] = 0.0;
									nRow["20h"] = 0.0;
									nRow["21h"] = 0.0;
									nRow["22h"] = 0.0;
									nRow["23h"] = 0.0;
									nRow["TotalHoursColumn"] = 0.0;
								}
								else if (holidayRequestType == 2)
								{
									// Holiday rows get the label in both columns and no times.
									nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
									nRow["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
								}

								// insertamos la nueva fila con los valores anteriores
								outputTable.Rows.Add(nRow);
							}
						}
					}
				}
			}

			return outputTable;
		}

		/// <summary>
		/// Same walk as MergeScheduleAndAbsenceTables, but rows are keyed by work centre name as
		/// well. Matched rows get their absence text replaced rather than appended, and new rows
		/// carry WorkCenterColumn instead of CalendarIDColumn.
		/// </summary>
		private DataTable MergeAllScheduleAndAbsenceTables(DateTime begin, DateTime end, DataTable initialTable, DataTable absenceTable)
		{
			DataTable outputTable = initialTable.Copy();
			int tmpEmpID, searchIndex;
			DateTime tmpDateBegin, tmpDateEnd;
			DataRow nRow;
			string empName, workCenterName;
			DateTime timeToEvaluate = new DateTime();
			
			foreach (DataRow absenceRow in absenceTable.Rows)
			{
				// recogemos los valores necesarios de absenceTable
				tmpEmpID = Convert.ToInt32(absenceRow["EmployeeID"].ToString());
				tmpDateBegin = Convert.ToDateTime(absenceRow["BeginDate"].ToString());
				tmpDateEnd = Convert.ToDateTime(absenceRow["EndDate"].ToString());
				int holidayRequestType = Convert.ToInt32(absenceRow["HolidayRequestType"].ToString());

                // formatteo del nombre como apellido, nombre
				empName = absenceRow["EmployeeSurname"].ToString() + ", " + absenceRow["EmployeeName"].ToString();
				workCenterName = absenceRow["WorkCenterName"].ToString();
				
				// Hay que hacer dia por dia del periodo de vacaciones (tmpDateBegin -> tmpDateEnd)
				// siempre que esté dentro del periodo del calendario para cruzar información con los dataCells que correspondan
				for (DateTime currentAbsenceDay = new DateTime(tmpDateBegin.Year, tmpDateBegin.Month, tmpDateBegin.Day); currentAbsenceDay <= new DateTime(tmpDateEnd.Year, tmpDateEnd.Month, tmpDateEnd.Day); currentAbsenceDay = currentAbsenceDay.AddDays(1))
				{	
					// si empadr.Id es la misma y la fecha está dentro del rango de la plantilla
					if (currentAbsenceDay >= begin && currentAbsenceDay <= end)
					{
						// Single quotes in the centre name are doubled so the name stays one
						// string literal in the filter expression; a name containing ' becomes ''.
						String searchString = "(EmpIDColumn = " + tmpEmpID + " AND Datecolumn = '" + currentAbsenceDay + "' AND WorkCenterColumn = '" + workCenterName.Replace("'", "''") + "')";

						DataTable tempDataTable = new DataTable();

						// En primer lugar, seleccionar de la salida si esta el empleado
						tempDataTable = initialTable.Copy();
						tempDataTable.DefaultView.RowFilter = searchString;
						DataTable searchTable = tempDataTable.DefaultView.ToTable();
						// Si searchTable != null es decir, si existía el empleado en esta cuadrícula
						if (searchTable != null)
						{
							// Si hay alguna fila del empleado en esa fecha, se le asigna la ausencia o las vacaciones
							if (searchTable.Rows.Count > 0)
							{
								foreach (DataRow searchRow in searchTable.Rows)
								{
									// localizar la fila
									searchIndex = outputTable.Rows.IndexOf(outputTable.Select(searchString)[0]);

									if (holidayRequestType == 1)
									{
										// mostrar en la tabla de salida el letrero de ausencia
										if ((tmpDateBegin.ToShortTimeString() == (timeToEvaluate.ToShortTimeString())) && (tmpDateEnd.ToShortTimeString() == timeToEvaluate.ToShortTimeString()))
										{
											// Assignment, not appending: with several requests on
											// one day, only the last one's text remains.
											outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + " (" + WorkingHoursSchedulingForm_lbl_AllDay + ")";
										}
										else
										{
											outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + ": " + tmpDateBegin.ToShortTimeString() + " - " + tmpDateEnd.ToShortTimeString();	
										}

										outputTable.Rows[searchIndex]["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence;
									}
									else if (holidayRequestType == 2)
									{
										// mostrar en la tabla de salida el letrero de vacaciones
										outputTable.Rows[searchIndex]["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
										outputTable.Rows[searchIndex]["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
									}
								}
							}
							// Si no, hay que crear manualmente una nueva fila, colocarla y actualizar la info fija que correspondería según calendario y datos UserInfo
							else
							{	
								// No row matched, so a new one is built; it gets no
								// CalendarIDColumn, so a missing _workingCalendar does not matter
								// on this path.
								nRow = outputTable.NewRow();
								
								nRow["EmpIDColumn"] = tmpEmpID;
								nRow["DateColumn"] = currentAbsenceDay;
								nRow["EmpNameColumn"] = empName;
								nRow["WorkCenterColumn"] = workCenterName;

								CultureInfo ci = CultureInfo.CurrentCulture;
								// The week number is computed as in the single-centre merge, from
								// the current culture.
								int weekNumber = ci.Calendar.GetWeekOfYear(currentAbsenceDay,ci.DateTimeFormat.CalendarWeekRule,
														      ci.DateTimeFormat.FirstDayOfWeek);
								
								nRow["WeekNumberColumn"] = weekNumber;

								// recolección de datos para info fija
								String valueFilter = "EmpID = " + tmpEmpID;

								DataTable tempInfo = _infoTable.Copy();
								tempInfo.DefaultView.RowFilter = valueFilter;
								DataTable searchInfo = tempInfo.DefaultView.ToTable();
																
								// Both conditions must hold before colour and generic job are
								// filled, as in the single-centre merge.
								if (searchInfo.Rows.Count >= 1)
									if (!string.IsNullOrEmpty(searchInfo.Rows[0]["GenericColor"].ToString()))
                                    {		
		
										// recuperar el color y formatearlo
										String tempColor = String.Format("{0:x}",Convert.ToInt32(searchInfo.Rows[0]["GenericColor"].ToString()));
										nRow["ColorColumn"] = tempColor;

										// recuperar el GenericJobName o poner GenericJob de la settings si no hay ConfigGenericJob para este empleado
										String tempJob = searchInfo.Rows[0]["GenericJobName"].ToString();

										if (string.IsNullOrEmpty(tempJob))
                                        {
											nRow["GenericJobColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
                                        }
                                        else
                                        {
                                            nRow["GenericJobColumn"] = searchInfo.Rows[0]["GenericJobName"].ToString();
                                        }
									}

								// Absence rows get zero hours and zero total; holiday rows keep
								// only their labels.
								if (holidayRequestType == 1)
                                {
									if ((tmpDateBegin.ToShortTimeString() == (timeToEvaluate.ToShortTimeString())) && (tmpDateEnd.ToShortTimeString() == timeToEvaluate.ToShortTimeString()))
                                    {
										nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + " (" + WorkingHoursSchedulingForm_lbl_AllDay + ")";
                                    }
                                    else
                                    {
										nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence + ": " + tmpDateBegin.ToShortTimeString() + " - " + tmpDateEnd.ToShortTimeString();	
                                    }

									nRow["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblAbsence;
									
									nRow["0h"] = 0.0;
									nRow["1h"] = 0.0;
									nRow["2h"] = 0.0;
									nRow["3h"] = 0.0;
									nRow["4h"] = 0.0;
									nRow["5h"] = 0.0;
									nRow["6h"] = 0.0;
									nRow["7h"] = 0.0;
									nRow["8h"] = 0.0;
									nRow["9h"] = 0.0;
									nRow["10h"] = 0.0;
									nRow["11h"] = 0.0;
									nRow["12h"] = 0.0;
									nRow["13h"] = 0.0;
									nRow["14h"] = 0.0;
									nRow["15h"] = 0.0;
									nRow["16h"] = 0.0;
									nRow["17h"] = 0.0;
									nRow["18h"] = 0.0;
									nRow["19h"] = 0.0;
									nRow["20h"] = 0.0;
									nRow["21h"] = 0.0;
									nRow["22h"] = 0.0;
									nRow["23h"] = 0.0;
									nRow["TotalHoursColumn"] = 0.0;
								}
								else if (holidayRequestType == 2)
								{
									nRow["AbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
									nRow["TypeOfAbsenceColumn"] = WorkingHoursSchedulingForm_lbl_lblHoliday;
								}

								// insertamos la nueva fila con los valores anteriores
								outputTable.Rows.Add(nRow);
							}
						}
					}
				}
                
            }

			return outputTable;
		}

		
		// método que busca y devuelve la fila donde aparece un empleado en una fecha determinada
		private int SearchInTable(DataTable table, int empID, DateTime date)
		{
			bool found = false;
			int lastRow = -1;
            // The date is cut to midnight so rows stored at midnight match whatever time the
            // caller passes in.
            DateTime checkedDate = new DateTime(date.Year, date.Month, date.Day, 0, 0, 0);

			foreach (DataRow nr in table.Rows)
			{
				// lastRow counts rows as they are visited, so on a match it holds that row's
				// zero-based index.
				lastRow ++;
                // Both sides are compared as text for the ID, and the date is read back through
                // ToString and ToDateTime in the current culture. A row at index 3 that matches
                // returns 3.
                if ((nr["EmpIDColumn"].ToString() == empID.ToString()) && (Convert.ToDateTime(nr["DateColumn"].ToString()) == checkedDate))
				{
					found = true;
					break;
				}	
			}

			if (found)
			{
				return lastRow;
			}
			else
			{
				// No row matched, so -1 is returned; callers must not use it as a row index.
				lastRow = -1;
				return lastRow;
			}
		}

		/// <summary>
		/// Asks the DAO to add the employees listed in empsToInsert to the calendar and returns the
		/// DAO's result.
		/// </summary>
		private bool InsertNotPlannifiedEmployees(String empsToInsert, int calendarID)
		{
			Log.Write("PresenceControlForm.InsertNotPlannifiedEmployees()");

			// The same fixed midnight value is passed to the DAO as both time arguments.
			DateTime timeToEvaluate = new DateTime(1900, 1, 1, 0, 0, 0);
            bool result = false;

            using (NHSession session = new NHSession())
            {
                // Runs inside its own NHSession, disposed as soon as the call returns.
                result = new Orh_Sch_EmployeeScheduleRequestDao().AddEmployeesFromListCheckingWarnings(empsToInsert, calendarID, timeToEvaluate, timeToEvaluate);
            }

			return result;
		}

		/// <summary>
		/// Opens the employee replacement dialog for the clicked week, widened to the pickers,
		/// unless that scheduling is closed. Returns true only when the dialog ends with OK and the
		/// calendar has been reloaded.
		/// </summary>
		private Boolean ReplaceEmployeeScheduling()
		{
			bool returnValue = false;

			if (_workingCalendar != null)
			{
				DateTime checkedWeekStart = new DateTime(), checkedWeekEnd = new DateTime();

				// Same Monday-to-Sunday mapping as in CloseSchedule; a Sunday click gives the six
				// days before it plus Sunday.
				switch (_clickedDay.DayOfWeek)
				{
					case DayOfWeek.Monday:
						checkedWeekStart = _clickedDay;
						checkedWeekEnd = _clickedDay.AddDays(6);
						break;
					case DayOfWeek.Tuesday:
						checkedWeekStart = _clickedDay.AddDays(-1);
						checkedWeekEnd = _clickedDay.AddDays(5);
						break;
					case DayOfWeek.Wednesday:
						checkedWeekStart = _clickedDay.AddDays(-2);
						checkedWeekEnd = _clickedDay.AddDays(4);
						break;
					case DayOfWeek.Thursday:
						checkedWeekStart = _clickedDay.AddDays(-3);
						checkedWeekEnd = _clickedDay.AddDays(3);
						break;
					case DayOfWeek.Friday:
						checkedWeekStart = _clickedDay.AddDays(-4);
						checkedWeekEnd = _clickedDay.AddDays(2);
						break;
					case DayOfWeek.Saturday:
						checkedWeekStart = _clickedDay.AddDays(-5);
						checkedWeekEnd = _clickedDay.AddDays(1);
						break;
					case DayOfWeek.Sunday:
						checkedWeekStart = _clickedDay.AddDays(-6);
						checkedWeekEnd = _clickedDay;
						break;
				}


				bool isClosedScheduling;
                using (NHSession session = new NHSession())
                {
                    // The closed check runs before the range is widened to the pickers, so it
                    // looks only at the clicked week's start date.
                    isClosedScheduling = new Orh_Sch_EmployeeScheduleRequestDao().IsClosedSchedulingByDates(_workingCalendar.ID, checkedWeekStart, checkedWeekStart);
                }


				if (isClosedScheduling)
				{
					NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strClosedScheduling);
					
					// The progress bar is set to 1 before leaving, as on the closed path the
					// dialog is never shown.
					Program.SetProgressBarValue(1);
					return false;
				}
				else
				{
					// Widening to whole weeks covering the pickers follows the same rules as in
					// CloseSchedule.
					if (this.neoDatePickerFrom.Value < checkedWeekStart)
					{
						switch (this.neoDatePickerFrom.Value.DayOfWeek)
						{
							case DayOfWeek.Monday:
								checkedWeekStart = this.neoDatePickerFrom.Value;
								break;
							case DayOfWeek.Tuesday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-1);
								break;
							case DayOfWeek.Wednesday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-2);
								break;
							case DayOfWeek.Thursday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-3);
								break;
							case DayOfWeek.Friday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-4);
								break;
							case DayOfWeek.Saturday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-5);
								break;
							case DayOfWeek.Sunday:
								checkedWeekStart = this.neoDatePickerFrom.Value.AddDays(-6);
								break;
						}
					}

					if (this.neoDatePickerTo.Value > checkedWeekEnd)
					{
						switch (this.neoDatePickerTo.Value.DayOfWeek)
						{
							case DayOfWeek.Monday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(6);
								break;
							case DayOfWeek.Tuesday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(5);
								break;
							case DayOfWeek.Wednesday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(4);
								break;
							case DayOfWeek.Thursday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(3);
								break;
							case DayOfWeek.Friday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(2);
								break;
							case DayOfWeek.Saturday:
								checkedWeekEnd = this.neoDatePickerTo.Value.AddDays(1);
								break;
							case DayOfWeek.Sunday:
								checkedWeekEnd = this.neoDatePickerTo.Value;
								break;
						}
					}

                    ReplaceEmployeeForm nForm;

                    // A parent work centre, when set, is the one passed to the dialog; otherwise
                    // the form's own centre is used.
                    if (_parentWorkCenter == null)
                    {
                        nForm = new ReplaceEmployeeForm(_workCenter.ID, _workingCalendar.ID, _setupDate, checkedWeekStart, checkedWeekEnd);
                    }
                    else
                    {
                        nForm = new ReplaceEmployeeForm(_parentWorkCenter.ID, _workingCalendar.ID, _setupDate, checkedWeekStart, checkedWeekEnd);
                    }
					
					// Runs modally, so everything below waits until the replacement dialog closes.
					DialogResult result = nForm.ShowDialog();

					if (result == DialogResult.OK)
					{
						// Resetear las cuadrículas!!!
						DateTime checkWeekStart = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
						// The month view shows three months. If its first month is M, the window
						// runs from day 1 of M to the last day of M+2; day 1 plus 3 months minus 1
						// day.
						DateTime checkWeekEnd = checkWeekStart.AddMonths(3).AddDays(-1);

						// The flag is set before clearing and reloading so that other code on the
						// form sees a reload is needed.
						_needToReload = true;
						ultraCalendarInfo1.Appointments.Clear();
						// Appointments load with a week added on each side of the window, and
						// always for the form's own centre even when a parent centre was sent to
						// the dialog.
						LoadAppointmentsData(_workCenter.ID, checkWeekStart.AddDays(-7), checkWeekEnd.AddDays(7));

						// Only views 3 to 6 show the list, so only they need RefreshList.
						if (_selectedView == 3 || _selectedView == 4 || _selectedView == 5 || _selectedView == 6)
						{
							RefreshList();
						}

						NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_lbl_lblSuccesfulChange);

						returnValue = true;
					}
					else if (result == DialogResult.No)
					{
						// Any result other than OK leaves the return value false, including
						// Cancel.
						returnValue = false;
					}
				}
            }
			else
			{
				// Without a working calendar there is nothing to replace against, so the user is
				// told and false is returned.
				NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
				returnValue = false;
			}

			return returnValue;
		}

		#endregion
	}
}
