/*
 * Drives the development-plan grid of the employee form through three grid event handlers. When a
 * row is initialized, the numeric levels in EmpLevel, JobLevel and EmpLevelAfterPlan are each
 * turned into four star images and a level name from GetLevelName, and the row is coloured and
 * given tooltips. Clicking a star cell changes EmpLevel or JobLevel and writes the compromise text
 * into Details, but only on a row that has Details text and no reached level name. The
 * UpdateProfile cell button writes the reached level into the employee's competence record through
 * R_Employee_CompetenceDao and then flags the competence tabs as unloaded. It refuses to run while
 * _developmentPlanTabModified is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using IntegraDBAccess.Core;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinStatusBar;
using ZalnoTra;
using NeoUtils;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using JallaRa;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : Form
    {
        /// <summary>
        /// Runs for each grid row being initialized and only touches data rows. The three star
        /// blocks below share one pattern: for a level n from 0 to 4, the first n of the four star
        /// cells get the filled image and the rest get the empty one. For example, level 2 fills
        /// Basic and Medium and leaves Advanced and Expert empty.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            // Changes the aspect of the columns depending on their values.
            if (e.Row.IsDataRow)
            {
                // Held true while this handler writes cell values and appearances below, and set
                // back to false at the end of the data-row branch.
                _settingDevelopmentPlanData = true;

                // EMPLOYEE SKILL
                int empSkill = 0;
                // A parsed value picks the star pattern. A text that does not parse as an integer,
                // such as an empty cell, goes to the else branch, which shows the same result as
                // level 0.
                if (Int32.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out empSkill))
                {
                    // Only 0 to 4 have a case. Any other parsed number, such as 7 or -1, hits the
                    // empty default and leaves the employee star images and EmpLevelName as they
                    // were.
                    switch (empSkill)
                    {
                        case 0: // NO SKILL
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            // Update commits the row's pending cell changes. This case calls it
                            // both before and after setting EmpLevelName, while the other cases
                            // call it once at the end.
                            e.Row.Update();
                            // The level name column is filled from GetLevelName with the same
                            // number that chose the stars, so the text matches the star count.
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        case 1: // BASIC
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2: // MEDIUM
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3: // ADVANCED
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        // Level 4 is the top of the scale: all four employee cells show the filled
                        // star.
                        case 4: // EXPERT
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                        default:
                            break;
                    }
                }
                else // NO SKILL
                {
                    // Fallback for an unparsable EmpLevel: all four stars are empty and the level
                    // 0 name is shown, exactly as in case 0.
                    e.Row.Cells["EmpBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }

                // JOB SKILL
                int jobSkill = 0;
                // Same mapping as for the employee level, applied to the JobLevel value, the four
                // Job star cells and JobLevelName.
                if (Int32.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out jobSkill))
                {
                    // As above, only 0 to 4 change the display; other integers keep the job cells'
                    // previous images and name.
                    switch (jobSkill)
                    {
                        case 0: // NO SKILL
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        case 1: // BASIC
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2: // MEDIUM
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3: // ADVANCED
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        case 4: // EXPERT
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                        default:
                            break;
                    }
                }
                else // NO SKILL
                {
                    e.Row.Cells["JobBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }

                // REACHED LEVEL
                int reachedLevel = 0;
                // EmpLevelAfterPlan drives the Reached star cells and ReachedLevelName. Both the
                // background reset further down and the click handler test ReachedLevelName.
                if (Int32.TryParse(e.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out reachedLevel))
                {
                    switch (reachedLevel)
                    {
                        case 0: // NO SKILL
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            // ReachedLevelName receives GetLevelName's result even for level 0.
                            // Whether it is empty later therefore depends on the text GetLevelName
                            // returns for each level.
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        case 1: // BASIC
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2: // MEDIUM
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3: // ADVANCED
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        case 4: // EXPERT
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                        default:
                            break;
                    }
                }
                else // NO SKILL
                {
                    // An unparsable EmpLevelAfterPlan is shown as level 0 here. The cell button
                    // handler treats it the same way, since its failed parse also leaves 0.
                    e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Neo.Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }

                // SKILL DOES NOT MATCH REQUIREMENT
                int empLevel = 0;
                int reqLevel = 0;
                // TryParse leaves 0 on failure. An unreadable JobLevel therefore gives a
                // requirement of 0, which any employee level of 0 or more meets, so the name stays
                // black.
                Int32.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out empLevel);
                Int32.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out reqLevel);
                // Example: EmpLevel 2 and JobLevel 3 gives 2 < 3, so the employee level name turns
                // red. Equal or higher levels, such as 3 and 3, set it to black, which also
                // overrides a red set earlier on the same cell.
                if (empLevel < reqLevel)
                {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                }
                else
                {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Black;
                }

                // SHOWS A MESSAGES ABOUT THE COMPROMISE
                if (!string.IsNullOrEmpty(e.Row.Cells["Details"].Value.ToString()))
                {
                    // A non-empty Details text marks the row as a compromise, and the information
                    // icon is placed at the left of the Details cell.
                    e.Row.Cells["Details"].Appearance.Image = Neo.Properties.Resources._16_INFORMATION;
                    e.Row.Cells["Details"].Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;

                    // These tooltips and the highlight below go only to rows with Details text.
                    // That is the first of the two conditions the click handler checks before a
                    // star click may change a level.
                    e.Row.Cells["EmpLevelName"].ToolTipText = EmployeeForm_str_strClickOnStarsToChangeLevel;
                    e.Row.Cells["JobLevelName"].ToolTipText = EmployeeForm_str_strClickOnStarsToChangeLevel;

                    // Paints the cells.
                    e.Row.Cells["EmpBasicLevel"].Appearance.BackColor = Color.LemonChiffon;
                    // The eight star cells and both level name cells get the same background, so
                    // the area a star click can change stands out.
                    e.Row.Cells["EmpMediumLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["EmpExpertLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["JobBasicLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["JobMediumLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["JobExpertLevel"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["EmpLevelName"].Appearance.BackColor = Color.LemonChiffon;
                    e.Row.Cells["JobLevelName"].Appearance.BackColor = Color.LemonChiffon;
                }

                // Every data row gets the UpdateProfile cell text and tooltip, whether or not it
                // has Details. The button itself is handled in
                // neoUltraGridDevelopmentPlan_clickCellButtonEvent.
                e.Row.Cells["UpdateProfile"].ToolTipText = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE_Tooltip;
                e.Row.Cells["UpdateProfile"].Value = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE;
                // Commits the UpdateProfile value written just above.
                e.Row.Update();

                // CELL TOOLTIPS
                e.Row.Cells["ExpectedResults"].ToolTipText = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit;
                // The results, reached level and date cells all carry the same not-editable
                // tooltip text.
                e.Row.Cells["ObtainedResults"].ToolTipText = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit;
                e.Row.Cells["ReachedLevelName"].ToolTipText = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit;
                e.Row.Cells["Date"].ToolTipText = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit;

                // This runs after the highlight, so a row with both Details text and a non-empty
                // ReachedLevelName ends with white cells. The same non-empty name makes the click
                // handler ignore star clicks on that row.
                if (e.Row.Cells["ReachedLevelName"].Value.ToString() != string.Empty)
                {
                    e.Row.Cells["EmpBasicLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["EmpMediumLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["EmpExpertLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["JobBasicLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["JobMediumLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["JobExpertLevel"].Appearance.BackColor = Color.White;
                    e.Row.Cells["EmpLevelName"].Appearance.BackColor = Color.White;
                    e.Row.Cells["JobLevelName"].Appearance.BackColor = Color.White;
                }

                // Cleared only at the end of the data-row branch; rows that are not data rows
                // never change the flag.
                _settingDevelopmentPlanData = false;

            }
        }


        /// <summary>
        /// Handles the grid's cell buttons and acts only for the UpdateProfile column. It copies
        /// the row's reached level into the stored competence level of the employee in _empleado
        /// for the row's CompID. It first checks for unsaved development-plan edits, a non-zero
        /// reached level and a Yes answer.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "UpdateProfile")
            {
                // The clicked row's index is kept so the loop below leaves at most that row
                // selected.
                int rowSelected = e.Cell.Row.Index;

                // DEACTIVATES ALL SELECTED ROWS (BUT MAKES ONE SURE TO BE SELECTED)
                foreach (UltraGridRow row in this.neoUltraGridDevelopmentPlan.GetSelectedRows())
                {
                    // Rows are compared by Index, so only a row at the clicked row's index keeps
                    // its selection.
                    if (rowSelected != row.Index)
                    {
                        row.Selected = false;
                    }
                }

                // CHECKS THAT THE INFORMATION IN THE DEVELOPMENT TAB CAN UPDATE THE PROFILE (IS NOT MODIFIED)
                if (_developmentPlanTabModified)
                {
                    // With unsaved edits in the development-plan tab the profile is not touched;
                    // the message is shown and the handler returns.
                    NeoMessage.ShowInfo(Program.AppName, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSaveDevTab);
                    return;
                }

                int reachedLevel;
                // The return value is ignored. A text that fails to parse leaves reachedLevel at
                // 0, so an empty EmpLevelAfterPlan is handled like an explicit 0.
                Int32.TryParse(e.Cell.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out reachedLevel);

                // RECHES LEVEL MUST BE ENTERED
                if (reachedLevel == 0)
                {
                    // Level 0 is never written to the profile; instead the user is asked to enter
                    // the level reached after the plan.
                    NeoMessage.ShowInfo(Program.AppName, EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageEnterEmpLevelAfterPlan);
                    return;
                }

                // ASKS TO CONFIRM
                string question = EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSureToUpdateProfile.Replace("$1", e.Cell.Row.Cells["CompName"].Value.ToString());
                // The question has its $1 placeholder replaced by the row's CompName. The write
                // happens only on Yes; any other answer ends the handler without a message.
                if (NeoMessage.ShowQuestion(Program.AppName, question, false) == DialogResult.Yes)
                {
                    // Set by the catch below. The tab flags and the success message are applied
                    // only when no exception occurred.
                    bool error = false;
                    try
                    {
                        // The DAO calls run inside an NHSession that the using block disposes when
                        // it ends, including when an exception leaves it.
                        using (new NHSession())
                        {
                            // CompID is converted inside the try, so a value that cannot be
                            // converted ends in the same logged error path as a failed load or
                            // save.
                            int compID = Convert.ToInt32(e.Cell.Row.Cells["CompID"].Value);
                            // The competence link is keyed by the pair of employee ID and
                            // competence ID. Load returning null means the employee has no record
                            // for this competence yet.
                            R_Employee_Competence rec = new R_Employee_CompetenceDao().Load(new R_Employee_Competence.DomainObjectID(_empleado.ID, compID));
                            if (rec != null)
                            {
                                // The level is stored as text; for example, a reached level of 3
                                // is written as "3".
                                rec.Level = reachedLevel.ToString();
                                new R_Employee_CompetenceDao().Update(rec);

                            }
                            else
                            {
                                // Without an existing record, a new one is built with the same key
                                // pair and inserted, so the button either creates or updates the
                                // link.
                                rec = new R_Employee_Competence(new R_Employee_Competence.DomainObjectID(_empleado.ID, compID));
                                rec.Level = reachedLevel.ToString();
                                new R_Employee_CompetenceDao().Insert(rec);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The full exception text goes to the log under the handler name, and the
                        // user gets the generic save error naming the development-plan tab.
                        integradbaccess.util.Log.Write("EmployeeForm.neoUltraGridDevelopmentPlan_clickCellButtonEvent UpdateProfile" + ex.ToString(), integradbaccess.util.Log.ERROR);
                        NeoMessage.ShowError(Program.AppName, EmployeeForm_lbl_messageSaveError + ": " + EmployeeForm_ultraTabControl_tabDevelopmentPlan_title);
                        error = true;
                    }

                    if (error == false)
                    {
                        // The competences and competences chart tabs get the TAB_IS_UNLOADED tag
                        // after the competence level they relate to has been written.
                        this.ultraTabControl1.Tabs["COMPETENCES"].Tag = TAB_IS_UNLOADED;
                        this.ultraTabControl1.Tabs["COMPETENCESCHART"].Tag = TAB_IS_UNLOADED;

                        // The success message is shown only when Program.CompanyName equals this
                        // one value; for any other value the update finishes without a message.
                        if (Program.CompanyName == "CALNEREN")
                        {
                            NeoMessage.ShowInfo(Program.AppName, EmployeeForm_lbl_ChangesSavedOkMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows to change the new skill level.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_clickCell(object sender, ClickCellEventArgs e)
        {
            // Star clicks change a level only on rows with Details text and an empty
            // ReachedLevelName. These are the rows that
            // neoUltraGridDevelopmentPlan_initializeRowEvent leaves highlighted; other rows ignore
            // the click.
            if (!string.IsNullOrEmpty(e.Cell.Row.Cells["Details"].Value.ToString())
                && e.Cell.Row.Cells["ReachedLevelName"].Value.ToString() == string.Empty)
            {
                // The column's string form is matched against the eight star column names. A click
                // on any other column, including the name and Details cells, changes nothing.
                switch (e.Cell.Column.ToString())
                {
                    case "EmpBasicLevel": // EMP BASIC LEVEL
                        // The clicked star sets the level directly: Basic 1, Medium 2, Advanced 3,
                        // Expert 4. Clicking a star can never set the level to 0.
                        e.Cell.Row.Cells["EmpLevel"].Value = 1;
                        // Details is overwritten with the compromise text, which keeps it
                        // non-empty, so the row still passes the check above on later clicks.
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        // Commits the new EmpLevel and Details values to the row.
                        e.Cell.Row.Update();
                        break;
                    case "EmpMediumLevel": // EMP MEDIUM LEVEL
                        e.Cell.Row.Cells["EmpLevel"].Value = 2;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "EmpAdvancedLevel": // EMP ADVANCED LEVEL
                        e.Cell.Row.Cells["EmpLevel"].Value = 3;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "EmpExpertLevel": // EMP EXPERT LEVEL
                        e.Cell.Row.Cells["EmpLevel"].Value = 4;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "JobBasicLevel": // JOB BASIC LEVEL
                        // Job stars set JobLevel the same way; for example, JobAdvancedLevel sets
                        // 3.
                        e.Cell.Row.Cells["JobLevel"].Value = 1;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "JobMediumLevel": // JOB MEDIUM LEVEL
                        e.Cell.Row.Cells["JobLevel"].Value = 2;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "JobAdvancedLevel": // JOB ADVANCED LEVEL
                        e.Cell.Row.Cells["JobLevel"].Value = 3;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    case "JobExpertLevel": // JOB EXPERT LEVEL
                        e.Cell.Row.Cells["JobLevel"].Value = 4;
                        e.Cell.Row.Cells["Details"].Value = EmployeeForm_str_strIsACompromise;
                        e.Cell.Row.Update();
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
