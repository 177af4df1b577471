/*
 * A Windows Forms form, declared partial, whose code here holds its localized texts and its
 * working state. The many string fields are display texts. InitializeLabels loads an assembly
 * named "labels", builds a ResourceManager over it, and fills every string field by looking up a
 * key spelled exactly like the field. The DataTable, list, counter and flag fields start at their
 * language defaults (null, 0, false), and nothing here assigns them. Any string field read before
 * InitializeLabels has run is still null, so that method must come first.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using ILOG.Diagrammer;
using Infragistics.Excel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using ZalnoTra;

namespace Neo.forms.application.charts
{
    public partial class CompetenceFilteredChartForm2
        : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null until InitializeLabels assigns it. Each later call to that method replaces it
        /// with a new manager over the same assembly, and the field keeps it for any further
        /// GetString calls made through it.
        /// </summary>
        private ResourceManager rm = null;
        /// <summary>
        /// Each string field here stays null until InitializeLabels runs. It also stays null
        /// afterwards if the resources have no entry with exactly its key, because
        /// ResourceManager.GetString returns null for an unknown name rather than throwing.
        /// </summary>
        private string CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle;
        private string CompetenceFilteredChartForm_textBoxBubbleChart_Label;
        private string CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle;
        private string CompetenceFilteredChartForm_textBoxBarChart_Label;
        private string CompetenceFilteredChartForm_ultraToolbarsManager_lblSave;
        /// <summary>
        /// The key used for these two fields is spelled character for character like the field,
        /// including "Toolbaras". The lookup is case-sensitive by default (IgnoreCase is false), so
        /// changing the spelling in either the code or the resource file alone leaves the field
        /// null.
        /// </summary>
        private string CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh;
        private string CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip;
        private string CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title;
        private string CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title;
        private string CompetenceFilteredChartForm_lbl_lblNumItems;
        private string CompetenceFilteredChartForm_btn_btnFilter;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS;
        /// <summary>
        /// These three tooltip texts pair with the three column headers above them through separate
        /// keys ending in "_Tooltip". Each is looked up on its own, so one can be present while
        /// another is null.
        /// </summary>
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip;
        private string CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip;
        private string CompetenceFilteredChartForm_uGrid_lblViewDetailsButton;
        private string CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title;
        private string CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title;
        private string CompetenceFilteredChartForm_neoUltraTree1_Label;
        private string CompetenceFilteredChartForm_barChart_PeopleColumnName;
        private string CompetenceFilteredChartForm_barChart_NumGapsColumnName;
        private string CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas;
        private string CompetenceFilteredChartForm_btnFilter_noAreasSelected;
        private string CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems;
        private string CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop;
        private string CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom;
        private string CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft;
        private string CompetenceFilteredChartForm_msgExportToImageFAIL;
        private string CompetenceFilteredChartForm_msgExportToImageOK;
        private string CompetenceFilteredChartForm_msg_confirmOpenExcelFile;
        private string CompetenceFilteredChartForm_btn_btnGrid;
        private string CompetenceFilteredChartForm_btn_btnChart;
        private string CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton;
        private string CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText;
        private string CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip;
        private string CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip;
        private string CompetenceFilteredChartForm_str_strTrainingNotRequired;

        /// <summary>
        /// This group uses the key prefix "CompetenceFilterChartForm2_", which differs from the
        /// "CompetenceFilteredChartForm_" prefix above. A resource file must use the prefix exactly
        /// as written here for each entry, or the matching field is left null.
        /// </summary>
        private string CompetenceFilterChartForm2_lblHeaderAnalize_Title;
        private string CompetenceFilterChartForm2_lblHeaderSelectTraining_Title;
        private string CompetenceFilterChartForm2_lblHeaderPlan_Title;
        private string CompetenceFilterChartForm2_lblHeaderResults_Title;
        private string CompetenceFilterChartForm2_cmbView_Gaps;
        private string CompetenceFilterChartForm2_cmbView_All;
        private string CompetenceFilterChartForm2_lbl_messageSaveError;
        private string CompetenceFilterChartForm2_lbl_ChangesSavedOkMessage;
        private string CompetenceFilterChartForm2_messageSureToUpdateProfile;
        private string CompetenceFilterChartForm2_messageEnterEmpLevelAfterPlan;
        private string CompetenceFilterChartForm2_lbl_lblIncludeInPlan;
        private string CompetenceFilterChartForm2_grid_Column_Competence;
        private string CompetenceFilterChartForm2_grid_Column_Employee;
        private string CompetenceFilterChartForm2_grid_Column_EmpLevel;
        private string CompetenceFilterChartForm2_grid_Column_JobLevel;
        private string CompetenceFilterChartForm2_grid_Column_SendRequest;
        private string CompetenceFilterChartForm2_grid_Column_Description;
        private string CompetenceFilterChartForm2_grid_Column_ExpectedResults;
        private string CompetenceFilterChartForm2_grid_Column_SendRequest_tooltip;
        private string CompetenceFilterChartForm2_grid_Column_EvaluationDate;
        private string CompetenceFilterChartForm2_grid_Column_ObtainedResults;
        private string CompetenceFilterChartForm2_grid_Column_EmpLevelAfterPlan;
        private string CompetenceFilterChartForm2_grid_Column_UpdateProfile;
        private string CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile;
        private string CompetenceFilterChartForm2_lblPeriod;
        private string CompetenceFilterChartForm2_uGrid_confirmDeleteMessage;
        private string CompetenceFilterChartForm2_lbl_lblNumEmpsInDevPlan;
        private string CompetenceFilterChartForm2_lblLevel_Basic;
        private string CompetenceFilterChartForm2_lblLevel_Medium;
        private string CompetenceFilterChartForm2_lblLevel_Advanced;
        private string CompetenceFilterChartForm2_lblLevel_Expert;
        /// <summary>
        /// These three use a third prefix, "CompetenceFilteredChartForm2_". The names resemble the
        /// ViewDetails fields declared earlier, but the keys are distinct, so each field reads its
        /// own resource entry and the two can hold different text.
        /// </summary>
        private string CompetenceFilteredChartForm2_uGrid_lblViewDetailsButtonText;
        private string CompetenceFilteredChartForm2_uGrid_lblViewDetailsButton;
        private string CompetenceFilteredChartForm2_lbl_messageConfirmSave;
        private string CompetenceFilterChartForm2_grid_Column_UpdateProfile_Tooltip;
        private string CompetenceFilterChartForm2_neoUltraGridPlan_btnAdd_Tooltip;
        private string CompetenceFilterChartForm2_grid_Column_CourseInfoRequestDate;
        private string CompetenceFilterChartForm2_strSendEmailError;
        private string CompetenceFilterChartForm2_strSendEmailOK;
        private string CompetenceFilterChartForm2_strSureToSendEmail;
        private string CompetenceFilterChartForm2_strSureToSendEmailAllPeriod;
        private string CompetenceFilterChartForm2_strNotAvailableOnDemoVersion;
        private string CompetenceFilterChartForm2_grid_Column_Include;

        #region Attributes

        /// <summary>
        /// Reference-type fields start as null by language rule. Nothing here creates these tables,
        /// so any code that reads a column or row from them needs an assignment made first.
        /// </summary>
        private DataTable _totalTable;
        private DataTable _bubbleTable;
        private DataTable _filteredTable;
        private DataTable _showedTable;
        /// <summary>
        /// An int field, so it starts at 0 until assigned.
        /// </summary>
        private int _maxNumPersons;
        /// <summary>
        /// Starts false by language default.
        /// </summary>
        private bool _isFiltered;
        private DataTable _gridTable;
        private DataTable _showedBarTable;
        /// <summary>
        /// Null until a list is created and assigned. Calling Add on it before that throws
        /// NullReferenceException.
        /// </summary>
        private List<UltraTreeNode> _listOfNodes;
        /// <summary>
        /// All six flags start false by language default. Nothing here sets or reads them.
        /// </summary>
        private bool _gridTrainingInfoModified;
        private bool _settingGridTrainingInfo;
        private bool _settingGridPlanInfo;
        private bool _gridPlanInfoModified;
        private bool _gridResultsInfoModified;
        private bool _settingGridResultsInfo;

        /// <summary>
        /// The element type is written with its full namespace path because no using directive for
        /// integradbaccess.Domain appears in this file. The list itself starts null.
        /// </summary>
        private List<integradbaccess.Domain.Orh_Emp_Employee> _selectedEmpsList;
        /// <summary>
        /// Each element is a string array, and nothing here fixes its length or meaning. The list
        /// starts null until assigned.
        /// </summary>
        private List<string[]> _selectedCompetences;

        /// <summary>
        /// Starts false by language default.
        /// </summary>
        private bool _loadingData;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// A designer-style container field. It is null until something assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        /// <summary>
        /// Fills the localized string fields for the culture in effect when it runs. It loads the
        /// "labels" assembly, keeps a ResourceManager over it in rm, then makes one GetString call
        /// per field, using a literal key equal to that field's name. Nothing is returned: the
        /// result is the assigned fields. Missing keys leave individual fields null, while missing
        /// or unloadable resources throw instead. Run it before any code reads these fields, and
        /// run it again after a UI culture change to pick up the new texts.
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load resolves "labels" as an assembly display name through the normal
            // probing rules. It throws FileNotFoundException when no such assembly is found, and
            // FileLoadException or BadImageFormatException when one is found but cannot be loaded.
            // In either case no field below is assigned. Loading again in the same process returns
            // the assembly already loaded in that context.
            Assembly a = Assembly.Load("labels");

            // The base name "labels" makes the manager look for a manifest resource named
            // "labels.resources" in the main assembly and culture-specific ones such as
            // "labels.fr.resources" in satellite assemblies. The constructor does not read any
            // resources. A missing neutral resource surfaces later, as
            // MissingManifestResourceException from the first GetString call below.
            rm = new ResourceManager("labels", a);

            // A constructor call either returns an instance or throws, so control reaches this
            // block whenever the two lines above completed.
            if (rm != null)
            {
                // GetString(name) looks the key up for CultureInfo.CurrentUICulture and falls back
                // through parent cultures to the neutral resources. For example, with UI culture
                // "pt-BR" it tries pt-BR, then pt, then neutral, and returns the first match. It
                // returns null only when no level has the key, which leaves that field null.
                CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle = rm.GetString("CompetenceFilteredChartForm_ultraGroupBoxBubbleChart_lblTitle");
                CompetenceFilteredChartForm_textBoxBubbleChart_Label = rm.GetString("CompetenceFilteredChartForm_textBoxBubbleChart_Label");
                CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle = rm.GetString("CompetenceFilteredChartForm_ultraGroupBoxBarChart_lblTitle");
                CompetenceFilteredChartForm_textBoxBarChart_Label = rm.GetString("CompetenceFilteredChartForm_textBoxBarChart_Label");
                CompetenceFilteredChartForm_ultraToolbarsManager_lblSave = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_lblSave");
                // The key literal here contains "Toolbaras", matching the field name. A resource
                // entry must carry the same spelling for the lookup to succeed.
                CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh = rm.GetString("CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh");
                CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarasManager_lblRefresh_ToolTip");
                CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControl1_BubbleChartTab_title");
                CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControl1_BarChartTab_title");
                CompetenceFilteredChartForm_lbl_lblNumItems = rm.GetString("CompetenceFilteredChartForm_lbl_lblNumItems");
                CompetenceFilteredChartForm_btn_btnFilter = rm.GetString("CompetenceFilteredChartForm_btn_btnFilter");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_SECTORNAME");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_ACTIVITYNAME");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_NUMGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEGAPSPERCENTAGE");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_COMPETENCEID");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_DETAILS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSOWNED");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_TOTALLEVELSREQUIRED");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWHOREQUIRECOMP");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHGAP");
                // The resource entries supply only text. No number shown in this file is computed
                // from these headers.
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_GAPSPERCENTAGERELATINGTOTOTAL");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHMEDIUMGAPS_Tooltip");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHADVANCEDGAPS_Tooltip");
                CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip = rm.GetString("CompetenceFilteredChartForm_uGrid_neoUltraGridGaps_column_PEOPLEWITHEXPERTGAPS_Tooltip");
                CompetenceFilteredChartForm_uGrid_lblViewDetailsButton = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDetailsButton");
                CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControlMain_ChartsTab_title");
                CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title = rm.GetString("CompetenceFilteredChartForm_ultraTabControlMain_GridTab_title");
                CompetenceFilteredChartForm_neoUltraTree1_Label = rm.GetString("CompetenceFilteredChartForm_neoUltraTree1_Label");
                CompetenceFilteredChartForm_barChart_PeopleColumnName = rm.GetString("CompetenceFilteredChartForm_barChart_PeopleColumnName");
                // These two strings are plain texts loaded like the rest. Their lookup does not
                // depend on any table or chart state, so they can be loaded before any data
                // exists.
                CompetenceFilteredChartForm_barChart_NumGapsColumnName = rm.GetString("CompetenceFilteredChartForm_barChart_NumGapsColumnName");
                CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas = rm.GetString("CompetenceFilteredChartForm_btnFilter_noItemsInSelectedAreas");
                CompetenceFilteredChartForm_btnFilter_noAreasSelected = rm.GetString("CompetenceFilteredChartForm_btnFilter_noAreasSelected");
                CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems = rm.GetString("CompetenceFilteredChartForm_NumItems_ValueChanged_noMoreItems");
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleTop");
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleBottom");
                CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft = rm.GetString("CompetenceFilteredChartForm_gapBubbleChart_lblTitleLeft");
                CompetenceFilteredChartForm_msgExportToImageFAIL = rm.GetString("CompetenceFilteredChartForm_msgExportToImageFAIL");
                CompetenceFilteredChartForm_msgExportToImageOK = rm.GetString("CompetenceFilteredChartForm_msgExportToImageOK");
                CompetenceFilteredChartForm_msg_confirmOpenExcelFile = rm.GetString("CompetenceFilteredChartForm_msg_confirmOpenExcelFile");
                CompetenceFilteredChartForm_btn_btnGrid = rm.GetString("CompetenceFilteredChartForm_btn_btnGrid");
                CompetenceFilteredChartForm_btn_btnChart = rm.GetString("CompetenceFilteredChartForm_btn_btnChart");
                CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDevelopmentPlanButton");
                CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText = rm.GetString("CompetenceFilteredChartForm_uGrid_lblViewDetailsButtonText");
                CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_exportTooltip");
                CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip = rm.GetString("CompetenceFilteredChartForm_ultraToolbarsManager_exportImageTooltip");
                CompetenceFilteredChartForm_str_strTrainingNotRequired = rm.GetString("CompetenceFilteredChartForm_str_strTrainingNotRequired");

                // The second block uses the "CompetenceFilterChartForm2_" prefix. Each field is
                // independent: an absent key affects only its own field and does not stop the
                // remaining assignments from running.
                CompetenceFilterChartForm2_lblHeaderAnalize_Title = rm.GetString("CompetenceFilterChartForm2_lblHeaderAnalize_Title");
                CompetenceFilterChartForm2_lblHeaderSelectTraining_Title = rm.GetString("CompetenceFilterChartForm2_lblHeaderSelectTraining_Title");
                CompetenceFilterChartForm2_lblHeaderPlan_Title = rm.GetString("CompetenceFilterChartForm2_lblHeaderPlan_Title");
                CompetenceFilterChartForm2_lblHeaderResults_Title = rm.GetString("CompetenceFilterChartForm2_lblHeaderResults_Title");
                CompetenceFilterChartForm2_cmbView_Gaps = rm.GetString("CompetenceFilterChartForm2_cmbView_Gaps");
                CompetenceFilterChartForm2_cmbView_All = rm.GetString("CompetenceFilterChartForm2_cmbView_All");
                CompetenceFilterChartForm2_lbl_messageSaveError = rm.GetString("CompetenceFilterChartForm2_lbl_messageSaveError");
                CompetenceFilterChartForm2_lbl_ChangesSavedOkMessage = rm.GetString("CompetenceFilterChartForm2_lbl_ChangesSavedOkMessage");
                CompetenceFilterChartForm2_messageSureToUpdateProfile = rm.GetString("CompetenceFilterChartForm2_messageSureToUpdateProfile");
                CompetenceFilterChartForm2_messageEnterEmpLevelAfterPlan = rm.GetString("CompetenceFilterChartForm2_messageEnterEmpLevelAfterPlan");
                CompetenceFilterChartForm2_lbl_lblIncludeInPlan = rm.GetString("CompetenceFilterChartForm2_lbl_lblIncludeInPlan");
                CompetenceFilterChartForm2_grid_Column_Competence = rm.GetString("CompetenceFilterChartForm2_grid_Column_Competence");
                CompetenceFilterChartForm2_grid_Column_Employee = rm.GetString("CompetenceFilterChartForm2_grid_Column_Employee");
                CompetenceFilterChartForm2_grid_Column_EmpLevel = rm.GetString("CompetenceFilterChartForm2_grid_Column_EmpLevel");
                CompetenceFilterChartForm2_grid_Column_JobLevel = rm.GetString("CompetenceFilterChartForm2_grid_Column_JobLevel");
                CompetenceFilterChartForm2_grid_Column_SendRequest = rm.GetString("CompetenceFilterChartForm2_grid_Column_SendRequest");
                CompetenceFilterChartForm2_grid_Column_Description = rm.GetString("CompetenceFilterChartForm2_grid_Column_Description");
                CompetenceFilterChartForm2_grid_Column_ExpectedResults = rm.GetString("CompetenceFilterChartForm2_grid_Column_ExpectedResults");
                CompetenceFilterChartForm2_grid_Column_SendRequest_tooltip = rm.GetString("CompetenceFilterChartForm2_grid_Column_SendRequest_tooltip");
                CompetenceFilterChartForm2_grid_Column_EvaluationDate = rm.GetString("CompetenceFilterChartForm2_grid_Column_EvaluationDate");
                CompetenceFilterChartForm2_grid_Column_ObtainedResults = rm.GetString("CompetenceFilterChartForm2_grid_Column_ObtainedResults");
                CompetenceFilterChartForm2_grid_Column_EmpLevelAfterPlan = rm.GetString("CompetenceFilterChartForm2_grid_Column_EmpLevelAfterPlan");
                CompetenceFilterChartForm2_grid_Column_UpdateProfile = rm.GetString("CompetenceFilterChartForm2_grid_Column_UpdateProfile");
                CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile = rm.GetString("CompetenceFilterChartForm2_uGrid_confirmOpenExcelFile");
                CompetenceFilterChartForm2_lblPeriod = rm.GetString("CompetenceFilterChartForm2_lblPeriod");
                CompetenceFilterChartForm2_uGrid_confirmDeleteMessage = rm.GetString("CompetenceFilterChartForm2_uGrid_confirmDeleteMessage");
                CompetenceFilterChartForm2_lbl_lblNumEmpsInDevPlan = rm.GetString("CompetenceFilterChartForm2_lbl_lblNumEmpsInDevPlan");
                // Four separate level texts, each from its own key. A culture that defines only
                // some of them gets those, and the rest fall back through parent cultures or end
                // up null.
                CompetenceFilterChartForm2_lblLevel_Basic = rm.GetString("CompetenceFilterChartForm2_lblLevel_Basic");
                CompetenceFilterChartForm2_lblLevel_Medium = rm.GetString("CompetenceFilterChartForm2_lblLevel_Medium");
                CompetenceFilterChartForm2_lblLevel_Advanced = rm.GetString("CompetenceFilterChartForm2_lblLevel_Advanced");
                CompetenceFilterChartForm2_lblLevel_Expert = rm.GetString("CompetenceFilterChartForm2_lblLevel_Expert");
                // These three keys carry the "CompetenceFilteredChartForm2_" prefix and are looked
                // up separately from the similarly named "CompetenceFilteredChartForm_" keys
                // earlier. Both sets are assigned on every run.
                CompetenceFilteredChartForm2_uGrid_lblViewDetailsButtonText = rm.GetString("CompetenceFilteredChartForm2_uGrid_lblViewDetailsButtonText");
                CompetenceFilteredChartForm2_uGrid_lblViewDetailsButton = rm.GetString("CompetenceFilteredChartForm2_uGrid_lblViewDetailsButton");
                CompetenceFilteredChartForm2_lbl_messageConfirmSave = rm.GetString("CompetenceFilteredChartForm2_lbl_messageConfirmSave");
                CompetenceFilterChartForm2_grid_Column_UpdateProfile_Tooltip = rm.GetString("CompetenceFilterChartForm2_grid_Column_UpdateProfile_Tooltip");
                CompetenceFilterChartForm2_neoUltraGridPlan_btnAdd_Tooltip = rm.GetString("CompetenceFilterChartForm2_neoUltraGridPlan_btnAdd_Tooltip");
                CompetenceFilterChartForm2_grid_Column_CourseInfoRequestDate = rm.GetString("CompetenceFilterChartForm2_grid_Column_CourseInfoRequestDate");
                CompetenceFilterChartForm2_strSendEmailError = rm.GetString("CompetenceFilterChartForm2_strSendEmailError");
                CompetenceFilterChartForm2_strSendEmailOK = rm.GetString("CompetenceFilterChartForm2_strSendEmailOK");
                CompetenceFilterChartForm2_strSureToSendEmail = rm.GetString("CompetenceFilterChartForm2_strSureToSendEmail");
                CompetenceFilterChartForm2_strSureToSendEmailAllPeriod = rm.GetString("CompetenceFilterChartForm2_strSureToSendEmailAllPeriod");
                CompetenceFilterChartForm2_strNotAvailableOnDemoVersion = rm.GetString("CompetenceFilterChartForm2_strNotAvailableOnDemoVersion");
                // This is the last assignment. Once it completes, every string field holds the
                // text for the UI culture at call time. A later culture change does not update
                // them until InitializeLabels runs again.
                CompetenceFilterChartForm2_grid_Column_Include = rm.GetString("CompetenceFilterChartForm2_grid_Column_Include");
            }
        }
    }
}
