/*
 * Runs a three-step wizard for one competence and one period (a year). Step one lists employees
 * with a gap and lets the user tick who gets a development plan, step two edits each plan's
 * actions (description and expected results), and step three records follow-up (date, obtained
 * results and level after the plan) and can write that level into the employee's competence
 * profile. Each tab change rebuilds its grid from the database through DAOs, each inside its own
 * NHSession scope. Every grid has a hidden Flag column and a matching modified bool, and
 * btnSave_Click saves only the tab that is selected. Every navigation path (header boxes,
 * Back/Next, period change, closing) calls btnSave_Click first, so edits on the tab being left are
 * offered for saving.
 */
using integradbaccess.util;
using NeoUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Neo.forms.orh.employee;
using Neo.forms.orh.development;
using Neo.forms.application;
using System.Resources;
using System.Reflection;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using ColumnStyle = Infragistics.Win.UltraWinGrid.ColumnStyle;

namespace Neo.forms.orh.Development
{
    public partial class DevelopmentPlanForm : Form
    {
        #region Labels MultiLanguaje
        /// <summary>
        /// Created by InitializeLabels from the resource set named "labels" in the assembly of the
        /// same name; every localized string field below is read from it once, in the constructor.
        /// </summary>
        private ResourceManager rm = null;

        /// <summary>
        /// Column captions for the step-one (gaps) grid, applied as DataColumn captions when
        /// BindGapsGrid builds its table, so they must be loaded before any bind runs.
        /// </summary>
        string DevelopmentPlanForm_gridGaps_column_EMPLOYEE;
        string DevelopmentPlanForm_gridGaps_column_JOB;
        string DevelopmentPlanForm_gridGaps_column_EMPLEVEL;
        string DevelopmentPlanForm_gridGaps_column_JOBLEVEL;
        string DevelopmentPlanForm_gridGaps_column_DEVELOPEMPLOYEE;

        /// <summary>
        /// Captions for the step-two (plan) grid; BindDevelopmentPlanGrid reads them each time it
        /// rebuilds the table.
        /// </summary>
        string DevelopmentPlanForm_gridPlan_column_EMPLOYEE;
        string DevelopmentPlanForm_gridPlan_column_EMPLEVEL;
        string DevelopmentPlanForm_gridPlan_column_JOBLEVEL;
        string DevelopmentPlanForm_gridPlan_column_DATE;
        string DevelopmentPlanForm_gridPlan_column_DESCRIPTION;
        string DevelopmentPlanForm_gridPlan_column_EXPECTEDRESULTS;
        string DevelopmentPlanForm_gridPlan_column_OBTAINEDRESULTS;
        string DevelopmentPlanForm_gridPlan_column_EMPLEVELAFTERPLAN;

        /// <summary>
        /// Message texts for save errors, save confirmation and step-three column captions; the
        /// confirmation text is shown by btnSave_Click and by the closing handler.
        /// </summary>
        string DevelopmentPlanForm_lbl_messageSaveError;
        string DevelopmentPlanForm_lbl_messageConfirmSave;
        string DevelopmentPlanForm_gridPlan_column_JOBNAME;
        string DevelopmentPlanForm_Monitoring_column_DATE;
        string DevelopmentPlanForm_Monitoring_column_DESCRIPTION;
        string DevelopmentPlanForm_Monitoring_column_EMPLEVEL;
        string DevelopmentPlanForm_Monitoring_column_EMPLEVELAFTERPLAN;
        string DevelopmentPlanForm_Monitoring_column_EMPLOYEE;
        string DevelopmentPlanForm_Monitoring_column_EXPECTEDRESULTS;
        string DevelopmentPlanForm_Monitoring_column_JOBLEVEL;
        string DevelopmentPlanForm_Monitoring_column_OBTAINEDRESULTS;
        string DevelopmentPlanForm_Monitoring_column_JOBNAME;
        /// <summary>
        /// Display names for levels 1 to 4; GetLevelName returns them and LoadI18N loads them into
        /// the _levelsNames drop-down list.
        /// </summary>
        string DevelopmentPlanForm_lblLevel_Basic;
        string DevelopmentPlanForm_lblLevel_Medium;
        string DevelopmentPlanForm_lblLevel_Advanced;
        string DevelopmentPlanForm_lblLevel_Expert;
        /// <summary>
        /// Confirmation text shown before rows of the plan grid are flagged for deletion.
        /// </summary>
        string DevelopmentPlanForm_uGrid_confirmDeleteMessage;

        /// <summary>
        /// Header titles and tooltips for the three step boxes and the navigation buttons, plus the
        /// window title prefix and the text and tooltip of the per-row update-profile button in the
        /// monitoring grid.
        /// </summary>
        string DevelopmentPlanForm_lblHeaderSelectEmps_Title;
        string DevelopmentPlanForm_lblHeaderPlan_Title;
        string DevelopmentPlanForm_lblHeaderMonitoring_Title;
        string DevelopmentPlanForm_lblPeriod;
        string DevelopmentPlanForm_lblCompetence;
        string DevelopmentPlanForm_btnSave;
        string DevelopmentPlanForm_btnSave_Tooltip;
        string DevelopmentPlanForm_btnBack;
        string DevelopmentPlanForm_btnBack_Tooltip;
        string DevelopmentPlanForm_btnNext;
        string DevelopmentPlanForm_btnNext_Tooltip;
        string DevelopmentPlanForm_lblTitle;
        string DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip;
        string DevelopmentPlanForm_lblHeaderPlan_Tooltip;
        string DevelopmentPlanForm_lblHeaderMonitoring_Tooltip;
        string DevelopmentPlanForm_btnUpdateProfile;
        string DevelopmentPlanForm_btnUpdateProfile_Tooltip;

        /// <summary>
        /// Texts with placeholders: the delete-actions confirmation has $1 and $2, which
        /// UpdateGapsInfo replaces with the employee and the period, and the update-profile
        /// question has $1, which is replaced with the employee.
        /// </summary>
        string DevelopmentPlanForm_lbl_messageConfirmDeleteActions;
        string DevelopmentPlanForm_messageEnterEmpLevelAfterPlan;
        string DevelopmentPlanForm_messageSureToUpdateProfile;
        string DevelopmentForm_lbl_ChangesSavedOkMessage;
        string DevelopmentPlanForm_lbl_NoEmployeesHasPlan;

        /// <summary>
        /// Looks up each string by a key equal to its field name; ResourceManager.GetString returns
        /// null for a key the resource set lacks, and a null caption or label text then reaches the
        /// controls as is. Must run before LoadI18N and before any Bind method, since both read
        /// these fields.
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws if the assembly cannot be found, so a missing resource assembly
            // stops the constructor here.
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {
                DevelopmentPlanForm_gridGaps_column_EMPLOYEE = rm.GetString("DevelopmentPlanForm_gridGaps_column_EMPLOYEE");
                DevelopmentPlanForm_gridGaps_column_JOB = rm.GetString("DevelopmentPlanForm_gridGaps_column_JOB");
                DevelopmentPlanForm_gridGaps_column_EMPLEVEL = rm.GetString("DevelopmentPlanForm_gridGaps_column_EMPLEVEL");
                DevelopmentPlanForm_gridGaps_column_JOBLEVEL = rm.GetString("DevelopmentPlanForm_gridGaps_column_JOBLEVEL");
                DevelopmentPlanForm_gridGaps_column_DEVELOPEMPLOYEE = rm.GetString("DevelopmentPlanForm_gridGaps_column_DEVELOPEMPLOYEE");
               
                DevelopmentPlanForm_gridPlan_column_EMPLOYEE = rm.GetString("DevelopmentPlanForm_gridPlan_column_EMPLOYEE");
                DevelopmentPlanForm_gridPlan_column_EMPLEVEL = rm.GetString("DevelopmentPlanForm_gridPlan_column_EMPLEVEL");
                DevelopmentPlanForm_gridPlan_column_JOBLEVEL = rm.GetString("DevelopmentPlanForm_gridPlan_column_JOBLEVEL");
                DevelopmentPlanForm_gridPlan_column_DATE = rm.GetString("DevelopmentPlanForm_gridPlan_column_DATE");
                DevelopmentPlanForm_gridPlan_column_DESCRIPTION = rm.GetString("DevelopmentPlanForm_gridPlan_column_DESCRIPTION");
                DevelopmentPlanForm_gridPlan_column_EXPECTEDRESULTS = rm.GetString("DevelopmentPlanForm_gridPlan_column_EXPECTEDRESULTS");
                DevelopmentPlanForm_gridPlan_column_OBTAINEDRESULTS = rm.GetString("DevelopmentPlanForm_gridPlan_column_OBTAINEDRESULTS");
                DevelopmentPlanForm_gridPlan_column_EMPLEVELAFTERPLAN = rm.GetString("DevelopmentPlanForm_gridPlan_column_EMPLEVELAFTERPLAN");
           
                DevelopmentPlanForm_lbl_messageSaveError = rm.GetString("DevelopmentPlanForm_lbl_messageSaveError");
                DevelopmentPlanForm_lbl_messageConfirmSave = rm.GetString("DevelopmentPlanForm_lbl_messageConfirmSave");
                DevelopmentPlanForm_gridPlan_column_JOBNAME = rm.GetString("DevelopmentPlanForm_gridPlan_column_JOBNAME");
                DevelopmentPlanForm_Monitoring_column_DATE = rm.GetString("DevelopmentPlanForm_Monitoring_column_DATE");
                DevelopmentPlanForm_Monitoring_column_DESCRIPTION = rm.GetString("DevelopmentPlanForm_Monitoring_column_DESCRIPTION");
                DevelopmentPlanForm_Monitoring_column_EMPLEVEL = rm.GetString("DevelopmentPlanForm_Monitoring_column_EMPLEVEL");
                DevelopmentPlanForm_Monitoring_column_EMPLEVELAFTERPLAN = rm.GetString("DevelopmentPlanForm_Monitoring_column_EMPLEVELAFTERPLAN");
                DevelopmentPlanForm_Monitoring_column_EMPLOYEE = rm.GetString("DevelopmentPlanForm_Monitoring_column_EMPLOYEE");
                DevelopmentPlanForm_Monitoring_column_EXPECTEDRESULTS = rm.GetString("DevelopmentPlanForm_Monitoring_column_EXPECTEDRESULTS");
                DevelopmentPlanForm_Monitoring_column_JOBLEVEL = rm.GetString("DevelopmentPlanForm_Monitoring_column_JOBLEVEL");
                DevelopmentPlanForm_Monitoring_column_OBTAINEDRESULTS = rm.GetString("DevelopmentPlanForm_Monitoring_column_OBTAINEDRESULTS");
                DevelopmentPlanForm_Monitoring_column_JOBNAME = rm.GetString("DevelopmentPlanForm_Monitoring_column_JOBNAME");
                DevelopmentPlanForm_lblLevel_Basic = rm.GetString("DevelopmentPlanForm_lblLevel_Basic");
                DevelopmentPlanForm_lblLevel_Medium = rm.GetString("DevelopmentPlanForm_lblLevel_Medium");
                DevelopmentPlanForm_lblLevel_Advanced = rm.GetString("DevelopmentPlanForm_lblLevel_Advanced");
                DevelopmentPlanForm_lblLevel_Expert = rm.GetString("DevelopmentPlanForm_lblLevel_Expert");
                DevelopmentPlanForm_uGrid_confirmDeleteMessage = rm.GetString("DevelopmentPlanForm_uGrid_confirmDeleteMessage");
                DevelopmentPlanForm_lblHeaderSelectEmps_Title = rm.GetString("DevelopmentPlanForm_lblHeaderSelectEmps_Title");
                DevelopmentPlanForm_lblHeaderPlan_Title = rm.GetString("DevelopmentPlanForm_lblHeaderPlan_Title");
                DevelopmentPlanForm_lblHeaderMonitoring_Title = rm.GetString("DevelopmentPlanForm_lblHeaderMonitoring_Title");
                DevelopmentPlanForm_lblPeriod = rm.GetString("DevelopmentPlanForm_lblPeriod");
                
                DevelopmentPlanForm_lblCompetence = rm.GetString("DevelopmentPlanForm_lblCompetence");
                DevelopmentPlanForm_btnSave = rm.GetString("DevelopmentPlanForm_btnSave");
                DevelopmentPlanForm_btnSave_Tooltip = rm.GetString("DevelopmentPlanForm_btnSave_Tooltip");
                DevelopmentPlanForm_btnBack = rm.GetString("DevelopmentPlanForm_btnBack");
                DevelopmentPlanForm_btnBack_Tooltip = rm.GetString("DevelopmentPlanForm_btnBack_Tooltip");
                DevelopmentPlanForm_btnNext = rm.GetString("DevelopmentPlanForm_btnNext");
                DevelopmentPlanForm_btnNext_Tooltip = rm.GetString("DevelopmentPlanForm_btnNext_Tooltip");
                DevelopmentPlanForm_lblTitle = rm.GetString("DevelopmentPlanForm_lblTitle");
                DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip = rm.GetString("DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip");
                DevelopmentPlanForm_lblHeaderPlan_Tooltip = rm.GetString("DevelopmentPlanForm_lblHeaderPlan_Tooltip");
                DevelopmentPlanForm_lblHeaderMonitoring_Tooltip = rm.GetString("DevelopmentPlanForm_lblHeaderMonitoring_Tooltip");
                DevelopmentPlanForm_btnUpdateProfile = rm.GetString("DevelopmentPlanForm_btnUpdateProfile");
                DevelopmentPlanForm_btnUpdateProfile_Tooltip = rm.GetString("DevelopmentPlanForm_btnUpdateProfile_Tooltip");

                DevelopmentPlanForm_lbl_messageConfirmDeleteActions = rm.GetString("DevelopmentPlanForm_lbl_messageConfirmDeleteActions");
                DevelopmentPlanForm_messageEnterEmpLevelAfterPlan = rm.GetString("DevelopmentPlanForm_messageEnterEmpLevelAfterPlan");
                DevelopmentPlanForm_messageSureToUpdateProfile = rm.GetString("DevelopmentPlanForm_messageSureToUpdateProfile");
                DevelopmentForm_lbl_ChangesSavedOkMessage = rm.GetString("DevelopmentForm_lbl_ChangesSavedOkMessage");
                DevelopmentPlanForm_lbl_NoEmployeesHasPlan = rm.GetString("DevelopmentPlanForm_lbl_NoEmployeesHasPlan");
            }

        }

