/*
 * Shows a small dialog for choosing a date range, with both dates readable and writable through
 * BeginDate and EndDate. The constructor builds the controls and fills their texts from the
 * "labels" resource assembly. It then sets the range to run from five years before today up to
 * today, and only after that sets the date bounds. Accept checks that the begin date is not after
 * the end date, then closes with DialogResult.OK. Cancel closes without setting OK.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Neo.Properties;
using ZalnoTra;
using NeoUtils;
using integradbaccess.util;
using Infragistics.Win.Misc;
using Resources = Neo.Properties.Resources;

#endregion

namespace Neo.forms.orh.employee
{
    ///<summary>Summary description for FilterSalaryChartEmployeeForm.</summary>
    public class FilterSalaryChartEmployeeForm : Form
    {
        /// <summary>
        /// Owns toolTip1, which is created with this container, so disposing the container in
        /// Dispose releases it too.
        /// </summary>
        private IContainer components;
        private NeoTitle neoTitle1;
        private UltraGroupBox ultraGroupBox1;
        private NeoDatePicker neoDatePickerBeginDate;
        private Button btnAccept;
        private Button btnCancel;
        private NeoDatePicker neoDatePickerEndDate;
        private ToolTip toolTip1;

        /// <summary>
        /// Set by InitializeLabels and used only there to fill the label fields below.
        /// </summary>
        private ResourceManager rm = null;

        #region Declaration label variables (not automatically converted)

        /// <summary>
        /// Filled from the resource strings by InitializeLabels; ResourceManager.GetString gives
        /// null for a key it cannot find.
        /// </summary>
        private string FilterSalaryChartEmployeeForm_subtitle;
        private string FilterSalaryChartEmployeeForm_title;
        private string FilterSalaryChartEmployeeForm_groupBoxFilterOptions;
        private string FilterSalaryChartEmployeeForm_lbl_lblBeginDate;
        private string FilterSalaryChartEmployeeForm_lbl_lblEndDate;
        private string FilterSalaryChartEmployeeForm_btn_btnAccept;
        private string FilterSalaryChartEmployeeForm_btn_btnAccept_ToolTip;
        private string FilterSalaryChartEmployeeForm_btn_btnCancel;
        private string FilterSalaryChartEmployeeForm_btn_btnCancel_Tooltip;
        private string FilterSalaryChartEmployeeForm_str_msgEndDateMustBeGreaterBeginDate;

        #endregion

        ///<summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not on finalization.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The texts set here are placeholders that LoadI18N replaces. The design-time dates and
        /// bounds are overwritten in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.neoTitle1 = new ZalnoTra.NeoTitle();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.neoDatePickerEndDate = new ZalnoTra.NeoDatePicker();
            this.neoDatePickerBeginDate = new ZalnoTra.NeoDatePicker();
            this.btnAccept = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // neoTitle1
            //
            this.neoTitle1.BackColor = System.Drawing.Color.White;
            this.neoTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.neoTitle1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoTitle1.Location = new System.Drawing.Point(0, 0);
            this.neoTitle1.Margin = new System.Windows.Forms.Padding(0);
            this.neoTitle1.MaximumSize = new System.Drawing.Size(3000, 65);
            this.neoTitle1.MinimumSize = new System.Drawing.Size(2, 65);
            this.neoTitle1.Name = "neoTitle1";
            this.neoTitle1.Size = new System.Drawing.Size(292, 65);
            this.neoTitle1.Subtitle = "lblSubtitle";
            this.neoTitle1.TabIndex = 0;
            this.neoTitle1.TabStop = false;
            this.neoTitle1.Title = "";
            //
            // ultraGroupBox1
            //
            this.ultraGroupBox1.Controls.Add(this.neoDatePickerEndDate);
            this.ultraGroupBox1.Controls.Add(this.neoDatePickerBeginDate);
            this.ultraGroupBox1.Location = new System.Drawing.Point(12, 96);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(259, 108);
            this.ultraGroupBox1.TabIndex = 1;
            this.ultraGroupBox1.Text = "Periodo a visualizar";
            //
            // neoDatePickerEndDate
            //
            this.neoDatePickerEndDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerEndDate.Checked = true;
            this.neoDatePickerEndDate.DateEnabled = true;
            this.neoDatePickerEndDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoDatePickerEndDate.Label = "lblEndDate";
            this.neoDatePickerEndDate.LabelWidth = 90;
            this.neoDatePickerEndDate.Location = new System.Drawing.Point(10, 64);
            this.neoDatePickerEndDate.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerEndDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerEndDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerEndDate.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoDatePickerEndDate.Name = "neoDatePickerEndDate";
            this.neoDatePickerEndDate.ShowCheckBox = false;
            this.neoDatePickerEndDate.Size = new System.Drawing.Size(237, 25);
            this.neoDatePickerEndDate.TabIndex = 4;
            this.neoDatePickerEndDate.Value = new System.DateTime(2009, 2, 25, 16, 24, 21, 433);
            //
            // neoDatePickerBeginDate
            //
            this.neoDatePickerBeginDate.BackColor = System.Drawing.Color.Transparent;
            this.neoDatePickerBeginDate.Checked = true;
            this.neoDatePickerBeginDate.DateEnabled = true;
            this.neoDatePickerBeginDate.Font = new System.Drawing.Font("Tahoma", 8F);
            this.neoDatePickerBeginDate.Label = "lblBeginDate";
            this.neoDatePickerBeginDate.LabelWidth = 90;
            this.neoDatePickerBeginDate.Location = new System.Drawing.Point(10, 26);
            this.neoDatePickerBeginDate.Margin = new System.Windows.Forms.Padding(0);
            this.neoDatePickerBeginDate.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
            this.neoDatePickerBeginDate.MinDate = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.neoDatePickerBeginDate.MinimumSize = new System.Drawing.Size(0, 25);
            this.neoDatePickerBeginDate.Name = "neoDatePickerBeginDate";
            this.neoDatePickerBeginDate.ShowCheckBox = false;
            this.neoDatePickerBeginDate.Size = new System.Drawing.Size(237, 25);
            this.neoDatePickerBeginDate.TabIndex = 4;
            this.neoDatePickerBeginDate.Value = new System.DateTime(2009, 2, 25, 16, 23, 10, 902);
            //
            // btnAccept
            //
            this.btnAccept.Location = new System.Drawing.Point(103, 249);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 25);
            this.btnAccept.TabIndex = 2;
            this.btnAccept.Text = "btnAccept";
            this.btnAccept.UseVisualStyleBackColor = true;
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(196, 249);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // FilterSalaryChartEmployeeForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(292, 286);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAccept);
            this.Controls.Add(this.ultraGroupBox1);
            this.Controls.Add(this.neoTitle1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterSalaryChartEmployeeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FilterSalaryChartEmployeeForm";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        ///<summary>Initialize labels values from labels for a language </summary>
        private void InitializeLabels()
        {
            // Looks up resources with base name "labels" in the assembly loaded under that same
            // name.
            this.rm = new System.Resources.ResourceManager("labels", Assembly.Load("labels"));

            if (this.rm != null)
            {
                this.FilterSalaryChartEmployeeForm_subtitle = this.rm.GetString("FilterSalaryChartEmployeeForm_subtitle");
                this.FilterSalaryChartEmployeeForm_title = this.rm.GetString("FilterSalaryChartEmployeeForm_title");
                this.FilterSalaryChartEmployeeForm_groupBoxFilterOptions =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_groupBoxFilterOptions");
                this.FilterSalaryChartEmployeeForm_lbl_lblBeginDate =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_lbl_lblBeginDate");
                this.FilterSalaryChartEmployeeForm_lbl_lblEndDate =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_lbl_lblEndDate");
                this.FilterSalaryChartEmployeeForm_btn_btnAccept =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_btn_btnAccept");
                this.FilterSalaryChartEmployeeForm_btn_btnAccept_ToolTip =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_btn_btnAccept_ToolTip");
                this.FilterSalaryChartEmployeeForm_btn_btnCancel =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_btn_btnCancel");
                this.FilterSalaryChartEmployeeForm_btn_btnCancel_Tooltip =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_btn_btnCancel_Tooltip");
                this.FilterSalaryChartEmployeeForm_str_msgEndDateMustBeGreaterBeginDate =
                    this.rm.GetString("FilterSalaryChartEmployeeForm_str_msgEndDateMustBeGreaterBeginDate");
            }
        }

        ///<summary>Load I18N</summary>
        private void LoadI18N()
        {
            // Must run first, because every assignment below reads fields that InitializeLabels
            // fills.
            InitializeLabels();

            this.btnAccept.Text = FilterSalaryChartEmployeeForm_btn_btnAccept;
            this.btnCancel.Text = FilterSalaryChartEmployeeForm_btn_btnCancel;
            this.toolTip1.SetToolTip(this.btnAccept, FilterSalaryChartEmployeeForm_btn_btnAccept_ToolTip);
            this.toolTip1.SetToolTip(this.btnCancel, FilterSalaryChartEmployeeForm_btn_btnCancel_Tooltip);
            this.ultraGroupBox1.Text = FilterSalaryChartEmployeeForm_groupBoxFilterOptions;
            this.neoDatePickerBeginDate.Label = FilterSalaryChartEmployeeForm_lbl_lblBeginDate;
            this.neoDatePickerEndDate.Label = FilterSalaryChartEmployeeForm_lbl_lblEndDate;

            // The window caption stays empty; the localized title is shown by neoTitle1 instead.
            this.Text = "";

            this.neoTitle1.Title = FilterSalaryChartEmployeeForm_title;
            this.neoTitle1.Subtitle = FilterSalaryChartEmployeeForm_subtitle;
        }

        public FilterSalaryChartEmployeeForm()
        {
            Log.Write("FilterSalaryChartEmployeeForm.ctor(): ", Log.DEBUG);
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Runs after InitializeComponent, because it writes to controls created there.
            LoadI18N();

            Icon = Resources._16_FILTER_ICO;

            // Passing the date through its short string drops the time of day. For example, 14:35
            // today becomes 00:00 today, so the default range runs from midnight five years ago to
            // midnight today.
            DateTime now = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            neoDatePickerBeginDate.Value = now.AddYears(-5);
            neoDatePickerEndDate.Value = now;

            //2011-07-26 Cuando salen los DatePicker y aceptan sin modificar nada, hay una excepción porque la fecha por defecto no se ajusta a los límites
            //-> ajustamos límites (se hacen después de dar valor fecha por defecto porque podría ser menor q el mínimo si usuario ha puesto fecha muy antigua
            neoDatePickerBeginDate.MaxDate = Program.MAXDATE;
            neoDatePickerBeginDate.MinDate = Program.MINDATE;
            neoDatePickerEndDate.MaxDate = Program.MAXDATE;
            neoDatePickerEndDate.MinDate = Program.MINDATE;
        }

        /// <summary>
        /// Reads and writes the picker directly, so a caller can preset the range before showing
        /// the dialog and read the chosen value after it closes.
        /// </summary>
        public DateTime BeginDate
        {
            get { return neoDatePickerBeginDate.Value; }
            set { neoDatePickerBeginDate.Value = value; }
        }

        public DateTime EndDate
        {
            get { return neoDatePickerEndDate.Value; }
            set { neoDatePickerEndDate.Value = value; }
        }

        #region User actions

        private void btnAccept_Click(object sender, EventArgs e)
        {
            Log.Write("FilterSalaryChartEmployeeForm.btnAccept_Click:", Log.DEBUG);

            // Only a begin date strictly later than the end date is rejected. Equal dates, such as
            // both at midnight today, pass.
            if (neoDatePickerBeginDate.Value > neoDatePickerEndDate.Value)
            {
                // Shows the localized message and returns, so the dialog stays open for
                // correction.
                NeoMessage.Show(4, Program.AppName, "", FilterSalaryChartEmployeeForm_str_msgEndDateMustBeGreaterBeginDate, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                Log.Write("FilterSalaryChartEmployeeForm.btnAccept_Click: message EndDateMustBeGreaterBeginDate", Log.DEBUG);
                return;
            }

            // Sets OK before closing so the caller can tell an accepted range from a cancelled
            // one.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK, so the caller sees the dialog as not
            // accepted.
            Close();
        }

        #endregion
    }
}
