/*
 * Builds the per-week, per-employee summary of recorded hours for the presence control form.
 * CreateRealitySummaryTable loads raw weekly rows for the form's _workCenter and _workingCalendar.
 * It folds those rows into a new DataTable keyed by week number and employee ID, adding each
 * source row's hours into the matching summary row. Hours are decoded from WorkTime and NightTime
 * values and split by TypeOfDay into the L, W and O columns plus the N column. Work done at
 * another center is recorded as newline-separated remarks, and a final pass derives a total and a
 * weighted effective total.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
using NeoUtils;
using IntegraDBAccess.Core;
using IntegraDBAccess;
using integradbaccess.Domain;using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinChart;



namespace Neo.forms.orh.scheduling
{
	public partial class PresenceControlForm : Form
	{
		/// <summary>
		/// Returns the summary for the given range. Without a working calendar nothing is loaded,
		/// and the result is an empty table that still has all fourteen columns. When a calendar is
		/// set, _workCenter must be non-null because its ID is read for both queries and in every
		/// per-row comparison. The progress bar is moved to 0.5 after the columns are built and to
		/// 0.7 before returning.
		/// </summary>
		private DataTable CreateRealitySummaryTable(DateTime begin, DateTime end)
		{
			Log.Write("PresenceControlForm.CreateRealitySummaryTable()");
			DataTable dtResult = null;
			// dtResult stays null when no calendar is set, which skips the whole folding loop
			// below and leaves only the empty column layout.
			if (_workingCalendar != null)
			{
				// Both DAO calls run inside one NHSession scope, which is disposed as soon as they
				// return; the later lookups open their own short scopes.
				using (new NHSession())
				{

					// The working percentages are only stored in the form field here; nothing
					// later in this method reads them back.
					_workingPercentage = (new Orh_Emp_EmployeeInOutDao()).ListEmployeeWorkingPercentageByWorkCenterByDates(_workCenter.ID, begin, end);


					// Every column read by name below (WeekNumber, EmpID, EmpName, EmpSurname,
					// GenericJobName, NumTotalHoursInContract, EmpWorkCenter, workCenterID,
					// WorkTime, NightTime, TypeOfDay) must be present in this result, or the
					// indexers throw.
					dtResult = (new Orh_Sch_EmployeeScheduleRealityDao()).GetWeeklySummary(begin, end, _workCenter.ID,
																								_workingCalendar.ID);
				}
			}


			// Creamos datatable vacía con las columnas necesarias para el resumen
			DataTable dtSummary = new DataTable();
			// Column names defined here are the keys the loops below index by, so renaming one
			// requires the same change in every row[...] access that uses it.
			System.Data.DataColumn dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Int32");
			dtCol.ColumnName = "WeekNumberColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblWeekNumberColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.String");
			dtCol.ColumnName = "EmpIDColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblEmpIDColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.String");
			dtCol.ColumnName = "EmployeeNameColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.String");
			dtCol.ColumnName = "GenericFunctionColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblEmpNameColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.String");
			dtCol.ColumnName = "TypeOfRowColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblTypeOfRowColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			// The hour columns are Double so the rounded running sums below can be written back
			// directly.
			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "LHoursColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblLHoursColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "WHoursColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblWHoursColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "OHoursColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblOHoursColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "NHoursColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblNHoursColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "TotalColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblTotalColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "EffectiveTotalColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblEffectiveTotalColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "WorkingPercentageColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblWorkingPercentageColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.Double");
			dtCol.ColumnName = "HoursInContractColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblHoursInContractColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			dtCol = new System.Data.DataColumn();
			dtCol.DataType = System.Type.GetType("System.String");
			dtCol.ColumnName = "RemarksSummaryColumn";
			dtCol.Caption = PresenceControlForm_lbl_lblRemarksColumn_Caption;
			dtSummary.Columns.Add(dtCol);

			// Half of the progress bar is reached once the empty layout exists, before any rows
			// are folded.
			Program.SetProgressBarValue(0.5);
			// Recorremos la datatable anteriormente cargada e introducimos los registros en la de resumen:

			if (dtResult != null && dtResult.Rows.Count > 0)
			{
				DataRow _newSummaryRecord;
				Orh_Emp_Employee rowEmployee;
				string strCode;

				// The first source row always takes the else branch at the bottom, because the
				// summary is still empty. Every later row takes the matching branch, which either
				// reuses an existing summary row or creates a new one.
				foreach (DataRow row in dtResult.Rows)
				{
					if (dtSummary.Rows.Count > 0)
					{
						// si ya hay una fila para la semana y el empleado actual sumamos resultados
						// si no, añadimos una nueva.
						// Recorremos todo el resumen buscando alguna coincidencia:
						int posLocated = 0;
						bool blnExists = false;

						// Linear search comparing week and employee as strings. posLocated equals
						// the matching row's index because the break happens before the increment;
						// a match on the third row leaves posLocated at 2.
						foreach (DataRow rowSum in dtSummary.Rows)
						{
							if (rowSum["WeekNumberColumn"].ToString() == row["WeekNumber"].ToString() && rowSum["EmpIDColumn"].ToString() == row["EmpID"].ToString())
							{
								blnExists = true;
								break;
							}
							posLocated++;
						}

						if (blnExists)
						{
							// A reused row keeps the generic function, contract hours and
							// belongs-to remark set by the first source row for that week and
							// employee. Only the identity fields, hours and remarks below change.
							_newSummaryRecord = dtSummary.Rows[posLocated];

						}

						else
						{
							// The new row is not part of dtSummary until it is added at the end of
							// this branch, so later searches in this same pass cannot find it.
							_newSummaryRecord = dtSummary.NewRow();

							if (!string.IsNullOrEmpty(row["GenericJobName"].ToString()))
							{
								_newSummaryRecord["GenericFunctionColumn"] = row["GenericJobName"].ToString();
							}
							else
							{
								_newSummaryRecord["GenericFunctionColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
							}

							double contractTime = Convert.ToDouble(row["NumTotalHoursInContract"].ToString());

							_newSummaryRecord["HoursInContractColumn"] = contractTime;

							// The belongs-to remark is written only when the employee's own center
							// differs both from this source row's center and from the form's
							// center. The first test compares text; the second parses
							// EmpWorkCenter as an integer.
							if (row["EmpWorkCenter"].ToString() != row["workCenterID"].ToString() && Convert.ToInt32(row["EmpWorkCenter"].ToString()) != _workCenter.ID)
							{
								// Observamos el centro de trabajo original de este empleado
								using (new NHSession())
								{
									// The center shown in the remark comes from the loaded
									// employee's WorkCenter, not from EmpWorkCenter. Because this
									// assignment sets the remark outright, it becomes the first
									// line of any remarks.
									rowEmployee = (new Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(row["EmpID"].ToString()));
									int intWkCenter = rowEmployee.WorkCenter.ID;

									Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWkCenter);
									string strCodBelongsTo = PresenceControlForm_str_strBelongsTo.Replace("$CENTER$", _workCenterEmployee.Name);
									_newSummaryRecord["RemarksSummaryColumn"] = strCodBelongsTo;
								}
							}
						}

						// Introducimos todos los datos obtenidos en la consulta en la nueva fila
						_newSummaryRecord["WeekNumberColumn"] = row["WeekNumber"];
						// Identity fields are rewritten on every pass, so a reused row just
						// receives the same values again.
						_newSummaryRecord["EmpIDColumn"] = row["EmpID"];
						_newSummaryRecord["EmployeeNameColumn"] = row["EmpSurname"].ToString() + ", " + row["EmpName"].ToString();
						_newSummaryRecord["TypeOfRowColumn"] = PresenceControlForm_str_strReality;

						double hoursNight = 0;
						double hoursDiurn = 0;

						//Vamos a sacar los tiempos de trabajo terciarios realizados:
						DateTime dateWork = Convert.ToDateTime(row["WorkTime"].ToString());
						DateTime dateNight = Convert.ToDateTime(row["NightTime"].ToString());

						int day1 = dateWork.Day;
						int hour1 = dateWork.Hour;
						int minute1 = dateWork.Minute;
						int day2 = dateNight.Day;
						int hour2 = dateNight.Hour;
						int minute2 = dateNight.Minute;

						// The DateTime values encode durations: the day of the month minus one
						// counts whole days, and 1.0 - (60 - m)/60 equals m/60. For example, day 2
						// at 03:15 gives 24 + 3 + 0.25 = 27.25, and day 1 at 08:30 gives 8.5.
						// Seconds are ignored. hoursNight comes from WorkTime and hoursDiurn from
						// NightTime.
						hoursNight = (day1 - 1) * 24 + hour1 + (1.0 - ((60.0 - minute1) / 60.0));
						hoursDiurn = (day2 - 1) * 24 + hour2 + (1.0 - ((60.0 - minute2) / 60.0));
						hoursNight = Math.Round(hoursNight, 2);
						hoursDiurn = Math.Round(hoursDiurn, 2);

						// Sumamos los resultados a la fila:

						if (!blnExists)
						{
							_newSummaryRecord["LHoursColumn"] = 0;
							_newSummaryRecord["WHoursColumn"] = 0;
							_newSummaryRecord["OHoursColumn"] = 0;
							// hoursDiurn always goes to NHoursColumn, whatever the TypeOfDay.
							_newSummaryRecord["NHoursColumn"] = hoursDiurn; ;

						}
						else
						{
							// Accumulated sums are rounded to two decimals after each addition,
							// not only at the end.
							_newSummaryRecord["NHoursColumn"] = Math.Round(Convert.ToDouble(_newSummaryRecord["NHoursColumn"].ToString()) + hoursDiurn, 2);
						}

						// averiguamos el centro de trabajo del registro a tratar, si coincide con el de trabajo, o no.
						int intWorkCenterRow = Convert.ToInt32(row["workCenterID"].ToString());

						// TypeOfDay decides which of L, W or O receives hoursNight. Any other
						// value adds nothing to those columns and writes no day remark, although
						// hoursDiurn has already been counted above.
						switch (row["TypeOfDay"].ToString())
						{
							case "L":
								{
									_newSummaryRecord["LHoursColumn"] = Math.Round(Convert.ToDouble(_newSummaryRecord["LHoursColumn"].ToString()) + hoursNight, 2);
									using (new NHSession())
									{
										// The remark is appended only when the source row's center
										// differs from the form's center and hoursNight is
										// nonzero. An unset remark reads as an empty string
										// through DBNull.ToString, so the first line is written
										// without a leading newline.
										if (intWorkCenterRow != _workCenter.ID && hoursNight != 0)
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterLab;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											// double.ToString uses the current culture, so the
											// decimal separator in the remark follows the user's
											// settings.
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
							case "W":
								{
									// Weekend-type hours accumulate like the L case but use their
									// own remark text.
									_newSummaryRecord["WHoursColumn"] = Math.Round(Convert.ToDouble(_newSummaryRecord["WHoursColumn"].ToString()) + hoursNight, 2);
									if (intWorkCenterRow != _workCenter.ID && hoursNight != 0)
									{
										using (new NHSession())
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
							case "O":
								{
									// Holiday-type hours accumulate the same way, with the third
									// remark text.
									_newSummaryRecord["OHoursColumn"] = Math.Round(Convert.ToDouble(_newSummaryRecord["OHoursColumn"].ToString()) + hoursNight, 2);
									if (intWorkCenterRow != _workCenter.ID && hoursNight != 0)
									{
										using (new NHSession())
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterFest;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
						}



						// Night-column hours worked at another center get their own remark,
						// independent of TypeOfDay, placed after any day-type remark from the same
						// source row.
						if (hoursDiurn != 0 && intWorkCenterRow != _workCenter.ID)
						{
							//visualizamos que ha ido el usuario a otro sitio el el turno nocturno
							using (new NHSession())
							{
								// Se visualiza el centro _workCenter en el visor de resumen
								Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
								strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct;
								strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
								strCode = strCode.Replace("$HOURS$", hoursDiurn.ToString());
								if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
								{
									_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
								}
								else
									_newSummaryRecord["RemarksSummaryColumn"] = strCode;
							}
						}

						// Only new rows are added here; a reused row is already in the table and
						// has been edited in place.
						if (!blnExists)
							dtSummary.Rows.Add(_newSummaryRecord);
					}
					else
					{
						// nos saltamos la comprobación si es que aún no existe ninguna fila de resumen, y empezamos el proceso
						// de alta de la 1ª fila.
						_newSummaryRecord = dtSummary.NewRow();

						// Handles the very first source row with the same defaults, hour decoding
						// and remark texts as the new-row path above.
						_newSummaryRecord["WeekNumberColumn"] = row["WeekNumber"];
						_newSummaryRecord["EmpIDColumn"] = row["EmpID"];
						_newSummaryRecord["EmployeeNameColumn"] = row["EmpSurname"].ToString() + ", " + row["EmpName"].ToString();
						_newSummaryRecord["TypeOfRowColumn"] = PresenceControlForm_str_strReality;
						if (!string.IsNullOrEmpty(row["GenericJobName"].ToString()))
						{
							_newSummaryRecord["GenericFunctionColumn"] = row["GenericJobName"].ToString();
						}
						else
						{
							_newSummaryRecord["GenericFunctionColumn"] = PresenceControlForm_lbl_lblNoGenericJob;
						}

						double contractTime = Convert.ToDouble(row["NumTotalHoursInContract"].ToString());

						// Same belongs-to condition as the matching branch: this source row's
						// center and the form's center must both differ from the employee's
						// center.
						if (row["EmpWorkCenter"].ToString() != row["workCenterID"].ToString() && Convert.ToInt32(row["EmpWorkCenter"].ToString()) != _workCenter.ID)
						{

							// Observamos el centro de trabajo original de este empleado
							using (new NHSession())
							{
								rowEmployee = (new Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(row["EmpID"].ToString()));
								int intWkCenter = rowEmployee.WorkCenter.ID;

								Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWkCenter);
								string strCodBelongsTo = PresenceControlForm_str_strBelongsTo.Replace("$CENTER$", _workCenterEmployee.Name);
								_newSummaryRecord["RemarksSummaryColumn"] = strCodBelongsTo;
							}

						}




						// Contract hours are written after the remark lookup here; neither step
						// reads the other, so the order has no effect.
						_newSummaryRecord["HoursInContractColumn"] = contractTime;

						double hoursNight = 0;
						double hoursDiurn = 0;

						//Vamos a sacar los tiempos de trabajo terciarios realizados:
						DateTime dateWork = Convert.ToDateTime(row["WorkTime"].ToString());
						DateTime dateNight = Convert.ToDateTime(row["NightTime"].ToString());

						int day1 = dateWork.Day;
						int hour1 = dateWork.Hour;
						int minute1 = dateWork.Minute;
						int day2 = dateNight.Day;
						int hour2 = dateNight.Hour;
						int minute2 = dateNight.Minute;

						hoursNight = (day1 - 1) * 24 + hour1 + (1.0 - ((60.0 - minute1) / 60.0));
						hoursDiurn = (day2 - 1) * 24 + hour2 + (1.0 - ((60.0 - minute2) / 60.0));
						hoursNight = Math.Round(hoursNight, 2);
						hoursDiurn = Math.Round(hoursDiurn, 2);

						// Sumamos los resultados a la fila:
						_newSummaryRecord["LHoursColumn"] = 0;
						_newSummaryRecord["WHoursColumn"] = 0;
						_newSummaryRecord["OHoursColumn"] = 0;
						// hoursDiurn is already rounded, so the extra Math.Round leaves the value
						// unchanged.
						_newSummaryRecord["NHoursColumn"] = Math.Round(hoursDiurn, 2);

						// averiguamos el centro de trabajo del registro a tratar, si coincide con el de trabajo, o no.
						int intWorkCenterRow = Convert.ToInt32(row["workCenterID"].ToString());

						switch (row["TypeOfDay"].ToString())
						{
							case "L":
								{
									_newSummaryRecord["LHoursColumn"] = Math.Round(hoursNight, 2);
									// Unlike the matching branch, this remark is written even when
									// hoursNight is 0, as long as the source row belongs to
									// another center.
									if (intWorkCenterRow != _workCenter.ID)
									{
										using (new NHSession())
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterLab;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
							case "W":
								{
									_newSummaryRecord["WHoursColumn"] = Math.Round(hoursNight, 2);
									// Weekend-type remark for the first row, with the same
									// zero-hours difference as the L case above.
									if (intWorkCenterRow != _workCenter.ID)
									{
										using (new NHSession())
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterFinde;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
							case "O":
								{
									_newSummaryRecord["OHoursColumn"] = Math.Round(hoursNight, 2);
									// Holiday-type remark for the first row, with the same
									// zero-hours difference as the L case above.
									if (intWorkCenterRow != _workCenter.ID)
									{
										using (new NHSession())
										{
											// Se visualiza el centro _workCenter en el visor de resumen
											Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
											strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterFest;
											strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
											strCode = strCode.Replace("$HOURS$", hoursNight.ToString());
											if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
											{
												_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
											}
											else
												_newSummaryRecord["RemarksSummaryColumn"] = strCode;
										}
									}
								} break;
						}



						// The night remark keeps the nonzero-hours check in both branches.
						if (hoursDiurn != 0 && intWorkCenterRow != _workCenter.ID)
						{
							//visualizamos que ha ido el usuario a otro sitio el el turno nocturno
							using (new NHSession())
							{
								// Se visualiza el centro _workCenter en el visor de resumen
								Gen_AdministrationItem _workCenterEmployee = (new Gen_AdministrationItemDao()).GetEncryptedOrNot(intWorkCenterRow);
								strCode = PresenceControlForm_lbl_lblEmployeeInOtherCenterNoct;
								strCode = strCode.Replace("$CENTER$", _workCenterEmployee.Name);
								strCode = strCode.Replace("$HOURS$", hoursDiurn.ToString());
								if (!string.IsNullOrEmpty(_newSummaryRecord["RemarksSummaryColumn"].ToString()))
								{
									_newSummaryRecord["RemarksSummaryColumn"] = _newSummaryRecord["RemarksSummaryColumn"].ToString() + "\n" + strCode;
								}
								else
									_newSummaryRecord["RemarksSummaryColumn"] = strCode;
							}
						}

						// Añadimos la fila a la tabla
						dtSummary.Rows.Add(_newSummaryRecord);
					}

				}

				// En este punto ya se puede añadir un recálculo de cuáles son los totales de cada grupo semanal
				// Este control no segrega por centro de trabajo, porque si se ha picado fuera de horario se ha de mantener la
				// semana completa, aunque sea fuera de centro.
				foreach (DataRow row in dtSummary.Rows)
				{
					// Totals are computed once after every source row is folded, so they reflect
					// the final accumulated sums. EffectiveTotal adds another half of the O and N
					// hours: with L=30, W=0, O=4 and N=6, Total is 40 and EffectiveTotal is 40 + 2
					// + 3 = 45.
					double actual = 0.0;
					actual = Convert.ToDouble(row["LHoursColumn"].ToString())
							+ Convert.ToDouble(row["WHoursColumn"].ToString()) + Convert.ToDouble(row["OHoursColumn"].ToString())
							+ Convert.ToDouble(row["NHoursColumn"].ToString());
					row["TotalColumn"] = Math.Round(actual, 2);

					row["EffectiveTotalColumn"] = Math.Round(actual
														+ Convert.ToDouble(row["OHoursColumn"].ToString()) * 0.5
														+ Convert.ToDouble(row["NHoursColumn"].ToString()) * 0.5, 2);
				}

			}

			// The returned table has no rows when no calendar is set or the query returned
			// nothing, but it always carries the full column layout.
			Program.SetProgressBarValue(0.7);
			return dtSummary;
		}
	}
}