        /// <summary>
        /// Replaces the designer's placeholder texts with the localized strings and attaches the
        /// tooltips. Called once, from the constructor, right after InitializeLabels.
        /// </summary>
        private void LoadI18N()
        {
            this.lblHeaderSelectEmps_Title.Text = DevelopmentPlanForm_lblHeaderSelectEmps_Title;
            this.lblHeaderPlan_Title.Text = DevelopmentPlanForm_lblHeaderPlan_Title;
            this.lblHeaderMonitoring_Title.Text = DevelopmentPlanForm_lblHeaderMonitoring_Title;
            this.lblPeriod.Text = DevelopmentPlanForm_lblPeriod;
            this.lblCompetence.Text = DevelopmentPlanForm_lblCompetence;
            this.btnSave.Text = DevelopmentPlanForm_btnSave;
            this.btnBack.Text = DevelopmentPlanForm_btnBack;
            this.btnNext.Text = DevelopmentPlanForm_btnNext;

            // Tooltips go on the navigation buttons here; the per-step ones follow.
            toolTip1.SetToolTip(this.btnBack, DevelopmentPlanForm_btnBack_Tooltip);
            toolTip1.SetToolTip(this.btnNext, DevelopmentPlanForm_btnNext_Tooltip);
            toolTip1.SetToolTip(this.btnSave, DevelopmentPlanForm_btnSave_Tooltip);


            // Each header tooltip is set on the group box and on both labels inside it, because
            // the labels cover most of the box and would otherwise hide the box's tooltip; the
            // same click and hover handlers are wired to all three controls in the designer.
            toolTip1.SetToolTip(this.ultraGroupBoxHeaderSelectEmps, DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderSelectEmps_Number, DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderSelectEmps_Title, DevelopmentPlanForm_lblHeaderSelectEmps_Tooltip);

            toolTip1.SetToolTip(this.ultraGroupBoxHeaderPlan, DevelopmentPlanForm_lblHeaderPlan_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderPlan_Number, DevelopmentPlanForm_lblHeaderPlan_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderPlan_Title, DevelopmentPlanForm_lblHeaderPlan_Tooltip);

            toolTip1.SetToolTip(this.ultraGroupBoxHeaderMonitoring, DevelopmentPlanForm_lblHeaderMonitoring_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderMonitoring_Number, DevelopmentPlanForm_lblHeaderMonitoring_Tooltip);
            toolTip1.SetToolTip(this.lblHeaderMonitoring_Title, DevelopmentPlanForm_lblHeaderMonitoring_Tooltip);
            
            // Grid headers repeat the step title with its number, so "1. " plus the step-one title
            // labels the gaps grid.
            neoUltraGridGaps.HeaderLabel = "1. " + DevelopmentPlanForm_lblHeaderSelectEmps_Title;
            neoUltraGridDevelopmentPlan.HeaderLabel = "2. " + DevelopmentPlanForm_lblHeaderPlan_Title;
            neoUltraGridMonitoring.HeaderLabel = "3. " + DevelopmentPlanForm_lblHeaderMonitoring_Title;

            // Fills the value list that maps stored integer levels to names, used as the drop-down
            // of the EmpLevelAfterPlan column in the monitoring grid. Key 0 maps to a single space
            // so an unset level shows blank. Only the constructor calls LoadI18N; a second call
            // would add each key again.
            this._levelsNames.ValueListItems.Add(1, DevelopmentPlanForm_lblLevel_Basic);
            this._levelsNames.ValueListItems.Add(2, DevelopmentPlanForm_lblLevel_Medium);
            this._levelsNames.ValueListItems.Add(3, DevelopmentPlanForm_lblLevel_Advanced);
            this._levelsNames.ValueListItems.Add(4, DevelopmentPlanForm_lblLevel_Expert);
            this._levelsNames.ValueListItems.Add(0, " ");

        }




        #endregion

        #region Global Variables
        /// <summary>
        /// Chooses which band of employee levels the DAO queries consider. Each Bind method maps it
        /// to a number passed to the DAO: NoFilter to -1, Filter_Basic_Medium to 1, Filter_Advanced
        /// to 3, Filter_Expert to 4.
        /// </summary>
        public enum filterType
        {
            NoFilter = 0,
            Filter_Basic_Medium,
            Filter_Advanced,
            Filter_Expert
        }

        /// <summary>
        /// Colours for the selected step header; the orange matches the colour the designer gives
        /// the step-one box, so the first step looks selected before any click.
        /// </summary>
        private Color _selectedHeaderColor = Color.FromArgb(247, 162, 55);
        private Color _selectedHeaderLabelColor = Color.Black;

        /// <summary>
        /// Colours for headers that are not selected, applied by the two Deselect helpers before
        /// the chosen header is recoloured.
        /// </summary>
        private Color _notSelectedHeaderColor = Color.SteelBlue;
        private Color _notSelectedHeaderLabelColor = Color.WhiteSmoke;


        /// <summary>
        /// Set once by the constructor and read by every bind.
        /// </summary>
        private filterType _filterType;
        /// <summary>
        /// Competence whose plans the form shows; passed to every DAO call and used when building
        /// new plan, historic and profile records.
        /// </summary>
        private int _compID;
        /// <summary>
        /// Re-entry guard for the gaps grid's cell-update handler: the handler writes the Flag cell
        /// itself, which raises the same event again.
        /// </summary>
        private bool _settingGapsInfo;
        /// <summary>
        /// True once any check box in the gaps grid has been changed since the last bind;
        /// btnSave_Click and the closing handler ask to save only when it is set.
        /// </summary>
        private bool _gapsInfoModified;
        /// <summary>
        /// Guard for the plan grid. The add and delete handlers also set it while they write cells,
        /// so their writes do not mark rows as "U".
        /// </summary>
        private bool _settingGridPlanInfo;
        /// <summary>
        /// True after any edit, add or delete in the plan grid since the last bind.
        /// </summary>
        private bool _gridPlanInfoModified;
        /// <summary>
        /// Guard for the monitoring grid's cell-update handler.
        /// </summary>
        private bool _settingGridMonitoringInfo;
        /// <summary>
        /// True after Date, ObtainedResults or EmpLevelAfterPlan has been edited in the monitoring
        /// grid since the last bind.
        /// </summary>
        private bool _gridMonitoringInfoModified;
        /// <summary>
        /// Index of the last accepted period. It stays -1 until the first selection, so the first
        /// SelectedIndexChanged, raised from BindCmbPeriods, does not try to save for a previous
        /// period.
        /// </summary>
        private int _periodIndex = -1;
        /// <summary>
        /// Set while cmPeriod_SelectedIndexChanged moves the combo back to the old period and
        /// forward again, so those two index changes are ignored.
        /// </summary>
        private bool _restoringPeriod;
        /// <summary>
        /// Integer-keyed value list of level names, filled by LoadI18N and attached to the
        /// monitoring grid's EmpLevelAfterPlan column.
        /// </summary>
        private Infragistics.Win.ValueList _levelsNames = new Infragistics.Win.ValueList();



        #endregion

