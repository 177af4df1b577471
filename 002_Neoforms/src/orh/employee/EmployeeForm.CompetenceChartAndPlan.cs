/*
 * Builds the data behind a competence line chart that compares an employee's levels with those a
 * selected job asks for, sets the chart's look, and handles the edit, add, delete and Excel export
 * actions of the development plan grid. CreateDataTable_CompetencesChart reads the employee's
 * competences, their jobs' competences and a score summary in one session. It returns a two-row
 * table with one column per competence and also fills the fields _jobCompetencesRows,
 * _competenceNames and _nameMaxLenght. FormatCompetencesChart sizes the X axis from
 * _nameMaxLenght, so it reads whatever the last table build left there. The plan handlers share
 * _settingDevelopmentPlanData so that cell writes made by code are not taken as user edits, and
 * they track each row's state in its Flag cell: "" unchanged, "A" added, "U" updated, "X" marked
 * for deletion.
 */
namespace Neo.forms.orh.employee
{
    using integradbaccess.Core;
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using integradbaccess.util;
    using IntegraDBAccess.Core;
    using Infragistics.Win.UltraWinChart;
    using Infragistics.Win.UltraWinGrid;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Shared.Styles;
    using Neo;
    using ZalnoTra;
    using NeoUtils;
    using Neo.forms.orh.tree;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class EmployeeForm : Form
    {
        #region Gráfico de competencias

        /// <summary>
        /// Construye el grafico en si
        /// </summary>
        /// <returns></returns>
        private DataTable CreateDataTable_CompetencesChart()
        {
            #region # Inicializa variables

            Log.Write("EmployeeForm.CreateDataTable_CompetencesChart", Log.DEBUG);
            List<R_Employee_Competence> employeeCompetencesList = new List<R_Employee_Competence>();
            DataTable allJobCompetences = new DataTable();
            DataTable dtCompetenceChartScore = new DataTable();

            #endregion

            // Stays 0 when the combo has no selection, so the row filter below becomes "JobID=0".
            int filterJobID = 0;

            // The job selector is shown only when there are several jobs to choose from; with no
            // selection or a single item it is hidden. The (int) casts need SelectedValue to hold
            // a boxed int.
            if (cmbCompetenceChartSelectJob.ComboBox.SelectedValue == null)
            {
                cmbCompetenceChartSelectJob.Visible = false;
                lblCompetenceChartSelectJob.Visible = false;
            }
            else if (cmbCompetenceChartSelectJob.ComboBox.Items.Count == 1)
            {
                cmbCompetenceChartSelectJob.Visible = false;
                lblCompetenceChartSelectJob.Visible = false;
                filterJobID = (int)cmbCompetenceChartSelectJob.ComboBox.SelectedValue;
            }
            else
            {
                cmbCompetenceChartSelectJob.Visible = true;
                lblCompetenceChartSelectJob.Visible = true;
                lblCompetenceChartSelectJob.Text = EmployeeForm_competencesChart_lbl_lblCompetenceChartSelectJob;
                filterJobID = (int)cmbCompetenceChartSelectJob.ComboBox.SelectedValue;
            }

            // All three reads share this NHSession, which is disposed when the using block ends,
            // before any rows are used below.
            using (NHSession session = new NHSession())
            {
                employeeCompetencesList = new R_Employee_CompetenceDao().ListCompetencesByEmployee(_empleado.ID);

                // puede ser con unos joins mejor, pero no conseguia exactamente lo que quería y lo he complicado mucho
                allJobCompetences = new R_Job_CompetenceDao().GetCompetencesAndJobsByEmployee(_empleado.ID);

                // esta recuperación de puntuaciones se podría incluir en la llamada recuperación de las 
                // competencias de los trabajos del empleado
                dtCompetenceChartScore = new Orh_Emp_EmployeeDao().GetEmployeeCompetencesScore(_empleado.ID, filterJobID, _compChartShowOnlyCompulsory);

                // ordenamos por nombre de la competencia porque en el grafico no muestra cual es cual
                allJobCompetences.DefaultView.Sort = "AreaName ASC,ComName ASC";
                // ToTable copies the sorted view into a new table, so its rows are stored in area,
                // then name, order. Select below returns them in that order, and that order
                // becomes the chart's column order.
                allJobCompetences = allJobCompetences.DefaultView.ToTable();
            }

            DataTable chartTable = new DataTable();

            // For example, job 12 with only compulsory competences gives "JobID=12 AND
            // JobComIsCompulsory=1".
            string sqlFilter = "JobID=" + filterJobID.ToString();
            if (_compChartShowOnlyCompulsory)
                sqlFilter += " AND JobComIsCompulsory=1";

            // _jobCompetencesRows and _competenceNames are filled in the same order, so name i
            // labels competence column i.
            _jobCompetencesRows = allJobCompetences.Select(sqlFilter);
            _competenceNames = new List<string>();

            // Creamos columnas en el introductor de valores en el puesto para cada competencia exigida en los puestos del empleado
            foreach (DataRow dr in _jobCompetencesRows)
            {
                // Creo la nueva columna y la añado a la tabla que almacenará los datos del grafico
                DataColumn col = new DataColumn("COMP-" + dr["CompID"].ToString(), typeof(double));
                // The column name carries the competence ID so the next loop can parse it back. A
                // CompID repeated in the filtered rows would make Columns.Add throw
                // DuplicateNameException.
                chartTable.Columns.Add(col);

                _competenceNames.Add(dr["ComName"].ToString());
            }

            /// creo esta 'serie' o vamos una sola fila
            /// EN ESTA FILA DOBLE (EMP, JOB)

            DataColumn colT = new DataColumn("SERIE_NAME", typeof(string));
            // SERIE_NAME is added after every competence column, so columns 0..n-1 are competences
            // and line up with _competenceNames.
            chartTable.Columns.Add(colT);

            // Two rows become two series: the employee's levels and the selected job's required
            // levels. Both must be added to the table, at the end, to appear in the chart.
            DataRow empVarDataRow = chartTable.NewRow();
            DataRow jobDataRow = chartTable.NewRow();

            // Recorremos todas las competencias de los puestos del empleado
            for (int counter = 0; counter < chartTable.Columns.Count; counter++)
            {
                DataColumn col = chartTable.Columns[counter];

                if (col.ColumnName != "SERIE_NAME")
                {
                    // Recovers the ID from the temporary name, e.g. "COMP-37" gives 37.
                    int compId = Convert.ToInt32(col.ColumnName.Split('-')[1]);

                    #region Rellenamos con el valor del nivel con el que cuenta el empleado en esta competencia
                    // The first matching employee competence sets the value, and an empty Level
                    // becomes 0. A competence the employee lacks leaves the cell DBNull, which the
                    // chart draws as zero because of NullHandling.Zero.
                    foreach (R_Employee_Competence empCompetence in employeeCompetencesList)
                    {
                        if (empCompetence.Competence.ID == compId)
                        {
                            empVarDataRow["COMP-" + compId.ToString()] = string.IsNullOrEmpty(empCompetence.Level) ? 0 : Convert.ToDouble(empCompetence.Level);
                            break;
                        }
                    }
                    #endregion

                    #region Rellenamos con el valor de la competencia exigida por uno de los puestos del empleado
                    foreach (DataRow dr in _jobCompetencesRows)
                    {
                        // The cast needs CompID to be stored as int. The job value comes from
                        // JobBasicLevel of the first filtered row with this ID, and an empty level
                        // becomes 0.
                        if ((int)dr["CompID"] == compId)
                        {
                            string jobLevel = dr["JobBasicLevel"].ToString();

                            jobDataRow["COMP-" + compId.ToString()] = string.IsNullOrEmpty(jobLevel) ? 0 : Convert.ToDouble(jobLevel);
                            break;
                        }
                    }
                    #endregion
                }
            }

            // The two leading spaces pad the legend text, e.g. "  Surname,Name".
            empVarDataRow["SERIE_NAME"] = "  " + _empleado.Surname+","+_empleado.Name;

            // Column 1 of the combo's bound row supplies the job label. With nothing selected the
            // job series gets a blank name.
            DataRowView drv = ((DataRowView)cmbCompetenceChartSelectJob.SelectedItem);
            if (drv != null)
                jobDataRow["SERIE_NAME"] = "  " + drv[1].ToString();
            else
                jobDataRow["SERIE_NAME"] = "  ";

            // The summary is appended only when the score query returned a row, and only its first
            // row is read. For example, an employee row would read "  Surname,Name  --
            // <competences label>: 4  <score label>: 12".
            if (dtCompetenceChartScore.Rows.Count > 0)
            {
                empVarDataRow["SERIE_NAME"] =
                    empVarDataRow["SERIE_NAME"] + "  -- " +
                    EmployeeForm_lbl_lblCompetencesChartCompetences + ": " +
                    dtCompetenceChartScore.Rows[0]["NumCompetencesEmp"] + "  " +
                    EmployeeForm_lbl_lblCompetencesChartScore + ": " +
                    dtCompetenceChartScore.Rows[0]["TotalScoreEmp"];

                jobDataRow["SERIE_NAME"] =
                    jobDataRow["SERIE_NAME"] + "  -- " +
                    EmployeeForm_lbl_lblCompetencesChartCompetences + ": " +
                    dtCompetenceChartScore.Rows[0]["NumCompsInJob"] + "  " +
                    EmployeeForm_lbl_lblCompetencesChartScore + ": " +
                    dtCompetenceChartScore.Rows[0]["TotalScoreJob"];
            }

            chartTable.Rows.Add(empVarDataRow);
            chartTable.Rows.Add(jobDataRow);

            // If no competence passed the filter, only SERIE_NAME exists. A placeholder column " "
            // holding -1 in both rows is then added so the chart still has a numeric column to
            // plot.
            if (chartTable.Columns.Count == 1) // las filas SERIE_NAME estan siempre
            {
                DataColumn colX = new DataColumn(" ", typeof(double));
                chartTable.Columns.Add(colX);

                empVarDataRow[" "] = -1;
                jobDataRow[" "] = -1;
            }

            // Assign names to columns
            int columnCounter = 0;
            // Renames the first n columns from "COMP-id" to display names by position, which
            // relies on the shared order noted above. Two competences with the same name would
            // throw DuplicateNameException here. _nameMaxLenght is only ever raised by this loop.
            foreach (string competenceName in _competenceNames)
            {
                chartTable.Columns[columnCounter].ColumnName = competenceName;
                // Find the maximum width of a competence name
                if (competenceName.Length > _nameMaxLenght) _nameMaxLenght = competenceName.Length;
                columnCounter++;
            }
            return chartTable;
        }

        /// <summary>
        /// Sets fixed chart settings. The Y axis runs from 0 to 5 in steps of 1, and axis labels
        /// and tooltips are drawn by custom renderers looked up by key. Line appearances are added
        /// in the same order as the chart table's rows, employee first and job second.
        /// </summary>
        private void FormatCompetencesChart()
        {
            // DBNull level cells, such as competences the employee has not been rated on, are
            // plotted as 0 instead of breaking the line.
            competencesChart.BarChart.NullHandling = NullHandling.Zero;
            competencesChart.BorderStyle = BorderStyle.None;
            competencesChart.Border.Color = Color.White;
            competencesChart.Axis.X.Labels.Orientation = TextOrientation.VerticalLeftFacing;            
            competencesChart.Axis.X.Margin.Near.Value = 1;
            competencesChart.Axis.X.Margin.Far.Value = 3;
            competencesChart.Axis.Y.Margin.Far.Value = 3;
            competencesChart.Axis.Y.Margin.Near.Value = 1;
            competencesChart.Axis.Y.RangeType = AxisRangeType.Custom;
            competencesChart.Axis.Y.RangeMin = 0;
            competencesChart.Axis.Y.RangeMax = 5;
            competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.Auto;
            // This replaces the Auto value set on the line before. UseCollection makes the axis
            // apply the behaviors added to BehaviorCollection, here wrapping long competence
            // names.
            competencesChart.Axis.X.Labels.Layout.Behavior = AxisLabelLayoutBehaviors.UseCollection;
            competencesChart.Axis.X.Labels.Layout.BehaviorCollection.Add(new WrapTextAxisLabelLayoutBehavior());
            // Allows 5 pixels per character of the longest competence name. For example, a
            // 20-character name gives an extent of 100.
            competencesChart.Axis.X.Extent = (_nameMaxLenght * 5);
            competencesChart.Axis.Y.TickmarkStyle = AxisTickStyle.Percentage;
            competencesChart.Axis.Y.TickmarkInterval = 1;
            // The text inside angle brackets is a key into LabelHash below, so Y labels are
            // produced by LevelLabelRenderer.
            competencesChart.Axis.Y.Labels.ItemFormatString = "<MY_LEVELS_VALUE>";
            competencesChart.Axis.Y.Labels.HorizontalAlign = StringAlignment.Near;
            competencesChart.Axis.Y.Labels.Layout.Padding = 5;
            // The keys must match the bracketed tokens used in ItemFormatString and
            // Tooltips.FormatString, or those labels cannot be resolved.
            Hashtable LabelHastable = new Hashtable();
            LabelHastable.Add("MY_LEVELS_VALUE", new LevelLabelRenderer());
            LabelHastable.Add("MY_LEVELSANDCOMPETENCES_VALUE", new LevelAndCompetenceLabelRenderer());
            competencesChart.LabelHash = LabelHastable;
            competencesChart.Tooltips.FormatString = "<MY_LEVELSANDCOMPETENCES_VALUE>";
            competencesChart.Tooltips.Overflow = TooltipOverflow.ClientArea;
            // The employee line is drawn thinner with sphere markers, and the job line thicker
            // with larger bridge markers, so the two series can be told apart.
            LineAppearance empLineAppearance = new LineAppearance();
            empLineAppearance.Thickness = 3;
            empLineAppearance.IconAppearance.Icon = SymbolIcon.Sphere;
            empLineAppearance.IconAppearance.IconSize = SymbolIconSize.Size20x20;
            LineAppearance jobLineAppearance = new LineAppearance();
            jobLineAppearance.Thickness = 6;
            jobLineAppearance.IconAppearance.Icon = SymbolIcon.Bridge;
            jobLineAppearance.IconAppearance.IconSize = SymbolIconSize.Size31x31;
            competencesChart.LineChart.LineAppearances.Add(empLineAppearance);
            competencesChart.LineChart.LineAppearances.Add(jobLineAppearance);
            // A scroll bar on the X axis keeps many competence columns usable.
            competencesChart.Axis.X.ScrollScale.Visible = true;
            competencesChart.ScrollBarImage = Properties.Resources.XP_BLUE;

            competencesChart.Axis.X.Labels.Layout.Padding = 5;

            // The legend at the bottom shows the SERIE_NAME texts, including the counts and scores
            // appended above.
            competencesChart.Legend.Visible = true;
            competencesChart.Legend.SpanPercentage = 17;
            competencesChart.Legend.Margins.Left = 150;
            competencesChart.Legend.Margins.Right = 150;
            competencesChart.Legend.Margins.Bottom = 5;
            competencesChart.Legend.Location = LegendLocation.Bottom;
        }

        #endregion Gráfico de competencias

        #region Plan desarrollo del empleado

        /// <summary>
        /// Reacts to user edits of the listed columns. The guard skips updates made while code is
        /// writing cells, including the Flag write inside this handler, which would otherwise enter
        /// it again.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingDevelopmentPlanData)
            {
                _settingDevelopmentPlanData = true;

                #region Operaciones por celda modificada
                if (e.Cell.Column.Key == "Date"
                    || e.Cell.Column.Key == "ObtainedResults"
                    || e.Cell.Column.Key == "Description"
                    || e.Cell.Column.Key == "EmpLevelAfterPlan"
                    || e.Cell.Column.Key == "ExpectedResults"
                    || e.Cell.Column.Key == "Period"
                    || e.Cell.Column.Key == "EmpLevel"
                    || e.Cell.Column.Key == "JobLevel")
                {
                    // Only an unchanged row is switched to "U" with the modified image. Rows
                    // already flagged "A", "U" or "X" keep their flag, and the tab-modified field
                    // is set only on this first change.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        neoUltraGridDevelopmentPlan.SetRowModifiedImage(e.Cell.Row);
                        e.Cell.Row.Cells["Flag"].Value = "U";
                        _developmentPlanTabModified = true;
                    }

                    // Called for every edit of a listed column, even when the row was already
                    // flagged.
                    SetDevelopmentPlanModified();
                }
                #endregion Operaciones por celda modificada

                _settingDevelopmentPlanData = false;
            }
        }

        /// <summary>
        /// Opens a modal competence tree. The handler is attached before ShowDialog so the
        /// acceptance event raised while the dialog is open adds the rows.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_addEvent(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.neoUltraGridDevelopmentPlan_addEvent", Log.DEBUG);
            TreeDialog frmMDITree = new TreeDialog(TreeDialog.Type.Competences);
            frmMDITree.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(MDITree_DevelopmentPlanCompetencesAccepted);
            frmMDITree.ShowDialog();
        }

        /// <summary>
        /// Adds one plan row per selected competence. The guard is held for the whole loop so that
        /// the cell values set here are not flagged as user updates.
        /// </summary>
        private void MDITree_DevelopmentPlanCompetencesAccepted(object sender, TreeDialog.CompetencesAcceptEventArgs e)
        {
            Log.Write("EmployeeForm.MDITree_CompetencesAccepted competenceList=" + e.SelectedCompetencesList.ToString(), Log.DEBUG);

            _settingDevelopmentPlanData = true;

            // Nueva fila
            foreach (String[] selectedCompetence in e.SelectedCompetencesList)
            {
                #region Inicia variables
                bool exists = false;

                // Each selection is a string array whose element 2 is the competence ID and
                // element 3 its name. Convert.ToInt32 below throws if the ID is not numeric.
                string compId = selectedCompetence[2];
                string compName = selectedCompetence[3];
                #endregion

                if (!exists)
                {
                    // Nueva fila
                    UltraGridRow dpRow = neoUltraGridDevelopmentPlan.AddRow();
                    neoUltraGridCompetences.SetRowAddedImage(dpRow);

                    dpRow.Cells["CompID"].Value = compId;
                    dpRow.Cells["CompName"].Value = compName;
                    // Period is made editable, its dropdown is opened, and it defaults to the
                    // current year.
                    dpRow.Cells["Period"].Activation = Activation.AllowEdit;
                    dpRow.Cells["Period"].DroppedDown = true;
                    dpRow.Cells["Period"].Value = DateTime.Now.Year;

                    using (NHSession session = new NHSession())
                    {
                        #region Settings Nivel y perfil del empleado
                        // Loads the employee's competence by the composite (employee ID,
                        // competence ID) key. EmpLevel defaults to 0 when none is found.
                        R_Employee_Competence empComp = new R_Employee_CompetenceDao().Load(new R_Employee_Competence.DomainObjectID(_empleado.ID, Convert.ToInt32(compId)));

                        dpRow.Cells["EmpLevel"].Value = 0;
                        if (empComp != null)
                            dpRow.Cells["EmpLevel"].Value = empComp.Level;
                        #endregion

                        #region Settings Nivel y perfil de puesto exigida
                        // Takes the highest required level among the employee's current jobs.
                        // JobLevel defaults to 0, and JobName is filled only when a job was found.
                        R_Job_Competence jobComp = new R_Job_CompetenceDao().GetJobWithMaxLevelRequiredByCurrentEmpJobs(_empleado.ID, Convert.ToInt32(compId));

                        dpRow.Cells["JobLevel"].Value = 0;
                        if (jobComp != null)
                        {
                            dpRow.Cells["JobLevel"].Value = jobComp.BasicLevel;
                            dpRow.Cells["JobName"].Value = jobComp.ID.Job.Name;
                        }

                        // When either the employee level or a requiring job is missing, the row
                        // gets the EmployeeForm_str_strIsACompromise text in Details.
                        if (jobComp == null || empComp == null)
                            dpRow.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        #endregion
                    }

                    // Marking the row "A" lets the delete handler remove it outright instead of
                    // flagging it.
                    dpRow.Cells["Flag"].Value = "A";
                    SetDevelopmentPlanModified();
                }
            }

            _settingDevelopmentPlanData = false;
        }

        /// <summary>
        /// Removes or marks the selected plan rows after a Yes/No confirmation. The prompt appears
        /// only when something is selected, and the guard covers every path through the handler.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnDeleteDevelopmentPlan_Click", Log.DEBUG);
            _settingDevelopmentPlanData = true;
            List<UltraGridRow> selectedRows = neoUltraGridDevelopmentPlan.GetSelectedRows();

            if (selectedRows.Count > 0)
            {
                if (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                {
                    foreach (UltraGridRow row in selectedRows)
                    {
                        // Rows added in this session ("A") are removed from the grid at once, and
                        // Delete(false) skips the grid's own prompt. Any other row stays visible
                        // with the deleted image and flag "X", and all its cells are locked
                        // against editing.
                        switch (row.Cells["Flag"].Text)
                        {
                            case "A":
                                row.Delete(false);
                                break;
                            default:
                                neoUltraGridDevelopmentPlan.SetRowDeletedImage(row);
                                row.Cells["Flag"].Value = "X";

                                foreach (UltraGridCell cell in row.Cells)
                                    cell.Activation = Activation.NoEdit;

                                // Commits the Flag change and the locked state to the row's data
                                // source before the plan is marked modified.
                                row.Update();
                                SetDevelopmentPlanModified();
                                break;
                        }
                    }
                }
            }
            _settingDevelopmentPlanData = false;
        }

        /// <summary>
        /// Exports the plan grid to the chosen Excel file without the twelve per-level columns.
        /// Afterwards it offers to open the file with its associated program.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.btnExportDevelopmentPlan_Click", Log.DEBUG);

            _settingDevelopmentPlanData = true;

            if (saveExcelDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Paired with DecWaitCursor below. The catch swallows export and open failures, so
                // both calls always run once the file dialog returns OK.
                Program.IncWaitCursor();

                // ocultamos todas las columnas que no interesan exportar al excel
                neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("JobBasicLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("JobMediumLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("JobExpertLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").Hidden = true;
                neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").Hidden = true;

                try
                {
                    neoUltraGridDevelopmentPlan.ExportToExcel(saveExcelDialog.FileName);
                    if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EmployeeForm_uGrid_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        if (File.Exists(saveExcelDialog.FileName))
                        {
                            // With only FileName set, Start opens the file through the shell in
                            // whatever program is associated with its extension.
                            ProcessStartInfo openFile = new ProcessStartInfo() { FileName = saveExcelDialog.FileName };
                            Process pFile = new Process();
                            pFile.StartInfo = openFile;
                            pFile.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.ShowError(Program.AppName, EmployeeForm_strErrorExportToExcel);
                }

                // Mostramos todas las columnas, por si algo no ha ido bien y el grid no se recarga.
                // No sería normal pero podría ser una medida de seguridad extra,
                // por ejemplo si se produce alguna excepción, ni se ha revertido el cambio.

                neoUltraGridDevelopmentPlan.Column("EmpBasicLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("EmpMediumLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("EmpAdvancedLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("EmpExpertLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("JobBasicLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("JobMediumLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("JobAdvancedLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("JobExpertLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("ReachedBasicLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("ReachedMediumLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("ReachedAdvancedLevel").Hidden = false;
                neoUltraGridDevelopmentPlan.Column("ReachedExpertLevel").Hidden = false;

                Program.DecWaitCursor();
            }

            _settingDevelopmentPlanData = false;
        }

        #endregion Plan desarrollo del empleado
    }
}
