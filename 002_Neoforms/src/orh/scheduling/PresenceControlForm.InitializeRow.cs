/*
 * Sets the per-row state of the grid's action button cells each time the grid initializes a row,
 * but only while the _settingData flag is set. The form's _selectedView picks one of four layouts,
 * and the form's _typeOfUser (0 or 1) decides what each user may do. In the table view, the row's
 * status, absence type, employee type and calendar decide the caption and image of btnCell and
 * btnDeleteColumn, or give them a disabled look. In the new extra-hours views, the row's month and
 * status letter decide btnPayColumn, and already-paid hours and amounts are copied into the to-pay
 * cells. The handler only reads the form's fields and writes cells of the row it is given.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using integradbaccess;
using integradbaccess.util;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.Misc;
using JallaRa;

namespace Neo.forms.orh.scheduling
{
	/// <summary>
	/// Descripción breve de PresenceControlForm.
	/// </summary>
    public partial class PresenceControlForm : System.Windows.Forms.Form
	{	
        /// <summary>
        /// Row-initialize handler for the grid. Every decision reads cell values of e.Row by column
        /// key, so a grid bound without these keys fails here. A Value that is DBNull turns into an
        /// empty string through ToString, which is why emptiness is tested with
        /// String.IsNullOrEmpty on the text rather than on the value. The disabled look used
        /// throughout is always the same eight assignments: empty value, Activation.Disabled, white
        /// back colors on both the cell and its button, no gradient and no image, so the button
        /// blends into a white cell and cannot be clicked.
        /// </summary>
        private void neoUltraGrid1_initializeRowEvent(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
        {
            // The log line is written on every call, including calls where _settingData is false
            // and nothing else happens.
            Log.Write("PresenceControlForm.neoUltraGrid1_initializeRowEvent()", Log.DEBUG);

            // Outside the _settingData window the handler changes no cells, so rows initialized
            // then keep whatever state they already had.
            if (_settingData)
            {
                // A _selectedView value that matches none of the four cases leaves the row
                // untouched.
                switch (_selectedView)
                {
                    case TABLE_VIEW:              
                        int id = Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value);

                        // User type 0 path. A status that equals none of _planning, _inProcess,
                        // _sent or _verified changes nothing in this block, and only the delete
                        // rule at the end of the case then acts on the row.
                        if (_typeOfUser == 0)
                        {
                            // Statuses are compared as exact strings against the form's fields, so
                            // a value differing only in case or spacing matches no branch.
                            if (e.Row.Cells["StatusColumn"].Value.ToString() == _planning)
                            {
                                // A planning row whose absence type equals the holiday label gets
                                // a disabled btnCell, whatever its Tag or employee type.
                                if (e.Row.Cells["TypeOfAbsenceColumn"].Value.ToString() == PresenceControlForm_lbl_lblHoliday)
                                {
                                    // Value is cleared first, then activation and colors, so the
                                    // cell shows no caption and cannot be pressed. The delete cell
                                    // is not touched here, and the delete rule at the end of the
                                    // case decides it.
                                    e.Row.Cells["btnCell"].Value = "";
                                    e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                }
                                else if (e.Row.Cells["btnCell"].Tag != null)
                                {
                                    // A Tag whose text equals _applied means the action is not
                                    // offered again, so btnCell gets the disabled look.
                                    if (e.Row.Cells["btnCell"].Tag.ToString() == _applied)
                                    {
                                        e.Row.Cells["btnCell"].Value = "";
                                        e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                    }
                                    else
                                    {
                                        // An empty employee type skips the type test and still
                                        // offers the apply action. A non-empty but non-numeric
                                        // text makes Convert.ToInt32 throw a FormatException out
                                        // of the handler.
                                        if (!String.IsNullOrEmpty(e.Row.Cells["EmployeeTypeColumn"].Value.ToString()))
                                        {
                                            // All three sub-branches give btnCell the same apply
                                            // caption and down-arrow image. Only employee type 1
                                            // also disables the delete cell here. For user type 0
                                            // with planning status, the delete rule at the end of
                                            // the case disables it again.
                                            if (Convert.ToInt32(e.Row.Cells["EmployeeTypeColumn"].Value.ToString()) == 1)
                                            {
                                                e.Row.Cells["btnDeleteColumn"].Value = "";
                                                e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;

                                                // The caption comes from the apply label, and the
                                                // image is the down-arrow resource. Activation is
                                                // not set, so the cell keeps whatever activation it
                                                // had before this call.
                                                e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                                e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                            }
                                            else
                                            {
                                                e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                                e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                            }
                                        }
                                        else
                                        {
                                            e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                            e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                        }
                                    }
                                }
                                else
                                {
                                    // Same employee-type rule as the Tag branch above, applied
                                    // when btnCell has no Tag: type 1 disables delete, and every
                                    // case offers apply.
                                    if (!String.IsNullOrEmpty(e.Row.Cells["EmployeeTypeColumn"].Value.ToString()))
                                    {
                                        if (Convert.ToInt32(e.Row.Cells["EmployeeTypeColumn"].Value.ToString()) == 1)
                                        {
                                            e.Row.Cells["btnDeleteColumn"].Value = "";
                                            e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                                            e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                                            e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;

                                            e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                            e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                        }
                                        else
                                        {
                                            e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                            e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                        }
                                    }
                                    else
                                    {
                                        e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                    }
                                }
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() == _inProcess)
                            {
                                if (!String.IsNullOrEmpty(e.Row.Cells["EmployeeTypeColumn"].Value.ToString()))
                                {
                                    // The calendar id is parsed again from the cell's text and
                                    // looked up in _userCalendars. For example, id 12 present in
                                    // the collection gives a send button plus a delete image. Id
                                    // 12 absent disables both cells.
                                    if (_userCalendars.Contains(Convert.ToInt32(e.Row.Cells["CalendarIDColumn"].Value.ToString())))
                                    {
                                        // The delete button shows only its centered image, with an
                                        // empty value, so it has no caption text.
                                        e.Row.Cells["btnDeleteColumn"].Value = "";
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = Properties.Resources._16_DELETE1;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageHAlign = HAlign.Center;

                                        // btnCell switches from the apply action to the send
                                        // caption with its own image.
                                        e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionSend;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ACCEPT_CONSOLIDATION;
                                    }
                                    else
                                    {
                                        // Full disabled look for the delete cell, with ImageAlpha
                                        // set to Opaque as well. Because the status is in process,
                                        // the delete rule at the end of the case runs afterwards
                                        // and sets the delete image again. That rule does not
                                        // touch Activation, so the cell stays disabled.
                                        e.Row.Cells["btnDeleteColumn"].Value = "";
                                        e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageAlpha = Alpha.Opaque;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;

                                        // btnCell gets the same disabled look as in the other
                                        // disabled cases.
                                        e.Row.Cells["btnCell"].Value = "";
                                        e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                    }
                                }
                                else
                                {
                                    // With an empty employee type, only btnCell is disabled here.
                                    // The calendar is not checked, and the delete cell is left to
                                    // the delete rule at the end of the case, which gives
                                    // in-process rows the delete image.
                                    e.Row.Cells["btnCell"].Value = "";
                                    e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                }
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() == _sent)
                            {
                                // Sent rows for user type 0 get both buttons disabled. The delete
                                // rule at the end of the case reaches its disabled branch for this
                                // combination and repeats the delete settings.
                                e.Row.Cells["btnCell"].Value = "";
                                e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                e.Row.Cells["btnCell"].ButtonAppearance.Image = null;

                                e.Row.Cells["btnDeleteColumn"].Value = "";
                                e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() ==  _verified)
                            {
                                // Verified rows for user type 0 are handled like sent rows: both
                                // buttons get the disabled look.
                                e.Row.Cells["btnCell"].Value = "";
                                e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                e.Row.Cells["btnCell"].ButtonAppearance.Image = null;

                                e.Row.Cells["btnDeleteColumn"].Value = "";
                                e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                                e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
                            }
                        }
                        else if (_typeOfUser == 1)
                        {
                            if (e.Row.Cells["StatusColumn"].Value.ToString() == _planning)
                            {
                                // The holiday check comes first, as in the type 0 path, so a
                                // holiday planning row is disabled whatever its Tag.
                                if (e.Row.Cells["TypeOfAbsenceColumn"].Value.ToString() == PresenceControlForm_lbl_lblHoliday)
                                {
                                    e.Row.Cells["btnCell"].Value = "";
                                    e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                }
                                else if (e.Row.Cells["btnCell"].Tag != null)
                                {
                                    // The Tag test matches the type 0 path. _applied disables,
                                    // while any other Tag text or a null Tag offers apply with the
                                    // down-arrow image.
                                    if (e.Row.Cells["btnCell"].Tag.ToString() == _applied)
                                    {
                                        e.Row.Cells["btnCell"].Value = "";
                                        e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                                    }
                                    else
                                    {
                                        e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                        e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                    }
                                }
                                else
                                {
                                    e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionApply;
                                    e.Row.Cells["btnCell"].ButtonAppearance.Image = Properties.Resources._16_ARROW_DOWN;
                                }
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() == _sent)
                            {
                                // Only the caption changes. Activation, colors and image are left
                                // as they were before this call.
                                e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionEvaluate;
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() == _inProcess)
                            {                               
                                // In-process rows share the evaluate caption with sent rows for
                                // this user type. The calendar and employee type are not
                                // consulted.
                                e.Row.Cells["btnCell"].Value = PresenceControlForm_lbl_lblActionEvaluate;
                            }
                            else if (e.Row.Cells["StatusColumn"].Value.ToString() == _verified)
                            {
                                // Verified rows are the only status for user type 1 where btnCell
                                // is disabled.
                                e.Row.Cells["btnCell"].Value = "";
                                e.Row.Cells["btnCell"].Activation = Activation.Disabled;
                                e.Row.Cells["btnCell"].Appearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].Appearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackColor2 = Color.White;
                                e.Row.Cells["btnCell"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                e.Row.Cells["btnCell"].ButtonAppearance.Image = null;
                            }
                        }

                        // Delete rule for every table-view row, run after the status branches.
                        // In-process rows and every user type 1 row get the centered delete image.
                        // All other rows get the disabled look. The first branch never sets
                        // Activation, so a delete cell disabled earlier in this call stays
                        // disabled. For example, a user type 1 verified row has btnCell disabled
                        // but shows the delete image.
                        if (e.Row.Cells["StatusColumn"].Value.ToString() == _inProcess || _typeOfUser == 1)
                        {
                            e.Row.Cells["btnDeleteColumn"].Value = "";
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = Properties.Resources._16_DELETE1;
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.ImageHAlign = HAlign.Center;
                        }
                        else
                        {
                            // Reached only for rows that are not in process and whose user type is
                            // not 1, for example a user type 0 planning or sent row.
                            e.Row.Cells["btnDeleteColumn"].Value = "";
                            e.Row.Cells["btnDeleteColumn"].Activation = Activation.Disabled;
                            e.Row.Cells["btnDeleteColumn"].Appearance.BackColor = Color.White;
                            e.Row.Cells["btnDeleteColumn"].Appearance.BackColor2 = Color.White;
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor = Color.White;
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackColor2 = Color.White;
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                            e.Row.Cells["btnDeleteColumn"].ButtonAppearance.Image = null;
                        }

                        break;
                    // The older extra-hours view sets only the pay caption. Status, month and user
                    // type are not checked, and no Update is called.
                    case TABLE_EXTRA_HOURS_VIEW:
                        e.Row.Cells["btnPayColumn"].Value = PresenceControlForm_lbl_lblActionPay;
                        break;
                    case TABLE_NEW_EXTRA_HOURS_VIEW:
                        // Only the Month and Year of the converted MonthColumn value are used. The
                        // day and time do not matter.
                        DateTime date = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);

                        // The month and the year are both compared, so only a row for the current
                        // month of the current year counts as the current month.
                        // Rows from other months never get an active pay button.
                        if (date.Month != DateTime.Today.Month || date.Year != DateTime.Today.Year)
                        {
                            // Every row outside the current month gets the disabled pay button
                            // before status or user type is looked at.
                            e.Row.Cells["btnPayColumn"].Value = "";
                            e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                            e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                            e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                        }
                        else
                        {
                            // Status letters are compared literally. "E" and "V" go through the
                            // user-type rules, and every other status offers the pay caption. For
                            // "E" or "V" with a user type other than 0 or 1, the pay cell is left
                            // untouched.
                            if (e.Row.Cells["StatusColumn"].Value.ToString() == "E" || e.Row.Cells["StatusColumn"].Value.ToString() == "V")
                            {
                                // User type 0 never gets the pay button for "E" or "V" rows, even
                                // in the current month.
                                if (_typeOfUser == 0)
                                {
                                    e.Row.Cells["btnPayColumn"].Value = "";
                                    e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                }
                                else if (_typeOfUser == 1)
                                {
                                    // For user type 1, "V" disables the pay button, and "E" leads
                                    // to the evaluate caption.
                                    if (e.Row.Cells["StatusColumn"].Value.ToString() == "V")
                                    {
                                        e.Row.Cells["btnPayColumn"].Value = "";
                                        e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                    }
                                    else
                                    {
                                        DateTime auxDate = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);
                                        if (auxDate.Month == DateTime.Today.Month)
                                        {
                                            // The pay column shows the evaluate caption instead of
                                            // the pay caption. Activation and image are left as
                                            // they were.
                                            e.Row.Cells["btnPayColumn"].Value = PresenceControlForm_lbl_lblActionEvaluate;
                                        }
                                        else
                                        {
                                            e.Row.Cells["btnPayColumn"].Value = "";
                                            e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                            e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                            e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                DateTime auxDate = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);
                                if (auxDate.Month == DateTime.Today.Month)
                                {
                                    // Current-month rows with any other status offer the pay
                                    // caption, whatever the user type.
                                    e.Row.Cells["btnPayColumn"].Value = PresenceControlForm_lbl_lblActionPay;
                                }
                                else
                                {
                                    e.Row.Cells["btnPayColumn"].Value = "";
                                    e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                }
                            }
                        }

                        if (!String.IsNullOrEmpty(e.Row.Cells["HoursAlreadyPayedColumn"].Value.ToString()))
                        {
                            if (Convert.ToDouble(e.Row.Cells["HoursAlreadyPayedColumn"].Value) != 0)
                            {
                                // The cell value object is assigned across as it is, without
                                // conversion to double.
                                e.Row.Cells["HoursToPayColumn"].Value = e.Row.Cells["HoursAlreadyPayedColumn"].Value;
                                if (!String.IsNullOrEmpty(e.Row.Cells["QuantityAlreadyPayedColumn"].Value.ToString()))
                                {
                                    if (Convert.ToDouble(e.Row.Cells["QuantityAlreadyPayedColumn"].Value) != 0)
                                    {
                                        e.Row.Cells["MoneyToPayColumn"].Value = e.Row.Cells["QuantityAlreadyPayedColumn"].Value;
                                    }
                                    else
                                    {
                                        // Zero money after non-zero hours keeps the copied hours
                                        // but clears the displayed status.
                                        e.Row.Cells["DisplayedStatusColumn"].Value = null;
                                    }
                                }
                                else
                                {
                                    e.Row.Cells["DisplayedStatusColumn"].Value = null;
                                }

                            }
                            else
                            {
                                e.Row.Cells["DisplayedStatusColumn"].Value = null;
                            }
                        }
                        else
                        {
                            // An empty hours cell clears the displayed status without reading the
                            // quantity cell.
                            e.Row.Cells["DisplayedStatusColumn"].Value = null;
                        }

                        // Update commits the row's cell changes to the bound data source. In this
                        // view, it runs after the paid-amount copy, so the copied values are part
                        // of what is committed.
                        e.Row.Update();

                        break;
                    // View across all centers with the same pay-button and paid-amount rules as
                    // the single-center view above. The difference is that the row's Update call
                    // comes before the paid-amount copy.
                    case TABLE_NEW_EXTRA_HOURS_VIEW_ALL_CENTERS:
                        DateTime dateA = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);

                        // As in the single-center case, both month and year must equal today's for
                        // the pay button to be considered at all.
                        if (dateA.Month != DateTime.Today.Month || dateA.Year != DateTime.Today.Year)
                        {
                            e.Row.Cells["btnPayColumn"].Value = "";
                            e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                            e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                            e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                            e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                        }
                        else
                        {
                            // The same literal "E"/"V" test as above. User type 0 is disabled,
                            // user type 1 "V" is disabled, user type 1 "E" evaluates, and any
                            // other status offers pay.
                            if (e.Row.Cells["StatusColumn"].Value.ToString() == "E" || e.Row.Cells["StatusColumn"].Value.ToString() == "V")
                            {
                                if (_typeOfUser == 0)
                                {
                                    e.Row.Cells["btnPayColumn"].Value = "";
                                    e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                }
                                else if (_typeOfUser == 1)
                                {
                                    if (e.Row.Cells["StatusColumn"].Value.ToString() == "V")
                                    {
                                        e.Row.Cells["btnPayColumn"].Value = "";
                                        e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                        e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                        e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                        e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                    }
                                    else
                                    {
                                        DateTime auxDate = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);
                                        if (auxDate.Month == DateTime.Today.Month)
                                        {
                                            e.Row.Cells["btnPayColumn"].Value = PresenceControlForm_lbl_lblActionEvaluate;
                                        }
                                        else
                                        {
                                            e.Row.Cells["btnPayColumn"].Value = "";
                                            e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                            e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                            e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                            e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                DateTime auxDate = Convert.ToDateTime(e.Row.Cells["MonthColumn"].Value);
                                if (auxDate.Month == DateTime.Today.Month)
                                {
                                    // Current-month rows with a status other than "E" or "V" offer
                                    // the pay caption for every user type.
                                    e.Row.Cells["btnPayColumn"].Value = PresenceControlForm_lbl_lblActionPay;
                                }
                                else
                                {
                                    e.Row.Cells["btnPayColumn"].Value = "";
                                    e.Row.Cells["btnPayColumn"].Activation = Activation.Disabled;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].Appearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackColor2 = Color.White;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.BackGradientStyle = GradientStyle.None;
                                    e.Row.Cells["btnPayColumn"].ButtonAppearance.Image = null;
                                }
                            }
                        }

                        // Update runs here, before the paid-amount copy below, so the hours, money
                        // and displayed-status changes made after it happen after this call's
                        // Update.
                        e.Row.Update();

                        // Same paid-amount rule as the single-center case: non-zero hours, then
                        // non-zero money, are copied, and any empty or zero value clears
                        // DisplayedStatusColumn.
                        if (!String.IsNullOrEmpty(e.Row.Cells["HoursAlreadyPayedColumn"].Value.ToString()))
                        {
                            if (Convert.ToDouble(e.Row.Cells["HoursAlreadyPayedColumn"].Value) != 0)
                            {
                                e.Row.Cells["HoursToPayColumn"].Value = e.Row.Cells["HoursAlreadyPayedColumn"].Value;
                                if (!String.IsNullOrEmpty(e.Row.Cells["QuantityAlreadyPayedColumn"].Value.ToString()))
                                {
                                    if (Convert.ToDouble(e.Row.Cells["QuantityAlreadyPayedColumn"].Value) != 0)
                                    {
                                        e.Row.Cells["MoneyToPayColumn"].Value = e.Row.Cells["QuantityAlreadyPayedColumn"].Value;
                                    }
                                    else
                                    {
                                        e.Row.Cells["DisplayedStatusColumn"].Value = null;
                                    }
                                }
                                else
                                {
                                    e.Row.Cells["DisplayedStatusColumn"].Value = null;
                                }

                            }
                            else
                            {
                                e.Row.Cells["DisplayedStatusColumn"].Value = null;
                            }
                        }
                        else
                        {
                            e.Row.Cells["DisplayedStatusColumn"].Value = null;
                        }

                        // No further cells are touched for this view after the paid-amount copy.
                        break;
                }
            }
        }
	}
}