        #region Constructors
        /// <summary>
        /// The order of steps matters: controls must exist before the labels are applied, and
        /// labels must be loaded before BindCmbPeriods. That call selects the current year, which
        /// raises cmPeriod_SelectedIndexChanged, and that handler performs the first bind of the
        /// step-one grid.
        /// </summary>
        public DevelopmentPlanForm(int compID, filterType filter)
        {
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // Stored before BindCmbPeriods, because the period handler it triggers binds grids
            // that read both fields.
            _filterType = filter;
            _compID = compID;
            // Advances the shared progress bar while the form loads; each Bind method later drives
            // it again from 0.45 up to 1.0.
            Program.SetProgressBarValue(0.15);

            // The session scope is disposed at the end of the using block; the competence is
            // loaded only to show its name in the header and in the window title.
            using (new IntegraDBAccess.Core.NHSession())
            {
                Orh_Com_Competence c = new Orh_Com_CompetenceDao().Load(_compID);
                labelCompetenceName.Text = c.Name;
            }
            Program.SetProgressBarValue(0.25);

            // Must come last among the data steps, since selecting a period binds the step-one
            // grid.
            BindCmbPeriods();

            this.Icon = Properties.Resources._16_AWARD_ICO;
            // Window title is the localized title, a colon and the competence name read back from
            // the header label.
            this.Text = DevelopmentPlanForm_lblTitle + ": " + labelCompetenceName.Text;
        }
        /// <summary>
        /// Fills the period combo with boxed ints, so other methods can cast SelectedItem straight
        /// to int. Order: next year, if no plan is stored for it, then the current year, if none is
        /// stored, then every stored period in DAO order. Example with current year Y and stored
        /// periods {Y-1, Y}: the items are Y+1, Y-1, Y, and index 2 is selected.
        /// </summary>
        private void BindCmbPeriods()
        {
            List<int> periods;
            using (new NHSession())
            {
                // getPeriods returns the years that already have plans; the two checks keep the
                // current and the next year selectable even before any plan exists for them,
                // without listing a year twice.
                periods = new Orh_Dev_DevelopmentPlanDalbetroDao().getPeriods();
                if (!periods.Contains(DateTime.Now.Year + 1))
                    cmbPeriod.Items.Add(DateTime.Now.Year + 1);
                if (!periods.Contains(DateTime.Now.Year))
                    cmbPeriod.Items.Add(DateTime.Now.Year);
            }
            // Runs after the session is closed; it only reads the list already returned.
            foreach (int p in periods)
                cmbPeriod.Items.Add(p);

            // The current year is always in the list by now, so the search always finds it; the
            // default of 0 is never used.
            int index = 0;
            for (int i = 0; i < cmbPeriod.Items.Count; i++)
                if (cmbPeriod.Items[i].ToString() == DateTime.Now.Year.ToString())
                {
                    index = i;
                    break;
                }
            // Moving the index away from -1 raises SelectedIndexChanged, which binds step one.
            cmbPeriod.SelectedIndex = index;
        }
        #endregion

