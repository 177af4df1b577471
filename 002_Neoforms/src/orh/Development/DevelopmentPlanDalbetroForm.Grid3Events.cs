/*
 * Draws and edits the third grid of a development-plan form, where each row pairs an employee with
 * a competence. Row initialization turns three numeric levels (EmpLevel, JobLevel,
 * EmpLevelAfterPlan) into four-star pictures and level names. Clicking a star sets the level
 * reached after the plan. The Flag column holds each row's edit state: rows with Flag "A" are
 * removed outright, other deleted rows become "X", and edited rows with an empty Flag become "U".
 * A button cell writes the reached level into the employee's competence profile through the data
 * layer. _settingGrid3Info stops the code's own cell writes from counting as user edits, and
 * _grid3Modified records that the grid has unsaved changes.
 */
using ZalnoTra;
using NeoUtils;
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinChart;
using IntegraDBAccess.Core;
using System.Collections.Generic;
using System.Drawing;

namespace Neo.forms.orh.development {
    public partial class DevelopmentPlanDalbetroForm : Form {

        /// <summary>
        /// Runs for each data row and fills the display-only cells from the row's stored levels. A
        /// level n from 1 to 4 fills the first n of the four stars in a group, and 0 or an
        /// unparsable value leaves all four empty. Group and header rows are skipped.
        /// </summary>
        private void neoUltraGrid3_initializeRowEvent(object sender, InitializeRowEventArgs e) {
            if (e.Row.IsDataRow) {
                // Raises the guard while this method writes cells such as EmpLevelName, so the
                // after-update handler does not mark the row as edited by the user.
                _settingGrid3Info = true;

                int iLevel;
                // The value is parsed from its text form, so a number stored as text and a numeric
                // column both work. A value that parses but falls outside 0 to 4 matches no case,
                // which leaves the star images and EmpLevelName as they were.
                if (Int32.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out iLevel)) {
                    switch (iLevel) {
                        case 0:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        // For example, EmpLevel 2 takes the case below: Basic and Medium show
                        // filled stars, Advanced and Expert show empty ones, and EmpLevelName gets
                        // GetLevelName(2).
                        case 1:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Update();
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        case 4:
                            e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["EmpLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;
                    }
                } else {
                    e.Row.Cells["EmpBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["EmpLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }
                // These four lines run after either branch, so the stars are centred vertically
                // whatever the level.
                e.Row.Cells["EmpBasicLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["EmpMediumLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["EmpAdvancedLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["EmpExpertLevel"].Appearance.ImageVAlign = VAlign.Middle;



                // Same star mapping as above, applied to the job's required level in the Job*
                // columns and JobLevelName.
                if (Int32.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out iLevel)) {
                    switch (iLevel) {
                        case 0:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        case 1:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        case 4:
                            e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["JobLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;

                    }

                } else {
                    e.Row.Cells["JobBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["JobLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }
                e.Row.Cells["JobBasicLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["JobMediumLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["JobAdvancedLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["JobExpertLevel"].Appearance.ImageVAlign = VAlign.Middle;



                // Same mapping for the level planned to be reached. These Reached* cells are the
                // ones neoUltraGrid3_clickCell reacts to, so redrawing the row shows the star the
                // user just picked.
                if (Int32.TryParse(e.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out iLevel)) {
                    switch (iLevel) {
                        case 0:
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(0);
                            e.Row.Update();
                            break;
                        case 1:
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(1);
                            e.Row.Update();
                            break;
                        case 2:
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(2);
                            e.Row.Update();
                            break;
                        case 3:
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(3);
                            e.Row.Update();
                            break;
                        case 4:
                            e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_FILL_TRANSPARENT;
                            e.Row.Cells["ReachedLevelName"].Value = GetLevelName(4);
                            e.Row.Update();
                            break;

                    }

                } else {
                    e.Row.Cells["ReachedBasicLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedMediumLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedAdvancedLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedExpertLevel"].Appearance.Image = Properties.Resources._18_STAR_EMPTY_TRANSPARENT;
                    e.Row.Cells["ReachedLevelName"].Value = GetLevelName(0);
                    e.Row.Update();
                }
                e.Row.Cells["ReachedBasicLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["ReachedMediumLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["ReachedAdvancedLevel"].Appearance.ImageVAlign = VAlign.Middle;
                e.Row.Cells["ReachedExpertLevel"].Appearance.ImageVAlign = VAlign.Middle;

                // The two levels are parsed a second time. A failed parse leaves 0, so a missing
                // level counts as the lowest level in the comparison below.
                int iEmpLevel = 0;
                int iJobLevel = 0;
                Int32.TryParse(e.Row.Cells["EmpLevel"].Value.ToString(), out iEmpLevel);
                Int32.TryParse(e.Row.Cells["JobLevel"].Value.ToString(), out iJobLevel);

                // The employee's level name turns red when it is below the job's level. For
                // example, EmpLevel 1 and JobLevel 3 give red, while 3 and 3 give black.
                if (iEmpLevel < iJobLevel) {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Red;
                } else {
                    e.Row.Cells["EmpLevelName"].Appearance.ForeColor = Color.Black;
                }

                // Only rows with non-empty Details get the information icon and the tooltip on
                // ReachedLevelName. Other rows keep whatever appearance they already had.
                if (!String.IsNullOrEmpty(e.Row.Cells["Details"].Value.ToString())) {
                    e.Row.Cells["Details"].Appearance.Image = Properties.Resources._16_INFORMATION;
                    e.Row.Cells["Details"].Appearance.ImageHAlign = HAlign.Center;
                    e.Row.Cells["Details"].Appearance.ImageVAlign = VAlign.Middle;
                    e.Row.Cells["ReachedLevelName"].ToolTipText = DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel;
                }

                // Every data row shows the same localized text and tooltip in the UpdateProfile
                // button cell. neoUltraGrid3_clickCellButtonEvent checks this column key to start
                // the profile update.
                e.Row.Cells["UpdateProfile"].ToolTipText = DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile_Tooltip;
                e.Row.Cells["UpdateProfile"].Value = DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile;
                e.Row.Update();




                // Lowered only inside the IsDataRow branch, which is the only place it was raised.
                _settingGrid3Info = false;
            }
        }

        /// <summary>
        /// Deletes the selected rows after a Yes/No confirmation. Rows flagged "A" are removed from
        /// the grid at once. Any other row stays visible, gets the deleted image, is flagged "X"
        /// and has all its cells disabled. Either way, _grid3Modified is set to true.
        /// </summary>
        private void neoUltraGrid3_deleteEvent(object sender, EventArgs e) {
            // The guard stays up for the whole method, even when nothing is selected, so writing
            // "X" into Flag is not seen as an edit that would turn the row into "U".
            _settingGrid3Info = true;
            List<UltraGridRow> selRows = neoUltraGrid3.GetSelectedRows();
            if (selRows.Count > 0) {
                // If the answer is anything but Yes, no row is changed.
                if (DialogResult.Yes == NeoMessage.Show(2,
                        Program.AppName, "", DevelopmentPlanDalbetroForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo,
                        MessageBoxDefaultButton.Button1)) {
                    foreach (UltraGridRow row in selRows) {
                        string flg = row.Cells["Flag"].Text;
                        switch (flg) {
                            // Delete(false) removes the row without the grid's own confirmation
                            // prompt, since the user has already confirmed above.
                            case "A":
                                row.Delete(false);
                                _grid3Modified = true;
                                break;
                            default:
                                // The deleted image goes on Employee when CompName is the first
                                // sort key, and on CompName otherwise or with no sorted column.
                                if (neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key == "CompName") {
                                    neoUltraGrid3.SetRowDeletedImage(row, "Employee");
                                } else {
                                    neoUltraGrid3.SetRowDeletedImage(row, "CompName");
                                }

                                // "X" also stops neoUltraGrid3_afterCellUpdateEvent from
                                // re-flagging this row, because that handler only acts on rows
                                // whose Flag is empty.
                                row.Cells["Flag"].Value = "X";

                                // Disabling every cell keeps a row marked for deletion from being
                                // edited any further.
                                foreach (UltraGridCell cell in row.Cells) {
                                    cell.Activation = Activation.Disabled;
                                }

                                // Only the first visible cell gets its image centred vertically.
                                // The break stops the loop after that one cell.
                                foreach (UltraGridCell cell in row.Cells) {
                                    if (!cell.Column.Hidden) {
                                        cell.Appearance.ImageVAlign = VAlign.Middle;
                                        break;
                                    }
                                }

                                // Commits the Flag change and the appearance changes to the row's
                                // data source.
                                row.Update();

                                _grid3Modified = true;
                                break;
                        }
                    }
                }
            }
            // Lowered on every path out of the method, including when there is no selection or the
            // user declines.
            _settingGrid3Info = false;
        }

        /// <summary>
        /// Turns a user edit of ObtainedResults, EmpLevelAfterPlan or EvalDate into the "U" state,
        /// but only for rows whose Flag is empty. Rows already flagged "A", "U" or "X" keep their
        /// flag.
        /// </summary>
        private void neoUltraGrid3_afterCellUpdateEvent(object sender, CellEventArgs e) {

            // Skips the change while grid code is writing cells under the guard. Raising the guard
            // here also keeps the Flag write below from running this logic again.
            if (!_settingGrid3Info) {
                _settingGrid3Info = true;
                string auxKeyy = e.Cell.Column.Key;
                if (e.Cell.Column.Key == "ObtainedResults" || e.Cell.Column.Key == "EmpLevelAfterPlan" || e.Cell.Column.Key == "EvalDate") {
                    // Equals("") holds only when the Flag value is an empty string, so this runs
                    // for rows that have no edit state yet.
                    if (e.Cell.Row.Cells["Flag"].Value.Equals("")) {

                        if (neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns.Count > 0 && neoUltraGrid3.Grid.DisplayLayout.Bands[0].SortedColumns[0].Key == "CompName") {
                            neoUltraGrid3.SetRowModifiedImage(e.Cell.Row, "Employee");
                        } else {
                            neoUltraGrid3.SetRowModifiedImage(e.Cell.Row, "CompName");
                        }
                        // Uses the same rule as the delete handler for choosing the column that
                        // carries the image.
                        e.Cell.Row.Cells["Flag"].Value = "U";

                        _grid3Modified = true;
                    }
                }
                // Lowered inside the if block, so it only undoes this handler's own raise and
                // leaves an outer caller's guard alone.
                _settingGrid3Info = false;
            }

        }

        /// <summary>
        /// Handles the UpdateProfile button. It writes the row's EmpLevelAfterPlan into the
        /// employee's stored competence level, inserting the record if none exists. This goes
        /// straight to the data layer and does not change the row's Flag or _grid3Modified.
        /// </summary>
        private void neoUltraGrid3_clickCellButtonEvent(object sender, CellEventArgs e) {
            integradbaccess.util.Log.Write("DevelopmentPlanDalbetroForm.neoUltraGrid3_clickCellButtonEvent()", integradbaccess.util.Log.DEBUG);
            if (e.Cell.Column.Key == "UpdateProfile") {
                // Every other row is deselected, so only the clicked row stays selected while the
                // update runs.
                int iRow = e.Cell.Row.Index;
                foreach (UltraGridRow row in neoUltraGrid3.GetSelectedRows()) {
                    if (iRow != row.Index) {
                        row.Selected = false;
                    }
                }

                int iLvl;

                // A failed parse leaves iLvl at 0, so an empty or non-numeric planned level is
                // treated the same as level 0.
                Int32.TryParse(e.Cell.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out iLvl);
                // Level 0 means nothing has been picked, so the user is told to enter the planned
                // level and nothing is saved.
                if (iLvl == 0) {
                    NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_messageEnterEmpLevelAfterPlan);
                    return;
                }

                // The "$1" placeholder in the localized question is replaced with the row's
                // Employee value.
                string auxMessage = DevelopmentPlanDalbetroForm_messageSureToUpdateProfile.Replace(
                    "$1",
                    e.Cell.Row.Cells["Employee"].Value.ToString());

                if (NeoMessage.ShowQuestion(Program.AppName, auxMessage, false) == DialogResult.Yes) {
                    bool err = false;
                    try {
                        // The session is created for this single load-and-save and disposed when
                        // the using block ends, also when an exception is thrown.
                        using (NHSession session = new NHSession()) {
                            int iEmpID = Convert.ToInt32(e.Cell.Row.Cells["EmpID"].Value);
                            int iCompID = Convert.ToInt32(e.Cell.Row.Cells["CompID"].Value);

                            R_Employee_CompetenceDao compDAO = new R_Employee_CompetenceDao();
                            // The record is looked up by its composite key of employee ID and
                            // competence ID, both read from hidden or visible cells of the clicked
                            // row.
                            R_Employee_Competence empComp = compDAO.Load(new R_Employee_Competence.DomainObjectID(iEmpID, iCompID));

                            // If a record exists, only its Level is overwritten. The level is
                            // stored as text, so 3 becomes "3".
                            if (null != empComp) {
                                empComp.Level = iLvl.ToString();
                                compDAO.Update(empComp);
                            } else {
                                // If no record exists, a new one is created with the same
                                // composite key and the planned level, then inserted.
                                empComp = new R_Employee_Competence(
                                    new R_Employee_Competence.DomainObjectID(iEmpID, iCompID));
                                empComp.Level = iLvl.ToString();
                                compDAO.Insert(empComp);
                            }

                        }
                    } catch (Exception e2) {
                        // Any failure in the conversions, the load, the update or the insert ends
                        // up here. It is logged with the full exception text, and the user only
                        // sees a generic error.
                        integradbaccess.util.Log.Write("CompetenceFilterChartForm2.neoUltraGridResults_clickCellButtonEvent UpdateProfile" + e2.ToString(), integradbaccess.util.Log.ERROR);
                        NeoMessage.ShowError(Program.AppName, DevelopmentPlanDalbetroForm_str_strError);
                        err = true;
                    }
                    // The success message is shown only when nothing was thrown, so the user never
                    // gets both an error and a success message.
                    if (!err) {
                        NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanDalbetroForm_message_ChangesSavedOkMessage);
                    }
                }

            }
        }

        /// <summary>
        /// Clicking one of the four Reached* star cells sets EmpLevelAfterPlan to that star's
        /// position (Basic 1, Medium 2, Advanced 3, Expert 4) and sets ReachedLevelName to the
        /// matching localized label. Clicks on any other cell fall through the switch without
        /// effect.
        /// </summary>
        private void neoUltraGrid3_clickCell(object sender, Infragistics.Win.UltraWinGrid.ClickCellEventArgs e) {
            // The switch uses the column's string form and compares it with the Reached* keys used
            // by the row initializer.
            switch (e.Cell.Column.ToString()) {
                case "ReachedBasicLevel":
                    // This write does not raise _settingGrid3Info. If it raises the
                    // after-cell-update handler, the change to EmpLevelAfterPlan counts as a user
                    // edit, and a row with an empty Flag becomes "U". Row.Update then commits the
                    // new level, so the Reached* stars can be redrawn from it.
                    e.Cell.Row.Cells["EmpLevelAfterPlan"].Value = 1;
                    e.Cell.Row.Cells["ReachedLevelName"].Value = DevelopmentPlanDalbetroForm_lblLevel_Basic;
                    e.Cell.Row.Update();
                    break;
                case "ReachedMediumLevel":
                    e.Cell.Row.Cells["EmpLevelAfterPlan"].Value = 2;
                    e.Cell.Row.Cells["ReachedLevelName"].Value = DevelopmentPlanDalbetroForm_lblLevel_Medium;
                    e.Cell.Row.Update();
                    break;
                case "ReachedAdvancedLevel":
                    e.Cell.Row.Cells["EmpLevelAfterPlan"].Value = 3;
                    e.Cell.Row.Cells["ReachedLevelName"].Value = DevelopmentPlanDalbetroForm_lblLevel_Advanced;
                    e.Cell.Row.Update();
                    break;
                case "ReachedExpertLevel":
                    e.Cell.Row.Cells["EmpLevelAfterPlan"].Value = 4;
                    e.Cell.Row.Cells["ReachedLevelName"].Value = DevelopmentPlanDalbetroForm_lblLevel_Expert;
                    e.Cell.Row.Update();
                    break;

            }
        }

    }
}
