/*
 * Builds the data tables behind three grids of the task form and fills the lookup lists that their
 * dropdown columns use. BindDocumentTypes and BindComboRolGridParticipant read administration
 * items by type code into shared value lists, and BindComboPrivilegeGridParticipant adds three
 * fixed privilege entries. The grid methods attach those lists to the Type, Rol and Privilege
 * columns, so the dropdowns show names only for codes the lists already hold. Each grid method
 * copies rows from a DAO query into a new DataTable with its own column names and captions, binds
 * it, then sets styles, widths, alignment, and hidden and read-only columns. BindGridParticipant
 * also writes shared form state: the loaded task, the current employee ID, the task list text, the
 * modified flag and the mail recipient list.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalnoTra;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using System.Data;
using Neo;
using integradbaccess;
using integradbaccess.util;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;


namespace Neo.forms.orh.project
{
    public partial class TaskForm : Form
    {

        #region "Variables"

        /// <summary>
        /// When false, BindGridParticipant hides the Rol column after binding. It starts true, so
        /// the column shows unless something clears the flag first.
        /// </summary>
        private bool _ShowColRol = true;

        #endregion

        #region "UI Strings"



        //Columnas Grid

        #endregion

        #region "Get Values"



        #endregion

        private void BindDocumentTypes()
        {
            //BIND: Tipos de documentos
            _documentTypesValueList.ValueListItems.Add("", "");
            // After the blank first entry, the list gets one item per administration item of type
            // "TD", keyed by the item's ID as text and shown by its Name. BindGridFiles attaches
            // this list to the Type column. Items are appended to whatever the list already holds,
            // since nothing here clears it.
            using (NHSession session = new NHSession())
            {
                List<Gen_AdministrationItem> lstDocType = new Gen_AdministrationItemDao().ListByType("TD");
                foreach (Gen_AdministrationItem document in lstDocType)
                {
                    // The key is a string so it can match the Type cells. That column declares no
                    // DataType, so it stores DocumentTypeID as text.
                    _documentTypesValueList.ValueListItems.Add(document.ID.ToString(), document.Name);
                }
            }
        }
        /// <summary>
        /// Rebuilds the monitoring grid from the progress entries of the current task. It reads
        /// _taskID.Value, so it throws InvalidOperationException when no task ID is set;
        /// BindGridFiles, by contrast, checks HasValue first.
        /// </summary>
        private void BindGridMonitoring()
        {
            Log.Write("TaskForm.BindGridMonitoring", Log.DEBUG);

            DataTable tblProgress = new Prj_ActionPlanItemProgressDao().GetPrj_ActionPlanItemProgress_ListItemsAndEmps(_taskID.Value);

            // None of these columns declares a DataType, so each holds strings. ID and Flag are
            // hidden further down, and Flag starts empty for every row.
            DataTable dataSource = new DataTable();
            DataColumn column;

            column = new DataColumn(); column.ColumnName = "ID"; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Date"; column.Caption = TaskForm_GridMonitoring_column_DATE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Employee"; column.Caption = TaskForm_GridMonitoring_column_EMPLOYEE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Progress"; column.Caption = TaskForm_GridMonitoring_column_PROGRESS; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Info"; column.Caption = TaskForm_GridMonitoring_column_INFO; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Flag"; column.Caption = TaskForm_Grids_ColumnFlag; dataSource.Columns.Add(column);

            foreach (DataRow row in tblProgress.Rows)
            {
                DataRow newRow = dataSource.NewRow();

                newRow["ID"] = row["ItemProgressID"];

                // Date defaults to an empty string. It is replaced only when the source value is
                // neither null nor DBNull and parses under the current culture. It then shows as
                // day/month/four-digit year with 24-hour time, so an unparsable value leaves the
                // cell blank instead of failing.
                newRow["Date"] = "";
                DateTime fecha;
                if (row["Date"] != null && row["Date"] != System.DBNull.Value && DateTime.TryParse(row["Date"].ToString(), out fecha))
                {
                    newRow["Date"] = fecha.ToString("dd/MM/yyyy HH:mm");
                }


                // DBNull parts concatenate as empty text. When both surname and name are missing,
                // the result is just the separator ", ", which is turned into an empty string. A
                // single missing part still leaves the comma, as in "Surname, ".
                string sEmployee = row["EmpSurname"] + ", " + row["EmpName"];
                if (sEmployee == ", ") sEmployee = "";
                newRow["Employee"] = sEmployee;
                newRow["Progress"] = row["Progress"];
                newRow["Info"] = row["Remarks"];
                newRow["Flag"] = "";
                dataSource.Rows.Add(newRow);
            }

            // The grid builds its columns from the bound table, so every column setting below is
            // applied only after this assignment.
            neoUltraGridMonitoring.DataSource = dataSource;

            neoUltraGridMonitoring.AutoResizeColumns = false;

            // Progress becomes a dropdown limited to the entries of _progressValueList. Date gets
            // a calendar dropdown even though the cell holds the formatted text.
            neoUltraGridMonitoring.SetColumnsStyle(new string[] { "Progress" }, ColumnStyle.DropDownList);
            neoUltraGridMonitoring.SetColumnsStyle(new string[] { "Date" }, ColumnStyle.DropDownCalendar);
            neoUltraGridMonitoring.SetColumnsValueList(new string[] { "Progress" }, _progressValueList);

            // ID and Flag stay in the table but are hidden. Employee cannot be edited; it is a
            // joined display string, not a stored value.
            neoUltraGridMonitoring.SetHiddenColumns(new string[] { "ID", "Flag" }, true);
            neoUltraGridMonitoring.SetColumnsActivation(new string[] { "Employee" }, Activation.NoEdit, true);

            neoUltraGridMonitoring.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;

            neoUltraGridMonitoring.ResetFilteredColumns();
            neoUltraGridMonitoring.ResetMultilineColumns();

            neoUltraGridMonitoring.SetColumnsHAlign(new string[] { "Date" }, HAlign.Center);
            neoUltraGridMonitoring.SetColumnsHAlign(new string[] { "Info", "Employee", "Observations", "Progress" }, HAlign.Left);

            // ExtendLastColumn stretches the last visible column, Info, to fill the grid width.
            // The fixed widths below therefore apply to Date, Employee and Progress, and Info
            // takes the rest.
            neoUltraGridMonitoring.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraGridMonitoring.Column("Date").Width = 120;
            neoUltraGridMonitoring.Column("Employee").Width = 200;
            neoUltraGridMonitoring.Column("Progress").Width = 65;

            neoUltraGridMonitoring.SetMultilineColumns(new string[] { "Info" }, 3);
        }
        /// <summary>
        /// Rebuilds the files grid from the documents of the current task. With no task ID the
        /// source table stays null, so the grid is bound to an empty table that still has every
        /// column and caption, and the column setup below runs the same way.
        /// </summary>
        private void BindGridFiles()
        {
            Log.Write("TaskForm.BindGridFiles", Log.DEBUG);

            DataTable tblFiles;
            if (_taskID.HasValue)
            {
                tblFiles = new Prj_ActionPlanDocumentDao().GetPrj_ActionPlanDocuments_ListAllDocumentsByProjectExtended(_taskID.Value);
            }
            else
            {
                tblFiles = null;
            }

            // As in the monitoring grid, these columns have no DataType and store strings, so
            // numbers and dates from the query are kept as text.
            DataTable dataSource = new DataTable();
            DataColumn column;

            column = new DataColumn(); column.ColumnName = "ID"; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Path"; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "FileName"; column.Caption = TaskForm_GridFiles_column_NAME; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Size"; column.Caption = TaskForm_GridFiles_column_SIZE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Date"; column.Caption = TaskForm_GridFiles_column_DATE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "TaskCode"; column.Caption = TaskForm_GridFiles_column_TASKCODE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Visibility"; column.Caption = TaskForm_GridFiles_column_VISIBILITY; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Type"; column.Caption = TaskForm_GridFiles_column_TYPE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "EmployeeUpdate"; column.Caption = TaskForm_GridFiles_column_EMPLOYEE_UPDATE; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Description"; column.Caption = TaskForm_GridFiles_column_DESCRIPTION; dataSource.Columns.Add(column);
            column = new DataColumn(); column.ColumnName = "Flag"; column.Caption = TaskForm_Grids_ColumnFlag; dataSource.Columns.Add(column);

            // The visibility list is built anew on every call and is used only by this grid. Its
            // keys are the characters 'P' and 'V', shown with the public and private captions.
            ValueList listVisibility = new ValueList();
            listVisibility.ValueListItems.Add('P', TaskForm_str_Public);
            listVisibility.ValueListItems.Add('V', TaskForm_str_Private);

            if (tblFiles != null)
            {
                foreach (DataRow row in tblFiles.Rows)
                {
                    DataRow newRow = dataSource.NewRow();

                    newRow["ID"] = row["DocumentID"];
                    newRow["FileName"] = row["DocumentName"];
                    newRow["Description"] = row["DocumentDescription"];
                    int size;
                    // DataRow returns DBNull rather than null for a missing value, and DBNull
                    // converts to empty text. A missing or non-numeric size therefore fails to
                    // parse and leaves size at 0.
                    int.TryParse((row["DocumentSize"] != null) ? row["DocumentSize"].ToString() : "", out size);
                    // Sizes are taken as kilobytes. Values above 1024 are divided by 1024 and
                    // shown in MB with group separators and no decimals: 2048 shows as "2 MB",
                    // 1600 (1.5625) rounds to "2 MB", and 2,097,152 shows as "2,048 MB" in an
                    // English culture. A value of 1024 or less, or one that failed to parse, shows
                    // as the raw source text plus " KB", so a missing size becomes " KB".
                    if (size > 1024)
                    {
                        double sizeDouble = size / 1024.0;
                        newRow["Size"] = sizeDouble.ToString("#,#") + " MB";
                    }
                    else
                    {
                        newRow["Size"] = row["DocumentSize"] + " KB";
                    }

                    newRow["TaskCode"] = row["ActionPlanItemCode"];
                    // Date, visibility, type and employee values are copied unformatted. Type
                    // holds the document type ID, which the Type dropdown maps to a name through
                    // _documentTypesValueList.
                    newRow["Date"] = row["DocumentLastUpdate"];
                    newRow["Visibility"] = row["DocumentVisibility"];
                    newRow["Type"] = row["DocumentTypeID"];
                    newRow["EmployeeUpdate"] = row["EmployeeLastUpdate"];
                    newRow["Flag"] = "";
                    dataSource.Rows.Add(newRow);
                }
            }

            neoUltraGridFiles.DataSource = dataSource;

            neoUltraGridFiles.AutoResizeColumns = false;

            // Visibility and Type become dropdowns restricted to their value lists. Users pick
            // from the public and private entries and from the document types loaded by
            // BindDocumentTypes.
            neoUltraGridFiles.SetColumnsStyle(new string[] { "Visibility" }, ColumnStyle.DropDownList);
            neoUltraGridFiles.SetColumnsValueList(new string[] { "Visibility" }, listVisibility);

            neoUltraGridFiles.SetColumnsStyle(new string[] { "Type" }, ColumnStyle.DropDownList);
            neoUltraGridFiles.SetColumnsValueList(new string[] { "Type" }, _documentTypesValueList);

            // Path, ID and Flag are kept in the table but hidden from view.
            neoUltraGridFiles.SetHiddenColumns(new string[] { "ID", "Flag", "Path" }, true);

            neoUltraGridFiles.SetColumnsHAlign(new string[] { "Size" }, HAlign.Right);

            // ActivateOnly lets Size, Date and TaskCode cells take focus without accepting edits.
            neoUltraGridFiles.Column("Size").CellActivation = Activation.ActivateOnly;
            neoUltraGridFiles.Column("Date").CellActivation = Activation.ActivateOnly;
            neoUltraGridFiles.Column("TaskCode").CellActivation = Activation.ActivateOnly;

            neoUltraGridFiles.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.Button;

            neoUltraGridFiles.ResetFilteredColumns();

            neoUltraGridFiles.SetColumnsHAlign(new string[] { "FileName", "Description", "TaskCode", "Date", "Type", "Visibility", "EmployeeUpdate" }, HAlign.Left);

            // The last visible column, Description, stretches to fill the width; the fixed widths
            // below cover the columns before it.
            neoUltraGridFiles.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraGridFiles.SetMultilineColumns(new string[] { "Description" }, 3);

            neoUltraGridFiles.Column("FileName").Width = 150;
            neoUltraGridFiles.Column("Size").Width = 120;
            neoUltraGridFiles.Column("Date").Width = 120;
            neoUltraGridFiles.Column("TaskCode").Width = 120;
            neoUltraGridFiles.Column("Visibility").Width = 100;
            neoUltraGridFiles.Column("Type").Width = 130;
            neoUltraGridFiles.Column("EmployeeUpdate").Width = 120;
        }
        /// <summary>
        /// Fills the role list used by the participants grid's Rol column, the same way
        /// BindDocumentTypes works. A blank entry comes first, then one item per administration
        /// item of type "TR", keyed by ID text and shown by Name. All are appended to what the list
        /// already holds.
        /// </summary>
        private void BindComboRolGridParticipant()
        {
            Log.Write("TaskForm.BindComboRolGridParticipant", Log.DEBUG);

            //BIND: Rol de participantes
            _participantsRol.ValueListItems.Add("", "");
            using (NHSession session = new NHSession())
            {
                List<Gen_AdministrationItem> lstRols = new Gen_AdministrationItemDao().ListByType("TR");
                foreach (Gen_AdministrationItem rol in lstRols)
                {
                    // Rol cells are strings filled from fk_ActionPlanItemEmployeeEmpRolID, so
                    // these string keys are what let a stored role ID show as its name.
                    _participantsRol.ValueListItems.Add(rol.ID.ToString(), rol.Name);
                }
            }
        }

        /// <summary>
        /// Adds three fixed privilege entries, with integer keys 1, 2 and 3, to the list that
        /// BindGridParticipant attaches to the Privilege column. Like the other list builders, it
        /// appends, so each call adds three more entries.
        /// </summary>
        private void BindComboPrivilegeGridParticipant()
        {
            Log.Write("TaskForm.BindComboPrivilegeGridParticipant", Log.DEBUG);

            _privilegesItem.ValueListItems.Add(1, TaskForm_Combo_Privilege_Read);
            _privilegesItem.ValueListItems.Add(2, TaskForm_Combo_Privilege_Write);
            _privilegesItem.ValueListItems.Add(3, TaskForm_Combo_NoPrivilege);
        }

        /// <summary>
        /// Rebuilds the participants grid. With a task ID, it lists the participants of that task
        /// and its descendants, with their hours and task counts. Without one, it takes the
        /// participants of _parentID, which must then have a value, and marks each row as a pending
        /// addition. In both cases the task whose participants are read is loaded into _task so the
        /// responsible employee can be flagged.
        /// </summary>
        public void BindGridParticipant()
        {
            DataTable dataSource = new DataTable();
            DataColumn column;

            // Unlike the other grids, each column here gets an explicit type: Responsible is bool,
            // the hour columns are double and NumberTask is int. Values copied in must convert to
            // those types, or the assignment throws; DBNull is accepted.
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Name";
            column.Caption = TaskForm_GridParticipant_column_NAME;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Rol";
            column.Caption = TaskForm_GridParticipant_column_ROLE;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Responsible";
            column.Caption = TaskForm_GridParticipant_column_RESPONSIBLE;
            column.DataType = typeof(bool);
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Privilege";
            column.Caption = TaskForm_GridParticipant_column_PRIVILEGE;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "AnticipateHour";
            column.Caption = TaskForm_GridParticipant_column_ANTICIPATEHOUR;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "InvestHour";
            column.Caption = TaskForm_GridParticipant_column_INVESTHOUR;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalHour";
            column.Caption = TaskForm_GridParticipant_column_TOTALHOUR;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "NumberTask";
            column.Caption = TaskForm_GridParticipant_column_NUMBERTAKS;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Notes";
            column.Caption = TaskForm_GridParticipant_column_NOTES;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "AsignedTask";
            column.Caption = TaskForm_GridParticipant_column_ASIGNEDTASK;
            // AsignedTask is read-only at the table level. It holds the newline-separated task
            // list built below, is hidden in the grid and appears only as the NumberTask tooltip.
            column.ReadOnly = true;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "IDEmployee";
            column.Caption = TaskForm_Grids_ColumnIDEmployee;
            dataSource.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Flag";
            column.Caption = TaskForm_Grids_ColumnFlag;
            dataSource.Columns.Add(column);

            if (_taskID != null)
            {
                DataTable tblItem;
                // Reads aggregated rows for the task and all its descendants. A null result leaves
                // the grid with its columns but no rows.
                tblItem = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(Convert.ToInt32(_taskID.Value));
                if (tblItem != null)
                {
                    using (NHSession session = new NHSession())
                    {
                        _task = new Prj_ActionPlanItemDao().Load(_taskID.Value);
                    }

                    foreach (DataRow toProcessDataRow in tblItem.Rows)
                    {
                        DataRow newRow2 = dataSource.NewRow();
                        // _empID is a field overwritten on each row, so after the loop it holds
                        // the last participant's ID. Convert.ToInt32 throws if pk_EmpID is DBNull.
                        _empID = Convert.ToInt32(toProcessDataRow["pk_EmpID"]);

                        //Indicacion de responsable
                        if (_task.Responsible != null)
                        {
                            // Responsible is true only when the task has a responsible employee
                            // whose ID equals this row's. A task with no responsible employee
                            // marks every row false.
                            if (_task.Responsible.ID == _empID)
                            {
                                newRow2["Responsible"] = true;
                            }
                            else
                            {
                                newRow2["Responsible"] = false;
                            }
                        }
                        else
                        {
                            newRow2["Responsible"] = false;
                        }
                        // InvestHour and AnticipateHour both take the Hours value, and TotalHour
                        // takes HoursPlanned. InvestHour is hidden later, so AnticipateHour is the
                        // column that shows Hours.
                        newRow2["InvestHour"] = toProcessDataRow["Hours"];
                        newRow2["TotalHour"] = toProcessDataRow["HoursPlanned"];
                        newRow2["Name"] = toProcessDataRow["EmpSurname"] + ", " + toProcessDataRow["EmpName"];
                        newRow2["IDEmployee"] = toProcessDataRow["pk_EmpID"];
                        newRow2["Notes"] = toProcessDataRow["Remarks"];
                        newRow2["AnticipateHour"] = toProcessDataRow["Hours"];
                        newRow2["Flag"] = "";
                        newRow2["NumberTask"] = toProcessDataRow["numTasks"];

                        newRow2["Rol"] = toProcessDataRow["fk_ActionPlanItemEmployeeEmpRolID"];

                        // A missing or empty Privileges value is stored as a single space rather
                        // than left empty.
                        if (DBNull.Value.Equals(toProcessDataRow["Privileges"]) || string.IsNullOrEmpty(toProcessDataRow["Privileges"].ToString()))
                        {
                            newRow2["Privilege"] = " ";
                        }
                        else
                        {
                            newRow2["Privilege"] = toProcessDataRow["Privileges"];
                        }

                        string sAuxTask = toProcessDataRow["Tasks"].ToString();
                        // The first character of the Tasks value is always dropped before
                        // splitting on commas, so a leading separator yields no empty first task.
                        // For example ",T1,T2" becomes "T1,T2" and shows as two lines. An empty
                        // Tasks value is left as it is.
                        if (sAuxTask.Length > 0)
                        {
                            sAuxTask = sAuxTask.Substring(1, sAuxTask.Length - 1);
                        }
                        // _listTask is a shared field, reset for each row and rebuilt by appending
                        // each non-empty task followed by a line break. For example, "T1,,T2"
                        // yields two lines, each ending in a newline, including the last.
                        _listTask = "";
                        string[] auxtask = sAuxTask.Split(',');
                        foreach (string s in auxtask)
                        {
                            if (!string.IsNullOrEmpty(s))
                            {
                                _listTask = _listTask + s + Environment.NewLine;
                            }
                        }
                        newRow2["AsignedTask"] = _listTask;
                        dataSource.Rows.Add(newRow2);
                    }
                }
            }
            else
            {
                DataTable tblItem;
                // This branch uses _parentID.Value, which throws InvalidOperationException when
                // neither a task ID nor a parent ID is set.
                tblItem = new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProject(Convert.ToInt32(_parentID.Value));
                
                if (tblItem != null)
                {
                    using (NHSession session = new NHSession())
                    {
                        _task = new Prj_ActionPlanItemDao().Load(_parentID.Value);
                    }
                    foreach (DataRow toProcessDataRow in tblItem.Rows)
                    {
                        DataRow newRow = dataSource.NewRow();
                        _empID = Convert.ToInt32(toProcessDataRow["pk_EmpID"]);
                        //Indicacion de responsable
                        if (_task.Responsible != null)
                        {
                            if (_task.Responsible.ID == _empID)
                            {
                                newRow["Responsible"] = true;
                            }
                            else
                            {
                                newRow["Responsible"] = false;
                            }
                        }
                        else
                        {
                            newRow["Responsible"] = false;
                        }
                        // Rows copied from the parent get Notes set to one space and Flag "A".
                        // They get no hour, task count or task list values, which stay DBNull.
                        newRow["Name"] = toProcessDataRow["EmpSurname"] + ", " + toProcessDataRow["EmpName"];
                        newRow["IDEmployee"] = toProcessDataRow["pk_EmpID"];
                        newRow["Notes"] = " ";
                        newRow["Flag"] = "A";
                        newRow["Rol"] = toProcessDataRow["fk_ActionPlanItemEmployeeEmpRolID"];

                        if (DBNull.Value.Equals(toProcessDataRow["Privileges"]) || string.IsNullOrEmpty(toProcessDataRow["Privileges"].ToString()))
                        {
                            newRow["Privilege"] = " ";
                        }
                        else
                        {
                            newRow["Privilege"] = toProcessDataRow["Privileges"];
                        }
                        dataSource.Rows.Add(newRow);
                    }
                }
            }
            neoUltraGridParticipants.DataSource = dataSource;
            // This loop works on grid rows, so it must follow binding. For each parent-copied row,
            // it shows the added-row image, commits the row, marks the participants tab as
            // modified and appends the employee, loaded in its own session, to _listMailEmployee.
            foreach (UltraGridRow row in neoUltraGridParticipants.Rows)
            {
                // Only rows built from the parent branch carry Flag "A". The cell value is
                // converted to a string, so this is a string comparison against the literal.
                if (Convert.ToString(row.Cells["Flag"].Value) == "A")
                {
                    neoUltraGridParticipants.SetRowAddedImage(row);
                    row.Update();
                    _tabParticipantsModified = true;
                    using (NHSession session = new NHSession())
                    {
                        _listMailEmployee.Add(new Orh_Emp_EmployeeDao().Load((Convert.ToInt32(row.Cells["IDEmployee"].Value))));
                    }
                }
            }
            // Layout changes sit between BeginUpdate and EndUpdate so the grid does not repaint
            // until all columns are set. With automatic resizing off, the widths are fixed, and
            // the last visible column, Notes, absorbs the remaining width.
            neoUltraGridParticipants.Grid.BeginUpdate();
            neoUltraGridParticipants.AutoResizeColumns = false;
            neoUltraGridParticipants.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridParticipants.Column("Name").Width = 170;
            neoUltraGridParticipants.Column("Rol").Width = 110;
            neoUltraGridParticipants.Column("Responsible").Width = 100;
            neoUltraGridParticipants.Column("Privilege").Width = 80;
            neoUltraGridParticipants.Column("AnticipateHour").Width = 70;
            neoUltraGridParticipants.Column("TotalHour").Width = 105;
            neoUltraGridParticipants.Column("NumberTask").Width = 80;
            neoUltraGridParticipants.Column("Notes").Width = 100;
            neoUltraGridParticipants.Column("InvestHour").Width = 50;
            // AnticipateHour entries are capped at 999999 in the cell editor.
            neoUltraGridParticipants.Column("AnticipateHour").MaxValue = 999999;
            neoUltraGridParticipants.SetHiddenColumns(new string[] { "IDEmployee", "Flag", "AsignedTask", "InvestHour" }, true);
            neoUltraGridParticipants.SetColumnsStyle(new string[] { "Rol" }, ColumnStyle.DropDownList);
            neoUltraGridParticipants.SetColumnsStyle(new string[] { "Privilege" }, ColumnStyle.DropDownList);
            neoUltraGridParticipants.SetColumnsHAlign(new string[] { "NumberTask", "InvestHour", "TotalHour", "AnticipateHour" }, HAlign.Right);
            neoUltraGridParticipants.SetColumnsValueList(new string[] { "Rol" }, _participantsRol);
            neoUltraGridParticipants.SetColumnsValueList(new string[] { "Privilege" }, _privilegesItem);
            neoUltraGridParticipants.SetMultilineColumns(new string[] { "AsignedTask" }, 1);

            // Name, NumberTask, InvestHour and TotalHour get NoEdit through the helper, then
            // ActivateOnly directly. Those later settings let users focus these cells but not
            // change them.
            neoUltraGridParticipants.SetColumnsActivation(new string[] { "Name", "NumberTask", "InvestHour", "TotalHour" }, Activation.NoEdit, true);

            neoUltraGridParticipants.Column("Name").CellActivation = Activation.ActivateOnly;
            neoUltraGridParticipants.Column("NumberTask").CellActivation = Activation.ActivateOnly;
            neoUltraGridParticipants.Column("InvestHour").CellActivation = Activation.ActivateOnly;
            neoUltraGridParticipants.Column("TotalHour").CellActivation = Activation.ActivateOnly;

            // Without a task ID, the rows carry no task count, so NumberTask is hidden. The Rol
            // and Privilege columns are hidden according to the form's flags.
            if (_taskID == null) neoUltraGridParticipants.SetHiddenColumns(new string[] { "NumberTask" }, true);
            if (!_ShowColRol)
                neoUltraGridParticipants.SetHiddenColumns(new string[] { "Rol" }, true);
            if (!_ShowColPermission)
                neoUltraGridParticipants.SetHiddenColumns(new string[] { "Privilege" }, true);

            if (!_AssingPrivileges) //Si no tiene permisos de asignacion de los mismos desativo para que no pueda editar
            {
                // The Privilege column switches from a dropdown to a plain edit style and becomes
                // activate-only, so its value still shows but cannot be changed.
                neoUltraGridParticipants.SetColumnsStyle(new string[] { "Privilege" }, ColumnStyle.Edit);
                neoUltraGridParticipants.Column("Privilege").CellActivation = Activation.ActivateOnly;
            }

            // Each NumberTask cell's tooltip shows the hidden task list, so hovering over the
            // count reveals the tasks one per line.
            foreach (UltraGridRow row in neoUltraGridParticipants.Rows) row.Cells["NumberTask"].ToolTipText = row.Cells["AsignedTask"].Value.ToString();
            neoUltraGridParticipants.Grid.EndUpdate();
        }
        private void neoUltraGridParticipants_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
        }

    }
}