        /// <summary>
        /// Builds the step-one table of employees for the competence and the selected period, one
        /// row per employee. For a past period it merges stored plans with historic records. For
        /// the current or next year it merges stored plans with the live gap query. Plan rows come
        /// first and start checked, and the other source only adds employees not already listed.
        /// Clears _gapsInfoModified because the grid now matches the database.
        /// </summary>
        private void BindGapsGrid()
        {
            Program.SetProgressBarValue(0.45);

            _gapsInfoModified = false;

            // Every enum value assigns a level, so the DAO always gets a number; -1 stands for no
            // filter.
            int? filterLevel = null;
            switch (_filterType)
            {
                case filterType.NoFilter:
                    filterLevel = -1;
                    break;
                case filterType.Filter_Basic_Medium:
                    filterLevel = 1;
                    break;
                case filterType.Filter_Advanced:
                    filterLevel = 3;
                    break;
                case filterType.Filter_Expert:
                    filterLevel = 4;
                    break;
            }

            // Hidden columns keep the IDs and numeric levels that SaveHistoric and UpdateGapsInfo
            // need; visible columns hold display text. The widths array below depends on this
            // column order.
            DataTable table = new DataTable();
            // datos no visibles
            DataColumn column = new DataColumn();
            column.ColumnName = "EmpID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "PlanID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "JobID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "EmpLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevel";
            table.Columns.Add(column);

            //datos visibles
            column = new DataColumn();
            // Change marker read by UpdateGapsInfo: "" means unchanged and "U" means the check box
            // was changed. Rows from a past period leave it unset, but their check box is
            // read-only, so they never get flagged.
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Employee";
            column.Caption = DevelopmentPlanForm_gridGaps_column_EMPLOYEE;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelName";
            column.Caption = DevelopmentPlanForm_gridGaps_column_EMPLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevelName";
            column.Caption = DevelopmentPlanForm_gridGaps_column_JOBLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Job";
            column.Caption = DevelopmentPlanForm_gridGaps_column_JOB;
            table.Columns.Add(column);

            // Typed Boolean, unlike the other columns, which default to string. The grid draws it
            // as a check box, and SaveHistoric and UpdateGapsInfo cast its value with (bool).
            column = new DataColumn();
            column.Caption = DevelopmentPlanForm_gridGaps_column_DEVELOPEMPLOYEE;
            column.ColumnName = "CheckBox";
            column.DataType = typeof(Boolean);
            table.Columns.Add(column);
            
            column = new DataColumn();
            Program.SetProgressBarValue(0.65);

            // A period before the current year is read-only history: stored plans plus the
            // historic records of employees who were listed but not selected.
            if ((int)cmbPeriod.SelectedItem < DateTime.Now.Year)
            {
                List<Orh_Dev_DevelopmentPlanDalbetroHistoric> plans = new List<Orh_Dev_DevelopmentPlanDalbetroHistoric>();
                List<Orh_Dev_DevelopmentPlanDalbetro> plansA = new List<Orh_Dev_DevelopmentPlanDalbetro>();

                using (new NHSession())
                {
                    plans = new Orh_Dev_DevelopmentPlanDalbetroHistoricDao().ListByPeriodByCompetence((int)cmbPeriod.SelectedItem, this._compID);
                    plansA = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriodByCompetence((int)cmbPeriod.SelectedItem, this._compID);
                }
                
                // An employee can have several plan actions for one period, one record each, so
                // employee IDs already added are tracked to keep one row per employee.
                List<int> idsInBD = new List<int>(); ;
                foreach (Orh_Dev_DevelopmentPlanDalbetro pa in plansA)
                {
                    // A row that fails the check is never added and is simply discarded.
                    DataRow row2 = table.NewRow();
                    if (!idsInBD.Contains(pa.Employee.ID))
                    {
                        row2["PlanID"] = pa.ID;
                        row2["EmpID"] = pa.Employee.ID;
                        row2["Employee"] = pa.Employee.Surname + ", " + pa.Employee.Name;
                        row2["Job"] = pa.JobName;
                        row2["EmpLevel"] = pa.EmpLevel;
                        row2["JobLevel"] = pa.JobLevel;
                        row2["EmpLevelName"] = GetLevelName(Convert.ToInt32(pa.EmpLevel));
                        row2["JobLevelName"] = GetLevelName(Convert.ToInt32(pa.JobLevel));
                        // A stored plan means the employee was selected, so the box starts
                        // checked.
                        row2["CheckBox"] = true;
                        table.Rows.Add(row2);
                        idsInBD.Add(pa.Employee.ID);
                    }
                }

                // Historic rows cover employees who have no stored plan for that period.
                // SaveHistoric writes only unchecked employees, so their stored Develop value is
                // normally false.
                foreach (Orh_Dev_DevelopmentPlanDalbetroHistoric p in plans)
                {
                    if (!idsInBD.Contains(p.Employee.ID))
                    {
                        DataRow row = table.NewRow();
                        row["PlanID"] = p.ID;
                        row["EmpID"] = p.Employee.ID;
                        row["Employee"] = p.Employee.Surname + ", " + p.Employee.Name;
                        row["Job"] = p.JobName;
                        row["EmpLevel"] = p.EmpLevel;
                        row["JobLevel"] = p.JobLevel;
                        row["EmpLevelName"] = GetLevelName(Convert.ToInt32(p.EmpLevel));
                        row["JobLevelName"] = GetLevelName(Convert.ToInt32(p.JobLevel));
                        row["CheckBox"] = p.Develop;
                        table.Rows.Add(row);
                    }
                }

            }
            else
            {
                // Current or next year: the gap query lists employees whose level for the
                // competence falls short, limited by filterLevel, and the stored plans for the
                // period are listed first.
                DataTable plansHists = new DataTable();
                List<Orh_Dev_DevelopmentPlanDalbetro> plans = new List<Orh_Dev_DevelopmentPlanDalbetro>();

                using (new NHSession())
                {

                    // The returned table is expected to have EmpID, JobID, EmpSurname, EmpName,
                    // JobName, EmpLevelFloat and JobLevel columns; all of them are read below by
                    // name.
                    plansHists = new R_Employee_CompetenceDao().
                                    ListEmpsWithGapsByCompID(this._compID, filterLevel);
                    plans = new Orh_Dev_DevelopmentPlanDalbetroDao().
                            ListByPeriodByCompetence((int)cmbPeriod.SelectedItem, this._compID);
                }

                List<int> idsInBD = new List<int>(); ;
                foreach (Orh_Dev_DevelopmentPlanDalbetro pa in plans)
                {
                    DataRow row2 = table.NewRow();
                    if (!idsInBD.Contains(pa.Employee.ID))
                    {
                        row2["PlanID"] = pa.ID;
                        row2["EmpID"] = pa.Employee.ID;
                        // Plan rows have no job ID and get -1; only rows from the gap query carry
                        // a real JobID.
                        row2["JobID"] = -1;
                        row2["Employee"] = pa.Employee.Surname + ", " + pa.Employee.Name;
                        row2["Job"] = "";
                        row2["EmpLevel"] = pa.EmpLevel;
                        row2["JobLevel"] = pa.JobLevel;
                        row2["EmpLevelName"] = GetLevelName(Convert.ToInt32(pa.EmpLevel));
                        row2["JobLevelName"] = GetLevelName(Convert.ToInt32(pa.JobLevel));
                        row2["CheckBox"] = true;
                        // Overwrites the empty Job set above with the job name stored on the plan.
                        row2["Job"] = pa.JobName;
                        // An empty Flag is what lets the cell-update handler mark the row on its
                        // first change.
                        row2["Flag"] = "";
                        table.Rows.Add(row2);
                        idsInBD.Add(pa.Employee.ID);
                    }
                }

                foreach (DataRow row in plansHists.Rows)
                {
                    // Employees that already have a plan row are skipped, so each employee appears
                    // once, with the plan's data.
                    if (!idsInBD.Contains(Convert.ToInt32(row["EmpID"])))
                    {
                        DataRow row2 = table.NewRow();
                        // A PlanID of 0 means no plan is stored yet. Because the column is
                        // string-typed, UpdateGapsInfo compares against "0" to choose between
                        // insert and delete.
                        row2["PlanID"] = 0;
                        row2["EmpID"] = row["EmpID"];
                        row2["JobID"] = row["JobID"];
                        row2["Employee"] = row["EmpSurname"] + ", " + row["EmpName"];
                        row2["Job"] = row["JobName"];
                        row2["EmpLevel"] = row["EmpLevelFloat"];
                        row2["JobLevel"] = row["JobLevel"];
                        row2["EmpLevelName"] = GetLevelName(Convert.ToInt32(row["EmpLevelFloat"]));
                        // Unchecked: having a gap does not give the employee a plan until the user
                        // ticks the box.
                        row2["CheckBox"] = false;
                        row2["JobLevelName"] = GetLevelName(Convert.ToInt32(row["JobLevel"]));
                        row2["Flag"] = "";
                        table.Rows.Add(row2);
                    }
                }
            }
            Program.SetProgressBarValue(0.75);

            // The columns can be configured only after the table is bound, since Column() looks
            // them up in the bound layout.
            neoUltraGridGaps.DataSource = table;
            neoUltraGridGaps.UsePercentualWidths = true;

            neoUltraGridGaps.Column("EmpID").Hidden = true;
            neoUltraGridGaps.Column("Flag").Hidden = true;
            neoUltraGridGaps.Column("JobID").Hidden = true;
            neoUltraGridGaps.Column("PlanID").Hidden = true;
            neoUltraGridGaps.Column("EmpLevel").Hidden = true;
            neoUltraGridGaps.Column("JobLevel").Hidden = true;

            // One width per table column in order: the six hidden columns get 0, Employee,
            // EmpLevelName, JobLevelName and Job get 20, and CheckBox gets 13. These are treated
            // as percentages because UsePercentualWidths is on. Adding or reordering table columns
            // requires changing this array.
            int[] widths = { 0, 0, 0, 0, 0,0, 20, 20, 20, 20, 13 };

            neoUltraGridGaps.ColumnWidths = widths;
            this.neoUltraGridGaps.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            neoUltraGridGaps.Column("CheckBox").Style = ColumnStyle.CheckBox;

            // Every column is locked first; only the check box is unlocked again below, and only
            // for periods that can still be edited.
            Infragistics.Win.UltraWinGrid.ColumnEnumerator columnsEnum = this.neoUltraGridGaps.Grid.DisplayLayout.Bands[0].Columns.GetEnumerator();
            UltraGridColumn column1;
            while (columnsEnum.MoveNext())
            {
                column1 = columnsEnum.Current;
                column1.CellActivation = Activation.NoEdit;
            }

            // Only the current and the next year can be edited, so past periods stay view-only.
            if ((int)cmbPeriod.SelectedItem == DateTime.Now.Year || (int)cmbPeriod.SelectedItem == DateTime.Now.Year + 1)
            {
                neoUltraGridGaps.Column("CheckBox").CellActivation = Activation.AllowEdit;
            }


            // Sorts by employee name ascending, without grouping.
            this.neoUltraGridGaps.Grid.DisplayLayout.Bands[0].SortedColumns.Add("Employee", false, false);
            neoUltraGridGaps.SetFilteredColumns(new string[] { "Employee" }, false);
            Program.SetProgressBarValue(0.9);

            Program.SetProgressBarValue(0.95);

            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Turns a numeric level into its localized name: 1 Basic, 2 Medium, 3 Advanced, 4 Expert.
        /// Every other value, including 0 and the -1 job level, returns an empty string. It returns
        /// null names if called before InitializeLabels.
        /// </summary>
        private string GetLevelName(int level)
        {
            switch (level)
            {
               
                case 1: return DevelopmentPlanForm_lblLevel_Basic;
                case 2: return DevelopmentPlanForm_lblLevel_Medium;
                case 3: return DevelopmentPlanForm_lblLevel_Advanced;
                case 4: return DevelopmentPlanForm_lblLevel_Expert;
                  
                default: return "";
            }
        }

        /// <summary>
        /// Builds step two: one row per stored plan action (description plus expected results) for
        /// the competence, period and filter level, so an employee with three actions gets three
        /// rows. Only Description and ExpectedResults are editable; adding and deleting go through
        /// the grid's add and delete events. Clears _gridPlanInfoModified because the grid now
        /// matches the database.
        /// </summary>
        private void BindDevelopmentPlanGrid()
        {
            _gridPlanInfoModified = false;
            Program.SetProgressBarValue(0.45);

            // Same enum-to-level mapping as BindGapsGrid; -1 means no filter.
            int level = 0;
            switch (_filterType)
            {
                case filterType.NoFilter:
                    level = -1;
                    break;
                case filterType.Filter_Basic_Medium:
                    level = 1;
                    break;
                case filterType.Filter_Advanced:
                    level = 3;
                    break;
                case filterType.Filter_Expert:
                    level = 4;
                    break;
            }
            DataTable resultTable = new DataTable();

            using (new NHSession())
            {
                // This query takes the competence first and the period second, the reverse of
                // ListByPeriodByCompetence. The same query feeds the monitoring grid.
                resultTable = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriodByFilterJob(this._compID, (int)cmbPeriod.SelectedItem, level);
            }
            Program.SetProgressBarValue(0.65);

            DataTable table = new DataTable();
            // datos no visibles
            DataColumn column = new DataColumn();
            column.ColumnName = "EmpID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "PlanID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "Employee";
            column.Caption = DevelopmentPlanForm_gridPlan_column_EMPLOYEE;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobName";
            column.Caption = DevelopmentPlanForm_gridPlan_column_JOBNAME;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelName";
            column.Caption = DevelopmentPlanForm_gridPlan_column_EMPLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevelName";
            column.Caption = DevelopmentPlanForm_gridPlan_column_JOBLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Description";
            column.Caption = DevelopmentPlanForm_gridPlan_column_DESCRIPTION;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ExpectedResults";
            column.Caption = DevelopmentPlanForm_gridPlan_column_EXPECTEDRESULTS;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            table.Columns.Add(column);

            // Every row starts with an empty Flag, so its first text edit marks it "U"; rows added
            // later are marked "A" instead.
            foreach (DataRow row2 in resultTable.Rows)
            {
                DataRow row = table.NewRow();
                row["PlanID"] = row2["PlanID"];
                row["EmpID"] = row2["EmpID"];
                row["Employee"] = row2["EmpSurname"] + ", " + row2["EmpName"];
                row["JobName"] = row2["JobName"];
                row["EmpLevel"] = row2["EmpLevel"];
                row["JobLevel"] = row2["JobLevel"];
                row["EmpLevelName"] = GetLevelName(Convert.ToInt32(row2["EmpLevel"]));
                row["JobLevelName"] = GetLevelName(Convert.ToInt32(row2["JobLevel"]));
                row["Description"] = row2["Description"];
                row["ExpectedResults"] = row2["ExpectedResults"];
                row["Flag"] = "";
                table.Rows.Add(row);
            }
            Program.SetProgressBarValue(0.75);

            neoUltraGridDevelopmentPlan.DataSource = table;
            // Fixed pixel widths are used here instead of the percentages used on the gaps grid.
            neoUltraGridDevelopmentPlan.UsePercentualWidths = false;
            neoUltraGridDevelopmentPlan.AutoResizeColumns = false;

            this.neoUltraGridDevelopmentPlan.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;
            
            neoUltraGridDevelopmentPlan.Column("EmpID").Hidden = true;
            neoUltraGridDevelopmentPlan.Column("PlanID").Hidden = true;
            neoUltraGridDevelopmentPlan.Column("Flag").Hidden = true;
            neoUltraGridDevelopmentPlan.Column("JobLevel").Hidden = true;
            neoUltraGridDevelopmentPlan.Column("EmpLevel").Hidden = true;

            neoUltraGridDevelopmentPlan.Column("Employee").Width = 180;
            neoUltraGridDevelopmentPlan.Column("EmpLevelName").Width = 120;
            neoUltraGridDevelopmentPlan.Column("JobLevelName").Width = 120;
            neoUltraGridDevelopmentPlan.Column("JobName").Width = 120;
            neoUltraGridDevelopmentPlan.Column("Description").Width = 220;
            neoUltraGridDevelopmentPlan.Column("ExpectedResults").Width = 220;
            // Employee, level and job columns are locked; the two text columns stay editable.
            neoUltraGridDevelopmentPlan.Column("Employee").CellActivation = Activation.NoEdit;
            neoUltraGridDevelopmentPlan.Column("EmpLevelName").CellActivation = Activation.NoEdit;
            neoUltraGridDevelopmentPlan.Column("JobLevelName").CellActivation = Activation.NoEdit;
            neoUltraGridDevelopmentPlan.Column("JobName").CellActivation = Activation.NoEdit;
            
            // Multiline cells with automatic row height let long action texts wrap.
            neoUltraGridDevelopmentPlan.SetMultilineColumns(new String[] { "Description", "ExpectedResults" }, (int)RowSizing.AutoFixed);
            neoUltraGridDevelopmentPlan.SetFilteredColumns(new string[] { "Employee", "Description", "ExpectedResults" }, false);
            this.neoUltraGridDevelopmentPlan.Grid.DisplayLayout.UseFixedHeaders = true;

            neoUltraGridDevelopmentPlan.SetFilteredColumns(new string[] { "Employee", "Description", "ExpectedResults" }, false);
            Program.SetProgressBarValue(0.9);

            Program.SetProgressBarValue(0.95);

            Program.SetProgressBarValue(1.0);
        }

        /// <summary>
        /// Builds step three from the same query as step two, adding Date, ObtainedResults,
        /// EmpLevelAfterPlan and an UpdateProfile button column. Only the three follow-up columns
        /// are editable, and this grid has no add or delete handling. Clears
        /// _gridMonitoringInfoModified because the grid now matches the database.
        /// </summary>
        private void BindMonitoringGrid()
        {
            _gridMonitoringInfoModified = false;
            int level = 0;

            Program.SetProgressBarValue(0.45);
            switch (_filterType)
            {
                case filterType.NoFilter:
                    level = -1;
                    break;
                case filterType.Filter_Basic_Medium:
                    level = 1;
                    break;
                case filterType.Filter_Advanced:
                    level = 3;
                    break;
                case filterType.Filter_Expert:
                    level = 4;
                    break;
            }
            DataTable resultTable = new DataTable();
            using (new NHSession())
            {

                resultTable = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByPeriodByFilterJob(this._compID, (int)cmbPeriod.SelectedItem, level);
            }
            Program.SetProgressBarValue(0.65);

            DataTable table = new DataTable();
            // datos no visibles
            DataColumn column = new DataColumn();
            column.ColumnName = "EmpID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "PlanID";
            table.Columns.Add(column);

            column = new DataColumn();
            column = new DataColumn();
            column.ColumnName = "Employee";
            column.Caption = DevelopmentPlanForm_Monitoring_column_EMPLOYEE;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobName";
            column.Caption = DevelopmentPlanForm_Monitoring_column_JOBNAME;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevel";
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "EmpLevelName";
            column.Caption = DevelopmentPlanForm_Monitoring_column_EMPLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "JobLevelName";
            column.Caption = DevelopmentPlanForm_Monitoring_column_JOBLEVEL;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Description";
            column.Caption = DevelopmentPlanForm_Monitoring_column_DESCRIPTION;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ExpectedResults";
            column.Caption = DevelopmentPlanForm_Monitoring_column_EXPECTEDRESULTS;
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Date";
            column.Caption = DevelopmentPlanForm_Monitoring_column_DATE;
            // Typed DateTime so the drop-down calendar works and a missing date stays DBNull;
            // UpdateGridMonitoringInfo turns DBNull into a null Date.
            column.DataType = Type.GetType("System.DateTime");
            table.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "ObtainedResults";
            column.Caption = DevelopmentPlanForm_Monitoring_column_OBTAINEDRESULTS;
            table.Columns.Add(column);

            // Holds the stored level after the plan; the drop-down set below shows it through
            // _levelsNames.
            column = new DataColumn();
            column.Caption = DevelopmentPlanForm_Monitoring_column_EMPLEVELAFTERPLAN;
          
            column.ColumnName = "EmpLevelAfterPlan";
            table.Columns.Add(column);

            // Not filled from the database: neoUltraGridMonitoring_initializeRowEvent writes the
            // button text into this cell for each row.
            column = new DataColumn();
            column.ColumnName = "UpdateProfile";
            column.Caption = "";
            table.Columns.Add(column); 
            
            column = new DataColumn();
            column.ColumnName = "Flag";
            column.Caption = "Flag";
            table.Columns.Add(column);

            foreach (DataRow row2 in resultTable.Rows)
            {
                DataRow row = table.NewRow();
                row["PlanID"] = row2["PlanID"];
                row["EmpID"] = row2["EmpID"];
                row["Employee"] = row2["EmpSurname"] + ", " + row2["EmpName"];
                row["JobName"] = row2["JobName"];
                row["EmpLevel"] = row2["EmpLevel"];
                row["JobLevel"] = row2["JobLevel"];
                row["EmpLevelName"] = GetLevelName(Convert.ToInt32(row2["EmpLevel"]));
                row["JobLevelName"] = GetLevelName(Convert.ToInt32(row2["JobLevel"]));
                row["Description"] = row2["Description"];
                row["ExpectedResults"] = row2["ExpectedResults"];
                row["Date"] = row2["Date"];
                row["ObtainedResults"] = row2["ObtainedResults"];
                // Copied raw; UpdateGridMonitoringInfo parses it back to an int when saving.
                row["EmpLevelAfterPlan"] = row2["EmpLevelAfterPlan"];
                row["Flag"] = "";
                table.Rows.Add(row);
            }
            Program.SetProgressBarValue(0.75);

            neoUltraGridMonitoring.DataSource = table;

            neoUltraGridMonitoring.UsePercentualWidths = false;
            neoUltraGridMonitoring.AutoResizeColumns = false;

            this.neoUltraGridMonitoring.Grid.DisplayLayout.AutoFitStyle = AutoFitStyle.ExtendLastColumn;

            neoUltraGridMonitoring.Column("EmpID").Hidden = true;
            neoUltraGridMonitoring.Column("PlanID").Hidden = true;
            neoUltraGridMonitoring.Column("Flag").Hidden = true;
            neoUltraGridMonitoring.Column("EmpLevel").Hidden = true;
            neoUltraGridMonitoring.Column("JobLevel").Hidden = true;

            neoUltraGridMonitoring.Column("Employee").Width = 180;
            neoUltraGridMonitoring.Column("EmpLevelName").Width = 120;
            neoUltraGridMonitoring.Column("JobLevelName").Width = 120;
            neoUltraGridMonitoring.Column("Date").Width = 180;
            neoUltraGridMonitoring.Column("Description").Width = 220;
            neoUltraGridMonitoring.Column("ExpectedResults").Width = 220;
            neoUltraGridMonitoring.Column("ObtainedResults").Width = 220;
            neoUltraGridMonitoring.Column("EmpLevelAfterPlan").Width = 180;
            neoUltraGridMonitoring.Column("JobName").Width = 180;
            neoUltraGridMonitoring.Column("UpdateProfile").Width = 100;
            neoUltraGridMonitoring.Column("UpdateProfile").MinWidth = 100;
            neoUltraGridMonitoring.Column("UpdateProfile").MaxWidth = 100;

            neoUltraGridMonitoring.Column("Employee").CellActivation = Activation.NoEdit;
            neoUltraGridMonitoring.Column("EmpLevelName").CellActivation = Activation.NoEdit;
            neoUltraGridMonitoring.Column("JobLevelName").CellActivation = Activation.NoEdit;
            neoUltraGridMonitoring.Column("JobName").CellActivation = Activation.NoEdit;
            neoUltraGridMonitoring.Column("Description").CellActivation = Activation.NoEdit;
            neoUltraGridMonitoring.Column("ExpectedResults").CellActivation = Activation.NoEdit;
            
            // A drop-down list limits the level to the _levelsNames entries 0 to 4, so
            // UpdateGridMonitoringInfo only has to treat 0 as no level.
            neoUltraGridMonitoring.SetColumnsStyle(new String[] { "EmpLevelAfterPlan" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList);
            neoUltraGridMonitoring.SetColumnsValueList(new String[] { "EmpLevelAfterPlan" }, _levelsNames);
            
            // Limits the dates the calendar accepts to the application-wide range in Program.
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["Date"].MaxValue = Program.MAXDATE;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["Date"].MinValue = Program.MINDATE;

            neoUltraGridMonitoring.SetMultilineColumns(new String[] { "Description", "ExpectedResults", "ObtainedResults" }, (int)RowSizing.AutoFixed);
            this.neoUltraGridMonitoring.Grid.DisplayLayout.UseFixedHeaders = true;

            neoUltraGridMonitoring.SetColumnsStyle(new String[] { "Date" }, Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownCalendar);

            neoUltraGridMonitoring.SetFilteredColumns(new string[] { "Employee", "Description", "ExpectedResults", "ObtainedResults", "EmpLevelAfterPlan", "UpdateProfile" }, false);
            // Turns UpdateProfile into an always-visible button with an icon; clicks reach
            // neoUltraGridMonitoring_clickCellButtonEvent.
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Style = ColumnStyle.Button;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].ButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.Image = Properties.Resources._16_USER_BLUE_ARROW;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor = Color.White;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].CellButtonAppearance.BackColor2 = Color.WhiteSmoke;
            this.neoUltraGridMonitoring.Grid.DisplayLayout.Bands[0].Columns["UpdateProfile"].Header.FixedHeaderIndicator = FixedHeaderIndicator.Button;

            neoUltraGridMonitoring.SetMultilineColumns(new String[] { "Description", "ExpectedResults", "ObtainedResults" }, (int)RowSizing.AutoFixed);

            Program.SetProgressBarValue(0.9);

            Program.SetProgressBarValue(0.95);

            Program.SetProgressBarValue(1.0);

        }

