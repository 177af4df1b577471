/*
 * Holds the fields and constants of a Windows Forms job editor built on Infragistics toolbars, tab
 * controls and grids, with Dispose as its one method. The string constants serve as row-state
 * markers, tab-load markers and job-file grid column keys. The form keeps its controls, a large
 * set of display strings, per-section modified flags and the job record being edited. Every
 * display string starts as an empty string, and each form instance creates its own ResourceManager
 * over the executing assembly for looking up resources by name. Dispose releases the component
 * container before letting the base form clean up its window and child controls.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.Misc;
using Neo;
using NeoUtils;
using System.Resources;

using System.Threading;
using ZalnoTra;
using Infragistics.Win;
namespace Neo.forms.orh.job
{
    public partial class JobForm : System.Windows.Forms.Form
    {
        #region Constants
        /// <summary>
        /// Single-character row markers, named for updated, added and unchanged rows; ROW_ORIGINAL
        /// uses "-" rather than a letter. Code that compares flag cells against these must use the
        /// same exact strings, because C# string equality is ordinal and case-sensitive, so "u"
        /// would not match ROW_UPDATED.
        /// </summary>
        private const string ROW_UPDATED = "U";
        private const string ROW_ADDED = "A";
        private const string ROW_ORIGINAL = "-";
        /// <summary>
        /// Tab load state is kept as text rather than a bool, so checks are string comparisons and
        /// depend on the exact spelling and case of "Unloaded" and "Loaded".
        /// </summary>
        private const string TAB_IS_UNLOADED = "Unloaded";
        private const string TAB_IS_LOADED = "Loaded";

        /// <summary>
        /// Tag text named for compulsory cells; as with the markers above, a comparison against it
        /// matches only the exact same string.
        /// </summary>
        private const string TAG_CELL_COMPULSORY = "Compulsory";

        /// <summary>
        /// Column keys for the job-file grid. Infragistics grid columns are found by key string, so
        /// a key that differs in any character from the grid's real column key will not find the
        /// column; the constant names are used as they stand.
        /// </summary>
        private const string _JobFileCol_FileName = "Filename";
        private const string _JobFileCol_Size = "Size";
        private const string _JobFileCol_LastUpdated = "LastUpdated";
        private const string _JobFileCol_Descritpion = "Description";
        private const string _JobFileCol_Status = "Status";
        private const string _JobFileCol_FilePath = "FilePath";
        // The hidden column that records each row's pending change ("A", "U" or "X").
        private const string _JobFileCol_Flag = "Flag";
        private const string _JobFileCol_Original = "Original";

        #endregion

        #region Class private Members
        /// <summary>
        /// Container for designer-created components; it is null until something assigns it, which
        /// is why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private UltraToolbarsManager ultraToolbarsManager1;
        private Panel JobForm2_Fill_Panel;
        private UltraToolbarsDockArea _JobForm2_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _JobForm2_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _JobForm2_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _JobForm2_Toolbars_Dock_Area_Bottom;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Panel panel1;
        private UltraGroupBox ultraGroupBoxHeader;
        private UltraGroupBox ultraGroupBoxFooter;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Left;
        private UltraToolbarsManager ultraToolbarsManagerNavigation;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Bottom;

        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraTabPageControl ultraTabPageControl8;

        private UltraGridBagLayoutPanel ultraGridBagLayoutPanel2;

        private int _timerTick;

        private NeoTextBox neoTxtCode;
        private NeoTextBox neoTxtName;

        /// <summary>
        /// Shared tooltip provider; one ToolTip component can show text for many controls on the
        /// form.
        /// </summary>
        private ToolTip toolTip1;

        /// <summary>
        /// SaveFileDialog only lets the user pick a path and returns it; it does not create or
        /// write the file itself.
        /// </summary>
        private SaveFileDialog saveExcelDialog;

        private NeoHTMLEditor neoHTMLEditorMission;
        private NeoHTMLEditor neoHTMLEditorResp;
        private NeoUltraGrid neoUltraGridCompetences;
        private NeoUltraGrid neoUltraGridQualifications;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread that owns the form, so a Tick handler
        /// can touch controls and fields such as _timerTick without locking; as an int field,
        /// _timerTick starts at 0.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private NeoUltraGrid neoUltraGridProfessionalExp;
        private NeoUltraGrid neoUltraGridLanguages;
        private NeoListBox neoLstBxGenericJob;
        private Label lblModified;

        #region Informative Labels

        /// <summary>
        /// Display strings for toolbar tools, the header title and field labels. Each begins as an
        /// empty string, so reading one before it is filled gives "" rather than null and string
        /// operations on it cannot throw a NullReferenceException.
        /// </summary>
        private string JobForm_ultraToolbarsManager_lblRefresh = "";
        private string JobForm_ultraToolbarsManager_lblRefresh_ToolTip = "";
        private string JobForm_ultraToolbarsManager_lblSave = "";
        private string JobForm_ultraToolbarsManager_lblSave_ToolTip = "";
        private string JobForm_ultraGroupBoxHeader_lblTitle = "";

        private string JobForm_lbl_neoTxtName_Label = "";
        private string JobForm_lbl_neoTxtCode_Label = "";
        private string JobForm_lbl_neoLstBoxGeneric_Label = "";
        private string JobForm_lbl_lblModified = "";
        private string JobForm_lbl_lblUndefined = "";
        private string JobForm_lbl_checkOrganizativeUnit_Label = "";

        private string JobForm_lnk_lnkMissionInfo = "";
        private string JobForm_lnk_lnkResponsabilitiesInfo = "";
        private string JobForm_lnk_lnkCompetencesInfo = "";
        private string JobForm_lnk_lnkOtherRequirementsInfo = "";

        private string JobForm_lnk_lnkMissionInfo_ToolTip = "";
        private string JobForm_lnk_lnkResponsabilitiesInfo_ToolTip = "";
        private string JobForm_lnk_lnkCompetencesInfo_ToolTip = "";
        private string JobForm_lnk_lnkOtherRequirementsInfo_ToolTip = "";

        private string JobForm_ultraTabControl_tabMissionInfo_title = "";
        private string JobForm_ultraTabControl_tabResponsabilitiesInfo_title = "";
        private string JobForm_ultraTabControl_tabCompetencesInfo_title = "";
        private string JobForm_ultraTabControl_tabQualificationsInfo_title = "";
        private string JobForm_ultraTabControl_tabProfessionalExpInfo_title = "";
        private string JobForm_ultraTabControl_tabLanguagesInfo_title = "";
        private string JobForm_ultraTabControl_tabExtTrainingInfo_title = "";
        private string JobForm_ultraTabControl_tabTrainingInfo_title = "";
        private string JobForm_ultraTabControl_tabLocks_title = "";
        private string JobForm_ultraTabControl_tabRequirements_title = "";
        private string JobForm_ultraTabControl_tabFiles_Title = "";
        private string JobForm_ultraTabControl_tabRemarks_Title = "";

        /// <summary>
        /// Captions and messages for the competences grid, including yes/no texts and five level
        /// texts numbered 0 to 4.
        /// </summary>
        private string JobForm_uGrid_neoUltraGridCompetences_column_GROUP = "";
        private string JobForm_uGrid_neoUltraGridCompetences_column_SUBGROUP = "";
        private string JobForm_uGrid_neoUltraGridCompetences_column_COMPETENCE = "";
        private string JobForm_neoDG_neoUltraGridCompetences_column_BASICLEVEL = "";
        private string JobForm_neoDG_neoUltraGridCompetences_colum_ISCOMPULSORY = "";
        private string JobForm_uGrid_neoUltraGridCompetences_column_COMPID = "";
        private string JobForm_uGrid_neoUltraGridCompetences_Header = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strYes = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strNo = "";
        private string JobForm_uGrid_msgExportToImageFAIL = "";
        private string JobForm_uGrid_msgconfirmOpenExcelFile = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0 = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1 = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2 = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3 = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4 = "";
        private string JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel = "";
        /// <summary>
        /// Qualification grid titles are told apart by the index in their names, 0 to 2, rather
        /// than by the content of the column.
        /// </summary>
        private string JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_0 = "";
        private string JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_1 = "";
        private string JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_2 = "";
        private string JobForm_uGrid_neoUltraGridProfessionalExp_column_PROFAREA = "";
        private string JobForm_uGrid_neoUltraGridProfessionalExp_column_ISCOMPULSORY = "";
        private string JobForm_uGrid_neoUltraGridProfessionalExp_column_REMARKS = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_NAME = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_READ = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_WRITE = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_SPEAK = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_COMPULSORY = "";
        private string JobForm_uGrid_neoUltraGridLanguages_column_REMARKS = "";

        /// <summary>
        /// Texts for the three lock check boxes declared further down and for the group box and
        /// label that surround them.
        /// </summary>
        private string JobForm_chckBx_LockMission = "";
        private string JobForm_chckBx_LockResp = "";
        private string JobForm_chckBx_LockComp = "";
        private string JobForm_ultraGroupBoxLocks_lblTitle = "";
        private string JobForm_lbl_locksHeader_Label = "";

        /// <summary>
        /// Titles of the five requirement sub-tabs, matching the five requirement grids declared
        /// further down.
        /// </summary>
        private string JobForm_Requirements_TabQualifications_Title = "";
        private string JobForm_Requirements_TabProfessionalExperience_Title = "";
        private string JobForm_Requirements_TabExternalTraining_Title = "";
        private string JobForm_Requirements_TabCompetences_Title = "";
        private string JobForm_Requirements_TabTraining_Title = "";

        /// <summary>
        /// Column captions for the requirement grids; most of them have name, key and remarks
        /// columns, while competences adds group, subgroup and separate basic and advanced columns.
        /// </summary>
        private string JobForm_Requirements_TabQualifications_column_Name = "";
        private string JobForm_Requirements_TabQualifications_column_Key = "";
        private string JobForm_Requirements_TabQualifications_column_Remarks = "";
        private string JobForm_Requirements_TabReqProfessionalExp_column_Name = "";
        private string JobForm_Requirements_TabReqProfessionalExp_column_Key = "";
        private string JobForm_Requirements_TabReqProfessionalExp_column_Remarks = "";
        private string JobForm_Requirements_TabExternalTraining_column_Name = "";
        private string JobForm_Requirements_TabExternalTraining_column_Key = "";
        private string JobForm_Requirements_TabExternalTraining_column_Remarks = "";
        private string JobForm_Requirements_TabCompetences_column_Group = "";
        private string JobForm_Requirements_TabCompetences_column_Subgroup = "";
        private string JobForm_Requirements_TabCompetences_column_Name = "";
        private string JobForm_Requirements_TabCompetences_column_Basic = "";
        private string JobForm_Requirements_TabCompetences_column_Advanced = "";
        private string JobForm_Requirements_TabCompetences_column_Key = "";
        private string JobForm_Requirements_TabReqTraining_column_Name = "";
        private string JobForm_Requirements_TabReqTraining_column_Key = "";
        private string JobForm_Requirements_TabReqTraining_column_Remarks = "";

        private string JobForm_FilesTab_column_Name = "";
        private string JobForm_FilesTab_column_Size = "";
        private string JobForm_FilesTab_column_Date = "";
        private string JobForm_FilesTab_column_Description = "";
        private string JobForm_FilesTab_column_Status = "";
        private string JobForm_FilesTab_btnViewFile = "";
        private string JobForm_FilesTab_btnViewFile_ToolTip = "";
        /// <summary>
        /// Two status texts, one named for public files and one for private files, kept next to the
        /// Files tab captions for the Status column.
        /// </summary>
        private string JobForm_FilesTab_StatusPublic = "";
        private string JobForm_FilesTab_StatusPrivate = "";
        private string JobForm_FilesTab_strNoAppToOpenFile = "";
        private string JobForm_FilesTab_strSaveBeforeOpen = "";
        private string JobForm_FilesTab_strErrorOpenExcel = "";
        
        private string JobForm_Remarks_lblJobRemarks = "";
        
        private string JobForm_uGrid_groupByLabel = "";
        private string JobForm_str_wrongData = "";
        private string JobForm_lbl_SaveChangesMessage = "";
        private string JobForm_lbl_ChangesSavedOkMessage = "";
        private string JobForm_lbl_messageSaveError = "";
        private string JobForm_uGrid_confirmDeleteMessage = "";
        private string JobForm_uGrid_confirmOpenExcelFile = "";

        private string JobForm_uGrid_confirmUndoMessage = "";

        private string JobForm_lbl_StartDateGreaterEndDateMessage = "";
        /// <summary>
        /// Title for the Excel save dialog declared above; it stays empty until assigned, and an
        /// empty Title makes the dialog use its default caption.
        /// </summary>
        private string JobForm_saveDlg_saveExcelDialog_Title = "";

        private string JobForm_neoDG_neoUltraGrid_lblYes = "";
        private string JobForm_neoDG_neoUltraGrid_lblNo = "";

        private string JobForm_str_genericJob = "";

        private string JobForm_ultraToolbarsManager_ToolClick_lbl_NoName = "";

        private string JobForm_uGrid_DeleteNotAllowedMessage = "";

        #endregion

        private ColorDialog colorDialog1;

        /// <summary>
        /// Created once per form instance from the assembly that contains JobForm. ResourceManager
        /// loads resource sets lazily, so a problem locating resources shows up only at the first
        /// lookup, for example as a MissingManifestResourceException from GetString, and not when
        /// the form is constructed.
        /// </summary>
        private System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Neo.ApplicationResources.resources", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Modified flags, one for the whole form and one for each section, including the lock,
        /// requirement, remarks and file flags further down; as bool fields they all start false.
        /// </summary>
        private bool _jobFormModified;
        private bool _headerInfoModified;
        private bool _competencesTabModified;
        private bool _missionTabModified;
        private bool _responsabilitiesTabModified;
        private UltraGroupBox ultraGroupBoxLocks;
        private CheckBox chckBxLockComp;
        private CheckBox chckBxLockResp;
        private CheckBox chckBxLockMission;
        private bool _locksTabModified;
        private Label lblLocksHeader;
        
        private CheckBox checkOrganizativeUnit;

        /// <summary>
        /// Flags named for the setting of header, competence and lock data, kept apart from the
        /// modified flags above; they start false.
        /// </summary>
        private bool _settingHeaderInfoData;
        private bool _settingCompetencesData;
        private bool _settingLocksData;

        private bool _updating;//Controls the updating of the rows.
        /// <summary>
        /// _newJob is set to false explicitly, which is the same value a bool field gets by
        /// default, so a new form starts out treated as not new until code sets it.
        /// </summary>
        private bool _newJob = false;
        private UltraTabPageControl ultraTabPageControl9;
        private UltraTabPageControl ultraTabPageControl10;

        /// <summary>
        /// The job record being edited, of the domain type Orh_Job_Job; it is null until it is
        /// assigned.
        /// </summary>
        private integradbaccess.Domain.Orh_Job_Job _job;
        
        private UltraTabControl ultraTabControlRequirements;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private UltraTabPageControl ultraTabPageControl11;
        private UltraTabPageControl ultraTabPageControl12;
        private UltraTabPageControl ultraTabPageControl13;
        private UltraTabPageControl ultraTabPageControl14;
        private UltraTabPageControl ultraTabPageControl15;
        private NeoUltraGrid neoUltraGridReqQualifications;
        private NeoUltraGrid neoUltraGridReqProfessionalExp;
        private NeoUltraGrid neoUltraGridReqExternalTraining;
        private NeoUltraGrid neoUltraGridReqTraining;
        private NeoUltraGrid neoUltraGridReqCompetences;
        private bool _reqCompetencesTabModified;
        private bool _reqProfessionalExpModified;
        private bool _externalTrainingModified;
        private bool _reqTrainingModified;
        private bool _reqCompetencesModified;
        private UltraTabPageControl ultraTabPageControl16;
        private UltraTabPageControl ultraTabPageControl17;
        private TextBox txtJobRemarks;
        private Label lblJobRemarks;
        private bool _remarksTabModified;
        private bool _jobFilesTabModified;
        private OpenFileDialog openFileDialog;
        private NeoUltraGrid neoUltraGridJobFiles;

        /// <summary>
        /// Static, so a single ItemFinder is shared by every JobForm instance and lives as long as
        /// the type does; disposing one form does not clear it or affect other open forms.
        /// </summary>
        private static ItemFinder _itemFinder;

        #endregion

        /// <summary>
        /// Standard Windows Forms dispose pattern. When disposing is true the call came through
        /// Dispose() and managed objects may be released. When it is false the call came from the
        /// finalizer, where managed objects may already have been finalized and must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check lets Dispose succeed on a form whose container was never created
            // instead of throwing a NullReferenceException.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // This runs whatever the value of disposing is, so the base Form always releases its
            // window handle and disposes its child controls. Leaving it out would leak the handle.
            base.Dispose(disposing);
        }
    }
}
