using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using QualificationsAcceptEventArgs = Neo.forms.orh.tree.TreeDialog.QualificationsAcceptEventArgs;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
		#region Tabs & methods

		#region Qualifications tab

        /// <summary>
        /// Selection of new qualifications in the employee
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MDITree_QualificationsAccepted( object sender, QualificationsAcceptEventArgs e )
        {
			Log.Write( "EmployeeForm.MDITree_QualificactionsAccepted", Log.DEBUG );
            
            bool exists;
			R_Employee_Qualification empQual;
			UltraGridRow row;

            foreach ( Gen_AdministrationItem adm in e.SelectedQualificationsList )
            {
				// Each selected item is checked against every row, including rows flagged "X", so
				// a qualification marked for deletion cannot be selected again until the changes
				// are saved.
				exists = false;

				// Check if the qualification is already in the employee
				foreach (UltraGridRow gridRow in neoUltraGridQualifications.Rows)
				{
					empQual = (R_Employee_Qualification) gridRow.Cells["R_EmployeeQualification_Original"].Value;

					if (empQual.QualificationID == adm.ID)
					{
						exists = true;
						break;
					}
				}

                // The qualification is not in the employee. Add it to the grid!
                if (!exists)
                {
                    row = this.neoUltraGridQualifications.AddRow();
                    neoUltraGridQualifications.SetRowAddedImage(row);

					// Create the empQual object
					R_Employee_Qualification.DomainObjectID empQualID = new integradbaccess.Domain.R_Employee_Qualification.DomainObjectID(false, adm.ID, this._empleado.ID);
					R_Employee_Qualification newEmpQual = new R_Employee_Qualification(empQualID);

					// Save the empQual object 
					row.Cells["R_EmployeeQualification_Original"].Value = newEmpQual;

					// Activate the Qualification cell
					row.Cells["Qualification"].Activation = Activation.ActivateOnly;
					row.Cells["Qualification"].DroppedDown = false;
					row.Cells["Qualification"].Value = adm.Name;

					// Flag "A" rows are inserted on save, and they are removed directly from the
					// grid if deleted before saving.
					row.Cells["Flag"].Value = "A"; // new -> added
														
					this.SetQualificationsModified();
                }
            }

			// Autosizing once after the loop, not once per added row, keeps the widths fitted to
			// all the new rows.
			neoUltraGridQualifications.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
        }

		/// <summary>
		/// Click button of deletion of one or more rows
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteQualifications_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnDeleteQualifications_Click", Log.DEBUG);

			List<UltraGridRow> rowsList = this.neoUltraGridQualifications.GetSelectedRows();

			// Chapuza de doble click en la celda -> empieza la edición -> CellEnterEditMode
			_settingQualificationsData = true;

			if ((rowsList.Count > 0) 
					&& (DialogResult.Yes == NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
			{
				foreach (UltraGridRow row in rowsList)
				{
					string flag;

					flag = row.Cells["Flag"].Text;

					// Registry added now but deleted: we don't need to save to DB
					if (flag == "A")
					{
						row.Delete(false);
					}
					else
					{
						// Gray out the rows, i.e. give them a 'deleted' status.
						neoUltraGridQualifications.SetRowDeletedImage(row);
						// "X" rows stay visible but disabled, and the save loop deletes them from
						// the database.
						row.Cells["Flag"].Value = "X";

						foreach (UltraGridCell cell in row.Cells)
						{
							cell.Activation = Activation.Disabled;
						}

						// Commits the flag change to the bound DataTable so the save pass sees
						// "X".
						row.Update();
					}
				}

                // Marca
                this.SetQualificationsModified(); 
			}

			// Reset on every path, including when the user answers No or nothing is selected.
			_settingQualificationsData = false;
		}

		/// <summary>
		/// Click button of export the grid to excel
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnExportQualifications_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnExportQualifications_Click", Log.DEBUG);

			// Keeps the edit handlers inactive while the dialog and the export run.
			_settingQualificationsData = true;

			if (this.saveExcelDialog.ShowDialog(this) == DialogResult.OK)
			{
				Program.IncWaitCursor();

				try
				{
					this.neoUltraGridQualifications.ExportToExcel(this.saveExcelDialog.FileName);

					if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) 
							== DialogResult.Yes)
					{
						// The file is opened only if it exists after the export, so a write that
						// produced no file is not started.
						if (File.Exists(this.saveExcelDialog.FileName))
						{
							ProcessStartInfo StartInfo = new ProcessStartInfo();

							StartInfo.FileName = this.saveExcelDialog.FileName;
							Process.Start(StartInfo);
						}
					}	
				}
				catch 
				{
					NeoUtils.NeoMessage.ShowError(Program.AppName, this.EmployeeForm_strErrorExportToExcel);
				}

				Program.DecWaitCursor();
			}

            _settingQualificationsData = false;
		}
		
		// Check that the begin date is earlier than the end date; if not, cancel the update
		private void neoUltraGridQualifications_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
		{
			Log.Write(String.Format("EmployeeForm.neoUltraGridQualifications_beforeCellUpdateEvent: NewValue={0} OriginalValue={1}", e.Cell.Value.ToString(), e.Cell.OriginalValue.ToString()), Log.DEBUG);

			if (!_settingQualificationsData)
			{
				// Set before the checks so that cell writes from this handler re-enter with the
				// guard on and skip validation; it is cleared again at the end.
				_settingQualificationsData = true;

				String actStartDate = "";
				String actEndDate = "";
				
				switch (e.Cell.Column.Key)
				{
					#region BeginDate

					case "BeginDate":
					{
						// e.NewValue is cast to string here, so this handler assumes the date
						// editor hands over text; any other type throws before the comparison.
						if (!string.IsNullOrEmpty(e.NewValue.ToString()))
						{
							actStartDate = (string)e.NewValue;
						}
						
						if (!string.IsNullOrEmpty(actStartDate))
						{
							DateTime actBeginDateDT = Convert.ToDateTime(actStartDate);

							// An empty end date means the qualification is open, so no order check
							// is made.
							if (!string.IsNullOrEmpty(e.Cell.Row.Cells["EndDate"].Value.ToString())) 
							{
								actEndDate = e.Cell.Row.Cells["EndDate"].Value.ToString();
								// The begin date must be strictly earlier: an equal end date is
								// rejected here, while the EndDate branch below accepts equal
								// dates. For example, begin 01/03 and end 01/03 fails when the
								// begin date is edited but passes when the end date is edited.
								if (Convert.ToDateTime(actStartDate) >= Convert.ToDateTime(actEndDate))
								{
									NeoUtils.NeoMessage.Show(4, Program.AppName, "", this.EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
									e.Cancel = true;

									Log.Write("EmployeeForm.neoUltraGridQualifications_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
								}
							}
						}
						break;
					}

					#endregion

					#region EndDate

					case "EndDate":
					{
						if (!string.IsNullOrEmpty(e.NewValue.ToString())) 
						{
							actEndDate = (string)e.NewValue;
						}
						if (!string.IsNullOrEmpty(actEndDate) && !string.IsNullOrEmpty(e.Cell.Row.Cells["BeginDate"].Value.ToString()))
						{
							actStartDate = e.Cell.Row.Cells["BeginDate"].Value.ToString();
							// Only a begin date strictly later than the end date is rejected, so a
							// one-day qualification can be entered from this column.
							if (Convert.ToDateTime(actStartDate) > Convert.ToDateTime(actEndDate))
							{
								NeoUtils.NeoMessage.Show(4, Program.AppName, "", this.EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
								e.Cancel = true;

								Log.Write("EmployeeForm.neoUltraGridQualifications_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
							}
						}
						break;
					}	
					 
					#endregion
				}

				_settingQualificationsData = false;
			}
		}

		/// <summary>
		/// Init the qualifications tab
		/// </summary>
		private void InitializeQualificationsTab()
		{	
			Log.Write("EmployeeForm.InitializeQualificationsTab", Log.DEBUG);
			
			// Qualifications
            // Assign only one time, the items in the ValueList
            if (this._qualificationItems.ValueListItems.Count == 0)
            {
                // Add to all the items a blank space
                this._qualificationItems.ValueListItems.Add("", "");
            }
            // Status
            this._qualificationStatusItems.ValueListItems.Add("", "");
		}

		/// <summary>
		/// Set the info for the qualifications tab, getting the info from the database
		/// </summary>
		private void SetQualificationsTabData()
		{	
			Log.Write("EmployeeForm.SetQualificationsTabData", Log.DEBUG);
		
			_settingQualificationsData = true;

            // Autosize is turned off while the data source is replaced; FormatQualificationsList
            // resizes once at the end.
            neoUltraGridQualifications.AutoResizeColumns = false;
            neoUltraGridQualifications.DataSource = this.CreateDataTable_Qualifications();
			this.FormatQualificationsList();

			_settingQualificationsData = false;
		}

		/// <summary>
        /// Create the datatable with the matter
		/// </summary>
		/// <returns></returns>
		private DataTable CreateDataTable_Qualifications()
		{
			Log.Write("EmployeeForm.CreateDataTable_Qualifications", Log.DEBUG);

            List<R_Employee_Qualification> empQuals = new List<R_Employee_Qualification>();

            // The session stays open only while the list is loaded; each row opens its own session
            // again in AddDataToTable_Qualifications.
            using (new NHSession())
            {
				R_Employee_QualificationDao empQualDao = new R_Employee_QualificationDao();

				// Get the employee info, i.e. the objects to work with
				empQuals = empQualDao.ListEmployeeQualification(_empleado.ID, false, false);
            }

			DataTable table  = new DataTable();
			DataColumn column = new DataColumn();

			// Columns bound to the database. Add new at the end

			column.ColumnName = "Qualification";
			column.Caption = this.EmployeeForm_uGrid_neoUltraGridQualifications_column_NAME;
			table.Columns.Add(column);
		
			column = new DataColumn();
			column.ColumnName = "CentreName";
			column.Caption = this.EmployeeForm_uGrid_neoUltraGridQualifications_column_CENTER;
			table.Columns.Add(column);

			column = new DataColumn();
			column.ColumnName = "BeginDate";
			column.Caption = this.EmployeeForm_uGrid_neoUltraGridQualifications_column_BEGINDATE;
			table.Columns.Add(column);

			column = new DataColumn();
			column.ColumnName = "EndDate";
			column.Caption = this.EmployeeForm_uGrid_neoUltraGridQualifications_column_ENDDATE;
			table.Columns.Add(column);

			column = new DataColumn();
			column.ColumnName = "Status";
			column.Caption = this.EmployeeForm_uGrid_neoUltraGridQualifications_column_STATUS;
			table.Columns.Add(column);

			column = new DataColumn();
			column.ColumnName = "Observations";
			column.Caption = EmployeeForm_uGrid_neoUltraGridQualifications_column_REMARKS;
			table.Columns.Add(column);

			column = new DataColumn();
			column.ColumnName = "Flag";
			column.Caption = "Flag";
			table.Columns.Add(column);
			
			// Other columns
			column = new DataColumn();
			// The hidden column keeps the domain object itself, so saving works on the same
			// instance the row came from.
			column.DataType = typeof(R_Employee_Qualification);
			column.ColumnName = "R_EmployeeQualification_Original";
			table.Columns.Add(column);
			
			foreach (R_Employee_Qualification empQual in empQuals)
			{
				AddDataToTable_Qualifications(empQual, table);
			}

			return table;
		}

		/// <summary>
		/// Get the data about DataQualifications from the matter and add it to the datatable
		/// </summary>
		/// <param name="empQualification"></param>
		/// <param name="myTable"></param>
		private void AddDataToTable_Qualifications(R_Employee_Qualification empQualification, DataTable myTable) 
		{	
            Log.Write("EmployeeForm.AddDataToTable_Qualifications", Log.DEBUG);

            using (new NHSession())
            {
                DataRow row = myTable.NewRow();

                Gen_AdministrationItemDao admDao = new Gen_AdministrationItemDao();
                // Get the original value to save updates
                row["R_EmployeeQualification_Original"] = empQualification;
				// The name is looked up by ID through the DAO rather than taken from the loaded
				// reference.
				row["Qualification"] = admDao.GetEncryptedOrNot(empQualification.Qualification.ID).Name;
                row["CentreName"] = empQualification.CentreName;
                row["BeginDate"] = empQualification.BeginDate;
                row["EndDate"] = empQualification.EndDate;
				// A qualification without a status leaves the cell DBNull, which the save pass
				// reads as no status.
				if (empQualification.QualificationStatus != null)
				{
					row["Status"] = empQualification.QualificationStatus.ID;
				}
                row["Observations"] = empQualification.Remarks;
				// An empty flag means unchanged; only "A", "U" and "X" rows are written on save.
				row["Flag"] = ""; // unchanged
            
				myTable.Rows.Add(row);
            }
		}

		/// <summary>
		/// Format the grid
		/// </summary>
		private void FormatQualificationsList()
		{	
			Log.Write("EmployeeForm.FormatQualificationsList", Log.DEBUG);

			// Grouping is cleared first so that the formatting below works on a flat row list.
			neoUltraGridQualifications.Grid.DisplayLayout.ClearGroupByColumns();

            // Columns styles
            neoUltraGridQualifications.SetColumnsStyle(new string[] { "Status" }, ColumnStyle.DropDownList);
			neoUltraGridQualifications.SetColumnsStyle(new string[] { "BeginDate", "EndDate" }, ColumnStyle.DropDownCalendar);
            
            // Columns ValueLists
			neoUltraGridQualifications.SetColumnsValueList(new string[] { "Status" }, this._qualificationStatusItems);

            // Columns hidden
            neoUltraGridQualifications.SetHiddenColumns(new string[] { "Status", "R_EmployeeQualification_Original", "R_EmployeeQualification", "Flag" }, true);

            // Columnss Activation
            neoUltraGridQualifications.SetColumnsActivation(new string[] { "Qualification" }, Activation.ActivateOnly, true);

			// Format
			neoUltraGridQualifications.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            neoUltraGridQualifications.SetGroupByColumns(new string[] { "Observations", "Status", "BeginDate", "EndDate" }, false);
            neoUltraGridQualifications.ResetFilteredColumns();
            neoUltraGridQualifications.ResetMultilineColumns();

            // Columns VAlign
            neoUltraGridQualifications.SetColumnsVAlign(new string[] { "Qualification", "CentreName", "BeginDate", "EndDate", "Status", "Observations"}, VAlign.Middle);
            
			// Columns HAlign
            neoUltraGridQualifications.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, HAlign.Center);
			neoUltraGridQualifications.SetColumnsHAlign(new string[] { "Qualification", "CentreName", "Observations" }, HAlign.Left);

            // Max lengths
            neoUltraGridQualifications.Column("CentreName").MaxLength = 80;
            neoUltraGridQualifications.Column("Observations").MaxLength = 300;

            // Dates
            neoUltraGridQualifications.Column("BeginDate").MaxValue = Program.MAXDATE;
            neoUltraGridQualifications.Column("BeginDate").MinValue = Program.MINDATE;

            neoUltraGridQualifications.Column("EndDate").MaxValue = Program.MAXDATE;
            neoUltraGridQualifications.Column("EndDate").MinValue = Program.MINDATE;
            // Rows are sorted by end date, descending, when the tab is loaded.
            neoUltraGridQualifications.Column("EndDate").Band.SortedColumns.Add("EndDate", true);
    
            // Autoresize
			neoUltraGridQualifications.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
			neoUltraGridQualifications.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            neoUltraGridQualifications.SetMultilineColumns(new string[] { "Observations" }, 3);

			neoUltraGridQualifications.Grid.DisplayLayout.GroupByBox.Hidden = true;
		}

		/// <summary>
		/// Set the tab to modified
		/// </summary>
		private void SetQualificationsModified()
		{
			Log.Write("EmployeeForm.SetQualificationsModified", Log.DEBUG);

			this._qualificationsTabModified = true;
			// Change name to modified
			SetTabNameModified(this.ultraTabControl1.Tabs["QUALIFICATIONS"]);
			this.SetModified();
		}

        /// <summary>
        /// Update the qualifications depending of the value of Flag in the datagrid
        /// </summary>
		private void UpdateQualifications()
        {
            Log.Write("EmployeeForm.UpdateQualifications", Log.DEBUG);

			// Chapuzilla
			neoUltraGridQualifications.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                using (new NHSession())
                {
                    R_Employee_QualificationDao empQualDao = new R_Employee_QualificationDao();
                    R_Employee_Qualification empQual;

                    // Add, update, delete
                    foreach (UltraGridRow row in neoUltraGridQualifications.Rows)
                    {
                        // Rows with an empty flag, or any value other than A, U or X, are skipped.
                        switch (row.Cells["Flag"].Text)
                        {
                            #region Case related to add
                            
							case "A":    // Add
							{
								// Get the new qualification. Its key is (EmpID, QualificationID). 
								// Set also the good employeeID (for sp's)
								empQual = (R_Employee_Qualification)row.Cells["R_EmployeeQualification_Original"].Value;

								empQual.CentreName = row.Cells["CentreName"].Text;

								// An empty date cell may come back as DBNull or as an empty
								// string; both give a null date.
								if ((DBNull.Value.Equals(row.Cells["BeginDate"].Value)) || (String.IsNullOrEmpty(row.Cells["BeginDate"].Value.ToString())))
								{
									empQual.BeginDate = null;
								}
								else
								{
									empQual.BeginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
								}

								if ((DBNull.Value.Equals(row.Cells["EndDate"].Value)) || (String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString())))
								{
									empQual.EndDate = null;
								}
								else
								{
									empQual.EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);
								}
								if ((DBNull.Value.Equals(row.Cells["Status"].Value)) || (String.IsNullOrEmpty(row.Cells["Status"].Value.ToString())))
								{
									empQual.QualificationStatus = null;
								}
								else
								{
									// The status cell holds the ID of the administration item, and
									// this builds a reference from that ID only.
									empQual.QualificationStatus = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Status"].Value));
								}
								
								empQual.Remarks = row.Cells["Observations"].Text;
							   
								empQual.LastUpdate = DateTime.Now;
								empQual.IsDeleted = false;

								// A null result from Insert counts as failure. The exception stops
								// the loop, so the rows after it are not saved, while the rows
								// already written stay saved.
								if (empQualDao.Insert(empQual) == null)
								{
									Log.Write("EmployeeForm.UpdateQualifications: Adding qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.ERROR);
									throw new Exception(EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateQualifications: Added qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.DEBUG);
							}
							break;

							#endregion

							#region Case related to updating

							case "U":    // Update
							{
								// Get the new qualification. Its key is (EmpID, QualificationID). 
								// Set also the good employeeID (for sp's)
								empQual = (R_Employee_Qualification)row.Cells["R_EmployeeQualification_Original"].Value;

								empQual.CentreName = row.Cells["CentreName"].Text;

								if ((DBNull.Value.Equals(row.Cells["BeginDate"].Value)) || (String.IsNullOrEmpty(row.Cells["BeginDate"].Value.ToString())))
								{
									empQual.BeginDate = null;
								}
								else
								{
									empQual.BeginDate = Convert.ToDateTime(row.Cells["BeginDate"].Value);
								}

								if ((DBNull.Value.Equals(row.Cells["EndDate"].Value)) || (String.IsNullOrEmpty(row.Cells["EndDate"].Value.ToString())))
								{
									empQual.EndDate = null;
								}
								else
								{
									empQual.EndDate = Convert.ToDateTime(row.Cells["EndDate"].Value);
								}
								if ((DBNull.Value.Equals(row.Cells["Status"].Value)) || (String.IsNullOrEmpty(row.Cells["Status"].Value.ToString())))
								{
									empQual.QualificationStatus = null;
								}
								else
								{
									empQual.QualificationStatus = new Gen_AdministrationItem(Convert.ToInt32(row.Cells["Status"].Value));
								}

								empQual.Remarks = row.Cells["Observations"].Text;
								
								empQual.LastUpdate = DateTime.Now;        

								if (empQualDao.Update(empQual) == null)
								{
									Log.Write("EmployeeForm.UpdateQualifications: Updating qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.ERROR);
									throw new Exception(EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("DEBUG: EmployeeForm.UpdateQualifications: Updated qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.DEBUG);
							}
							break;

							#endregion
							
							#region Case related to delete

							// "X" rows were disabled when they were marked, so their domain object
							// still holds the loaded values.
							case "X":    // Delete
							{
								empQual = (R_Employee_Qualification)row.Cells["R_EmployeeQualification_Original"].Value;

								if (!empQualDao.Delete(empQual))
								{
									Log.Write("EmployeeForm.UpdateQualifications: Deleting qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.ERROR);
									throw new Exception(EmployeeForm_lbl_messageSaveError);
								}
								Log.Write("EmployeeForm.UpdateQualifications: Deleted qualifID=" + empQual.QualificationID.ToString() + " empID=" + empQual.ID.ToString(), Log.DEBUG);
							}
							break;

							#endregion
						}
                    }
                }
            }
            catch (Exception exc)
            {
                Log.Write("EmployeeForm.UpdateQualifications " + exc.ToString(), Log.ERROR);

                NeoUtils.NeoMessage.Show(1, Program.AppName, "", this.EmployeeForm_lbl_messageSaveError + ": " + this.EmployeeForm_uGrid_neoUltraGridQualifications_Header, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

			// Reloading from the database clears every flag and shows what was actually stored,
			// including after a partial failure.
			this.SetQualificationsTabData();
        }

		#endregion

		#region Language tab

		/// <summary>
		/// update Flag columna
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void Languages_afterCellUpdateEvent(object sender, CellEventArgs e)
		{
            Log.Write("EmployeeForm.Languages_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);

			if (!this._settingLanguagesData)
			{
				_settingLanguagesData = true;

				switch (e.Cell.Column.Key)
				{
					case "Language":
					case "Read":
					case "Write":
					case "Speak":
					case "Observations":
					{
						// If the registry doesn't include an 'added' image, show an updated image
						if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
						{
							// Set row as modified by flagging it and changing its icon
							this.neoUltraGridLanguage.SetRowModifiedImage(e.Cell.Row);
							e.Cell.Row.Cells["Flag"].Value = "U";
						}
                        this.SetLanguagesModified();
						
						neoUltraGridLanguage.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);						
						break;
					}	
				}

				_settingLanguagesData = false;
			}
		}
		
		/// <summary>
		/// Check if the user tries to add a new language to the employee a language that he already has
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void neoUltraGridLanguage_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
		{
			Log.Write(String.Format("EmployeeForm.neoUltraGridLanguages_beforeCellUpdateEvent: NewValue={0} OriginalValue={1}", e.Cell.Value.ToString(), e.Cell.OriginalValue.ToString()), Log.DEBUG);

			if (!this._settingLanguagesData)
			{
				_settingLanguagesData = true;

				switch (e.Cell.Column.Key)
				{
					case "Language":
					{
						// Check if the new language already exists
						foreach (UltraGridRow row in this.neoUltraGridLanguage.Rows)
						{
							// Don't check the row that will be modified, because if the cell value was empty the comparison
							// with an empty value returns true!
							if (e.Cell.Row.Index != row.Index)
							{
								// Compares the raw new value with the stored value of each other
								// row; the match uses their string forms.
								if (e.NewValue.ToString() == row.Cells["Language"].Value.ToString())
								{
									NeoUtils.NeoMessage.Show(4, Program.AppName, "", this.EmployeeForm_uGrid_neoUltraGridLanguage_LanguageAlreadyExists, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
									e.Cancel = true;
									Log.Write("EmployeeForm.neoUltraGridLanguage_beforeCellUpdateEvent: Idioma a añadir ya existe" + row.Cells["Language"].Text, Log.DEBUG);

									// Delete last registry, because if there is an error the change is cancelled but the last literals remains
									if (e.Cell.Row.Cells["Flag"].Text == "A")
									{
										e.Cell.Row.Delete(false);
									}
									break;
								}
							}
						}
						break;
					}	
				}
				_settingLanguagesData = false;
			}	
		}

		/// <summary>
		/// Chapuza tras reorganizar el código. Si el mismo idioma se ha puesto en dos campos distintos --> rompe el programa --> así no
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void neoUltraGridLanguage_clickDropDownElementEvent(object sender, CellEventArgs e)
		{
			switch (e.Cell.Column.Key)
			{
				case "Language":
				{
					// Check if the new language already exists
					foreach (UltraGridRow row in this.neoUltraGridLanguage.Rows)
					{
						// Don't check the row that will be modified, because if the cell value was empty the comparison
						// with an empty value returns true!
						if (e.Cell.Row.Index != row.Index)
						{
							// Same duplicate check as before the update, done on the displayed
							// text; on a match the row is deleted without a message.
							if (e.Cell.Text.ToString() == row.Cells["Language"].Text.ToString())
							{
								Log.Write("EmployeeForm.neoUltraGridLanguage_clickDropDownElementEvent: Idioma a añadir ya existe" + row.Cells["Language"].Text, Log.DEBUG);

								// Delete last registry, because if there is an error the change is cancelled but the last literals remains
								if (e.Cell.Row.Cells["Flag"].Text == "A")
								{
									e.Cell.Row.Delete(false);
								}
								break;
							}
						}
					}
					break;
				}	
			}
		}

		/// <summary>
		/// Add a new language. We have to remove the languages already selected
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnAddLanguage_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnAddLanguage_Click", Log.DEBUG);

			ValueListItem first = null;
			bool ok = true;

			// Find the first nonpicked language
			foreach (ValueListItem valueList in this._langItems.ValueListItems)
			{
				// ok ends up describing only the last row compared. An item that appears in an
				// earlier row can still be taken if a later row differs, because break happens
				// only when the match is the last row checked.
				foreach (UltraGridRow gridRow in this.neoUltraGridLanguage.Rows)
				{
					if (valueList.DataValue.ToString() == gridRow.Cells["Language"].Value.ToString())
					{
						// Already exists. Exit
						ok = false;
						break;
					}
					else
					{
						// Not in the list. Sotre for later userm  
						ok = true;
						
						// Store the first valuelist item to insert in the grid. Do it one time. 
						first = valueList;
					}
				}
				if (ok)
				{
					break;
				}
			}

			if (!ok)
			{
				NeoUtils.NeoMessage.Show(4, Program.AppName, "", this.EmployeeForm_uGrid_neoUltraGridLanguage_NoMoreLanguagesAvailables, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}

			// With no rows the inner loop never runs and first stays null, so the first list item
			// is taken here.
			if (this.neoUltraGridLanguage.Rows.Count == 0)
			{
				first = this._langItems.ValueListItems[0];
			}

			#region CREATE BLANK LANGUAGE

			// The guard keeps setting the cells of the new row from being treated as a user edit
			// or as a duplicate-language change.
			_settingLanguagesData = true;
            UltraGridRow row = this.neoUltraGridLanguage.AddRow();
			neoUltraGridLanguage.SetRowAddedImage(row);
			row.Cells["Language"].Activation = Activation.AllowEdit;
			row.Cells["Language"].Value = first.DataValue;
			// The dropdown opens at once so the user can change the proposed language.
			row.Cells["Language"].DroppedDown = true;
			row.Cells["Flag"].Value = "A";
			this.SetLanguagesModified();

			_settingLanguagesData = false;

			#endregion
		}

		/// <summary>
		/// Delete language
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDeleteLanguages_Click(object sender, EventArgs e)
		{
			Log.Write("EmployeeForm.btnDeleteLanguages_Click", Log.DEBUG);

			List<UltraGridRow> rowsList = this.neoUltraGridLanguage.GetSelectedRows();

			// Chapuza de doble click en la celda -> empieza la edición -> CellEnterEditMode
			_settingLanguagesData = true;

			if ((rowsList.Count > 0) 
				&& (DialogResult.Yes == NeoUtils.NeoMessage.Show(2, Program.AppName, "", this.EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
			{
				foreach (UltraGridRow row in rowsList)
				{
					string flag;

					flag = row.Cells["Flag"].Text;

					// Registry added now but deleted: we don't need to save to DB
					if (flag == "A")
					{
						row.Delete(false);
					}
					else
					{
						// Gray out the rows, i.e. give them a 'deleted' status.
						neoUltraGridLanguage.SetRowDeletedImage(row);
						// A language marked "X" stays in the grid and still counts as taken in
						// btnAddLanguage_Click.
						row.Cells["Flag"].Value = "X";

						foreach (UltraGridCell cell in row.Cells)
						{
							cell.Activation = Activation.Disabled;
						}

						row.Update();
					}
				}

                // Marca
                this.SetLanguagesModified(); 
			}

			_settingLanguagesData = false;
		}

		#endregion

		#endregion
	}
}
