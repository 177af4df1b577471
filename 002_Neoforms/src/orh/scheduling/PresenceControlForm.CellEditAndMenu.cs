/*
 * Controls which cells of the presence grid may be edited and writes accepted edits to the
 * database. Before a cell enters edit mode, the view, the column, the row's status, the user type
 * (0 or 1) and the user's calendars decide whether the edit is cancelled. After a cell is updated,
 * remarks and extra day or night hours are validated and then updated, inserted or deleted through
 * DAOs inside an NHSession. The `_settingData` flag stops the handler's own writes to cells from
 * being processed again. The remaining handlers export the grid to Excel and pass fixed hour
 * amounts from a context menu to `EditScheduleRealityFromCMenu`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using ZalnoTra;

namespace Neo.forms.orh.scheduling
{
	public partial class PresenceControlForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cancels updates by view: in the summary view only the extra hours column may change, and
		/// in the table view a remarks change is undone unless the row is in process.
		/// </summary>
		private void neoUltraGrid1_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e)
		{
			integradbaccess.util.Log.Write("PresenceControlForm.neoUltraGrid1_beforeCellUpdateEvent()");

			//ReadsDetail
			if (_selectedView == TABLE_VIEW)
			{
				if (System.Convert.ToString(e.Cell.Column.Key).Equals("RemarksColum"))
				{
					if (!e.Cell.Row.Cells["StatusColumn"].Value.ToString().Equals(_inProcess))
					{
						e.Cell.Row.Cells["RemarksColumn"].Value = "";
						e.Cancel = true;
					}
				}
			}
				//DaysXMonthView
			else if (_selectedView == TABLE_SUMMARY_VIEW)
			{
				// Every column except "ExtraHoursColumn" is read-only in the summary view.
				if (!System.Convert.ToString(e.Cell.Column.Key).Equals("ExtraHoursColumn"))
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Decides whether the active cell may enter edit mode by setting e.Cancel. The first block
		/// covers remarks and extra day or night hours, and the second covers the money and hours
		/// to pay in the two extra-hours views; a cancel in one block is not undone by the other.
		/// </summary>
		private void neoUltraGrid1_beforeCellEnterEditModeEvent(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("RemarksColumn") ||
				System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("ExtraDayHoursColumn") ||
				System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("ExtraNightHoursColumn"))
			{
				int iCalendar;
				// Read once here and used by the Planning check, the per-user calendar rules and
				// the remarks rules below.
				string sState = ((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString();
				//No se puede modificar nada en estos estados.

				if (sState == _planning)
				{
					// Rows in the Planning state are locked for all three columns, whatever the
					// user type.
					e.Cancel = true;
					return;
				}

				//Not planning calendars can't be modified by a person with planning calendars.
				if (_typeOfUser == 0)
				{
					// An empty calendar id skips the calendar checks, so the row falls through to
					// the remarks or date rules.
					if (!string.IsNullOrEmpty(((UltraGrid)sender).ActiveCell.Row.Cells["CalendarIDColumn"].Value.ToString()))
					{
						iCalendar = System.Convert.ToInt32(((UltraGrid)sender).ActiveCell.Row.Cells["CalendarIDColumn"].Value.ToString());
						// For user type 0, a calendar outside `_userCalendars` blocks only
						// remarks, while a calendar in the list blocks all three columns for
						// rotation employees.
						if (!_userCalendars.Contains(iCalendar))
						{
							if (System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("RemarksColumn"))
							{
								e.Cancel = true;
								return;
							}
						}
						else
						{
							if (System.Convert.ToInt32(((UltraGrid)sender).ActiveCell.Row.Cells["EmployeeTypeColumn"].Value) == (int)EnumEmployeesType.Rotation)
							{
								e.Cancel = true;
								return;
							}
						}
					}
				}

				//Rules for Remarks cell.
				if (System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("RemarksColumn"))
				{
					// User type 0 is blocked in the Planning, Verified and Sent states, and user
					// type 1 only in Planning; any other user type has no remarks restriction
					// here.
					if (_typeOfUser == 0)
					{
						//Person with planning calendar can't edit remarks in states Planning, Sent or Verified
						if (sState == _planning || sState == _verified || sState == _sent)
						{
							e.Cancel = true;
						}
					}
						//Supervision user can't edit remarks if they say Planning.
					else if (_typeOfUser == 1)
					{
						if (sState == _planning)
						{
							e.Cancel = true;
						}
					}
				}
				else
				{
					//The PresenceControl's rule: all extra hours cell can't be edited when it's next month.
					DateTime oDate = System.Convert.ToDateTime((((UltraGrid)sender).ActiveCell.Row.Cells["DateColumn"].Value).ToString());
					// Only the month numbers are compared. For example, with today in March, a row
					// dated 10 February is locked and a row dated 31 March is editable.
					if (oDate.Month != DateTime.Today.Month)
					{
						e.Cancel = true;
					}
				}
			}

			//Extra Hours cell's can't be edited when it's next month.
			if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW)
			{
				// The month is read from "MonthColumn" rather than "DateColumn", and the same
				// month check applies before the per-status rules.
				if (System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("MoneyToPayColumn") ||
					System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("HoursToPayColumn"))
				{
					DateTime oDate = System.Convert.ToDateTime((((UltraGrid)sender).ActiveCell.Row.Cells["MonthColumn"].Value).ToString());
					if (oDate.Month != DateTime.Today.Month)
					{
						e.Cancel = true;
					}
					else
					{
						//El que planifica no puede cambiar este campo en este estado para este calendario.
						if (_typeOfUser == 0)
						{
							// "E" and "V" are the status letters that the after-update handler
							// stores for sent and verified records.
							if (((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString() == "E" ||
								((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString() == "V")
							{
								e.Cancel = true;
							}
						}
						//El supervisor no puede cambiar este campo en este estado para este calendario.
						else if (_typeOfUser == 1)
						{
							// User type 1 is blocked only when the row has status "V", so it can
							// still edit sent ("E") rows.
							if (((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString() == "V")
							{
								e.Cancel = true;
							}
						}
					}
				}
			}
			else if (_selectedView == TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS)
			{
				// Same as the view above but without a rule for user type 1, so that user type is
				// limited only by the month check.
				if (System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("MoneyToPayColumn") ||
					System.Convert.ToString(((UltraGrid)sender).ActiveCell.Column.Key).Equals("HoursToPayColumn"))
				{
					DateTime oDate = System.Convert.ToDateTime((((UltraGrid)sender).ActiveCell.Row.Cells["MonthColumn"].Value).ToString());
					if (oDate.Month != DateTime.Today.Month)
					{
						e.Cancel = true;
					}
					else
					{
						//El que planifica no puede cambiar este campo en este estado para este calendario.
						if (_typeOfUser == 0)
						{
							if (((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString() == "E" ||
								((UltraGrid)sender).ActiveCell.Row.Cells["StatusColumn"].Value.ToString() == "V")
							{
								e.Cancel = true;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes an accepted remarks or extra-hours edit to the database, resetting the cell to
		/// 0.0 and showing a message when the value is rejected.
		/// </summary>
		private void neoUltraGrid1_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			integradbaccess.util.Log.Write("PresenceControlForm.neoUltraGrid1_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString());

			bool bDelete = false;
			// Guards against re-entry: writing e.Cell.Value below can raise this event again, and
			// the flag turns that nested call into a no-op. Every early return clears it first.
			if (!_settingData)
			{
				_settingData = true;
				string sColName = e.Cell.Column.Key;

				if (sColName == "RemarksColumn")
				{
					// Remarks are saved only for rows that are in process or sent; any other state
					// shows a message instead.
					if ((e.Cell.Row.Cells["StatusColumn"].Value.ToString() == _inProcess) ||
						(e.Cell.Row.Cells["StatusColumn"].Value.ToString() == _sent))
					{
						string sRemarks = e.Cell.Value.ToString();
						int iEmpID = System.Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value.ToString());
						int iWkCalendar = System.Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value.ToString());
						DateTime dDate = System.Convert.ToDateTime((e.Cell.Row.Cells["DateColumn"].Value).ToString());

						// The session wraps the DAO calls so that the load and the updates run in
						// one session.
						using (IntegraDBAccess.Core.NHSession oSession = new IntegraDBAccess.Core.NHSession())
						{
							// Obtengo todas las fichadas para ese empleado/dia/calendario
							List<Orh_Sch_EmployeeScheduleReality> lstScheduleReality =
								(new Orh_Sch_EmployeeScheduleRealityDao()).ListByEmployeeByDateRangeByWorkingCalendar(iEmpID, dDate, dDate, iWkCalendar);

							// y les modifico las observaciones.
							foreach (Orh_Sch_EmployeeScheduleReality oScheduleReality in lstScheduleReality)
							{
								// The same remarks text is copied to every clock record of that
								// employee, day and calendar.
								oScheduleReality.Remarks = sRemarks;
								(new Orh_Sch_EmployeeScheduleRealityDao()).Update(oScheduleReality);
							}
						}
					}
					else
					{
						NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strEditingNotAllowed);
					}
				}
				else if (sColName == "ExtraDayHoursColumn" ||
					sColName == "ExtraNightHoursColumn")
				{
					bool bNoInsert = false;
					// Si es sin definir se borra
					string sNewHours = e.Cell.Value.ToString();
					// Status stored with the hours: user type 1 always writes 'V'. Otherwise it
					// follows the row status (sent 'E', in process 'C', verified 'V'), and any
					// other status keeps the default 'C'.
					char statusLetter = 'C';
					if (_typeOfUser == 1) // Soy Superv_
						statusLetter = 'V';
					else if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() == _sent)
						statusLetter = 'E';
					else if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() == _inProcess)
						statusLetter = 'C';
					else if (e.Cell.Row.Cells["StatusColumn"].Value.ToString() == _verified)
						statusLetter = 'V';

					// Esto lo hacen porque el sistema viejo los autocompletaba con ceros y puede ser que esté todo el sistema sucio.
					double dNewHours = 0;
					// An empty cell counts as 0, which leads to the clearing or delete path below.
					if (!string.IsNullOrEmpty(sNewHours))
						dNewHours = System.Convert.ToDouble(sNewHours);

					if (dNewHours < 0)
					{
						NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strInvalidHour);
						e.Cell.Value = 0.0;
						_settingData = false;
						return;
					}

					// The other hours column is read so the sum of day and night hours can be
					// checked against the row total.
					string sOtherHours;
					if (sColName == "ExtraDayHoursColumn")
						sOtherHours = (e.Cell.Row.Cells["ExtraNightHoursColumn"].Value).ToString();
					else
						sOtherHours = (e.Cell.Row.Cells["ExtraDayHoursColumn"].Value).ToString();

					double otherHoursTypeNotNull = 0;
					if (!string.IsNullOrEmpty(sOtherHours))
						otherHoursTypeNotNull = System.Convert.ToDouble(sOtherHours);
					// Fin del Parche.

					if (!string.IsNullOrEmpty((e.Cell.Row.Cells["TotalHoursColumn"].Value).ToString()))
					{
						double hoursTotal = System.Convert.ToDouble((e.Cell.Row.Cells["TotalHoursColumn"].Value).ToString());
						// Example: total 8, new day hours 6, existing night hours 3 gives 9 > 8,
						// so the edit is rejected and the cell is set to 0.0.
						if (hoursTotal < (dNewHours + otherHoursTypeNotNull))
						{
							NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strTooManyExtraHours);
							e.Cell.Value = 0.0;
							_settingData = false;
							return;
						}
					}
					else
					{
						// With no total hours on the row, no extra hours are accepted at all.
						NeoUtils.NeoMessage.ShowInfo("", PresenceControlForm_str_strTooManyExtraHours);
						e.Cell.Value = 0.0;
						_settingData = false;
						return;
					}

					int iEmpID = System.Convert.ToInt32(e.Cell.Row.Cells["EmpIDColumn"].Value.ToString());
					int iWkCalendar = System.Convert.ToInt32(e.Cell.Row.Cells["CalendarIDColumn"].Value.ToString());
					DateTime dDate = System.Convert.ToDateTime((e.Cell.Row.Cells["DateColumn"].Value).ToString());

					using (IntegraDBAccess.Core.NHSession oSession = new IntegraDBAccess.Core.NHSession())
					{
						List<Orh_Sch_ExtraHoursToPay> lstExtraHours =
							(new Orh_Sch_ExtraHoursToPayDao()).ListByEmployeeByDateRangeByWorkingCalendar(
							iEmpID, dDate, dDate, iWkCalendar);

						// Existing records for the employee, day and calendar are updated or
						// deleted, and a new record is inserted only when none exist.
						if (lstExtraHours != null)
						{
							if (lstExtraHours.Count > 0)
							{
								bNoInsert = true;
							}
							else
							{
								bNoInsert = false;
							}
						}
						else
						{
							bNoInsert = false;
						}

						if (bNoInsert)
						{
							// Setting hours stamps the new status letter, while clearing them
							// leaves the status unchanged.
							foreach (Orh_Sch_ExtraHoursToPay oExtraHours in lstExtraHours)
							{
								if (sColName == "ExtraDayHoursColumn")
								{
									//Update.
									if (dNewHours != 0)
									{
										oExtraHours.DayHoursToPay = dNewHours;
										oExtraHours.Status = statusLetter;
									}
									else
									{
										// Clearing day hours deletes the record only when night
										// hours are also missing or zero; otherwise the record
										// stays with its day hours set to zero.
										oExtraHours.DayHoursToPay = 0;
										// Clearing day hours deletes the record only when night
										// hours are missing or zero; otherwise the record stays
										// with day hours of zero.
										if ((!oExtraHours.NightHoursToPay.HasValue) || (oExtraHours.NightHoursToPay.Value == 0))
										{
											//Delete.
											bDelete = true;
										}
									}
								}
								else if (sColName == "ExtraNightHoursColumn")
								{
									if (dNewHours != 0)
									{
										oExtraHours.NightHoursToPay = dNewHours;
										oExtraHours.Status = statusLetter;
									}
										//Delete.
									else
									{
										oExtraHours.NightHoursToPay = 0;
										// Mirror of the day-hours rule: cleared night hours delete
										// the record only if day hours are missing or zero.
										if ((!oExtraHours.DayHoursToPay.HasValue) || (oExtraHours.DayHoursToPay.Value == 0))
										{
											bDelete = true;
										}
									}
								}

								if (!bDelete)
									(new Orh_Sch_ExtraHoursToPayDao()).Update(oExtraHours);
								else
									(new Orh_Sch_ExtraHoursToPayDao()).Delete(oExtraHours);
							}
						}
						else
						{
							// A zero value with no existing record writes nothing.
							if (dNewHours != 0)
							{
								//Insert.
								Orh_Sch_ExtraHoursToPay oExtraHours = new Orh_Sch_ExtraHoursToPay();
								// The employee and calendar entities are loaded by id so the new
								// record refers to them.
								oExtraHours.Employee = (new Orh_Emp_EmployeeDao()).Load(iEmpID);
								oExtraHours.WorkingCalendar = (new Orh_Hol_WorkingCalendarDao()).Load(iWkCalendar);
								oExtraHours.DayDate = dDate;
								oExtraHours.Status = statusLetter;
								if (sColName == "ExtraDayHoursColumn")
									oExtraHours.DayHoursToPay = dNewHours;
								else if (sColName == "ExtraNightHoursColumn")
									oExtraHours.NightHoursToPay = dNewHours;

								(new Orh_Sch_ExtraHoursToPayDao()).Insert(oExtraHours);
							}
						}
					}
				}
				// Cleared only after a full pass; the rejection branches clear it themselves
				// before returning.
				_settingData = false;
			}
		}

		/// <summary>
		/// Saves the grid to the chosen file, then optionally opens it.
		/// </summary>
		private void neoUltraGrid1_exportToExcelEvent(object sender, EventArgs e)
		{
			Log.Write("PresenceControlForm.neoUltraGrid1_exportToExcelEvent");
			if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The wait cursor brackets only the export, not the question that follows.
				Program.IncWaitCursor();
				neoUltraGrid1.ExportToExcel(saveExcelDialog.FileName);
				Program.DecWaitCursor();
				if (NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, "", "", PresenceControlForm_str_strExportToExcelMessage,
					this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					// The file is opened by starting a process on its path, which uses the program
					// associated with that file type.
					if (File.Exists(saveExcelDialog.FileName))
					{
						// Open excel file  
						Process process = new Process();
						process.StartInfo.FileName = saveExcelDialog.FileName;
						process.Start();
					}
				}
			}
		}

		/// <summary>
		/// Each context-menu item passes the first selected cell, that cell's value converted to
		/// double, and its own fixed amount (0, 0.25, 0.5, 0.75 or 1.0) to
		/// `EditScheduleRealityFromCMenu`; nothing happens when no cell is selected.
		/// </summary>
		private void cMenuItem0_Click(object sender, EventArgs e)
		{
			double extraHour = 0.0;
			if ((neoUltraGrid1.Grid.Selected != null) &&
				(neoUltraGrid1.Grid.Selected.Cells != null) &&
				(neoUltraGrid1.Grid.Selected.Cells.Count > 0))
			{
				EditScheduleRealityFromCMenu(neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(neoUltraGrid1.Grid.Selected.Cells[0].Value), extraHour);
			}
		}

		private void cMenuItem025_Click(object sender, EventArgs e)
		{
			// Same as the 0.0 item, with 0.25 as the amount.
			double extraHour = 0.25;
			if ((neoUltraGrid1.Grid.Selected != null) &&
				(neoUltraGrid1.Grid.Selected.Cells != null) &&
				(neoUltraGrid1.Grid.Selected.Cells.Count > 0))
			{
				EditScheduleRealityFromCMenu(neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(neoUltraGrid1.Grid.Selected.Cells[0].Value), extraHour);
			}
		}

		private void cMenuItem05_Click(object sender, EventArgs e)
		{
			// Same as the 0.0 item, with 0.50 as the amount.
			double extraHour = 0.50;
			if ((neoUltraGrid1.Grid.Selected != null) &&
				(neoUltraGrid1.Grid.Selected.Cells != null) &&
				(neoUltraGrid1.Grid.Selected.Cells.Count > 0))
			{
				EditScheduleRealityFromCMenu(neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(neoUltraGrid1.Grid.Selected.Cells[0].Value), extraHour);
			}
		}

		private void cMenuItem075_Click(object sender, EventArgs e)
		{
			// Same as the 0.0 item, with 0.75 as the amount.
			double extraHour = 0.75;
			if ((neoUltraGrid1.Grid.Selected != null) &&
				(neoUltraGrid1.Grid.Selected.Cells != null) &&
				(neoUltraGrid1.Grid.Selected.Cells.Count > 0))
			{
				EditScheduleRealityFromCMenu(neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(neoUltraGrid1.Grid.Selected.Cells[0].Value), extraHour);
			}
		}

		private void cMenuItem1_Click(object sender, EventArgs e)
		{
			// Same as the 0.0 item, with 1.0 as the amount.
			double extraHour = 1.0;
			if ((neoUltraGrid1.Grid.Selected != null) &&
				(neoUltraGrid1.Grid.Selected.Cells != null) &&
				(neoUltraGrid1.Grid.Selected.Cells.Count > 0))
			{
				EditScheduleRealityFromCMenu(neoUltraGrid1.Grid.Selected.Cells[0], Convert.ToDouble(neoUltraGrid1.Grid.Selected.Cells[0].Value), extraHour);
			}
		}
	}
}
