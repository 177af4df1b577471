/*
 * Lets a user edit the dated target values and the recorded history values of one action-plan
 * indicator in two grids, then writes the changes to the database on save. The constructor loads
 * localized texts and the indicator, then fills each grid from a DataTable built by
 * RefreshTargetData and RefreshHistoryData. Grid event handlers never touch the database. Instead
 * they tag each row in a hidden flag column, set a per-tab modified boolean and put a star on the
 * tab. UpdateForm then walks the flagged rows of each modified tab and inserts, updates or deletes
 * them through the DAOs. Afterwards it reloads the grids and clears the modified state with
 * SetUnmodified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using integradbaccess;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NeoUtils;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System.Resources;
using System.Reflection;

namespace Neo.forms.orh.project
{
    public partial class EditIndicatorsForm : Form
    {
        #region Private members

        /// <summary>
        /// Indicator whose targets and history are edited. It is set once by the constructor and
        /// stays null if the load finds nothing; in that case both refresh methods do nothing and
        /// the grids stay unbound. Every saved row takes part of its identity from this indicator.
        /// </summary>
        Prj_ActionPlanIndicator _indicator;
        /// <summary>
        /// Set by any target cell edit, by an add, or by deleting a stored row. UpdateTargetTab
        /// writes to the database only while it is true, and SetUnmodified clears it after each
        /// save.
        /// </summary>
        bool _targetTabModified;
        /// <summary>
        /// History counterpart of the target flag. It is set by the history handlers, read by
        /// UpdateHistoryTab and cleared by SetUnmodified.
        /// </summary>
        bool _historyTabModified;
        
        #endregion

        #region I18N Variables
        // Variables para almacenar las literales del idioma seleccionado
        ResourceManager rm;

        /// <summary>
        /// Localized texts filled by InitializeLabels. Each one stays null when its resource key is
        /// missing. The date, value, objective value and remarks texts become column captions in
        /// the refresh methods. The target and history texts are the base of the tab names, with or
        /// without the modified star.
        /// </summary>
        string EditIndicatorsForm_lbl_lblDate;
        string EditIndicatorsForm_lbl_lblRemarks;
        string EditIndicatorsForm_lbl_lblValue;
        /// <summary>
        /// Template whose $INDICATOR$ token is replaced by the indicator name in the constructor.
        /// </summary>
        string EditIndicatorsForm_neoTitle_subtitle;
        string EditIndicatorsForm_btn_btnSave;
        string EditIndicatorsForm_btn_btnCancel;
        string EditIndicatorsForm_lbl_lblTarget;
        string EditIndicatorsForm_lbl_lblHistory;
        /// <summary>
        /// Used both as the text of the exceptions thrown during a save and as the start of the
        /// error box, which appends ": " and the indicator name.
        /// </summary>
        string EditIndicatorsForm_lbl_messageSaveError;
        /// <summary>
        /// Shown when a new or changed row has no date at save time; that row is then skipped.
        /// </summary>
        string EditIndicatorsForm_str_strFillDate;
        string EditIndicatorsForm_uGrid_confirmDeleteMessage;
        /// <summary>
        /// Followed by a space and the clashing date when a target date is duplicated.
        /// </summary>
        string EditIndicatorsForm_lbl_TargetDateAlreadyExistsMessage;
        /// <summary>
        /// Unlike the target message, this one carries a $DATE$ token that is replaced by the
        /// clashing date.
        /// </summary>
        string EditIndicatorsForm_lbl_HistoryDateAlreadyExistsMessage;
        /// <summary>
        /// Shown when a history value would be lower than the value of an earlier-dated row.
        /// </summary>
        string EditIndicatorsForm_lbl_lblHistoryValueMustBeGreaterThanPrevious;
        /// <summary>
        /// Caption of the target value column; the history value column uses the plain value text
        /// instead.
        /// </summary>
        string EditIndicatorsForm_lbl_lblObjectiveValue;
        #endregion

        #region Constructors

        /// <summary>
        /// Only builds the controls. No texts, indicator or grid data are loaded, so tabs and
        /// buttons keep their designer texts and _indicator stays null.
        /// </summary>
        public EditIndicatorsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitializeLabels must run before LoadI18N, because LoadI18N copies the strings it fills.
        /// Both must run before the grids are filled so the column captions built in the refresh
        /// methods get the loaded texts.
        /// </summary>
        public EditIndicatorsForm(int indicatorID)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // The indicator is loaded inside a session that is disposed right away. The refresh
            // and save methods each open their own session later.
            using (NHSession session = new NHSession())
            {
                _indicator = new Prj_ActionPlanIndicatorDao().Load(indicatorID);
            }

            // If no indicator is found, the window keeps its designer title and both grids stay
            // without data.
            if (_indicator != null)
            {
                this.Text = _indicator.Name;
                neoTitle1.Title = _indicator.Name;
                // Example: a subtitle text containing $INDICATOR$ gets the indicator's name in
                // that place; a text without the token is shown as is.
                neoTitle1.Subtitle = EditIndicatorsForm_neoTitle_subtitle.Replace("$INDICATOR$", _indicator.Name);

                // Each refresh builds a new table and rebinds its grid. The same calls run again
                // after every save to drop row flags and show the stored state.
                RefreshHistoryData();
                RefreshTargetData();
            }
        }


        #endregion
        #region Carga I18N

        private void InitializeLabels()
        {
            // The resources come from an assembly loaded by the name "labels"; Assembly.Load
            // throws if it cannot be found, so the form cannot be built without it.
            Assembly assem = Assembly.Load("labels");
            rm = new ResourceManager("labels", assem);

            if (rm != null)
            {
                // ResourceManager.GetString returns null for a missing key, so an absent entry
                // leaves its field null instead of failing here.
                EditIndicatorsForm_lbl_lblDate                                         = rm.GetString("EditIndicatorsForm_lbl_lblDate");
                EditIndicatorsForm_lbl_lblRemarks                                      = rm.GetString("EditIndicatorsForm_lbl_lblRemarks");
                EditIndicatorsForm_lbl_lblValue                                        = rm.GetString("EditIndicatorsForm_lbl_lblValue");
                EditIndicatorsForm_neoTitle_subtitle                                   = rm.GetString("EditIndicatorsForm_neoTitle_subtitle");
                EditIndicatorsForm_btn_btnSave                                         = rm.GetString("EditIndicatorsForm_btn_btnSave");
                EditIndicatorsForm_btn_btnCancel                                       = rm.GetString("EditIndicatorsForm_btn_btnCancel");
                EditIndicatorsForm_lbl_lblTarget                                       = rm.GetString("EditIndicatorsForm_lbl_lblTarget");
                EditIndicatorsForm_lbl_lblHistory                                      = rm.GetString("EditIndicatorsForm_lbl_lblHistory");
                EditIndicatorsForm_lbl_messageSaveError                                = rm.GetString("EditIndicatorsForm_lbl_messageSaveError");
                EditIndicatorsForm_str_strFillDate                                     = rm.GetString("EditIndicatorsForm_str_strFillDate");
                EditIndicatorsForm_uGrid_confirmDeleteMessage                          = rm.GetString("EditIndicatorsForm_uGrid_confirmDeleteMessage");
                EditIndicatorsForm_lbl_TargetDateAlreadyExistsMessage                  = rm.GetString("EditIndicatorsForm_lbl_TargetDateAlreadyExistsMessage");
                EditIndicatorsForm_lbl_HistoryDateAlreadyExistsMessage                 = rm.GetString("EditIndicatorsForm_lbl_HistoryDateAlreadyExistsMessage");
                EditIndicatorsForm_lbl_lblHistoryValueMustBeGreaterThanPrevious        = rm.GetString("EditIndicatorsForm_lbl_lblHistoryValueMustBeGreaterThanPrevious");
                EditIndicatorsForm_lbl_lblObjectiveValue                               = rm.GetString("EditIndicatorsForm_lbl_lblObjectiveValue");
          
            }
        }

        private void LoadI18N()
        {
           // Replaces the designer placeholder texts of the buttons with the localized ones.
           btnCancel.Text = EditIndicatorsForm_btn_btnCancel;
           btnSave.Text = EditIndicatorsForm_btn_btnSave;

           // Tabs are looked up by the keys TARGET and HISTORY set in the designer.
           // SetTabNameModified relies on the same keys and texts to build the starred names.
           ultraTabControl1.Tabs["TARGET"].Text = EditIndicatorsForm_lbl_lblTarget;
           ultraTabControl1.Tabs["HISTORY"].Text = EditIndicatorsForm_lbl_lblHistory;

           // The grid headers repeat the tab names.
           neoUltraGridTarget.HeaderLabel = EditIndicatorsForm_lbl_lblTarget;
           neoUltraGridHistory.HeaderLabel = EditIndicatorsForm_lbl_lblHistory;
        }
        #endregion

        #region Target Events

        /// <summary>
        /// Rejects a target date that another row already has. Only the date column is checked, so
        /// value and remarks edits always pass.
        /// </summary>
        private void neoUltraGridTarget_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridTarget_beforeCellUpdateEvent", Log.DEBUG);

            switch (e.Cell.Column.Key)
            {
                case "TargetDateColumn":
                    foreach (UltraGridRow row in neoUltraGridTarget.Rows)
                    {
                        // The edited row itself and rows with an empty date are skipped. The
                        // edited cell's text is compared with the other row's date rendered by
                        // ToShortDateString, so both sides use the current culture's short format.
                        // Example: if another row already holds the same day, the edit is
                        // cancelled and a warning naming that date appears.
                        if (row.Index != e.Cell.Row.Index &&
                            ((row.Cells["TargetDateColumn"].Value.ToString())
                            != ""))
                        {
                            if (e.Cell.Text.ToString().Equals(Convert.ToDateTime(((row.Cells["TargetDateColumn"].Value).ToString())).ToShortDateString()))
                            {
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EditIndicatorsForm_lbl_TargetDateAlreadyExistsMessage + " " + row.Cells["TargetDateColumn"].Text, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                Log.Write("EditIndicatorsForm.neoUltraGridTarget_beforeCellUpdateEvent: target date already exists " + row.Cells["TargetDateColumn"].Text, Log.DEBUG);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs after a target cell edit has been accepted. Only rows with an empty flag, meaning
        /// rows loaded from the database and not yet touched, are switched to "U" and get the
        /// modified image. Rows already marked "A" keep that flag, so an edited new row is still
        /// inserted, not updated.
        /// </summary>
        private void neoUltraGridTarget_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Row.Cells["TargetFlag"].Value.Equals(""))
            {
                neoUltraGridTarget.SetRowModifiedImage(e.Cell.Row);
                e.Cell.Row.Cells["TargetFlag"].Value = "U";
            }
            // Set on every accepted edit, even when the row already had a flag, so the save path
            // always runs after any change.
            _targetTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["TARGET"]);
            
        }
        #endregion

        #region History Events

        /// <summary>
        /// Enforces two rules for history rows: no two rows share a date, and no value may be lower
        /// than the value of any row with an earlier date. Both the date column and the value
        /// column trigger the order check.
        /// </summary>
        private void neoUltraGridHistory_beforeCellUpdateEvent(object sender, BeforeCellUpdateEventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridHistory_beforeCellUpdateEvent", Log.DEBUG);

            switch (e.Cell.Column.Key)
            {

                case "HistoryDateColumn":
                    foreach (UltraGridRow row in neoUltraGridHistory.Rows)
                    {
                        // The duplicate test works as in the target grid but stops at the first
                        // clash, so only one warning is shown.
                        if (row.Index != e.Cell.Row.Index &&
                            (( row.Cells["HistoryDateColumn"].Value.ToString()) 
                            != ""))
                        {
                            if (e.Cell.Text.ToString().Equals(Convert.ToDateTime (((row.Cells["HistoryDateColumn"].Value).ToString())).ToShortDateString()))
                            {
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EditIndicatorsForm_lbl_HistoryDateAlreadyExistsMessage.Replace("$DATE$", row.Cells["HistoryDateColumn"].Text), this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                Log.Write("EditIndicatorsForm.neoUltraGridHistory_beforeCellUpdateEvent: history date already exists " + row.Cells["HistoryDateColumn"].Text, Log.DEBUG);
                                break;
                            }
                        }
                    }

                    // Check that value is always greater than the previous value
                    if (!((e.Cell.Row.Cells["HistoryValueColumn"].Value.ToString()) == "") &&
                        !(Convert.ToString(e.NewValue) == ""))
                    {
                        
                            // The order check runs only when this row already has a value and the
                            // new date is not empty. The date comes from e.NewValue because it is
                            // the field being changed, and the value comes from the stored cell.
                            DateTime actualDate = Convert.ToDateTime(e.NewValue);
                            double actualValue = Convert.ToDouble((e.Cell.Row.Cells["HistoryValueColumn"].Value).ToString());

                            // Every other row dated strictly before the new date is compared, and
                            // any higher value there cancels the edit; equal values pass because
                            // the comparison is strict. Example: a row dated 1 January holds 50.
                            // Moving a row holding 40 to 1 February finds 50 > 40 and is refused.
                            // Moving it to a day before 1 January passes, because only earlier
                            // rows are compared.
                            foreach (UltraGridRow otherRow in neoUltraGridHistory.Rows)
                            {
                                // Si es fecha mas antigua
                                if (otherRow.Index != e.Cell.Row.Index && !((otherRow.Cells["HistoryDateColumn"].Value.ToString()) == "") &&
                                    Convert.ToDateTime((otherRow.Cells["HistoryDateColumn"].Value.ToString())) < actualDate)
                                {
                                    //  Y es menor la valor al que esta apuntando
                                    if (!((otherRow.Cells["HistoryValueColumn"].Value.ToString()) == "") &&
                                    Convert.ToDouble((otherRow.Cells["HistoryValueColumn"].Value.ToString())) > actualValue)
                                    {
                                        NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EditIndicatorsForm_lbl_lblHistoryValueMustBeGreaterThanPrevious, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        e.Cancel = true;
                                    }
                                }
                            }

                        }
                    break;

                // The same order rule applies when the value itself is edited; it needs a date on
                // this row and a non-empty new value. Example: rows dated 1 and 10 March hold 20
                // and 30. Entering 35 on a 15 March row passes, while entering 25 fails against
                // the 10 March row and stops at that first warning.
                case "HistoryValueColumn":
                    if (!(Convert.ToString(e.Cell.Row.Cells["HistoryDateColumn"].Value) == "") &&
                        !(Convert.ToString(e.NewValue) == ""))
                    {
                        DateTime rowDate = Convert.ToDateTime(e.Cell.Row.Cells["HistoryDateColumn"].Value);
                        double newValue = Convert.ToDouble(Convert.ToString(e.NewValue));

                        foreach (UltraGridRow otherRow in neoUltraGridHistory.Rows)
                        {
                            if (otherRow.Index != e.Cell.Row.Index &&
                                !(Convert.ToString(otherRow.Cells["HistoryDateColumn"].Value) == "") &&
                                Convert.ToDateTime(otherRow.Cells["HistoryDateColumn"].Value) < rowDate &&
                                !(Convert.ToString(otherRow.Cells["HistoryValueColumn"].Value) == "") &&
                                Convert.ToDouble(Convert.ToString(otherRow.Cells["HistoryValueColumn"].Value)) > newValue)
                            {
                                NeoMessage.Show(NeoMessage.WARNING_BOX, Program.AppName, "", EditIndicatorsForm_lbl_lblHistoryValueMustBeGreaterThanPrevious, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                e.Cancel = true;
                                break;
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// History counterpart of the target after-update handler. An untouched loaded row becomes
        /// "U", new rows keep "A", and the history tab is starred.
        /// </summary>
        private void neoUltraGridHistory_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Row.Cells["HistoryFlag"].Value.Equals(""))
            {
                neoUltraGridTarget.SetRowModifiedImage(e.Cell.Row);
                e.Cell.Row.Cells["HistoryFlag"].Value = "U";
            }
            _historyTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["HISTORY"]);
        }
        #endregion

        #region Common Events

        /// <summary>
        /// Does not call Close itself; UpdateForm saves and reloads both tabs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            UpdateForm();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller receives Yes unless DialogResult was already set. A failed insert or
            // update during a save sets it to No, and this line keeps that value. Unsaved edits
            // are simply dropped with the form.
            if ((int)DialogResult == (int)DialogResult.None) DialogResult = DialogResult.Yes;
            Close();
        }

        private void EditIndicatorsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any other route, such as the title bar, gets the same default of Yes, so
            // the caller never receives None.
            if ((int) DialogResult == (int) DialogResult.None) DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Adds one target row dated today, unless an unsaved added row already carries today's
        /// date. Example: pressing Add twice on the same day gives one new row. Once that row's
        /// date is changed to another day, Add creates a second one.
        /// </summary>
        private void neoUltraGridTarget_addEvent(object sender, EventArgs e)
        {
            // If current row is a non modified current date row is not inserted.

            string systemDate = DateTime.Now.ToShortDateString();

            foreach (UltraGridRow row in this.neoUltraGridTarget.Rows)
            {
                // Only rows flagged "A" are checked, so a stored row dated today does not block
                // the add. The date must be a DateTime before it is converted and compared.
                if (row.IsDataRow &&
                    ((row.Cells["TargetFlag"].Value).ToString()) == "A" &&
                    row.Cells["TargetDateColumn"].Value is DateTime)
                {
                    System.DateTime selectedDate = Convert.ToDateTime(row.Cells["TargetDateColumn"].Value);
                    if (selectedDate.ToShortDateString() == systemDate)
                    {
                        return;
                    }
                }
            }

                // The new row is dated today, opened as a calendar drop-down so the user picks the
                // real date at once, and flagged "A" so the save path inserts it.
                UltraGridRow myRow = neoUltraGridTarget.AddRow();
                neoUltraGridTarget.SetRowAddedImage(myRow);
                myRow.Cells["TargetDateColumn"].Value = DateTime.Today.ToShortDateString();
                myRow.Cells["TargetDateColumn"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar;
                myRow.Cells["TargetDateColumn"].DroppedDown = true;
                myRow.Cells["TargetDateColumn"].Activation = Activation.AllowEdit;
                myRow.Cells["TargetFlag"].Value = "A";

                _targetTabModified = true;
                SetTabNameModified(ultraTabControl1.Tabs["TARGET"]);

        }

        /// <summary>
        /// Deletes the selected target rows after one confirmation; nothing happens if none are
        /// selected or the user answers No.
        /// </summary>
        private void neoUltraGridTarget_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridTarget_deleteEvent", Log.DEBUG);

            List<UltraGridRow> rows = neoUltraGridTarget.GetSelectedRows();

            if (rows.Count > 0 && System.Windows.Forms.DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EditIndicatorsForm_uGrid_confirmDeleteMessage,

            this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow r in rows)
                {
                    // Rows flagged "A" were never stored, so they are removed from the grid
                    // without a second prompt. Every other row stays visible but is flagged "X",
                    // shown with the deleted image and made read-only until the save removes it
                    // from the database.
                    switch (r.Cells["TargetFlag"].Text)
                    {
                        case "A":
                            r.Delete(false);
                            break;
                        default:
                            neoUltraGridTarget.SetRowDeletedImage(r);
                            r.Cells["TargetFlag"].Value = "X";
                            foreach (UltraGridCell c in r.Cells)
                            {
                                c.Activation = Activation.Disabled;
                            }

                            // Update commits the flag change to the bound data row, so the save
                            // loop reads "X" for this row.
                            r.Update();

                            // Only a stored row sets the modified state, because removing an added
                            // row leaves the database as it was.
                            _targetTabModified = true;
                            SetTabNameModified(ultraTabControl1.Tabs["TARGET"]);
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Same guard and setup as the target add, written as one condition. The DateTime check
        /// comes before the cast, so a date cell holding anything else cannot throw here.
        /// </summary>
        private void neoUltraGridHistory_addEvent(object sender, EventArgs e)
        {
            // If current row is a non modified current date row is not inserted.
            string systemDate = DateTime.Now.ToShortDateString();

            foreach (UltraGridRow row in this.neoUltraGridHistory.Rows)
            {
                if (row.IsDataRow &&
                    ((row.Cells["HistoryFlag"].Value).ToString()) == "A" &&
                    row.Cells["HistoryDateColumn"].Value is DateTime &&
                    ((DateTime)row.Cells["HistoryDateColumn"].Value).ToShortDateString() == systemDate)
                {
                    return;
                }
            }

            UltraGridRow myRow = neoUltraGridHistory.AddRow();
            neoUltraGridHistory.SetRowAddedImage(myRow);
            myRow.Cells["HistoryDateColumn"].Value = DateTime.Today.ToShortDateString();
            myRow.Cells["HistoryDateColumn"].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar;
            myRow.Cells["HistoryDateColumn"].DroppedDown = true;
            myRow.Cells["HistoryDateColumn"].Activation = Activation.AllowEdit;
            myRow.Cells["HistoryFlag"].Value = "A";

            _historyTabModified = true;
            SetTabNameModified(ultraTabControl1.Tabs["HISTORY"]);

        }

        /// <summary>
        /// Same two-way delete as in the target grid. Unsaved rows vanish, while stored rows are
        /// flagged "X" and locked until the save deletes them.
        /// </summary>
        private void neoUltraGridHistory_deleteEvent(object sender, EventArgs e)
        {
            Log.Write("EditIndicatorsForm.neoUltraGridHistory_deleteEvent", Log.DEBUG);

            List<UltraGridRow> rows = neoUltraGridHistory.GetSelectedRows();

            if (rows.Count > 0 && System.Windows.Forms.DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", EditIndicatorsForm_uGrid_confirmDeleteMessage,
             this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow r in rows)
                {
                    switch (r.Cells["HistoryFlag"].Text)
                    {
                        case "A":
                            r.Delete(false);
                            break;
                        default:
                            neoUltraGridHistory.SetRowDeletedImage(r);
                            r.Cells["HistoryFlag"].Value = "X";
                            foreach (UltraGridCell c in r.Cells)
                            {
                                c.Activation = Activation.Disabled;
                            }

                            r.Update();

                            _historyTabModified = true;
                            SetTabNameModified(ultraTabControl1.Tabs["HISTORY"]);
                            break;
                    }

                }
            }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Reloads the indicator's target entries and rebinds the grid to a fresh table. This drops
        /// every pending flag and unsaved row. It runs at load time and after each save attempt,
        /// whether or not the save succeeded.
        /// </summary>
        private void RefreshTargetData()
        {
            if (_indicator != null)
            {
                List<Prj_ActionPlanIndicatorsTarget> list;

                using (NHSession session = new NHSession())
                {
                    list = new Prj_ActionPlanIndicatorsTargetDao().ListByIndicator(_indicator);
                }

                // The table holds date, value and remarks, plus two hidden columns. The flag
                // column drives the save path, and the original-object column gives updates and
                // deletes the stored entity they act on.
                DataTable table = new DataTable();

                // Create required columns
                DataColumn column = new DataColumn();
                column.ColumnName = "TargetDateColumn";
                column.DataType = typeof(DateTime);
                column.Caption = EditIndicatorsForm_lbl_lblDate;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "TargetValueColumn";
                column.DataType = typeof(Double);
                column.Caption = EditIndicatorsForm_lbl_lblObjectiveValue;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "TargetRemarksColumn";
                column.Caption = EditIndicatorsForm_lbl_lblRemarks;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "TargetFlag";
                column.Caption = "TargetFlag";
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = typeof(Prj_ActionPlanIndicatorsTarget);
                column.ColumnName = "IndicatorTargetOriginal";
                table.Columns.Add(column);

                // A null list from the DAO leaves an empty table, so the grid still gets its
                // columns.
                if (list != null)
                {
                    foreach (Prj_ActionPlanIndicatorsTarget item in list)
                    {
                        DataRow row = table.NewRow();
                        // The date is passed as a short date string, which keeps only the day
                        // part.
                        row["TargetDateColumn"] = item.Date.ToShortDateString();
                        // A missing target value is shown as 0; the history refresh does no such
                        // substitution.
                        row["TargetValueColumn"] = item.Value == null ? 0 : item.Value;
                        row["TargetRemarksColumn"] = item.Remarks;
                        // Loaded rows start with an empty flag, which the after-update and save
                        // code read as unchanged.
                        row["TargetFlag"] = "";
                        row["IndicatorTargetOriginal"] = item;
                        table.Rows.Add(row);

                    }
                }

                // Formatting follows binding because FormatTargetList looks up the bound columns
                // by key.
                neoUltraGridTarget.DataSource = table;
                FormatTargetList();
            }
        }

        /// <summary>
        /// History counterpart of RefreshTargetData, with the same five-column layout and reload
        /// role.
        /// </summary>
        private void RefreshHistoryData()
        {
            if (_indicator != null)
            {
                List<Prj_ActionPlanIndicatorsHistory> list;

                using (NHSession session = new NHSession())
                {
                    list = new Prj_ActionPlanIndicatorsHistoryDao().ListByIndicator(_indicator);
                }

                DataTable table = new DataTable();

                // Create required columns
                DataColumn column = new DataColumn();
                column.ColumnName = "HistoryDateColumn";
                column.DataType = typeof(DateTime);
                column.Caption = EditIndicatorsForm_lbl_lblDate;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "HistoryValueColumn";
                column.DataType = typeof(Double);
                column.Caption = EditIndicatorsForm_lbl_lblValue;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "HistoryRemarksColumn";
                column.Caption = EditIndicatorsForm_lbl_lblRemarks;
                table.Columns.Add(column);

                column = new DataColumn();
                column.ColumnName = "HistoryFlag";
                column.Caption = "HistoryFlag";
                table.Columns.Add(column);

                column = new DataColumn();
                column.DataType = typeof(Prj_ActionPlanIndicatorsHistory);
                column.ColumnName = "IndicatorHistoryOriginal";
                table.Columns.Add(column);

                if (list != null)
                {
                    foreach (Prj_ActionPlanIndicatorsHistory item in list)
                    {
                        DataRow row = table.NewRow();
                        row["HistoryDateColumn"] = item.Date.ToShortDateString();
                        // The stored value is copied as it is, with no replacement for a missing
                        // one.
                        row["HistoryValueColumn"] = item.Value;
                        row["HistoryRemarksColumn"] = item.Remarks;
                        row["HistoryFlag"] = "";
                        row["IndicatorHistoryOriginal"] = item;
                        table.Rows.Add(row);

                    }
                }

                neoUltraGridHistory.DataSource = table;
                FormatHistoryList();
            }
        }

        /// <summary>
        /// Applies the history grid layout after each rebind. It hides the flag and original-object
        /// columns and turns off grouping. It shows the date as a calendar, left-aligns date and
        /// remarks and right-aligns the value. It sets widths of 100, 130 and 150 with the last
        /// column stretched. Remarks are capped at 200 characters over three lines, dates are
        /// limited to the program-wide range, and rows are sorted by date.
        /// </summary>
        private void FormatHistoryList()
        {
            neoUltraGridHistory.AutoResizeColumns = false;
            neoUltraGridHistory.SetHiddenColumns(new string[] { "HistoryFlag", "IndicatorHistoryOriginal" }, true);
            neoUltraGridHistory.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridHistory.SetColumnsStyle(new String[] { "HistoryDateColumn" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar);
            neoUltraGridHistory.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            neoUltraGridHistory.ResetFilteredColumns();
            neoUltraGridHistory.ResetGroupByColumns();
            neoUltraGridHistory.SetGroupByColumns(new string[] { "HistoryDateColumn", "HistoryValueColumn", "HistoryRemarksColumn" }, false);
            neoUltraGridHistory.SetColumnsHAlign(new string[] { "HistoryDateColumn", "HistoryRemarksColumn" }, HAlign.Left);
            neoUltraGridHistory.SetColumnsHAlign(new string[] { "HistoryValueColumn" }, HAlign.Right);
            neoUltraGridHistory.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;

            neoUltraGridHistory.Column("HistoryDateColumn").Width = 100;
            neoUltraGridHistory.Column("HistoryValueColumn").Width = 130;
            neoUltraGridHistory.Column("HistoryRemarksColumn").Width = 150;

            // The false argument to SortedColumns.Add makes the sort ascending. The Exists check
            // keeps the date column from being added as a sort key twice.
            if (!neoUltraGridHistory.Column("HistoryDateColumn").Band.SortedColumns.Exists("HistoryDateColumn"))
            {
                neoUltraGridHistory.Column("HistoryDateColumn").Band.SortedColumns.Add("HistoryDateColumn", false);
            }

            neoUltraGridHistory.Column("HistoryRemarksColumn").MaxLength = 200;
            neoUltraGridHistory.Column("HistoryDateColumn").MaxValue = Program.MAXDATE;
            neoUltraGridHistory.Column("HistoryDateColumn").MinValue = Program.MINDATE;
            neoUltraGridHistory.SetMultilineColumns(new string[] { "HistoryRemarksColumn" }, 3);

            // With rows present, the band's sort list is cleared and the date sort added again, so
            // the freshly bound rows are ordered by date alone.
            if (neoUltraGridHistory.Rows.Count > 0)
            {
                neoUltraGridHistory.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGridHistory.Column("HistoryDateColumn").Band.SortedColumns.Exists("HistoryDateColumn"))
                {
                    neoUltraGridHistory.Column("HistoryDateColumn").Band.SortedColumns.Add("HistoryDateColumn", false);
                }

            }

        }

        /// <summary>
        /// Same layout as the history grid applied to the target columns; only the order of the
        /// width, sort and limit settings differs.
        /// </summary>
        private void FormatTargetList()
        {
            neoUltraGridTarget.AutoResizeColumns = false;
            neoUltraGridTarget.SetHiddenColumns(new string[] { "TargetFlag", "IndicatorTargetOriginal" }, true);
            neoUltraGridTarget.Grid.DisplayLayout.ClearGroupByColumns();
            neoUltraGridTarget.SetColumnsStyle(new String[] { "TargetDateColumn" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar);
            neoUltraGridTarget.Grid.DisplayLayout.Override.FixedRowIndicator = FixedRowIndicator.None;
            neoUltraGridTarget.ResetFilteredColumns();
            neoUltraGridTarget.ResetGroupByColumns();
            neoUltraGridTarget.SetGroupByColumns(new string[] { "TargetDateColumn", "TargetValueColumn", "TargetRemarksColumn" }, false);
            neoUltraGridTarget.SetColumnsHAlign(new string[] { "TargetDateColumn", "TargetRemarksColumn" }, HAlign.Left);
            neoUltraGridTarget.SetColumnsHAlign(new string[] { "TargetValueColumn" }, HAlign.Right);
            neoUltraGridTarget.Grid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            if (!neoUltraGridTarget.Column("TargetDateColumn").Band.SortedColumns.Exists("TargetDateColumn"))
            {
                neoUltraGridTarget.Column("TargetDateColumn").Band.SortedColumns.Add("TargetDateColumn", false);
            }
            neoUltraGridTarget.Column("TargetRemarksColumn").MaxLength = 200;
            neoUltraGridTarget.Column("TargetDateColumn").MaxValue = Program.MAXDATE;
            neoUltraGridTarget.Column("TargetDateColumn").MinValue = Program.MINDATE;
            neoUltraGridTarget.Column("TargetDateColumn").Width = 100;
            neoUltraGridTarget.Column("TargetValueColumn").Width = 130;
            neoUltraGridTarget.Column("TargetRemarksColumn").Width = 150;

            neoUltraGridTarget.SetMultilineColumns(new string[] { "TargetRemarksColumn" }, 3);

            if (neoUltraGridTarget.Rows.Count > 0)
            {
                neoUltraGridTarget.Grid.DisplayLayout.Bands[0].SortedColumns.Clear();

                if (!neoUltraGridTarget.Column("TargetDateColumn").Band.SortedColumns.Exists("TargetDateColumn"))
                {
                    neoUltraGridTarget.Column("TargetDateColumn").Band.SortedColumns.Add("TargetDateColumn", false);
                }

            }
        }

        /// <summary>
        /// Prefixes a tab with "* " to mark unsaved changes. The '*' test makes repeated calls
        /// harmless: the first call on TARGET gives "* " plus the target label, and later calls
        /// change nothing. For the two known keys the text is rebuilt from the localized label
        /// instead of the current text.
        /// </summary>
        public void SetTabNameModified(UltraTab tab)
        {
            Log.Write("ProjectEmployeeForm.SetTabNameModified", Log.DEBUG);

            if (tab.Text.IndexOf("*") == -1)
            {
                tab.Text = "* " + tab.Text;

                switch (tab.Key)
                {
                    case "TARGET":
                        ultraTabControl1.Tabs["TARGET"].Text = "* " + EditIndicatorsForm_lbl_lblTarget;
                        break;
                    case "HISTORY":
                        ultraTabControl1.Tabs["HISTORY"].Text = "* " + EditIndicatorsForm_lbl_lblHistory;
                        break;

                }

            }
        }

        /// <summary>
        /// Saves targets first, then history, then clears the modified state. Each tab method
        /// catches its own failure and reloads its grid. As a result history is still saved when
        /// targets fail, and SetUnmodified removes the stars even after a failed save.
        /// </summary>
        private void UpdateForm()
        {
            Log.Write("EditIndicatorsForm.UpdateForm", Log.DEBUG);

            UpdateTargetTab();
            UpdateHistoryTab();
            SetUnmodified();
        }

        /// <summary>
        /// Writes every flagged history row within one session and then reloads the grid. When the
        /// tab was not modified, nothing is written and the grid is not reloaded.
        /// </summary>
        private void UpdateHistoryTab()
        {
            if (_historyTabModified)
            {
                try
                {

                    using (NHSession session = new NHSession())
                    {
                        Prj_ActionPlanIndicatorsHistoryDao dao = new Prj_ActionPlanIndicatorsHistoryDao();
                        Prj_ActionPlanIndicatorsHistory myObject;
                        Prj_ActionPlanIndicatorsHistory.DomainObjectID myID;

                        // Rows with an empty flag are left alone. The first failure throws and
                        // ends the loop, so later rows are not processed.
                        foreach (UltraGridRow row in neoUltraGridHistory.Rows)
                        {
                            switch (row.Cells["HistoryFlag"].Text)
                            {
                                case "A":
                                    // A new row needs a date. Without one a message is shown and
                                    // the row is skipped, and the loop moves on to the next row.
                                    if (!((row.Cells["HistoryDateColumn"].Value).ToString()).Equals(""))
                                    {
                                        // The entry's identity is the indicator plus the date,
                                        // parsed from the cell's displayed text.
                                        myID = new Prj_ActionPlanIndicatorsHistory.DomainObjectID(_indicator, Convert.ToDateTime(row.Cells["HistoryDateColumn"].Text));
                                        myObject = new Prj_ActionPlanIndicatorsHistory(myID);
                                        // Employee records who saved the entry: surname and name
                                        // when the user has an employee record, otherwise the
                                        // login.
                                        if (Program.User.Employee != null)
                                        {
                                            myObject.Employee = Program.User.User.Employee.Surname + ", " + Program.User.User.Employee.Name;                                        }
                                        else
                                        {
                                            myObject.Employee = Program.User.User.Login;
                                        }

                                        // An empty or DBNull value is saved as 0; otherwise the
                                        // cell's text is parsed as a double.
                                        if (row.Cells["HistoryValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["HistoryValueColumn"].Value).ToString()))
                                        {
                                            myObject.Value = 0;
                                        }
                                        else
                                        {
                                            myObject.Value = Convert.ToDouble((row.Cells["HistoryValueColumn"].Value).ToString());
                                        }

                                        myObject.Remarks = (row.Cells["HistoryRemarksColumn"].Value).ToString();
                                        // CreationDate is set to today on every insert and update,
                                        // including re-inserts after a date change.
                                        myObject.CreationDate = DateTime.Today;

                                        // Insert signals failure by returning null. DialogResult
                                        // is then set to No and the exception jumps to the catch
                                        // below.
                                        if (dao.Insert(myObject) == null)
                                        {
                                            Log.Write("EditIndicatorsForm.UpdateHistoryTab: Adding Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                            DialogResult = DialogResult.No;
                                            throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                        }
                                        else
                                        {
                                            Log.Write("EditIndicatorsForm.UpdateHistoryTab: Added Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                        }
                                    }
                                    else
                                    {
                                        NeoUtils.NeoMessage.ShowInfo("", EditIndicatorsForm_str_strFillDate);
                                        break;
                                    }
                                    break;
                                // For an edited stored row, the stored object comes from the
                                // hidden column. Because the date is part of the identity, a
                                // changed day means deleting the stored entry and inserting a new
                                // one. An unchanged day updates value and remarks in place.
                                // Example: an entry stored for 1 March and edited to 2 March is
                                // deleted and inserted again under 2 March.
                                case "U":
                                    myObject = (Prj_ActionPlanIndicatorsHistory)row.Cells["IndicatorHistoryOriginal"].Value;
                                    if (!((row.Cells["HistoryDateColumn"].Value).ToString()).Equals(""))
                                    {

                                        // Days are compared as short date strings, so only a
                                        // different day counts as a date change.
                                        if (!myObject.Date.ToShortDateString().Equals(Convert.ToDateTime(row.Cells["HistoryDateColumn"].Value).ToShortDateString()))
                                        {
                                            // Delete signals failure with false. This path throws
                                            // without changing DialogResult.
                                            if (!dao.Delete(myObject))
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateHistoryTab: Deleting Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID , Log.ERROR);
                                                throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateHistoryTab: Deleted Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID , Log.DEBUG);
                                                myID = new Prj_ActionPlanIndicatorsHistory.DomainObjectID(_indicator, Convert.ToDateTime(row.Cells["HistoryDateColumn"].Text));
                                                myObject = new Prj_ActionPlanIndicatorsHistory(myID);

                                                if (Program.User.Employee != null)
                                                {
                                                    myObject.Employee = Program.User.User.Employee.Surname + ", " + Program.User.User.Employee.Name; 
                                                }
                                                else
                                                {
                                                    myObject.Employee = Program.User.User.Login;
                                                }

                                                if (row.Cells["HistoryValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["HistoryValueColumn"].Value).ToString()))
                                                {
                                                    myObject.Value = 0;
                                                }
                                                else
                                                {
                                                    myObject.Value = Convert.ToDouble((row.Cells["HistoryValueColumn"].Value).ToString());
                                                }

                                                myObject.Remarks = (row.Cells["HistoryRemarksColumn"].Value).ToString();
                                                myObject.CreationDate = DateTime.Today;

                                                if (dao.Insert(myObject) == null)
                                                {
                                                    Log.Write("EditIndicatorsForm.UpdateHistoryTab: Adding Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                                    DialogResult = DialogResult.No;
                                                    throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                                }
                                                else
                                                {
                                                    Log.Write("EditIndicatorsForm.UpdateHistoryTab: Added Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                                }
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            if (row.Cells["HistoryValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["HistoryValueColumn"].Value).ToString()))
                                            {
                                                myObject.Value = 0;
                                            }
                                            else
                                            {
                                                myObject.Value = Convert.ToDouble((row.Cells["HistoryValueColumn"].Value).ToString());
                                            }

                                            myObject.Remarks = (row.Cells["HistoryRemarksColumn"].Value).ToString();
                                            myObject.CreationDate = DateTime.Today;

                                            // Update, like Insert, returns null on failure.
                                            if (dao.Update(myObject) == null)
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateHistoryTab: Updating Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                                DialogResult = DialogResult.No;
                                                throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateHistoryTab: Updated Date=" + myObject.ID.Date+ " Indicator=" + _indicator.ID, Log.DEBUG);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        // A changed row whose date was cleared is not saved; only
                                        // the message is shown.
                                        NeoUtils.NeoMessage.ShowInfo("", EditIndicatorsForm_str_strFillDate);
                                    }

                                    break;
                                // A row flagged "X" is always a stored row, because added rows are
                                // removed from the grid instead. Its stored object is deleted.
                                case "X":
                                    myObject = (Prj_ActionPlanIndicatorsHistory)row.Cells["IndicatorHistoryOriginal"].Value;
                                    if (!dao.Delete(myObject))
                                    {
                                        Log.Write("EditIndicatorsForm.UpdateHistoryTab: Deleting Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                        throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        Log.Write("EditIndicatorsForm.UpdateHistoryTab: Deleted Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures are logged with the full exception text and shown once with the
                    // indicator name. They are not rethrown, so UpdateForm goes on.
                    Log.Write("EditIndicatorsForm.UpdateHistoryTab " + ex.ToString(), Log.ERROR);
                    NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EditIndicatorsForm_lbl_messageSaveError + ": " + _indicator.Name, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
                // The grid is reloaded even after a failure, which drops the flags of rows that
                // were not saved.
                RefreshHistoryData();
            }
        }

        /// <summary>
        /// Same save path as UpdateHistoryTab but for target rows and the target DAO. Here the
        /// identity is built from the indicator's ID rather than from the indicator object.
        /// </summary>
        private void UpdateTargetTab()
        {
            if (_targetTabModified)
            {
                try
                {

                    using (NHSession session = new NHSession())
                    {
                        Prj_ActionPlanIndicatorsTargetDao dao = new Prj_ActionPlanIndicatorsTargetDao();
                        Prj_ActionPlanIndicatorsTarget myObject;
                        Prj_ActionPlanIndicatorsTarget.DomainObjectID myID;

                        foreach (UltraGridRow row in neoUltraGridTarget.Rows)
                        {
                            switch (row.Cells["TargetFlag"].Text)
                            {
                                case "A":
                                    if (!((row.Cells["TargetDateColumn"].Value).ToString()).Equals(""))
                                    {
                                        // Target identity is the indicator ID plus the date parsed
                                        // from the cell text.
                                        myID = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(_indicator.ID, Convert.ToDateTime(row.Cells["TargetDateColumn"].Text));
                                        myObject = new Prj_ActionPlanIndicatorsTarget(myID);
                                        if (Program.User.Employee != null)
                                        {
                                            myObject.Employee = Program.User.User.Employee.Surname + ", " +  Program.User.User.Employee.Name;                                        }
                                        else
                                        {
                                            myObject.Employee = Program.User.User.Login;
                                        }

                                        // An empty or DBNull target value is saved as 0, matching
                                        // the 0 shown for a missing value at load.
                                        if (row.Cells["TargetValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["TargetValueColumn"].Value).ToString()))
                                        {
                                            myObject.Value = 0;
                                        }
                                        else
                                        {
                                            myObject.Value = Convert.ToDouble((row.Cells["TargetValueColumn"].Value).ToString());
                                        }

                                        myObject.Remarks = (row.Cells["TargetRemarksColumn"].Value).ToString();
                                        myObject.CreationDate = DateTime.Today;

                                        if (dao.Insert(myObject) == null)
                                        {
                                            Log.Write("EditIndicatorsForm.UpdateTargetTab: Adding Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                            DialogResult = DialogResult.No;
                                            throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                        }
                                        else
                                        {
                                            Log.Write("EditIndicatorsForm.UpdateTargetTab: Added Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                        }
                                    }
                                    else
                                    {
                                        NeoUtils.NeoMessage.ShowInfo("", EditIndicatorsForm_str_strFillDate);
                                        break;
                                    }
                                    break;
                                case "U":
                                    myObject = (Prj_ActionPlanIndicatorsTarget)row.Cells["IndicatorTargetOriginal"].Value;
                                    if (!((row.Cells["TargetDateColumn"].Value).ToString()).Equals(""))
                                    {

                                        // As in the history save, a different day forces a delete
                                        // and re-insert, while the same day updates in place.
                                        if (!myObject.Date.ToShortDateString().Equals(Convert.ToDateTime(row.Cells["TargetDateColumn"].Value).ToShortDateString()))
                                        {
                                            if (!dao.Delete(myObject))
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateTargetTab: Deleting Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                                throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateTargetTab: Deleted Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                                myID = new Prj_ActionPlanIndicatorsTarget.DomainObjectID(_indicator.ID, Convert.ToDateTime(row.Cells["TargetDateColumn"].Text));
                                                myObject = new Prj_ActionPlanIndicatorsTarget(myID);

                                                if (Program.User.Employee != null)
                                                {
                                                    myObject.Employee = Program.User.User.Employee.Surname + ", " + Program.User.User.Employee.Name;
                                                }
                                                else
                                                {
                                                    myObject.Employee = Program.User.User.Login;
                                                }

                                                if (row.Cells["TargetValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["TargetValueColumn"].Value).ToString()))
                                                {
                                                    myObject.Value = 0;
                                                }
                                                else
                                                {
                                                    myObject.Value = Convert.ToDouble((row.Cells["TargetValueColumn"].Value).ToString());
                                                }

                                                myObject.Remarks = (row.Cells["TargetRemarksColumn"].Value).ToString();
                                                myObject.CreationDate = DateTime.Today;

                                                if (dao.Insert(myObject) == null)
                                                {
                                                    Log.Write("EditIndicatorsForm.UpdateTargetTab: Adding Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                                    DialogResult = DialogResult.No;
                                                    throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                                }
                                                else
                                                {
                                                    Log.Write("EditIndicatorsForm.UpdateTargetTab: Added Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                                }
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            if (row.Cells["TargetValueColumn"].Value.Equals(System.DBNull.Value) || string.IsNullOrEmpty((row.Cells["TargetValueColumn"].Value).ToString()))
                                            {
                                                myObject.Value = 0;
                                            }
                                            else
                                            {
                                                myObject.Value = Convert.ToDouble((row.Cells["TargetValueColumn"].Value).ToString());
                                            }

                                            myObject.Remarks = (row.Cells["TargetRemarksColumn"].Value).ToString();
                                            myObject.CreationDate = DateTime.Today;

                                            if (dao.Update(myObject) == null)
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateTargetTab: Updating Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                                DialogResult = DialogResult.No;
                                                throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                            }
                                            else
                                            {
                                                Log.Write("EditIndicatorsForm.UpdateTargetTab: Updated Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                            }

                                        }
                                    }
                                    else
                                    {
                                        NeoUtils.NeoMessage.ShowInfo("", EditIndicatorsForm_str_strFillDate);
                                    }

                                    break;
                                case "X":
                                    // Deleting a row flagged "X" removes the stored target that
                                    // was kept in the hidden column.
                                    myObject = (Prj_ActionPlanIndicatorsTarget)row.Cells["IndicatorTargetOriginal"].Value;
                                    if (!dao.Delete(myObject))
                                    {
                                        Log.Write("EditIndicatorsForm.UpdateTargetTab: Deleting Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.ERROR);
                                        throw new Exception(EditIndicatorsForm_lbl_messageSaveError);
                                    }
                                    else
                                    {
                                        Log.Write("EditIndicatorsForm.UpdateTargetTab: Deleted Date=" + myObject.ID.Date + " Indicator=" + _indicator.ID, Log.DEBUG);
                                    }
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Write("EditIndicatorsForm.UpdateTargetTab " + ex.ToString(), Log.ERROR);
                    NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", EditIndicatorsForm_lbl_messageSaveError + ": " + _indicator.Name, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
                // Reloaded whatever the outcome, as in the history save.
                RefreshTargetData();
            }

        }

        /// <summary>
        /// Clears both modified flags and removes the "* " marker from every tab. Example: "* "
        /// plus the target label becomes the plain label again, and a tab without the marker keeps
        /// its text.
        /// </summary>
        public void SetUnmodified()
        {
            Log.Write("EditIndicatorsForm.SetUnmodified", Log.DEBUG);

            _historyTabModified = false;
            _targetTabModified = false;

            foreach (UltraTab tab in ultraTabControl1.Tabs)
            {
                tab.Text = tab.Text.Replace("* ", "");
            }
        }
        #endregion
    }
}
