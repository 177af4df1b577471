/*
 * Shows a dialog listing numbered warnings built from a DataTable and lets the user choose how to
 * answer them. Each constructor runs InitializeComponent, then InitializeLabels to read every text
 * from the "labels" resource assembly into the string fields, then LoadI18N to put those texts on
 * the controls, and then one of the two SetWarnings overloads to fill the read-only text box. With
 * the five-argument constructor, btnOk_Click turns the chosen radio option into
 * DialogResult.Ignore or DialogResult.Yes, and Cancel gives DialogResult.Cancel. The one-argument
 * constructor hides Continue and turns Cancel into a single accept button.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;

namespace Neo.forms.orh.scheduling {
    public class WarningsForm: Form {
        #region I18N
        /// <summary>
        /// Localized texts filled by InitializeLabels. Each stays null until that method runs, so
        /// LoadI18N and SetWarnings must only run after it.
        /// </summary>
        string WarningsForm_lbl_formTitleLabel;
        string WarningsForm_lbl_btnCancel;
        string WarningsForm_lbl_btnContinue;
        string WarningsForm_lbl_btnAccept;
        string WarningsForm_lbl_ultraGroupBoxWarningsHeader;
        string WarningsForm_lbl_ultraGroupBoxHeader;
        string WarningsForm_lbl_textBoxHeader;
        string WarningsForm_msg_warningMessage0;
        string WarningsForm_msg_warningMessage1;
        string WarningsForm_msg_warningMessage2;
        string WarningsForm_msg_warningMessage3;
        string WarningsForm_msg_warningMessage3bis;
        string WarningsForm_msg_warningMessage4;
        string WarningsForm_msg_warningMessage5;
        string WarningsForm_msg_warningMessage6;
        string WarningsForm_msg_warningMessage7;
        string WarningsForm_msg_warningMessage8;
        string WarningsForm_msg_warningMessage9;
        string WarningsForm_msg_warningMessage10;
        string WarningsForm_msg_warningMessage11;
        string WarningsForm_msg_warningMessage12;
        string WarningsForm_msg_warningMessageIncidencesFound;
        string WarningsForm_lbl_ultraGroupBoxWarningsHeaderCalendar;
        string WarningsForm_msg_warningMessage15;
        string WarningsForm_msg_warningMessage15bis;
        string WarningsForm_lbl_rbIgnore;
        string WarningsForm_lbl_rbDelete;
        string WarningsForm_lbl_lblExplanation;
        string WarningsForm_lbl_neoTitleSubtitle;
        string WarningsForm_msg_lblTxtBoxTitle;
        string WarningsForm_lbl_rbDeleteExplanation;
        string WarningsForm_lbl_rbIgnoreExplanation;
        string WarningsForm_lbl_lblMustSelectAnOption;
        #endregion

        #region Members

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Our components.
        /// </summary>

        private TextBox textBoxWarnings;

        /// <summary>
        /// Continue validates the radio choice and closes with Ignore or Yes. Cancel closes with
        /// Cancel, or acts as the only accept button in the one-argument constructor.
        /// </summary>
        private Button btnContinue;
        private Button btnCancel;
      
        /// <summary>
        /// Header band docked at the top. Its Title and Subtitle are set by the constructors, not
        /// by LoadI18N.
        /// </summary>
        private ZalnoTra.NeoTitle neoTitle1;

        /// <summary>
        /// The two answers offered to the user. Neither is checked at start, so btnOk_Click refuses
        /// to close until one is picked.
        /// </summary>
        private RadioButton rbIgnore;
        private RadioButton rbDelete;

        private Label lblExplanation;
        /// <summary>
        /// Explanation texts shown under rbIgnore (label1) and rbDelete (label2).
        /// </summary>
        private Label label1;
        private Label label2;

        private Label lblTxtBoxTitle;

        /// <summary>
        /// Resource Manager
        /// </summary>
        System.Resources.ResourceManager rm;

        #endregion


        #region Constructors & I18N (initial configuration)

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base Form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        
        private void InitializeComponent() {
            this.textBoxWarnings = new System.Windows.Forms.TextBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbIgnore = new System.Windows.Forms.RadioButton();
            this.rbDelete = new System.Windows.Forms.RadioButton();
            this.lblExplanation = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTxtBoxTitle = new System.Windows.Forms.Label();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.SuspendLayout();
            // 
            // textBoxWarnings
            // 
            this.textBoxWarnings.BackColor = System.Drawing.Color.White;
            this.textBoxWarnings.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxWarnings.Location = new System.Drawing.Point(18, 98);
            this.textBoxWarnings.Multiline = true;
            this.textBoxWarnings.Name = "textBoxWarnings";
            this.textBoxWarnings.ReadOnly = true;
            this.textBoxWarnings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxWarnings.Size = new System.Drawing.Size(641, 240);
            this.textBoxWarnings.TabIndex = 0;
            // 
            // btnContinue
            // 
            this.btnContinue.AutoSize = true;
            this.btnContinue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnContinue.Location = new System.Drawing.Point(468, 481);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(90, 24);
            this.btnContinue.TabIndex = 1;
            this.btnContinue.Text = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(569, 481);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbIgnore
            // 
            this.rbIgnore.AutoSize = true;
            this.rbIgnore.Location = new System.Drawing.Point(18, 387);
            this.rbIgnore.Name = "rbIgnore";
            this.rbIgnore.Size = new System.Drawing.Size(64, 17);
            this.rbIgnore.TabIndex = 4;
            this.rbIgnore.TabStop = true;
            this.rbIgnore.Text = "rbIgnore";
            this.rbIgnore.UseVisualStyleBackColor = true;
            this.rbIgnore.CheckedChanged += new System.EventHandler(this.rbIgnore_CheckedChanged);
            // 
            // rbDelete
            // 
            this.rbDelete.AutoSize = true;
            this.rbDelete.Location = new System.Drawing.Point(18, 438);
            this.rbDelete.Name = "rbDelete";
            this.rbDelete.Size = new System.Drawing.Size(65, 17);
            this.rbDelete.TabIndex = 5;
            this.rbDelete.TabStop = true;
            this.rbDelete.Text = "rbDelete";
            this.rbDelete.UseVisualStyleBackColor = true;
            this.rbDelete.CheckedChanged += new System.EventHandler(this.rbDelete_CheckedChanged);
            // 
            // lblExplanation
            // 
            this.lblExplanation.AutoSize = true;
            this.lblExplanation.Location = new System.Drawing.Point(15, 359);
            this.lblExplanation.Name = "lblExplanation";
            this.lblExplanation.Size = new System.Drawing.Size(72, 13);
            this.lblExplanation.TabIndex = 6;
            this.lblExplanation.Text = "lblExplanation";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 407);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 458);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "label2";
            // 
            // lblTxtBoxTitle
            // 
            this.lblTxtBoxTitle.AutoSize = true;
            this.lblTxtBoxTitle.Location = new System.Drawing.Point(15, 73);
            this.lblTxtBoxTitle.Name = "lblTxtBoxTitle";
            this.lblTxtBoxTitle.Size = new System.Drawing.Size(70, 13);
            this.lblTxtBoxTitle.TabIndex = 9;
            this.lblTxtBoxTitle.Text = "lblTxtBoxTitle";
            // 
            // neoTitle1
            // 
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 60);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 60);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(676, 60);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 3;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "lblTitle";
            this.neoTitle1.TitleImage = null;
            // 
            // WarningsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(676, 517);
            this.Controls.Add(this.lblTxtBoxTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxWarnings);
            this.Controls.Add(this.lblExplanation);
            this.Controls.Add(this.rbDelete);
            this.Controls.Add(this.rbIgnore);
            this.Controls.Add(this.neoTitle1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnContinue);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(684, 551);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(684, 551);
            this.Name = "WarningsForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WarningsForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Default constructor.
        /// </summary>
        public WarningsForm() {
            // Only builds the controls. The texts keep their designer placeholders because no
            // labels or warnings are loaded here.
            InitializeComponent();

        }

        /// <summary>
        /// Builds the warnings form for the calendar & planning warnings, filling the
        /// text box with the messages for each row of the warnings table.
        /// If individualForm = true, the cancel button is shown and the subtitle reports
        /// the incidences found; otherwise the subtitle shows the text box header.
        /// The Continue button returns DialogResult.Ignore or DialogResult.Yes depending on
        /// the selected option; Cancel returns DialogResult.Cancel.
        /// </summary>
        /// <param name="warningsTable"></param>
        /// <param name="individualForm"></param>
        public WarningsForm(DataTable warningsTable, DateTime desiredBegin1, DateTime desiredEnd1,
            DateTime desiredBegin2, DateTime desiredEnd2, bool individualForm) {
            // Controls must exist before LoadI18N and SetWarnings write to them.
            InitializeComponent();
            // Fills the string fields that LoadI18N, the subtitle lines below and SetWarnings all
            // read.
            InitializeLabels();
            LoadI18N();
            // The title is set here, not in LoadI18N, so the one-argument constructor keeps the
            // designer placeholder title.
            neoTitle1.Title = WarningsForm_lbl_formTitleLabel;

            // In the individual case Continue is relabelled and the subtitle announces the
            // incidences found. Otherwise the subtitle uses the text box header.
            if (individualForm) {
                btnCancel.Visible = true;
                btnContinue.Text = WarningsForm_lbl_btnContinue;

                neoTitle1.Subtitle = WarningsForm_msg_warningMessageIncidencesFound;
            } else {
                neoTitle1.Subtitle = WarningsForm_lbl_textBoxHeader;
            }
            // The desired shifts are formatted once by SetWarnings and inserted into every code 0
            // message.
            SetWarnings(warningsTable, desiredBegin1, desiredEnd1, desiredBegin2,
                desiredEnd2);
            // Enter triggers Continue, which still requires a radio option to be chosen before the
            // form closes.
            this.AcceptButton = btnContinue;
        }

        /// <summary>
        /// Used when only codes 10 and 11 are expected. Rows are read by column position through
        /// the one-argument SetWarnings.
        /// </summary>
        public WarningsForm(DataTable warningsTable) {
            // Shows only the warnings, with a single accept button. It is a
            // simplified version of the constructor above this line
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // Cleared so the header shows no subtitle placeholder.
            neoTitle1.Subtitle = "";
            btnContinue.Visible = false;
            // Overrides the Cancel text set by LoadI18N. This button still returns
            // DialogResult.Cancel when clicked.
            btnCancel.Text = WarningsForm_lbl_btnAccept;
            SetWarnings(warningsTable);
            // Enter closes through btnCancel_Click with DialogResult.Cancel, since this is the
            // only visible button.
            this.AcceptButton = btnCancel;
        }

        /// <summary>
        /// Loads the satellite "labels" assembly and reads each localized text by a key equal to
        /// its field name. A key missing from the resources leaves its field null, because
        /// ResourceManager.GetString returns null for unknown names.
        /// </summary>
        void InitializeLabels()
        {
            // Assembly.Load throws if no assembly named "labels" can be found, so the constructors
            // fail before any text is set.
            System.Reflection.Assembly labelsAssembly =
             System.Reflection.Assembly.Load("labels");
            rm = new System.Resources.ResourceManager("labels", labelsAssembly);

            #region ResourcesLabels

            if (rm != null)
            {
                WarningsForm_lbl_formTitleLabel = rm.GetString("WarningsForm_lbl_formTitleLabel");
                WarningsForm_lbl_btnCancel = rm.GetString("WarningsForm_lbl_btnCancel");
                WarningsForm_lbl_btnContinue = rm.GetString("WarningsForm_lbl_btnContinue");
                WarningsForm_lbl_btnAccept = rm.GetString("WarningsForm_lbl_btnAccept");
                WarningsForm_lbl_ultraGroupBoxWarningsHeader = rm.GetString("WarningsForm_lbl_ultraGroupBoxWarningsHeader");
                WarningsForm_lbl_ultraGroupBoxHeader = rm.GetString("WarningsForm_lbl_ultraGroupBoxHeader");
                WarningsForm_lbl_textBoxHeader = rm.GetString("WarningsForm_lbl_textBoxHeader");
                WarningsForm_msg_warningMessage0 = rm.GetString("WarningsForm_msg_warningMessage0");
                WarningsForm_msg_warningMessage1 = rm.GetString("WarningsForm_msg_warningMessage1");
                WarningsForm_msg_warningMessage2 = rm.GetString("WarningsForm_msg_warningMessage2");
                WarningsForm_msg_warningMessage3 = rm.GetString("WarningsForm_msg_warningMessage3");
                WarningsForm_msg_warningMessage3bis = rm.GetString("WarningsForm_msg_warningMessage3bis");
                WarningsForm_msg_warningMessage4 = rm.GetString("WarningsForm_msg_warningMessage4");
                WarningsForm_msg_warningMessage5 = rm.GetString("WarningsForm_msg_warningMessage5");
                WarningsForm_msg_warningMessage6 = rm.GetString("WarningsForm_msg_warningMessage6");
                WarningsForm_msg_warningMessage7 = rm.GetString("WarningsForm_msg_warningMessage7");
                WarningsForm_msg_warningMessage8 = rm.GetString("WarningsForm_msg_warningMessage8");
                WarningsForm_msg_warningMessage9 = rm.GetString("WarningsForm_msg_warningMessage9");
                WarningsForm_msg_warningMessage10 = rm.GetString("WarningsForm_msg_warningMessage10");
                WarningsForm_msg_warningMessage11 = rm.GetString("WarningsForm_msg_warningMessage11");
                WarningsForm_msg_warningMessage12 = rm.GetString("WarningsForm_msg_warningMessage12");
                WarningsForm_msg_warningMessageIncidencesFound = rm.GetString("WarningsForm_msg_warningMessageIncidencesFound");
                WarningsForm_lbl_ultraGroupBoxWarningsHeaderCalendar = rm.GetString("WarningsForm_lbl_ultraGroupBoxWarningsHeaderCalendar");
                WarningsForm_msg_warningMessage15 = rm.GetString("WarningsForm_msg_warningMessage15");
                WarningsForm_msg_warningMessage15bis = rm.GetString("WarningsForm_msg_warningMessage15bis");
                WarningsForm_lbl_rbIgnore = rm.GetString("WarningsForm_lbl_rbIgnore");
                WarningsForm_lbl_rbDelete = rm.GetString("WarningsForm_lbl_rbDelete");
                WarningsForm_lbl_lblExplanation = rm.GetString("WarningsForm_lbl_lblExplanation");
                WarningsForm_lbl_neoTitleSubtitle = rm.GetString("WarningsForm_lbl_neoTitleSubtitle");
                WarningsForm_msg_lblTxtBoxTitle = rm.GetString("WarningsForm_msg_lblTxtBoxTitle");
                WarningsForm_lbl_rbDeleteExplanation = rm.GetString("WarningsForm_lbl_rbDeleteExplanation");
                WarningsForm_lbl_rbIgnoreExplanation = rm.GetString("WarningsForm_lbl_rbIgnoreExplanation");
                WarningsForm_lbl_lblMustSelectAnOption = rm.GetString("WarningsForm_lbl_lblMustSelectAnOption");
            }

            #endregion
        }

        /// <summary>
        /// Copies the loaded texts onto the window caption, buttons, radio buttons and labels. It
        /// runs after InitializeLabels, and the constructors may overwrite some of these texts
        /// afterwards.
        /// </summary>
        private void LoadI18N() {
            // Window
            this.Text = WarningsForm_lbl_formTitleLabel;

            // Buttons
            btnCancel.Text = WarningsForm_lbl_btnCancel;
            btnContinue.Text = WarningsForm_lbl_btnContinue;

            // radio buttons
            rbDelete.Text = WarningsForm_lbl_rbDelete;
            rbIgnore.Text = WarningsForm_lbl_rbIgnore;
            
            // other labels
            lblExplanation.Text = WarningsForm_lbl_lblExplanation;
            lblTxtBoxTitle.Text = WarningsForm_msg_lblTxtBoxTitle;
            // The explanation labels are swapped in name only: label1 sits under rbIgnore and gets
            // the ignore explanation, and label2 sits under rbDelete and gets the delete
            // explanation.
            label1.Text = WarningsForm_lbl_rbIgnoreExplanation;
            label2.Text = WarningsForm_lbl_rbDeleteExplanation;
        }

        #endregion

        #region Button behavior & validations


        /// <summary>
        /// Handler for Continue. It maps the selected option to the dialog result the caller reads
        /// after the form closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            // With no option chosen, it shows an info message and returns, so the form stays open
            // and DialogResult is not set.
            if (!rbIgnore.Checked && !rbDelete.Checked) {
                NeoUtils.NeoMessage.ShowInfo("", WarningsForm_lbl_lblMustSelectAnOption);
                return;
            }
            // Ignore means keep going despite the warnings. Delete is reported as
            // DialogResult.Yes.
            if (rbIgnore.Checked) {
                this.DialogResult = DialogResult.Ignore;
            }
            else if (rbDelete.Checked) {
                this.DialogResult = DialogResult.Yes;
            }
            this.Close();
        }

        /// <summary>
        /// Closes with DialogResult.Cancel whatever the radio buttons hold.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Clears the other option whenever this one becomes checked, so at most one of rbIgnore
        /// and rbDelete is checked when btnOk_Click reads them.
        /// </summary>
        private void rbIgnore_CheckedChanged(Object sender, EventArgs e) {
            if (rbIgnore.Checked) {
                rbDelete.Checked = false;
           }
        }

        /// <summary>
        /// Mirror of rbIgnore_CheckedChanged, so checking Delete clears Ignore.
        /// </summary>
        private void rbDelete_CheckedChanged(Object sender, EventArgs e) {
            if (rbDelete.Checked) {
                rbIgnore.Checked = false;
            }
        }

        #endregion

        #region Estableciendo las advertencias en el cuadro de advertencias

        /// <summary>
        /// Builds a short text for up to two shifts. The hour is written without a minute part when
        /// the minute is 0, and minutes are written without zero padding. Example: 8:00–14:00 and
        /// 16:00–20:00 give "8 - 14h.; 16 - 20h.". For 8:00–14:30 alone, the result is "8 - 14:30h.
        /// ".
        /// </summary>
        private string FormatShifts(DateTime? shift1begin, DateTime? shift1end, DateTime? shift2begin, DateTime? shift2end) {
            string shifts = "";
            // Without a complete first shift, the result is an empty string, even if the second
            // shift is set.
            if (shift1begin != null && shift1end != null) {
                shifts += shift1begin.Value.Hour.ToString();
                // The minute after the begin hour is added only when non-zero, followed by the
                // dash separator.
                if (shift1begin.Value.Minute == 0) {
                    shifts += " - ";
                }
                else {
                    shifts += ":" + shift1begin.Value.Minute.ToString() + " - ";
                }
                // After the end hour, the text closes with "h." or with ":mm" plus "h. ". This
                // trailing space ends up before the "; " that joins a second shift.
                shifts += shift1end.Value.Hour.ToString();
                if (shift1end.Value.Minute == 0) {
                    shifts += "h.";
                }
                else {
                    shifts += ":" + shift1end.Value.Minute.ToString() + "h. ";
                }
                // A second shift is added only when both ends are present and differ. Equal begin
                // and end, such as two equal midnight values, are treated as no second shift.
                if (shift2begin != null && shift2end != null) {
                    if (shift2begin != shift2end) {
                        shifts += "; " + shift2begin.Value.Hour.ToString();
                        if (shift2begin.Value.Minute == 0) {
                            shifts += " - ";
                        }
                        else {
                            shifts += ":" + shift2begin.Value.Minute.ToString() + " - ";
                        }
                        shifts += shift2end.Value.Hour.ToString();
                        if (shift2end.Value.Minute == 0) {
                            shifts += "h.";
                        }
                        else {
                            shifts += ":" + shift2end.Value.Minute.ToString() + "h. ";
                        }
                    }
                }
            }
            // Empty string when no first shift was complete.
            return shifts;
        }

        /// <summary>
        /// Set the warnings in the textBoxWarnings by transforming the datatable
        /// entrances into strings via the I18N labels' messages
        /// </summary>
        /// <param name="warningsTable"></param>
        private void SetWarnings(DataTable warningsTable, DateTime desiredBegin1, DateTime desiredEnd1,
            DateTime desiredBegin2, DateTime desiredEnd2) {

            // Accumulates every message. Each entry is prefixed with a line break, so the text
            // starts with an empty line.
            String textBoxWarnings_text = "";
            String warningDate;
            DateTime? warningShift1begin; DateTime? warningShift1end;
            DateTime? warningShift2begin; DateTime? warningShift2end;
            int warningEmpid; string centerName;
            // Running number shown as "n)  " before each message. It counts every row with a
            // non-empty CodeID that reaches the switch, including code 15 rows that end up adding
            // no text.
            int numOfWarnings = 0;
            string message = "";
            // The desired shifts are the same for all rows, so they are formatted once before the
            // loop.
            string desiredShifts = FormatShifts(desiredBegin1, desiredEnd1, desiredBegin2, desiredEnd2);
            
            // A null table leaves the text box and focus untouched. An empty table still clears
            // the text box below.
            if (warningsTable != null) {
                if (warningsTable.Rows != null && warningsTable.Rows.Count > 0) {
                    foreach (DataRow row in warningsTable.Rows) {
                        // Rows whose CodeID is empty, including DBNull, which converts to an empty
                        // string, are skipped and not numbered.
                        if (row["CodeID"] != null && !string.IsNullOrEmpty(row["CodeID"].ToString())) {
                            /* Columns read for each warning:
                             * 
                             * CodeID (warning code)
                             * WarningDate (date of the warning)
                             * WarningShift1Begin
                             * WarningShift1End
                             * WarningShift2Begin
                             * WarningShift2End
                             * WarningEmpID (empId of the employee to which the warning refers)
                             * WarningWorkCenterName (work center to which the warning refers)
                             */
                            warningDate =
                                    (row["WarningDate"] != null ?
                                        (((row["WarningDate"].ToString() != null
                                        && !string.IsNullOrEmpty(row["WarningDate"].ToString()))) ?
                                            row["WarningDate"].ToString().Split(' ')[0] : "") : "");
                            // An empty or DBNull cell becomes null. Otherwise the cell is unboxed
                            // to DateTime, which throws if the column holds a different type.
                            warningShift1begin =
                                (row["WarningShift1Begin"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningShift1Begin"].ToString()) ?
                                            (DateTime?)row["WarningShift1Begin"] : null) : null);
                            warningShift1end =
                                 (row["WarningShift1End"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningShift1End"].ToString()) ?
                                            (DateTime?)row["WarningShift1End"] : null) : null);
                            warningShift2begin =
                                 (row["WarningShift2Begin"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningShift2Begin"].ToString()) ?
                                            (DateTime?)row["WarningShift2Begin"] : null) : null);
                            warningShift2end =
                                 (row["WarningShift2End"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningShift2End"].ToString()) ?
                                            (DateTime?)row["WarningShift2End"] : null) : null);
                            // Missing employee id falls back to 0. A non-numeric value makes
                            // Convert.ToInt32 throw.
                            warningEmpid =
                                (row["WarningEmpID"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningEmpID"].ToString()) ?
                                           Convert.ToInt32(row["WarningEmpID"].ToString()) : 0) : 0);
                            // An empty center name selects the plain message for code 3 instead of
                            // the variant that names the center.
                            centerName =
                                (row["WarningWorkCenterName"] != null ?
                                        (!string.IsNullOrEmpty(row["WarningWorkCenterName"].ToString()) ?
                                           row["WarningWorkCenterName"].ToString() : "") : "");
                            // The count advances before the switch, so the first warning shown is
                            // numbered 1.
                            numOfWarnings += 1;

                            // The warning's own shift text, used only by code 0 as $centerShifts$.
                            string infoShifts = FormatShifts(warningShift1begin, warningShift1end,
                                warningShift2begin, warningShift2end);

                            // CodeID must parse as an integer here, or Convert.ToInt32 throws.
                            // Codes without their own case, such as 10 to 14, fall to the default
                            // message.
                            switch (Convert.ToInt32(row["CodeID"].ToString())) {
                                // Code 0 compares shifts: it fills the date, the shifts the caller
                                // asked for, and the shifts from the row.
                                case 0:
                                    message = WarningsForm_msg_warningMessage0;
                                    message = message.Replace("$date$", warningDate);
                                    message = message.Replace("$desiredShifts$", desiredShifts);
                                    message = message.Replace("$centerShifts$", infoShifts);
                                    // Every case appends in the same "\r\n" + number + ")  " +
                                    // message format.
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 1:
                                    message = WarningsForm_msg_warningMessage1;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                // Codes 2, 3, 8 and 15 need the employee's name, so they load the
                                // employee for WarningEmpID. Each lookup opens and disposes its
                                // own NHSession around the DAO Load.
                                case 2:
                                    Orh_Emp_Employee emp;
                                    using (NHSession session = new NHSession())
                                    {
                                        emp = new Orh_Emp_EmployeeDao().Load(warningEmpid);
                                    }
                                    // The message is built only when the employee was found.
                                    if (emp != null) {
                                        message = WarningsForm_msg_warningMessage2;
                                        message = message.Replace("$date$", warningDate);
                                        message = message.Replace("$empName$", emp.Name + " " + emp.Surname);
                                    }
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                // Code 3 has two templates: one also naming the work center and
                                // the hours, and one with only the date and employee.
                                case 3:
                                    Orh_Emp_Employee emp2;
                                    using (NHSession session = new NHSession())
                                    {
                                        emp2 = new Orh_Emp_EmployeeDao().Load(warningEmpid);
                                    }
                                    if (emp2 != null) {
                                        // The center variant reads the first shift's Value, so it
                                        // expects WarningShift1Begin and WarningShift1End to be
                                        // filled whenever a center name is present.
                                        if (!string.IsNullOrEmpty(centerName)) {
                                            message = WarningsForm_msg_warningMessage3bis;
                                            message = message.Replace("$date$", warningDate);
                                            message = message.Replace("$empName$", emp2.Name + " " + emp2.Surname);
                                            message = message.Replace("$CENTERNAME$", centerName);
                                            // Hours use the culture's short time format, unlike
                                            // the compact format produced by FormatShifts.
                                            message = message.Replace("$HOURS$", warningShift1begin.Value.ToShortTimeString() + " - " + warningShift1end.Value.ToShortTimeString());
                                        }
                                        else {
                                            message = WarningsForm_msg_warningMessage3;
                                            message = message.Replace("$date$", warningDate);
                                            message = message.Replace("$empName$", emp2.Name + " " + emp2.Surname);
                                        }
                                    }
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 4:
                                    message = WarningsForm_msg_warningMessage4;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 5:
                                    message = WarningsForm_msg_warningMessage5;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 6:
                                    message = WarningsForm_msg_warningMessage6;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 7:
                                    message = WarningsForm_msg_warningMessage7;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 8:
                                    Orh_Emp_Employee emp8;
                                    using (NHSession session = new NHSession())
                                    {
                                        emp8 = new Orh_Emp_EmployeeDao().Load(warningEmpid);
                                    }
                                    if (emp8 != null) {
                                        message = WarningsForm_msg_warningMessage8;
                                        message = message.Replace("$date$", warningDate);
                                        message = message.Replace("$empName$", emp8.Name + " " + emp8.Surname);
                                    }
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                case 9:
                                    message = WarningsForm_msg_warningMessage9;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                    break;
                                // For code 15, the message is appended only inside the
                                // found-employee branch, so no line is added when the employee is
                                // not found, although the row was already counted.
                                case 15: {
                                        Orh_Emp_Employee emp10;
                                        using (NHSession session = new NHSession())
                                        {
                                            emp10 = new Orh_Emp_EmployeeDao().Load(warningEmpid);
                                        }
                                        if (emp10 != null) {
                                            // A first shift that begins and ends at midnight is
                                            // reported with the template that has no hours.
                                            // Example: 00:00–00:00 picks 15bis, while 09:00–13:00
                                            // picks 15 with $begin$ 09:00 and $end$ 13:00, in the
                                            // culture's short time format.
                                            if ((warningShift1begin.Value.ToShortTimeString() ==
                                                warningShift1end.Value.ToShortTimeString()) &&
                                                (warningShift1begin.Value.Hour == 0) &&
                                                (warningShift1begin.Value.Minute == 0)) {
                                                message = WarningsForm_msg_warningMessage15bis;
                                                message = message.Replace("$date$", warningDate);
                                                message = message.Replace("$empName$", emp10.Name + " " + emp10.Surname);
                                            }
                                            else {
                                                message = WarningsForm_msg_warningMessage15;
                                                message = message.Replace("$date$", warningDate);
                                                message = message.Replace("$empName$", emp10.Name + " " + emp10.Surname);
                                                message = message.Replace("$begin$", warningShift1begin.Value.ToShortTimeString());
                                                message = message.Replace("$end$", warningShift1end.Value.ToShortTimeString());
                                            }
                                            textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message;
                                        }
                                    }
                                    break;
                                // Code 16 builds its text from a literal sentence around the date
                                // instead of a resource template.
                                case 16:
                                    message = "La planificación del día " + warningDate + " está cerrada";
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message; 
                                    break;
                                // Any other code uses message 12 with only the date filled in.
                                default:
                                    message = WarningsForm_msg_warningMessage12;
                                    message = message.Replace("$date$", warningDate);
                                    textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + message; 
                                    break;
                            }
                        }
                    }
                }
                // Written once after the loop, replacing any earlier content.
                textBoxWarnings.Text = textBoxWarnings_text;
                // Focus goes to Continue so the user can confirm with the keyboard. In the
                // individual case, Enter is also its AcceptButton.
                btnContinue.Focus();
                btnContinue.Select();
            }
        }

        #region Overload

        /// <summary>
        /// Overload for the one-argument constructor. It reads the warning code from column 1 and a
        /// begin and end date from columns 2 and 3, and only codes 10 and 11 produce text.
        /// </summary>
        private void SetWarnings(DataTable warningsTable) {
            String textBoxWarnings_text = "";
            int numOfWarnings = 0;
            string warningInfoDetails = "";

            // As in the other overload, a null table leaves the text box untouched.
            if (warningsTable != null) {
                if (warningsTable.Rows != null && warningsTable.Rows.Count > 0) {
                    foreach (DataRow row in warningsTable.Rows) {
                        String plan_code = row["CodeID"].ToString();
                        // Rows with an empty code in column 1 are skipped. Every other row is
                        // numbered, even if its code is neither 10 nor 11 and adds no text, so the
                        // numbers shown can skip values.
                        if (!string.IsNullOrEmpty(row[1].ToString())) {
                            string warning_code = row[1].ToString();
                            numOfWarnings += 1;
                            // Column 1 must hold an integer, or Convert.ToInt32 throws.
                            int warningCodeNumber = Convert.ToInt32(warning_code);
                            // Codes 10 and 11 share the same handling: the same two placeholders,
                            // filled from the same two columns, and only the template differs.
                            if (warningCodeNumber == 10) {
                                warningInfoDetails = WarningsForm_msg_warningMessage10;
                                // The columns are converted through their string form and shown as
                                // short dates. An empty or unparsable cell makes
                                // Convert.ToDateTime throw.
                                string beginDate = Convert.ToDateTime(row[2].ToString()).ToShortDateString();
                                string endDate = Convert.ToDateTime(row[3].ToString()).ToShortDateString();

                                warningInfoDetails = warningInfoDetails.Replace("$begin$", beginDate);
                                warningInfoDetails = warningInfoDetails.Replace("$end$", endDate);

                                textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + warningInfoDetails;
                            }
                            else if (warningCodeNumber == 11) {
                                // Same steps as code 10, but with template 11.
                                warningInfoDetails = WarningsForm_msg_warningMessage11;
                                string beginDate = Convert.ToDateTime(row[2].ToString()).ToShortDateString();
                                string endDate = Convert.ToDateTime(row[3].ToString()).ToShortDateString();

                                warningInfoDetails = warningInfoDetails.Replace("$begin$", beginDate);
                                warningInfoDetails = warningInfoDetails.Replace("$end$", endDate);

                                textBoxWarnings_text += "\r\n" + numOfWarnings.ToString() + ")  " + warningInfoDetails;
                            }
                        }
                    }
                }

                // Written once after the loop. An empty table yields an empty text box.
                textBoxWarnings.Text = textBoxWarnings_text;
                // Cancel is the only visible button here, so it gets the selection.
                btnCancel.Select();
            }
        }
        #endregion

        #endregion



    }
}
