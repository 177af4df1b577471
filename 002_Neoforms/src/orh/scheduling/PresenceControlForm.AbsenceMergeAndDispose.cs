/*
 * Merges absence and holiday requests into the schedule tables shown by the presence control form,
 * and handles a grid click and disposal. Both merge methods copy the schedule table and turn each
 * absence row into one entry per calendar day, from its begin date to its end date. They keep only
 * the days inside the requested range, then either label the matching schedule row or append a new
 * planning row for that employee and day. The first method matches by employee and date, appends
 * to existing labels and adds rows only when _workingCalendar is set; the second also matches by
 * work center and replaces labels. Both read _colorsTable, _planning and the form's label strings,
 * and return a new table without modifying the input tables.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;

namespace Neo.forms.orh.scheduling
{
	public partial class PresenceControlForm : Form
	{
		#region working hours

		/// <summary>
		/// Builds the result on a copy of initialTable. Each absence row must carry EmployeeID,
		/// BeginDate, EndDate, HolidayRequestType, EmployeeSurname, EmployeeName and
		/// WorkCenterName, and values that fail to convert throw from Convert. Only types 1 and 2
		/// write labels; any other type still walks the days, leaves matching rows unchanged and
		/// adds new rows with no absence text.
		/// </summary>
		private DataTable MergeScheduleAndAbsenceTables(DateTime begin, DateTime end, DataTable initialTable, DataTable absenceTable)
		{
			DataTable Tabla = new DataTable();
			Tabla = initialTable.Copy();

			int empID;
			DateTime beginDate;
			DateTime endDate;
			int Type;

			DataRow newRow;

			// A default DateTime is at midnight, so its short time string is the reference for "no
			// time of day" in the all-day test below.
			DateTime beginTimeFromHours = new DateTime();

			string filter;
			DataTable foundTable;
			DataTable foundRow = new DataTable();

			string duties;
			string employeeSurname;
			string employeeName;

			foreach (DataRow row in absenceTable.Rows)
			{
				empID = Convert.ToInt32(row["EmployeeID"].ToString());
				beginDate = Convert.ToDateTime(row["BeginDate"].ToString());
				endDate = Convert.ToDateTime(row["EndDate"].ToString());
				Type = Convert.ToInt32(row["HolidayRequestType"].ToString());
				employeeSurname = row["EmployeeSurname"].ToString();
				employeeName = row["EmployeeName"].ToString();
				// Display name in "Surname, Name" form, written to EmpNameColumn of any new row.
				duties = employeeSurname + ", " + employeeName;
                string WorkCenter = row["WorkCenterName"].ToString();

				// Walks whole days: both ends are truncated to midnight, so an absence from day 3
				// at 14:00 to day 5 at 10:00 visits days 3, 4 and 5.
				for (DateTime date = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day); date <= new DateTime(endDate.Year, endDate.Month, endDate.Day); date = date.AddDays(1))
				{
					// Days outside the begin..end window are skipped; each day is at midnight, so
					// it is compared with begin and end exactly as passed in, time part included.
					if (date >= begin && date <= end)
					{
						// The date goes into the filter through its default string conversion, so
						// the expression uses the current culture's date format.
						filter = "(EmpIDColumn = " + empID + " AND Datecolumn = '" + date + "')";
						// Matches are sought in a fresh copy of initialTable, not in Tabla, so
						// rows this method has already added are never seen by later lookups.
						foundRow = initialTable.Copy();
						foundRow.DefaultView.RowFilter = filter;
						foundTable = foundRow.DefaultView.ToTable();
						if (foundTable != null)
						{
							if (foundTable.Rows.Count > 0)
							{
								foreach (DataRow foundR in foundTable.Rows)
								{
									// The index returned by SearchInTable is used directly on
									// Tabla.Rows for every label written below.
									int currentIndex = SearchInTable(Tabla, empID, date);
									if (Type == 1) //ausencia
									{
										// All-day test: BeginDate and EndDate must both show 00:00
										// as short time strings. Otherwise the label carries the
										// range; a begin at 09:00 and end at 13:00 gives the
										// absence label followed by ": 09:00 - 13:00" in
										// current-culture format. The same range is written on
										// every day of a multi-day absence.
										if (beginDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString() && endDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString())
										{
											// Labels accumulate: an empty cell takes the text as
											// is, and a filled one gets it after a newline, so
											// several requests on one day stack in the cell.
											if (string.IsNullOrEmpty(Tabla.Rows[currentIndex]["AbsenceColumn"].ToString()))
											{
												Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + " (" + PresenceControlForm_lbl_AllDay + ")";
											}
											else
											{
												Tabla.Rows[currentIndex]["AbsenceColumn"] = Tabla.Rows[currentIndex]["AbsenceColumn"].ToString() + "\n" + PresenceControlForm_lbl_lblAbsence + " (" + PresenceControlForm_lbl_AllDay + ")";
											}
										}
										else
										{
											if (string.IsNullOrEmpty(Tabla.Rows[currentIndex]["AbsenceColumn"].ToString()))
											{
												Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + ": " + beginDate.ToShortTimeString() + " - " + endDate.ToShortTimeString();
											}
											else
											{
												Tabla.Rows[currentIndex]["AbsenceColumn"] = Tabla.Rows[currentIndex]["AbsenceColumn"].ToString() + "\n" + PresenceControlForm_lbl_lblAbsence + ": " + beginDate.ToShortTimeString() + " - " + endDate.ToShortTimeString();
											}
										}
										// TypeOfAbsenceColumn is overwritten, so after several
										// requests it holds the type of the last one processed.
										Tabla.Rows[currentIndex]["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblAbsence;
									}
									else if (Type == 2) //vacaciones
									{
										if(string.IsNullOrEmpty(Tabla.Rows[currentIndex]["AbsenceColumn"].ToString()))
										{
											Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
										}
										else
										{
											Tabla.Rows[currentIndex]["AbsenceColumn"] = Tabla.Rows[currentIndex]["AbsenceColumn"].ToString() + "\n" + PresenceControlForm_lbl_lblHoliday;
										}
										Tabla.Rows[currentIndex]["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
									}
								}
							}
							else if (_workingCalendar!=null)
							{
								date = new DateTime(date.Year, date.Month, date.Day);
								newRow = Tabla.NewRow();
								newRow["EmpIDColumn"] = empID;
								newRow["DateColumn"] = date;
								newRow["EmpNameColumn"] = duties;
                                newRow["CalendarIDColumn"] = _workingCalendar.ID;
								newRow["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
								newRow["StatusColumn"] = _planning;
                                
								CultureInfo culture = CultureInfo.CurrentCulture;
								// The week number follows the current culture's week rule and
								// first day of week, so the same date can get different numbers
								// under different cultures.
								int weekNumber = culture.Calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);

								string localFilter = "EmpID = " + empID;
								// Color and generic job come from the first _colorsTable row with
								// this EmpID; with no such row or an empty GenericColor, both
								// columns stay unset.
								DataTable aux2 = _colorsTable.Copy();
								aux2.DefaultView.RowFilter = localFilter;
								DataTable foundTable2 = aux2.DefaultView.ToTable();

								if (foundTable2.Rows.Count >= 1)
								{
									if (!string.IsNullOrEmpty(foundTable2.Rows[0]["GenericColor"].ToString()))
									{
										// The stored integer is written as lower-case hex with no
										// prefix or padding, e.g. 255 becomes "ff" and 16711680
										// becomes "ff0000".
										string hexValue = String.Format("{0:x}", Convert.ToInt32(foundTable2.Rows[0]["GenericColor"].ToString()));
										newRow["ColorColumn"] = hexValue;

										string hexGenericJobValue = foundTable2.Rows[0]["GenericJobName"].ToString();
										// An empty GenericJobName falls back to the no-generic-job
										// label.
										if(string.IsNullOrEmpty(hexGenericJobValue))
										{
                                            newRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                                        } else
										{
                                            newRow["GenericJobColumn"] = foundTable2.Rows[0]["GenericJobName"].ToString();
                                        }
									}
								}
								
								newRow["WeekNumberColumn"] = weekNumber;

								// Only absences zero the 24 hourly columns and the total; holiday
								// rows leave them unset.
								if (Type == 1) //ausencia
								{
									if (beginDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString() && endDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString())
									{
										newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + " (" + PresenceControlForm_lbl_AllDay + ")";
									}
									else
									{
										newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence +": " + beginDate.ToShortTimeString() + " - " + endDate.ToShortTimeString();
                                    }
									newRow["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblAbsence;

									newRow["0h"] = 0.0;
									newRow["1h"] = 0.0;
									newRow["2h"] = 0.0;
									newRow["3h"] = 0.0;
									newRow["4h"] = 0.0;
									newRow["5h"] = 0.0;
									newRow["6h"] = 0.0;
									newRow["7h"] = 0.0;
									newRow["8h"] = 0.0;
									newRow["9h"] = 0.0;
									newRow["10h"] = 0.0;
									newRow["11h"] = 0.0;
									newRow["12h"] = 0.0;
									newRow["13h"] = 0.0;
									newRow["14h"] = 0.0;
									newRow["15h"] = 0.0;
									newRow["16h"] = 0.0;
									newRow["17h"] = 0.0;
									newRow["18h"] = 0.0;
									newRow["19h"] = 0.0;
									newRow["20h"] = 0.0;
									newRow["21h"] = 0.0;
									newRow["22h"] = 0.0;
									newRow["23h"] = 0.0;
									newRow["TotalHoursColumn"] = 0.0;
								}
								else if (Type == 2) //vacaciones
								{
									newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
									newRow["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
								}
								Tabla.Rows.Add(newRow);
							}
						}
					}
				}
			}
			return Tabla;
		}
		#endregion

		#region all day
		/// <summary>
		/// Same day-by-day expansion as MergeScheduleAndAbsenceTables, but the work center is part
		/// of the match, so a schedule row counts only if employee, day and WorkCenterColumn all
		/// match. Existing labels are replaced rather than appended. A missing row is added whether
		/// or not _workingCalendar is set, with WorkCenterColumn filled instead of a calendar ID.
		/// </summary>
		private DataTable MergeAllScheduleAndAbsenceTables(DateTime begin, DateTime end, DataTable initialTable, DataTable absenceTable)
		{
			DataTable Tabla = new DataTable();
			Tabla = initialTable.Copy();
		
			int empID;
			DateTime beginDate;
			DateTime endDate;
			int Type;

			DataRow newRow;

			DateTime beginTimeFromHours = new DateTime();

			string filter;
			DataTable foundTable;
			DataTable foundRow = new DataTable();

			string duties;
			string employeeSurname;
			string employeeName;
            string WorkCenter;

			foreach (DataRow row in absenceTable.Rows)
			{
				empID = Convert.ToInt32(row["EmployeeID"].ToString());
				beginDate = Convert.ToDateTime(row["BeginDate"].ToString());
				endDate = Convert.ToDateTime(row["EndDate"].ToString());
				Type = Convert.ToInt32(row["HolidayRequestType"].ToString());
				employeeSurname = row["EmployeeSurname"].ToString();
				employeeName = row["EmployeeName"].ToString();
				duties = employeeSurname + ", " + employeeName;
                WorkCenter = row["WorkCenterName"].ToString();
                
				for (DateTime date = new DateTime(beginDate.Year, beginDate.Month, beginDate.Day); date <= new DateTime(endDate.Year, endDate.Month, endDate.Day); date = date.AddDays(1))
				{
					if (date >= begin && date <= end)
					{
						// Single quotes in the work center name are doubled so the filter
						// expression stays valid; a value A'B becomes 'A''B'.
						filter = "(EmpIDColumn = " + empID + " AND Datecolumn = '" + date + "' AND WorkCenterColumn = '" + WorkCenter.Replace("'", "''") + "')";
						foundRow = initialTable.Copy();
						foundRow.DefaultView.RowFilter = filter;
						foundTable = foundRow.DefaultView.ToTable();
						if (foundTable != null)
						{
							if (foundTable.Rows.Count > 0)
							{
								foreach (DataRow foundR in foundTable.Rows)
								{
									// The same filter is run on Tabla. Tabla starts as a copy of
									// initialTable, so the match just found is present there, and
									// copied rows precede rows added during this call, so element
									// [0] is the copied row.
									int currentIndex = Tabla.Rows.IndexOf(Tabla.Select(filter)[0]);
									if (Type == 1) //ausencia
									{
										// Same all-day test as the other method, but each write
										// overwrites AbsenceColumn, so only the last request for a
										// day and work center remains.
										if (beginDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString() && endDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString())
										{
											Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + " (" + PresenceControlForm_lbl_AllDay + ")";
										}
										else
										{
											Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + ": " + beginDate.ToShortTimeString() + " - " + endDate.ToShortTimeString();
										}
										Tabla.Rows[currentIndex]["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblAbsence;
									}
									else if (Type == 2) //vacaciones
									{
										Tabla.Rows[currentIndex]["AbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
										Tabla.Rows[currentIndex]["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
									}
								}
							}
							else
							{
								// No row matches this employee, day and work center, so a new
								// planning row is built for them.
								date = new DateTime(date.Year, date.Month, date.Day);
								newRow = Tabla.NewRow();
								newRow["EmpIDColumn"] = empID;
								newRow["DateColumn"] = date;
								newRow["EmpNameColumn"] = duties;
								newRow["WorkCenterColumn"] = WorkCenter;
								newRow["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
								newRow["StatusColumn"] = _planning;
                                
								CultureInfo culture = CultureInfo.CurrentCulture;
								int weekNumber = culture.Calendar.GetWeekOfYear(date, culture.DateTimeFormat.CalendarWeekRule, culture.DateTimeFormat.FirstDayOfWeek);
								newRow["WeekNumberColumn"] = weekNumber;

								string localFilter = "EmpID = " + empID;
								DataTable aux2 = _colorsTable.Copy();
								aux2.DefaultView.RowFilter = localFilter;
								DataTable foundTable2 = aux2.DefaultView.ToTable();

								if (foundTable2.Rows.Count >= 1)
								{
									if (!string.IsNullOrEmpty(foundTable2.Rows[0]["GenericColor"].ToString()))
									{
										string hexValue = String.Format("{0:x}", Convert.ToInt32(foundTable2.Rows[0]["GenericColor"].ToString()));
										newRow["ColorColumn"] = hexValue;

										string hexGenericJobValue = foundTable2.Rows[0]["GenericJobName"].ToString();
										if (string.IsNullOrEmpty(hexGenericJobValue))
										{
                                            newRow["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
                                        }
										else
										{
                                            newRow["GenericJobColumn"] = foundTable2.Rows[0]["GenericJobName"].ToString();
                                        }
									}
								}

									// As in the other method, absences zero the hourly columns and
									// the total, holidays set only the two labels, and other types
									// add the row with no absence text.
									if (Type == 1) //ausencia
									{
										if (beginDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString() && endDate.ToShortTimeString() == beginTimeFromHours.ToShortTimeString())
										{
											newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + " (" + PresenceControlForm_lbl_AllDay + ")";
										}
										else
										{
											newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblAbsence + ": " + beginDate.ToShortTimeString() + " - " + endDate.ToShortTimeString();
										}
										newRow["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblAbsence;

										newRow["0h"] = 0.0;
										newRow["1h"] = 0.0;
										newRow["2h"] = 0.0;
										newRow["3h"] = 0.0;
										newRow["4h"] = 0.0;
										newRow["5h"] = 0.0;
										newRow["6h"] = 0.0;
										newRow["7h"] = 0.0;
										newRow["8h"] = 0.0;
										newRow["9h"] = 0.0;
										newRow["10h"] = 0.0;
										newRow["11h"] = 0.0;
										newRow["12h"] = 0.0;
										newRow["13h"] = 0.0;
										newRow["14h"] = 0.0;
										newRow["15h"] = 0.0;
										newRow["16h"] = 0.0;
										newRow["17h"] = 0.0;
										newRow["18h"] = 0.0;
										newRow["19h"] = 0.0;
										newRow["20h"] = 0.0;
										newRow["21h"] = 0.0;
										newRow["22h"] = 0.0;
										newRow["23h"] = 0.0;
										newRow["TotalHoursColumn"] = 0.0;

								}
								else if (Type == 2) //vacaciones
								{
									newRow["AbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
									newRow["TypeOfAbsenceColumn"] = PresenceControlForm_lbl_lblHoliday;
								}

								Tabla.Rows.Add(newRow);

							}
							
						}
					}
				}
			}
			return Tabla;
		}
		#endregion

		/// <summary>
		/// Cell-click handler: it sets Activated to false on the clicked cell's row, so a click
		/// does not leave that row active.
		/// </summary>
		private void neoUltraGrid1_clickCell(object sender, ClickCellEventArgs e)
		{
			e.Cell.Row.Activated = false;
		}

		/// <summary>
		/// Disposes the designer components container only when disposing is true and it exists,
		/// then always calls the base Form implementation.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
