/*
 * Loads an employee's job history from the database into a DataTable, formats the grid that shows
 * it, and saves the grid's pending edits back. CreateDataTable_JobHistory builds the columns and
 * fills them through AddDataToTable_JobHistory, and FormatJobHistoryList then configures the grid
 * built on that data. UpdateJobHistory reads each row's Flag cell and turns it into an insert,
 * update or delete of an R_Employee_Job record, using the hidden BeginDateOriginal copy to find
 * the stored record. Two checkAtachEmpToJob overloads decide whether an employee may be linked to
 * a job, and a before-cell-update handler rejects empty file names in another grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using ZalnoTra;
using NeoUtils;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;

using igb = Infragistics.Win.UltraWinToolbars;

using integradbaccess;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Net.Mail;



using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing.Printing;
using System.Collections;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;


namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        #region jobHistory
        /// <summary>
        /// Builds the job-history table schema and fills it with rows for _empleado. Column names
        /// here are the keys that the loader, the grid formatting and UpdateJobHistory all use, so
        /// renaming one means changing every string that refers to it.
        /// </summary>
        private DataTable CreateDataTable_JobHistory()
        {
            Log.Write("EmployeeForm.CreateDataTable_JobHistory", Log.DEBUG);

            DataTable table = new DataTable();
            
            // Job table
            DataColumn column = new DataColumn();
            // JobID has an empty caption because FormatJobHistoryList hides it; it is still needed
            // as part of the key when rows are saved.
            column.ColumnName = "JobID";
            column.Caption = "";
            table.Columns.Add(column);
            
            column = new DataColumn();
            column.ColumnName = "JobName";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobParentName";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "BeginDate";
            // BeginDate is typed as DateTime, so the grid can edit it with a calendar and sort it
            // by date rather than as text.
            column.DataType = typeof(System.DateTime);
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE;
            table.Columns.Add(column);

            column = new DataColumn();
            // Holds the begin date as it was loaded; UpdateJobHistory matches this value against
            // the stored records, because the visible BeginDate may have been edited.
            column.ColumnName = "BeginDateOriginal";
            column.DataType = typeof(System.DateTime);
            column.Caption = "";
            table.Columns.Add(column);

            column = new DataColumn();
            // EndDate has no DataType, so it defaults to string; that is why the save code checks
            // it for both DBNull and an empty string before converting it with Convert.ToDateTime.
            column.ColumnName = "EndDate";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobOccupationPercentage";
            // Typed as double so the percentage is stored as a number; a missing value is replaced
            // by 0 when the row is loaded.
            column.DataType = typeof(System.Double);
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Remarks";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "DepartmentName";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT;
            table.Columns.Add(column);

            column = new DataColumn();
            // Also untyped (string), so saving reads it back with Convert.ToBoolean, which accepts
            // "True" or "False" text.
            column.ColumnName = "IsTemporary";
            column.Caption = EmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY;
            table.Columns.Add(column);

            column = new DataColumn();
            // Flag starts empty on every loaded row; UpdateJobHistory acts only on rows whose Flag
            // is "A", "U" or "X".
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            table.Columns.Add(column);

            // Rows are added before the table is returned, so callers get a filled table and never
            // an empty schema waiting to be filled.
            AddDataToTable_JobHistory(table);

            return table;
        }

        // Mete la lista en un DataTable que usaremos en el listado
        private void AddDataToTable_JobHistory(DataTable myTable)
        {
            // Fills the table from getJobHistoryNEO, which returns one object array per history
            // entry; each element is read by position, so the order of that query's results must
            // stay in step with the indexes below.
            Log.Write("EmployeeForm.AddDataToTable_JobHistory", Log.DEBUG);

            IList<object[]> list;

            // The DAO call runs inside an NHSession block; the list it returns is only read after
            // the session is disposed.
            using (new IntegraDBAccess.Core.NHSession())
            {
                R_Employee_JobDao dao = new R_Employee_JobDao();
                list = dao.getJobHistoryNEO(_empleado.ID, false);
            }

            int i = 0;

            // A null result leaves the table with columns but no rows, and the grid then shows an
            // empty history.
            if (list != null)
            {
                for (i = 0; i < list.Count; i++)
                {
                    DataRow newRow = myTable.NewRow();
                    // Positions 0 and 3 of each array are not used; 1 is the job ID, 2 the job
                    // name, 4 the department and 5 the begin date.
                    newRow["JobID"] = list[i][1];
                    newRow["JobName"] = list[i][2];
                    newRow["DepartmentName"] = list[i][4];
                    newRow["BeginDate"] = list[i][5];
                    // esto es necesario para saber cual estabamos actualizando cuando hacemos delete
                    // por lo tanto nunca lo cambiamos desde el grid
                    newRow["BeginDateOriginal"] = list[i][5];
                    newRow["EndDate"] = list[i][6];
                    // A null percentage becomes 0. For example, an entry with no occupation value
                    // shows 0 rather than DBNull in the double column.
                    newRow["JobOccupationPercentage"] = (list[i][7] == null ? 0 : list[i][7]);
                    newRow["Remarks"] = list[i][8];
                    newRow["JobParentName"] = list[i][10];
                    // Position 9 is the temporary mark and position 10 the parent job name; they
                    // are assigned out of index order, but that order has no effect.
                    newRow["IsTemporary"] = list[i][9];
                    newRow["Flag"] = "";

                    myTable.Rows.Add(newRow);
                }
            }
        }

        // Ordenar, esconder, setear filtros, multiline, etc
        private void FormatJobHistoryList()
        {
            // Applies hiding, edit rights, styles, grouping, alignment, filters and sorting to the
            // grid after its data source is set. It reads columns by key, so it must run after the
            // DataTable from CreateDataTable_JobHistory is bound.
            Log.Write("EmployeeForm.FormatJobHistoryList", Log.DEBUG);

            // hacemos la llamada a ClearGroupByColumns aqui porque antes teniamos un problema encontrado en algunos casos
            // de que siempre tenia que hacer un Delete + un Update para que aparecieran los datos agrupados correctamente
            neoUltraGridJobHistory.Grid.DisplayLayout.ClearGroupByColumns();

            // These six columns stay in the data for saving and matching, but the user does not
            // see them.
            neoUltraGridJobHistory.SetHiddenColumns(new string[] { "JobID", "Flag", "BeginDateOriginal", "JobOccupationPercentage", "DepartmentName", "IsTemporary" }, true);
            // Two activation calls follow. JobOccupationPercentage is in both lists and is also
            // hidden, so any change to its editability must take all three settings into account.
            neoUltraGridJobHistory.SetColumnsActivation(new string[] { "BeginDate", "EndDate", "Remarks", "JobOccupationPercentage" }, Activation.AllowEdit, true);
            neoUltraGridJobHistory.SetColumnsActivation(new string[] { "JobName", "DepartmentName", "JobParentName", "JobOccupationPercentage" }, Activation.ActivateOnly, true);
            neoUltraGridJobHistory.SetColumnsStyle(new string[] { "BeginDate", "EndDate" }, ColumnStyle.DropDownCalendar);
            neoUltraGridJobHistory.Column("IsTemporary").Style = ColumnStyle.CheckBox;
            neoUltraGridJobHistory.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            // Uses the grid wrapper to set group-by for BeginDate, EndDate and Remarks, passing
            // false.
            neoUltraGridJobHistory.SetGroupByColumns(new string[] { "BeginDate", "EndDate", "Remarks" }, false);
            neoUltraGridJobHistory.ResetMultilineColumns();
            neoUltraGridJobHistory.SetColumnsHAlign(new string[] { "JobName", "JobOccupationPercentage", "Remarks", "JobParentName" }, HAlign.Left);
            neoUltraGridJobHistory.SetColumnsHAlign(new string[] { "BeginDate", "EndDate" }, HAlign.Center);
            neoUltraGridJobHistory.SetColumnsVAlign(new string[] { "JobName", "JobParentName", "BeginDate", "EndDate", "JobOccupationPercentage"}, VAlign.Middle);
            // Limits Remarks to 400 characters typed in the grid; the save code passes the text on
            // as it is.
            neoUltraGridJobHistory.Column("Remarks").MaxLength = 400;

            // Both date columns are held to the program-wide MINDATE and MAXDATE range, so the
            // calendar drop-down cannot produce a date outside it.
            neoUltraGridJobHistory.Column("BeginDate").MaxValue = Program.MAXDATE;
            neoUltraGridJobHistory.Column("BeginDate").MinValue = Program.MINDATE;
            neoUltraGridJobHistory.Column("EndDate").MaxValue = Program.MAXDATE;
            neoUltraGridJobHistory.Column("EndDate").MinValue = Program.MINDATE;

            neoUltraGridJobHistory.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            // Column widths are fitted to the rows visible right now, and the last column is
            // stretched to fill the remaining width.
            neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);

            // Filters are reset before they are set, so filters from an earlier format call are
            // not kept; only JobName and JobParentName can be filtered.
            neoUltraGridJobHistory.ResetFilteredColumns();
            neoUltraGridJobHistory.SetFilteredColumns(new string[] { "JobName", "JobParentName" }, true);
            // Remarks is shown over up to three lines, so long text wraps instead of being cut
            // off.
            neoUltraGridJobHistory.SetMultilineColumns(new string[] { "Remarks" }, 3);
            
            // Sorting is applied only when there are rows. Any earlier sort is cleared first, so
            // BeginDate ends up as the only sort column.
            if (neoUltraGridJobHistory.Rows.Count > 0)
            {
                neoUltraGridJobHistory.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
                if (!neoUltraGridJobHistory.Column("BeginDate").Band.SortedColumns.Exists("BeginDate"))
                {
                    // The second argument true sorts descending, so the latest begin date appears
                    // at the top.
                    neoUltraGridJobHistory.Column("BeginDate").Band.SortedColumns.Add("BeginDate", true);
                }
            }
        }

        /// <summary>
        /// Saves the flagged grid rows to the database. It does nothing unless at least one row is
        /// flagged, then loads the employee's stored relations once and handles each row according
        /// to its Flag. Any failure is caught and reported to the user, and SetJobHistoryTabData
        /// runs afterwards in both cases.
        /// </summary>
        private void UpdateJobHistory()
        {
            Log.Write("EmployeeForm.UpdateJobHistory", Log.DEBUG);

            // nos aseguramos de que haya habido alguna modificacion
            bool found = false;

            // Group-by is cleared before looping, so Rows gives the data rows, whose Flag cells
            // can be read, rather than group-by header rows.
            neoUltraGridJobHistory.Grid.DisplayLayout.ClearGroupByColumns();
            foreach (UltraGridRow r in neoUltraGridJobHistory.Rows)
            {
                // First pass: it only detects whether any row needs saving. A row flagged "A", "U"
                // or "X" makes the save go ahead.
                switch (r.Cells["Flag"].Text)
                {
                    case "A":
                    case "U":
                    case "X":
                        found = true;
                        break;
                }
            }

            // si no hay nada modificado nos vamos de aqui
            if (!found)
            {
                // Returning here also skips the SetJobHistoryTabData call at the end, so an
                // unchanged grid is not reloaded.
                return;
            }

            try
            {
                List<R_Employee_Job> relationList = new List<R_Employee_Job>();
                using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
                {
                    R_Employee_JobDao dao = new R_Employee_JobDao();

                    // All of this employee's relations are loaded once; the "U" and "X" cases look
                    // up the existing record in this list instead of querying the database for
                    // each row.
                    relationList = dao.ListByEmployee(_empleado.ID, false);

                    // Second pass: rows are handled in grid order within one NHSession, and the
                    // first throw ends the loop, so later rows are not processed.
                    foreach (UltraGridRow r in neoUltraGridJobHistory.Rows)
                    {
                        switch (r.Cells["Flag"].Text)
                        {
                            // A = Added nuevas entradas
                            case "A":
                                // The record key is built from the type "EO", the begin date,
                                // false, the employee ID and the job ID. Because the begin date is
                                // part of the key, a changed begin date cannot be saved as a plain
                                // update.
                                R_Employee_Job.DomainObjectID insertEmpJobID = new R_Employee_Job.DomainObjectID("EO",
                                    Convert.ToDateTime(r.Cells["BeginDate"].Text), false, _empleado.ID, Convert.ToInt32(r.Cells["JobID"].Text));

                                R_Employee_Job empJobInsert = new R_Employee_Job(insertEmpJobID);

                                // The cell can be DBNull or an empty string, depending on whether
                                // the value came from the database or was cleared in the grid;
                                // both mean an open-ended job, stored as null.
                                if (DBNull.Value.Equals(r.Cells["EndDate"].Value) || String.IsNullOrEmpty(r.Cells["EndDate"].Value.ToString()))
                                {
                                    empJobInsert.EndDate = null;
                                }
                                else
                                {
                                    empJobInsert.EndDate = Convert.ToDateTime(r.Cells["EndDate"].Value);
                                }
                                // Remarks is read with ToString on the cell value and saved as
                                // that text.
                                empJobInsert.Remarks = r.Cells["Remarks"].Value.ToString();
                                if (DBNull.Value.Equals(r.Cells["IsTemporary"].Value) || String.IsNullOrEmpty(r.Cells["IsTemporary"].Value.ToString()))
                                {
                                    empJobInsert.IsTemporary = null;
                                }
                                else
                                {
                                    // A missing temporary mark is stored as null rather than
                                    // false; only a value that Convert.ToBoolean can read becomes
                                    // true or false.
                                    empJobInsert.IsTemporary = Convert.ToBoolean(r.Cells["IsTemporary"].Value);
                                }
                                empJobInsert.LastUpdate = DateTime.Now;

                                // TryParse leaves the value at 0 when it fails. For example, ""
                                // becomes 0 and "50" becomes 50.
                                double percentageDoubleInsert = 0;
                                double.TryParse(r.Cells["JobOccupationPercentage"].Value.ToString(), out percentageDoubleInsert);
                                empJobInsert.OccupationPercentage = percentageDoubleInsert;

                                // The DAO signals a failed insert by returning null; that case is
                                // logged and turned into an exception, which the catch below shows
                                // to the user.
                                if (dao.Insert(empJobInsert) == null)
                                {
                                    Log.Write("EmployeeForm.UpdateJobHistory: Adding JobID=" + empJobInsert.ID.JobID +
                                           " beginDate=" + empJobInsert.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.ERROR);

                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }
                                else
                                {
                                    Log.Write("EmployeeForm.UpdateJobHistory: Added JobID=" + empJobInsert.ID.JobID +
                                           " beginDate=" + empJobInsert.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.DEBUG);

                                    //Para esta empresa, en los contratos que no tienen fecha de fin
                                    //tenemos que poner las competencias de la nueva posicion del jobhistory
                                    if (Program.CompanyName == "CALNEREN" && empJobInsert.EndDate == null)
                                    {
                                        // The session is flushed first, so the row just inserted
                                        // is written before AssignEmployeesAndAddCompetences works
                                        // with the same employee and job.
                                        IntegraDBAccess.Core.NHSession.FlushSession();
                                        R_Employee_JobDao daoJobs = new R_Employee_JobDao();
                                        daoJobs.AssignEmployeesAndAddCompetences(empJobInsert.EmpID.ToString(), empJobInsert.JobID, "EO", empJobInsert.BeginDate, false, 2);
                                        
                                        //Tenemos que marcar las tabs como no pintadas ya q dbemos actualizar los datos
                                        ultraTabControl1.Tabs["JOBHISTORY"].Tag = TAB_IS_UNLOADED;
                                        ultraTabControl1.Tabs["COMPETENCESCHART"].Tag = TAB_IS_UNLOADED;
                                    }
                   
                                }
                                break;
                            // U = Updated
                            case "U":

                                // A veces en el datatable BeginDate sale como BeginDateOriginal y otras como BeginDate
                                R_Employee_Job relationShipInUpdate = null;

                                // Finds the stored record by job ID plus the original begin date.
                                // The match compares text, so the BeginDateOriginal cell text must
                                // equal ToShortDateString of the stored date.
                                foreach (R_Employee_Job r1 in relationList)
                                {
                                    // comparamos el BeginDate del registro original
                                    if (r.Cells["JobID"].Text == r1.ID.JobID.ToString() && r.Cells["BeginDateOriginal"].Text == r1.ID.BeginDate.ToShortDateString())
                                    {
                                        relationShipInUpdate = r1;
                                        break;
                                    }
                                }

                                // si han cambiado la BeginDate habra que borrar el registro con la fecha inicial, ahora he
                                // de meter este registro
                                if (r.Cells["BeginDate"].Text != relationShipInUpdate.ID.BeginDate.ToShortDateString() &&
                                    !DBNull.Value.Equals(r.Cells["BeginDate"].Value))
                                {
                                    // When the edited begin date differs from the stored one, the
                                    // old record is deleted and a new one is inserted under the
                                    // new key. For example, a "U" row whose date changed takes
                                    // this path; a row with only new remarks takes the Update path
                                    // below.
                                    if (!dao.Delete(relationShipInUpdate))
                                    {
                                        Log.Write("EmployeeForm.UpdateJobHistory: Deleting JobID=" + relationShipInUpdate.ID.JobID +
                                              " beginDate=" + relationShipInUpdate.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.ERROR);

                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }

                                    Log.Write("EmployeeForm.UpdateJobHistory: Deleted JobID=" + relationShipInUpdate.ID.JobID +
                                          " beginDate=" + relationShipInUpdate.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.DEBUG);

                                    // y meto el actualizado
                                    R_Employee_Job.DomainObjectID insertEmpJobID1 = new R_Employee_Job.DomainObjectID("EO",
                                    Convert.ToDateTime(r.Cells["BeginDate"].Text), false, _empleado.ID, Convert.ToInt32(r.Cells["JobID"].Text));

                                    R_Employee_Job empJobInsert1 = new R_Employee_Job(insertEmpJobID1);

                                    // The new record copies every editable field from the row,
                                    // using the same null and parse rules as the "A" case.
                                    if (DBNull.Value.Equals(r.Cells["EndDate"].Value) || String.IsNullOrEmpty(r.Cells["EndDate"].Value.ToString()))
                                    {
                                        empJobInsert1.EndDate = null;
                                    }
                                    else
                                    {
                                        empJobInsert1.EndDate = Convert.ToDateTime(r.Cells["EndDate"].Value);
                                    }
                                    empJobInsert1.Remarks = r.Cells["Remarks"].Value.ToString();
                                    if (DBNull.Value.Equals(r.Cells["IsTemporary"].Value) || String.IsNullOrEmpty(r.Cells["IsTemporary"].Value.ToString()))
                                    {
                                        empJobInsert1.IsTemporary = null;
                                    }
                                    else
                                    {
                                        empJobInsert1.IsTemporary = Convert.ToBoolean(r.Cells["IsTemporary"].Value);
                                    }
                                    empJobInsert1.LastUpdate = DateTime.Now;

                                    double percentageDoubleInsert1 = 0;
                                    double.TryParse(r.Cells["JobOccupationPercentage"].Value.ToString(), out percentageDoubleInsert1);
                                    empJobInsert1.OccupationPercentage = percentageDoubleInsert1;

                                    // The stored record is already deleted at this point, so a
                                    // failed insert throws after that delete has been sent.
                                    if (dao.Insert(empJobInsert1) == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateJobHistory: Adding JobID=" + empJobInsert1.ID.JobID +
                                              " beginDate=" + empJobInsert1.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.ERROR);

                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }

                                    Log.Write("EmployeeForm.UpdateJobHistory: Added JobID=" + empJobInsert1.ID.JobID +
                                          " beginDate=" + empJobInsert1.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.DEBUG);
                                }
                                else
                                {
                                    // puede que haya cambiado la EndDate de null a una fecha, por lo que el DataTable devolveria DBNull (un dato null comprobable de dos maneras)
                                    if (DBNull.Value.Equals(r.Cells["EndDate"].Value) || String.IsNullOrEmpty(r.Cells["EndDate"].Value.ToString()))
                                    {
                                        relationShipInUpdate.EndDate = null;
                                    }
                                    else
                                    {
                                        relationShipInUpdate.EndDate = Convert.ToDateTime(r.Cells["EndDate"].Value);
                                    }
                                    relationShipInUpdate.Remarks = r.Cells["Remarks"].Value.ToString();
                                    if (DBNull.Value.Equals(r.Cells["IsTemporary"].Value) || String.IsNullOrEmpty(r.Cells["IsTemporary"].Value.ToString()))
                                    {
                                        relationShipInUpdate.IsTemporary = null;
                                    }
                                    else
                                    {
                                        relationShipInUpdate.IsTemporary = Convert.ToBoolean(r.Cells["IsTemporary"].Value);
                                    }
                                    relationShipInUpdate.LastUpdate = DateTime.Now;

                                    // si porcentaje sale vacio, nos aseguramos de que no salte ningun error alguno
                                    double percentage = 0;
                                    double.TryParse(r.Cells["JobOccupationPercentage"].Value.ToString(), out percentage);
                                    relationShipInUpdate.OccupationPercentage = percentage;

                                    // Update signals failure by returning null, just as Insert
                                    // does.
                                    if (dao.Update(relationShipInUpdate) == null)
                                    {
                                        Log.Write("EmployeeForm.UpdateJobHistory: Updating JobID=" + relationShipInUpdate.ID.JobID +
                                              " beginDate=" + relationShipInUpdate.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.ERROR);

                                        throw new Exception(EmployeeForm_lbl_messageSaveError);
                                    }

                                    Log.Write("EmployeeForm.UpdateJobHistory: Updated JobID=" + relationShipInUpdate.ID.JobID +
                                              " beginDate=" + relationShipInUpdate.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.DEBUG);
                                }
                                break;
                            // X = Deleted
                            case "X":
                                // A deleted row is matched by JobID and BeginDateOriginal in the
                                // same way, since the visible BeginDate may have been edited
                                // before the row was marked for deletion.
                                R_Employee_Job relationShipInDelete = null;

                                foreach (R_Employee_Job r1 in relationList)
                                {
                                    // comparamos el JobID y BeginDate original porque en el caso de haber modificado la BeginDate (visible) ya
                                    // no nos funcionaria la comparacion
                                    if (r.Cells["JobID"].Text == r1.ID.JobID.ToString() && r.Cells["BeginDateOriginal"].Text == r1.ID.BeginDate.ToShortDateString())
                                    {
                                        relationShipInDelete = r1;
                                        break;
                                    }
                                }

                                // Delete returns false on failure; the row is then logged with its
                                // key and the loop stops by throwing.
                                if (!dao.Delete(relationShipInDelete))
                                {
                                    Log.Write("EmployeeForm.UpdateJobHistory: Deleting JobID=" + relationShipInDelete.ID.JobID +
                                           " beginDate=" + relationShipInDelete.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.ERROR);

                                    throw new Exception(EmployeeForm_lbl_messageSaveError);
                                }

                                Log.Write("EmployeeForm.UpdateJobHistory: Deleted JobID=" + relationShipInDelete.ID.JobID +
                                       " beginDate=" + relationShipInDelete.ID.BeginDate.ToShortDateString() + " empID=" + _empleado.ID, Log.DEBUG);

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches every failure from the loop above, including the thrown save errors. It
                // logs the full exception and shows one save-error message naming the job-history
                // grid.
                Log.Write("EmployeeForm.UpdateJobHistory " + ex.ToString(), Log.ERROR);

                NeoMessage.Show(1, Program.AppName, "", EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_uGrid_neoUltraGridJobHistory_Header, this,
                    MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
            }

            // Runs after both success and a caught failure, so the tab's data is refreshed in both
            // cases.
            SetJobHistoryTabData();
        }

        #endregion

        /// <summary>
        /// Comprueba si se puede añadir un empleado a un puesto
        /// </summary>
        /// <param name="jobID">id del puesto</param>
        /// <returns>true si se puede añadir, false si no</returns>
        private bool checkAtachEmpToJob(int jobID)
        {
            #region solo permitira que se puedan añadir empleados de 1 en 1
            // Returns true when the job has no open "EO" relation (EndDate null). If it has one,
            // it returns false when any job with status 'A' has this job as its Parent, and true
            // otherwise.
            List<R_Employee_Job> empleado = new List<R_Employee_Job>();
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("ID.JobID", jobID);
            properties.Add("ID.Type", "EO");
            properties.Add("EndDate", null);
            R_Employee_JobDao daoEmployee = new R_Employee_JobDao();
            // An empty result means nobody holds the job right now, so the employee can be added
            // without further checks.
            empleado = daoEmployee.ListByProperties(properties);
            if (empleado.Count == 0)
                return true;

            Dictionary<string, object> properties1 = new Dictionary<string, object>();
            // Looks for active jobs whose Parent is this job; the job is built from its ID alone,
            // for use as a query value.
            properties1.Add("Parent", new Orh_Job_Job(jobID));
            properties1.Add("Status", 'A');
            Orh_Job_JobDao daoJob = new Orh_Job_JobDao();
            List<Orh_Job_Job> job = daoJob.ListByProperties(properties1);
            // Example: one open relation on the job plus two active child jobs returns false; the
            // same open relation with no active child jobs returns true.
            if (job.Count > 0)
                return false;
            return true;
            #endregion
        }

        /// <summary>
        /// Comprueba si se puede añadir un empleado a un puesto
        /// </summary>
        /// <param name="jobID">id del puesto</param>
        /// <param name="empID">id del empleado</param>
        /// <returns>true si se puede añadir, false si no</returns>
        private bool checkAtachEmpToJob(int jobID, int empID)
        {
            #region solo permitira que se puedan añadir empleados de 1 en 1
            // Same checks as the one-argument overload, except that when active child jobs exist
            // the answer depends on empID: it is true only if empID already holds one of the open
            // relations.
            List<R_Employee_Job> empleado = new List<R_Employee_Job>();
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("ID.JobID", jobID);
            properties.Add("ID.Type", "EO");
            properties.Add("EndDate", null);
            R_Employee_JobDao daoEmployee = new R_Employee_JobDao();
            empleado = daoEmployee.ListByProperties(properties);
            if (empleado.Count == 0)
                return true;

            Dictionary<string, object> properties1 = new Dictionary<string, object>();
            properties1.Add("Parent", new Orh_Job_Job(jobID));
            properties1.Add("Status", 'A');
            Orh_Job_JobDao daoJob = new Orh_Job_JobDao();
            List<Orh_Job_Job> job = daoJob.ListByProperties(properties1);

            if (job.Count > 0)
            {
                // Lets an employee who already holds an open relation on the job pass. For
                // example, open relations for employees 7 and 9 with empID 9 return true, and with
                // empID 5 return false.
                foreach (var emp in empleado)
                {
                    if (emp.EmpID == empID)
                        return true;
                }
                return false;
            }
            return true;
            #endregion
        }

        /// <summary>
        /// Runs before a cell in the professional-files grid is updated, and cancels any change
        /// that would leave FileName empty.
        /// </summary>
        private void FilesProfessional_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EmployeeForm.FilesProfessional_beforeCellUpdateEvent: OriginalValue=" + e.Cell.OriginalValue.ToString() + 
                      " NewValue=" + e.Cell.Value.ToString(), Log.DEBUG);

            // Para salirnos directamente si esta ya actualizando los datos de estas tablas
            if (_settingFilesProfessionalData)
            {
                // While _settingFilesProfessionalData is set, the data is being filled in by code,
                // so those updates are not checked.
                return;
            }

            // The flag is set for the length of the check and cleared again at the end; the switch
            // only sets e.Cancel and cannot leave it set.
            _settingFilesProfessionalData = true;

            switch (e.Cell.Column.Key)
            {
                case "FileName":
                    // A null or empty new value cancels the edit, so the cell keeps its earlier
                    // file name. Edits to other columns are let through.
                    if (e.NewValue == null || string.IsNullOrEmpty(e.NewValue.ToString()))
                    {
                        e.Cancel = true;
                    }
                    break;
            }

            _settingFilesProfessionalData = false;
        }
    }
}
