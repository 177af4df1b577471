/*
 * Builds the per-employee hours summary shown by the scheduling form, and runs the schedule copy
 * dialog. CreateGroupedSummaryTable first defines an in-memory table. It then fetches one result
 * set for the period, the current work center and the calendar. Each result row is folded into a
 * single row per employee: hours are added to the L, W, O and N columns, and remarks are appended
 * when the work was done in another center. Once every row is folded, it derives a total and a
 * weighted total for each employee. ExpandScheduling opens the copy dialog and, on OK, clears and
 * reloads the calendar appointments. Neither method touches schedule data unless _workingCalendar
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Excel;
using integradbaccess;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using System.Data.SqlClient;
using NeoUtils;

namespace Neo.forms.orh.scheduling
{
    public partial class WorkingHoursSchedulingForm : Form
    {
		/// <summary>
		/// Creo una tabla agrupada y suma las horas L,W,O,N y calcula el total de todas ellas.
		/// <comentarios>
		/// Recogemos todos los datos y realizamos los cálculos dependiendo del tipo de fecha que sea el día actual en bucle.
		/// Indicamos además las horas que se realizan en función de si se ha realizado en otro centro de trabajo distitno al actual.
		/// </comentarios>
		/// </summary>
        private DataTable CreateGroupedSummaryTable(DateTime begin, DateTime end)
        {
            Log.Write("WorkingHoursSchedulingForm.CreateGroupedSummaryTable()", Log.DEBUG);

            // Raw result set from the DAO; each of its rows is added into the summary row of the
            // employee named by its EmpID column.
            DataTable retorno;

			DataTable groupedCalendarTable = new DataTable();

            String s;

			// These column names are the string keys used throughout the aggregation below, so
			// renaming one means changing every index that uses it; captions come from the form's
			// localized label fields.
			DataColumn column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "EmployeeIDColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblEmpIDColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "EmpNameColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblEmpNameColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "FunctionColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblGenericJobColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "LColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblLHoursColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "WColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblWHoursColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "OColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblOHoursColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "NColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblNHoursColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "TotalHoursColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblTotalColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "EffectiveTotalHoursColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblEffectiveTotalColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.Double");
			column.ColumnName = "HoursContractColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblHoursInContractColumn_Caption;
			groupedCalendarTable.Columns.Add(column);
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalExtraHoursColumn";
            column.Caption = WorkingHoursSchedulingForm_lbl_lblExtraColumn_Caption;
            groupedCalendarTable.Columns.Add(column);
			column = new DataColumn();
			column.DataType = System.Type.GetType("System.String");
			column.ColumnName = "GroupedRemarksColumn";
			column.Caption = WorkingHoursSchedulingForm_lbl_lblRemarksColumn_Caption;
			groupedCalendarTable.Columns.Add(column);

			// Without a calendar the method returns the table with its columns but no rows, and
			// the progress bar is left as it was.
			if (_workingCalendar != null) {

				// The DAO query runs inside an NHSession scope that is disposed right after it
				// returns, so every later lookup in this method opens its own session.
				using (NHSession session = new NHSession()) {
					retorno = new Orh_Sch_EmployeeScheduleRequestDao().GetGroupedSummary(begin, end, _workCenter.ID, _workingCalendar.ID);
				}

				// Progress goes to half once the query is done and to 0.7 just before the table is
				// returned.
				Program.SetProgressBarValue(0.5);

				// A null or empty result still returns the table with all its columns and no rows,
				// skipping the totals loop.
				if ((retorno != null) &&(retorno.Rows.Count > 0)) {
					DataRow row;

					foreach (DataRow dr in retorno.Rows) {
						// The very first result row always takes the else branch further down,
						// which creates the first employee row; later rows search the table first.
						if (groupedCalendarTable.Rows.Count > 0) {
							int i = 0;
							bool sePuede = false;

							// Linear search comparing employee IDs as strings; i is only
							// incremented after the equality test, so on a match it holds that
							// row's index.
							foreach (DataRow drBuscada in groupedCalendarTable.Rows) {

							    if (drBuscada["EmployeeIDColumn"].ToString() == dr["EmpID"].ToString()) {
								    sePuede = true;
								    break;
							    }
							    i = i + 1;
							}

						    // An existing employee row is edited in place through the reference
						    // taken from the table, so its identity, job and contract hours stay
						    // as first written.
						    if (sePuede) {
							    row = groupedCalendarTable.Rows[i];
						    } else {
							    // New employee: identity, job name and contract hours are written
							    // only here, from the first result row seen for this EmpID.
							    row = groupedCalendarTable.NewRow();
							    row["EmployeeIDColumn"] = dr["EmpID"];
							    row["EmpNameColumn"] = dr["EmpSurname"].ToString() + ", " + dr["EmpName"].ToString();
							    // An empty job name, or DBNull (whose ToString is empty), falls
							    // back to the localized no-job label.
							    if (!string.IsNullOrEmpty(dr["GenericJobName"].ToString())) {
								    row["FunctionColumn"] = dr["GenericJobName"].ToString();
							    } else {
								    row["FunctionColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
							    }
							    Double numeroDecimal = Math.Round(Convert.ToDouble(dr["NumTotalHoursInContract"].ToString()), 2);
							    // The belongs-to remark is written only when the employee's home
							    // center differs both from this row's center and from the center
							    // being viewed; the employee is loaded to read its center, whose
							    // name fills $CENTER$.
							    if ((dr["EmpWorkCenter"].ToString() != dr["workCenterID"].ToString()) &&
								        (Convert.ToInt32(dr["EmpWorkCenter"].ToString()) != _workCenter.ID)) {
								    using (NHSession session = new NHSession()) {
									    Orh_Emp_Employee empAux = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(dr["EmpID"].ToString()));
									    int centro = empAux.WorkCenter.ID;
									    Gen_AdministrationItem dep = new Gen_AdministrationItemDao().GetEncryptedOrNot(centro);
									    s = WorkingHoursSchedulingForm_lbl_lblBelongTo.Replace("$CENTER$", dep.Name);
									    row["GroupedRemarksColumn"] = s;
								    }
							    }
							    row["HoursContractColumn"] = numeroDecimal;
						    }

						    double Lhours = 0;
						    double Nhours = 0;

						    // WorkTime and NightTime are DateTime values whose day, hour and
						    // minute are read as an elapsed duration, not as a moment in time.
						    DateTime workTime = Convert.ToDateTime(dr["WorkTime"].ToString());
							DateTime nightTime = Convert.ToDateTime(dr["NightTime"].ToString());

							int diaR = workTime.Day;
							int horaR = workTime.Hour;
							int miR = workTime.Minute;
							int diaN = nightTime.Day;
							int horaN = nightTime.Hour;
							int miR2 = nightTime.Minute;
							// This is (day − 1) × 24 + hour + minute / 60, because 1 − (60 − m) /
							// 60 equals m / 60; month and year are ignored. Example: day 2 at
							// 03:30 gives 24 + 3 + 0.5 = 27.5 hours, and day 1 at 00:45 gives
							// 0.75.
							Lhours = ((diaR - 1) * 24) + horaR + (1 - ((60 - miR) / 60.0));
							Nhours = ((diaN - 1) * 24) + horaN + (1 - ((60 - miR2) / 60.0));
							Lhours = Math.Round(Lhours, 2);

						    // A new row starts L, W and O at zero so the switch can add to them,
						    // and takes N straight from this row. An existing row adds Nhours to
						    // its stored N and rounds the sum again.
						    if (!sePuede) {
							    row["LColumn"] = 0;
							    row["WColumn"] = 0;
							    row["OColumn"] = 0;
							    row["NColumn"] = Math.Round(Nhours, 2);
						    } else {
							    row["NColumn"] = Math.Round((Convert.ToDouble(row["NColumn"].ToString()) + Nhours), 2);
						    }

						    // Center where this row's hours were worked; comparing it with
						    // _workCenter.ID decides whether remarks are written.
						    int centroTrabajoID = Convert.ToInt32(dr["workCenterID"].ToString());

                            // TypeOfDay chooses which column receives Lhours: L, W or O. Any other
                            // code adds no daytime hours, though the night hours above are already
                            // counted. Each case that involves another center looks up its name
                            // and appends a localized remark, filling $CENTER$ and $HOURS$.
                            switch (dr["TypeOfDay"].ToString())
                            {
                                case "L":
                                    row["LColumn"] = Math.Round(((Convert.ToDouble(row["LColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    // Remarks accumulate one per line: appended after a
										    // newline when the cell already has text, otherwise
										    // written as the first remark.
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
                                    break;
                                case "W":
								    row["WColumn"] = Math.Round(((Convert.ToDouble(row["WColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
                                    break;
                                case "O":
								    row["OColumn"] = Math.Round(((Convert.ToDouble(row["OColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
                                    break;
                            }


						    // Night hours get their own remark only when they are non-zero and
						    // were worked in another center; it reports the unrounded Nhours
						    // value.
						    if (!((Nhours == 0) || (centroTrabajoID == _workCenter.ID))) {
							    using (NHSession session = new NHSession()) {
								    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
								    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
								    s = s.Replace("$CENTER$", centroAux.Name);
								    s = s.Replace("$HOURS$", Nhours.ToString());
								    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
									    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
								    } else {
									    row["GroupedRemarksColumn"] = s;
								    }
							    }
						    }

						    // Only a newly created row is added; an existing one was already
						    // changed in place.
						    if (!sePuede) {
							    groupedCalendarTable.Rows.Add(row);
						    }
					    } else {

						    // Same steps as the new-employee path above, taken only for the first
						    // result row while the table is still empty. Here the belongs-to
						    // remark is built from a fixed Spanish prefix plus the center name.
						    row = groupedCalendarTable.NewRow();

						    row["EmployeeIDColumn"] = dr["EmpID"];
						    row["EmpNameColumn"] = dr["EmpSurname"].ToString() + ", " + dr["EmpName"].ToString();
						    if (!string.IsNullOrEmpty(dr["GenericJobName"].ToString())) {
							    row["FunctionColumn"] = dr["GenericJobName"].ToString();
						    } else {
							    row["FunctionColumn"] = WorkingHoursSchedulingForm_lbl_lblNoGenericJob;
						    }
						    Double numeroDecimal = Math.Round(Convert.ToDouble(dr["NumTotalHoursInContract"].ToString()), 2);
						    if ((dr["EmpWorkCenter"].ToString() != dr["workCenterID"].ToString()) &&
								(Convert.ToInt32(dr["EmpWorkCenter"].ToString()) != _workCenter.ID)) {
							    using (NHSession session = new NHSession()) {
								    Orh_Emp_Employee empAux = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(dr["EmpID"].ToString()));
								    int centro = empAux.WorkCenter.ID;
								    Gen_AdministrationItem depAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centro);
								    row["GroupedRemarksColumn"] = "Pertenece a " + depAux.Name;
							    }
						    }
						    row["HoursContractColumn"] = numeroDecimal;

						    double Lhours = 0;
						    double Nhours = 0;

						    DateTime workTime = Convert.ToDateTime(dr["WorkTime"].ToString());
						    DateTime nightTime = Convert.ToDateTime(dr["NightTime"].ToString());

						    int diaR = workTime.Day;
						    int horaR = workTime.Hour;
						    int miR = workTime.Minute;
						    int diaN = nightTime.Day;
						    int horaN = nightTime.Hour;
						    int miR2 = nightTime.Minute;
						    Lhours = ((diaR - 1) * 24) + horaR + (1 - ((60 - miR) / 60.0));
						    Nhours = ((diaN - 1) * 24) + horaN + (1 - ((60 - miR2) / 60.0));

						    // New row: L, W and O start at zero and N holds this row's night hours
						    // rounded to 2 decimals.
						    row["LColumn"] = 0;
						    row["WColumn"] = 0;
						    row["OColumn"] = 0;
						    row["NColumn"] = Math.Round(Nhours, 2);
						    int centroTrabajoID = Convert.ToInt32(dr["workCenterID"].ToString());

                            // Same day-type dispatch as above: Lhours goes to L, W or O, with a
                            // remark appended when the center differs from the one being viewed.
                            switch (dr["TypeOfDay"].ToString())
                            {
							    case "L":
								    row["LColumn"] = Math.Round(((Convert.ToDouble(row["LColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterLab;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
								    break;
							    case "W":
								    row["WColumn"] = Math.Round(((Convert.ToDouble(row["WColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFinde;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
								    break;
							    case "O":
								    row["OColumn"] = Math.Round(((Convert.ToDouble(row["OColumn"].ToString()) + Lhours)), 2);
								    using (NHSession session = new NHSession()) {
									    if (centroTrabajoID != _workCenter.ID) {
										    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
										    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterFest;
										    s = s.Replace("$CENTER$", centroAux.Name);
										    s = s.Replace("$HOURS$", Lhours.ToString());
										    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
											    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
										    } else {
											    row["GroupedRemarksColumn"] = s;
										    }
									    }
								    }
								    break;
                            }

						    // Night remark under the same rule as above: non-zero night hours
						    // worked in another center.
						    if (!((Nhours == 0) || (centroTrabajoID == _workCenter.ID))) {
							    using (NHSession session = new NHSession()) {
								    Gen_AdministrationItem centroAux = new Gen_AdministrationItemDao().GetEncryptedOrNot(centroTrabajoID);
								    s = WorkingHoursSchedulingForm_lbl_lblEmployeeInOtherCenterNoct;
								    s = s.Replace("$CENTER$", centroAux.Name);
								    s = s.Replace("$HOURS$", Nhours.ToString());
								    if (!string.IsNullOrEmpty(row["GroupedRemarksColumn"].ToString())) {
									    row["GroupedRemarksColumn"] = row["GroupedRemarksColumn"].ToString() + "\n" + s;
								    } else {
									    row["GroupedRemarksColumn"] = s;
								    }
							    }
						    }

						    groupedCalendarTable.Rows.Add(row);
					    }
					}

					// Totals are computed only after every result row has been folded, so each one
					// covers all of that employee's rows.
					foreach (DataRow drOneEmployee in groupedCalendarTable.Rows) {
						double TotalHours = 0;
						TotalHours = Convert.ToDouble(drOneEmployee["LColumn"].ToString()) +
                            Convert.ToDouble(drOneEmployee["WColumn"].ToString()) +
                            Convert.ToDouble(drOneEmployee["OColumn"].ToString()) +
                            Convert.ToDouble(drOneEmployee["NColumn"].ToString());
						drOneEmployee["TotalHoursColumn"] = Math.Round(TotalHours, 2);
						// The weighted total counts O and N hours 1.5 times each. Example: L 8, W
						// 0, O 4, N 2 gives a total of 14 and an effective total of 14 + 2 + 1 =
						// 17.
						drOneEmployee["EffectiveTotalHoursColumn"] = Math.Round(TotalHours + (Convert.ToDouble(drOneEmployee["OColumn"].ToString()) * 0.5) + (Convert.ToDouble(drOneEmployee["NColumn"].ToString()) * 0.5), 2);
					}
				}

				// Reached whether or not rows were found, so the progress bar always reaches 0.7
				// when a calendar is set.
				Program.SetProgressBarValue(0.7);
                return groupedCalendarTable;
            } else {
				return groupedCalendarTable;
			}
        }

		/// <summary>
		/// Copia los datos de los eventos del período de tiempo especificado.
		/// <comentarios>
		/// Pasamos el calendario, el id_centro, id_calendario, fecha de inicio y de fin en semanas a CopyEmployeeSchedulingForm.
		/// Recargamos los eventos desde fecha inicio -7 hasta fecha fin +7
		/// </comentarios>
		/// </summary>
        private void ExpandScheduling()
        {
            Log.Write("WorkingHoursSchedulingForm.ExpandScheduling()", Log.DEBUG);

            // Copying needs a calendar; without one the user only gets an info message.
            if (_workingCalendar != null) {
                // The dialog receives the calendar info component, the work center and calendar
                // IDs, and the form's setup date and week number, and is shown modally.
                CopyEmployeeSchedulingForm form = new CopyEmployeeSchedulingForm(ultraCalendarInfo1, _workCenter.ID, _workingCalendar.ID, _setupDate, _setupWeekNumber);
                DialogResult ret = form.ShowDialog();

                if (ret == DialogResult.OK)
                {
                    // The reload covers the three months that start with the first month in the
                    // month view, widened by 7 days on each side. Example: if the first month is
                    // April, begin is 1 April, end is 30 June, and appointments load from 25 March
                    // to 7 July.
                    DateTime begin = new DateTime(ultraMonthViewMulti1.FirstMonth.Year.YearNumber, ultraMonthViewMulti1.FirstMonth.MonthNumber, 1);
                    DateTime end = begin.AddMonths(3).AddDays(-1);

                    _needToReload = true; //Para que se recarguen las filas de los subobjetos

                    // Appointments are cleared before reloading, so the calendar holds only what
                    // LoadAppointmentsData returns for the new range.
                    ultraCalendarInfo1.Appointments.Clear();
                    LoadAppointmentsData(_workCenter.ID, begin.AddDays(-7), end.AddDays(7));

                    List<bool> rowSelectedList = new List<bool>();

                    // Only views 3 to 6 refresh the list after the reload; the other views keep
                    // their list as it was.
                    if (_selectedView == 3 || _selectedView == 4 || _selectedView == 5 || _selectedView == 6)
                    {
                        foreach (UltraGridRow row in neoUltraGrid1.Rows)
                        {
                            bool expanded = row.Expanded;
                        }
                        RefreshList();
                    }

                    // The success message appears only after an OK result and a completed reload.
                    NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strSuccessfulCopy);
                }
                else if (ret == DialogResult.No)
                {
                    // A No result ends here; any other result besides OK also ends the method
                    // without a reload or a message.
                    return;
                }
            }
            else
            {
                // Without a calendar for the work center, nothing is copied or reloaded.
                NeoMessage.ShowInfo("", WorkingHoursSchedulingForm_str_strNoCalendarForWorkCenter);
            }
        }
    }
}
