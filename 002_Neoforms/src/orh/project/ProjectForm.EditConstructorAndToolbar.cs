/*
 * Builds and drives the project edit form. The constructor reads display flags from system options
 * and rearranges table layouts and tabs to match them. It then fills the value lists behind combos
 * and grids and loads header and features data, advancing the application progress bar as it goes.
 * LoadAdmItems fetches administration items of several types in one query and routes each row to
 * its value list. Toolbar clicks go either to a save path or to a report path: save checks the
 * required fields, gathers every missing item into one message, and then saves a new project or
 * updates the existing one; the report path writes a generated RTF report to a file the user
 * picks. Adding participants opens a modal tree dialog while _settingResourcesInfoData is held
 * raised.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net.Mail;

using System.IO;

// Globals namespaces
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;
// Application namespaces
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using NeoUtils;
using Neo.forms.orh.tree;

namespace Neo.forms.orh.project
{
    public partial class ProjectForm : Form
    {
        #region Constructor

        /// <param name="project">The project</param>
        public ProjectForm(Prj_ActionPlanItem project)
        {
            // Each flag below is the result of EqualValue for one option key against "Y", all read
            // inside a single session. These flags decide every layout branch in this constructor,
            // as well as the indicator checks in save.
            using (NHSession session = new NHSession())
            {
                _ShowResources = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWRESOURCES", "Y");
                _ShowSupplier = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWSUPPLIERS", "Y");

                _ShowOutputs = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWOUTPUTS", "Y");
                _ShowAntecedents = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWANTECEDENTS", "Y");

                _ShowMetodology = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWTABMETHODOLOGY", "Y");

                _ShowColRol = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWROL", "Y");
                _ShowColPrivilege = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PRJSHOWCOLPERMISSION", "Y");
                _PrivilegeInTask = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTASSIGNPRIVILEGEINTASK", "Y");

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
            // This constructor always puts the form in edit mode. Save therefore takes its update
            // branch, and the responsible-participant check that runs only for NEW is skipped.
            TAG_STATE = EDIT;
            String strTrace = "ProjectForm.ProjectForm ";
            int id = project.ID;
            Log.Write(string.Format(strTrace, id.ToString()));

            // Progress trace: it starts at 0.0 and rises by 0.1 after each loading block to 0.1,
            // 0.2, 0.3 and 0.4, then jumps straight to 1.0 at the end of the constructor.
            double inicialPB = 0.0,
                   progressBarIncrement = 0.1;
            Program.SetProgressBarValue(inicialPB);

            // _proj is assigned before InitializeComponent. Later steps read it for the history
            // counts, the save prompt's project name and the report file name.
            _proj = project;

            InitializeComponent();
            this.Icon = Neo.Properties.Resources._16_PROJECT_ICO;
            this.AutoScrollMinSize = new Size(this.Width, this.Height);

            this.ultraToolbarsManager1.MdiMergeable = false;

            // These four controls are marked as not required here. Save enforces its own required
            // fields by checking their text and selection directly.
            this.neoTextBoxAcronim.IsRequired = false;
            this.neoListBoxCenter.IsRequired = false;
            this.neoTextBoxObjective.IsRequired = false;
            this.neoTextBoxName.IsRequired = false;
            //evita la carga de 2 veces del formulario
            this.neoDatePickerInfragisticsEndDate.ContentColor = Color.White;
            this.neoDatePickerInfragisticsStarDate.ContentColor = Color.White;

            // Le cambiamos el MinDate y MaxDate para que puedan estar fuera del rango que se ve
            // posteriormente se le restablece los valores originales.
            _settingPlaningInfoData = true;
            // Both the real and the planned date pickers get the wide Program.MINDATE to
            // Program.MAXDATE range. _settingPlaningInfoData is raised only around these eight
            // assignments.
            this.neoDateEndPickerInfragisticsEndDateReal.MinDate = Program.MINDATE;
            this.neoDateStartPickerInfragisticsStartDateReal.MinDate = Program.MINDATE;
            this.neoDateEndPickerInfragisticsEndDateReal.MaxDate = Program.MAXDATE;
            this.neoDateStartPickerInfragisticsStartDateReal.MaxDate = Program.MAXDATE;
            this.neoDatePickerInfragisticsEndDate.MinDate = Program.MINDATE;
            this.neoDatePickerInfragisticsStarDate.MinDate = Program.MINDATE;
            this.neoDatePickerInfragisticsEndDate.MaxDate = Program.MAXDATE;
            this.neoDatePickerInfragisticsStarDate.MaxDate = Program.MAXDATE;
            _settingPlaningInfoData = false;


            // CARACTERÍSTICAS DE LA ACCIÓN
            if (_ShowFeatures == false)
            {
                Infragistics.Win.Layout.GridBagConstraint neoTextBoxObjectiveConstraint = new Infragistics.Win.Layout.GridBagConstraint();


                System.Drawing.Size size_NeoTextBoxObjective = new System.Drawing.Size(589, 80);
                System.Drawing.Size size_GroupBoxFeatures = new System.Drawing.Size(585, 69);

                neoTextBoxObjectiveConstraint.Anchor = Infragistics.Win.Layout.AnchorType.NorthWest;
                neoTextBoxObjectiveConstraint.Fill = Infragistics.Win.Layout.FillType.Both;
                neoTextBoxObjectiveConstraint.Insets.Bottom = 10;
                neoTextBoxObjectiveConstraint.Insets.Left = 10;
                neoTextBoxObjectiveConstraint.Insets.Right = 10;
                neoTextBoxObjectiveConstraint.Insets.Top = 20;
                neoTextBoxObjectiveConstraint.OriginX = 0;
                neoTextBoxObjectiveConstraint.OriginY = 0;


                // With features hidden, the six administration list boxes and the notification
                // text box disappear, and the budget entry list moves to row 0, column 0. Docking
                // the table and the group box to the top stacks them at the top of their
                // container.
                this.neoTextBoxName.IsRequired = false;
                this.neoTextBoxObjective.IsRequired = false;
                this.neoListBoxAdminFinancial.Visible = false;
                this.neoListBoxAdminIniciative.Visible = false;
                this.neoListBoxAdminNotification.Visible = false;
                this.neoListBoxAdminScope.Visible = false;
                this.neoListBoxAdminType.Visible = false;
                this.neoListBoxAdminParticipation.Visible = false;
                this.neoTextBoxNotification.Visible = false;
                this.tableLayoutPanelFeatures.SetRow(this.neoListBoxAdminBudgetEntry, 0);
                this.tableLayoutPanelFeatures.SetColumn(this.neoListBoxAdminBudgetEntry, 0);
                this.tableLayoutPanelFeatures.Dock = DockStyle.Top;
                this.ultraGroupBoxFeatures.Dock = DockStyle.Top;
            }
            else
            {
                // Se muestra la segunfa columna por si acaso
                if (_ShowNotificationInfo)
                {
                    // With notification info shown, the text box replaces the notification and
                    // initiative lists. The text box moves to row 2, column 0 and the budget entry
                    // list to row 1, column 0.
                    this.neoListBoxAdminNotification.Visible = false;
                    this.neoListBoxAdminIniciative.Visible = false;
                    this.tableLayoutPanelFeatures.SetRow(this.neoTextBoxNotification, 2);
                    this.tableLayoutPanelFeatures.SetColumn(this.neoTextBoxNotification, 0);
                    this.tableLayoutPanelFeatures.SetRow(this.neoListBoxAdminBudgetEntry, 1);
                    this.tableLayoutPanelFeatures.SetColumn(this.neoListBoxAdminBudgetEntry, 0);
                }
                else
                {
                    // Features shown but notification info off: only the free-text notification
                    // box is hidden, and the lists keep their designer positions.
                    this.neoTextBoxNotification.Visible = false;
                }
               
            }

            // Este cliente usa el informe propio de proyectos
            if (Program.CompanyName == "SYREREN")
            {
                // The report button is shown and enabled only when Program.CompanyName equals one
                // literal value. For every other value the button is hidden, and the center and
                // acronym labels are narrowed to 100 pixels.
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Visible = true;
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Enabled = true;
            }
            else // La mayoría de clientes usan la carpeta corta con lo que dejamos ancho la descripciñon
            {
                this.neoListBoxCenter.LabelWidth = 100;
                this.neoTextBoxAcronim.LabelWidth = 100;
                this.ultraToolbarsManager1.Tools["btnReport"].SharedProps.Visible = false;
            }

            if (!_ShowComplexClientIndicators)
            {
                // Without complex client indicators, the client grid is hidden and the other
                // indicators grid is given a row span of 2 in tableLayoutPanelOthersIndicators.
                this.neoUltraGridOthersIndicatorClient.Visible = false;
                this.tableLayoutPanelOthersIndicators.SetRowSpan(this.neoUltraGridOtherIndicators, 2);
            }

            // METODOLOGY
            if (!_ShowMetodology)
            {
                // TAB_METODOLOGY is only ever hidden here, never forced visible, so when the
                // option is on it keeps its designer visibility.
                this.ultraTabControl1.Tabs[TAB_METODOLOGY].Visible = false;
            }

            // RESOURCES - PROVIDERS

            if (_ShowResources)
            {
                // The four resource/supplier combinations: both on keeps the designer layout;
                // resources only gives the resources box a row span of 3; suppliers only moves the
                // providers label and box up to rows 1 and 2 with a span of 3; neither gives the
                // participants grid a 5-row span, fill docking and a zero margin.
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
                    this.tableLayoutPanel2.SetRowSpan(this.neoTextBoxResources, 3);
                }
            }
            else
            {
                if (_ShowSupplier)
                {
                    this.neoTextBoxResources.Visible = false;
                    this.labelResources.Visible = false;
                    this.neoTextBoxProviders.Visible = true;

                    this.tableLayoutPanel2.SetRow(this.labelProviders, 1);
                    this.tableLayoutPanel2.SetRow(this.neoTextBoxProviders, 2);

                    this.tableLayoutPanel2.SetRowSpan(this.neoTextBoxProviders, 3);
                }
                else
                {
                    Padding neoParticipantsMargin = new Padding(0, 0, 0, 0);

                    this.neoTextBoxResources.Visible = false;
                    this.neoTextBoxProviders.Visible = false;
                    this.labelProviders.Visible = false;
                    this.labelResources.Visible = false;

                    this.tableLayoutPanel2.SetRowSpan(this.neoUltraGridParticipants, 5);
                    this.neoUltraGridParticipants.Dock = DockStyle.Fill;
                    this.neoUltraGridParticipants.Margin = neoParticipantsMargin; 
  
                }
            }

            // OUTPUTS - HISTORY

            if (_ShowAntecedents)
            {
                // The same four-way pattern applies to antecedents and outputs. The one remaining
                // box gets a 3-row span, a 70-pixel bottom margin and a label with a 20-pixel top
                // margin. When both are off, the whole outputs tab is hidden instead.
                if (_ShowOutputs)
                {
                    this.neoTextBoxOutputs.Visible = true;
                    this.neoTextBoxHistory.Visible = true;
                }
                else
                {
                    Padding newHistoryMargin = new Padding(10, 0, 10, 70);
                    Padding newLabelHistoryMargin = new Padding(10, 20, 3, 0);

                    this.neoTextBoxOutputs.Visible = false;
                    this.labelOutputs.Visible = false;
                    this.neoTextBoxHistory.Visible = true;
                    this.tableLayoutPanel1.SetRowSpan(this.neoTextBoxHistory, 3);

                    this.neoTextBoxHistory.Margin = newHistoryMargin;
                    this.labelHistory.Margin = newLabelHistoryMargin;
                }
            }
            else
            {
                if (_ShowOutputs)
                {
                    Padding newOutputsMargin = new Padding(10, 0, 10, 70);
                    Padding newLabelOutputsMargin = new Padding(10, 20, 3, 0);

                    this.neoTextBoxOutputs.Visible = true;
                    this.neoTextBoxHistory.Visible = false;
                    this.labelHistory.Visible = false;
                    this.tableLayoutPanel1.SetRow(this.labelOutputs, 0);
                    this.tableLayoutPanel1.SetRow(this.neoTextBoxOutputs, 1);
                    this.tableLayoutPanel1.SetRowSpan(this.neoTextBoxOutputs, 3);

                    this.neoTextBoxOutputs.Margin = newOutputsMargin;
                    this.labelOutputs.Margin = newLabelOutputsMargin;

                }
                else
                {
                    this.ultraTabControl1.Tabs[TAB_OUTPUTS].Visible = false;
                }
            }

            // INDICADORES DE CLIENTE                        
            if (_showClientIndicatorsTab == true)
            {
                // The client indicators tab is set explicitly both ways, so the option overrides
                // whatever the designer set.
                this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Visible = true;
            }
            else
            {
                this.ultraTabControl1.Tabs[TAB_CLIENT_INDICATORS].Visible = false;
            }

            // TÍTULO Y OBJETIVOS

            if (_ShowTitle == false)
            {
                // Title/objectives layout: with both hidden, the features group box moves to row
                // 0; with objectives only, the objectives label and box take rows 0 and 1 and
                // features row 2; with title only, features moves to row 2. In every case that
                // moves the features box, it gets a 5-row span.
                if (_ShowObjectives == false)
                {
                    this.neoTextBoxName.Visible = false;
                    this.lblProjectTitle.Visible = false;
                    this.neoTextBoxObjective.Visible = false;
                    this.labelObjectives.Visible = false;
                    this.tableLayoutPanel5.SetRow(this.ultraGroupBoxFeatures, 0);
                    this.tableLayoutPanel5.SetRowSpan(this.ultraGroupBoxFeatures, 5);
                }
                else
                {
                    this.neoTextBoxName.Visible = false;
                    this.lblProjectTitle.Visible = false;
                    this.tableLayoutPanel5.SetRow(this.labelObjectives, 0);
                    this.tableLayoutPanel5.SetRow(this.neoTextBoxObjective, 1);
                    this.tableLayoutPanel5.SetRow(this.ultraGroupBoxFeatures, 2);
                    this.tableLayoutPanel5.SetRowSpan(this.ultraGroupBoxFeatures, 5);
                }
            }
            else
            {
                if (_ShowObjectives == false)
                {
                    this.neoTextBoxObjective.Visible = false;
                    this.labelObjectives.Visible = false;
                    this.tableLayoutPanel5.SetRow(this.ultraGroupBoxFeatures, 2);
                    this.tableLayoutPanel5.SetRowSpan(this.ultraGroupBoxFeatures, 5);
                }
            }

            // INDICADORES DE PROJECTO

            if (_showPrjEvaluationState)
            {
                this.neoListBoxEvaluationStatus.Visible = true;
            }
            else
            {
                this.neoListBoxEvaluationStatus.Visible = false;
            }

            // Labels and translations are applied after all visibility and layout changes are
            // done.
            InitializeLabels();

            LoadI18N();

            inicialPB += progressBarIncrement;
            Program.SetProgressBarValue(inicialPB);

            // The privilege, percentage, document type and evaluation status combos are bound
            // before LoadAdmItems fills the administration value lists.
            BindComboPrivilegeGridParticipant();

            BindPercentagesCombo();
            BindDocumentTypes();

            BindEvaluationStatusCombo();

            int internalHistoryCount, approvalHistoryCount;

            // The registry tab stays visible if either history has entries. For example, 0
            // internal and 2 approval records still shows it; only 0 and 0 hides it.
            using (new NHSession())
            {
                internalHistoryCount = new Prj_ActionPlanItemInternalHistoryDao().GetNumberInternalHistory(_proj.ID);
                approvalHistoryCount = new Prj_ActionPlanItemApprovalHistoryDao().GetNumberApprovalHistory(_proj.ID);
            }

            if (approvalHistoryCount == 0 && internalHistoryCount == 0)
            {
                this.ultraTabControl1.Tabs[TAB_REGISTRY].Visible = false;                    
            }
            else
            {
                this.ultraTabControl1.Tabs[TAB_REGISTRY].Visible = true; 
            }
                            
            inicialPB += progressBarIncrement;
            Program.SetProgressBarValue(inicialPB);
            LoadAdmItems();

            // Trend value lists use the chars 'I', 'D' and 'S' as data values and localized texts
            // as display. The client trend list gets the same three keys, but only when complex
            // client indicators are enabled.
            _otherIndicatorsTrend.ValueListItems.Add('I', ProjectForm_Trend_Increasing);
            _otherIndicatorsTrend.ValueListItems.Add('D', ProjectForm_Trend_Decreasing);
            _otherIndicatorsTrend.ValueListItems.Add('S', ProjectForm_Trend_Stable);

            if (_ShowComplexClientIndicators)
            {
                _otherIndicatorsClientTrend.ValueListItems.Add('I', ProjectForm_Trend_Increasing);
                _otherIndicatorsClientTrend.ValueListItems.Add('D', ProjectForm_Trend_Decreasing);
                _otherIndicatorsClientTrend.ValueListItems.Add('S', ProjectForm_Trend_Stable);
            }

            //si esta en planificación seleccionamos la pestaña de planificacion
            if (project.State == 'E' && project.State != null)
            {
                // A project whose State is 'E' opens with the planning tab selected. Any other
                // state keeps the default selected tab.
                this.ultraTabControl1.Tabs[TAB_PLANING].Selected = true;
            }
            //cada tab que tiene que carga uina vez el formulario sengun este seteado, por defecto no.
            foreach (UltraTab tab in this.ultraTabControl1.Tabs)
            {
                // Every tab, including one just selected above, is tagged TAB_IS_UNLOADED once
                // visibility and selection are settled.
                tab.Tag = TAB_IS_UNLOADED;
            }

            inicialPB += progressBarIncrement;
            Program.SetProgressBarValue(inicialPB);

            // Header and features data are loaded after LoadAdmItems and the trend lists have
            // filled their value lists.
            InitializeHeaderData();
            SetHeaderData();
            SetFeaturesTabData();

            inicialPB += progressBarIncrement;
            Program.SetProgressBarValue(inicialPB);
            InicializeFeaturesTabData();

            Program.SetProgressBarValue(1.0);
        }

        #endregion Constructor

        #region Métodos locales

        /// <summary>
        /// Carga los items de administración de algunos combos del formulario
        /// </summary>
        public void LoadAdmItems()
        {
            // Valor en blanco para no selecciones
            _participantsRol.ValueListItems.Add("", "");

            // Each call appends to the value lists without clearing them, so calling this method a
            // second time would duplicate every entry.
            List<String> types = new List<string>();

            types.Add("PT");  // Project type
            types.Add("PB");  // Project financial type
            types.Add("PA");  // Project INICIATIVE type
            types.Add("PS");  // Project scope type
            types.Add("PC");  // Project notification type
            types.Add("PM");  // Project participation type
            types.Add("PD");  // Project center type
            types.Add("TR");  // Participants roles
            types.Add("IP");  // Indicator project types
            types.Add("II");  // Indicator types (industrial style)
            types.Add("IE");  // Indicator types (office style)
            types.Add("BE");  // Budgets estimation standards
            types.Add("IF");  // Indicators of clients types tab Strategy, Market and Client 
            types.Add("IC");  // Complex indicators of clients types tab Strategy, Market and Client 
            types.Add("ID");  // Complex indicators of clients types tab Strategy, Market and Client 
                        

            List<Gen_AdministrationItem> items = new List<Gen_AdministrationItem>();
            DataTable dt = new DataTable();

            using (NHSession session = new NHSession())
            {
                // One call fetches rows for all fifteen type codes. Each row is then read by the
                // column names fk_AdmParTypeID, pk_AdmID and AdmName.
                dt = new Gen_AdministrationItemDao().ListByTypesSimple(types);

            }

            string fk_AdmParTypeID;
            int admID;
            string admName;

            foreach (DataRow dataRow in dt.Rows)
            {
                fk_AdmParTypeID = dataRow["fk_AdmParTypeID"].ToString();
                // pk_AdmID goes through ToString before Convert.ToInt32, so a DBNull or
                // non-numeric value throws here and stops the remaining rows from loading.
                admID = Convert.ToInt32(dataRow["pk_AdmID"].ToString());
                admName = dataRow["AdmName"].ToString();

                // Each row is routed by its type code to one value list. "BE" rows and any code
                // without a case are fetched but skipped.
                switch (fk_AdmParTypeID)
                {
                    case "PT":
                        _projectTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PB":
                        _projectFinancialTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PA":
                        _projectIniciativeTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PS":
                        _projectScopeTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PC":
                        _projectNotificationTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PM":
                        _projectParticipationTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "PD":
                        _projectCenterTypeItem.ValueListItems.Add(admID, admName);
                        break;
                    case "TR":
                        _participantsRol.ValueListItems.Add(admID, admName);
                        break;
                    case "IP":
                        // Indicator type rows each load their full entity in a separate session,
                        // so there is one extra load per indicator row. Only items whose Parent is
                        // null are added, which keeps sub-indicator types out of the combo.
                        using (NHSession session = new NHSession())
                        {
                            Gen_AdministrationItem item = new Gen_AdministrationItemDao().Load(admID);
                            if (item.Parent == null) 
                            { // no puede ser da un error subindicadores tipo no tiene lógica de negocio para comprobar subindicadores. 
                                _otherIndicatorTypes.ValueListItems.Add(admID, admName);
                            }
                        }
                        break;
                    case "II":
                    // "II" and "IE" rows both feed _indicatorTypes, so the two styles share one
                    // combo.
                    case "IE":
                        using (NHSession session = new NHSession())
                        {
                            Gen_AdministrationItem item = new Gen_AdministrationItemDao().Load(admID);
                            if (item.Parent == null)
                            { // no puede ser da un error subindicadores tipo no tiene lógica de negocio para comprobar subindicadores. 
                                _indicatorTypes.ValueListItems.Add(admID, admName);
                            }
                        }
                        break;
                    case "IF":
                        using (NHSession session = new NHSession())
                        {
                            Gen_AdministrationItem item = new Gen_AdministrationItemDao().Load(admID);
                            if (item.Parent == null)
                            { // no puede ser da un error subindicadores tipo no tiene lógica de negocio para comprobar subindicadores. 
                                _otherIndicatorClientTypes.ValueListItems.Add(admID, admName);
                            }
                        }
                        break;
                    case "IC":
                    // "IC" and "ID" rows both feed _clientComplexIndicatorTypes, again keeping
                    // only items without a parent.
                    case "ID":
                        using (NHSession session = new NHSession())
                        {
                            Gen_AdministrationItem item = new Gen_AdministrationItemDao().Load(admID);
                            if (item.Parent == null)
                            { // no puede ser da un error subindicadores tipo no tiene lógica de negocio para comprobar subindicadores. 
                                _clientComplexIndicatorTypes.ValueListItems.Add(admID, admName);
                            }
                        }
                        break;
                }
            }                   

            // These two entries are fixed, keyed by the chars 'C' and 'D' with literal captions.
            // They are added after the loop and do not come from the query.
            _clientIndicatorTypes.ValueListItems.Add('C', "Ingresos");
            _clientIndicatorTypes.ValueListItems.Add('D', "Gastos");           
        }

        #endregion Métodos locales

        #region Eventos

        #region MenuBar

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            Log.Write("projectForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption);

            // Tools are dispatched by key; any key other than btnSave or btnReport does nothing.
            // The toolbar save passes false, so an edited project is saved only after the user
            // confirms the prompt.
            switch (e.Tool.Key)
            {
                case "btnSave":
                    {
                        ultraToolbarsManager1_buttonSaveClick(false);
                        break;
                    }
                case "btnReport":
                    {
                        ultraToolbarsManager1_buttonReportClick();
                        break;
                    }
            }
        }

        /// <summary>
        /// Validates the form and then saves or updates. closeBeforeSave true skips the
        /// confirmation prompt and updates directly; false asks first, and only when
        /// _projectFormModified is set.
        /// </summary>
        private void ultraToolbarsManager1_buttonSaveClick(Boolean closeBeforeSave)
        {
            // Para cambiar los datos de un form primero hay que hacerle el focus
            this.neoTextBoxAcronim.Focus();

            // Comprobación de los campos del formulario antes de proceder a guardarlo.

            string msg = ProjectForm_msg_DataObligatory;
            // msg starts with the header text, and each failed check appends its own field text,
            // so a single dialog lists every missing field at once.
            Boolean IsError = false;
            Boolean IsResponsible = false;
            Boolean IsRequieredIndicatorTrendCostumer = true;


            // Trimming makes an acronym of only spaces count as empty.
            if (this.neoTextBoxAcronim.Text.Trim() == string.Empty)
            {
                msg += ProjectForm_str_RequieredFieldAcronim;
                IsError = true;
            }

            // The title and objective are required only for the same company value that shows the
            // report button.
            if (Program.CompanyName == "SYREREN")
            {
                if (this.neoTextBoxName.Text.Trim() == string.Empty)
                {
                    msg += ProjectForm_str_RequieredFiledTitle;
                    IsError = true;
                }

                if (this.neoTextBoxObjective.Text.Trim() == string.Empty)
                {
                    msg += ProjectForm_str_RequieredFieldTarget;
                    IsError = true;
                }
            }

            // A negative SelectedAdminItem means no center has been chosen.
            if (this.neoListBoxCenter.SelectedAdminItem < 0)
            {
                msg += ProjectForm_str_RequieredFieldCenter;
                IsError = true;
            }

            // A date counts as missing if its Value is null or renders as an empty string.
            if (this.neoDatePickerInfragisticsStarDate.Value == null || this.neoDatePickerInfragisticsStarDate.Value.ToString() == "")
            {
                msg += ProjectForm_str_RequieredFieldDateStart;
                IsError = true;
            }

            if (this.neoDatePickerInfragisticsEndDate.Value == null || this.neoDatePickerInfragisticsEndDate.Value.ToString() == "")
            {
                msg += ProjectForm_str_RequieredFieldDateEnd;
                IsError = true;
            }

            if (TAG_STATE == NEW)
            {

                // Every participant row is scanned. If several rows are marked responsible,
                // _responsibleID ends up holding the IDEmployee of the last one.
                foreach (UltraGridRow row in this.neoUltraGridParticipants.Rows)
                {
                    if (Convert.ToBoolean(row.Cells["Responsible"].Value))
                    {
                        IsResponsible = true;
                        _responsibleID = Convert.ToInt32(row.Cells["IDEmployee"].Value);
                    }
                }

                if (!IsResponsible)
                {
                    IsError = true;
                    msg += ProjectForm_str_requieredFieldResponsible;
                }
            }

            // Trend checks run only in edit mode, and only once the other indicators tab has been
            // marked modified. A DBNull or empty trend cell fails the check. The loop stops at the
            // first failing row, so each grid adds its message at most once.
            if (TAG_STATE == EDIT && _otherIndicatorsTabModified)
            {
                foreach (UltraGridRow row in this.neoUltraGridOtherIndicators.Rows)
                {
                    if ((DBNull.Value.Equals(row.Cells["IndicatorTrendColumn"].Value)) || 
                        string.IsNullOrEmpty(row.Cells["IndicatorTrendColumn"].Value.ToString()))
                    {
                        IsRequieredIndicatorTrendCostumer = false;
                        IsError = true;
                        msg += ProjectForm_str_RequieredFiledIndicatorTrend;
                        break;
                    }
                }
                if (_ShowComplexClientIndicators)
                {
                    foreach (UltraGridRow row in this.neoUltraGridOthersIndicatorClient.Rows)
                    {
                        if ((DBNull.Value.Equals(row.Cells["IndicatorTrendColumn"].Value)) ||
                            string.IsNullOrEmpty(row.Cells["IndicatorTrendColumn"].Value.ToString()))
                        {
                            IsRequieredIndicatorTrendCostumer = false;
                            IsError = true;
                            msg += ProjectForm_str_RequieredFiledIndicatorTrendClient;
                            break;
                        }
                    }
                }
            }



            // On any error, the message is shown, _AllObligatoryDatesFill is cleared and the
            // method returns before anything is saved. This method never sets that flag back to
            // true.
            if (IsError)
            {
                NeoMessage.ShowInfo(Program.AppName, msg);
                _AllObligatoryDatesFill = false;

                // A new project without a responsible participant switches the form to the
                // resources tab so the user can pick one.
                if (!IsResponsible)
                {
                    if (TAG_STATE == NEW)
                        this.ultraTabControl1.Tabs[TAB_RESOURCES].Selected = true;
                }
                else if (!IsRequieredIndicatorTrendCostumer)
                {                                        
                    if (TAG_STATE == EDIT)
                        this.ultraTabControl1.Tabs[TAB_OTHER_INDICATORS].Selected = true;
                }

                return;
            }

            switch (TAG_STATE)
            {
                case NEW:
                    {
                        SaveNewProjectForm();
                        break;
                    }
                case EDIT:
                    {
                        //En caso de cerrar el Form antes de salvar los datos, no mostramos 
                        //la pregunta de si quiere guardar los datos

                        string projectName = _proj.Name;

                        // Long names are cut for the prompt. For example, a 60-character name
                        // keeps its first 50 characters plus "...", which gives 53. _proj.Name
                        // itself is left unchanged.
                        if (projectName.Length > 50)
                        {
                            projectName = projectName.Remove(50);
                            projectName += "...";
                        }

                        if (!closeBeforeSave)
                        {
                            // When the form is unmodified, or the user answers No, nothing is
                            // saved and no error is shown.
                            if ((_projectFormModified == true) &&
                            (DialogResult.Yes == NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName,
                                                                 "", ProjectForm_msg_QuestionSaveData.Replace("$1", projectName),
                                                                 this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1)))
                            {
                                UpdateProjectForm();
                            }
                        }
                        else
                        {
                            UpdateProjectForm();
                        }
                        break;
                    }
            }
        }

        private void ultraToolbarsManager1_buttonReportClick()
        {
            Log.Write("ProjectForm.ultraToolbarsManager1_buttonReportClick");

            String fileWARPRTF;
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            // Each character that is invalid in Windows file names (backslash, slash, colon,
            // asterisk, question mark, angle brackets, pipe, double quote) becomes an underscore.
            // For example, "A/B:C" becomes "A_B_C".
            Regex regexName = new Regex("[\\\\]|[\\/]|[\\:]|[\\*]|[\\?]|[\\<]|[\\>]|[\\|]|[\\\"]", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            string name = regexName.Replace(_proj.Name, "_");

            saveFileDialog.FileName = name.Trim();
            saveFileDialog.Filter = "Word(*.doc)|*.doc;*.rtf";
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

            // Cancelling the dialog skips everything, including the wait cursor.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                Program.IncWaitCursor();
                try
                {
                    using (NHSession session = new NHSession())
                    {
                        // The report is generated by the data access layer under a fixed report
                        // name. A null result means no file is written and no prompt is shown.
                        fileWARPRTF = new Prj_ActionPlanItemDao().GetCustomReportRTF(_proj.ID,
                                                                                    "SyrerenRTFReport");
                    }

                    if (fileWARPRTF != null)
                    {
                        // The text is encoded as ASCII, so any character outside ASCII is written
                        // as '?'.
                        System.Text.Encoding enc = System.Text.Encoding.ASCII;
                        Byte[] info = enc.GetBytes(fileWARPRTF);

                        //Creamos el documento en la ubicación seleccionada.
                        string reportFile = saveFileDialog.FileName;
                        // FileMode.Create overwrites an existing file at the chosen path.
                        FileStream fs = new FileStream(reportFile, FileMode.Create, FileAccess.Write);
                        fs.Write(info, 0, info.Length);
                        //Cerramos el objeto que escribe en el documento.
                        fs.Close();
                        
                        
                        // The file is opened only if the user answers Yes and the file exists; it
                        // is launched by starting a process on the saved path.
                        if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "",
                                            ProjectForm_report_ConfirmOpenReportFile,
                                            this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes &&
                            File.Exists(saveFileDialog.FileName))
                        {
                            Process p = new Process
                            {
                                StartInfo = { FileName = saveFileDialog.FileName }
                            };
                            p.Start();
                        }
                    }
                }
                catch
                {
                    // Any exception from the query, the write or the process start ends here with
                    // a generic error. The wait cursor is decremented afterwards on both the
                    // success and the failure path.
                    NeoMessage.ShowError(Program.AppName, ProjectForm_strErrorGenerateReport);
                }
                Program.DecWaitCursor();
            }
        }

        #endregion MenuBar

        #region Events of controls

        /// <summary>
        /// Evento al que se responde cuando se agregan participantes al proyecto desde el árbol de search.
        /// </summary>
        private void neoUltraGridParticipants_addParticipant(object sender, EventArgs e)
        {
            Log.Write("neoUltraGridParticipants_addParticipant");

            // _settingResourcesInfoData stays raised while the modal dialog is open and while
            // SetResourcesInfoTabModified runs, and is lowered at the end.
            _settingResourcesInfoData = true;

            // Si _proj esta a null = nuevo participante en la acción sino añadimos participantes data acción.
            TreeDialog dialog;

            // With no project loaded, the dialog is opened for project ID 0 instead of _proj.ID.
            if (_proj == null)
            {
                dialog = new TreeDialog(TreeDialog.Type.ParticipantsInProject, 0);
            }
            else
            {
                dialog = new TreeDialog(TreeDialog.Type.ParticipantsInProject, _proj.ID);
            }

            // The accept handler is attached before the modal ShowDialog, so any participants
            // accepted in the dialog reach MDITree_ParticipantsProjectsAccepted before control
            // returns here.
            dialog.ParticipantsProjectsAccepted += new TreeDialog.ParticipantsProjectsAcceptHandler(MDITree_ParticipantsProjectsAccepted);

            dialog.Icon = Neo.Properties.Resources._16_FOLDER_USER_GREEN_ICO;
            dialog.ShowDialog();

            // The resources tab is marked modified after the dialog closes, whether or not any
            // participant was actually accepted.
            SetResourcesInfoTabModified();

            _settingResourcesInfoData = false;
        }
        #endregion Events of controls

        #endregion Eventos
    }
}
