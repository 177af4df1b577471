/*
 * Builds the DataTable behind the all-centers planning layout. The table has one row per employee,
 * day and working calendar: fixed descriptive columns, then 24 numeric hour columns holding the
 * fraction of each hour covered by scheduled requests. The calendar-to-center lookup is loaded
 * into a form field when it is still null. Requests are then walked in list order: the first
 * request for each employee/day/calendar key creates a row, and later ones add their hours onto
 * it. Center names come from that lookup, and colors and job names from _colorsTable, which
 * AddToColorsTable is asked to fill when an employee has no entry there. At the end the form's
 * first/last hour and column fields are set from _minHour and _maxHour.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;

using System.Windows.Forms;
using System.Drawing;
using System.Data;



namespace Neo.forms.orh.scheduling
{
	#region Form declaration
	/// <summary>
	/// Summary description for PresenceControlForm.
	/// </summary>
	public partial class PresenceControlForm : System.Windows.Forms.Form
	{

		#region Methods

		/// <summary>
		/// Creation of the table used to generate the layout for centers
		/// </summary>
		/// <param name="selectedDayRequests">List of requests shown in the panel</param>
		/// <returns>Full Table used to generate the layout</returns>
		private DataTable CreateAllCentersScheduleTable(List<integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest> selectedDayRequests)
		{
			integradbaccess.util.Log.Write("PresenceControlForm.CreateScheduleTable()", integradbaccess.util.Log.DEBUG);
			DataTable scheduleTable = new DataTable();

			// The lookup is fetched only while the field is null, so later calls reuse the same
			// table and it is not refreshed here.
			if (_calendarsAndCentersTable == null)
			{
				_calendarsAndCentersTable = new integradbaccess.DataAccess.R_Hol_WorkingCalendar_WorkCenterDao().GetAllWorkingCalendarAndWorkCenters();
			
			}

			// Column order matters: the eleven columns added before "0h" put hour h at column
			// index h + 11, which the offset set at the end of this method relies on.
			DataColumn dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");

			dtColumn.ColumnName = "RequestIDColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblRequestIDColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "CalendarIDColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblCalendarIDColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			// No DataType is set for the two button columns, so they keep the DataColumn default
			// type, string.
			dtColumn = new DataColumn();
			dtColumn.ColumnName = "btnDeleteColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblbtnDeleteColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.ColumnName = "btnCell";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblbtnCell_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "WorkCenterColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblWorkCenterColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Int32");
			dtColumn.ColumnName = "WeekNumberColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.DateTime");
			dtColumn.ColumnName = "DateColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblDateColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);



			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "TypeOfRowColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "EmpIDColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblEmpIDColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "EmpNameColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblEmpNameColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "GenericJobColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblGenericJobColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);


			/*Always create the columns for the 24 hours*/
			dtColumn = new DataColumn();
			// Each hour column holds the fraction of that hour covered, from 0 to 1 for a single
			// request, rounded to two places; in a row shared by overlapping requests the sums can
			// exceed 1.
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "0h";
			dtColumn.Caption = "0h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "1h";
			dtColumn.Caption = "1h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "2h";
			dtColumn.Caption = "2h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "3h";
			dtColumn.Caption = "3h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "4h";
			dtColumn.Caption = "4h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "5h";
			dtColumn.Caption = "5h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "6h";
			dtColumn.Caption = "6h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "7h";
			dtColumn.Caption = "7h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "8h";
			dtColumn.Caption = "8h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "9h";
			dtColumn.Caption = "9h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "10h";
			dtColumn.Caption = "10h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "11h";
			dtColumn.Caption = "11h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "12h";
			dtColumn.Caption = "12h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "13h";
			dtColumn.Caption = "13h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "14h";
			dtColumn.Caption = "14h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "15h";
			dtColumn.Caption = "15h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "16h";
			dtColumn.Caption = "16h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "17h";
			dtColumn.Caption = "17h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "18h";
			dtColumn.Caption = "18h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "19h";
			dtColumn.Caption = "19h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "20h";
			dtColumn.Caption = "20h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "21h";
			dtColumn.Caption = "21h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "22h";
			dtColumn.Caption = "22h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "23h";
			dtColumn.Caption = "23h";
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.Double");
			dtColumn.ColumnName = "TotalHoursColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblTotalHoursColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "AbsenceColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblAbsenceColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "TypeOfAbsenceColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblTypeOfAbsenceColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "ColorColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblColorColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "StatusColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblStatusColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);

			dtColumn = new DataColumn();
			dtColumn.DataType = System.Type.GetType("System.String");
			dtColumn.ColumnName = "RemarksColumn";
			dtColumn.Caption = this.PresenceControlForm_lbl_lblRemarksColumn_Caption;
			scheduleTable.Columns.Add(dtColumn);			

			// dr is either an existing row being extended or a new detached row; which one is
			// decided separately for each request.
			DataRow dr;

			/*Calculate the entire table*/
			foreach (integradbaccess.Domain.Orh_Sch_EmployeeScheduleRequest request in selectedDayRequests)
			{
				// isSpread marks a request whose employee, day and calendar already have a row.
				// row ends as that row's index because the counter is bumped before the test and
				// the loop breaks on the match.
				bool isSpread = false;
				int row = -1;
				if (scheduleTable.Rows != null)
				{
					// Each request scans every row built so far, so the work grows with the square
					// of the number of requests.
					foreach (DataRow dataRow in scheduleTable.Rows)
					{
						row++;

						// EmpIDColumn and CalendarIDColumn are string columns, so both are parsed
						// back to integers before comparing with the request's IDs.
						if (Convert.ToInt32(dataRow["EmpIDColumn"].ToString()) == request.Employee.ID)
						{

							DateTime dtRequest = Convert.ToDateTime(dataRow["DateColumn"].ToString());

							// Dates are matched by their short-date text, so only the calendar day
							// counts, not the time of day.
							if (dtRequest.ToShortDateString() == request.DayDate.ToShortDateString() && Convert.ToInt32(dataRow["CalendarIDColumn"].ToString()) == request.WorkingCalendar.ID)
							{
								isSpread = true;
								break;
							}

						}
					}
				}
				if (isSpread)
				{
					dr = scheduleTable.Rows[row];
				}
				else
				{
					dr = scheduleTable.NewRow();
				}

				// A later request for an existing key only adds its hours and total to the row;
				// the row keeps the first request's ID, remarks, color and job.
				if (isSpread)
				{

					/*Calculate the presences*/


					int Startihour = request.Start.Hour;
					int Startimin = request.Start.Minute;
					int Endihour = request.End.Hour;
					int Endimin = request.End.Minute;

					double value = 0;
					double hoursToRest = 0;

					// Hours strictly between start and end get 1. The start hour gets the minutes
					// left in it, the end hour its elapsed minutes, and a start and end in one
					// hour their difference. Example: 08:30 to 12:15 gives 0.5 at 8h, 1 at 9h to
					// 11h and 0.25 at 12h, a total of 3.75.
					for (int i = 0; i <= 23; i++)
					{

						value = 0;

						if (i > Startihour && i < Endihour)
						{
							value = 1;
						}
						else if (i == Startihour && i < Endihour)
						{
							value = (60 - Startimin) / (Double)60;

						}
						else if (i == Startihour && i == Endihour && Endimin > Startimin)
						{
							// When start and end share the same hour and minute, every branch is
							// skipped and the hour stays 0.
							value = (Endimin - Startimin) / (Double)60;

						}
						else if (i > Startihour && i == Endihour)
						{
							value = (Double)Endimin / (Double)60;
						}



						// Rounding each hour separately can drift from the exact span: 08:40 to
						// 09:20 gives 0.33 + 0.33 = 0.66 for forty minutes.
						value = Math.Round(value, 2);

						switch (i)
						{
							case 0:
								// The stored value is read back through its text. In a spread row
								// the first request already wrote all 24 hour columns, so none of
								// them is DBNull here.
								dr["0h"] = Convert.ToDouble(dr["0h"].ToString()) + value;
								break;
							case 1:
								dr["1h"] = Convert.ToDouble(dr["1h"].ToString()) + value;
								break;
							case 2:
								dr["2h"] = Convert.ToDouble(dr["2h"].ToString()) + value;
								break;
							case 3:
								dr["3h"] = Convert.ToDouble(dr["3h"].ToString()) + value;
								break;
							case 4:
								dr["4h"] = Convert.ToDouble(dr["4h"].ToString()) + value;

								break;
							case 5:
								dr["5h"] = Convert.ToDouble(dr["5h"].ToString()) + value;
								break;
							case 6:
								dr["6h"] = Convert.ToDouble(dr["6h"].ToString()) + value;
								break;
							case 7:
								dr["7h"] = Convert.ToDouble(dr["7h"].ToString()) + value;
								break;
							case 8:
								dr["8h"] = Convert.ToDouble(dr["8h"].ToString()) + value;
								break;
							case 9:
								dr["9h"] = Convert.ToDouble(dr["9h"].ToString()) + value;
								break;
							case 10:
								dr["10h"] = Convert.ToDouble(dr["10h"].ToString()) + value;
								break;
							case 11:
								dr["11h"] = Convert.ToDouble(dr["11h"].ToString()) + value;
								break;
							case 12:
								dr["12h"] = Convert.ToDouble(dr["12h"].ToString()) + value;
								break;
							case 13:
								dr["13h"] = Convert.ToDouble(dr["13h"].ToString()) + value;
								break;
							case 14:
								dr["14h"] = Convert.ToDouble(dr["14h"].ToString()) + value;
								break;
							case 15:
								dr["15h"] = Convert.ToDouble(dr["15h"].ToString()) + value;
								break;
							case 16:
								dr["16h"] = Convert.ToDouble(dr["16h"].ToString()) + value;
								break;
							case 17:
								dr["17h"] = Convert.ToDouble(dr["17h"].ToString()) + value;
								break;
							case 18:
								dr["18h"] = Convert.ToDouble(dr["18h"].ToString()) + value;
								break;
							case 19:
								dr["19h"] = Convert.ToDouble(dr["19h"].ToString()) + value;
								break;
							case 20:
								dr["20h"] = Convert.ToDouble(dr["20h"].ToString()) + value;
								break;
							case 21:
								dr["21h"] = Convert.ToDouble(dr["21h"].ToString()) + value;
								break;
							case 22:
								dr["22h"] = Convert.ToDouble(dr["22h"].ToString()) + value;
								break;
							case 23:
							 
								// A request ending at 23:59 covers 59/60 of the last hour, which
								// rounds to 0.98. It is lifted to 1 so the day closes on a whole
								// hour, and the running total takes the lifted value.
								if (value == 0.98)
									value = 1;
								
								dr["23h"] = Convert.ToDouble(dr["23h"].ToString()) + value;
								break;
						}
						hoursToRest += value;
					}
					// Each part was rounded already, and the sum is added to the row's total
					// without rounding again.
					dr["TotalHoursColumn"] = Convert.ToDouble(dr["TotalHoursColumn"].ToString()) + hoursToRest;
					dr["StatusColumn"] = _planning;
				}
				else
				{
					// A new row copies the request's identifying fields; the employee and calendar
					// IDs land in string columns as text.
					dr["RequestIDColumn"] = request.ID;
					dr["CalendarIDColumn"] = request.WorkingCalendar.ID;

					// Only the date part of the request day is stored, as a short-date string in
					// the DateTime-typed column.
					dr["DateColumn"] = request.DayDate.Date.ToShortDateString();
					dr["EmpIDColumn"] = request.Employee.ID;
					dr["EmpNameColumn"] = request.Employee.Surname + ", " + request.Employee.Name;
					dr["RemarksColumn"] = request.Remarks;



					// Week numbers follow the current culture's week rule and first weekday, so
					// one date can get different numbers under different cultures.
					CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
					int weekNo = ci.Calendar.GetWeekOfYear(request.DayDate, ci.DateTimeFormat.CalendarWeekRule, ci.DateTimeFormat.FirstDayOfWeek);
					dr["WeekNumberColumn"] = weekNo;


					/*Work place*/
					
					String strFilterWorkCenter = "CalendarID = " + request.WorkingCalendar.ID;
					// Filtering a copy leaves the shared lookup's own DefaultView filter
					// untouched; ToTable then returns only the matching rows.
					DataTable dtCentersAndCalendars = _calendarsAndCentersTable.Copy();
					dtCentersAndCalendars.DefaultView.RowFilter = strFilterWorkCenter;
					DataTable _dtWorkCenter = dtCentersAndCalendars.DefaultView.ToTable();
					// Only a single match fills the center name; zero or several centers for the
					// calendar leave the column empty.
					if (_dtWorkCenter.Rows.Count == 1)
					{
						
						dr["WorkCenterColumn"] = _dtWorkCenter.Rows[0]["CenterName"].ToString();
					}					

					/*Color*/
					String strFilterColors = "EmpID = " + request.Employee.ID.ToString();
					DataTable dtcloned_colors = _colorsTable.Copy();
					dtcloned_colors.DefaultView.RowFilter = strFilterColors;
					DataTable _dtColors = dtcloned_colors.DefaultView.ToTable();
					// When several color rows match the employee, only the first is used.
					if (_dtColors.Rows.Count > 0)
					{
						if (!String.IsNullOrEmpty(_dtColors.Rows[0]["GenericColor"].ToString()))
						{

							// The color integer is written as lowercase hexadecimal with no
							// padding: 255 becomes "ff" and 65280 becomes "ff00".
							String color = String.Format("{0:x}", (Convert.ToInt32(_dtColors.Rows[0]["GenericColor"].ToString())));
							dr["ColorColumn"] = color;

							String job = _dtColors.Rows[0]["GenericJobName"].ToString();

							// An empty job name is replaced by the no-generic-job label.
							if (String.IsNullOrEmpty(job))
							{
								dr["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
							}
							else
							{
								dr["GenericJobColumn"] = _dtColors.Rows[0]["GenericJobName"].ToString();
							}
						}
						else
						{
							// Without a color, the job name is copied as stored, with no fallback
							// label, and ColorColumn stays empty.
							dr["GenericJobColumn"] = _dtColors.Rows[0]["GenericJobName"].ToString();
						}
					}
					else
					{
						// With no color entry for this employee, AddToColorsTable is called with
						// the request day as both dates. The lookup is then repeated on a fresh
						// copy, so rows it added to _colorsTable are seen.
						AddToColorsTable(request.DayDate, request.DayDate, request.Employee.ID.ToString());
						DataTable colors = _colorsTable.Copy();
						colors.DefaultView.RowFilter = strFilterColors;
						DataTable _dtNewColors = colors.DefaultView.ToTable();
						if (_dtNewColors.Rows.Count > 0)
						{
							if (!String.IsNullOrEmpty(_dtNewColors.Rows[0]["GenericColor"].ToString()))
							{
								String color = String.Format("{0:x}", (Convert.ToInt32(_dtNewColors.Rows[0]["GenericColor"].ToString())));
								dr["ColorColumn"] = color;
								String job = _dtNewColors.Rows[0]["GenericJobName"].ToString();
								if (String.IsNullOrEmpty(job))
								{
									dr["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
								}
								else
								{
									dr["GenericJobColumn"] = _dtNewColors.Rows[0]["GenericJobName"].ToString();
								}
							}
							else
							{
								// On this path a missing color shows the no-generic-job label in
								// place of the job name.
								dr["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
							}
						}
						else
						{
							// If the second lookup still finds nothing, the row gets the
							// no-generic-job label and no color.
							dr["GenericJobColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
						}
					}

					/*Presences*/


					int Startihour = request.Start.Hour;
					int Startimin = request.Start.Minute;
					int Endihour = request.End.Hour;
					int Endimin = request.End.Minute;

					double value = 0;
					double hoursToRest = 0;

					// Same per-hour fractions as the spread branch, but written straight into the
					// new row. This gives all 24 columns a value that later requests for the same
					// key can add to.
					for (int i = 0; i <= 23; i++)
					{

						value = 0;

						if (i > Startihour && i < Endihour)
						{
							value = 1;
						}
						else if (i == Startihour && i < Endihour)
						{
							value = ((Double)(60 - Startimin)) / (Double)60;
						}
						else if (i == Startihour && i == Endihour && Endimin > Startimin)
						{
							value = ((Double)(Endimin - Startimin)) / (Double)60;

						}
						else if (i > Startihour && i == Endihour)
						{
							value = ((Double)Endimin) / (Double)60;
						}

						value = Math.Round(value, 2);

						switch (i)
						{
							case 0:
								dr["0h"] = value;
								break;
							case 1:
								dr["1h"] = value;
								break;
							case 2:
								dr["2h"] = value;
								break;
							case 3:
								dr["3h"] = value;
								break;
							case 4:
								dr["4h"] = value;
								break;
							case 5:
								dr["5h"] = value;
								break;
							case 6:
								dr["6h"] = value;
								break;
							case 7:
								dr["7h"] = value;
								break;
							case 8:
								dr["8h"] = value;
								break;
							case 9:
								dr["9h"] = value;
								break;
							case 10:
								dr["10h"] = value;
								break;
							case 11:
								dr["11h"] = value;
								break;
							case 12:
								dr["12h"] = value;
								break;
							case 13:
								dr["13h"] = value;
								break;
							case 14:
								dr["14h"] = value;
								break;
							case 15:
								dr["15h"] = value;
								break;
							case 16:
								dr["16h"] = value;
								break;
							case 17:
								dr["17h"] = value;
								break;
							case 18:
								dr["18h"] = value;
								break;
							case 19:
								dr["19h"] = value;
								break;
							case 20:
								dr["20h"] = value;
								break;
							case 21:
								dr["21h"] = value;
								break;
							case 22:
								dr["22h"] = value;
								break;
							case 23:
							
								// Same 23:59 adjustment as in the spread branch, so both paths
								// count the last hour alike.
								if (value == 0.98)
									value = 1;
								
								dr["23h"] = value;
								break;
						}

						hoursToRest += value;
					}

					// The total is rounded again to two places to trim the floating-point error
					// left by summing rounded parts.
					dr["TotalHoursColumn"] = Math.Round(hoursToRest, 2);

					dr["StatusColumn"] = _planning;

				}
				// Only new rows are tagged and added. Adding them here, after every field is set,
				// is what lets later requests in the list find and extend them.
				if (!isSpread)
				{
					dr["TypeOfRowColumn"] = PresenceControlForm_str_strPlanning;
					dr["StatusColumn"] = _planning;
					scheduleTable.Rows.Add(dr);
				}
			}

			// _minHour and _maxHour are copied as they stand; nothing in this method changes them.
			_first_hour = _minHour;
			_last_hour = _maxHour;

			// 11 is the number of columns before "0h", so hour h maps to column index h + 11; a
			// first hour of 7 gives column 18.
			_first_column = _minHour + 11;
			_last_column = _maxHour + 11;

			// Rows come out in the order in which the first request of each key appeared in the
			// list.
			return scheduleTable;
		}


	}

	#endregion

	#endregion
}