        /// <summary>
        /// Works out how far a period's plans have got. A plan with a description or expected
        /// results counts as stage 2, checked first, and one with only obtained results or a level
        /// after the plan counts as stage 3. The highest stage any plan reaches is returned.
        /// Example: one plan with a description and obtained results plus one empty plan returns 2;
        /// an empty list returns 1.
        /// </summary>
        int WhichStageIsPeriod(List<Orh_Dev_DevelopmentPlanDalbetro> plans)
        {
            int numInEtapa1 = 0;
            int numInEtapa2 = 0;
            int numInEtapa3 = 0;

            foreach (Orh_Dev_DevelopmentPlanDalbetro plan in plans)
            {
                if (!String.IsNullOrEmpty(plan.Description) || !String.IsNullOrEmpty(plan.ExpectedResults))
                {
                    numInEtapa2++;
                    continue;
                }

                if (!String.IsNullOrEmpty(plan.ObtainedResults) || plan.EmpLevelAfterPlan != null)
                {
                    numInEtapa3++;
                    continue;
                }

                numInEtapa1++;
            }

            if (numInEtapa3 > 0)
                return 3;

            if (numInEtapa2 > 0)
                return 2;

            return 1;
        }

        /// <summary>
        /// Resets all three step boxes to the unselected colour; each header click then recolours
        /// only its own box.
        /// </summary>
        private void DeselectHeaderGroupBoxColors()
        {
            ultraGroupBoxHeaderSelectEmps.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;             
            ultraGroupBoxHeaderPlan.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
            ultraGroupBoxHeaderMonitoring.ContentAreaAppearance.BackColor = _notSelectedHeaderColor;
        }

        /// <summary>
        /// Resets all six header labels to the unselected colour, the counterpart of
        /// DeselectHeaderGroupBoxColors.
        /// </summary>
        private void DeselectHeaderLabels()
        {
            this.lblHeaderSelectEmps_Number.ForeColor = _notSelectedHeaderLabelColor;
            this.lblHeaderSelectEmps_Title.ForeColor = _notSelectedHeaderLabelColor;

            this.lblHeaderPlan_Number.ForeColor = _notSelectedHeaderLabelColor;
            this.lblHeaderPlan_Title.ForeColor = _notSelectedHeaderLabelColor;

            this.lblHeaderMonitoring_Number.ForeColor = _notSelectedHeaderLabelColor;
            this.lblHeaderMonitoring_Title.ForeColor = _notSelectedHeaderLabelColor;
        }

        /// <summary>
        /// Moves to step one. Saving runs before the tab changes, so btnSave_Click still sees the
        /// old tab and offers to save that tab's edits. Selecting the tab then raises
        /// ultraTabControl1_SelectedTabChanged, which rebinds the grid.
        /// </summary>
        private void ultraGroupBoxHeaderSelectEmps_Click(object sender, EventArgs e)
        {
            // Moves focus off the grid being edited before its pending changes are checked.
            this.ultraGroupBoxHeaderSelectEmps.Focus();
            btnSave_Click(null, null);

            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();
            this.ultraGroupBoxHeaderSelectEmps.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            this.lblHeaderSelectEmps_Number.ForeColor = _selectedHeaderLabelColor;
            this.lblHeaderSelectEmps_Title.ForeColor = _selectedHeaderLabelColor;
            // If step one is already selected, selecting it raises no change;
            // cmPeriod_SelectedIndexChanged therefore binds the gaps grid itself before calling
            // this handler.
            this.ultraTabControl1.Tabs["tabSelectEmps"].Selected = true;
        }

