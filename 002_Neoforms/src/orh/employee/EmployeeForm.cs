/*
 * Declares the state of a Windows Forms class that edits one employee. The state includes a
 * shell32 ShellExecuteEx import, row-flag and tab-load marker constants, and a ResourceManager
 * with a large set of string fields for captions, tooltips and messages. It also holds per-area
 * bool flags, the last selected sub-tab of six sections, cached competence data, and the
 * Infragistics and WinForms controls of the form. No field has an initializer, so every field
 * starts at null or false. Every member except the import and SW_NORMAL is private, so only code
 * of this class can read or assign them. The two using aliases bind OpenFileDialog and
 * SaveFileDialog to the Windows Forms types, because Microsoft.Win32 is also imported and declares
 * classes with the same names.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using System.Data.SqlClient;


using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinChart;
using Infragistics.Documents.Excel;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule;

using Infragistics.Common;
using Infragistics.Win.UltraWinGrid.MultiBand;
using integradbaccess;
using Infragistics.Win.UltraWinGrid.ExcelExport;

using Infragistics.Win.UltraWinStatusBar;
using ZalnoTra;
using Microsoft.Win32;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;
using SaveFileDialog = System.Windows.Forms.SaveFileDialog;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Imports ShellExecuteEx from shell32.dll. The structure is passed by ref so the native
        /// call can write results back into the caller's copy. SetLastError = true makes the
        /// runtime keep the Win32 error code, so Marshal.GetLastWin32Error can tell why a false
        /// return happened. No CharSet is given, so the Ansi default applies and the runtime binds
        /// the ShellExecuteExA export, because shell32 has no export named plainly ShellExecuteEx.
        /// The ShellExecuteInfo layout therefore has to fit that ANSI entry point.
        /// </summary>
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern bool ShellExecuteEx(ref ShellExecuteInfo lpExecInfo);

        /// <summary>
        /// Same value as the Win32 SW_NORMAL show command, which shows a window at its normal size
        /// and position. As a public const, its value is copied into any code that reads it when
        /// that code is compiled.
        /// </summary>
        public const uint SW_NORMAL = 0x00000001;

        /// <summary>
        /// Null until assigned, so a lookup through it before then throws NullReferenceException.
        /// ResourceManager.GetString returns null for a key the resources lack, so a string field
        /// filled that way can still be null afterwards.
        /// </summary>
        private System.Resources.ResourceManager rm;
        /// <summary>
        /// ROW_UPDATED and ROW_ADDED hold the same text as EmployeeFile.FLAG_UPDATED and
        /// FLAG_ADDED. A flag written with one set therefore compares equal under the other. C#
        /// string == compares by value, so the constants match any string with the same characters,
        /// not just these instances.
        /// </summary>
        private const string ROW_UPDATED = "U";
        private const string ROW_ADDED = "A";
        /// <summary>
        /// The "-" marker has no counterpart in EmployeeFile, so it never equals FLAG_ADDED,
        /// FLAG_UPDATED or FLAG_DELETED.
        /// </summary>
        private const string ROW_ORIGINAL = "-";

        /// <summary>
        /// Two distinct marker strings for a tab's load state. A null or any other text matches
        /// neither, so a check against TAB_IS_LOADED alone treats an unset marker the same as
        /// TAB_IS_UNLOADED.
        /// </summary>
        private const string TAB_IS_UNLOADED = "Unloaded";
        private const string TAB_IS_LOADED = "Loaded";

        /// <summary>
        /// Values of the hidden Flag column of the file grids: added, updated and deleted rows.
        /// </summary>
        private static class EmployeeFile
        {
            /// <summary>
            /// Equal to ROW_ADDED, so a row flagged through either constant passes a test written
            /// with the other.
            /// </summary>
            public const string FLAG_ADDED = "A";
            public const string FLAG_UPDATED = "U";
            /// <summary>
            /// The only flag here with no ROW_ constant of the same text. A row carrying "X" never
            /// equals ROW_ADDED, ROW_UPDATED or ROW_ORIGINAL.
            /// </summary>
            public const string FLAG_DELETED = "X";
        }

        /// <summary>
        /// Each string field from here down to the photo and file messages is declared without a
        /// value and stays null until assigned. Reading one earlier puts null into whatever
        /// caption, tooltip or message box receives it. The field names repeat the control or grid
        /// they belong to, for example neoTxtName in EmployeeForm_lbl_neoTxtName_Label. This block
        /// holds the text and tooltip of three toolbar tools: refresh, save and photo.
        /// </summary>
        private string EmployeeForm_ultraToolbarsManager_lblRefresh;
        private string EmployeeForm_ultraToolbarsManager_lblRefresh_ToolTip;
        private string EmployeeForm_ultraToolbarsManager_lblSave;
        private string EmployeeForm_ultraToolbarsManager_lblSave_ToolTip;
        private string EmployeeForm_ultraToolbarsManager_lblPhoto;
        private string EmployeeForm_ultraToolbarsManager_lblPhoto_ToolTip;

        /// <summary>
        /// Captions for the header area: its title and the labels of the name, surname, work
        /// centre, area and code inputs, whose controls are neoTxtName, neoTxtSurname,
        /// neoLstbxaWorkCenter, neoLstbxArea and neoTxtCode further down.
        /// </summary>
        private string EmployeeForm_ultraGroupBoxHeader_lblTitle;
        private string EmployeeForm_lbl_neoTxtName_Label;
        private string EmployeeForm_lbl_neoTxtSurname_Label;
        private string EmployeeForm_lbl_neoLstbxaWorkCenter_Label;
        private string EmployeeForm_lbl_neoLstbxArea_Label;
        private string EmployeeForm_lbl_neoTxtCode_Label;
        /// <summary>
        /// A single message string about the name and surname inputs. It sits in the same block as
        /// their labels.
        /// </summary>
        private string EmployeeForm_strFillNameOrSurname;

        /// <summary>
        /// Text for the handicapped pair of controls, cbIsHandicapped and neoNumericBoxHandicapped,
        /// declared near the end of the field list.
        /// </summary>
        private string EmployeeForm_lbl_lblHandicappedPercentage;
        private string EmployeeForm_cb_cbIsHandicapped;
        /// <summary>
        /// Fields with the MDIMain_ prefix follow a different naming pattern from the EmployeeForm_
        /// fields around them, but they are still private fields of this class like the rest.
        /// </summary>
        private string MDIMain_str_strNoWorkCenterDefined;

        /// <summary>
        /// Six link captions and six matching tooltips: personal, CV, professional, competence,
        /// salary and costs. Those six names line up with the six _lastTabSelectedIn fields below.
        /// </summary>
        private string EmployeeForm_lnk_lnkPersonalInfo;
        private string EmployeeForm_lnk_lnkCVInfo;
        private string EmployeeForm_lnk_lnkProfessionalInfo;
        private string EmployeeForm_lnk_lnkCompetenceInfo;
        private string EmployeeForm_lnk_lnkSalaryInfo;
        private string EmployeeForm_lnk_lnkCompetenceInfo_ToolTip;
        private string EmployeeForm_lnk_lnkCVInfo_ToolTip;
        private string EmployeeForm_lnk_lnkPersonalInfo_ToolTip;
        private string EmployeeForm_lnk_lnkProfessionalInfo_ToolTip;
        private string EmployeeForm_lnk_lnkSalaryInfo_ToolTip;
        private string EmployeeForm_lnk_lnkCostsInfo;
        private string EmployeeForm_lnk_lnkCostsInfo_ToolTip;

        /// <summary>
        /// Titles of the personal data and contact group boxes, followed by labels for every
        /// personal input. Each label field is named after its control, for example neoTxtCardID,
        /// neoLstbxCivilState and neoLstbxaNac1.
        /// </summary>
        private string EmployeeForm_ultraGroupBoxPersonalData_lblTitle;
        private string EmployeeForm_ultraGroupBoxPersonalContactData_lblTitle;
        private string EmployeeForm_ultraGroupBoxPersonalContact_lblTitle;
        private string EmployeeForm_lbl_neoTxtCardID_Label;
        private string EmployeeForm_lbl_neoTxtHealthID_Label;
        private string EmployeeForm_lbl_neoLstbxCivilState_Label;
        private string EmployeeForm_lbl_neoLstbxSex_Label;
        private string EmployeeForm_lbl_neoDatepickerBirth_Label;
        private string EmployeeForm_lbl_neoLstbxaNac1_Label;
        private string EmployeeForm_lbl_neoLstbxaNac2_Label;
        private string EmployeeForm_lbl_neoTxtPersonalPhone_Label;
        private string EmployeeForm_lbl_neoTxtPersonalMobile_Label;
        private string EmployeeForm_lbl_neoTxtPersonalEmail_Label;
        /// <summary>
        /// Caption of btnEmailPersonal, declared among the Button fields further down.
        /// </summary>
        private string EmployeeForm_btn_btnEmailPersonal;
        private string EmployeeForm_lbl_neoTxtAddress_Label;
        private string EmployeeForm_lbl_neoTxtCity_Label;
        private string EmployeeForm_lbl_neoTxtRegion_Label;
        private string EmployeeForm_lbl_neoTxtPostal_Label;
        /// <summary>
        /// Messages tied to the personal section: an invalid email, a code already in use, a
        /// question about saving with the same code, and a bad photo format.
        /// </summary>
        private string EmployeeForm_str_strEmailNotValid;
        private string EmployeeForm_msg_msgCodeAlreadyUsed;
        private string EmployeeForm_msg_msgQuestionSaveSameCode;
        private string EmployeeForm_str_strEmpPhotoBadFormat;

        /// <summary>
        /// Titles and labels for the professional data and contact group boxes. The label fields
        /// mirror controls from neoLstbxaIntCat to neoTxtProfessionalEmail.
        /// </summary>
        private string EmployeeForm_ultraGroupBoxProfessionalData_lblTitle;
        private string EmployeeForm_ultraGroupBoxProfessionalContact_lblTitle;
        private string EmployeeForm_lbl_neoLstbxaIntCat_Label;
        private string EmployeeForm_lbl_neoLstbxaCostCenter_Label;
        private string EmployeeForm_lbl_neoLstbxaLevel_Label;
        private string EmployeeForm_lbl_neoLstbxaContract_Label;
        private string EmployeeForm_lbl_neoLstbxaContribution_Label;
        private string EmployeeForm_lbl_neoLstbxaProfCat_Label;
        private string EmployeeForm_lbl_neoLstbxaProfGroup_Label;
        private string EmployeeForm_lbl_neoLstbxaPotential_Label;
        private string EmployeeForm_lbl_neoTxtProfessionalPhone_Label;
        private string EmployeeForm_lbl_neoTxtExtension_Label;
        private string EmployeeForm_lbl_neoTxtProfessionalMobile_Label;
        private string EmployeeForm_lbl_neoTxtFax_Label;
        private string EmployeeForm_lbl_neoTxtProfessionalEmail_Label;
        private string EmployeeForm_btn_btnEmailProfessional;
        /// <summary>
        /// Message text for a rule about having only one active job.
        /// </summary>
        private string EmployeeForm_lbl_messageJobsOnlyOneActiveJobAllowed;
        /// <summary>
        /// Seven MDIMain_ messages, each naming a kind of list entry that has not been defined.
        /// Nationality, internal category, cost centre, level, contribution group, professional
        /// category and professional group each get one.
        /// </summary>
        private string MDIMain_str_strNoNacionalityCenterDefined;
        private string MDIMain_str_strNoInternalCategoryDefined;
        private string MDIMain_str_strNoCostCenterDefined;
        private string MDIMain_str_strNoLevelsDefined;
        private string MDIMain_str_strNoCotizationGroupDefined;
        private string MDIMain_str_strNoProfCatDefined;
        private string MDIMain_str_strNoProfGroupDefined;

        /// <summary>
        /// Footer texts. The first two share names with the Label fields lblModified and
        /// lblConsolidated.
        /// </summary>
        private string EmployeeForm_lbl_lblModified;
        private string EmployeeForm_lbl_lblConsolidated;
        private string EmployeeForm_lbl_lblUndefined;

        /// <summary>
        /// Thirteen tab titles. The salary chart, costs, competences chart and development plan
        /// titles are declared further down beside their own grid strings.
        /// </summary>
        private string EmployeeForm_ultraTabControl_tabPersonalInfo_title;
        private string EmployeeForm_ultraTabControl_tabProfessionalInfo_title;
        private string EmployeeForm_ultraTabControl_tabFamilyInfo_title;
        private string EmployeeForm_ultraTabControl_tabQualifications_title;
        private string EmployeeForm_ultraTabControl_tabLanguages_title;
        private string EmployeeForm_ultraTabControl_tabExtTraining_title;
        private string EmployeeForm_ultraTabControl_tabExtExperience_title;
        private string EmployeeForm_ultraTabControl_tabRemarks_title;
        private string EmployeeForm_ultraTabControl_tabJobHistory_title;
        private string EmployeeForm_ultraTabControl_tabFiles_title;
        private string EmployeeForm_ultraTabControl_tabContracts_title;
        private string EmployeeForm_ultraTabControl_tabCompetences_title;
        private string EmployeeForm_ultraTabControl_tabSalary_title;

        /// <summary>
        /// Family grid text: a header, thirteen column captions from TYPE to IRPF, a refresh
        /// confirmation and an email-exists message.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_Header;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_TYPE;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SURNAME;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC1;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_NAC2;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_CARDID;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_SEX;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHDATE;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHPLACE;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_ADOPTIONDATE;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_BIRTHCOUNTRY;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_HANDICAP;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_column_IRPF;
        private string EmployeeForm_uGrid_confirmRefreshFamilyInfoMessage;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_EmailAlreadyExistsMessage;
        /// <summary>
        /// Display texts for the family grid's value lists: seven relationship types, two genders,
        /// four handicap labels and three IRPF labels.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeBrother;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildren;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeChildrenCompanion;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCompanion;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeCouple;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeFather;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_TypeMother;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderMale;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_GenderFemale;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap0;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap33;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap65;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_Handicap133;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfNotImportant;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfMedium;
        private string EmployeeForm_uGrid_neoUltraGridFamilyInfo_lbl_IrpfEntire;

        /// <summary>
        /// Seven civil status texts, kept apart from the neoLstbxCivilState label field above.
        /// </summary>
        private string EmployeeForm_str_civilStatus_Married;
        private string EmployeeForm_str_civilStatus_Single;
        private string EmployeeForm_str_civilStatus_Divorced;
        private string EmployeeForm_str_civilStatus_Separated;
        private string EmployeeForm_str_civilStatus_Widow;
        private string EmployeeForm_str_civilStatus_Partners;
        private string EmployeeForm_str_civilStatus_Cohabiting;

        /// <summary>
        /// Qualifications grid header, six column captions and a refresh confirmation.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridQualifications_Header;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_CENTER;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_BEGINDATE;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_ENDDATE;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_STATUS;
        private string EmployeeForm_uGrid_neoUltraGridQualifications_column_REMARKS;
        private string EmployeeForm_uGrid_confirmRefreshQualificationsMessage;

        /// <summary>
        /// Language grid header and five column captions. Two messages follow: one for a language
        /// already present and one for when no more languages remain to pick.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridLanguage_Header;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_column_READ;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_column_WRITE;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_column_SPEAK;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_column_REMARKS;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_LanguageAlreadyExists;
        private string EmployeeForm_uGrid_neoUltraGridLanguage_NoMoreLanguagesAvailables;

        /// <summary>
        /// External training grid header and six column captions.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_Header;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_COURSE;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_CENTER;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_DATE;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_HOURS;
        private string EmployeeForm_uGrid_neoUltraGridExtTraining_column_REMARKS;

        /// <summary>
        /// External experience grid header and nine column captions.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_Header;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_SECTOR;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_COMPANY;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_FUNCTION;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_JOB;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_BEGINDATE;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_ENDDATE;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_COUNTRY;
        private string EmployeeForm_uGrid_neoUltraGridExtExperience_column_REMARKS;

        /// <summary>
        /// Captions for the two remarks labels, lblRRHHremarks and lblEmployeeRemarks, which sit
        /// beside the txtRemarks and txtEmployeeRemarks text boxes.
        /// </summary>
        private string EmployeeForm_lbl_lblRRHHremarks;
        private string EmployeeForm_lbl_lblEmployeeRemarks;

        /// <summary>
        /// Job history grid header and eight column captions. The rest of the block is the form
        /// title string and five rule messages about employees per job, a repeated job, open jobs
        /// for historic employees, late end dates and invalid dates.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_Header;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob;
        private string EmployeeForm_lbl_lblJobFormTitle;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate;
        private string EmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates;

        /// <summary>
        /// Files grid texts: public and private labels, a header, five column captions and a
        /// message for when no application can open a file.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridFiles_lblPublic;
        private string EmployeeForm_uGrid_neoUltraGridFiles_lblPrivate;
        private string EmployeeForm_uGrid_neoUltraGridFiles_Header;
        private string EmployeeForm_uGrid_neoUltraGridFiles_column_NAME;
        private string EmployeeForm_uGrid_neoUltraGridFiles_column_DESCRIPTION;
        private string EmployeeForm_uGrid_neoUltraGridFiles_column_SIZE;
        private string EmployeeForm_uGrid_neoUltraGridFiles_column_DATE;
        private string EmployeeForm_uGrid_neoUltraGridFiles_column_STATUS;
        private string EmployeeForm_uGrid_neoUltraGridFiles_strNoAppToOpenFile;

        /// <summary>
        /// Contracts grid header, eight column captions, and three messages: a repeated start date,
        /// an open contract already existing, and invalid dates.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridContracts_Header;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_INDATE;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_INREASON;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_CONTRACT;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_DAILYPERCENT;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_CENTRE;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_OUTDATE;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_OUTREASON;
        private string EmployeeForm_uGrid_neoUltraGridContracts_column_REMARKS;
        private string EmployeeForm_lbl_ContractStartDateAlreadyExistsMessage;
        private string EmployeeForm_lbl_ContractOpenAlreadyExists;
        private string EmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates;

        /// <summary>
        /// Competences grid header and seven column captions. Five level texts numbered 0 to 4, a
        /// hint about clicking stars, and yes and no texts follow.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridCompetences_Header;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_GROUP;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_SUBGROUP;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_COMPETENCE;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_ISCOMPULSORY;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVEL;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_LEVELS;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_column_REMARKS;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_lbl_MaxLevelPassed;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strYes;
        private string EmployeeForm_uGrid_neoUltraGridCompetences_strNo;

        /// <summary>
        /// Salary grid strings. Column captions are split into two runs with five rule messages
        /// between them. The messages cover one open row for active employees, all rows closed for
        /// historic employees, a repeated begin date, overlapping dates and an existing open end
        /// date.
        /// </summary>
        private string EmployeeForm_uGrid_neoUltraGridSalary_Header;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_BEGINDATE;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_ENDDATE;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_GROSSSALARY;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_BASESALARY;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_EARNEDSALARY;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEESS;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_COMPANYSS;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_EMPLOYEEIRPF;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_SALARYCOSTCOMPANY;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_Year;
        private string EmployeeForm_lbl_messageSalaryActiveEmployeeMustHaveOnlyOneOpen;
        private string EmployeeForm_lbl_messageSalaryHistoricEmployeeMustHaveAllClosed;
        private string EmployeeForm_lbl_messageSalaryBeginDateAlreadyExist;
        private string EmployeeForm_lbl_messageSalaryDatesOverride;
        private string EmployeeForm_lbl_messageSalaryEndDateOpenAlreadyExists;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL2;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS2;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_OTHERS1;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_INSURANCE;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_BONUS;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_TOTAL1;
        private string EmployeeForm_uGrid_neoUltraGridSalary_column_VARIABLE;

        /// <summary>
        /// Salary chart texts: tab title, chart title, two axis captions and two series names.
        /// </summary>
        private string EmployeeForm_ultraTabControl_tabSalaryChart_title;
        private string EmployeeForm_salaryChart_chartTitle;
        private string EmployeeForm_salaryChart_chartAxisX;
        private string EmployeeForm_salaryChart_chartAxisY;
        private string EmployeeForm_salaryChart_chartSerieName_Employee;
        private string EmployeeForm_salaryChart_chartSerieName_EmployeeSameLevel;

        /// <summary>
        /// Text and tooltips for btnSalaryChartFilter and btnSalaryChartExportImage, the two
        /// ToolStripButton fields below.
        /// </summary>
        private string EmployeeForm_btn_btnSalaryChartFilter;
        private string EmployeeForm_btn_btnSalaryChartExportImage;
        private string EmployeeForm_btn_btnSalaryChartExportImage_Tooltip;
        private string EmployeeForm_btn_btnSalaryChartFilter_Tooltip;

        /// <summary>
        /// Results of an image export, success and failure, plus a confirmation about opening an
        /// Excel file.
        /// </summary>
        private string EmployeeForm_salaryChart_msgExportToImageOK;
        private string EmployeeForm_salaryChart_msgExportToImageFAIL;
        private string EmployeeForm_salaryChart_msgconfirmOpenExcelFile;

        /// <summary>
        /// Costs tab title, twelve column captions from Year to TOTAL, a header, and four rules on
        /// open and closed rows that parallel the salary messages.
        /// </summary>
        private string EmployeeForm_ultraTabControl_tabCosts_title;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_Year;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_BEGINDATE;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_ENDDATE;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_GROSS;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_VARIABLE;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_SOCIALSECURITY;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_ACCIDENTS;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_TRAINING;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_BONUS;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_MEDICALINSURANCE;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_OTHERS;
        private string EmployeeForm_uGrid_neoUltraGridCosts_column_TOTAL;
        private string EmployeeForm_uGrid_neoUltraGridCosts_Header;
        private string EmployeeForm_lbl_messageCostsEndDateOpenAlreadyExists;
        private string EmployeeForm_lbl_messageCostsActiveEmployeeMustHaveOnlyOneOpen;
        private string EmployeeForm_lbl_messageCostsBeginDateAlreadyExist;
        private string EmployeeForm_lbl_messageCostsHistoricEmployeeMustHaveAllClosed;

        /// <summary>
        /// Competences chart texts: tab title, two legend entries, and the label for
        /// cmbCompetenceChartSelectJob. Button texts follow for
        /// btnCompetencesChartShowOnlyCompulsory and btnShowCompChartFullScreen, with two axis
        /// captions.
        /// </summary>
        private string EmployeeForm_ultraTabControl_tabCompetencesChart_title;
        private string EmployeeForm_competencesChart_LegendEmployeeLevel;
        private string EmployeeForm_competencesChart_LegendJobLevel;
        private string EmployeeForm_competencesChart_lbl_lblCompetenceChartSelectJob;
        private string EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory;
        private string EmployeeForm_btn_btncompetencesChartShowOnlyCompulsory_Tooltip;
        private string EmployeeForm_lbl_lblCompetencesChartCompetences;
        private string EmployeeForm_lbl_lblCompetencesChartScore;
        private string EmployeeForm_btn_btnShowCompChartFullScreen;
        private string EmployeeForm_btn_btnShowCompChartFullScreen_ToolTip;

        /// <summary>
        /// Development plan tab title and column captions. Four level labels (basic, medium,
        /// advanced, expert) follow, then the update-profile caption and tooltip, and messages
        /// about saving, entering the level reached and confirming a profile update.
        /// </summary>
        private string EmployeeForm_ultraTabControl_tabDevelopmentPlan_title; 
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_PERIOD; 
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_COMPETENCE;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOB;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMPLEVEL;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_JOBLEVEL;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DESCRIPTION;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EXPECTEDRESULTS;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_OBTAINEDRESULTS;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_EMLEVELAFTERPLAN;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Basic;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Medium;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Advanced;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_lblLevel_Expert;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DATE;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_UPDATEPROFILE_Tooltip;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSaveDevTab;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageEnterEmpLevelAfterPlan;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_messageSureToUpdateProfile;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_column_DETAILS;
        /// <summary>
        /// Two general texts, a grid column caption and the text shown in a grid's group-by area.
        /// </summary>
        private string EmployeeForm_str_strIsACompromise;
        private string EmployeeForm_str_strClickOnStarsToChangeLevel;
        private string EmployeeForm_uGrid_neoUltraGridDevelopmentPlan_columnNoEdit;
        private string EmployeeForm_uGrid_groupByLabel;

        private string EmployeeForm_str_wrongData;

        /// <summary>
        /// Messages shared across sections: save question, save success, save error, and
        /// confirmations for delete, opening Excel and undo.
        /// </summary>
        private string EmployeeForm_lbl_SaveChangesMessage;
        private string EmployeeForm_lbl_ChangesSavedOkMessage;
        private string EmployeeForm_lbl_messageSaveError;
        private string EmployeeForm_uGrid_confirmDeleteMessage;
        private string EmployeeForm_uGrid_confirmOpenExcelFile;
        private string EmployeeForm_uGrid_confirmUndoMessage;

     
        /// <summary>
        /// Message text about a start date that is later than an end date.
        /// </summary>
        private string EmployeeForm_lbl_StartDateGreaterEndDateMessage;

        /// <summary>
        /// Title for saveExcelDialog and two Excel error messages, one for exporting and one for
        /// opening.
        /// </summary>
        private string EmployeeForm_saveDlg_saveExcelDialog_Title;

        private string EmployeeForm_strErrorExportToExcel;

        private string EmployeeForm_strErrorOpenExcel;

        /// <summary>
        /// Text and tooltip of the view-file button in the files grids.
        /// </summary>
        private string EmployeeForm_gridFiles_btn_btnViewFile_Text;
        private string EmployeeForm_gridFiles_btn_btnViewFile_ToolTipText;

        /// <summary>
        /// Messages about photo size, undefined external experience and qualification items, and
        /// saving before a file can be opened.
        /// </summary>
        private string EmployeeForm_str_strEmpPhotoSizeExceeded;

        private string EmployeeForm_str_strMustDefineExtExpAdmItems;

        private string EmployeeForm_str_strMustDefineQualificationsAdmItems;

        private string EmployeeForm_uGrid_neoultraGridFiles_strSaveBeforeOpen;

        /// <summary>
        /// Form-wide flags. All start false, so a freshly built form counts as unmodified, not
        /// closing without saving, and with no photo or header change.
        /// </summary>
        private bool _employeeFormModified;

        private bool _closeWithoutSave;
        private bool _employeePhotoModified;
        private bool _headerInfoModified;

        /// <summary>
        /// One modified flag for each section and each files grid. With the header flag above, that
        /// makes 21 areas, each paired with one _setting...Data flag below. The photo and
        /// whole-form flags have no such pair.
        /// </summary>
        private bool _personalInfoTabModified;
        private bool _professionalInfoTabModified;
        private bool _competencesTabModified;
        private bool _qualificationsTabModified;
        private bool _extTrainingTabModified;
        private bool _languagesTabModified;
        private bool _remarksTabModified;
        private bool _jobHistoryTabModified;
        private bool _extExperienceTabModified;
        private bool _contractsTabModified;
        private bool _filesProfessionalTabModified;

        private bool _familyInfoTabModified;
        private bool _filesPersonalTabModified;
        private bool _filesCVTabModified;
        private bool _filesCompetencesTabModified;
        private bool _filesSalaryTabModified;
        private bool _salaryTabModified;
        private bool _costsTabModified;
        private bool _filesCostsTabModified;
        private bool _developmentPlanTabModified;
        


        /// <summary>
        /// One _setting...Data flag for each of the same 21 areas. The flags are independent bools,
        /// so each must be set and cleared on its own. Leaving one true keeps that area's state
        /// flag raised until something assigns false.
        /// </summary>
        private bool _settingHeaderInfoData;
        private bool _settingPersonalInfoData;
        private bool _settingProfessionalInfoData;
        private bool _settingCompetencesData;
        private bool _settingQualificationsData;
        private bool _settingExtTrainingData;
        private bool _settingLanguagesData;
        private bool _settingRemarksData;
        private bool _settingJobHistoryData;
        private bool _settingExtExperienceData;
        private bool _settingContractsData;
        private bool _settingFilesProfessionalData;

        private bool _settingFilesPersonalData;
        private bool _settingFilesCVData;
        private bool _settingFilesCompetencesData;
        private bool _settingFilesSalaryData;
        private bool _settingFamilyInfoData;
        private bool _settingSalaryData;
        private bool _settingCostsData;
        private bool _settingFilesCostsData;
        private bool _settingDevelopmentPlanData;



        /// <summary>
        /// The last selected sub-tab of six sections, stored as strings. They stay null until set,
        /// and null compares unequal to any tab key.
        /// </summary>
        private string _lastTabSelectedInPersonal;
        private string _lastTabSelectedInProfessional;
        private string _lastTabSelectedInCV;
        private string _lastTabSelectedInCompetences;
        private string _lastTabSelectedInSalary;
        private string _lastTabSelectedInCosts;

        /// <summary>
        /// Declared but not created. It stays null until a List&lt;string&gt; is assigned, so Add
        /// or Count on it before then throws NullReferenceException.
        /// </summary>
        private List<string> _competenceNames;

        /// <summary>
        /// Holds references to DataRow objects, not copies. Edits to their table show through the
        /// array, and a row removed from its table becomes Detached while still sitting in the
        /// array.
        /// </summary>
        private System.Data.DataRow[] _jobCompetencesRows;

        /// <summary>
        /// Three switches that start false: the competences chart's compulsory-only mode and the
        /// two button-click markers.
        /// </summary>
        private bool _compChartShowOnlyCompulsory;
        private bool _orgChartButtonClicked;
        private bool _openJobButtonClicked;
        /// <summary>
        /// Designer-style container. Components added to it are disposed when the container itself
        /// is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The main Infragistics toolbars manager. Its toolbars dock into the four
        /// UltraToolbarsDockArea controls that follow, one per form edge.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManager1;
        private Panel EmployeeForm_Fill_Panel;
        private UltraToolbarsDockArea _EmployeeForm_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _EmployeeForm_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _EmployeeForm_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _EmployeeForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Grid-bag layout panels place child controls by row and column constraints. MAIN, HEADER,
        /// PERSONAL, PROFESSIONAL and their data and contact panels nest inside one another through
        /// the group boxes.
        /// </summary>
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
        private UltraGroupBox ultraGroupBoxHeader;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelHEADER;
        private NeoTextBox neoTxtName;
        private NeoTextBox neoTxtSurname;
        private NeoListBoxAdminItem neoLstbxaWorkCenter;
        private NeoListBoxAdminItem neoLstbxaArea;
        private NeoTextBox neoTxtCode;
        /// <summary>
        /// PictureBox in the header area. PhotoDialog and the photo texts above deal with its
        /// image.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// The main tab control. The UltraTabSharedControlsPage holds controls shown on every tab,
        /// while each UltraTabPageControl holds the controls of one tab.
        /// </summary>
        private UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        /// <summary>
        /// Footer group box that holds the lblModified and lblConsolidated labels.
        /// </summary>
        private UltraGroupBox ultraGroupBoxFooter;
        private Label lblModified;
        private Label lblConsolidated;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONAL;
        private UltraGroupBox ultraGroupBoxPersonalData;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONALDATA;
        private NeoTextBox neoTxtHealthID;
        private NeoTextBox neoTxtCardID;
        private NeoListBox neoLstbxCivilState;
        private NeoListBox neoLstbxSex;
        private NeoListBoxAdminItem neoLstbxaNac2;
        private NeoListBoxAdminItem neoLstbxaNac1;
        private UltraGroupBox ultraGroupBoxPersonalContact;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONALCONTACT;
        private NeoTextBox neoTxtPersonalPhone;
        private NeoTextBox neoTxtPersonalMobile;
        private NeoTextBox neoTxtPersonalEmail;
        private Button btnEmailPersonal;
        private NeoTextBox neoTxtCity;
        private NeoTextBox neoTxtAddress;
        private NeoTextBox neoTxtRegion;
        private NeoTextBox neoTxtPostal;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPROFESSIONAL;
        private UltraGroupBox ultraGroupBoxProfessionalData;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPROFESSIONALDATA;
        private NeoListBoxAdminItem neoLstbxaIntCat;
        private NeoListBoxAdminItem neoLstbxaCostCenter;
        private NeoListBoxAdminItem neoLstbxaLevel;
        private NeoListBoxAdminItem neoLstbxaContract;
        private NeoListBoxAdminItem neoLstbxaContribution;
        private NeoListBoxAdminItem neoLstbxaProfCat;
        private NeoListBoxAdminItem neoLstbxaProfGroup;
        private NeoListBoxAdminItem neoLstbxaPotential;
        private UltraGroupBox ultraGroupBoxProfessionalContact;
        private UltraGridBagLayoutPanel ultraGridBagLayoutPanelPROFESSIONALCONTACT;
        private NeoTextBox neoTxtProfessionalPhone;
        private NeoTextBox neoTxtExtension;
        private NeoTextBox neoTxtFax;
        private NeoTextBox neoTxtProfessionalMobile;
        private Button btnEmailProfessional;
        private NeoTextBox neoTxtProfessionalEmail;
        /// <summary>
        /// A WinForms ToolTip. The form also declares an Infragistics UltraToolTipManager at the
        /// end, so tooltips may come from either system.
        /// </summary>
        private ToolTip toolTip1;
        /// <summary>
        /// Each NeoUltraGrid field below holds one grid: family, qualifications, languages,
        /// training, experience, job history, contracts, competences, salary, costs, development
        /// plan and five files grids.
        /// </summary>
        private NeoUltraGrid neoUltraGridFamilyInfo;
        /// <summary>
        /// Resolves to System.Windows.Forms.SaveFileDialog through the using alias, not the
        /// Microsoft.Win32 class of the same name.
        /// </summary>
        private SaveFileDialog saveExcelDialog;
        private UltraTabPageControl ultraTabPageControl4;
        private NeoUltraGrid neoUltraGridQualifications;
        private UltraTabPageControl ultraTabPageControl5;
        private NeoUltraGrid neoUltraGridLanguage;
        private UltraTabPageControl ultraTabPageControl6;
        private NeoUltraGrid neoUltraGridExtTraining;
        private UltraTabPageControl ultraTabPageControl7;
        private NeoUltraGrid neoUltraGridExtExperience;
        private UltraTabPageControl ultraTabPageControl8;
        private TextBox txtEmployeeRemarks;
        private TextBox txtRemarks;
        private Label lblEmployeeRemarks;
        private Label lblRRHHremarks;
        private UltraTabPageControl ultraTabPageControl9;
        private NeoUltraGrid neoUltraGridJobHistory;
        private UltraTabPageControl ultraTabPageControl10;
        private NeoUltraGrid neoUltraGridFilesProfessional;
        /// <summary>
        /// Both OpenFileDialog fields, openFileDialog and PhotoDialog, resolve to the Windows Forms
        /// type through the using alias.
        /// </summary>
        private OpenFileDialog openFileDialog;
        private UltraTabPageControl ultraTabPageControl11;
        private NeoUltraGrid neoUltraGridContracts;
        private UltraTabPageControl ultraTabPageControl12;
        private NeoUltraGrid neoUltraGridCompetences;
        private OpenFileDialog PhotoDialog;
        private Panel panel1;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Left;
        /// <summary>
        /// A second toolbars manager, with its own four dock areas named after panel1, separate
        /// from ultraToolbarsManager1.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManagerNavigation;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _panel1_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Two more panels (panelGhost and panelGhostProfessionalInfo) and panel2. Only their
        /// declarations appear here.
        /// </summary>
        private Panel panelGhost;
        private Panel panelGhostProfessionalInfo;
        private Panel panel2;
        /// <summary>
        /// Tab pages 13 to 16 each hold one files grid: personal, CV, competences and salary.
        /// Together with neoUltraGridFilesProfessional and neoUltraGridFilesCosts, that makes six
        /// files grids.
        /// </summary>
        private UltraTabPageControl ultraTabPageControl13;
        private NeoUltraGrid neoUltraGridFilesPersonal;
        private UltraTabPageControl ultraTabPageControl14;
        private NeoUltraGrid neoUltraGridFilesCV;
        private UltraTabPageControl ultraTabPageControl15;
        private NeoUltraGrid neoUltraGridFilesCompetences;
        private UltraTabPageControl ultraTabPageControl16;
        private NeoUltraGrid neoUltraGridFilesSalary;
        private UltraTabPageControl ultraTabPageControl17;
        private NeoUltraGrid neoUltraGridSalary;
        private UltraTabPageControl ultraTabPageControl18;
        /// <summary>
        /// Infragistics UltraChart for salary data, placed next to a NeoHeaderStrip and a panel.
        /// btnSalaryChartExportImage and btnSalaryChartFilter are ToolStripButtons, the items a
        /// ToolStrip hosts.
        /// </summary>
        private UltraChart salaryChart;
        private NeoHeaderStrip neoHeaderSalaryChart;
        private Panel panelSalaryChart;
        private ToolStripButton btnSalaryChartExportImage;
        private ToolStripButton btnSalaryChartFilter;
        private UltraTabPageControl ultraTabPageControl19;
        /// <summary>
        /// Parts of the competences chart page: a header strip, a panel, a ToolStripComboBox with
        /// its label for choosing a job, the chart itself and two ToolStripButtons.
        /// </summary>
        private NeoHeaderStrip neoHeaderStripCompetencesChart;
        private Panel panelCompetencesChart;
        private ToolStripComboBox cmbCompetenceChartSelectJob;
        private ToolStripLabel lblCompetenceChartSelectJob;
        private UltraChart competencesChart;
        private ToolStripButton btnCompetencesChartShowOnlyCompulsory;
        private ToolStripButton btnShowCompChartFullScreen;
        /// <summary>
        /// A WinForms CheckBox with a NeoNumericBox, both captioned by the handicapped strings
        /// declared near the top.
        /// </summary>
        private CheckBox cbIsHandicapped;
        private NeoNumericBox neoNumericBoxHandicapped;
        /// <summary>
        /// Tab pages 20 to 22 hold the costs grid, the costs files grid and the development plan
        /// grid.
        /// </summary>
        private UltraTabPageControl ultraTabPageControl20;
        private NeoUltraGrid neoUltraGridCosts;
        private UltraTabPageControl ultraTabPageControl21;
        private NeoUltraGrid neoUltraGridFilesCosts;
        private UltraTabPageControl ultraTabPageControl22;
        private NeoUltraGrid neoUltraGridDevelopmentPlan;
    /// <summary>
    /// An Infragistics tooltip manager, declared alongside toolTip1, so the form has two tooltip
    /// systems.
    /// </summary>
    private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;

    /// <summary>
    /// A date picker from the ZalnoTra namespace, declared last among the controls.
    /// </summary>
    private ZalnoTra.NeoDatePickerInfragistics neoDatePickerInfragistics1;

    }
}
