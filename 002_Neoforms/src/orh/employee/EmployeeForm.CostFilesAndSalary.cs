/*
 * Saves an employee's attached-file grid and runs an in-grid salary editor for the same employee.
 * UpdateFilesCosts walks the file grid and turns each row's Flag ("A", "U" or "X") into an insert,
 * update or delete through the employee-file DAO inside one NHSession, then reloads that tab. On
 * the salary side, CreateDataTable_Salary builds a table that is bound to neoUltraGridSalary. Date
 * edits are validated before they commit, and TOTAL1 and TOTAL2 are recomputed after each edit,
 * with rows marked using the same Flag codes. The salary handlers share the _settingSalaryData
 * field as a reentrancy guard: code that writes cell values raises it first, so the cell-update
 * handlers skip their own work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using ZalnoTra;
using NeoUtils;
using System.IO;
using IntegraDBAccess.Core;


namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Persists each flagged row of the file grid, one DAO call per row. Rows whose Flag is
        /// empty or any other value are skipped. The first failing row throws, which ends the loop,
        /// so later rows are not processed. Whether the save succeeds or fails,
        /// SetFilesCostsTabData reloads the grid afterwards.
        /// </summary>
        private void UpdateFilesCosts()
        {
            Log.Write("EmployeeForm.UpdateFilesCosts", Log.DEBUG);
            // Removes grouping so that the Rows collection iterated below holds the data rows
            // themselves rather than group-by header rows, which have no Flag cell.
            this.neoUltraGridFilesCosts.Grid.DisplayLayout.ClearGroupByColumns();

            try
            {
                // The session stays open for every DAO call in the loop and is disposed when the
                // block exits, including when an exception propagates to the catch below.
                using (new NHSession())
                {
                    Orh_Emp_EmployeeFile employee;

                    #region Processing the data
                    FileStream fileStream;
                    BinaryReader binaryReader;
                    int len;
                    Byte[] arBytes;
                    double fileSizeKb_Double;         
                    foreach (UltraGridRow row in this.neoUltraGridFilesCosts.Rows)
                    {
                        // An empty Text passes this check but matches no case, so unflagged rows
                        // fall through the switch untouched.
                        if (row.Cells["Flag"].Text != null)
                        {
                            switch (row.Cells["Flag"].Text)
                            {
                                // New attachment: the record is built from the grid cells, and its
                                // content is read from the local path held in the FilePath cell.
                                case "A":
                                    employee = new Orh_Emp_EmployeeFile(new Orh_Emp_EmployeeFile.DomainObjectID(false));
                                    employee.LastUpdate = DateTime.Now;
                                    employee.Name = Convert.ToString(row.Cells["FileName"].Text);
                                    employee.Desc = Convert.ToString(row.Cells["Description"].Text);
                                    employee.IsDeleted = false;
                                    employee.IsCompressed = false;
                                    // An empty Status gives a null Type. Otherwise Convert.ToChar
                                    // needs the value to convert to a single character, so a
                                    // longer string throws and aborts the save. Value must be
                                    // non-null here because ToString is called on it.
                                    employee.Type = String.IsNullOrEmpty(row.Cells["Status"].Value.ToString()) ? (char?)null : System.Convert.ToChar(row.Cells["Status"].Value);
                                    employee.SectionType = 'Z';
                                    // The record is linked to the employee currently shown in the
                                    // form, by ID only.
                                    employee.Employee = new Orh_Emp_Employee(this._empleado.ID);
                                    // A missing or locked file throws here, and the outer catch
                                    // reports it as a save error.
                                    fileStream = new FileStream(Convert.ToString(row.Cells["FilePath"].Text), FileMode.Open, FileAccess.Read);
                                    binaryReader = new BinaryReader(fileStream);
                                    // The whole file is read into memory in one ReadBytes call of
                                    // this length.
                                    len = (int)fileStream.Length;
                                    // Size holds the size in whole kilobytes, rounded up by the
                                    // check further down.
                                    employee.Size = len/1024;
                                    arBytes = binaryReader.ReadBytes(len);
                                    binaryReader.Close();
                                    fileStream.Close();
                                    employee.File = arBytes;
                                    // The floating-point size is compared with the integer
                                    // quotient to detect a partial kilobyte. For len=2500:
                                    // 2500/1024 is 2, 2500/1024.0 is about 2.44, so Size becomes
                                    // 3. For len=2048 both give 2, so Size stays 2. For an empty
                                    // file Size is 0.
                                    fileSizeKb_Double = len / 1024.0;
                                    if(fileSizeKb_Double > len/1024)
                                    {
                                        employee.Size = len/1024 + 1;
                                    }

                                    Orh_Emp_EmployeeFileDao employeesFilesDaoIns = new Orh_Emp_EmployeeFileDao();
                                    // A null result from Insert counts as failure. The exception
                                    // carries the generic save-error text and is caught below,
                                    // which stops the remaining rows.
                                    if (employeesFilesDaoIns.Insert(employee) == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Adding fileID=" + employee.FileID.ToString() + " empID=" + employee.Employee.ToString(), Log.ERROR);
                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Added fileID=" + employee.FileID.ToString() + " empID=" + employee.Employee.ToString(), Log.DEBUG);
                                    }
                                    break;

                                // Edited attachment: the record kept in the hidden
                                // EmployeeFiles_Original cell is reused, and only its descriptive
                                // fields are overwritten. File bytes and Size are left as loaded.
                                case "U":
                                    Orh_Emp_EmployeeFile empleado = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                    empleado.LastUpdate = DateTime.Now;
                                    empleado.Employee = new Orh_Emp_Employee(this._empleado.ID);
                                    empleado.Name = Convert.ToString(row.Cells["FileName"].Text);
                                    // Same Status rule as for new rows: an empty value clears
                                    // Type, otherwise it must convert to one character.
                                    if (!String.IsNullOrEmpty(row.Cells["Status"].Value.ToString()))
                                    {
                                        empleado.Type = System.Convert.ToChar(row.Cells["Status"].Value);
                                    }
                                    else
                                    {
                                        empleado.Type = null;
                                    }
                                    empleado.Desc = row.Cells["Description"].Text;
                                    empleado.SectionType = 'Z';
                                    empleado.IsDeleted = false;
                                    Orh_Emp_EmployeeFileDao employeesFilesDaoUpd = new Orh_Emp_EmployeeFileDao();
                                    // As with Insert, a null result from Update is treated as a
                                    // failed save and aborts the loop.
                                    if (employeesFilesDaoUpd.Update(empleado) == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Updating fileID=" + empleado.FileID.ToString() + " empID=" + empleado.Employee.ToString(), Log.ERROR);
                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Updated fileID=" + empleado.FileID.ToString() + " empID=" + empleado.Employee.ToString(), Log.DEBUG);
                                    }
                                    break;

                                // Row marked for deletion: the original record from the hidden
                                // cell is passed to Delete, and a false result aborts the loop.
                                case "X":
                                    Orh_Emp_EmployeeFile employeefileDelete = (Orh_Emp_EmployeeFile)row.Cells["EmployeeFiles_Original"].Value;
                                    Orh_Emp_EmployeeFileDao daoEmployeeFileDelete = new Orh_Emp_EmployeeFileDao();
                                    if (daoEmployeeFileDelete.Delete(employeefileDelete) == false)
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Deleting fileID=" + employeefileDelete.FileID.ToString() + " empID=" + employeefileDelete.Employee.ToString(), Log.ERROR);
                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        Log.Write("EmployeeForm.UpdateFilesCosts: Deleted fileID=" + employeefileDelete.FileID.ToString() + " empID=" + employeefileDelete.Employee.ToString(), Log.DEBUG);
                                    }

                                    break;
                            } // switch
                        } //if
                    } //foreach
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The full exception goes to the log, while the user sees one generic message
                // naming the files grid. Rows processed before the failure are not revisited here.
                Log.Write("EmployeeForm.UpdateFilesCosts " + ex.ToString(), Log.ERROR);
                NeoMessage.Show(1, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridFiles_Header, this);
            }
            //Refresh the data
            this.SetFilesCostsTabData();
            return;
        }

        /// <summary>
        /// Runs before a salary cell commits. It only checks BeginDate and EndDate edits, and it
        /// refuses a bad value by setting e.Cancel. Every exit path inside the guarded block lowers
        /// _settingSalaryData again, because a guard left raised would silently disable both salary
        /// cell handlers.
        /// </summary>
        private void Salary_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.Salary_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);

            // While the guard is raised, values written by code (adding a row, loading data,
            // recomputing totals) bypass validation entirely.
            if (!this._settingSalaryData)
            {
                this._settingSalaryData = true;
                string initDate = "";
                string endDate = "";
                switch (e.Cell.Column.Key)
                {
                    case "BeginDate":
                        // An empty begin date is always refused, so every salary row keeps a start
                        // date. The cast requires the new value to arrive as a string.
                        if (!String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            initDate = (string)e.NewValue;
                        }
                        else
                        {
                            e.Cancel = true;
                            this._settingSalaryData = false;
                            return;
                        }
                        if (!String.IsNullOrEmpty(initDate))
                        {
                            try
                            {
                                // This call only checks that the text parses. On failure the guard
                                // is lowered and the exception is rethrown to the grid unchanged.
                                System.Convert.ToDateTime(initDate);
                            }
                            catch
                            {
                                this._settingSalaryData = false;
                                throw;
                            }
                            if (!String.IsNullOrEmpty(e.Cell.Row.Cells["EndDate"].Value.ToString()))
                            {
                                endDate = e.Cell.Row.Cells["EndDate"].Value.ToString();
                                // The begin date must be strictly earlier than the end date. Begin
                                // 01/03/2020 with end 01/03/2020 is cancelled, whereas the EndDate
                                // branch below accepts equal dates.
                                if (Convert.ToDateTime(initDate) >= Convert.ToDateTime(endDate))
                                {
                                    //Mensaje:La fecha inicial debe ser menor a la fecha final
                                    NeoMessage.Show(4, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this);
                                    e.Cancel = true;
                                    Log.Write("EmployeeForm.neoUltraGridSalary_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
                                    this._settingSalaryData = false;
                                    return;
                                }
                            }
                            // No two rows may share a begin date. The comparison converts both
                            // values to DateTime, so different text forms of the same day still
                            // match. Every other row is checked, including rows flagged "X".
                            foreach (UltraGridRow row in neoUltraGridSalary.Rows)
                            {
                                if (row.Index != e.Cell.Row.Index)
                                {
                                    if (Convert.ToDateTime(row.Cells["BeginDate"].Value) == Convert.ToDateTime(e.NewValue))
                                    {
                                        //Mensaje:Ya existe un salario con esa fecha inicial
                                        NeoMessage.Show(4, Program.AppName, "", EmployeeForm_lbl_messageSalaryBeginDateAlreadyExist, this);
                                        e.Cancel = true;
                                        Log.Write("EmployeeForm.neoUltraGridSalary_beforeCellUpdateEvent: Message Ya existe un salario con esa fecha inicial", Log.DEBUG);
                                        this._settingSalaryData = false;
                                        return;
                                    }
                                }
                            }
                        }
                        break;

                   // An empty end date is accepted and leaves the period open. The order check
                   // only runs when both dates are present.
                   case "EndDate":
                        if(!String.IsNullOrEmpty(e.NewValue.ToString()))
                        {
                            endDate = (string)e.NewValue;
                        }
                        if (!String.IsNullOrEmpty(endDate) && !String.IsNullOrEmpty(e.Cell.Row.Cells["BeginDate"].Value.ToString()))
                        {
                            initDate = e.Cell.Row.Cells["BeginDate"].Value.ToString();
                            // Only an end date earlier than the begin date is refused. For
                            // example, begin 01/04/2020 with end 31/03/2020 is cancelled, while an
                            // end equal to the begin date passes.
                            if (Convert.ToDateTime(initDate) > Convert.ToDateTime(endDate))
                            {
                                //Mensaje:Fecha fin del registro menor a fecha de inicio.
                                NeoMessage.Show(4, Program.AppName, "", EmployeeForm_lbl_StartDateGreaterEndDateMessage, this);
                                e.Cancel = true;
                                Log.Write("EmployeeForm.neoUltraGridSalary_beforeCellUpdateEvent: Message StartDate>EndDate", Log.DEBUG);
                                this._settingSalaryData = false;
                                return;
                            }
                        }
                        break;
                }
                this._settingSalaryData = false;
            }
        }

        /// <summary>
        /// Reports whether the range from beginDate to endDate overlaps the period of any other
        /// grid row; a null endDate means an open range. Boundaries are inclusive: an existing row
        /// 01/01–31/03 and beginDate 31/03 counts as overlapping. Every other row must hold a
        /// parseable BeginDate, because it is converted without a check.
        /// </summary>
        private bool SalaryDatesOverride(DateTime beginDate, DateTime? endDate, int rowIndex)
        {
            DateTime rowBeginDate;
            DateTime? rowEndDate;
            bool isInRange;
            foreach (UltraGridRow rw in this.neoUltraGridSalary.Rows)
            {
                // The row being edited, identified by its index, is excluded so that it is never
                // compared with itself.
                if (rw.Index != rowIndex)
                {
                    //Start Salary Column Dates
                    rowBeginDate = Convert.ToDateTime(rw.Cells["BeginDate"].Value.ToString());
                    rowEndDate = null;
                    if (!String.IsNullOrEmpty(rw.Cells["EndDate"].Value.ToString()))
                    {
                        rowEndDate = Convert.ToDateTime(rw.Cells["EndDate"].Value.ToString());
                    }
                    // The existing row starts on or before the new begin date. It overlaps if it
                    // is still open or ends on or after that begin date.
                    if (rowBeginDate <= beginDate)
                    {
                        if (rowEndDate.HasValue && rowEndDate.Value >= beginDate)
                        {
                            isInRange = true;
                            return isInRange;
                        }
                        if (!rowEndDate.HasValue)
                        {
                            isInRange = true;
                            return isInRange;
                        }
                    }
                    // The existing row starts inside the new range. This is true when the new
                    // range ends on or after that start, or when the new range has no end, as
                    // tested in the next block.
                    if (rowBeginDate >= beginDate && endDate != null && endDate.Value >= rowBeginDate)
                    {
                        isInRange = true;
                        return isInRange;
                    }

                    if (rowBeginDate >= beginDate && endDate == null)
                    {
                        isInRange = true;
                        return isInRange;
                    }

                    // The existing row starts on or before beginDate and ends on or after endDate,
                    // so it encloses the whole new range.
                    if (rowBeginDate <= beginDate && endDate != null && rowEndDate != null)
                    {
                        if (rowEndDate >= endDate)
                        {
                            isInRange = true;
                            return isInRange;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Runs after a salary cell commits. It keeps Year in step with BeginDate, flags loaded
        /// rows as updated, recomputes both totals and marks the salary data modified. The guard is
        /// raised so that its own writes to Year, Flag and the totals do not re-enter this handler
        /// or the validation handler.
        /// </summary>
        private void Salary_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            Log.Write("EmployeeForm.Salary_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + e.Cell.Value.ToString(), Log.DEBUG);
            
            if (!this._settingSalaryData)
            {
                this._settingSalaryData = true;
                if (e.Cell.Column.Key == "BeginDate")
                {
                    // The initial value is overwritten by TryParse, and when parsing fails Year is
                    // simply left unchanged.
                    DateTime dt = new DateTime(1990, 1, 1);
                    if (DateTime.TryParse(e.Cell.Value.ToString(), out dt))
                    {
                        e.Cell.Row.Cells["Year"].Value = dt.Year.ToString();
                    }
                }

                // Only rows loaded from the database carry an empty Flag. Rows already flagged "A"
                // or "X" keep their flag, so a new row edited before saving is still inserted.
                if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                {
                    this.neoUltraGridSalary.SetRowModifiedImage(e.Cell.Row);
                    e.Cell.Row.Cells["Flag"].Value = "U";
                }
                //Actualizar Totales
                string s_gross = e.Cell.Row.Cells["ADMITEM_SALARY_GROSS"].Value.ToString();
                string s_variable = e.Cell.Row.Cells["ADMITEM_SALARY_VARIABLE"].Value.ToString();

                // Empty amount cells count as zero. For example, gross 1000 with an empty variable
                // gives TOTAL1 = 1000.
                s_gross = string.IsNullOrEmpty(s_gross) ? "0" : s_gross;
                s_variable = string.IsNullOrEmpty(s_variable) ? "0" : s_variable;

                e.Cell.Row.Cells["TOTAL1"].Value = Convert.ToDouble(s_gross) + Convert.ToDouble(s_variable);

                string s_bonus = e.Cell.Row.Cells["ADMITEM_SALARY_VARIABLE_BONUS"].Value.ToString();
                string s_insurance = e.Cell.Row.Cells["ADMITEM_SALARY_VARIABLE_INSURANCE"].Value.ToString();
                string s_otros1 = e.Cell.Row.Cells["ADMITEM_SALARY_VARIABLE_OTHERS1"].Value.ToString();
                string s_otros2 = e.Cell.Row.Cells["ADMITEM_SALARY_VARIABLE_OTHERS2"].Value.ToString();
                // TOTAL1 is read back from the cell just written, so TOTAL2 always builds on the
                // fresh value. For example, TOTAL1 1000 plus bonus 200, insurance 50 and two empty
                // "others" cells gives TOTAL2 = 1250.
                string s_total1 = e.Cell.Row.Cells["TOTAL1"].Value.ToString();

                s_bonus = string.IsNullOrEmpty(s_bonus) ? "0" : s_bonus;
                s_insurance = string.IsNullOrEmpty(s_insurance) ? "0" : s_insurance;
                s_otros1 = string.IsNullOrEmpty(s_otros1) ? "0" : s_otros1;
                s_otros2 = string.IsNullOrEmpty(s_otros2) ? "0" : s_otros2;

                e.Cell.Row.Cells["TOTAL2"].Value = Convert.ToDouble(s_total1) + Convert.ToDouble(s_bonus) + Convert.ToDouble(s_insurance) + Convert.ToDouble(s_otros1) + Convert.ToDouble(s_otros2);

                SetSalaryModified();
                // Column widths are refitted to the visible rows after the totals change.
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                this._settingSalaryData = false;
            }
        }
        #region btnAddSalary_Click
        /// <summary>
        /// Adds a salary row that starts after the last closed period. It refuses to add a row
        /// while any existing row has an empty end date, so at most one open period is created
        /// through this button.
        /// </summary>
        private void btnAddSalary_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnAddSalary_Click", Log.DEBUG);
            foreach (UltraGridRow rw in this.neoUltraGridSalary.Rows)
            {
                if(String.IsNullOrEmpty(rw.Cells["EndDate"].Value.ToString())){
                    //Mensaje:Existe un salario con fecha de finalización abierta,porfavor cierrelo antes de agregar un nuevo registro;
                    NeoMessage.Show(4, Program.AppName, "", EmployeeForm_lbl_messageSalaryEndDateOpenAlreadyExists, this);
                    return;
                }
            }
            // With rows present, dt ends as the latest EndDate, and every row has one because of
            // the check above. With no rows, dt is today's date with no time part.
            DateTime dt = new DateTime();
            {
                if (this.neoUltraGridSalary.Rows.Count > 0)
                {
                    foreach(UltraGridRow aRow in neoUltraGridSalary.Rows)
                    {
                        if(!String.IsNullOrEmpty(aRow.Cells["EndDate"].Value.ToString()))
                        {
                            if (Convert.ToDateTime(aRow.Cells["EndDate"].Value.ToString()) > dt)
                            {
                                dt = Convert.ToDateTime(aRow.Cells["EndDate"].Value.ToString());
                            }
                        }
                    }
                }
                else
                {
                    dt = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                }
                // The new period starts the day after the latest end date, unless that end date is
                // today. For example, last end 31/03/2020 gives a begin of 01/04/2020, but if the
                // last end is today the new row also begins today. With no rows the date stays
                // today.
                if(dt != Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                {
                    dt = dt.AddDays(1);
                }
                // The guard keeps the validation and after-update handlers from running for these
                // programmatic writes, so the row keeps Flag "A" and its begin date is not checked
                // against existing rows.
                this._settingSalaryData = true;
                //Add a new record
                UltraGridRow row = neoUltraGridSalary.AddRow();
                this.neoUltraGridSalary.SetRowAddedImage(row);
                row.Cells["BeginDate"].Value = dt.ToShortDateString();
                row.Cells["Year"].Value = dt.Year.ToString();
                row.Cells["Flag"].Value = "A";
                // Year can be focused but not edited; it is only set from BeginDate by the
                // after-update handler.
                row.Cells["Year"].Activation = Activation.ActivateOnly;
                row.Selected = false;
                SetSalaryModified();
                neoUltraGridSalary.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
                this._settingSalaryData = false;
            }
        }
        #endregion

        /// <summary>
        /// Handles the selected rows after a Yes/No confirmation. Rows flagged "A" were never
        /// saved, so they are removed outright. Other rows are flagged "X", shown as deleted and
        /// disabled, and stay in the grid so the save step can see them. The guard is held
        /// throughout so that flag writes do not trigger the cell handlers.
        /// </summary>
        private void btnDeleteSalary_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteSalary_Click", Log.DEBUG);
            this._settingSalaryData = true;
            List<UltraGridRow> selRows = neoUltraGridSalary.GetSelectedRows();
            if (selRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo))
                {
                    foreach (UltraGridRow rw in selRows)
                    {
                        switch (rw.Cells["Flag"].Text)
                        {
                            case "A":
                                // The false argument suppresses the grid's own delete prompt,
                                // since the user has already confirmed above.
                                rw.Delete(false);
                                break;
                            default:
                                this.neoUltraGridSalary.SetRowDeletedImage(rw);
                                rw.Cells["Flag"].Value = "X";
                                // Disabling every cell stops further edits to a row that is
                                // pending deletion.
                                foreach (UltraGridCell cell in rw.Cells)
                                {
                                    cell.Activation = Activation.Disabled;
                                }
                                // Commits the flag change on this row to the bound data source.
                                rw.Update();
                                SetSalaryModified();
                                break;
                        }
                    }
                }
            }
            this._settingSalaryData = false;
        }
        #region btnExportSalary_Click
        /// <summary>
        /// Writes the salary grid to the Excel file chosen by the user, then offers to open it. Any
        /// exception from the export or the launch is reported as an export error. The wait cursor
        /// is released after the catch, so it is decremented on both paths.
        /// </summary>
        private void btnExportSalary_Click(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportSalary_Click", Log.DEBUG);
            this._settingSalaryData = true;
            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridSalary.ExportToExcel(saveExcelDialog.FileName);
                    // The file is only launched if the user answers Yes and the exported file
                    // exists on disk.
                    if (NeoMessage.Show(2, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo) == DialogResult.Yes && System.IO.File.Exists(saveExcelDialog.FileName))
                    {
                        System.Diagnostics.Process excelProcess = new System.Diagnostics.Process();
                        excelProcess.StartInfo.FileName = saveExcelDialog.FileName;
                        // Launches the exported file by its path as a separate process; this form
                        // does not wait for it.
                        excelProcess.Start();
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }
                Program.DecWaitCursor();
            }
            this._settingSalaryData = false;
        }
        #endregion

        #region neoUltraGridSalary_Resize
        private void neoUltraGridSalary_Resize(object sender, EventArgs e)
        {
        }
        #endregion

        #region InitializeSalaryTab
        private void InitializeSalaryTab()
        {
        }
        #endregion

        #region SetSalaryTabData
        /// <summary>
        /// Rebuilds the salary grid from the database. Auto-resizing is switched off before
        /// binding, and the guard is raised so that binding and formatting do not run the cell
        /// handlers.
        /// </summary>
        private void SetSalaryTabData()
        {
            Log.Write("EmployeeForm.SetSalaryTabData", Log.DEBUG);

            this._settingSalaryData = true;
            neoUltraGridSalary.AutoResizeColumns = false;
            this.neoUltraGridSalary.DataSource = CreateDataTable_Salary();
            FormatSalaryList();

            this._settingSalaryData = false;
        }
        #endregion

        #region CreateDataTable_Salary
        /// <summary>
        /// Crea la tabla con los datos de salarios del empleado.
        /// </summary>
        /// <returns>Objeto DataTable.</returns>
        private DataTable CreateDataTable_Salary()
        {
            // Pivots the employee's salary records into grid rows. Each record carries one concept
            // value for a period, so consecutive records with the same period are merged into a
            // single row with one column per concept. The totals are then computed for each row.
            Log.Write("EmployeeForm.CreateDataTable_Salary", Log.DEBUG);

            IList<Gen_AdministrationItem> SalaryGross= new List<Gen_AdministrationItem>();
            IList<Gen_AdministrationItem> SalaryVariable = new List<Gen_AdministrationItem>();
            IList<Orh_Emp_EmployeeSalary> ListSalaryNormal = new List<Orh_Emp_EmployeeSalary>();
            IList<Orh_Emp_EmployeeSalary> ListSalaryVariable = new List<Orh_Emp_EmployeeSalary>();
            IList<Orh_Emp_EmployeeSalary> ListEmployeeSalaries = new List<Orh_Emp_EmployeeSalary>();
            // The session is open only while the three lists are read; everything after it works
            // on in-memory objects.
            using (new NHSession())
            {
                Gen_AdministrationItemDao adminGrossSalaryDao = new Gen_AdministrationItemDao();
                SalaryGross = adminGrossSalaryDao.ListByType("SF");

                SalaryVariable = (new Gen_AdministrationItemDao()).ListByType("SV");

                Orh_Emp_EmployeeSalaryDao employeeSalarydao = new Orh_Emp_EmployeeSalaryDao();
      
                ListEmployeeSalaries = employeeSalarydao.ListSalaryByEmployee(this._empleado.ID);
            }
            // Year, BeginDate and EndDate have no DataType and so are string columns holding short
            // date text. The six concept columns and both totals are doubles, and Flag is a
            // string.
            DataTable dt = new DataTable();
            DataColumn column;
            column = new DataColumn();
            column.ColumnName = "Year";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_Year;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "BeginDate";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_BEGINDATE;
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EndDate";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_ENDDATE;
            dt.Columns.Add(column);

            // BeginDateOLD and EndDateOLD have no caption. They keep the dates as loaded, so edits
            // to BeginDate and EndDate leave the original values available in the same row.
            column = new DataColumn();
            column.ColumnName = "BeginDateOLD";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EndDateOLD";
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_GROSS";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_GROSSSALARY;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_VARIABLE";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_VARIABLE;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "TOTAL1";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL1;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_VARIABLE_BONUS";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_BONUS;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_VARIABLE_INSURANCE";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_INSURANCE;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_VARIABLE_OTHERS1";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS1;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ADMITEM_SALARY_VARIABLE_OTHERS2";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS2;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "TOTAL2";
            column.Caption = EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL2;
            column.DataType = System.Type.GetType("System.Double");
            dt.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            dt.Columns.Add(column);
          
            // These concept names match the column names above, so a record's value can be written
            // with dr[concept name]. Records for any other concept are ignored.
            List<string> myConcepts = new List<string>();
            myConcepts.Add("ADMITEM_SALARY_GROSS");
            myConcepts.Add("ADMITEM_SALARY_VARIABLE");
            myConcepts.Add("ADMITEM_SALARY_VARIABLE_BONUS");
            myConcepts.Add("ADMITEM_SALARY_VARIABLE_INSURANCE");
            myConcepts.Add("ADMITEM_SALARY_VARIABLE_OTHERS1");
            myConcepts.Add("ADMITEM_SALARY_VARIABLE_OTHERS2");
            // i counts every record, matching or not.
            int i = 0;
            DataRow dr = null;
            // These placeholder dates are replaced by the first matching record before they are
            // ever compared.
            DateTime? beginDateCompare = new DateTime(1850, 1, 1);
            DateTime? endDateCompare = new DateTime(1850, 1, 1);
            foreach (Orh_Emp_EmployeeSalary emplSalary in ListEmployeeSalaries)
            {
                if (myConcepts.Contains(emplSalary.SalaryConcept.Name))
                {
                    if (dr == null)
                    {
                        dr = dt.NewRow();
                        beginDateCompare = emplSalary.BeginDate;
                        endDateCompare = emplSalary.EndDate;
                    }
                    // A new row starts only when both the begin and end dates differ from the
                    // current group's. For example, gross and variable records for 01/01–31/03
                    // share one row, and a following gross record for 01/04 with no end closes
                    // that row and starts another. Records of one period must be consecutive in
                    // the list for them to merge.
                    if (beginDateCompare != emplSalary.BeginDate && endDateCompare != emplSalary.EndDate)
                    {
                        beginDateCompare = emplSalary.BeginDate;
                        endDateCompare = emplSalary.EndDate;
                        dt.Rows.Add(dr);
                        dr = dt.NewRow();
                    }
                    // Every record in a group rewrites the date cells with its own values. EndDate
                    // cells stay DBNull for open periods.
                    dr["Year"] = emplSalary.BeginDate.Year.ToString();
                    dr["BeginDate"] = emplSalary.BeginDate.ToShortDateString();
                    dr["BeginDateOLD"] = emplSalary.BeginDate.ToShortDateString();
                    if (emplSalary.EndDate != null)
                    {
                        dr["EndDate"] = emplSalary.EndDate.Value.ToShortDateString();
                        dr["EndDateOLD"] = emplSalary.EndDate.Value.ToShortDateString();
                    }
                    // An empty ConceptValue is stored as 0.0; otherwise it is parsed with the
                    // current culture.
                    dr[emplSalary.SalaryConcept.Name] = (String.IsNullOrEmpty(emplSalary.ConceptValue) ? 0.0 : Convert.ToDouble(emplSalary.ConceptValue));
                    // An empty Flag marks a row as loaded and unchanged; the after-update handler
                    // turns it into "U" on the first edit.
                    dr["Flag"] = "";
                }
                i++;
            }
            // Adds the last pending row, which the loop never adds itself. dr is only non-null
            // when at least one concept record matched, so an empty list or one with no matching
            // concepts yields an empty table.
            if (i > 0 && i == ListEmployeeSalaries.Count && dr != null)
            {
                dt.Rows.Add(dr);
            }

            string s_gross;
            string s_variable;
            string s_bonus;
            string s_insurance;
            string s_otros1;
            string s_otros2;

            // Uses the same total formulas as the after-update handler. Concept cells never set
            // for a row are DBNull, which converts to an empty string and therefore counts as
            // zero.
            foreach (DataRow rw in dt.Rows)
            {
                s_gross = rw["ADMITEM_SALARY_GROSS"].ToString();
                s_variable = rw["ADMITEM_SALARY_VARIABLE"].ToString();
                s_bonus = rw["ADMITEM_SALARY_VARIABLE_BONUS"].ToString();
                s_insurance = rw["ADMITEM_SALARY_VARIABLE_INSURANCE"].ToString();
                s_otros1 = rw["ADMITEM_SALARY_VARIABLE_OTHERS1"].ToString();
                s_otros2 = rw["ADMITEM_SALARY_VARIABLE_OTHERS2"].ToString();

                s_gross = string.IsNullOrEmpty(s_gross) ? "0" : s_gross;
                s_variable = string.IsNullOrEmpty(s_variable) ? "0" : s_variable;
                s_bonus = string.IsNullOrEmpty(s_bonus) ? "0" : s_bonus;
                s_insurance = string.IsNullOrEmpty(s_insurance) ? "0" : s_insurance;
                s_otros1 = string.IsNullOrEmpty(s_otros1) ? "0" : s_otros1;
                s_otros2 = string.IsNullOrEmpty(s_otros2) ? "0" : s_otros2;

                rw["TOTAL1"] = Convert.ToDouble(s_gross) + Convert.ToDouble(s_variable);
                rw["TOTAL2"] = Convert.ToDouble(s_gross) + Convert.ToDouble(s_variable) + Convert.ToDouble(s_bonus) + Convert.ToDouble(s_insurance) + Convert.ToDouble(s_otros1) + Convert.ToDouble(s_otros2);
            }
            return dt;
        }
        #endregion
    }
}
