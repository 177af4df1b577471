/*
 * Builds and drives the Participants grid, the Outputs, Description and Methodology text tabs, and
 * the Checking grid of the project form, all read from or written to the shared `_proj` object.
 * BindGridParticipants turns a supplied participant table into a display table, reloading `_proj`
 * first and working out the responsible flag, privileges and assigned-task text for each row. The
 * three text tabs share one pattern: a Set…Data method fills the controls while a guard flag is
 * raised, so the change events it fires do not mark the tab as modified. Real user edits set a
 * per-tab modified flag and mark the tab and the form, and an Update… method later copies the text
 * back into `_proj`. The Checking grid marks rows whose Observation was edited with Flag "U".
 * UpdateCheckingInfo saves only those rows and then rebinds, and a cell button loads a stored copy
 * of the project by state to generate a report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using integradbaccess.DataAccess;
using ZalnoTra;
using NeoUtils;
using IntegraDBAccess;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;
using ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// Class   :   ProjectForm
    /// Purpose :   Class for the Project Page
    /// </summary>
    public partial class ProjectForm : System.Windows.Forms.Form
    {
        #region Public

        /// <summary>
        /// Bind para los datos de la gird Participants
        /// </summary>
        /// <param name="tabla"></param>
        public void BindGridParticipants(DataTable tabla)
        {
            //Carga la grid de los participantes en el proyecto.

            DataTable dtParticipants = new DataTable();
            // The same variable is reused for every column. Each block creates a new DataColumn,
            // sets its type, name and caption, and adds it. The order of the Add calls is the
            // column order of the table bound to the grid below.
            DataColumn column;

            //Nombre del empleado
            column = new DataColumn();
            // `System.Type.GetType("System.String")` resolves to the string type, so values
            // assigned to this column are stored as strings. The later blocks use the same call to
            // get Double and Int32 columns.
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Name";
            column.Caption = ProjectForm_GridParticipant_column_NAME;
            dtParticipants.Columns.Add(column);

            //Rol del empleado
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Rol";
            column.Caption = ProjectForm_GridParticipant_column_ROLE;
            dtParticipants.Columns.Add(column);

            //Responsable
            column = new DataColumn();
            column.ColumnName = "Responsible";
            column.Caption = ProjectForm_GridParticipant_column_RESPONSIBLE;
            // A bool column. Each row gets true or false from the responsible check below, and the
            // click handler later keeps only one row true.
            column.DataType = typeof(bool); ;
            dtParticipants.Columns.Add(column);

            //Privilege
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Privilege";
            column.Caption = ProjectForm_GridParticipant_column_PRIVILEGE;
            dtParticipants.Columns.Add(column);

            //Cost Per Hour
            column = new DataColumn();
            // Because this column is typed Double, the formatted string assigned in the loop is
            // converted back to a number. Formatting with "0.00" therefore rounds the stored
            // value: 12.3456 becomes "12.35" and then 12.35.
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "CostPerHour";
            column.Caption = ProjectForm_GridParticipant_column_COSTPERHOUR;
            dtParticipants.Columns.Add(column);

            //Horas anticipadas
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "AnticipateHour";
            column.Caption = ProjectForm_GridParticipant_column_ANTICIPATEHOUR;
            dtParticipants.Columns.Add(column);

            //Horas reales
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "InvestHour";
            column.Caption = ProjectForm_GridParticipant_column_INVESTHOUR;
            dtParticipants.Columns.Add(column);

            //-- Team Participants
            //-- Column TotalHour
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.Double");
            column.ColumnName = "TotalHour";
            column.Caption = ProjectForm_GridParticipant_column_TOTALHOUR;
            dtParticipants.Columns.Add(column);


            //Número de tareas asignadas en que el empleado está presente
            column = new DataColumn();
            // Typed Int32 and filled from the source `numTasks` field. Its tooltip later shows the
            // text of the AsignedTask column.
            column.DataType = System.Type.GetType("System.Int32");
            column.ColumnName = "NumberTask";
            column.Caption = ProjectForm_GridParticipant_column_NUMBERTAKS;
            dtParticipants.Columns.Add(column);

            //Permite escribir información adicional en una columna
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Notes";
            column.Caption = ProjectForm_GridParticipant_column_NOTES;
            dtParticipants.Columns.Add(column);

            //Columna oculta con el listado de tareas asignadas al empleado
            column = new DataColumn();
            // Holds the newline-separated task list built in the loop. It is hidden in the grid
            // and used as the tooltip source for NumberTask.
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "AsignedTask";
            column.Caption = ProjectForm_GridParticipant_column_ASIGNEDTASK;
            column.ReadOnly = true;
            dtParticipants.Columns.Add(column);

            //Columna oculta con el ID del empleado
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            // Stores `pk_EmpID` as a string so each grid row keeps its employee key while the
            // column stays hidden.
            column.ColumnName = "IDEmployee";
            column.Caption = "IDEmployee";
            dtParticipants.Columns.Add(column);

            //Columna oculta con el flag
            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Flag";
            // Every row starts with an empty Flag.
            column.Caption = ProjectForm_Grids_columnFlag;
            dtParticipants.Columns.Add(column);

            // A null table skips row building, so the grid is bound to an empty table that still
            // has every column configured.
            if (tabla != null)
            {
                // `_proj` is replaced by a freshly loaded object with the same ID, inside its own
                // session. The Responsible comparison below, and any later reader of `_proj`, use
                // this reloaded instance.
                using (new NHSession())
                {
                    _proj = new Prj_ActionPlanItemDao().Load(_proj.ID);
                }

                foreach (DataRow row in tabla.Rows)
                {
                    //Asignar valor a las columnas
                    DataRow newrow = dtParticipants.NewRow();

                    // `_empID` is a field that is overwritten on each row. After the loop it holds
                    // the last row's employee ID.
                    _empID = Convert.ToInt32(row["pk_EmpID"]);

                    // Responsible is true only on the row whose `pk_EmpID` equals the project's
                    // responsible employee ID. With responsible ID 7 and rows for employees 5 and
                    // 7, the rows get false and true. When the project has no responsible
                    // employee, every row is false.
                    if (_proj.Responsible != null)
                    {
                        if (_proj.Responsible.ID == _empID)
                        {
                            newrow["Responsible"] = true;
                        }
                        else
                        {
                            newrow["Responsible"] = false;
                        }
                    }
                    else
                    {
                        newrow["Responsible"] = false;
                    }
                    // `Hours` fills both InvestHour and AnticipateHour, while `HoursPlanned` fills
                    // TotalHour.
                    newrow["InvestHour"] = row["Hours"];
                    newrow["TotalHour"] = row["HoursPlanned"];
                    // Builds the display name as "Surname, Name" by plain concatenation. A DBNull
                    // part concatenates as an empty string.
                    newrow["Name"] = row["EmpSurname"] + ", " + row["EmpName"];
                    newrow["IDEmployee"] = row["pk_EmpID"];
                    newrow["Notes"] = row["Remarks"];
                    newrow["AnticipateHour"] = row["Hours"];
                    newrow["Flag"] = "";
                    newrow["NumberTask"] = row["numTasks"];
                    // Stores the role ID from the source row. The Rol column is later given the
                    // `_participantsRol` value list.
                    newrow["Rol"] = row["fk_ActionPlanItemEmployeeEmpRolID"];

                    //Cost per Hour
                    if ((!System.DBNull.Value.Equals(row["CostPerHour"])) && (!string.IsNullOrEmpty(row["CostPerHour"].ToString())))
                    {
                        // When the source cost is DBNull or empty text, this step is skipped and
                        // the cell stays DBNull.
                        newrow["CostPerHour"] = Convert.ToDouble(row["CostPerHour"]).ToString("0.00");
                    }
                    // When the row carries no privilege, the cell first gets a single-space
                    // placeholder. Unless `_PrivilegeInTask` is set, the code then searches the
                    // employee's assignments across all descendant tasks of the project. This
                    // query runs once for each participant row that lacks a privilege, each time
                    // in its own session.
                    if ((System.DBNull.Value.Equals(row["Privileges"])) || (string.IsNullOrEmpty(row["Privileges"].ToString())))
                    {
                        newrow["Privilege"] = " ";
                        // First get all tasks in plan
                        if (!_PrivilegeInTask)
                        {
                            using (new NHSession())
                            {
                                var employeInPlann = new List<R_ActionPlanItem_Employee>();
                                // The empty list created above is replaced at once by the DAO
                                // result.
                                employeInPlann = new R_ActionPlanItem_EmployeeDao().ListByProjectAllTaskDescendant(_proj.ID);
                                foreach (var employ in employeInPlann)
                                {
                                    if ((employ.EmployeeID == _empID) && (employ.Privilege != null))
                                    {
                                        newrow["Privilege"] = employ.Privilege;
                                        // The first assignment for this employee with a non-null
                                        // privilege wins. If none matches, the placeholder space
                                        // remains.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A privilege present on the source row is copied as it is, and no task
                        // lookup is made.
                        newrow["Privilege"] = row["Privileges"];
                    }

                    //Recordar que al hacer un Split, queda un valor vacío delante, por lo que debo hacer un substring
                    string cad = row["Tasks"].ToString();
                    // The first character of Tasks is always dropped before splitting, so a value
                    // such as ",T1,T2" gives "T1,T2" and then two task names. An empty Tasks value
                    // is left as it is.
                    if (cad.Length > 0)
                    {
                        cad = cad.Substring(1, cad.Length - 1);
                    }
                    // `_listTask` is a field reset for each row, so task text never carries over
                    // from the previous participant.
                    _listTask = "";
                    // Splitting "T1,,T2" gives "T1", "" and "T2". The empty entry is skipped by
                    // the check below.
                    string[] split = cad.Split(new Char[] { ',' });

                    //Además, agrupo las columnas de una en una línea
                    foreach (string s in split)
                    {
                        if (!string.IsNullOrEmpty(s))
                        {
                            // Each task is followed by a newline, so "T1,T2" becomes "T1\nT2\n"
                            // with a trailing newline. An empty Tasks value gives an empty string.
                            _listTask += s + System.Environment.NewLine;
                        }
                    }

                    newrow["AsignedTask"] = _listTask;

                    //Finalmente lo añado
                    dtParticipants.Rows.Add(newrow);
                }
            }
            // All the Column and Set… calls below look up columns by the names given to
            // dtParticipants, so renaming a DataColumn means updating these lookups too.
            this.neoUltraGridParticipants.DataSource = dtParticipants;
            // Paired with EndUpdate at the end of the layout block. The column sizing, styling and
            // hiding all happen between the two calls.
            this.neoUltraGridParticipants.Grid.BeginUpdate();

            //Hacemos que la grid sea auto-ajustable
            this.neoUltraGridParticipants.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            //Hacer que no se ajuste automaticamente al tamaño de la grid
            this.neoUltraGridParticipants.AutoResizeColumns = false;

            //Modificamos el tamaño de las columnas
            this.neoUltraGridParticipants.Column("Name").Width = 170;
            // Fixed pixel widths take effect because automatic column resizing was turned off just
            // above. ExtendLastColumn lets the last visible column take the remaining space.
            this.neoUltraGridParticipants.Column("Rol").Width = 110;
            this.neoUltraGridParticipants.Column("Responsible").Width = 100;
            this.neoUltraGridParticipants.Column("Privilege").Width = 75;
            this.neoUltraGridParticipants.Column("AnticipateHour").Width = 70;
            this.neoUltraGridParticipants.Column("TotalHour").Width = 105;
            this.neoUltraGridParticipants.Column("NumberTask").Width = 80;
            this.neoUltraGridParticipants.Column("Notes").Width = 100;
            this.neoUltraGridParticipants.Column("InvestHour").Width = 50;
            // Upper limits are set on the numeric columns: 999999 for anticipated hours and 99999
            // for cost per hour.
            this.neoUltraGridParticipants.Column("AnticipateHour").MaxValue = 999999;
            this.neoUltraGridParticipants.Column("CostPerHour").Width = 110;
            this.neoUltraGridParticipants.Column("CostPerHour").MaxValue = 99999;

            //Ocultamos las columnas que no nos interesan
            this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "IDEmployee", "Flag", "AsignedTask", "InvestHour"}, true);
            
            //Creamos una lista de los privilegios para los participantes
	    	this.neoUltraGridParticipants.SetColumnsStyle(new string[] { "Rol" }, ColumnStyle.DropDownValidate);
            // Rol and Privilege both use the DropDownValidate style. Their value lists are
            // attached a few lines below from `_participantsRol` and `_privilegesItem`.
            this.neoUltraGridParticipants.SetColumnsStyle(new string[] { "Privilege" }, ColumnStyle.DropDownValidate);
            //Multilineamos los participantes de cada tarea
            this.neoUltraGridParticipants.SetMultilineColumns(new string[] { "AsignedTask" }, 1);
            //Hacemos que el texto de las columnas se alinee a la derecha
            this.neoUltraGridParticipants.SetColumnsHAlign(new string[] { "AnticipateHour", "NumberTask","InvestHour", "TotalHour", "CostPerHour"}, HAlign.Right);
            // Numeric columns are right-aligned and the bool Responsible column is centered.
            this.neoUltraGridParticipants.SetColumnsHAlign(new string[] { "Responsible" }, HAlign.Center);

            //-- Combobox Participant Role and Privilege
            this.neoUltraGridParticipants.SetColumnsValueList(new string[] { "Rol" }, _participantsRol);
            // Privilege values must match the entries of `_privilegesItem`, which is why the
            // fallback lookup stores privileges exactly as found.
            this.neoUltraGridParticipants.SetColumnsValueList(new string[] { "Privilege" }, _privilegesItem);
            
            //Hacemos que las columnas sean editables 
            this.neoUltraGridParticipants.SetColumnsActivation(new string[] {"Name", "NumberTask", "InvestHour","TotalHour"}, Activation.ActivateOnly, true);
            //Hacemos que las columnas sean solo de lectura
            this.neoUltraGridParticipants.Column("Name").CellActivation = Activation.NoEdit;
            // These four columns are first set to ActivateOnly and then to NoEdit one by one.
            // Their cells can still be activated but not changed.
            this.neoUltraGridParticipants.Column("NumberTask").CellActivation = Activation.NoEdit;
            this.neoUltraGridParticipants.Column("InvestHour").CellActivation = Activation.NoEdit;
            this.neoUltraGridParticipants.Column("TotalHour").CellActivation = Activation.NoEdit;

            //Columnas especiales, dependiendo de si es Nuevo Estado o no
            if (this.TAG_STATE == ProjectForm.NEW)  //Si es nuevo estado, ocultar las 2 columnas
            {
                // In the NEW state, both the task count and the task list are hidden.
                this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "AsignedTask", "NumberTask" }, true); //15/03/16
            }
            else //Si no es nuevo estado, mostrar sólo la columna NumberTask
            {
                // In any other state, NumberTask is explicitly unhidden, while AsignedTask stays
                // hidden from the earlier call.
                this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "NumberTask" }, false);
            }

            //-- Show Privilege Column
            if (!_ShowColPrivilege)
            {
                // The per-setting visibility flags run after all other column setup, so they
                // override any earlier visibility choice for Privilege, Rol and CostPerHour.
                this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "Privilege" }, true);
            }
            //-- Show Rol Column
            if (!_ShowColRol)
            {
                this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "Rol" }, true);
            }

            //-- Show CostPerHour
            if (!_ShowColCostPerHour)
            {
                this.neoUltraGridParticipants.SetHiddenColumns(new string[] { "CostPerHour" }, true);
            }
            // Ends the batch started by BeginUpdate. Adding an early return between the two calls
            // would leave the grid suspended.
            this.neoUltraGridParticipants.Grid.EndUpdate();

            //Esto lo hago así en lugar de insertarlo directamente porque
            //la propiedad ToolTipDisplayStyle es de sólo lectura.
            foreach (UltraGridRow row in this.neoUltraGridParticipants.Rows)
            {
                // Runs after binding, so each grid row maps to a row of dtParticipants. NumberTask
                // shows the newline-separated task list as its tooltip.
                row.Cells["NumberTask"].ToolTipText = row.Cells["AsignedTask"].Value.ToString();
            }
        }

        /// <summary>
        /// Evento que se lanza cuando hago click izquierdo en una columna
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGridParticipants_clickCell(object sender, ClickCellEventArgs e)
        {
            //Si es la columna responsable, todas las demás en falso
            if (e.Cell.Column.ToString() == "Responsible")
            {
                // Clicking any Responsible cell clears every row and then sets the clicked cell to
                // true. At most one participant stays responsible, and clicking a cell that is
                // already true cannot clear it.
                foreach (UltraGridRow row in this.neoUltraGridParticipants.Rows)
                {
                    row.Cells["Responsible"].Value = false;
                }
                //Dejamos a true la que toca
                e.Cell.Value = true;
            }
        }

        /// <summary>
        /// Evento que genera un excel a partir de la grid de los participantes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGridParticipants_exportToExcelEvent(object sender, EventArgs e)
        {
            // Asks for a target .xls path starting on the desktop and exports the grid there. It
            // then offers to open the file.
            Log.Write("Project.neoUltraGridParticipants_exportToExcelEvent", integradbaccess.util.Log.DEBUG);
            SaveFileDialog sfd = new SaveFileDialog();

            sfd.Filter = "Excel(*.xls)|*.xls";
            sfd.InitialDirectory = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.DesktopDirectory);

            // If the dialog is cancelled, nothing is exported and the wait cursor is not touched.
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // IncWaitCursor is paired with the DecWaitCursor after the try block.
                Program.IncWaitCursor();
                try
                {
                    neoUltraGridParticipants.ExportToExcel(sfd.FileName);

                    // Opening is offered only after the export call returned without an exception.
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                            ProjectForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)
                        == DialogResult.Yes)
                    {
                        // The file is started only if it exists at the chosen path.
                        if (File.Exists(sfd.FileName))
                        {
                            Process process = new Process();
                            // The saved file path is passed as the process file name and started.
                            process.StartInfo.FileName = sfd.FileName;
                            process.Start();
                        }
                    }

                }
                catch
                {
                    // Any exception from the export, the question box or the process start ends
                    // here as a single generic error message.
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorExportToExcel);
                }
                // Reached after both success and a caught failure, so the wait cursor count stays
                // balanced.
                Program.DecWaitCursor();
            }
        }

        /// <summary>
        /// Evento de inicialización de la fila.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void neoUltraGridParticipants_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
        }

        #endregion

        #region Private methods

        #region OUTPUTS

        /// <summary>
        /// Change handler for the Outputs tab text boxes.
        /// </summary>
        private void outputsInfo_modified(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.planingInfo_modified", integradbaccess.util.Log.DEBUG);

            // `_settingOutputsInfoData` is true only while SetOutputTabData fills the boxes, so
            // text set by the code is not counted as a user edit.
            if (!_settingOutputsInfoData)
            {
                SetOutputInfoModified();
            }
        }

        private void SetOutputInfoModified()
        {
            Log.Write("ProjectForm.SetOutputInfoModified", integradbaccess.util.Log.DEBUG);

            // The tab flag is set even when there are no tabs. Only the tab marking and the
            // form-level SetModified depend on the tabs existing.
            _OutputsTabModified = true;

            if (this.ultraTabControl1.Tabs.Count > 0)
            {
                // Indexing by TAB_OUTPUTS happens only after the count check, so an empty tab
                // collection is never indexed.
                SetTabNameModified(this.ultraTabControl1.Tabs[TAB_OUTPUTS]);
                SetModified();
            }
        }

        /// <summary>
        /// Loads History and Outputs from `_proj` into the text boxes. It raises the guard first so
        /// the resulting TextChanged-style events do not mark the tab as modified.
        /// </summary>
        private void SetOutputTabData()
        {
            Log.Write("ProjectForm.SetOutputTabData", integradbaccess.util.Log.DEBUG);

            _settingOutputsInfoData = true;
            neoTextBoxHistory.Text = _proj.History;
            neoTextBoxOutputs.Text = _proj.Outputs;

            _settingOutputsInfoData = false;
        }

        /// <summary>
        /// Copies the box text back into `_proj` only. Saving `_proj` is left to the caller.
        /// </summary>
        private void UpdateOutputInfo()
        {
            Log.Write("ProjectForm.UpdateOutputInfo", integradbaccess.util.Log.DEBUG);

            _proj.Outputs = neoTextBoxOutputs.Text;
            _proj.History = neoTextBoxHistory.Text;
        }

        #endregion

        #region DESCRIPTION

        /// <summary>
        /// Same guard pattern as the Outputs tab, using `_settingDescriptionInfoData`.
        /// </summary>
        private void descriptionInfo_modified(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.descriptionInfo_modified", integradbaccess.util.Log.DEBUG);

            if (!_settingDescriptionInfoData)
            {
                SetDescriptionInfoModified();
            }
        }

        private void SetDescriptionInfoModified()
        {
            Log.Write("ProjectForm.SetDescriptionInfoModified", integradbaccess.util.Log.DEBUG);

            // Set before the tab-count check, as in the other tabs, so the flag survives even
            // without tabs.
            _DescriptionTabModified = true;

            if (this.ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(this.ultraTabControl1.Tabs[TAB_DESCRIPTION]);
                SetModified();
            }
        }

        /// <summary>
        /// Fills the description box from `_proj.Purpose` with the guard raised, so loading does
        /// not mark the tab.
        /// </summary>
        private void SetDescriptionData()
        {
            Log.Write("ProjectForm.SetDescriptionData", integradbaccess.util.Log.DEBUG);

            _settingDescriptionInfoData = true;
            neoTextBoxDescription.Text = _proj.Purpose;

            _settingDescriptionInfoData = false;
        }

        /// <summary>
        /// Writes the description text into `_proj.Purpose` without saving.
        /// </summary>
        private void UpdateDescriptionInfo()
        {
            Log.Write("ProjectForm.UpdateOutputInfo", integradbaccess.util.Log.DEBUG);
            _proj.Purpose = neoTextBoxDescription.Text;
        }

        #endregion

        #region METODOLOGY

        /// <summary>
        /// Same guard pattern for the Methodology tab, using `_settingMetodologyInfoData`.
        /// </summary>
        private void metodologyInfo_modified(object sender, EventArgs e)
        {
            Log.Write("ProjectForm.metodologyInfo_modified", integradbaccess.util.Log.DEBUG);

            if (!_settingMetodologyInfoData)
            {
                SetMetodologyInfoModified();
            }
        }

        private void SetMetodologyInfoModified()
        {
            Log.Write("ProjectForm.SetMetodologyInfoModified", integradbaccess.util.Log.DEBUG);

            // Set before the tab-count check, so a Methodology edit is remembered even when no tab
            // can be marked.
            _MetodologyTabModified = true;

            if (this.ultraTabControl1.Tabs.Count > 0)
            {
                SetTabNameModified(this.ultraTabControl1.Tabs[TAB_METODOLOGY]);
                SetModified();
            }
        }

        /// <summary>
        /// Loads `_proj.Metodology` into its box with the guard raised.
        /// </summary>
        private void SetMetodologyTabData()
        {
            Log.Write("ProjectForm.SetMetodologyTabData", integradbaccess.util.Log.DEBUG);

            _settingMetodologyInfoData = true;
            neoTextBoxMetodology.Text = _proj.Metodology;
            _settingMetodologyInfoData = false;
        }

        /// <summary>
        /// Copies the methodology text back into `_proj` without saving.
        /// </summary>
        private void UpdateMetodologyInfo()
        {
            Log.Write("ProjectForm.UpdateMetodologyInfo", integradbaccess.util.Log.DEBUG);

            _proj.Metodology = neoTextBoxMetodology.Text;
        }

        #endregion

        #region CHECKING

        /// <summary>
        /// Does nothing unless the Checking tab was marked modified. Otherwise it saves only rows
        /// flagged "U", and rows with any other flag are ignored.
        /// </summary>
        private void UpdateCheckingInfo()
        {
            Prj_ActionPlanItemApprovalHistory hist;
            Prj_ActionPlanItemApprovalHistoryDao historyDAO = new Prj_ActionPlanItemApprovalHistoryDao();

            if (_checkingTabModified)
            {
                foreach (UltraGridRow uRow in this.neoUltraGridChecking.Rows)
                {
                    // Each row gets its own session, so a row saved before a later failure is not
                    // undone by that failure.
                    using (new NHSession())
                    {
                        switch (uRow.Cells["Flag"].Text.ToString())
                        {
                            // The history record is found by its composite key: the project, the
                            // Date cell converted to a DateTime, and the single TypeBD character.
                            // Only the Remarks field is then changed, using the Observation text.
                            case "U":
                                //modificado
                                hist = historyDAO.Load(new Prj_ActionPlanItemApprovalHistory.DomainObjectID(
                                    _proj, Convert.ToDateTime(uRow.Cells["Date"].Value), Convert.ToChar(uRow.Cells["TypeBD"].Text.ToString())));
                                hist.Remarks = uRow.Cells["Observation"].Text;
                                
                                // A null result from Update is logged and turned into an
                                // exception. That stops the loop, so the remaining rows are not
                                // saved and the grid is not rebound.
                                if (historyDAO.Update(hist) == null)
                                {
                                    Log.Write("UpdateCheckingInfo: Updating ID =" + hist.ID.ToString() + " proyID=" + hist.ActionPlanItemID.ToString(), integradbaccess.util.Log.ERROR);
                                    throw new Exception(ProjectForm_msg_ErrorSavaData);
                                }
                                else
                                {
                                    Log.Write("UpdateResourcesInfo: Updated ID =" + hist.ID.ToString() + " proyID=" + hist.ActionPlanItemID.ToString(), integradbaccess.util.Log.DEBUG);
                                }
                                uRow.Cells["Flag"].Value = ""; //reinicializamos el valor porque queremos que al siguiente guardado, si no se han modificado campos no se actualice el registro
                                // `_somethingSaved` tells other code that at least one row reached
                                // the database.
                                _somethingSaved = true;
                                break;
                        }
                    }
                }
                // The grid is rebound only after all flagged rows were saved. This reloads the
                // records and resets every Flag to empty.
                BindGridHistoryChecking();
            }
        }

        /// <summary>
        /// Rebuilds the Checking grid from the project's approval history records and sets its
        /// layout. It raises `_settingCheckingInfoData` for the whole bind.
        /// </summary>
        private void BindGridChecking()
        {
            Log.Write("ProjectForm. BindGridChecking", integradbaccess.util.Log.DEBUG);


            // The three copy-state flags are cleared on every bind.
            _CopyStateZ = false;
            _CopyState2 = false;
            _CopyState1 = false;
            this._settingCheckingInfoData = true;

            // One query returns all approval records for `_proj.ID`. These become the rows of
            // dtInfo.
            DataTable dtChecking = new integradbaccess.DataAccess.Prj_ActionPlanItemApprovalHistoryDao().GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(_proj.ID);
            DataTable dtInfo = new DataTable();
            // No DataType is set on these columns, so they default to string. Date therefore holds
            // formatted text, not a DateTime.
            DataColumn column;

            //ID
            column = new DataColumn();
            column.ColumnName = "ID";
            dtInfo.Columns.Add(column);

            //Fecha
            column = new DataColumn();
            column.ColumnName = "Date";
            column.Caption = ProjectForm_GridChecking_column_DATE;
            dtInfo.Columns.Add(column);

            //Tipo
            column = new DataColumn();
            column.ColumnName = "Type";
            column.Caption = ProjectForm_GridChecking_column_TYPE;
            dtInfo.Columns.Add(column);

            //Resultado
            column = new DataColumn();
            column.ColumnName = "Result";
            column.Caption = ProjectForm_GridChecking_column_RESULT;
            dtInfo.Columns.Add(column);

            //Botón de actualizar
            column = new DataColumn();
            // A narrow column with an empty caption, 20 pixels wide.
            column.ColumnName = "Update";
            column.Caption = "";
            dtInfo.Columns.Add(column);

            //Copia del informe
            column = new DataColumn();
            column.ColumnName = "Report";
            column.Caption = ProjectForm_GridChecking_column_REPORT;
            dtInfo.Columns.Add(column);

            //Responsable
            column = new DataColumn();
            column.ColumnName = "Responsible";
            column.Caption = ProjectForm_GridChecking_column_RESPONSIBLE;
            dtInfo.Columns.Add(column);

            //Observación
            column = new DataColumn();
            column.ColumnName = "Observation";
            column.Caption = ProjectForm_GridChecking_column_OBSERVATION;
            dtInfo.Columns.Add(column);

            //Columna oculta del flag
            column = new DataColumn();
            column.ColumnName = "Flag";
            column.Caption = ProjectForm_Grids_columnFlag;
            dtInfo.Columns.Add(column);

            //Tipo en la BD
            column = new DataColumn();
            column.ColumnName = "TypeBD";
            column.Caption = ProjectForm_GridChecking_column_TYPE;
            dtInfo.Columns.Add(column);

            //Resultado en la BD
            column = new DataColumn();
            column.ColumnName = "ResultBD";
            column.Caption = ProjectForm_GridChecking_column_RESULT;
            dtInfo.Columns.Add(column);

            // Type, Result, Update and Report are not filled here. TypeBD and ResultBD keep the
            // raw TIPO and RESULTADO values in hidden columns, and TypeBD is later read as a
            // single character.
            foreach (DataRow row in dtChecking.Rows)
            {
                DataRow newRow = dtInfo.NewRow();

                newRow["ID"] = row["itemID"];

                // Date stays empty unless FECHA holds a value that DateTime.TryParse accepts under
                // the current culture.
                newRow["Date"] = "";

                DateTime testValue;
                if (row["FECHA"] != null && row["FECHA"] != DBNull.Value && DateTime.TryParse(row["FECHA"].ToString(), out testValue))
                {
                    // Formatted as two-digit day, two-digit month and four-digit year, with the
                    // time of day dropped. UpdateCheckingInfo later converts this text back into
                    // the key date.
                    newRow["Date"] = testValue.ToString("dd/MM/yyyy");
                }

                newRow["Responsible"] = row["RESPONSABLE"];
                newRow["Observation"] = row["ActionPlanItemApprovalHistoryRemarks"];
                newRow["TypeBD"] = row["TIPO"];
                newRow["ResultBD"] = row["RESULTADO"];
                newRow["Flag"] = "";

                dtInfo.Rows.Add(newRow);
            }

            // The grid binds the finished table, and the column lookups below use its names.
            this.neoUltraGridChecking.DataSource = dtInfo;

            this.neoUltraGridChecking.AutoResizeColumns = false;
            
            //Ocultamos las columnas que no nos interesan
            this.neoUltraGridChecking.SetHiddenColumns(new string[] { "ID", "Flag", "Image", "ResultBD", "TypeBD" }, true);
            
            //Hacemos que las columnas sean editables 
            this.neoUltraGridChecking.SetColumnsActivation(new string[] { "Date", "Responsible", "Type", "Result"}, Activation.ActivateOnly, true);
            // Date, Responsible, Type and Result are first set to ActivateOnly and then marked
            // NoEdit with the others below. Observation is the only column left editable.
            this.neoUltraGridChecking.SetColumnsHAlign(new string[] { "Date" }, HAlign.Center);
            neoUltraGridChecking.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;

            //Las filas filtradas se pueden seleccionar
            this.neoUltraGridMonitoring.ResetFilteredColumns();

            //Hacemos que la grid sea auto-ajustable
            this.neoUltraGridChecking.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;

            //Modificamos el tamaño de las columnas
            this.neoUltraGridChecking.Column("Date").Width = 120;
            // Fixed widths apply because AutoResizeColumns was turned off. ExtendLastColumn gives
            // the remaining width to the last visible column.
            this.neoUltraGridChecking.Column("Responsible").Width = 200;
            this.neoUltraGridChecking.Column("Type").Width = 150;
            this.neoUltraGridChecking.Column("Result").Width = 150;
            this.neoUltraGridChecking.Column("Update").Width = 20;
            this.neoUltraGridChecking.Column("Report").Width = 100;

            //Hacemos que las columnas sean solo de lectura
            this.neoUltraGridChecking.Column("Date").CellActivation = Activation.NoEdit;
            this.neoUltraGridChecking.Column("Responsible").CellActivation = Activation.NoEdit;
            this.neoUltraGridChecking.Column("Type").CellActivation = Activation.NoEdit;
            this.neoUltraGridChecking.Column("Result").CellActivation = Activation.NoEdit;
            this.neoUltraGridChecking.Column("Update").CellActivation = Activation.NoEdit;
            this.neoUltraGridChecking.Column("Report").CellActivation = Activation.NoEdit;

            // Centers the Report cell content.
            this.neoUltraGridChecking.Column("Report").CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;

            //Solo si existe la imagen en las filas se inicializa el ToolTip.
            this.neoUltraGridChecking.Column("Report").ButtonDisplayStyle = ButtonDisplayStyle.Always;
            foreach (UltraGridRow row in this.neoUltraGridChecking.Rows)
            {
                // The tooltip is applied only to rows whose Report button already has an image.
                // The button itself is shown on every row.
                if (row.Cells["Report"].ButtonAppearance.Image != null)
                {
                    row.Cells["Report"].ToolTipText = ProjectForm_GridChecking_btnReport_ToolTip;
                }
            }
            // The Report column is visible only when Program.CompanyName equals one specific
            // value, and hidden otherwise.
            if (Program.CompanyName == "SYREREN")
            {
                neoUltraGridChecking.SetHiddenColumns(new string[] { "Report" }, false);
            }
            else
            {
                neoUltraGridChecking.SetHiddenColumns(new string[] { "Report" }, true);
            }
            // The guard is lowered only at the end, so every cell change made during binding is
            // treated as set by the code.
            this._settingCheckingInfoData = false;
        }

        /*************************
         * 
         * Cuando actualizo una celda en la grid de checking informe
         * 
         **********************/
        private void neoUltraGridChecking_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            // `_settingCheckingData` blocks re-entry. Writing the Flag cell below fires this event
            // again, and the nested call does nothing.
            if (!_settingCheckingData)
            {
                _settingCheckingData = true;
                switch (e.Cell.Column.Key)
                {
                    case "Observation":
                            // Only Observation edits are tracked. The first edit on a row sets
                            // Flag to "U", and later edits leave it as it is.
                            if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                            {
                                neoUltraGridFiles.SetRowModifiedImage(e.Cell.Row);
                                e.Cell.Row.Cells["Flag"].Value = "U";
                            }
                            // Marks the Checking tab as modified on every Observation edit, which
                            // is what lets UpdateCheckingInfo run.
                            SetCheckingInfoModified();
                            break;
                }
                _settingCheckingData = false;
            }
        }

        /*************************
         * 
         * Si le doy clic en la celda del botón
         * 
         **********************/
        private void neoUltraGridChecking_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            Prj_ActionPlanItem _projCopy;
            // The row's TypeBD character selects the stored project copy to load. Convert.ToChar
            // on a string needs exactly one character.
            if (Convert.ToChar(e.Cell.Row.Cells["TypeBD"].Value.ToString()) == 'R') //BDAP_TYPE_REV_SHORT
            {
                using (new NHSession())
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Parent", _proj);
                    args.Add("State", 'Z');
                    _projCopy = new Prj_ActionPlanItemDao().Load(args);
                }
                neoUltraGridChecking_GenerateCopyReport(_projCopy);
            }
            else if (Convert.ToChar(e.Cell.Row.Cells["TypeBD"].Value.ToString()) == 'I') //BDAP_TYPE_INI_SHORT
            {
                using (new NHSession())
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Parent", _proj);
                    args.Add("State", 'Z');
                    _projCopy = new Prj_ActionPlanItemDao().Load(args);
                }
                neoUltraGridChecking_GenerateCopyReport(_projCopy);
            }
            else if (Convert.ToChar(e.Cell.Row.Cells["TypeBD"].Value.ToString()) == 'O') //BDAP_TYPE_MON_SHORT
            {
                using (new NHSession())
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Parent", _proj);
                    args.Add("State", 'Z');
                    _projCopy = new Prj_ActionPlanItemDao().Load(args);
                }
                neoUltraGridChecking_GenerateCopyReport(_projCopy);
            }
            else if (Convert.ToChar(e.Cell.Row.Cells["TypeBD"].Value.ToString()) == 'N') //BDAP_TYPE_SPO_SHORT
            {
                using (new NHSession())
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Parent", _proj);
                    // Type N loads the child with state '1'.
                    args.Add("State", '1');
                    _projCopy = new Prj_ActionPlanItemDao().Load(args);
                }
                neoUltraGridChecking_GenerateCopyReport(_projCopy);
            }
            else if (Convert.ToChar(e.Cell.Row.Cells["TypeBD"].Value.ToString()) == 'G') //BDAP_TYPE_ENDORSE_SHORT
            {
                using (new NHSession())
                {
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("Parent", _proj);
                    // Type G loads the child with state '2'. Any other type does nothing.
                    args.Add("State", '2');
                    _projCopy = new Prj_ActionPlanItemDao().Load(args);
                }
                // The report is generated outside the session used to load the copy.
                neoUltraGridChecking_GenerateCopyReport(_projCopy);
            }
        }
        #endregion

        #endregion
    }
}