        /// <summary>
        /// Moves to step two, but only after saving, and only if at least one employee in the gaps
        /// grid is checked; otherwise it shows an info message and the selected step stays as it
        /// was.
        /// </summary>
        private void ultraGroupBoxHeaderPlan_Click(object sender, EventArgs e)
        {
            this.ultraGroupBoxHeaderPlan.Focus();
            btnSave_Click(null, null);
            // Reads the checks in the grid, not the database. After a confirmed save
            // UpdateGapsInfo has rebound the grid, so the checks match stored plans.
            if (!this.AnyEmployeeHasDevelopmentPlan())
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanForm_lbl_NoEmployeesHasPlan);
                return;
            }
            
            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();
            this.ultraGroupBoxHeaderPlan.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            this.lblHeaderPlan_Number.ForeColor = _selectedHeaderLabelColor;
            this.lblHeaderPlan_Title.ForeColor = _selectedHeaderLabelColor;
            this.ultraTabControl1.Tabs["tabPlan"].Selected = true;
        }

        /// <summary>
        /// Moves to step three. It is blocked only when no gaps-grid row is checked and the plan
        /// grid is also empty; either one is enough to go on.
        /// </summary>
        private void ultraGroupBoxHeaderMonitoring_Click(object sender, EventArgs e)
        {
            this.ultraGroupBoxHeaderMonitoring.Focus();
            btnSave_Click(null, null);
            if (!this.AnyEmployeeHasDevelopmentPlan() && this.neoUltraGridDevelopmentPlan.Rows.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanForm_lbl_NoEmployeesHasPlan);
                return;
            }

            DeselectHeaderGroupBoxColors();
            DeselectHeaderLabels();
            this.ultraGroupBoxHeaderMonitoring.ContentAreaAppearance.BackColor = _selectedHeaderColor;
            this.lblHeaderMonitoring_Number.ForeColor = _selectedHeaderLabelColor;
            this.lblHeaderMonitoring_Title.ForeColor = _selectedHeaderLabelColor;
            this.ultraTabControl1.Tabs["tabMonitoring"].Selected = true;
        }

        /// <summary>
        /// The same enter and leave handlers are wired to all three step boxes and their labels, so
        /// the hand cursor shows over any clickable header part.
        /// </summary>
        private void ultraGroupBoxHeaderSelectEmps_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void ultraGroupBoxHeaderSelectEmps_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Runs on every tab change. It enables both buttons, greys out Back on the first step and
        /// Next on the last, then rebinds the grid of the new step. The fourth tab,
        /// tabUpdateProfile, has no case, so both buttons stay enabled and nothing is bound.
        /// </summary>
        private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            btnBack.Enabled = true;
            btnNext.Enabled = true;
            btnBack.ForeColor = Color.Black;
            btnNext.ForeColor = Color.Black;

            switch (this.ultraTabControl1.SelectedTab.Key)
            {
                case "tabSelectEmps":;
                    btnBack.Enabled = false;
                    btnBack.ForeColor = Color.Gray;
                    BindGapsGrid();
                    break;
                case "tabPlan": BindDevelopmentPlanGrid(); break;
                case "tabMonitoring":
                    btnNext.Enabled = false;
                    btnNext.ForeColor = Color.Gray;

                    BindMonitoringGrid();
                    break;
            }
        }

        /// <summary>
        /// Next from step one saves, checks that someone is selected, then moves through the
        /// step-two header handler, which saves and checks again before switching. From step two it
        /// saves and moves to monitoring. On step three the button is disabled, so there is no case
        /// for it.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            switch (this.ultraTabControl1.SelectedTab.Key)
            {
                case "tabSelectEmps":
                    btnSave_Click(null, null);
                    if (!this.AnyEmployeeHasDevelopmentPlan())
                    {
                        NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanForm_lbl_NoEmployeesHasPlan);
                        return;
                    }
    
                    this.ultraGroupBoxHeaderPlan_Click(null, null); break;
                case "tabPlan":
                    btnSave_Click(null, null);
                    this.ultraGroupBoxHeaderMonitoring_Click(null, null); break;
            }
        }

        /// <summary>
        /// True as soon as one row of the gaps grid has CheckBox set; an empty grid returns false.
        /// </summary>
        private bool AnyEmployeeHasDevelopmentPlan()
        {
            foreach (UltraGridRow row in this.neoUltraGridGaps.Rows)
            {
                if (Convert.ToBoolean(row.Cells["CheckBox"].Value))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Back from steps two and three saves and then goes through the header handler of the
        /// previous step. On step one the button is disabled.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            switch (this.ultraTabControl1.SelectedTab.Key)
            {
                case "tabPlan":
                    btnSave_Click(null, null);
                    this.ultraGroupBoxHeaderSelectEmps_Click(null, null); break;
                case "tabMonitoring":
                    btnSave_Click(null, null);
                    this.ultraGroupBoxHeaderPlan_Click(null, null); break;
            }
        }

        /// <summary>
        /// The one save entry point, used by the button and called by every navigation path with
        /// null arguments. It acts only for the selected tab and only if that tab's modified bool
        /// is set, after the user confirms. On step one a confirmed save writes plans and then the
        /// historic records; SaveHistoric runs second because it reads the grid that UpdateGapsInfo
        /// has just rebound from the database.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (this.ultraTabControl1.SelectedTab != null)
            {
                switch (this.ultraTabControl1.SelectedTab.Key)
                {
                    case "tabSelectEmps": if (_gapsInfoModified) if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                                {
                                    UpdateGapsInfo();
                                    SaveHistoric();
                                }
                            break;
                    // The else binds to the confirmation check, so declining on step two clears
                    // _gridPlanInfoModified. Later navigation then does not ask again, and the
                    // unsaved texts stay in the grid until the next rebind. Declining on steps one
                    // and three leaves the bool set, so the closing handler asks again.
                    case "tabPlan": if (_gridPlanInfoModified) if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                                    UpdateGridPlanInfo();
                                else
                                {
                                    _gridPlanInfoModified = false; return;
                                }
                            break;
                    case "tabMonitoring": if (_gridMonitoringInfoModified) if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                                    UpdateGridMonitoringInfo();
                            break;

                }

            }
        }
        /// <summary>
        /// Keeps the record of employees who were listed but not selected, and only for the current
        /// year. It first deletes all historic rows for the competence and period, then inserts one
        /// row per unchecked employee in the rebound gaps grid, with Develop false. The delete and
        /// the inserts run in two separate session scopes. A failed insert logs and throws, and
        /// neither this method nor its callers in this class catch it.
        /// </summary>
        private void SaveHistoric()
        {

            if ((int)cmbPeriod.SelectedItem == DateTime.Now.Year)
            {
                using (new NHSession())
                {
                    new Orh_Dev_DevelopmentPlanDalbetroHistoricDao().DeleteByCompByPeriod(this._compID, (int)cmbPeriod.SelectedItem);
                }
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroHistoricDao historicDao = new Orh_Dev_DevelopmentPlanDalbetroHistoricDao();
                    foreach (UltraGridRow row in neoUltraGridGaps.Rows)
                    {
                        // The cast works because the CheckBox column is typed Boolean and every
                        // row built by BindGapsGrid sets it.
                        bool checkB = (bool)row.Cells["CheckBox"].Value;
                        if (!checkB)
                        {
                            Orh_Dev_DevelopmentPlanDalbetroHistoric plan = new Orh_Dev_DevelopmentPlanDalbetroHistoric();
                            plan.Employee = new Orh_Emp_Employee(Convert.ToInt32(row.Cells["EmpID"].Value));
                            plan.Competence = new Orh_Com_Competence(this._compID);
                            plan.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                            plan.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);
                            // For current-year rows Job holds the job name from the plan or from
                            // the gap query.
                            plan.JobName = row.Cells["Job"].Value.ToString();
                            plan.Develop = (bool)row.Cells["CheckBox"].Value;
                            plan.Period = (int)cmbPeriod.SelectedItem;

                            if (historicDao.Insert(plan) == null)
                            {
                                Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Insert planID=" + plan.ID + " empID=" + plan.Employee.ID, Log.ERROR);
                                throw new Exception();
                            }
                            Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Insert planID=" + plan.ID + " empID=" + plan.Employee.ID, Log.DEBUG);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// A period change must not save edits under the new period, because every save reads the
        /// period from the combo. So the handler moves the combo back to the old index, saves, and
        /// moves it forward again, with _restoringPeriod making both moves return at once. Example:
        /// old index 2, user picks 0: newIndex is 0, the index goes back to 2, the save runs for
        /// that period, and the index returns to 0 and is stored in _periodIndex. Whatever the
        /// period, the form then returns to step one.
        /// </summary>
        private void cmPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_restoringPeriod)
                return;
            // Skipped on the very first selection, when _periodIndex is still -1, and when the
            // same index is chosen again.
            if (_periodIndex >= 0 && _periodIndex != cmbPeriod.SelectedIndex)
            {
                int newIndex = cmbPeriod.SelectedIndex;
                _restoringPeriod = true;
                cmbPeriod.SelectedIndex = _periodIndex;
                btnSave_Click(null, null);
                cmbPeriod.SelectedIndex = newIndex;
                _restoringPeriod = false;
            }
            // Remembered so the next change knows which period the pending edits belong to.
            _periodIndex = cmbPeriod.SelectedIndex;

            if ((int)cmbPeriod.SelectedItem == DateTime.Now.Year)
            {
                // When step one is already showing, the header click below raises no tab change
                // and would not rebind, so the grid is bound here for the new period.
                if (ultraTabControl1.Tabs["tabSelectEmps"].Selected)
                {
                    BindGapsGrid();
                }
                this.ultraGroupBoxHeaderSelectEmps_Click(null, null);
            }
            else
            {
                if (ultraTabControl1.Tabs["tabSelectEmps"].Selected)
                {
                    BindGapsGrid();
                }
                this.ultraGroupBoxHeaderSelectEmps_Click(null, null);
            }
        }

        #region Manage Changes in the Grtids
        /// <summary>
        /// Marks a gaps-grid row as changed the first time its check box is edited: it shows the
        /// modified image, writes "U" to Flag and sets _gapsInfoModified. Later toggles find "U"
        /// and change nothing, and the guard stops the Flag write from re-entering this handler.
        /// Only the current state of the box matters at save time: a stored plan that is rechecked,
        /// or a new employee who is unchecked again, leads to no database change.
        /// </summary>
        private void neoUltraGridGaps_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGapsInfo)
            {
                _settingGapsInfo = true;

                String key = e.Cell.Column.Key;

                switch (e.Cell.Column.Key)
                {
                    case "CheckBox": if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            neoUltraGridGaps.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                            _gapsInfoModified = true;
                        }
                        break;
                }
                _settingGapsInfo = false;
            }
        }

        /// <summary>
        /// Applies the step-one checks for rows flagged "U". Unchecking an employee who has a
        /// stored plan asks for confirmation and then deletes all that employee's plan actions for
        /// the competence and period. Checking an employee with PlanID "0" inserts one placeholder
        /// plan. Any failure logs, throws to the catch below and shows the save-error message. The
        /// grid is rebound in every case, which clears the flags and _gapsInfoModified.
        /// </summary>
        private void UpdateGapsInfo()
        {
            Boolean errorDetected = false;
            try
            {
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao developmentPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    Orh_Dev_DevelopmentPlanDalbetro developmentPlan;
                    int planID = 0;
                    
                    foreach (UltraGridRow row in neoUltraGridGaps.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "U":
                                
                                // A row with a stored plan can only have been unchecked, since it
                                // starts checked; rechecking it leaves "U" but needs no action.
                                if (row.Cells["PlanID"].Value.ToString() != "0")
                                {
                                    planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                                    // If no plan with that ID is loaded, the row is skipped
                                    // without a message.
                                    developmentPlan = developmentPlanDao.Load(planID);
                                    if (developmentPlan != null)
                                    {
                                        if (!(bool)row.Cells["CheckBox"].Value)
                                        {
                                            // Builds the question by replacing $1 with the
                                            // employee text and $2 with the period.
                                            String query = DevelopmentPlanForm_lbl_messageConfirmDeleteActions.Replace("$1", row.Cells["Employee"].Value.ToString());
                                            query = query.Replace("$2", cmbPeriod.SelectedItem.ToString());
                                            // Declining keeps the plan; the rebind at the end
                                            // shows the employee checked again.
                                            if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, query))
                                            {
                                                // Deletes by employee, competence and period rather
                                                // than by this one plan ID, so every action the
                                                // employee has for the period goes.
                                                if (!developmentPlanDao.DeleteByEmpCompPeriod(developmentPlan.Employee.ID, this._compID, Convert.ToInt32(this.cmbPeriod.SelectedItem)))
                                                {
                                                    Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Delete planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                                    throw new Exception();
                                                }
                                                Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Delete planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if ((bool)row.Cells["CheckBox"].Value)
                                    {
                                        // The placeholder gets employee, competence, levels, job
                                        // name and period, but no description or expected results.
                                        // The plan grid's add handler treats rows with both texts
                                        // blank as such placeholders and deletes them.
                                        developmentPlan = new Orh_Dev_DevelopmentPlanDalbetro();
                                        developmentPlan.Employee = new Orh_Emp_Employee(Convert.ToInt32(row.Cells["EmpID"].Value));    
                                        developmentPlan.Competence = new Orh_Com_Competence(this._compID);
                                        developmentPlan.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                                        developmentPlan.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);
                                        developmentPlan.JobName = row.Cells["Job"].Value.ToString();
                                        developmentPlan.Period= (int)cmbPeriod.SelectedItem;
                                        if (developmentPlanDao.Insert(developmentPlan) == null)
                                        {
                                            Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Insert planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                            throw new Exception();
                                        }
                                        Log.Write("DevelopmentPlanForm.UpdateGapsInfo: Insert planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                    }
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception thrown above, including the ones raised after a logged DAO
                // failure, ends up here; rows handled before the failure are not undone by this
                // method.
                errorDetected = true;
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanForm_lbl_messageSaveError);
            }

            if (!errorDetected)
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentForm_lbl_ChangesSavedOkMessage);
            }
            // Rebound even after an error, so the grid shows what the database actually holds.
            BindGapsGrid();
        }

        /// <summary>
        /// Marks a plan-grid row as changed ("U") the first time Description or ExpectedResults is
        /// edited. Rows already flagged "A" or "X" keep their flag, so an added row edited before
        /// saving is still inserted, not updated.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGridPlanInfo)
            {
                _settingGridPlanInfo = true;

                String key = e.Cell.Column.Key;

                switch (e.Cell.Column.Key)
                {
                    
                    case "Description": 
                    case "ExpectedResults": if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            this.neoUltraGridDevelopmentPlan.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                            _gridPlanInfoModified = true;
                        }
                        break;
                }
                _settingGridPlanInfo = false;
            }
        }

        /// <summary>
        /// Adds the same action to several employees at once. It lists the distinct employees
        /// already in the plan grid, shows DevelopmentAddActionToEmpsForm, and on OK appends one
        /// "A" row per chosen employee with the entered description and expected results. It then
        /// deletes the blank placeholder plans from the database and from the grid. The guard is on
        /// for the whole method, so its cell writes do not set "U".
        /// </summary>
        private void neoUltraGridDevelopmentPlan_addEvent(object sender, EventArgs e)
        {
            _settingGridPlanInfo = true;

            // The plan grid is the only source of employees here; when it is empty there is no one
            // to offer and only an info message is shown.
            if (this.neoUltraGridDevelopmentPlan.Rows.Count > 0)
            {
                List<Orh_Emp_Employee> employees = new List<Orh_Emp_Employee>();

                List<int> ids = new List<int>();
                foreach (UltraGridRow r in this.neoUltraGridDevelopmentPlan.Rows)
                {
                    int ids2 = Convert.ToInt32(r.Cells["EmpID"].Value);
                    if (!ids.Contains(ids2))
                    {
                        // Only the ID and a display name are passed to the dialog; Surname carries
                        // the whole "Surname, Name" text from the grid.
                        Orh_Emp_Employee op = new Orh_Emp_Employee(ids2);
                        op.Surname = r.Cells["Employee"].Value.ToString();
                        employees.Add(op);
                        ids.Add(ids2);
                    }
                }

                // Modal, so the code below runs only after the dialog closes; its checked IDs and
                // text boxes are read afterwards.
                DevelopmentAddActionToEmpsForm revForm = new DevelopmentAddActionToEmpsForm(employees);
                revForm.ShowDialog();

                List<int> checkedIds = new List<int>();
                checkedIds = revForm.GetCheckedEmpIds();

                String description = revForm.tbDescription.Text;
                String expectedResults = revForm.tbExpectedResults.Text;
                // Nothing is added on Cancel or when no employee is ticked.
                if (revForm.DialogResult == DialogResult.OK && checkedIds.Count > 0)
                {
                    this._gridPlanInfoModified = true;
                    
                    foreach (int idEmp in checkedIds)
                    {
                        UltraGridRow row = this.neoUltraGridDevelopmentPlan.AddRow();
                        neoUltraGridDevelopmentPlan.SetRowAddedImage(row);

                        //Id de la fila
                        row.Cells["PlanID"].Value = "0";
                        // PlanID "0" marks a row with no stored record; UpdateGridPlanInfo inserts
                        // "A" rows whatever their PlanID.
                        row.Cells["EmpID"].Value = idEmp;

                        // Copies name, levels and job from the first grid row with the same
                        // employee ID. Each chosen ID came from the grid, so such a row exists.
                        foreach (UltraGridRow row2 in this.neoUltraGridDevelopmentPlan.Rows)
                        {
                            if (row2.Cells["EmpID"].Value.ToString() == idEmp.ToString())
                            {
                                row.Cells["Employee"].Value = row2.Cells["Employee"].Value;
                                row.Cells["EmpLevel"].Value = row2.Cells["EmpLevel"].Value;
                                row.Cells["JobLevel"].Value = row2.Cells["JobLevel"].Value;
                                row.Cells["EmpLevelName"].Value = row2.Cells["EmpLevelName"].Value;
                                row.Cells["JobLevelName"].Value = row2.Cells["JobLevelName"].Value;
                                row.Cells["JobName"].Value = row2.Cells["JobName"].Value;
                                break;
                            }
                        }

                        row.Cells["Description"].Value = description;
                        row.Cells["ExpectedResults"].Value = expectedResults;
                        // "A" keeps the row out of the placeholder cleanup below and out of "U"
                        // marking.
                        row.Cells["Flag"].Value = "A";
                    }

                    // After adding real actions, unmodified rows with a blank description and blank
                    // expected results are removed. These are the placeholder plans created by the
                    // first step. The deletion hits the database straight away rather than waiting
                    // for Save. Rows are collected first and deleted after the loop, so the grid's
                    // row collection is not changed while it is being enumerated.
                    List<UltraGridRow> rowsToDelete = new List<UltraGridRow>();
                    foreach (UltraGridRow row in this.neoUltraGridDevelopmentPlan.Rows)
                    {
                        String description2 = row.Cells["Description"].Value.ToString();
                        String expectedResults2 = row.Cells["ExpectedResults"].Value.ToString();

                        if (row.Cells["Flag"].Value.ToString() == "")
                            if (description2.Trim() == "" && expectedResults2.Trim() == "")
                            {
                                // A placeholder row always has a stored, non-zero PlanID, because
                                // "A" rows carry a non-empty flag and are skipped.
                                int planId2 = Convert.ToInt32(row.Cells["PlanID"].Value.ToString());
                                try
                                {
                                    using (new NHSession())
                                    {
                                        Orh_Dev_DevelopmentPlanDalbetro pl = new Orh_Dev_DevelopmentPlanDalbetroDao().Load(planId2);
                                        // A plan no longer in the database leaves its row in the
                                        // grid.
                                        if (pl != null)
                                        {
                                            new Orh_Dev_DevelopmentPlanDalbetroDao().Delete(pl);
                                            rowsToDelete.Add(row);
                                        }
                                    }
                                }

                                catch
                                {
                                    // The error is logged and shown, and the loop goes on with the
                                    // next row.
                                    Log.Write("neoUltraGridDevelopmentPlan_addEvent: error al borra filas en blanco", Log.ERROR);
                                    NeoMessage.ShowError(Program.AppName, DevelopmentPlanForm_lbl_messageSaveError);
                                }
                                

                            }
                    }

                    foreach (UltraGridRow row in rowsToDelete)
                    {
                        row.Delete();
                    }
                }
            }
            else
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanForm_lbl_NoEmployeesHasPlan);
            }
            _settingGridPlanInfo = false;
        }

        /// <summary>
        /// Handles the grid's delete button for the selected rows after a confirmation. Rows
        /// flagged "A" exist only in the grid and are removed at once. Every other row is flagged
        /// "X", locked cell by cell and committed with Update, and UpdateGridPlanInfo deletes it
        /// from the database on the next save. A "U" row that becomes "X" loses its pending text
        /// edits.
        /// </summary>
        private void neoUltraGridDevelopmentPlan_deleteEvent(object sender, EventArgs e)
        {
            _settingGridPlanInfo = true;

            List<UltraGridRow> rows = neoUltraGridDevelopmentPlan.GetSelectedRows();

            if (rows.Count > 0 && DialogResult.Yes == NeoMessage.Show(2, Program.AppName, "", DevelopmentPlanForm_uGrid_confirmDeleteMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1))
            {
                foreach (UltraGridRow row in rows)
                {
                    switch (row.Cells["Flag"].Text)
                    {
                        case "A":
                            // The false argument removes the row without the grid's own prompt,
                            // since the user has already confirmed.
                            row.Delete(false);
                            break;
                        default:
                            neoUltraGridDevelopmentPlan.SetRowDeletedImage(row);
                            row.Cells["Flag"].Value = "X";
                            foreach (UltraGridCell cell in row.Cells)
                            {
                                cell.Activation = Activation.NoEdit;
                            }
                            // Commits the Flag change to the underlying table row, so the save
                            // loop reads "X".
                            row.Update();
                            _gridPlanInfoModified = true;
                            break;
                    }
                }
            }
            _settingGridPlanInfo = false;
        }

        /// <summary>
        /// Writes the plan grid to the database row by row according to Flag. "U" updates the two
        /// texts of the stored plan, "A" inserts a full new plan for the selected period, "X"
        /// deletes the stored plan, and "" is skipped. A DAO failure, or a plan that cannot be
        /// loaded, throws to the catch below. The grid is rebound either way.
        /// </summary>
        private void UpdateGridPlanInfo()
        {
            Boolean errorDetected = false;
            try
            {
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao developmentPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    Orh_Dev_DevelopmentPlanDalbetro developmentPlan;
                    int planID = 0;

                    foreach (UltraGridRow row in this.neoUltraGridDevelopmentPlan.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "U":
                                if (row.Cells["PlanID"].Value.ToString() != "0")
                                {
                                    planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                                    developmentPlan = developmentPlanDao.Load(planID);
                                    // If Load returns null, this assignment throws, and the catch
                                    // below turns that into the save-error message.
                                    developmentPlan.Description = row.Cells["Description"].Value.ToString();
                                    developmentPlan.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();
                                    if (developmentPlanDao.Update(developmentPlan) == null)
                                    {
                                        Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Update planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                        throw new Exception();
                                    }
                                    Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Update planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                }
                                break;
                            case "A":
                                developmentPlan = new Orh_Dev_DevelopmentPlanDalbetro();
                                developmentPlan.Employee = new Orh_Emp_Employee(Convert.ToInt32(row.Cells["EmpID"].Value));
                                developmentPlan.Competence = new Orh_Com_Competence(this._compID);
                                developmentPlan.EmpLevel = Convert.ToDouble(row.Cells["EmpLevel"].Value);
                                developmentPlan.JobLevel = Convert.ToDouble(row.Cells["JobLevel"].Value);

                                // The plan grid calls this column JobName, while the gaps grid
                                // calls it Job.
                                developmentPlan.JobName = row.Cells["JobName"].Value.ToString();

                                // New actions belong to the period selected when the save runs;
                                // cmPeriod_SelectedIndexChanged makes sure that is still the old
                                // period during a period switch.
                                developmentPlan.Period = (int)cmbPeriod.SelectedItem;
                                developmentPlan.Description = row.Cells["Description"].Value.ToString();
                                developmentPlan.ExpectedResults = row.Cells["ExpectedResults"].Value.ToString();

                                if (developmentPlanDao.Insert(developmentPlan) == null)
                                {
                                    Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                    throw new Exception();
                                }
                                Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Insert planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                break;
                            case "X":
                                // Rows flagged "X" always have a stored PlanID, since unsaved "A"
                                // rows are removed rather than flagged.
                                planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                                developmentPlan = developmentPlanDao.Load(planID);
                                if (!developmentPlanDao.Delete(developmentPlan))
                                {
                                    Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Delete planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                    throw new Exception();
                                }
                                Log.Write("DevelopmentPlanForm.UpdateGridPlanInfo: Delete planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorDetected = true;
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanForm_lbl_messageSaveError);
            }

            if (!errorDetected)
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentForm_lbl_ChangesSavedOkMessage);
            }

            BindDevelopmentPlanGrid();
        }

        /// <summary>
        /// Marks a monitoring row as changed ("U") the first time Date, ObtainedResults or
        /// EmpLevelAfterPlan is edited; other columns are locked or hidden.
        /// </summary>
        private void neoUltraGridMonitoring_afterCellUpdateEvent(object sender, CellEventArgs e)
        {
            if (!_settingGridMonitoringInfo)
            {
                _settingGridMonitoringInfo = true;

                String key = e.Cell.Column.Key;

                switch (e.Cell.Column.Key)
                {
                    case "Date": 
                    case "ObtainedResults": 
                    case "EmpLevelAfterPlan":
                        if (e.Cell.Row.Cells["Flag"].Value.Equals(""))
                        {
                            this.neoUltraGridMonitoring.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                            _gridMonitoringInfoModified = true;
                        }
                        break;
                }
                _settingGridMonitoringInfo = false;
            }
        }

        /// <summary>
        /// Saves the follow-up fields of every "U" row onto its stored plan: date, obtained results
        /// and level after the plan. This grid has no add or delete path, so other flags are
        /// ignored. Failures throw to the catch below, and the grid is rebound in every case.
        /// </summary>
        private void UpdateGridMonitoringInfo()
        {
            Boolean errorDetected = false;
            try
            {
                using (new NHSession())
                {
                    Orh_Dev_DevelopmentPlanDalbetroDao developmentPlanDao = new Orh_Dev_DevelopmentPlanDalbetroDao();
                    Orh_Dev_DevelopmentPlanDalbetro developmentPlan;
                    int planID = 0;



                    foreach (UltraGridRow row in this.neoUltraGridMonitoring.Rows)
                    {
                        switch (row.Cells["Flag"].Text)
                        {
                            case "U":
                                if (row.Cells["PlanID"].Value.ToString() != "0")
                                {
                                    planID = Convert.ToInt32(row.Cells["PlanID"].Value);
                                    developmentPlan = developmentPlanDao.Load(planID);
                                    
                                    // An empty date cell may arrive as DBNull or as an empty
                                    // value; both are stored as no date.
                                    if (DBNull.Value.Equals(row.Cells["Date"].Value) || String.IsNullOrEmpty(row.Cells["Date"].Value.ToString()))
                                    {
                                        developmentPlan.Date = null;
                                    }
                                    else
                                    {
                                        developmentPlan.Date = Convert.ToDateTime(row.Cells["Date"].Value);
                                    }
                                    
                                    developmentPlan.ObtainedResults = row.Cells["ObtainedResults"].Value.ToString();

                                    int level = 0;
                                    // Parses the drop-down key. A value that does not parse leaves
                                    // level at 0, and 0 (the blank entry) is stored as null.
                                    // Example: "3" stores Advanced, while "0" or an empty cell
                                    // stores no level.
                                    int.TryParse(row.Cells["EmpLevelAfterPlan"].Value.ToString(), out level);

                                    if (level > 0)
                                        developmentPlan.EmpLevelAfterPlan = level;
                                    else
                                        developmentPlan.EmpLevelAfterPlan = null;

                                    if (developmentPlanDao.Update(developmentPlan) == null)
                                    {
                                        Log.Write("DevelopmentPlanForm.UpdateGridMonitoringInfo: Update planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.ERROR);
                                        throw new Exception();
                                    }
                                    Log.Write("DevelopmentPlanForm.UpdateGridMonitoringInfo: Update planID=" + developmentPlan.ID + " empID=" + developmentPlan.Employee.ID, Log.DEBUG);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                errorDetected = true;
                NeoMessage.ShowError(Program.AppName, DevelopmentPlanForm_lbl_messageSaveError);
            }

            if (!errorDetected)
            {
                NeoMessage.ShowInfo(Program.AppName, DevelopmentForm_lbl_ChangesSavedOkMessage);
            }
            // Rebinding clears the "U" flags and _gridMonitoringInfoModified.
            BindMonitoringGrid();
        }
        #endregion

        /// <summary>
        /// Fills the button text and tooltip of each row's UpdateProfile cell as the grid creates
        /// the row, since the bound table leaves that column empty.
        /// </summary>
        private void neoUltraGridMonitoring_initializeRowEvent(object sender, InitializeRowEventArgs e)
        {
            e.Row.Cells["UpdateProfile"].ToolTipText = DevelopmentPlanForm_btnUpdateProfile_Tooltip;
            e.Row.Cells["UpdateProfile"].Value = DevelopmentPlanForm_btnUpdateProfile;
            // Commits the written cell value to the underlying row.
            e.Row.Update();
        }

        /// <summary>
        /// Writes the level chosen after the plan straight into the employee's competence profile.
        /// It only acts on clicks in the UpdateProfile column, narrows the selection to the clicked
        /// row, asks for confirmation and then updates or creates the employee-competence record.
        /// Nothing on the monitoring row itself is saved here.
        /// </summary>
        private void neoUltraGridMonitoring_clickCellButtonEvent(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "UpdateProfile")
            {
                // Any other selected rows are deselected, so only the clicked row stays selected.
                int idRow = e.Cell.Row.Index;
                foreach (UltraGridRow row in this.neoUltraGridMonitoring.GetSelectedRows())
                {
                    if (idRow != row.Index)
                    {
                        row.Selected = false;
                    }
                }

                int level = 0;
                // Reads the level from the grid cell, so a level chosen but not yet saved to the
                // plan is still used for the profile. A blank or unparsable value gives 0 and
                // stops with a prompt to choose a level first.
                int.TryParse(e.Cell.Row.Cells["EmpLevelAfterPlan"].Value.ToString(), out level);
                if (level == 0)
                {
                    NeoMessage.ShowInfo(Program.AppName, DevelopmentPlanForm_messageEnterEmpLevelAfterPlan);
                }
                else
                {

                    // Replaces $1 with the employee text in the confirmation question.
                    String confirmMessage = DevelopmentPlanForm_messageSureToUpdateProfile.Replace("$1", e.Cell.Row.Cells["Employee"].Value.ToString());
                    if (NeoMessage.ShowQuestion(Program.AppName, confirmMessage, false) == DialogResult.Yes)
                    {
                        bool errorDetected = false;
                        try
                        {
                            using (new NHSession())
                            {
                                int empID = Convert.ToInt32(e.Cell.Row.Cells["EmpID"].Value);
                                // The record is found by the pair of employee ID and competence
                                // ID.
                                R_Employee_Competence employeeCompetence = new R_Employee_CompetenceDao().Load(new R_Employee_Competence.DomainObjectID(empID, this._compID));
                                if (employeeCompetence != null)
                                {
                                    // The profile stores the level as text, so the integer is
                                    // converted with ToString.
                                    employeeCompetence.Level = level.ToString();
                                    new R_Employee_CompetenceDao().Update(employeeCompetence);
                                }
                                else
                                {
                                    // No record yet for this pair, so one is created with the same
                                    // composite key and inserted.
                                    employeeCompetence = new R_Employee_Competence(new R_Employee_Competence.DomainObjectID(empID, this._compID));
                                    employeeCompetence.Level = level.ToString();
                                    new R_Employee_CompetenceDao().Insert(employeeCompetence);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The full exception text is logged; the user sees the generic
                            // save-error message.
                            Log.Write("DevelopmentPlanForm.neoUltraGridMonitoring_clickCellButtonEvent UpdateProfile" + ex.ToString(), Log.ERROR);
                            NeoMessage.ShowError(Program.AppName, DevelopmentPlanForm_lbl_messageSaveError);
                            errorDetected = true;
                        }

                        if (!errorDetected)
                        {
                            NeoMessage.ShowInfo(Program.AppName, DevelopmentForm_lbl_ChangesSavedOkMessage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Offers to save each grid with unsaved changes, not only the selected tab, with a
        /// separate question for each. Closing through Application.Exit skips all questions. The
        /// close is never cancelled: declining simply drops the changes. On step one a confirmed
        /// save also writes the historic records, in the same order as btnSave_Click.
        /// </summary>
        private void DevelopmentPlanForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
            {
                if (_gapsInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                    {
                        UpdateGapsInfo();
                        SaveHistoric();
                    }
                }
                if (_gridPlanInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                        UpdateGridPlanInfo();
                }
                if (_gridMonitoringInfoModified)
                {
                    if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanForm_lbl_messageConfirmSave))
                        UpdateGridMonitoringInfo();
                }

            }

        }

        /// <summary>
        /// Shared by all three grids: double-clicking a row opens or activates that employee's
        /// card. The wait cursor is raised on entry and lowered on exit.
        /// </summary>
        private void neoUltraGridGaps_rowDoubleClickEvent(object sender, DoubleClickRowEventArgs e)
        {
            Program.IncWaitCursor();
            if (e.Row.Index >= 0)
                if (e.Row.Cells != null)
                {
                    // EmpID is a string-typed cell in every grid, so it is converted here; an ID
                    // of 0 opens nothing.
                    int empID = Convert.ToInt32(e.Row.Cells["EmpID"].Value);

                    if (empID != 0)
                    {
                        CreateEmployeeCard(empID);
                    }
                }
            Program.DecWaitCursor();
        }

        #region Methods

        /// <summary>
        /// Opens the employee card as a tab in the main MDI window, placed right of the tab that
        /// was active, and shows its development-plan section. It reuses an open card found by its
        /// Tag and creates a new one otherwise. Nothing opens when the MDI window reports it has
        /// reached its tab limit.
        /// </summary>
        private void CreateEmployeeCard(int empID)
        {
            #region Localizar el maximizado
            // The main window is found by type among the application's open forms.
            MDIMain mainMDI = null;
            foreach (Form openedForm in Application.OpenForms)
            {
                if (openedForm is MDIMain)
                {
                    mainMDI = (MDIMain)openedForm;
                    break;
                }
            }
            #endregion
            #region Control máximo
            if (mainMDI.MaxTabsOpenedReached())
                return;
            #endregion
            #region Buscar si la ventana de la persona ya está abierta
            Infragistics.Win.UltraWinTabbedMdi.MdiTab myTab;

            // Captured before any activation changes the active tab, so the card can be placed
            // right of the tab the user came from.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab prevTab = mainMDI.ultraTabbedMdiManager1.ActiveTab;

            // Despite its name, this is set to true when a matching open card is found; a new card
            // is created only while it stays false.
            bool notFound = false;
            string tagEmployee = "EmployeeForm-" + empID;
            foreach (Form openedForm in mainMDI.MdiChildren)
            {
                // Compares the tag of every MDI child as text, so all children are expected to
                // have a Tag.
                if (openedForm.Tag.ToString() == tagEmployee)
                {
                    myTab = mainMDI.ultraTabbedMdiManager1.TabFromForm(openedForm);
                    myTab.Reposition(prevTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);

                    openedForm.Activate();
                    notFound = true;

                    ((EmployeeForm)openedForm).ActivateTabAndSection(4, "DEVELOPMENTPLAN");

                    break;
                }
            }
            #endregion

            #region Crear nuevo MDI
            if (!notFound)
            {
                integradbaccess.Domain.Orh_Emp_Employee employee;

                using (new NHSession())
                {
                    // The employee is loaded in a short session only to build the new card; if
                    // nothing is loaded, no card opens.
                    employee = new Orh_Emp_EmployeeDao().Load(empID);
                }

                if (employee != null)
                {
                    Neo.forms.orh.employee.EmployeeForm mdiChild = new Neo.forms.orh.employee.EmployeeForm(employee);
                    // Becomes a child of the main window, maximized, titled "Surname, Name" and
                    // tagged so a later double click finds it again.
                    mdiChild.MdiParent = mainMDI;
                    mdiChild.WindowState = FormWindowState.Maximized;
                    mdiChild.Text = employee.Surname + ", " + employee.Name;
                    mdiChild.Tag = tagEmployee;
                    mdiChild.Show();

                    Infragistics.Win.UltraWinTabbedMdi.MdiTab myTab2 = mainMDI.ultraTabbedMdiManager1.TabFromForm(mdiChild);
                    // The new tab exists only after Show, so it is looked up and moved right of
                    // the previous tab here.
                    myTab2.Reposition(prevTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
                    mdiChild.ActivateTabAndSection(4, "DEVELOPMENTPLAN");

                }
            }
            #endregion
        }

        #endregion
    }
}
