using System;

namespace Neo.forms.orh.employee {

    partial class EmployeeForm : global::System.Windows.Forms.Form {

        // ##### FilesProfessionalTabPage #####

        private void FilesProfessional_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.FilesProfessional_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), integradbaccess.util.Log.DEBUG);
            if (!_settingFilesProfessionalData) {
                _settingFilesProfessionalData = true;
                switch (e.Cell.Column.Key) {
                    case "Status":
                    case "FileName":
                    case "Size":
                    case "Description":
                    case "LastUpdate":
                        // Set Flag
                        if (e.Cell.Row.Cells["Flag"].Value.Equals("")) {
                            neoUltraGridFilesProfessional.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetFilesProfessionalModified();
                        neoUltraGridFilesProfessional.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
                        break;
                }
                _settingFilesProfessionalData = false;
            }
        }

        private void btnViewFilesProfessional_Click(object sender, System.EventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.btnViewFilesProfessional_Click", integradbaccess.util.Log.DEBUG);
            try {
                using (new IntegraDBAccess.Core.NHSession()) {
                    global::System.Collections.Generic.List<Infragistics.Win.UltraWinGrid.UltraGridRow> sRows = neoUltraGridFilesProfessional.GetSelectedRows();
                    if (sRows.Count > 0) {
                        foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in sRows) {
                            if (Row.Cells["Flag"].Text != "A") {
                                integradbaccess.Domain.Orh_Emp_EmployeeFile file = (integradbaccess.Domain.Orh_Emp_EmployeeFile)Row.Cells["EmployeeFiles_Original"].Value;
                                string path = global::System.IO.Path.Combine(global::System.IO.Path.GetTempPath(), global::System.IO.Path.GetFileName(file.Name));
                                global::System.IO.FileStream fileStream = new global::System.IO.FileStream(path, global::System.IO.FileMode.Create, global::System.IO.FileAccess.Write);
                                integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao fileDao = new integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao();
                                integradbaccess.Domain.Orh_Emp_EmployeeFile fileBytes = fileDao.Load(new integradbaccess.Domain.Orh_Emp_EmployeeFile.DomainObjectID(file.FileID, false));
                                fileStream.Write(fileBytes.File, 0, fileBytes.File.Length);
                                fileStream.Close();

                                if (global::System.IO.File.Exists(path)) {
                                    // Try "open as" first, then fall back to the default application
                                    bool openWithError = false;
                                    try {
                                        global::System.Diagnostics.Process.Start(new global::System.Diagnostics.ProcessStartInfo(path) { Verb = "openas" });
                                    } catch {
                                        openWithError = true;
                                    }
                                    if (openWithError) {
                                        try {
                                            global::System.Diagnostics.ProcessStartInfo psi = new global::System.Diagnostics.ProcessStartInfo(path);
                                            global::System.Diagnostics.Process.Start(psi);
                                        } catch {
                                            NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch {
                NeoUtils.NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorOpenExcel);
            }
        }

        private void btnAddFileProfessional_Click(object sender, System.EventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.btnAddFileProfessional_Click", integradbaccess.util.Log.DEBUG);
            _settingFilesProfessionalData = true;
            if (openFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                string sPath = openFileDialog.FileName;
                try {
                    // Check size
                    global::System.IO.FileStream fileStream = new global::System.IO.FileStream(sPath, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read);
                    int iFileSize = (int)fileStream.Length;
                    fileStream.Close();

                    // Set file info
                    integradbaccess.Domain.Orh_Emp_EmployeeFile newFile = new integradbaccess.Domain.Orh_Emp_EmployeeFile();
                    double res = (double)iFileSize / (double)1024;
                    // Leave a margin (round up to the next integer)
                    if (res > iFileSize / 1024) {
                        newFile.Size = iFileSize / 1024 + 1;
                    } else {
                        newFile.Size = iFileSize / 1024;
                    }
                    newFile.LastUpdate = global::System.DateTime.Now;
                    newFile.Name = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                    newFile.Type = 'P';

                    // Set GRID
                    Infragistics.Win.UltraWinGrid.UltraGridRow Row = neoUltraGridFilesProfessional.AddRow();
                    neoUltraGridFilesProfessional.SetRowAddedImage(Row);
                    Row.Cells["FilePath"].Value = sPath;
                    Row.Cells["FileName"].Value = openFileDialog.FileName.Substring(openFileDialog.FileName.LastIndexOf("\\") + 1);
                    Row.Cells["Description"].Value = "";
                    Row.Cells["Size"].Value = newFile.Size + " KB";
                    Row.Cells["LastUpdated"].Value = global::System.DateTime.Now;
                    Row.Cells["Status"].Value = _fileProfessionalStatusItems.ValueListItems[0].DataValue;
                    Row.Cells["EmployeeFiles_Original"].Value = newFile;
                    Row.Cells["Flag"].Value = "A";
                    // Restore non editable columns after adding.
                    neoUltraGridFilesProfessional.SetColumnsActivation(new string[] { "Filename", "Size", "LastUpdated" }, Infragistics.Win.UltraWinGrid.Activation.NoEdit, true);
                    Row.Selected = false;
                    Row.Cells["Description"].Activate();

                    // Set modified
                    SetFilesProfessionalModified();
                    neoUltraGridFilesProfessional.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
                } catch (global::System.Exception ex) {
                    integradbaccess.util.Log.Write("EmployeeForm.btnAddFileProfessional_Click: " + ex.ToString(), integradbaccess.util.Log.ERROR);
                }
            }
            _settingFilesProfessionalData = false;
        }

        private void btnDeleteFilesProfessional_Click(object sender, System.EventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.btnDeleteFilesProfessional_Click", integradbaccess.util.Log.DEBUG);
            _settingFilesProfessionalData = true;
            global::System.Collections.Generic.List<Infragistics.Win.UltraWinGrid.UltraGridRow> sRows = neoUltraGridFilesProfessional.GetSelectedRows();
            if ((sRows.Count > 0)
                    && (System.Windows.Forms.DialogResult.Yes == NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1))) {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow sRow in sRows) {
                    switch (sRow.Cells["Flag"].Text) {
                        // Delete Row which was added in this moment
                        case "A":
                            sRow.Delete(false);
                            break;
                        // Mark Row as deleted
                        default:
                            neoUltraGridFilesProfessional.SetRowDeletedImage(sRow);
                            sRow.Cells["Flag"].Value = "X";
                            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in sRow.Cells) {
                                cell.Activation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                            }
                            sRow.Update();
                            SetFilesProfessionalModified();
                            break;
                    }
                }
            }
            _settingFilesProfessionalData = false;
        }

        private void btnExportFilesProfessional_Click(object sender, System.EventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.btnExportFilesProfessional_Click", integradbaccess.util.Log.DEBUG);
            _settingFilesProfessionalData = true;
            if (saveExcelDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK) {
                Program.IncWaitCursor();
                try {
                    // Export Excel
                    neoUltraGridFilesProfessional.ExportToExcel(saveExcelDialog.FileName);

                    // Show created file
                    if ((NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                            && (global::System.IO.File.Exists(saveExcelDialog.FileName))) {
                        global::System.Diagnostics.Process excelPr = new System.Diagnostics.Process();
                        excelPr.StartInfo.FileName = saveExcelDialog.FileName;
                        excelPr.Start();
                    }
                } catch {
                    NeoUtils.NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            _settingFilesProfessionalData = false;
        }

        private void neoUltraGridFilesProfessional_rowDoubleClickEvent(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e) {
            btnViewFilesProfessional_Click(null, null);
        }

        private void InitializeFilesProfessionalTab() {
            integradbaccess.util.Log.Write("EmployeeForm.InitializeFilesProfessionalTab", integradbaccess.util.Log.DEBUG);
            _fileProfessionalStatusItems = new Infragistics.Win.ValueList();
            _fileProfessionalStatusItems.ValueListItems.Add('P', EmployeeForm_uGrid_neoUltraGridFiles_lblPublic);
            _fileProfessionalStatusItems.ValueListItems.Add('V', EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate);
            _fileProfessionalStatusItems.ValueListItems.Add("", "");
        }

        private void SetFilesProfessionalTabData() {
            integradbaccess.util.Log.Write("EmployeeForm.SetFilesProfessionalTabData", integradbaccess.util.Log.DEBUG);
            _settingFilesProfessionalData = true;

            neoUltraGridFilesProfessional.AutoResizeColumns = false;
            neoUltraGridFilesProfessional.DataSource = CreateDataTable_FilesProfessional();
            FormatFilesProfessionalList();

            _settingFilesProfessionalData = false;
        }

        private global::System.Data.DataTable CreateDataTable_FilesProfessional() {
            integradbaccess.util.Log.Write("EmployeeForm.CreateDataTable_FilesProfessional", integradbaccess.util.Log.DEBUG);
            global::System.Collections.Generic.List<integradbaccess.Domain.Orh_Emp_EmployeeFile> rFilesProfessional = new global::System.Collections.Generic.List<integradbaccess.Domain.Orh_Emp_EmployeeFile>();
            using (new IntegraDBAccess.Core.NHSession()) {
                integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao rFilesDao = new integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao();
                rFilesProfessional = rFilesDao.GetFilesWithoutContent(this._empleado.ID);
            }

            global::System.Data.DataTable myTable = new global::System.Data.DataTable();
            global::System.Data.DataColumn myCol;

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "FileName";
            myCol.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "Size";
            myCol.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "LastUpdated";
            myCol.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "Description";
            myCol.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "Status";
            myCol.Caption = EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "FilePath";
            myCol.Caption = "";
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.ColumnName = "Flag";
            myCol.Caption = "Flag";
            myTable.Columns.Add(myCol);

            myCol = new global::System.Data.DataColumn();
            myCol.DataType = typeof(integradbaccess.Domain.Orh_Emp_EmployeeFile);
            myCol.ColumnName = "EmployeeFiles_Original";
            myTable.Columns.Add(myCol);

            foreach (integradbaccess.Domain.Orh_Emp_EmployeeFile rFiles in rFilesProfessional) {
                if (rFiles.SectionType == 'X'
                        && rFiles.SectionType != null
                        && rFiles.IsNotConsolidated == false) {
                    if (((rFiles.IsDeleted != null)
                                && (rFiles.IsDeleted == false))
                            || (rFiles.IsDeleted == null)) {
                        AddDataToTable_FilesProfessional(rFiles, myTable);
                    }
                }
            }
            return myTable;
        }

        private void AddDataToTable_FilesProfessional(integradbaccess.Domain.Orh_Emp_EmployeeFile rFiles, global::System.Data.DataTable myTable) {
            global::System.Data.DataRow myNewRow = myTable.NewRow();
            myNewRow["EmployeeFiles_Original"] = rFiles;
            myNewRow["FileName"] = rFiles.Name;
            myNewRow["Description"] = rFiles.Desc;
            myNewRow["Size"] = rFiles.Size + " KB";
            myNewRow["LastUpdated"] = rFiles.LastUpdate;
            if (rFiles.Type != null) {
                myNewRow["Status"] = rFiles.Type;
            }
            myNewRow["Flag"] = "";
            myTable.Rows.Add(myNewRow);
        }

        private void FormatFilesProfessionalList() {
            integradbaccess.util.Log.Write("EmployeeForm.FormatFilesProfessionalList", integradbaccess.util.Log.DEBUG);
            // Ungroup
            neoUltraGridFilesProfessional.Grid.DisplayLayout.ClearGroupByColumns();

            // Hidden columns
            neoUltraGridFilesProfessional.SetHiddenColumns(new string[] {"Flag","EmployeeFiles","EmployeeFiles_Original","FilePath","Status"}, true);

            // List combos - Set items, fill data, format editor style and extend column width
            neoUltraGridFilesProfessional.SetColumnsStyle(new string[] { "Status" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            neoUltraGridFilesProfessional.SetColumnsValueList(new string[] { "Status" }, _fileProfessionalStatusItems);

            // Editing activation
            neoUltraGridFilesProfessional.SetColumnsActivation(new string[] { "Size", "LastUpdated" }, Infragistics.Win.UltraWinGrid.Activation.NoEdit, true);

            neoUltraGridFilesProfessional.Grid.DisplayLayout.Override.FixedRowIndicator = Infragistics.Win.UltraWinGrid.FixedRowIndicator.None;
            neoUltraGridFilesProfessional.Grid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;

            // Multiline
            neoUltraGridFilesProfessional.ResetMultilineColumns();

            // Align
            neoUltraGridFilesProfessional.SetColumnsVAlign(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, Infragistics.Win.VAlign.Middle);
            neoUltraGridFilesProfessional.SetColumnsHAlign(new string[] { "Filename", "Description", "Size" }, Infragistics.Win.HAlign.Left);
            neoUltraGridFilesProfessional.SetColumnsHAlign(new string[] { "Status", "LastUpdated" }, Infragistics.Win.HAlign.Center);

            // Length
            neoUltraGridFilesProfessional.Column("FileName").MaxLength = 255;
            neoUltraGridFilesProfessional.Column("Description").MaxLength = 255;

            neoUltraGridFilesProfessional.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            neoUltraGridFilesProfessional.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);

            // Filters
            neoUltraGridFilesProfessional.SetFilteredColumns(new string[] { "Filename", "Description", "Size", "LastUpdated", "Status" }, false);

            neoUltraGridFilesProfessional.SetMultilineColumns(new string[] { "Description" }, 3);
        }

        private void SetFilesProfessionalModified() {
            integradbaccess.util.Log.Write("EmployeeForm.SetFilesProfessionalModified", integradbaccess.util.Log.DEBUG);
            _filesProfessionalTabModified = true;
            this.SetTabNameModified(this.ultraTabControl1.Tabs["FILESPROFESSIONAL"]);
            this.SetModified();
        }

        private void UpdateFilesProfessional() {
            integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional", integradbaccess.util.Log.DEBUG);
            neoUltraGridFilesProfessional.Grid.DisplayLayout.ClearGroupByColumns();
            try {
                using (new IntegraDBAccess.Core.NHSession()) {
                    // Add, update and delete files
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in neoUltraGridFilesProfessional.Rows) {
                        switch (Row.Cells["Flag"].Text) {
                            // Add
                            case "A":
                                integradbaccess.Domain.Orh_Emp_EmployeeFile file = new integradbaccess.Domain.Orh_Emp_EmployeeFile(new integradbaccess.Domain.Orh_Emp_EmployeeFile.DomainObjectID(false));
                                file.LastUpdate = global::System.DateTime.Now;
                                file.Name = Row.Cells["FileName"].Text;
                                file.Desc = Row.Cells["Description"].Text;
                                file.IsDeleted = false;
                                file.IsCompressed = false;
                                file.Type = String.IsNullOrEmpty(Row.Cells["Status"].Value.ToString()) ? (char?)null : Convert.ToChar(Row.Cells["Status"].Value);
                                file.SectionType = 'X';
                                file.Employee = new integradbaccess.Domain.Orh_Emp_Employee(this._empleado.ID);
                                global::System.IO.FileStream fileStream = new global::System.IO.FileStream(Row.Cells["FilePath"].Text, global::System.IO.FileMode.Open, global::System.IO.FileAccess.Read);
                                global::System.IO.BinaryReader binReaderTemp = new global::System.IO.BinaryReader(fileStream);
                                int iFileSize = (int)fileStream.Length;
                                byte[] bFile = binReaderTemp.ReadBytes(iFileSize);
                                binReaderTemp.Close();
                                fileStream.Close();
                                file.File = bFile;
                                // Leave a margin (round up to the next integer)
                                double res = (double)iFileSize / (double)1024;
                                if (res > iFileSize / 1024) {
                                    file.Size = iFileSize / 1024 + 1;
                                } else {
                                    file.Size = iFileSize / 1024;
                                }
                                integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao addFileDao = new integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao();
                                if (addFileDao.Insert(file) == null) {
                                    integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Adding fileID=" + file.FileID + " empID=" + file.Employee, integradbaccess.util.Log.ERROR);
                                    throw new global::System.Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Added fileID=" + file.FileID + " empID=" + file.Employee, integradbaccess.util.Log.DEBUG);
                                break;
                            // Update
                            case "U":
                                integradbaccess.Domain.Orh_Emp_EmployeeFile updFile = (integradbaccess.Domain.Orh_Emp_EmployeeFile)Row.Cells["EmployeeFiles_Original"].Value;
                                updFile.LastUpdate = global::System.DateTime.Now;
                                updFile.Employee = new integradbaccess.Domain.Orh_Emp_Employee(this._empleado.ID);
                                updFile.Name = Row.Cells["FileName"].Text;
                                if (!(String.IsNullOrEmpty(Row.Cells["Status"].Value.ToString()))) {
                                    updFile.Type = Convert.ToChar(Row.Cells["Status"].Value);
                                } else {
                                    updFile.Type = null;
                                }
                                updFile.Desc = Row.Cells["Description"].Text;
                                updFile.SectionType = 'X';
                                updFile.IsDeleted = false;
                                integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao updFileDao = new integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao();
                                if (updFileDao.Update(updFile) == null) {
                                    integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Updating fileID=" + updFile.FileID + " empID=" + updFile.Employee, integradbaccess.util.Log.ERROR);
                                    throw new global::System.Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Updated fileID=" + updFile.FileID + " empID=" + updFile.Employee, integradbaccess.util.Log.DEBUG);
                                break;
                            // Delete
                            case "X":
                                integradbaccess.Domain.Orh_Emp_EmployeeFile delFile = (integradbaccess.Domain.Orh_Emp_EmployeeFile)Row.Cells["EmployeeFiles_Original"].Value;
                                integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao delFileDao = new integradbaccess.DataAccess.Orh_Emp_EmployeeFileDao();
                                if (!(delFileDao.Delete(delFile))) {
                                    integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Deleting fileID=" + delFile.FileID + " empID=" + delFile.Employee, integradbaccess.util.Log.ERROR);
                                    throw new global::System.Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional: Deleted fileID=" + delFile.FileID + " empID=" + delFile.Employee, integradbaccess.util.Log.DEBUG);
                                break;
                        }
                    }
                }
            } catch (global::System.Exception ex) {
                integradbaccess.util.Log.Write("EmployeeForm.UpdateFilesProfessional " + ex.ToString(), integradbaccess.util.Log.ERROR);
                NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.ERROR_BOX, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridFiles_Header, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
            }
            SetFilesProfessionalTabData();
        }

        private void Contracts_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.Contracts_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), integradbaccess.util.Log.DEBUG);
            if (!_settingContractsData) {
                _settingContractsData = true;
                switch (e.Cell.Column.Key) {
                    case "InDate":
                    case "InReason":
                    case "Type":
                    case "Center":
                    case "OutDate":
                    case "OutReason":
                    case "OutNotes":
                    case "DailyPercent":
                        // Set Flag
                        if (e.Cell.Row.Cells["Flag"].Value.Equals("")) {
                            neoUltraGridContracts.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        SetContractsModified();
                        neoUltraGridContracts.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, Infragistics.Win.UltraWinGrid.PerformAutoSizeType.VisibleRows);
                        break;
                }
                _settingContractsData = false;
            }
        }

        private void neoUltraGridContracts_beforeCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventArgs e) {
            integradbaccess.util.Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent", integradbaccess.util.Log.DEBUG);
            if (!_settingContractsData) {
                _settingContractsData = true;
                string sInDate = "";
                string sOutDate = "";
                switch (e.Cell.Column.Key) {
                    case "InDate":
                        if (!String.IsNullOrEmpty(e.NewValue.ToString())) {
                            sInDate = (string)e.NewValue;
                            //check there is not another contract with the same inDate
                            if (!String.IsNullOrEmpty(sInDate)) {
                                global::System.Convert.ToDateTime(sInDate);

                                if ( !String.IsNullOrEmpty(e.Cell.Row.Cells["OutDate"].Value.ToString()) ) {
                                  sOutDate = e.Cell.Row.Cells["OutDate"].Value.ToString();
                                  if (Convert.ToDateTime(sInDate)>=Convert.ToDateTime(sOutDate)) {
                                      NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                      e.Cancel = true;
                                      integradbaccess.util.Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message InDate>Outdate",integradbaccess.util.Log.DEBUG);
                                    }
                                }    
                                
                                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow Row in neoUltraGridContracts.Rows) {
                                    if ((Row.Index != e.Cell.Row.Index) && (!String.IsNullOrEmpty(Row.Cells["InDate"].Value.ToString()))) {
                                        if ((e.Cell.Text.ToString()) == Convert.ToDateTime(Row.Cells["InDate"].Value.ToString()).ToShortDateString()) {
                                            NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_ContractStartDateAlreadyExistsMessage + " " + Row.Cells["InDate"].Text, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                            e.Cancel = true;
                                            integradbaccess.util.Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message start date already exists " + Row.Cells["InDate"].Text, integradbaccess.util.Log.DEBUG);
                                        }
                                    }    
                                }
                            }
                        } else {
                            e.Cancel = true;
                            _settingContractsData = false;
                            return;
                        }
                        break;
                    case "OutDate":
                        if (!String.IsNullOrEmpty(e.NewValue.ToString())) {
                            sOutDate = (string)e.NewValue;
                        }
                        if ((!String.IsNullOrEmpty(sOutDate)) && (!String.IsNullOrEmpty(e.Cell.Row.Cells["InDate"].Value.ToString()))) {
                            sInDate = e.Cell.Row.Cells["InDate"].Value.ToString();
                            if ( Convert.ToDateTime(sInDate)>Convert.ToDateTime(sOutDate)) {
                                NeoUtils.NeoMessage.Show(NeoUtils.NeoMessage.WARNING_BOX, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                integradbaccess.util.Log.Write("EmployeeForm.neoUltraGridContracts_beforeCellUpdateEvent: message InDate>Outdate",integradbaccess.util.Log.DEBUG);
                            }       
                        }
                        break;
                }
                _settingContractsData = false;
            }
        }
    }
}
