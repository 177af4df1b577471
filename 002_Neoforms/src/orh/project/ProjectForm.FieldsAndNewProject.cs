/*
 * Sets up a project form in new-project mode and holds the per-form state that the rest of the
 * partial class uses: flags, a list of task ids, a list of employees and the empty ValueList
 * objects that later feed grid and combo dropdowns. The constructor first reads a set of system
 * options into boolean fields, then calls InitializeComponent, then shows, hides and rearranges
 * tabs and table-layout cells according to those flags. After the layout is settled it sets
 * localized captions through LoadI18N, binds combos, sets default planning values, fills the trend
 * lists and runs the header, features and planning initializers. LoadI18N depends on the same
 * Outputs and Antecedents flags as the layout code, so those flags must be read before it runs.
 * CloseWithoutSave is a plain accessor for a flag that other code reads.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using Infragistics.Win;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using System.Resources;
using integradbaccess.Domain;
using Infragistics.Win.Misc;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : Form
    {
        int _empID = -1;
        bool _AllObligatoryDatesFill = true;
        bool _dateSaveOk = true;
        bool _notDeleted = true;
        List<int> _listIDTask = new List<int>(); //Lista con los ids de las tareas que ya existen en la BD
        List<Orh_Emp_Employee> _listMailEmployee = new List<Orh_Emp_Employee>();

        /// <summary>
        /// Every ValueList here starts empty. Inside this constructor only _otherIndicatorsTrend,
        /// and _otherIndicatorsClientTrend when complex client indicators are enabled, get items
        /// added directly; the others are filled elsewhere.
        /// </summary>
        ValueList _documentTypesValueList = new ValueList();
        ValueList _progressValueList = new ValueList();
        ValueList _projectTypeItem = new ValueList();
        ValueList _projectFinancialTypeItem = new ValueList();
        ValueList _projectIniciativeTypeItem = new ValueList();
        ValueList _projectScopeTypeItem = new ValueList();
        ValueList _projectNotificationTypeItem = new ValueList();
        ValueList _projectParticipationTypeItem = new ValueList();
        ValueList _projectCenterTypeItem = new ValueList();
        ValueList _participantsRol = new ValueList();
        ValueList _privilegesItem = new ValueList();
        ValueList _indicatorTypes = new ValueList();
        ValueList _otherIndicatorTypes = new ValueList();
        ValueList _otherIndicatorClientTypes = new ValueList();
        ValueList _clientIndicatorTypes = new ValueList();
        ValueList _clientComplexIndicatorTypes = new ValueList();
        ValueList _budgetEntryTypeItems = new ValueList();
        ValueList _otherIndicatorsTrend = new ValueList();
        /// <summary>
        /// Stays empty when WEB_CFG_PROJECTSHOWCOMPLEXCLIENTINDICATORS is not "Y", because the
        /// constructor adds its items only under that option.
        /// </summary>
        ValueList _otherIndicatorsClientTrend = new ValueList();
        #region <Constructors>

        /// <summary>
        /// The order inside the constructor matters. The option flags are read first because nearly
        /// every layout branch tests them. InitializeComponent must run before any control is
        /// touched. Localization runs after the layout is fixed, and the data initializers run
        /// last, once the combos and value lists exist. stateRoot is stored in _state and TAG_STATE
        /// is set to NEW, which marks the form as creating a project.
        /// </summary>
        public ProjectForm(int? parentID, char stateRoot)
        {
            // All options are read inside one session block, and the block disposes the session at
            // its end. Each flag is true only when EqualValue reports the option matches "Y". Any
            // other result leaves that feature hidden, so a new option must be read here before
            // the layout code tests it.
            using (new NHSession())
            {
                _ShowResources = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWRESOURCES", "Y");
                _ShowSupplier = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWSUPPLIERS", "Y");
                _ShowOutputs = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWOUTPUTS", "Y");
                _ShowAntecedents = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWANTECEDENTS", "Y");

                _ShowMetodology = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWTABMETHODOLOGY", "Y");
                _ShowColRol = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWROL", "Y");
                _ShowColPrivilege = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWCOLPERMISSION", "Y");
                _ShowColCostPerHour = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWCOSTPERHOUR", "Y");

                _showClientIndicatorsTab = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSHOWCLIENTINDICATORS", "Y");
                _allowAddAndDeleteInBudgets = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTALLOWADDANDDELETEINBUDGETS", "Y");
                _ShowFeatures = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWFEATURES", "Y");
                _ShowTitle = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWTITLE", "Y");
                _ShowObjectives = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWOBJECTIVES", "Y");
                _showPrjEvaluationState = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWEVALUATIONSTATE", "Y");
                _ShowNotificationInfo = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWNOTIFICATIONINFO", "Y");
                _ShowComplexClientIndicators = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSHOWCOMPLEXCLIENTINDICATORS", "Y");
            }

            this._parentID = parentID;
            this._state = stateRoot;
            TAG_STATE = NEW;
            // Creates the designer controls. Moving any control access above this line would touch
            // objects that do not exist yet.
            InitializeComponent();
            this.Icon = Neo.Properties.Resources._16_PROJECT_ICO;

            // The Registry tab is hidden unconditionally in this constructor, whatever options are
            // set.
            this.ultraTabControl1.Tabs[TAB_REGISTRY].Visible = false; ;

            // The report button is disabled in every case. The company name only decides whether
            // it is visible: for "SYREREN" it shows greyed out, and for any other company it is
            // hidden.
            this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Enabled = false;
            if (Program.CompanyName == "SYREREN")
            {
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Visible = true;
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Enabled = false; ;
            }
            else
            {
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Visible = false;
            }

            //Setting TAB TAG 
            foreach (UltraTab i in ultraTabControl1.Tabs)
            {
                // Every tab, visible or not, starts tagged TAB_IS_UNLOADED. Tabs hidden below keep
                // that tag.
                i.Tag = TAB_IS_UNLOADED;
            }

            if (!_ShowMetodology)
            {
                this.ultraTabControl1.Tabs[TAB_METODOLOGY].Visible = false;
            }

            // Recursos
            if (_ShowResources)
            {
                // Resources and Supplier give four layouts. With both on, both boxes show as
                // designed. With only resources, the providers box and its label are hidden and
                // the resources box spans 3 rows. With only suppliers, the providers box moves up.
                // With neither, the participants grid takes the whole area.
                if (_ShowSupplier)
                {
                    this.neoTextBoxProviders.Visible = true;
                    this.neoTextBoxResources.Visible = true;
                }
                else
                {
                    this.neoTextBoxResources.Visible = true;
                    this.neoTextBoxProviders.Visible = false;
                    this.labelProviders.Visible = false;
                    // Row span 3 lets the resources box fill the cells the hidden providers label
                    // and box used.
                    this.tableLayoutPanel2.SetRowSpan(neoTextBoxResources, 3);
                }
            }
            else
            {
                if (_ShowSupplier)
                {
                    this.neoTextBoxResources.Visible = false;
                    this.labelResources.Visible = false;
                    this.neoTextBoxProviders.Visible = true;
                    // The providers label and box are moved to rows 1 and 2, into the place of the
                    // hidden resources controls, and the box spans 3 rows.
                    this.tableLayoutPanel2.SetRow(labelProviders, 1);
                    this.tableLayoutPanel2.SetRow(neoTextBoxProviders, 2);
                    this.tableLayoutPanel2.SetRowSpan(neoTextBoxProviders, 3);

                }
                else
                {
                    Padding p = new Padding(0, 0, 0, 0);
                    this.neoTextBoxResources.Visible = false;
                    this.neoTextBoxProviders.Visible = false;
                    this.labelProviders.Visible = false;
                    this.labelResources.Visible = false;
                    // With both text areas gone, the participants grid spans 5 rows, docks to fill
                    // and has its margin cleared to 0 so it uses all of the freed space.
                    this.tableLayoutPanel2.SetRowSpan(neoUltraGridParticipants, 5);
                    this.neoUltraGridParticipants.Dock = DockStyle.Fill;
                    this.neoUltraGridParticipants.Margin = p;

                }
            }

            //OUTPUTS
            if (_ShowAntecedents)
            {
                // Same four-way pattern for history (antecedents) and outputs. When only one is
                // shown, its text box gets margin 10,0,10,70 and spans 3 rows, and its label gets
                // margin 10,20,3,0. When neither is shown, the whole Outputs tab is hidden instead
                // of rearranged.
                if (_ShowOutputs)
                {
                    this.neoTextBoxOutputs.Visible = true;
                    this.neoTextBoxHistory.Visible = true;
                }
                else
                {
                    Padding p = new Padding(10, 0, 10, 70);
                    Padding p1 = new Padding(10, 20, 3, 0);
                    this.neoTextBoxOutputs.Visible = false;
                    this.labelOutputs.Visible = false;
                    this.neoTextBoxHistory.Visible = true;
                    this.tableLayoutPanel1.SetRowSpan(neoTextBoxHistory, 3);
                    this.neoTextBoxHistory.Margin = p;
                    this.labelHistory.Margin = p1;
                }

            }
            else
            {
                if (_ShowOutputs)
                {
                    Padding p = new Padding(10, 0, 10, 70);
                    Padding p1 = new Padding(10, 20, 3, 0);
                    this.neoTextBoxOutputs.Visible = true;
                    this.neoTextBoxHistory.Visible = false;
                    this.labelHistory.Visible = false;
                    // Outputs moves to rows 0 and 1 so it sits where the hidden history label and
                    // box were.
                    this.tableLayoutPanel1.SetRow(labelOutputs, 0);
                    this.tableLayoutPanel1.SetRow(neoTextBoxOutputs, 1);
                    this.tableLayoutPanel1.SetRowSpan(neoTextBoxOutputs, 3);
                    this.neoTextBoxOutputs.Margin = p;
                    this.labelOutputs.Margin = p1;
                }
                else
                {
                    this.ultraTabControl1.Tabs[TAB_OUTPUTS].Visible = false;
                }
            }


            // Tab visibility simply mirrors the client-indicators option, in both directions.
            if (_showClientIndicatorsTab)
            {
                this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Visible = true;
            } 
            else 
            {
                this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Visible = false;
            }

            // The evaluation-status list is still bound and given the default 'P' further down
            // even when hidden here.
            if (_showPrjEvaluationState)
            {
                this.neoListBoxEvaluationStatus.Visible = true;
            } 
            else
            {
                this.neoListBoxEvaluationStatus.Visible = false;
            }


            // Only companies other than "SYREREN" get a label width of 100 on the center list and
            // acronym box. "SYREREN" keeps the designer widths.
            if (Program.CompanyName != "SYREREN")
            {
                this.neoListBoxCenter.LabelWidth = 100;
                this.neoTextBoxAcronim.LabelWidth = 100;
            }

            // Title and Objectives decide where the features group box starts. With neither shown,
            // it moves to row 0. With only objectives, the objectives label and box move to rows 0
            // and 1 and features to row 2. With only the title, features moves to row 2. The group
            // box always spans 5 rows after a move.
            if (!_ShowTitle)
            {
                if (!_ShowObjectives)
                {
                    this.neoTextBoxName.Visible = false;
                    this.lblProjectTitle.Visible = false;
                    this.neoTextBoxObjective.Visible = false;
                    this.labelObjectives.Visible = false;
                    this.tableLayoutPanel5.SetRow(ultraGroupBoxFeatures, 0);
                    this.tableLayoutPanel5.SetRowSpan(ultraGroupBoxFeatures, 5);
                }
                else
                {
                    this.neoTextBoxName.Visible = false;
                    this.lblProjectTitle.Visible = false;
                    this.tableLayoutPanel5.SetRow(labelObjectives, 0);
                    this.tableLayoutPanel5.SetRow(neoTextBoxObjective, 1);
                    this.tableLayoutPanel5.SetRow(ultraGroupBoxFeatures, 2);
                    this.tableLayoutPanel5.SetRowSpan(ultraGroupBoxFeatures, 5);
                }
            }
            else if (!_ShowObjectives)
            {
                this.neoTextBoxObjective.Visible = false;
                this.labelObjectives.Visible = false;
                this.tableLayoutPanel5.SetRow(ultraGroupBoxFeatures, 2);
                this.tableLayoutPanel5.SetRowSpan(ultraGroupBoxFeatures, 5);
            }

            // Captions are assigned after the layout so LoadI18N can choose the Outputs tab title
            // from the same flags that shaped that tab.
            InitializeLabels();

            LoadI18N();


            // With features off, the title and objective boxes are no longer required, and most
            // admin lists plus the notification text box are hidden. The budget-entry list is not
            // hidden; it is moved to cell (0,0). Docking the panel and group box to Top makes them
            // take their natural height instead of filling the tab.
            if (!_ShowFeatures)
            {
                this.neoTextBoxName.IsRequired = false;
                this.neoTextBoxObjective.IsRequired = false;
                this.neoListBoxAdminFinancial.Visible = false;
                this.neoListBoxAdminIniciative.Visible = false;
                this.neoListBoxAdminNotification.Visible = false;
                this.neoListBoxAdminScope.Visible = false;
                this.neoListBoxAdminType.Visible = false;
                this.neoListBoxAdminParticipation.Visible = false;
                this.neoTextBoxNotification.Visible = false;
                this.tableLayoutPanelFeatures.SetRow(neoListBoxAdminBudgetEntry, 0);
                this.tableLayoutPanelFeatures.SetColumn(neoListBoxAdminBudgetEntry, 0);

                this.tableLayoutPanelFeatures.Dock = DockStyle.Top;
                this.ultraGroupBoxFeatures.Dock = DockStyle.Top;
            }
            else if (_ShowNotificationInfo)
            {
                this.neoListBoxAdminNotification.Visible = false;
                this.neoListBoxAdminIniciative.Visible = false;
                this.tableLayoutPanelFeatures.SetRow(neoTextBoxNotification, 2);
                this.tableLayoutPanelFeatures.SetColumn(neoTextBoxNotification, 0);
                this.tableLayoutPanelFeatures.SetRow(neoListBoxAdminBudgetEntry, 1);
                this.tableLayoutPanelFeatures.SetColumn(neoListBoxAdminBudgetEntry, 0);
            }
            else
            {
                // Features on but notification info off: only the notification text box is hidden
                // and the designer layout is kept.
                this.neoTextBoxNotification.Visible = false;
            }

            // When the client grid is hidden, the other-indicators grid spans 2 rows to cover the
            // freed cell.
            if (!_ShowComplexClientIndicators)
            {
                this.neoUltraGridOthersIndicatorClient.Visible = false;
                this.tableLayoutPanelOthersIndicators.SetRowSpan(this.neoUltraGridOtherIndicators, 2);
            }
            // BindPercentagesCombo runs before cmbProgressPercentage.SelectedIndex is set to 0, so
            // the combo has items when the first one is selected.
            BindPercentagesCombo();
            BindComboPrivilegeGridParticipant();
            BindDocumentTypes();
            // _settingPlaningInfoData is true only while the evaluation status, planning dates,
            // progress combo and progress bar receive their defaults. It is reset to false right
            // after, so code that reads it can tell these programmatic assignments from user
            // edits.
            _settingPlaningInfoData = true;
            BindEvaluationStatusCombo();
            // A new project starts with evaluation status 'P', passed as a one-character string
            // because SelectedItemTag is set with a string here.
            this.neoListBoxEvaluationStatus.SelectedItemTag = 'P'.ToString();
            // Real start and end dates start empty. The real and the planned pickers get the same
            // range, Program.MINDATE to Program.MAXDATE.
            this.neoDateStartPickerInfragisticsStartDateReal.Value = null;
            this.neoDateEndPickerInfragisticsEndDateReal.Value = null;
            this.neoDateEndPickerInfragisticsEndDateReal.MinDate = Program.MINDATE;
            this.neoDateStartPickerInfragisticsStartDateReal.MinDate = Program.MINDATE;
            this.neoDateEndPickerInfragisticsEndDateReal.MaxDate = Program.MAXDATE;
            this.neoDateStartPickerInfragisticsStartDateReal.MaxDate = Program.MAXDATE;
            this.neoDatePickerInfragisticsEndDate.MinDate = Program.MINDATE;
            this.neoDatePickerInfragisticsStarDate.MinDate = Program.MINDATE;
            this.neoDatePickerInfragisticsEndDate.MaxDate = Program.MAXDATE;
            this.neoDatePickerInfragisticsStarDate.MaxDate = Program.MAXDATE;
            this.cmbProgressPercentage.SelectedIndex = 0;
            this.ultraProgressBar1.Value = 0;
            _settingPlaningInfoData = false;

            // Runs after the combos are bound and before the trend lists are filled.
            LoadAdmItems();

            // Trend items use single-character keys 'I', 'D' and 'S', with localized display text.
            // Stored values must use these characters to show a text.
            _otherIndicatorsTrend.ValueListItems.Add('I', ProjectForm_Trend_Increasing);
            _otherIndicatorsTrend.ValueListItems.Add('D', ProjectForm_Trend_Decreasing);
            _otherIndicatorsTrend.ValueListItems.Add('S', ProjectForm_Trend_Stable);

            if (_ShowComplexClientIndicators)
            {
                _otherIndicatorsClientTrend.ValueListItems.Add('I', ProjectForm_Trend_Increasing);
                _otherIndicatorsClientTrend.ValueListItems.Add('D', ProjectForm_Trend_Decreasing);
                _otherIndicatorsClientTrend.ValueListItems.Add('S', ProjectForm_Trend_Stable);
            }
            
            // These three initializers run last, after every value list, combo and default above
            // is in place.
            InitializeHeaderData();

            InicializeFeaturesTabData();

            InicializePlanificationDate();
        }





        /// <summary>
        /// Assigns localized text to toolbar tools, tabs, group boxes, labels and grid headers. It
        /// also sets text on controls the constructor has hidden, so captions are ready if an
        /// option later makes them visible.
        /// </summary>
        private void LoadI18N()
        {
            Log.Write("ProjectForm.LoadI18N", Log.DEBUG);
            //
            //menu
            //
            ((ToolPropsBase)((ToolsCollectionBase)ultraToolbarsManager1.Tools)["btnSave"].SharedProps).Caption = ProjectForm_ultraToolbarsManager1_btnSave;
            ((ToolsCollectionBase)ultraToolbarsManager1.Tools)["btnSave"].SharedProps.ToolTipText = ProjectForm_ultraToolbarsManager1_btnSave_ToolTip;
            ((ToolsCollectionBase)ultraToolbarsManager1.Tools)["btnReport"].SharedProps.ToolTipText = ProjectForm_ultraToolbarsManager1_btnReport_ToolTip;
            ((ToolPropsBase)((ToolsCollectionBase)ultraToolbarsManager1.Tools)["btnReport"].SharedProps).Caption = ProjectForm_ultraToolbarsManager1_btnReport;
            //
            //General
            //
            this.ultraGroupBoxGeneralInfo.Text = ProjectForm_lbl_UltraGroupBox1;
            // These controls expose a Label property of their own, so the caption is set there
            // rather than through Text.
            neoTextBoxAcronim.Label = ProjectForm_General_lbl_neoTextBoxAcronim;
            neoTextBoxCode.Label = ProjectForm_General_lbl_neoTextBoxCode;
            neoListBoxCenter.Label = ProjectForm_General_lbl_neoListBoxCenter;
            neoListBoxVisibility.Label = ProjectForm_General_lbl_neoListBoxVisibility;

            //
            //Features
            //
            this.ultraTabControl1.Tabs[TAB_FEATURES].Text = ProjectForm_Features_Title;
            this.ultraGroupBoxFeatures.Text = ProjectForm_lbl_UltraGroupBox2;
            this.lblProjectTitle.Text = ProjectForm_General_lbl_neoTextBoxName;
            this.labelObjectives.Text = ProjectForm_Features_lbl_labelObjetives;
            neoListBoxAdminFinancial.Label = ProjectForm_Features_lbl_lblFinancialType;
            neoListBoxAdminIniciative.Label = ProjectForm_Features_lbl_lblIniciativeType;
            neoListBoxAdminNotification.Label = ProjectForm_Features_lbl_NotificactionType;
            neoListBoxAdminParticipation.Label = ProjectForm_Features_lbl_ParticipationType;
            neoListBoxAdminScope.Label = ProjectForm_Features_lbl_lblScopeType;
            neoListBoxAdminType.Label = ProjectForm_Features_lbl_lblTypeProject;
            neoListBoxAdminBudgetEntry.Label = ProjectForm_Features_lbl_lblBudgetEntry;
            neoTextBoxNotification.Label = ProjectForm_Features_lbl_lblNotificationInfo;

            //
            //Planing
            //
            this.ultraTabControl1.Tabs[TAB_PLANING].Text = ProjectForm_Planing_Title;
            this.ultraGroupBox_dateReal.Text = ProjectForm_Planing_ultraGroupBox_dateReal;
            this.ultraGroupBox_datePlan.Text = ProjectForm_lbl_UltraGroupBox3;
            this.neoDateStartPickerInfragisticsStartDateReal.Label = ProjectForm_Features_lbl_lblStartRealDate;
            this.neoDateEndPickerInfragisticsEndDateReal.Label = ProjectForm_Features_lbl_lblEndRealDate;
            this.neoDatePickerInfragisticsEndDate.Label = ProjectForm_Features_lbl_lblEndPlanningDate;
            this.neoDatePickerInfragisticsStarDate.Label = ProjectForm_Features_lbl_lblStartPlanningDate;
            neoUltraGridMonitoring.HeaderLabel = ProjectForm_neoUltraGridMonitoring_Header;
            lblProgress.Text = ProjectForm_lbl_lblProgress;
            neoListBoxEvaluationStatus.Label = ProjectForm_lbl_lblStatus;

            //
            //Resources
            //
            this.ultraTabControl1.Tabs[TAB_RESOURCES].Text = ProjectForm_Resources_Title;
            this.neoUltraGridParticipants.HeaderLabel = ProjectForm_Resources_UltraGroupBox4;
            this.labelResources.Text = ProjectForm_Resources_lblResources;
            this.labelProviders.Text = ProjectForm_Resources_lblProvider;

            //
            //Outputs
            //
            if (_ShowAntecedents)
            {
                if (_ShowOutputs)
                {
                    this.ultraTabControl1.Tabs[TAB_OUTPUTS].Text = ProjectForm_Outputs_Title;
                }
                else
                {
                    this.ultraTabControl1.Tabs[TAB_OUTPUTS].Text = ProjectForm_Outputs_TitleOnlyHistory;
                }
            }
            else
            {
                if (_ShowOutputs)
                {
                    this.ultraTabControl1.Tabs[TAB_OUTPUTS].Text = ProjectForm_Outputs_TitleOnlyOutputs;
                }
            }
            // History and outputs labels get their text even when the constructor hid one of them.
            this.labelHistory.Text = ProjectForm_Description_lbl_lblHistory;
            this.labelOutputs.Text = ProjectForm_Description_lbl_lblOutputs;

            //
            //Methodology
            //
            this.ultraTabControl1.Tabs[TAB_METODOLOGY].Text = ProjectForm_Metodology_Title;
            this.labelMetodology.Text = ProjectForm_Metodology_lbl_lblMetodology;

            //
            //Description
            //
            this.ultraTabControl1.Tabs[TAB_DESCRIPTION].Text = ProjectForm_Description_Title;
            this.labelDescription.Text = ProjectForm_Description_lbl_lblDescription;

            //
            //Registry
            //
            this.ultraTabControl1.Tabs[TAB_REGISTRY].Text = ProjectForm_Registration_Title;
            this.neoUltraGridChecking.HeaderLabel = ProjectForm_neoUltraGridChecking_Header;
            this.neoUltraGridHistoryChecking.HeaderLabel = ProjectForm_neoUltraGridHistoryChecking_Header;

            //
            //Files
            //
            this.ultraTabControl1.Tabs[TAB_FILES].Text = ProjectForm_Files_Title;
            this.neoUltraGridFiles.HeaderLabel = ProjectForm_neoUltraGridFiles_Header;

            //
            //Indicators
            //
            this.ultraTabControl1.Tabs[TAB_INDICATORS].Text = ProjectForm_Indicators_Title;
            this.neoUltraGridIndicators.HeaderLabel = ProjectForm_neoUltraGridIndicators_Header;
            this.lblTotalExpenses.Text = ProjectForm_lbl_lblTotalExpenses;
            this.lblTotalIncomes.Text = ProjectForm_lbl_lblTotalIncomes;
            this.neoUltraGridIndicators.ButtonViewTooltip = ProjectForm_neoUltraGridIndicators_ButtonViewTooltip;

            //
            //Other Indicators
            //
            this.ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Text = ProjectForm_OtherIndicators_TabTitle;
            this.neoUltraGridOtherIndicators.HeaderLabel = ProjectForm_OtherIndicators_Title;
            this.neoUltraGridOtherIndicators.ButtonViewTooltip = ProjectForm_neoUltraGridIndicators_ButtonViewTooltip;

            // The client grid's header is set even when complex client indicators are off and the
            // grid is hidden.
            this.neoUltraGridOthersIndicatorClient.HeaderLabel = ProjectForm_OtherIndicatorsClient_Title;

            //
            //Client Indicators
            //
            this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Text = ProjectForm_ClientIndicators_TabTitle;
            this.neoUltraGridClientIndicators.HeaderLabel = ProjectForm_ClientIndicators_Title;
            // The client totals labels reuse the same resource strings as the totals on the
            // Indicators tab.
            this.lblTotalExpensesClient.Text = ProjectForm_lbl_lblTotalExpenses;
            this.lblTotalIncomesClient.Text = ProjectForm_lbl_lblTotalIncomes;
            this.neoUltraGridClientIndicators.ButtonViewTooltip = ProjectForm_neoUltraGridIndicators_ButtonViewTooltip;              
        }

        /// <summary>
        /// Plain get and set over _closeWithoutSave, with no checks or side effects. Any value a
        /// caller assigns is stored as is.
        /// </summary>
        public bool CloseWithoutSave
        {
            get { return _closeWithoutSave; }
            set
            {
                _closeWithoutSave = value;
            }
        }

        #endregion
    }
}
