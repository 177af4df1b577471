/*
 * Handles the events of the second plan grid on the development plan form. It draws each row's
 * employee and job competence levels as four star images and marks rows as modified or deleted
 * through the Flag cell. It also exports the grid to Excel, switches grouping between employee and
 * competence, and sends checked rows as requests through DalbetroIntegration. The handlers share
 * the _settingGrid2Info guard, raised around programmatic cell writes so the after-cell-update
 * handler skips them, and _grid2Modified, set whenever a row is flagged or removed. After a send,
 * each accepted plan gets today's date in the database and in the grid's CourseInfoRequestDate
 * cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;

using Neo.classes;
using Infragistics.Documents.Excel;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win;
using Neo.classes.orh;
using Neo.classes.integration;
using System.Windows.Forms.VisualStyles;
using Neo.Properties;
using IntegraDBAccess.Core;


namespace Neo.forms.orh.development
{
     public partial class DevelopmentPlanDalbetroForm : Form
     {

          /// <summary>
          /// Runs as the grid initializes each row; rows that are not data rows, such as group
          /// headers, are skipped. For each level column, the parsed number fills that many of the
          /// four star cells from the left and the rest get the empty star. The level name cell
          /// gets GetLevelName of the same number. Example: EmpLevel 3 fills Basic, Medium and
          /// Advanced, leaves Expert empty and writes GetLevelName(3).
          /// </summary>
          private void neoUltraGrid2_initializeRowEvent(object sender, InitializeRowEventArgs e)
          {
               if (e.Row.IsDataRow)
               {

                    // Raised for the whole body so that neoUltraGrid2_afterCellUpdateEvent ignores
                    // the level name and date writes below; it is lowered again at the end of this
                    // block.
                    _settingGrid2Info = true;

                    int level;


                    // The value goes through ToString before parsing, so an empty or non-numeric
                    // EmpLevel takes the else branch: four empty stars and the name for level 0. A
                    // number that parses but lies outside 0 to 4 matches no case, so the star
                    // images and EmpLevelName stay as they were.
                    if (int.TryParse((e.Row.Cells["EmpLevel"].Value).ToString(), out level))
                    {
                         switch (level)
                         {
                              case 0:

                                   e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;

                                   // Update commits the pending cell changes of the row to its
                                   // data source; in this case it runs both before and after the
                                   // level name is written.
                                   e.Row.Update();
                                   e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                                   e.Row.Update();

                                   break;

                              case 1:

                                   e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;

                                   e.Row.Update();
                                   e.Row.Cells["EmpLevelName"].Value = GetLevelName(1);
                                   e.Row.Update();

                                   break;

                              case 2:

                                   e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;

                                   e.Row.Update();
                                   e.Row.Cells["EmpLevelName"].Value = GetLevelName(2);
                                   e.Row.Update();

                                   break;

                              case 3:

                                   e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;

                                   e.Row.Cells["EmpLevelName"].Value = GetLevelName(3);
                                   e.Row.Update();

                                   break;

                              case 4:

                                   e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;

                                   e.Row.Cells["EmpLevelName"].Value = GetLevelName(4);
                                   e.Row.Update();

                                   break;

                         }
                    }
                    else
                    {
                         e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                         e.Row.Update();

                    }

                    // The employee stars are top-aligned in all four cells, whichever branch ran
                    // above.
                    e.Row.Cells["EmpBasicLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["EmpMediumLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["EmpExpertLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.ImageVAlign = VAlign.Top;

                    // Same scheme as the employee level, applied to JobLevel, its four Job star
                    // cells and JobLevelName. Numbers outside 0 to 4 again leave those cells
                    // untouched, and an unparseable value gives empty stars and the level 0 name.
                    if (int.TryParse((e.Row.Cells["JobLevel"].Value).ToString(), out level))
                    {
                         switch (level)
                         {
                              case 0:

                                   e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                                   e.Row.Update();
                                   break;

                              case 1:

                                   e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobLevelName"].Value = GetLevelName(1);
                                   e.Row.Update();
                                   break;

                              case 2:

                                   e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobLevelName"].Value = GetLevelName(2);
                                   e.Row.Update();

                                   break;

                              case 3:

                                   e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                                   e.Row.Cells["JobLevelName"].Value = GetLevelName(3);
                                   e.Row.Update();
                                   break;

                              case 4:

                                   e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                                   e.Row.Cells["JobLevelName"].Value = GetLevelName(4);
                                   e.Row.Update();
                                   break;

                         }
                    }
                    else
                    {
                         e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                         e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                         e.Row.Update();
                    }

                    e.Row.Cells["JobBasicLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["JobMediumLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.ImageVAlign = VAlign.Top;
                    e.Row.Cells["JobExpertLevel"].Appearance.ImageVAlign = VAlign.Top;


                    // Both levels are parsed again with TryParse, which writes 0 on failure, so an
                    // empty level counts as 0. Example: EmpLevel 1 and JobLevel 3 give red, and an
                    // empty EmpLevel with JobLevel 2 gives 0 < 2, also red. Equal levels or a
                    // higher employee level give black.
                    int empLevel = 0, jobLevel = 0;

                    Int32.TryParse((e.Row.Cells["EmpLevel"].Value).ToString(), out empLevel);
                    Int32.TryParse((e.Row.Cells["JobLevel"].Value).ToString(), out jobLevel);
                    if (empLevel < jobLevel)
                    {
                         e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                    }
                    else
                    {
                         e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Black;
                    }


                    // The info icon is added only when Details has text; an empty Details leaves
                    // the cell image as it was.
                    if ((e.Row.Cells["Details"].Value).ToString() != "")
                    {
                         e.Row.Cells["Details"].Appearance.Image = Neo.Properties.Resources._16_INFORMATION;
                         e.Row.Cells["Details"].Appearance.ImageHAlign = HAlign.Left;
                         e.Row.Cells["Details"].Appearance.ImageVAlign = VAlign.Top;
                    }


                    // A non-empty request date shows a check mark. neoUltraGrid2_sendEvent writes
                    // this date into the cell for every accepted request.
                    if ((e.Row.Cells["CourseInfoRequestDate"].Value).ToString() != "")
                    {
                         e.Row.Cells["CourseInfoRequestDate"].Appearance.Image = Neo.Properties.Resources.check2;
                         e.Row.Cells["CourseInfoRequestDate"].Appearance.ImageHAlign = HAlign.Left;
                         e.Row.Cells["CourseInfoRequestDate"].Appearance.ImageVAlign = VAlign.Top;
                    }


                    // Lowered only inside the data-row branch, matching where it was raised.
                    _settingGrid2Info = false;
               }
          }

          /// <summary>
          /// Asks for confirmation and then deletes the selected rows. Rows flagged "A" exist only
          /// in the grid and are removed at once. Every other row stays in the grid, flagged "X",
          /// shown with the deleted image and fully disabled. The guard is raised for the whole
          /// handler, including when nothing is selected or the answer is No.
          /// </summary>
          private void neoUltraGrid2_deleteEvent(object sender, EventArgs e)
          {

               _settingGrid2Info = true;

               List<UltraGridRow> selectedRows = neoUltraGrid2.GetSelectedRows();

               if (selectedRows.Count > 0)
               {

                    // Nothing changes unless the user answers Yes; with no selected rows the
                    // dialog is not shown at all.
                    if (DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", DevelopmentPlanDalbetroForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
                    {

                         foreach (UltraGridRow row in selectedRows)
                         {

                              // The display text of Flag selects the handling; any value other
                              // than "A", including "", "U" and an earlier "X", takes the marking
                              // branch.
                              switch (row.Cells["Flag"].Text)
                              {

                                   case "A"://Si se trata de un registro nuevo directamente lo eliminamos del grid

                                        // False suppresses the grid's own delete prompt, since the
                                        // confirmation above was already given.
                                        row.Delete(false);
                                        _grid2Modified = true;
                                        break;

                                   default:

                                        // The deleted image goes in whichever of Employee or
                                        // CompName is not the current group column. With no
                                        // sorted column, the image goes in CompName.
                                        if (this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && ((Infragistics.Shared.KeyedSubObjectBase)this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns[0]).Key == "CompName")
                                        {
                                             neoUltraGrid2.SetRowDeletedImage(row, "Employee");
                                        }
                                        else
                                        {
                                             neoUltraGrid2.SetRowDeletedImage(row, "CompName");
                                        }

                                        // X records the deletion in the row's own data, so the row
                                        // keeps existing with this state instead of being removed.
                                        row.Cells["Flag"].Value = "X";

                                        // Disabling every cell, hidden ones included, stops any
                                        // further edits to a row marked as deleted.
                                        foreach (UltraGridCell cell in row.Cells)
                                        {
                                             cell.Activation = Activation.Disabled;
                                        }

                                        // Only the first cell whose column is visible, in the
                                        // order of the Cells collection, gets its image
                                        // top-aligned; the loop stops there.
                                        foreach (UltraGridCell cell in row.Cells)
                                        {
                                             if (cell.Column.Hidden == false)
                                             {
                                                  cell.Appearance.ImageVAlign = VAlign.Top;
                                                  break;
                                             }
                                        }

                                        // Commits the flag change to the data source before the
                                        // row is counted as a modification.
                                        row.Update();

                                        _grid2Modified = true;

                                        break;

                              }

                         }

                    }
               }

               _settingGrid2Info = false;

          }

          /// <summary>
          /// Turns a user edit of ExpectedResults or Description into a pending update. Only rows
          /// whose Flag equals "" are touched, so new rows ("A"), rows already updated ("U") and
          /// deleted rows ("X") keep their flag. The modified image goes in the column that is not
          /// the current group column. CompName is used when nothing is sorted, the same rule as
          /// for deletion.
          /// </summary>
          private void neoUltraGrid2_afterCellUpdateEvent(object sender, CellEventArgs e)
          {

               // Cell writes made by the other handlers while the guard is up are ignored here.
               // Raising it again keeps this handler's own Flag write from being handled as
               // another edit.
               if (!_settingGrid2Info)
               {

                    _settingGrid2Info = true;

                    if (e.Cell.Column.Key == "ExpectedResults" || e.Cell.Column.Key == "Description")
                    {


                         if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                         {  //No es un registro nuevo, le ponemos el flag de modificado
                              if (this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && ((Infragistics.Shared.KeyedSubObjectBase)this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns[0]).Key == "CompName")
                              {
                                   neoUltraGrid2.SetRowModifiedImage(e.Cell.Row, "Employee");
                              }
                              else
                              {
                                   neoUltraGrid2.SetRowModifiedImage(e.Cell.Row, "CompName");
                              }
                              e.Cell.Row.Cells["Flag"].Value = "U";
                              _grid2Modified = true;
                         }

                    }

                    _settingGrid2Info = false;

               }

          }

          /// <summary>
          /// Saves the grid to an .xls file the user chooses. The eight star image columns are
          /// hidden during the export so they are left out of the file. They are shown again
          /// afterwards whether the export succeeded or threw.
          /// </summary>
          private void neoUltraGrid2_exportToExcelEvent(object sender, EventArgs e)
          {
               Log.Write("JobForm.neoUltraGrid2_exportToExcelEvent", Log.DEBUG);

               _settingGrid2Info = true;
               SaveFileDialog diag = new SaveFileDialog();

               diag.Filter = "Excel(*.xls)|*.xls";
               // The save dialog starts in the user's desktop folder.
               diag.InitialDirectory = (Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));


               if (diag.ShowDialog(this) == DialogResult.OK)
               {
                    try
                    {


                         neoUltraGrid2.Column("EmpBasicLevel").Hidden = true;
                         neoUltraGrid2.Column("EmpMediumLevel").Hidden = true;
                         neoUltraGrid2.Column("EmpAdvancedLevel").Hidden = true;
                         neoUltraGrid2.Column("EmpExpertLevel").Hidden = true;

                         neoUltraGrid2.Column("JobBasicLevel").Hidden = true;
                         neoUltraGrid2.Column("JobMediumLevel").Hidden = true;
                         neoUltraGrid2.Column("JobAdvancedLevel").Hidden = true;
                         neoUltraGrid2.Column("JobExpertLevel").Hidden = true;



                         neoUltraGrid2.ExportToExcel(diag.FileName);

                         // If the user agrees, a process is started with the saved file path as
                         // its file name, but only when that file exists on disk.
                         if (NeoMessage.Show(2, Program.AppName, "", DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                         {
                              if (System.IO.File.Exists(diag.FileName))
                              {
                                   System.Diagnostics.Process proc = new System.Diagnostics.Process();
                                   proc.StartInfo.FileName = diag.FileName;
                                   proc.Start();
                              }
                         }

                    }
                    catch
                    {
                         // A failure in the export or in opening the file ends here with a failure
                         // message and a log entry; the column restore below still runs.
                         NeoMessage.Show(1, Program.AppName, "", DevelopmentPlanDalbetroForm_message_ExportToImageFAIL, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                         Log.Write("JobForm_btnSalaryChartExportImage_Click: error al exportar la grafica", Log.ERROR);
                    }

                    // Restores the star columns. This sits outside the try, so it runs after
                    // success and after a caught failure alike.
                    neoUltraGrid2.Column("EmpBasicLevel").Hidden = false;
                    neoUltraGrid2.Column("EmpMediumLevel").Hidden = false;
                    neoUltraGrid2.Column("EmpAdvancedLevel").Hidden = false;
                    neoUltraGrid2.Column("EmpExpertLevel").Hidden = false;

                    neoUltraGrid2.Column("JobBasicLevel").Hidden = false;
                    neoUltraGrid2.Column("JobMediumLevel").Hidden = false;
                    neoUltraGrid2.Column("JobAdvancedLevel").Hidden = false;
                    neoUltraGrid2.Column("JobExpertLevel").Hidden = false;
               }

               _settingGrid2Info = false;

          }

          /// <summary>
          /// Switches the grid's first grouping between Employee and CompName. Add(key, false,
          /// true) sorts ascending and groups by that column, after the current first sorted column
          /// is removed. Any first sorted column other than Employee, not only CompName, is
          /// replaced by Employee. With no sorted column, Employee is added.
          /// </summary>
          private void btnGroupByGrid2_Click(object sender, EventArgs e)
          {

               Log.Write("DevelopmentPlanDalbetroForm.btnGroupByGrid2_Click()", Log.DEBUG);

               if (this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0)
               {
                    if (((Infragistics.Shared.KeyedSubObjectBase)this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns[0]).Key == "Employee")
                    {
                         this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                         this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Add("CompName", false, true);
                         this.btnGroupByGrid2.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
                    }
                    else
                    {
                         this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.RemoveAt(0);
                         this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);
                         this.btnGroupByGrid2.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
                    }
               }
               else
               {
                    this.neoUltraGrid2.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, true);
                    this.btnGroupByGrid2.Text = DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;
               }

               // Expands every row recursively, so the new group rows open fully.
               this.neoUltraGrid2.Rows.ExpandAll(true);

          }

          /// <summary>
          /// Sends every data row whose Send cell is true as a request through DalbetroIntegration,
          /// one call per row, with the rows grouped by competence name. Plans whose call returns
          /// true get today's date as CourseInfoRequestDate, in the database and in the grid. A
          /// false return marks the whole send as failed but does not stop the remaining rows.
          /// </summary>
          private void neoUltraGrid2_sendEvent(object sender, EventArgs e)
          {

               // Only data rows of the first band are enumerated. The same enumerable is walked
               // again further down to clear the Send boxes.
               System.Collections.IEnumerable rows = neoUltraGrid2.Grid.DisplayLayout.Bands[0].GetRowEnumerator(GridRowType.DataRow);

               // Maps each competence name to the checked rows that carry it, so the summary text
               // lists rows under one heading per competence.
               Dictionary<string, List<UltraGridRow>> competences = new Dictionary<string, List<UltraGridRow>>();



               foreach (UltraGridRow row in rows)
               {

                    bool send = false;
                    // A Send value that does not parse as a boolean, such as an empty cell, counts
                    // as not checked.
                    if (Boolean.TryParse(row.Cells["Send"].Value.ToString(), out send))
                    {
                         if (send)
                         {

                              String comp = row.Cells["CompName"].Value.ToString();

                              if (competences.ContainsKey(comp))
                              {
                                   List<UltraGridRow> l2 = competences[comp];
                                   l2.Add(row);
                              }
                              else
                              {
                                   List<UltraGridRow> l2 = new List<UltraGridRow>();
                                   l2.Add(row);
                                   competences[comp] = l2;
                              }
                         }
                    }
               }

               // With nothing checked, the user is told so and no call is made. Otherwise a No
               // answer to the confirmation also ends here with nothing changed.
               if (competences.Keys.Count == 0)
               {
                    NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_str_strMustCheckToSend);
                    return;
               }
               else
               {

                    if (NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_str_strSureToSendRequests) == DialogResult.No)
                    {
                         return;
                    }

               }
               string comunication = "";

               Gen_SystemOption option;

               // The system option with key CALNEREN_DALBETROUSER_ID supplies the user value
               // passed with every request; it is read once, before the loop.
               using (NHSession session = new NHSession())
               {
                    option = new Gen_SystemOptionDao().Load("CALNEREN_DALBETROUSER_ID");
               }



               // plans collects the PlanID of each row whose request was accepted. sendOK turns
               // false at the first rejected row and stays false.
               List<int> plans = new List<int>();
               bool sendOK = true;

               foreach (String compName in competences.Keys)
               {
                    List<UltraGridRow> compRows = competences[compName];

                    // comunication builds a readable summary: a heading per competence followed by
                    // one bulleted line per row.
                    comunication += Environment.NewLine + DevelopmentPlanDalbetroForm_str_strCompetence + " " + compName + Environment.NewLine;

                    foreach (UltraGridRow row in compRows)
                    {
                         String empLevel = row.Cells["EmpLevelName"].Text;
                         String jobLevel = row.Cells["JobLevelName"].Text;
                         String description = row.Cells["Description"].Text;
                         String compID = row.Cells["CompID"].Text;
                         String remarks = row.Cells["CompRemarks"].Text;
                         String expectedResults = row.Cells["ExpectedResults"].Text;
                         String user = option.Value;
                         String level1 = "";

                         String level2 = "";

                         // Empty level texts are sent as "0", the same value the star rendering
                         // uses for a missing level.
                         level1 = ((row.Cells["EmpLevel"].Text == "") ? "0" : row.Cells["EmpLevel"].Text);

                         level2 = ((row.Cells["JobLevel"].Text == "") ? "0" : row.Cells["JobLevel"].Text);

                         // The resource templates have $JOBLEVEL$ and $EMPLEVEL$ placeholders,
                         // which are filled with the level names. When the employee has no level
                         // name, the second template is used and only the job level is filled in.
                         string development = "";
                         if (empLevel != "")
                         {
                              development = DevelopmentPlanDalbetroForm_str_strDevelopment1.Replace("$JOBLEVEL$", jobLevel);
                              development = development.Replace("$EMPLEVEL$", empLevel);
                         }
                         else
                         {
                              development = DevelopmentPlanDalbetroForm_str_strDevelopment2.Replace("$JOBLEVEL$", jobLevel);
                         }
                         comunication += "     · " + development + " " + description + Environment.NewLine;

                         DalbetroIntegration ws = new DalbetroIntegration();

                         // Each row gets its own call with "1" as the second argument. The texts
                         // passed are the cells' display texts.
                         bool rt = ws.insertSolicsEmagRRHH(user, "1", compID, level1, level2, remarks, description, expectedResults);
                         if (rt)
                         {
                              // The PlanID text must convert to an integer. Convert.ToInt32 throws
                              // otherwise, and nothing in this method catches it at this point.
                              plans.Add(Convert.ToInt32(row.Cells["PlanID"].Text));
                         }
                         else
                         {
                              sendOK = false;
                         }
                    }
               }

               {
                    comunication = (comunication == null) ? "" : comunication;

                    // A rejected request is reported once, after all rows have been tried.
                    if (!sendOK)
                    {
                         NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_str_strSendERROR);
                    }
               }


               // Formatting today as a short date and parsing it back drops the time of day. At
               // 15:40, now2 holds the same day at 00:00, while now keeps the string form for the
               // grid cell.
               String now = System.DateTime.Now.ToShortDateString();

               DateTime now2 = System.Convert.ToDateTime(now);

               // Every data row's Send box is cleared, including rows whose request was rejected,
               // before the database update is tried.
               foreach (UltraGridRow row in rows)
               {
                    row.Cells["Send"].Value = false;
               }

               try
               {


                    // Each accepted plan is loaded by id within one session and only its request
                    // date is changed; an id that loads as null is skipped.
                    using (NHSession session = new NHSession())
                    {

                         foreach (int id in plans)
                         {
                              var dao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                              Orh_Dev_DevelopmentPlanDalbetro plan = dao.Load(id);

                              if (plan != null)
                              {

                                   plan.CourseInfoRequestDate = now2;
                                   dao.Update(plan);

                              }


                         }
                    }


                    // The guard is raised so the date writes into the grid are not taken as user
                    // edits. Rows are matched against plans by their PlanID value, so rows whose
                    // call was rejected keep their old date.
                    _settingGrid2Info = true;

                    foreach (string key in competences.Keys)
                    {
                         List<UltraGridRow> plan = competences[key];


                         foreach (UltraGridRow row in plan)
                         {

                              if (plans.Contains(Convert.ToInt32(row.Cells["PlanID"].Value)))
                              {
                                   row.Cells["CourseInfoRequestDate"].Value = now;
                              }
                         }

                    }

                    _settingGrid2Info = false;


                    // Success is reported only when every row was accepted; a rejection was
                    // already reported above.
                    if (sendOK)
                    {
                         NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_str_strSendOK);
                    }

               }
               catch (Exception)
               {
                    // An exception from the database update or the grid writes ends in a general
                    // error message. The Send boxes have already been cleared by then.
                    NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_str_strError);
               }
          }

     }
}
