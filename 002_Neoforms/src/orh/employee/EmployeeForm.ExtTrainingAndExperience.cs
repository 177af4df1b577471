/*
 * Keeps an employee's external training and external experience grids in step with the database.
 * Each row carries a hidden Flag cell: empty for rows as loaded, "A" for added, "U" for edited and
 * "X" for marked deleted. On the experience grid, the add and delete buttons and the cell-edit
 * handler set these flags and call SetExtExperienceModified. The two Update methods later walk the
 * rows inside an NHSession and insert, update or delete by flag. Edited and deleted rows reach the
 * database through the domain object kept in a hidden column of their row. The
 * _settingExtExperienceData field is raised around programmatic changes to the experience grid so
 * that its cell-update handlers ignore them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using IntegraDBAccess;
using IntegraDBAccess.Core;

using ZalnoTra;
using NeoUtils;

using integradbaccess;
using integradbaccess.util;
using integradbaccess.Domain;
using NHibernate.Criterion;
using integradbaccess.DataAccess;

namespace Neo.forms.orh.employee
{
	public partial class EmployeeForm : Form
	{
		#region EXPERIENCE EXTERNA
		/// <summary>
		/// Writes the external training grid back to the database row by row, choosing the action
		/// from each row's Flag cell. Rows with any other flag, including the empty flag of
		/// unchanged rows, are skipped. A failed DAO call throws, which stops the loop at that row
		/// and ends in a warning box. SetExtTrainingTabData runs after the try block whether or not
		/// saving succeeded.
		/// </summary>
		private void UpdateExtTraining()
		{
			Log.Write("EmployeeForm.UpdateExtTraining", Log.DEBUG);
			
			// Grouping is removed first because, while columns are grouped, the grid's top-level
			// Rows hold group-by rows rather than the data rows whose cells the loop reads.
			neoUltraGridExtTraining.Grid.DisplayLayout.ClearGroupByColumns();

			try
			{
				// All DAO calls for this grid share this one NHSession scope, which is opened once
				// for the whole loop.
				using (new NHSession())
				{
					foreach (UltraGridRow row in neoUltraGridExtTraining.Rows)
					{
						switch (row.Cells["Flag"].Text)
						{
							// An added row has no stored object, so a new record is built from its
							// cells.
							case "A":
								R_Employee_ExternalTrainAction.DomainObjectID rExtT_ID = new R_Employee_ExternalTrainAction.DomainObjectID(false);
								R_Employee_ExternalTrainAction rExtT = new R_Employee_ExternalTrainAction(rExtT_ID);
								rExtT.Name = row.Cells["Course"].Text;
								rExtT.CentreName = row.Cells["CentreName"].Text;
								// A DBNull or empty Date cell stores a null EndDate. Anything else
								// goes through Convert.ToDateTime, which throws on unparsable text
								// and so aborts the save through the catch below.
								if (DBNull.Value.Equals(row.Cells["Date"].Value) || String.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
								{
									rExtT.EndDate = null;
								}
								else
								{
									rExtT.EndDate = Convert.ToDateTime(row.Cells["Date"].Value);
								}
								// Hours is optional in the same way. A value such as 12.5 becomes
								// a Length of 12.5, while non-numeric text throws.
								if (DBNull.Value.Equals(row.Cells["Hours"].Value) || String.IsNullOrEmpty(row.Cells["Hours"].Value.ToString()))
								{
									rExtT.Length = null;
								}
								else
								{
									rExtT.Length = Convert.ToDouble(row.Cells["Hours"].Value);
								}
								rExtT.Remarks = row.Cells["Observations"].Text;
								// The owner is the employee shown by the form, referenced only by
								// ID through a new Orh_Emp_Employee.
								rExtT.Employee = new Orh_Emp_Employee(_empleado.ID);
								rExtT.IsDeleted = false;
								rExtT.LastUpdate = DateTime.Now;
								// The Training cell holds the ID of a Gen_AdministrationItem. An
								// empty cell means no knowledge area.
								if (DBNull.Value.Equals(row.Cells["Training"].Value) || String.IsNullOrEmpty(row.Cells["Training"].Value.ToString()))
								{
									rExtT.KnowledgeArea = null;
								}
								else
								{
									rExtT.KnowledgeArea = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Training"].Value));
								}

								R_Employee_ExternalTrainActionDao rExtTDao = new R_Employee_ExternalTrainActionDao();
								// A null result from Insert counts as failure. The exception
								// carries the form's save-error text and is caught below, so the
								// remaining rows are not processed.
								if (rExtTDao.Insert(rExtT) == null)
								{
									Log.Write("EmployeeForm.UpdateExtTraining: Adding extTrainID=" + rExtT.ExternalTrainID + " empID=" + rExtT.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtTraining: Added extTrainID=" + rExtT.ExternalTrainID + " empID=" + rExtT.Employee, Log.DEBUG);
				
								break;


							case "U":
								// Edited rows reuse the domain object that was loaded with the
								// grid, taken from the hidden ExternalTrainActions_Original cell,
								// and change it in place. Unlike the insert path, IsDeleted is
								// left as loaded.
								R_Employee_ExternalTrainAction rExtTToUpdate = (R_Employee_ExternalTrainAction)row.Cells["ExternalTrainActions_Original"].Value;
								rExtTToUpdate.Name = row.Cells["Course"].Text;
								rExtTToUpdate.CentreName = row.Cells["CentreName"].Text;
								if (DBNull.Value.Equals(row.Cells["Date"].Value) || String.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
								{
									rExtTToUpdate.EndDate = null;
								}
								else
								{
									rExtTToUpdate.EndDate = Convert.ToDateTime(row.Cells["Date"].Value);
								}
								if (DBNull.Value.Equals(row.Cells["Hours"].Value) || String.IsNullOrEmpty(row.Cells["Hours"].Value.ToString()))
								{
									rExtTToUpdate.Length = null;
								}
								else
								{
									rExtTToUpdate.Length = Convert.ToDouble(row.Cells["Hours"].Value);
								}
								rExtTToUpdate.Remarks = row.Cells["Observations"].Text;
								rExtTToUpdate.Employee = new Orh_Emp_Employee(_empleado.ID);
								if (DBNull.Value.Equals(row.Cells["Training"].Value) || String.IsNullOrEmpty(row.Cells["Training"].Value.ToString()))
								{
									rExtTToUpdate.KnowledgeArea = null;
								}
								else
								{
									rExtTToUpdate.KnowledgeArea = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Training"].Value));
								}
								rExtTToUpdate.LastUpdate = DateTime.Now;
								R_Employee_ExternalTrainActionDao rExtTDaoUpdate = new R_Employee_ExternalTrainActionDao();
								if (rExtTDaoUpdate.Update(rExtTToUpdate) == null)
								{
									Log.Write("EmployeeForm.UpdateExtTraining: Updating extTrainID=" + rExtTToUpdate.ExternalTrainID + " empID=" + rExtTToUpdate.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtTraining: Updated extTrainID=" + rExtTToUpdate.ExternalTrainID + " empID=" + rExtTToUpdate.Employee, Log.DEBUG);
								break;


							case "X":
								// Deleted rows hand the same stored object to Delete, and a false
								// result is treated as failure.
								R_Employee_ExternalTrainAction rExtTToDelete = (R_Employee_ExternalTrainAction)row.Cells["ExternalTrainActions_Original"].Value;
								R_Employee_ExternalTrainActionDao rExtTDaoDelete = new R_Employee_ExternalTrainActionDao();
								if (!rExtTDaoDelete.Delete(rExtTToDelete))
								{
									Log.Write("EmployeeForm.UpdateExtTraining: Deleting extTrainID=" + rExtTToDelete.ExternalTrainID + " empID=" + rExtTToDelete.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtTraining: Deleted extTrainID=" + rExtTToDelete.ExternalTrainID + " empID=" + rExtTToDelete.Employee, Log.DEBUG);
								break;
						}
					}
				}

			}
			catch (Exception ex)
			{
				// Any exception, whether from conversion, the DAO or the session, lands here. It
				// is logged with its stack trace, and the user sees the save-error text joined
				// with the grid's header.
				Log.Write("EmployeeForm.UpdateExtTraining " + ex.ToString(), Log.ERROR);
				NeoMessage.Show(
					NeoMessage.WARNING_BOX,
					Program.AppName,
					"",
					EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridExtTraining_Header,
					this,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
			}

			// Runs on success and on failure alike.
			SetExtTrainingTabData();
		}

		/// <summary>
		/// Saves the external experience grid as UpdateExtTraining saves its grid: "A" inserts,
		/// "U" updates and "X" deletes, and the grid is rebuilt from the database afterwards.
		/// </summary>
		private void UpdateExtExperience()
		{
			Log.Write("EmployeeForm.UpdateExtExperience", Log.DEBUG);

			neoUltraGridExtExperience.Grid.DisplayLayout.ClearGroupByColumns();

			try
			{
				using (new NHSession())
				{
					// One DAO instance serves every row, whereas the training loop creates one per
					// row.
					R_Employee_ExternalExperienceDao rExtExpDao = new R_Employee_ExternalExperienceDao();
					foreach (UltraGridRow row in neoUltraGridExtExperience.Rows)
					{
						R_Employee_ExternalExperience rExtExp;
						switch (row.Cells["Flag"].Text)
						{
							case "A":
								// An added row gets a new record, which is filled by
								// SetExtExperienceFromRow and marked not deleted before the
								// insert.
								rExtExp = new R_Employee_ExternalExperience(new R_Employee_ExternalExperience.DomainObjectID(false));
								SetExtExperienceFromRow(rExtExp, row);
								rExtExp.IsDeleted = false;
								if (rExtExpDao.Insert(rExtExp) == null)
								{
									Log.Write("EmployeeForm.UpdateExtExperience: Adding extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtExperience: Added extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.DEBUG);
								break;

							case "U":
								// The original object stored with the row is overwritten from the
								// cells and then passed to Update.
								rExtExp = (R_Employee_ExternalExperience)row.Cells["R_Employee_ExternalExperience_Original"].Value;
								SetExtExperienceFromRow(rExtExp, row);
								if (rExtExpDao.Update(rExtExp) == null)
								{
									Log.Write("EmployeeForm.UpdateExtExperience: Updating extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtExperience: Updated extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.DEBUG);
								break;

							case "X":
								// A row marked "X" deletes its stored original object. Its cell
								// values are not read.
								rExtExp = (R_Employee_ExternalExperience)row.Cells["R_Employee_ExternalExperience_Original"].Value;
								if (!rExtExpDao.Delete(rExtExp))
								{
									Log.Write("EmployeeForm.UpdateExtExperience: Deleting extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.ERROR);
									throw new Exception(this.EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateExtExperience: Deleted extExpID=" + rExtExp.ExternalExperienceID + " empID=" + rExtExp.Employee, Log.DEBUG);
								break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write("EmployeeForm.UpdateExtExperience " + ex.ToString(), Log.ERROR);
				NeoMessage.Show(
					NeoMessage.WARNING_BOX,
					Program.AppName,
					"",
					EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridExtExperience_Header,
					this,
					MessageBoxButtons.OK,
					MessageBoxDefaultButton.Button1);
			}

			SetExtExperienceTabData();
		}

		/// <summary>
		/// Copies the row's cells to the record, the reverse of AddDataToTable_ExtExperience. Empty
		/// list and date cells are stored as null.
		/// </summary>
		private void SetExtExperienceFromRow(R_Employee_ExternalExperience rExtExp, UltraGridRow row)
		{
			// The list cells hold Gen_AdministrationItem IDs as text. A cell value of 7, for
			// example, becomes an item created with ID 7, and an empty cell clears the reference.
			rExtExp.ProfessionalArea = IsEmptyCell(row, "ProfArea") ? null : new Gen_AdministrationItem(Convert.ToInt32(row.Cells["ProfArea"].Value));
			rExtExp.Sector = IsEmptyCell(row, "Sector") ? null : new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Sector"].Value));
			rExtExp.Function = IsEmptyCell(row, "Function") ? null : new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Function"].Value));
			rExtExp.EnterpriseName = row.Cells["Organization"].Text;
			rExtExp.JobName = row.Cells["Job"].Text;
			// The dates are read back through Convert.ToDateTime, so the text the table holds for
			// Begin and End is parsed here. Unparsable text throws into UpdateExtExperience's
			// catch.
			rExtExp.BeginDate = IsEmptyCell(row, "Begin") ? (DateTime?)null : Convert.ToDateTime(row.Cells["Begin"].Value);
			rExtExp.EndDate = IsEmptyCell(row, "End") ? (DateTime?)null : Convert.ToDateTime(row.Cells["End"].Value);
			rExtExp.Country = row.Cells["Country"].Text;
			rExtExp.Remarks = row.Cells["Details"].Text;
			// Every save assigns the record to the current employee and stamps LastUpdate with
			// local time.
			rExtExp.Employee = new Orh_Emp_Employee(_empleado.ID);
			rExtExp.LastUpdate = DateTime.Now;
		}

		/// <summary>
		/// Returns true when the cell holds DBNull or a value whose text is empty, which covers
		/// both nulls from loading and cleared editors.
		/// </summary>
		private static bool IsEmptyCell(UltraGridRow row, string key)
		{
			return DBNull.Value.Equals(row.Cells[key].Value) || String.IsNullOrEmpty(row.Cells[key].Value.ToString());
		}

		#region GRID EVENTS
		/// <summary>
		/// Marks an unchanged row as edited after the user changes one of the listed columns, then
		/// flags the tab and the form as modified. The guard is raised during the handler, so
		/// writing the Flag cell, which raises this event again, does nothing on the nested call.
		/// The same guard makes the handler ignore changes made while loading and by the button
		/// handlers.
		/// </summary>
		private void ExtExperience_afterCellUpdateEvent(object sender, CellEventArgs e)
		{
			Log.Write("EmployeeForm.ExtExperience_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value, Log.DEBUG);

			if (!_settingExtExperienceData)
			{
				_settingExtExperienceData = true;

				if (e.Cell.Column.Key == "Sector" ||
					e.Cell.Column.Key == "Organization" ||
					e.Cell.Column.Key == "Function" ||
					e.Cell.Column.Key == "Job" ||
					e.Cell.Column.Key == "Begin" ||
					e.Cell.Column.Key == "End" ||
					e.Cell.Column.Key == "Details" ||
					e.Cell.Column.Key == "Country")
				{
					// Only an empty flag becomes "U". An "A" row stays an insert and an "X" row
					// stays a delete, although the tab is still marked modified for them.
					if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
					{
						neoUltraGridExtExperience.SetRowModifiedImage(e.Cell.Row);
						e.Cell.Row.Cells["Flag"].Value = "U";
					}
					SetExtExperienceModified();
					// Column widths are refit to the visible rows, since the new value may be
					// wider.
					this.neoUltraGridExtExperience.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
				}
				_settingExtExperienceData = false;
				
			}
		}

		/// <summary>
		/// Checks a Begin or End edit against the other date of the same row before the grid
		/// accepts it. Setting e.Cancel keeps the cell's previous value. The guard is released in
		/// finally, so an exception from a bad date cannot leave it raised.
		/// </summary>
		private void neoUltraGridExtExperience_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
		{
			Log.Write("EmployeeForm.neoUltraGridExtExperience_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue + " NewValue=" + e.Cell.Value, Log.DEBUG);

			if (!_settingExtExperienceData)
			{
				_settingExtExperienceData = true;
				try
				{

				string strBeginDate = "";
				string strEndDate = "";
				switch (e.Cell.Column.Key)
				{
					case "Begin":
						// An empty new value leaves strBeginDate empty, and the next line then
						// lets the edit through unchecked.
						if (!String.IsNullOrEmpty(e.NewValue.ToString())) strBeginDate = (string)e.NewValue;
						if (String.IsNullOrEmpty(strBeginDate)) break;
						// The result is discarded. The call only makes unparsable text throw
						// before any comparison.
						Convert.ToDateTime(strBeginDate);
						// With no End date there is nothing to compare against.
						if (String.IsNullOrEmpty(e.Cell.Row.Cells["End"].Value.ToString())) break;
						strEndDate = e.Cell.Row.Cells["End"].Value.ToString();
						// A Begin on or after the row's End is refused, so equal dates are
						// rejected when editing Begin.
						if (Convert.ToDateTime(strBeginDate) >= Convert.ToDateTime(strEndDate))
						{
							NeoMessage.Show(
											NeoMessage.INFO_BOX,
											Program.AppName,
											"",
											EmployeeForm_lbl_StartDateGreaterEndDateMessage,
											this,
											MessageBoxButtons.OK,
											MessageBoxDefaultButton.Button1);
							e.Cancel = true;
							Log.Write("EmployeeForm.neoUltraGridExtExperience_beforeCellUpdateEvent: Message BeginDate>EndDate", Log.DEBUG);
						}
						break;

					case "End":
						if (!String.IsNullOrEmpty(e.NewValue.ToString())) strEndDate = (string)e.NewValue;
						// The End edit is checked only when both the new End and the row's Begin
						// are non-empty.
						if (!String.IsNullOrEmpty(strEndDate) && !String.IsNullOrEmpty(e.Cell.Row.Cells["Begin"].Value.ToString()))
						{
							strBeginDate = e.Cell.Row.Cells["Begin"].Value.ToString();
							// Only an End strictly before Begin is refused here. An End equal to
							// Begin passes this check.
							if (Convert.ToDateTime(strBeginDate) > Convert.ToDateTime(strEndDate))
							{
								NeoMessage.Show(
												NeoMessage.INFO_BOX,
												Program.AppName,
												"",
												EmployeeForm_lbl_StartDateGreaterEndDateMessage,
												this,
												MessageBoxButtons.OK,
												MessageBoxDefaultButton.Button1);
								e.Cancel = true;
								Log.Write("EmployeeForm.neoUltraGridExtExperience_beforeCellUpdateEvent: Message BeginDate>EndDate", Log.DEBUG);
							}
						}
						break;
				}
				}
				finally
				{
					_settingExtExperienceData = false;
				}
			}
		}

		#endregion GRID EVENTS

		#region BUTTON EVENTS
		/// <summary>
		/// Adds a row only when at least one real professional area exists.
		/// InitializeExtExperienceTab puts a single blank item into an empty list, so a list
		/// holding only that blank entry counts as empty.
		/// </summary>
		private void btnAddExtExperience_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnAddExtExperience_Click", Log.DEBUG);

			if (_profAreaItems.ValueListItems.Count == 0)
			{
				NeoMessage.ShowInfo(Program.AppName, EmployeeForm_str_strMustDefineExtExpAdmItems);
				return;
			}
			else if (_profAreaItems.ValueListItems.Count == 1 &&
					  String.IsNullOrEmpty(_profAreaItems.ValueListItems[0].DataValue.ToString()))
			{
				NeoMessage.ShowInfo(Program.AppName, EmployeeForm_str_strMustDefineExtExpAdmItems);
				return;
			}

			// The guard is raised so that the cell values written below are ignored by the
			// cell-update handlers.
			_settingExtExperienceData = true;
			UltraGridRow newRow = neoUltraGridExtExperience.AddRow();
			neoUltraGridExtExperience.SetRowAddedImage(newRow);
			// FormatExtExpList makes the whole ProfArea column activate-only. This cell is opened
			// for editing so that a new row can pick its area, while loaded rows cannot change
			// theirs.
			newRow.Cells["ProfArea"].Activation = Infragistics.Win.UltraWinGrid.Activation.AllowEdit;
			newRow.Cells["ProfArea"].DroppedDown = true;
			// The first list item is preselected, so a new row never starts with an empty area.
			newRow.Cells["ProfArea"].Value = _profAreaItems.ValueListItems[0].DataValue;
			// "A" tells UpdateExtExperience to insert this row, and tells the delete button to
			// drop it from the grid outright.
			newRow.Cells["Flag"].Value = "A";

			SetExtExperienceModified();
			_settingExtExperienceData = false;
		}

		/// <summary>
		/// Asks once for all selected rows, then handles each one by its flag. Nothing happens when
		/// no row is selected or the user answers No.
		/// </summary>
		private void btnDeleteExtExperience_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnDeleteExtExperience_Click", Log.DEBUG);

			_settingExtExperienceData = true;
			List<UltraGridRow> selectedRows = neoUltraGridExtExperience.GetSelectedRows();
			if (selectedRows.Count > 0)
			{
				if (DialogResult.Yes == NeoMessage.Show(
					NeoMessage.QUESTION_BOX,
					Program.AppName,
					"",
					EmployeeForm_uGrid_confirmDeleteMessage,
					this,
					MessageBoxButtons.YesNo,
					MessageBoxDefaultButton.Button1))
				{
					foreach (UltraGridRow row in selectedRows)
					{
						switch (row.Cells["Flag"].Text)
						{
							// A row added since the last load has no database record, so it is
							// removed from the grid without a prompt and never reaches
							// UpdateExtExperience.
							case "A":
								row.Delete(false);
								break;

							// Any other row stays visible, flagged "X" and locked against editing
							// until the save deletes its stored record. A "U" row also becomes
							// "X", so its edits are not written.
							default:
								neoUltraGridExtExperience.SetRowDeletedImage(row);  // DELETE image in Grid
								row.Cells["Flag"].Value = "X";
								foreach (UltraGridCell cell in row.Cells)
								{
									cell.Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
								}
								// Update commits the pending cell changes to the bound DataTable
								// row.
								row.Update();
								break;
						}
					}
					SetExtExperienceModified();

				}
			}
			_settingExtExperienceData = false;
		}

		/// <summary>
		/// Exports the grid to the chosen file and offers to open it. Opening hands the file name
		/// to Process.Start, which launches the program the system associates with that file.
		/// </summary>
		private void btnExportExtExperience_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnExportExtExperience_Click", Log.DEBUG);

			_settingExtExperienceData = true;
			// Cancelling the dialog skips the export entirely.
			if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				Program.IncWaitCursor();
				try
				{
					neoUltraGridExtExperience.ExportToExcel(saveExcelDialog.FileName);

					if ((NeoMessage.Show(
						NeoMessage.QUESTION_BOX,
						Program.AppName,
						"",
						EmployeeForm_uGrid_confirmOpenExcelFile,
					 this,
						MessageBoxButtons.YesNo,
						MessageBoxDefaultButton.Button1)) == DialogResult.Yes)
					{
						if (System.IO.File.Exists(saveExcelDialog.FileName))
						{
							Process m_process = new Process();
							m_process.StartInfo.FileName = saveExcelDialog.FileName;
							m_process.Start();
						}
					}
				}
				catch
				{
					// Any failure while exporting or opening ends in a generic error message, and
					// the exception itself is not logged.
					NeoMessage.ShowError(Program.AppName, this.EmployeeForm_strErrorExportToExcel);
				}
				// This call sits after the try/catch, so the wait-cursor count drops on both
				// paths.
				Program.DecWaitCursor();
			}
			_settingExtExperienceData = false;
		}
		#endregion BUTTON EVENTS

		#region INIT
		/// <summary>
		/// Prepares the value lists. Professional area gets a blank item only when it is empty, and
		/// btnAddExtExperience_Click treats that lone blank item as no areas defined. Sector and
		/// function get a blank item unconditionally, so those optional cells can be left empty and
		/// map back to null.
		/// </summary>
		private void InitializeExtExperienceTab()
		{
			Log.Write("EmployeeForm.InitializeExtExperienceTab", Log.DEBUG);

			if (_profAreaItems.ValueListItems.Count == 0)
			{
				_profAreaItems.ValueListItems.Add("", "");
			}

			_sectorItems.ValueListItems.Add("", "");
			_profFunctionItems.ValueListItems.Add("", "");
		}

		#endregion INIT

		#region DATA

		/// <summary>
		/// Rebuilds the grid from the database and reformats it. The guard stays raised throughout,
		/// so cell updates raised while binding are ignored by the handlers. Every reloaded row
		/// starts again with an empty flag.
		/// </summary>
		private void SetExtExperienceTabData()
		{
			Log.Write("EmployeeForm.SetExtExperienceTabData", Log.DEBUG);

			_settingExtExperienceData = true;

			// Automatic column sizing is turned off here, and FormatExtExpList sizes the columns
			// once after formatting.
			this.neoUltraGridExtExperience.AutoResizeColumns = false;
			this.neoUltraGridExtExperience.DataSource = CreateDataTable_ExtExperience();

			FormatExtExpList();

			_settingExtExperienceData = false;
		}

		/// <summary>
		/// Loads the employee's external experience records in a short NHSession and builds the
		/// table the grid binds to, one row per record. Every column except the hidden original one
		/// holds strings, DataColumn's default type. As a result, IDs and dates sit in the grid as
		/// text that SetExtExperienceFromRow converts back.
		/// </summary>
		private DataTable CreateDataTable_ExtExperience()
		{
			Log.Write("EmployeeForm.CreateDataTable_ExtExperience", Log.DEBUG);

			List<R_Employee_ExternalExperience> rElementList = new List<R_Employee_ExternalExperience>();
			using (new NHSession())
			{
				R_Employee_ExternalExperienceDao rElementDao = new R_Employee_ExternalExperienceDao();
				rElementList = rElementDao.ListByEmployee(_empleado.ID, false, false);
			}
			DataTable myTable = new DataTable();

			DataColumn workCol = new DataColumn();
			workCol.ColumnName = "ProfArea";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_NAME;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Sector";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_SECTOR;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Organization";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_COMPANY;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Function";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_FUNCTION;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.DataType = System.Type.GetType("System.String");
			workCol.ColumnName = "Job";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_JOB;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Begin";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_BEGINDATE;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.DataType = System.Type.GetType("System.String");
			workCol.ColumnName = "End";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_ENDDATE;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Country";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_COUNTRY;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Details";
			workCol.Caption = EmployeeForm_uGrid_neoUltraGridExtExperience_column_REMARKS;
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.ColumnName = "Flag";		// Identifica si el registro es nuevo, ha sido modificado o borrado
			workCol.Caption = "Flag";
			myTable.Columns.Add(workCol);

			workCol = new DataColumn();
			workCol.DataType = typeof(R_Employee_ExternalExperience);		// Guardar la versión original de la relación
			workCol.ColumnName = "R_Employee_ExternalExperience_Original";
			myTable.Columns.Add(workCol);

			foreach (R_Employee_ExternalExperience rExtExp in rElementList)
			{
				AddDataToTable_ExtExperience(rExtExp, myTable);
			}

			return myTable;
		}

		/// <summary>
		/// Copies one record into a new table row, the reverse of SetExtExperienceFromRow. List
		/// references are stored by ID and left empty when null. The record itself goes into the
		/// hidden column that the update and delete paths later use.
		/// </summary>
		private void AddDataToTable_ExtExperience(R_Employee_ExternalExperience rExtExp, DataTable myTable)
		{
			Log.Write("EmployeeForm.AddDataToTable_ExtExperience", Log.DEBUG);

			DataRow newRow = myTable.NewRow();

			newRow["R_Employee_ExternalExperience_Original"] = rExtExp;
			if (rExtExp.ProfessionalArea != null)
			{
				newRow["ProfArea"] = rExtExp.ProfessionalArea.ID;
			}
			if (rExtExp.Sector != null)
			{
				newRow["Sector"] = rExtExp.Sector.ID;
			}
			if (rExtExp.Function != null)
			{
				newRow["Function"] = rExtExp.Function.ID;
			}
			newRow["Organization"] = rExtExp.EnterpriseName;
			newRow["Job"] = rExtExp.JobName;
			newRow["Begin"] = rExtExp.BeginDate;
			newRow["End"] = rExtExp.EndDate;
			newRow["Country"] = rExtExp.Country;
			newRow["Details"] = rExtExp.Remarks;
			// Loaded rows start with an empty flag, which the cell-edit handler turns into "U".
			newRow["Flag"] = "";

			myTable.Rows.Add(newRow);
		}
		#endregion DATA

		#region FORMAT

		/// <summary>
		/// Sets up the bound columns. Sector, Function and Country are hidden from view, but
		/// SetExtExperienceFromRow still reads and saves them. The three list columns become
		/// drop-down lists bound to their value lists, and the two dates use calendar editors.
		/// </summary>
		private void FormatExtExpList()
		{
			Log.Write("EmployeeForm.FormatExtExpList", Log.DEBUG);

			this.neoUltraGridExtExperience.Grid.DisplayLayout.ClearGroupByColumns();

			neoUltraGridExtExperience.SetHiddenColumns(new string[] { "Sector", "Function", "Country", "R_Employee_ExternalExperience_Original","Flag" },
												true);

			neoUltraGridExtExperience.SetColumnsStyle(new string[] { "ProfArea", "Sector", "Function" },
											Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);

			neoUltraGridExtExperience.SetColumnsValueList(new string[] { "ProfArea" },
												_profAreaItems);

			neoUltraGridExtExperience.SetColumnsValueList(new string[] { "Sector" },
												_sectorItems);

			neoUltraGridExtExperience.SetColumnsValueList(new string[] { "Function" },
												_profFunctionItems);

			neoUltraGridExtExperience.SetColumnsStyle(new string[] { "Begin", "End" },
														Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar);

			// ProfArea is activate-only on every row, and btnAddExtExperience_Click reopens it on
			// new rows only.
			neoUltraGridExtExperience.SetColumnsActivation(new string[] { "ProfArea" },
												 Infragistics.Win.UltraWinGrid.Activation.ActivateOnly,
												 true);

			neoUltraGridExtExperience.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

			neoUltraGridExtExperience.SetGroupByColumns(new string[] { "Organization", "Job", "Begin", "End", "Details" }, false);
			neoUltraGridExtExperience.ResetMultilineColumns();
			neoUltraGridExtExperience.SetColumnsVAlign(new string[] { "ProfArea","Organization","Job","Begin","End" },Infragistics.Win.VAlign.Middle);

			neoUltraGridExtExperience.SetColumnsHAlign(new string[] { "ProfArea", "Organization", "Job", "Details" },
												Infragistics.Win.HAlign.Left);

			neoUltraGridExtExperience.SetColumnsHAlign(new string[] { "Begin", "End" },
												Infragistics.Win.HAlign.Center);


			// These limits cap how much text users can type into each text cell.
			neoUltraGridExtExperience.Column("Organization").MaxLength = 50;
			neoUltraGridExtExperience.Column("Job").MaxLength = 150;
			neoUltraGridExtExperience.Column("Country").MaxLength = 100;
			neoUltraGridExtExperience.Column("Details").MaxLength = 800;

			// Calendar input is confined to the range Program.MINDATE to Program.MAXDATE.
			neoUltraGridExtExperience.Column("Begin").MaxValue = Program.MAXDATE;
			neoUltraGridExtExperience.Column("Begin").MinValue = Program.MINDATE;

			neoUltraGridExtExperience.Column("End").MaxValue = Program.MAXDATE;
			neoUltraGridExtExperience.Column("End").MinValue = Program.MINDATE;

			this.neoUltraGridExtExperience.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

			this.neoUltraGridExtExperience.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
			
			neoUltraGridExtExperience.SetFilteredColumns(new string[] { "Organization", "Job", "Begin", "End", "Details" }, false);
			neoUltraGridExtExperience.SetMultilineColumns(new string[] { "Details"}, 3);

		
		}

		#endregion

		/// <summary>
		/// Records that the experience tab has unsaved changes, marks the tab's caption and flags
		/// the whole form as modified. The add button, the confirmed delete and the cell-edit
		/// handler call it.
		/// </summary>
		void SetExtExperienceModified()
		{
			Log.Write("EmployeeForm.SetExtExperienceModified", Log.DEBUG);

			_extExperienceTabModified = true;
			SetTabNameModified(ultraTabControl1.Tabs["EXTEXPERIENCE"]);
			SetModified();
		}
		#endregion EXPERIENCE EXTERNA

	}
}
