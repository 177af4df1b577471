/*
 * Drives the first grid of the development-plan form, where each row pairs an employee with a
 * competence. It draws star images and level names from EmpLevel and JobLevel, records which rows
 * the user changed, adds rows chosen in two picker dialogs, exports to Excel and switches grouping
 * between competence and employee. Every handler that writes cells shares _settingGrid1Info, which
 * tells neoUltraGrid1_afterCellUpdateEvent to ignore those writes. Changed rows carry "U" and
 * added rows carry "A" in the Flag column, and both set _grid1Modified. Clicks on the job stars of
 * eligible rows set JobLevel, which then passes through the update handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using integradbaccess.util;
using System.IO;
using Neo.forms.orh.tree;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using NeoUtils;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinSchedule;
using System.Data.OleDb;


namespace Neo.forms.orh.development
{
    public partial class DevelopmentPlanDalbetroForm : Form
    {
        #region Criteria1

        #region Grid1

        /// <summary>
        /// Runs for each row the grid initializes, and IsDataRow skips group rows. It turns the
        /// numeric EmpLevel and JobLevel into four star images each plus a level name, colors the
        /// employee level red when it is below the job level, labels the Include cell and marks
        /// rows that have Details. _settingGrid1Info stays raised for the whole body so that
        /// neoUltraGrid1_afterCellUpdateEvent ignores the cell writes and Update calls here and
        /// does not flag the row as changed.
        /// </summary>
        private void neoUltraGrid1_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.IsDataRow)
            {
                _settingGrid1Info = true;

                int empLevel, jobLevel;

                // A level N from 0 to 4 fills the first N stars and empties the rest. For example,
                // 2 fills Basic and Medium and empties Advanced and Expert. A parsed value outside
                // 0..4, such as 5 or -1, matches no case, so the images and EmpLevelName keep what
                // they held. Text that does not parse, such as an empty value, takes the else
                // branch below.
                if (int.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out empLevel)) //Tipos de estrellas empleado
                {
                    switch (empLevel)
                    {
                        case 0:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;

                        case 1:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;

                        case 2:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;

                        case 3:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;

                        case 4:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                    }
                }
                //En caso de no tener nivel, ponemos el trozo de estrella vacia y mostramos el level name vacio
                else
                {
                    e.Row.Cells["EmpBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }

                #region Job level
                // Uses the same 0..4 mapping as EmpLevel, applied to the Job star cells and
                // JobLevelName.
                if (int.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out jobLevel))
                {
                    switch (jobLevel)
                    {
                        case 0:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;

                        case 1:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;

                        case 2:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;

                        case 3:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;

                        case 4:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                    }
                }
                //En caso de no tener nivel, ponemos el trozo de estrella vacia y mostramos el level name vacio
                else
                {
                    e.Row.Cells["JobBasicLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobMediumLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobExpertLevel"].Appearance.Image = global::Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                    // Only this branch, for a job level that does not parse, paints the job cells
                    // LemonChiffon here. Rows with a valid job level get the same color only
                    // through the Details check further down.
                    e.Row.Cells["JobBasicLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobMediumLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobExpertLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobLevelName"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Update();
                }
                #endregion

                // TryParse sets the out value to 0 on failure, so a missing level counts as 0.
                // EmpLevel 2 with JobLevel 3 gives red, and an empty EmpLevel with JobLevel 1
                // counts as 0 < 1 and is also red. An empty JobLevel counts as 0, so the name
                // stays black.
                int level = 0, jLevel = 0;
                int.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out level);
                int.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out jLevel);

                if (level < jLevel)
                {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = System.Drawing.Color.Black;
                }

                // A new UltraCheckEditor is created for each initialized row and attached as that
                // cell's editor, so its Text can say included or not included per row. Once the
                // text of Include is not empty, the value is cast straight to bool. An empty value
                // leaves the cell's editor and color as they were.
                UltraCheckEditor checkBox = new UltraCheckEditor();
                if (!String.IsNullOrEmpty(e.Row.Cells["Include"].Value.ToString()))
                {
                    if ((bool)e.Row.Cells["Include"].Value)
                    {
                        checkBox.Text = DevelopmentPlanDalbetroForm_str_strIncluded;
                        e.Row.Cells["Include"].Appearance.ForeColor = Color.Black;
                        e.Row.Cells["Include"].EditorControl = checkBox;
                    }
                    else
                    {
                        checkBox.Text = DevelopmentPlanDalbetroForm_str_strNotIncluded;
                        e.Row.Cells["Include"].Appearance.ForeColor = Color.Red;
                        e.Row.Cells["Include"].EditorControl = checkBox;
                    }
                }
                
                // A non-empty Details gives the row an information icon, adds the star-click
                // tooltip to both level names and paints the job star cells. This matches the
                // first part of the condition in neoUltraGrid1_clickCell that allows the job level
                // to be changed.
                if (!String.IsNullOrEmpty(e.Row.Cells["Details"].Value.ToString()))
                {
                    e.Row.Cells["Details"].Appearance.Image = global::Neo.Properties.Resources._16_INFORMATION;
                    e.Row.Cells["Details"].Appearance.ImageHAlign = HAlign.Left;
                    e.Row.Cells["EmpLevelName"].ToolTipText = DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel;
                    e.Row.Cells["JobLevelName"].ToolTipText = DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel;

                    e.Row.Cells["JobBasicLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobMediumLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobExpertLevel"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                    e.Row.Cells["JobLevelName"].Appearance.BackColor = System.Drawing.Color.LemonChiffon;
                }

                _settingGrid1Info = false;
            }
        }

        /// <summary>
        /// Records user changes to a row, counting only Include and JobLevel changes. The guard
        /// skips calls raised while other handlers fill cells. Raising the flag here keeps the Flag
        /// write below from re-entering this handler.
        /// </summary>
        private void neoUltraGrid1_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGrid1Info)
            {
                _settingGrid1Info = true;

                if (e.Cell.Column.Key == "Include" || e.Cell.Column.Key == "JobLevel")
                {
                    // An empty Flag means the row has not been touched yet. A row already marked
                    // "A" by neoUltraGrid1_addEvent or "U" by an earlier edit keeps its mark, so
                    // an added row stays "A" after later edits. _grid1Modified and the modified
                    // image are set only on the first change to a row.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                    {
                        e.Cell.Row.Cells["Flag"].Value = "U";

                        // SortedColumns[0] is read only when the grid has a sort column. The
                        // modified image goes on the column opposite to the current
                        // grouping, so the mark shows on each changed row under its group.
                        if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key == "CompName")
                        {
                            neoUltraGrid1.SetRowModifiedImage(e.Cell.Row, "Employee");
                        }
                        else
                        {
                            neoUltraGrid1.SetRowModifiedImage(e.Cell.Row, "CompName");
                        }

                        _grid1Modified = true;
                    }
                }
                _settingGrid1Info = false;
            }
        }

        /// <summary>
        /// Asks for an .xls path, starting on the desktop, and exports the grid with the eight star
        /// columns hidden, then offers to open the file. _settingGrid1Info is held for the whole
        /// call, including when the dialog is cancelled, in which case the columns are never
        /// touched.
        /// </summary>
        private void neoUltraGrid1_exportToExcelEvent(object sender, EventArgs e)
        {
            Log.Write("JobForm.neoUltraGrid1_exportToExcelEvent", Log.DEBUG);

            _settingGrid1Info = true;

            SaveFileDialog screenSaveFileDialog = new SaveFileDialog();

            screenSaveFileDialog.Filter = "Excel(*.xls)|*.xls";
            screenSaveFileDialog.InitialDirectory = Environment.GetFolderPath(
                                                        Environment.SpecialFolder.DesktopDirectory);

            if (screenSaveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Any exception from hiding columns, exporting or starting the process is caught,
                // reported and logged. Execution then continues to the restore below, so the star
                // columns become visible again whether the export worked or not.
                try
                {
                    //Ocultamos las columnas que almacenan las estrellas
                    neoUltraGrid1.Column("EmpBasicLevel").Hidden = true;
                    neoUltraGrid1.Column("EmpMediumLevel").Hidden = true;
                    neoUltraGrid1.Column("EmpAdvancedLevel").Hidden = true;
                    neoUltraGrid1.Column("EmpExpertLevel").Hidden = true;
                    neoUltraGrid1.Column("JobBasicLevel").Hidden = true;
                    neoUltraGrid1.Column("JobMediumLevel").Hidden = true;
                    neoUltraGrid1.Column("JobAdvancedLevel").Hidden = true;
                    neoUltraGrid1.Column("JobExpertLevel").Hidden = true;

                    // The export runs while the image-only star columns are hidden, so the file
                    // carries the levels only as EmpLevelName and JobLevelName text plus the
                    // numeric columns.
                    neoUltraGrid1.ExportToExcel(screenSaveFileDialog.FileName);
                    if (NeoMessage.Show(2, Program.AppName, "", DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The File.Exists check skips the open step when no file was written.
                        // Otherwise the saved file's path is handed to Process.Start as FileName
                        // so the file opens outside the application.
                        if (File.Exists(screenSaveFileDialog.FileName))
                        {
                            Process process = new Process();
                            process.StartInfo.FileName = screenSaveFileDialog.FileName;
                            process.Start();
                        }
                    }
                }
                catch
                {
                    NeoMessage.Show(1, Program.AppName, "", DevelopmentPlanDalbetroForm_message_ExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    Log.Write("JobForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.ERROR);
                }

                //Volvemos a mostrar las columnas que almacenan las estrellas
                neoUltraGrid1.Column("EmpBasicLevel").Hidden = false;
                neoUltraGrid1.Column("EmpMediumLevel").Hidden = false;
                neoUltraGrid1.Column("EmpAdvancedLevel").Hidden = false;
                neoUltraGrid1.Column("EmpExpertLevel").Hidden = false;
                neoUltraGrid1.Column("JobBasicLevel").Hidden = false;
                neoUltraGrid1.Column("JobMediumLevel").Hidden = false;
                neoUltraGrid1.Column("JobAdvancedLevel").Hidden = false;
                neoUltraGrid1.Column("JobExpertLevel").Hidden = false;
            }

            _settingGrid1Info = false;
        }

        /// <summary>
        /// Lets a click on one of the four job star cells set JobLevel to 1..4. The row must have
        /// Details text, or a JobLevel that is "0" or empty, and other rows ignore star clicks.
        /// Each check compares the column's string form with the column keys.
        /// </summary>
        private void neoUltraGrid1_clickCell(object sender, ClickCellEventArgs e)
        {
            if(e.Cell.Column.ToString() == "Include")
            {
                // A click on Include moves focus away from the grid to ultraGroupBoxStep1.
                ultraGroupBoxStep1.Focus();
            }

            if (!String.IsNullOrEmpty(e.Cell.Row.Cells["Details"].Value.ToString()) || e.Cell.Row.Cells["JobLevel"].Value.ToString() =="0"  ||  string.IsNullOrEmpty(e.Cell.Row.Cells["JobLevel"].Value.ToString()))
            {
                // For example, clicking JobAdvancedLevel on a row whose JobLevel is empty sets
                // JobLevel to 3, fills Details with the compromise text and sets Include to true,
                // and Update then commits the row. _settingGrid1Info is not raised here, so these
                // JobLevel and Include changes are left for neoUltraGrid1_afterCellUpdateEvent to
                // mark as "U". Because Details is now filled, later star clicks on the same row
                // stay allowed. Clicks on other columns change nothing.
                switch (e.Cell.Column.ToString())
                {
                    case "JobBasicLevel":
                        e.Cell.Row.Cells["JobLevel"].Value = 1;
                        e.Cell.Row.Cells["Details"].Value = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                        e.Cell.Row.Cells["Include"].Value = true;
                        e.Cell.Row.Update();                        
                        break;
                    case "JobMediumLevel":
                        e.Cell.Row.Cells["JobLevel"].Value = 2;
                        e.Cell.Row.Cells["Details"].Value = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                        e.Cell.Row.Cells["Include"].Value = true;
                        e.Cell.Row.Update();
                        break;
                    case "JobAdvancedLevel":
                        e.Cell.Row.Cells["JobLevel"].Value = 3;
                        e.Cell.Row.Cells["Details"].Value = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                        e.Cell.Row.Cells["Include"].Value = true;
                        e.Cell.Row.Update();
                        break;
                    case "JobExpertLevel":
                        e.Cell.Row.Cells["JobLevel"].Value = 4;
                        e.Cell.Row.Cells["Details"].Value = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                        e.Cell.Row.Cells["Include"].Value = true;
                        e.Cell.Row.Update();
                        break;
                } 
            }
        }

        /// <summary>
        /// Adds rows for one competence and one or more employees picked in two dialogs shown in
        /// order. The active-employee dialog opens only after a competence was accepted. Both
        /// selection fields are reset to null first, so a cancelled or empty pick adds nothing
        /// rather than reusing an earlier one.
        /// </summary>
        private void neoUltraGrid1_addEvent(object sender, EventArgs e)
        {
            _selectedEmpsList = null;
            _selectedCompetences = null;

            // The competence dialog uses exclusive checking and option-style nodes under its first
            // two roots, and FormatCompetenceTree adjusts the tree before it is shown.
            // MDITree_CompetencesAccepted copies the accepted selection into _selectedCompetences.
            TreeDialog md = new TreeDialog(TreeDialog.Type.Competences);
            md.ExclusiveCheckingStyle = true;

            md.neoUltraTree1.RootNodes[0].Override.NodeStyle = NodeStyle.OptionTree;
            md.neoUltraTree1.RootNodes[0].Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;

            md.neoUltraTree1.RootNodes[1].Override.NodeStyle = NodeStyle.OptionTree;
            md.neoUltraTree1.RootNodes[1].Override.SelectionType = Infragistics.Win.UltraWinTree.SelectType.ExtendedAutoDrag;

            this.FormatCompetenceTree(md.neoUltraTree1.RootNodes);
            md.neoUltraTree1.HeaderLabel = DevelopmentPlanDalbetroForm_lbl_lblSelectCompetences;
            md.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            md.MultiCheckingDescendantsEnabled = false;
            md.CompetencesAccepted += new TreeDialog.CompetencesAcceptHandler(MDITree_CompetencesAccepted);

            if (md.ShowDialog() == DialogResult.OK && _selectedCompetences != null && _selectedCompetences.Count > 0)
            {
                TreeDialog employee = new TreeDialog(TreeDialog.Type.ActiveEmployees);
                employee.neoUltraTree1.HeaderLabel = DevelopmentPlanDalbetroForm_lbl_lblSelectEmployees;
                employee.EmployeesAccepted += new TreeDialog.EmployeesAcceptHandler(MDIActiveEmployees_EmployeesAccepted);

                if (employee.ShowDialog() == DialogResult.OK && _selectedEmpsList != null && _selectedEmpsList.Count > 0)
                {
                    // Only the first selected competence is used. Its entry is read by position,
                    // with index 2 as the ID and index 3 as the name.
                    int compID = Convert.ToInt32(_selectedCompetences[0][2]);
                    string compName = _selectedCompetences[0][3];

                    // Stays raised for the whole loop so that neoUltraGrid1_afterCellUpdateEvent
                    // does not treat the cell writes on new rows as user edits. Each new row is
                    // marked "A" directly instead.
                    _settingGrid1Info = true;

                    List<int> empIDs = new List<int>();
                    foreach (Orh_Emp_Employee emp in _selectedEmpsList)
                    {
                        empIDs.Add(emp.ID);
                    }

                    // A single query returns the level data for the competence and all chosen
                    // employees. Each employee's data is then picked out of that table by EmpID,
                    // and rows[0] below is the first match.
                    DataTable employeesTable = new Orh_Dev_DevelopmentPlanDalbetroDao().GetLevelsInfoByEmpIdsByCompetence(compID, empIDs);

                    foreach (Orh_Emp_Employee emp in _selectedEmpsList)
                    {
                        DataRow[] rows = employeesTable.Select("EmpID=" + emp.ID);

                        // Sorting and grouping are removed before the row is added. The first sort
                        // key is saved and put back afterwards. If the grid had no sort,
                        // sortColumn stays empty and nothing is added back.
                        string sortColumn = "";
                        if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
                        {
                            sortColumn = neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key;
                        }

                        neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();
                        neoUltraGrid1.Grid.DisplayLayout.ClearGroupByColumns();

                        // The added-row image goes on the Employee column whatever the grouping,
                        // unlike the modified image, which switches column.
                        UltraGridRow row = neoUltraGrid1.AddRow();
                        neoUltraGrid1.SetRowAddedImage(row, "Employee");

                        row.Cells["EmpID"].Value = emp.ID;
                        row.Cells["CompID"].Value = compID;
                        row.Cells["CompName"].Value = compName;
                        row.Cells["Employee"].Value = emp.Surname + ", " + emp.Name;

                        // A level that does not parse, such as an empty one, stays 0 and shows
                        // GetLevelName(0). For example, an empty JobLevel is stored as 0 and does
                        // not come back as empty.
                        int empLevel = 0;
                        int.TryParse(rows[0]["EmpLevel"].ToString(), out empLevel);
                        int jobLevel = 0;
                        int.TryParse(rows[0]["JobLevel"].ToString(), out jobLevel);

                        row.Cells["EmpLevel"].Value = empLevel;
                        row.Cells["JobLevel"].Value = jobLevel;
                        row.Cells["EmpLevelName"].Value = GetLevelName(empLevel);
                        row.Cells["JobLevelName"].Value = GetLevelName(jobLevel);
                        row.Cells["Include"].Value = true;

                        // The session is opened only around this lookup and disposed after it. The
                        // lookup matches R_Employee_Competence records on the key parts EmpId and
                        // CompId. When no record exists, Details gets the compromise text, which
                        // later lets star clicks change this row's job level.
                        using (NHSession nhSessionORH = new NHSession())
                        {
                            Dictionary<string, object> pairs = new Dictionary<string, object>();
                            pairs.Add("ID.EmpId", emp.ID);
                            pairs.Add("ID.CompId", compID);
                            List<R_Employee_Competence> rEmpCompetence = new R_Employee_CompetenceDao().ListByProperties(pairs);

                            if (rEmpCompetence.Count == 0) //Si el empleado no tiene esa competencia
                            {
                                row.Cells["Details"].Value = DevelopmentPlanDalbetroForm_str_strIsACompromise;
                            }
                        }

                        // Set after all the other values. neoUltraGrid1_afterCellUpdateEvent
                        // leaves this "A" mark in place on later edits.
                        row.Cells["Flag"].Value = "A";

                        if (!String.IsNullOrEmpty(sortColumn))
                        {
                            // The arguments descending false and groupBy true restore the saved
                            // column as an ascending grouping.
                            neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add(sortColumn, false, true);
                        }

                        //Expandimos todas las filas employee
                        if (row.ParentRow != null)
                        {
                            // When the grid is grouped, ParentRow is the group row, so the group
                            // holding the new row is expanded. With no grouping it is null and
                            // nothing is expanded.
                            row.ParentRow.ExpandAll();
                        }
                    }//Fin de cada employee

                    // Both lines are reached only when at least one employee was accepted, so
                    // _grid1Modified is set only when rows were actually added.
                    _settingGrid1Info = false;
                    _grid1Modified = true;
                }
            }
        }
        
        #endregion

        #region Buttons
        /// <summary>
        /// Toggles grouping between competence and employee. When the first sorted column is
        /// CompName, it is replaced by Employee. Any other first sorted column, including Employee,
        /// is replaced by CompName. With no sort, the grid is grouped by CompName. The button text
        /// is set to offer the other choice, so after grouping by CompName it offers grouping by
        /// person. Only the first sorted column is removed.
        /// </summary>
        private void btnGroupByGrid1_Click(object sender, EventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.btnGroupByGrid1_Click()", Log.DEBUG);
            if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
            {
                if (neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key == "CompName")
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);
                    btnGroupByGrid1.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
                }
                else
                {
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                    neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
                    btnGroupByGrid1.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
                }
            }
            else
            {
                neoUltraGrid1.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
                btnGroupByGrid1.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;

            }

            // Expands every row after the regroup so the new groups show their rows.
            neoUltraGrid1.Rows.ExpandAll(true);
        }
        #endregion

        #region Handlers

        /// <summary>
        /// Stores the accepted competences for neoUltraGrid1_addEvent. A null list leaves the field
        /// as it was, which after the reset in that method means it stays null and nothing is
        /// added.
        /// </summary>
        private void MDITree_CompetencesAccepted(object sender, TreeDialog.CompetencesAcceptEventArgs e)
        {
            if (e.SelectedCompetencesList != null)
            {
                _selectedCompetences = e.SelectedCompetencesList;
            }
        }

        #endregion

        #endregion
    }
}
