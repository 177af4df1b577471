/*
 * Builds the employee window: it localizes the captions, loads the lookup lists from the database,
 * and fills the header and tabs from the employee passed to the constructor. The main constructor
 * runs these steps in a fixed order and advances the shared progress bar after each stage. It sets
 * the icon from the employee's status, builds the controls, localizes them and picks the starting
 * tab. It then fills every ValueList from one administration-item query, and only after that
 * initializes the header and tabs that read those lists. While the header is being filled, the
 * _settingHeaderInfoData flag is raised so that headerInfo_Modified ignores the change events that
 * filling causes. Choosing a photo through the picture box checks its extension and size before
 * marking the form modified.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win.UltraWinToolTip;

using ZalnoTra;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NeoUtils;

using Neo.Properties;
using Neo.forms;
using Neo.forms.orh;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.employee
{
    /// <summary>
    /// Formulario de empleado de recursos humanos.
    /// Permite gestionar toda la información de un trabajador: datos personales, profesionales, familia, idiomas, etc.
    /// </summary>
    public partial class EmployeeForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// El contenido de esta función fue autogenerado en base al lenguaje i18n_es-ES.lan o en base al idioma que se encuentra definido en la propiedad i18Export.languageFilter del archivo NeoLauncher.config ( Recomendamos que el lenguaje de la aplicación sea es-ES para no tener que modificar este código).
        /// </summary>
        private void LoadI18N(){
            // Tools and tabs are looked up by key, so "Refresh", "Save", "Photo", the navigation
            // button keys and the tab keys below must match the keys defined on the toolbar
            // managers and the tab control. Each property read on the right returns the localized
            // text for that control.
            Log.Write("EmployeeForm.LoadI18N", Log.DEBUG);
            ultraToolbarsManager1.Tools["Refresh"].SharedProps.Caption = this.EmployeeForm_ultraToolbarsManager_lblRefresh; //refreshEMP 
            ultraToolbarsManager1.Tools["Refresh"].SharedProps.ToolTipText = this.EmployeeForm_ultraToolbarsManager_lblRefresh_ToolTip; //_ToolTip_refreshempleadoRRHH
            ultraToolbarsManager1.Tools["Save"].SharedProps.Caption = this.EmployeeForm_ultraToolbarsManager_lblSave; //guardarEMP 
            ultraToolbarsManager1.Tools["Save"].SharedProps.ToolTipText = this.EmployeeForm_ultraToolbarsManager_lblSave_ToolTip; //_ToolTip_toolip_guardarempleadoRRHH
            ultraToolbarsManager1.Tools["Photo"].SharedProps.Caption = this.EmployeeForm_ultraToolbarsManager_lblPhoto; //fotografietiqueta 
            ultraToolbarsManager1.Tools["Photo"].SharedProps.ToolTipText = this.EmployeeForm_ultraToolbarsManager_lblPhoto_ToolTip; //_ToolTip_tooltip_ChangePhotoEMP
            // The picture box gets the same tooltip text as the Photo toolbar tool, so both ways
            // of changing the photo show the same hint.
            this.toolTip1.SetToolTip(this.pictureBox1, this.EmployeeForm_ultraToolbarsManager_lblPhoto_ToolTip); //_ToolTip_tooltip_ChangePhotoEMP
            this.neoTxtSurname.Label = this.EmployeeForm_lbl_neoTxtSurname_Label; //appellinous:
            this.neoTxtName.Label = this.EmployeeForm_lbl_neoTxtName_Label; //typenameshort
            this.neoTxtCode.Label = this.EmployeeForm_lbl_neoTxtCode_Label; //codiempleado:
            this.neoTxtCardID.Label = this.EmployeeForm_lbl_neoTxtCardID_Label; //targetaidentificatiu
            this.neoLstbxaWorkCenter.Label = this.EmployeeForm_lbl_neoLstbxaWorkCenter_Label; //workcenterplant
            this.neoLstbxaArea.Label = this.EmployeeForm_lbl_neoLstbxArea_Label; //area
            cbIsHandicapped.Text = this.EmployeeForm_cb_cbIsHandicapped; //treballadorambdiscapacitatfis
            neoNumericBoxHandicapped.Label = this.EmployeeForm_lbl_lblHandicappedPercentage; //perccentatge
            // The navigation toolbar is a separate manager from ultraToolbarsManager1. Its
            // captions are set here and its tooltips in the next group of lines.
            ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"].SharedProps.Caption = this.EmployeeForm_lnk_lnkPersonalInfo; //lnk_lnkPersonalInfoEMP
            ultraToolbarsManagerNavigation.Tools["btnCV"].SharedProps.Caption = this.EmployeeForm_lnk_lnkCVInfo; //lnk_lnkCVInfoEMP 
            ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"].SharedProps.Caption = this.EmployeeForm_lnk_lnkProfessionalInfo; //lnk_lnkProfessionalInfoEMP
            ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.Caption = this.EmployeeForm_lnk_lnkCompetenceInfo; //competencies
            ultraToolbarsManagerNavigation.Tools["btnSalary"].SharedProps.Caption = this.EmployeeForm_lnk_lnkSalaryInfo; //infosalari
            ultraToolbarsManagerNavigation.Tools["btnCosts"].SharedProps.Caption = this.EmployeeForm_lnk_lnkCostsInfo; //costos
            ultraToolbarsManagerNavigation.Tools["btnPersonalInfo"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkPersonalInfo_ToolTip; //_ToolTip_tt_lnk_lnkPersonalInfo
            ultraToolbarsManagerNavigation.Tools["btnCV"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkCVInfo_ToolTip; //_ToolTip_tt_lnk_lnkCVInfo 
            ultraToolbarsManagerNavigation.Tools["btnProfessionalInfo"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkProfessionalInfo_ToolTip; //_ToolTip_tt_lnk_lnkProfessionalInfo 
            ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkCompetenceInfo_ToolTip; //_ToolTip_tt_lnk_lnkCompetenceInfo 
            ultraToolbarsManagerNavigation.Tools["btnSalary"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkSalaryInfo_ToolTip; //_ToolTip_tt_lnk_lnkSalaryInfo 
            ultraToolbarsManagerNavigation.Tools["btnCosts"].SharedProps.ToolTipText = this.EmployeeForm_lnk_lnkCostsInfo_ToolTip; //_ToolTip_tt_lnk_lnkCostsInfo 
            neoDatePickerInfragistics1.Label = this.EmployeeForm_lbl_neoDatepickerBirth_Label; //datanaixament:
            neoLstbxSex.Label = this.EmployeeForm_lbl_neoLstbxSex_Label; //sexe:
            neoTxtHealthID.Label = this.EmployeeForm_lbl_neoTxtHealthID_Label; //numerodesegsocial:
            neoLstbxCivilState.Label = this.EmployeeForm_lbl_neoLstbxCivilState_Label; //estatcivil:
            neoLstbxaNac1.Label = this.EmployeeForm_lbl_neoLstbxaNac1_Label; //nacionalitat2:
            neoLstbxaNac2.Label = this.EmployeeForm_lbl_neoLstbxaNac2_Label; //nacionalitat:
            neoTxtAddress.Label = this.EmployeeForm_lbl_neoTxtAddress_Label; //adreca
            neoTxtCity.Label = this.EmployeeForm_lbl_neoTxtCity_Label; //municipi
            neoTxtRegion.Label = this.EmployeeForm_lbl_neoTxtRegion_Label; //provincia
            neoTxtPostal.Label = this.EmployeeForm_lbl_neoTxtPostal_Label; //codipostal
            neoTxtPersonalPhone.Label = this.EmployeeForm_lbl_neoTxtPersonalPhone_Label; //telefonpersonal:
            neoTxtPersonalMobile.Label = this.EmployeeForm_lbl_neoTxtPersonalMobile_Label; //mobilpersonal:
            neoTxtPersonalEmail.Label = this.EmployeeForm_lbl_neoTxtPersonalEmail_Label; //emailpersonal:
            neoTxtProfessionalPhone.Label = this.EmployeeForm_lbl_neoTxtProfessionalPhone_Label; //telefonlaboral:
            this.toolTip1.SetToolTip(this.btnEmailPersonal, this.EmployeeForm_btn_btnEmailPersonal); //_ToolTip_tt_lnk_sendEmailToPersonalemail
            this.toolTip1.SetToolTip(this.btnEmailProfessional, this.EmployeeForm_btn_btnEmailProfessional); //_ToolTip_tt_lnk_sendEmailToProfessionalemail
            neoTxtExtension.Label = this.EmployeeForm_lbl_neoTxtExtension_Label; //ext:
            neoTxtProfessionalMobile.Label = this.EmployeeForm_lbl_neoTxtProfessionalMobile_Label; //mobillaboral:
            neoTxtFax.Label = this.EmployeeForm_lbl_neoTxtFax_Label; //fax:
            neoTxtProfessionalEmail.Label = this.EmployeeForm_lbl_neoTxtProfessionalEmail_Label; //emaillaboral:
            neoLstbxaIntCat.Label = this.EmployeeForm_lbl_neoLstbxaIntCat_Label; //catintern
            neoLstbxaCostCenter.Label = this.EmployeeForm_lbl_neoLstbxaCostCenter_Label; //centredecosts
            neoLstbxaLevel.Label = this.EmployeeForm_lbl_neoLstbxaLevel_Label; //nivell
            neoLstbxaContract.Label = this.EmployeeForm_lbl_neoLstbxaContract_Label; //tipuscontracte:
            neoLstbxaContribution.Label = this.EmployeeForm_lbl_neoLstbxaContribution_Label; //grupcotitzacio
            neoLstbxaProfCat.Label = this.EmployeeForm_lbl_neoLstbxaProfCat_Label; //categoriaprofessional
            neoLstbxaProfGroup.Label = this.EmployeeForm_lbl_neoLstbxaProfGroup_Label; //grup
            neoLstbxaPotential.Label = this.EmployeeForm_lbl_neoLstbxaPotential_Label; //grau:
            ultraGroupBoxHeader.Text = this.EmployeeForm_ultraGroupBoxHeader_lblTitle; //cap1
            ultraGroupBoxPersonalData.Text = this.EmployeeForm_ultraGroupBoxPersonalData_lblTitle; //datapersonals
            ultraGroupBoxPersonalContact.Text = this.EmployeeForm_ultraGroupBoxPersonalContact_lblTitle; //contacte_personal
            ultraGroupBoxProfessionalData.Text = this.EmployeeForm_ultraGroupBoxProfessionalData_lblTitle; //datainternacomessors
            ultraGroupBoxProfessionalContact.Text = this.EmployeeForm_ultraGroupBoxProfessionalContact_lblTitle; //contacte_professional
            saveExcelDialog.Title = this.EmployeeForm_saveDlg_saveExcelDialog_Title; //excel
            lblRRHHremarks.Text = this.EmployeeForm_lbl_lblRRHHremarks; //observacionsinternesrrhh
            lblEmployeeRemarks.Text = this.EmployeeForm_lbl_lblEmployeeRemarks; //observacionsdeltreballador
            // These grid header labels are cleared instead of localized, so the grids show no
            // header caption of their own. The enclosing tab text serves as their title.
            neoUltraGridFamilyInfo.HeaderLabel = "";
            neoUltraGridLanguage.HeaderLabel = "";
            neoUltraGridQualifications.HeaderLabel = "";
            neoUltraGridExtTraining.HeaderLabel = "";
            neoUltraGridExtExperience.HeaderLabel = "";
            neoUltraGridJobHistory.HeaderLabel = "";
            neoUltraGridFilesProfessional.HeaderLabel = "";
            neoUltraGridContracts.HeaderLabel = "";
            neoUltraGridCompetences.HeaderLabel = "";
            neoUltraGridCosts.HeaderLabel = "";
            // The six file tabs (professional, personal, CV, competences, salary, costs) all
            // receive the same tabFiles_title text. The two chart tabs read separate properties.
            ultraTabControl1.Tabs["PERSONALINFO"].Text = this.EmployeeForm_ultraTabControl_tabPersonalInfo_title; //informaciopersonal
            ultraTabControl1.Tabs["PROFESSIONALINFO"].Text = this.EmployeeForm_ultraTabControl_tabProfessionalInfo_title; //informacioprofessional
            ultraTabControl1.Tabs["FAMILYINFO"].Text = this.EmployeeForm_ultraTabControl_tabFamilyInfo_title; //informacioreladesfamiliars
            ultraTabControl1.Tabs["QUALIFICATIONS"].Text = this.EmployeeForm_ultraTabControl_tabQualifications_title; //titulacions
            ultraTabControl1.Tabs["LANGUAGES"].Text = this.EmployeeForm_ultraTabControl_tabLanguages_title; //idiomes
            ultraTabControl1.Tabs["EXTTRAINING"].Text = this.EmployeeForm_ultraTabControl_tabExtTraining_title; //formacioexterna
            ultraTabControl1.Tabs["EXTEXPERIENCE"].Text = this.EmployeeForm_ultraTabControl_tabExtExperience_title; //experiencialaboralanterior
            ultraTabControl1.Tabs["REMARKS"].Text = this.EmployeeForm_ultraTabControl_tabRemarks_title; //observacions
            ultraTabControl1.Tabs["JOBHISTORY"].Text = this.EmployeeForm_ultraTabControl_tabJobHistory_title; //trasllatsvariacions
            ultraTabControl1.Tabs["FILESPROFESSIONAL"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["FILESPERSONAL"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["FILESCV"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["FILESCOMPETENCES"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["FILESSALARY"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["CONTRACTS"].Text = this.EmployeeForm_ultraTabControl_tabContracts_title; //contractacions
            ultraTabControl1.Tabs["COMPETENCES"].Text = this.EmployeeForm_ultraTabControl_tabCompetences_title; //competencies
            ultraTabControl1.Tabs["SALARY"].Text = this.EmployeeForm_ultraTabControl_tabSalary_title; //retribucions
            ultraTabControl1.Tabs["SALARYCHART"].Text = this.EmployeeForm_ultraTabControl_tabSalaryChart_title; //grafics
            ultraTabControl1.Tabs["COMPETENCESCHART"].Text = this.EmployeeForm_ultraTabControl_tabCompetencesChart_title; //grafics
            ultraTabControl1.Tabs["COSTS"].Text = this.EmployeeForm_ultraTabControl_tabCosts_title; //costos
            ultraTabControl1.Tabs["FILESCOSTS"].Text = this.EmployeeForm_ultraTabControl_tabFiles_title; //arxius
            ultraTabControl1.Tabs["DEVELOPMENTPLAN"].Text = this.EmployeeForm_ultraTabControl_tabDevelopmentPlan_title; //plandedesenvolupamientprofessional
        }

        /********* PROPIEDADES ***********/
        public integradbaccess.Domain.Orh_Emp_Employee Employee
        {
            // The setter only replaces _empleado. Nothing in this class re-reads the new value
            // into the header or tabs, because that loading happens once in the constructor.
            get
            {
                return _empleado;
            }
            set
            {
                _empleado = value;
            }
        }

        /// <summary>
        /// Read-only view of _employeeFormModified. Callers can test it but cannot reset it through
        /// this property.
        /// </summary>
        public bool Modified
        {
            get
            {
                return this._employeeFormModified;
            }
        }

        /// <summary>
        /// Plain read/write access to _closeWithoutSave. No other logic runs when it changes.
        /// </summary>
        public bool CloseWithoutSave
        {
            get
            {
                return this._closeWithoutSave;
            }
            set
            {
                this._closeWithoutSave = value;
            }
        }

        //** ITEMS
        //Idiomas
        private Infragistics.Win.ValueList _langItems = new Infragistics.Win.ValueList();
        /// <summary>
        /// Every list starts empty. LoadAdmItems fills those whose type codes it requests, adding
        /// each row's pk_AdmID as the data value and AdmName as the display text. It only appends,
        /// so a second call adds every item again.
        /// </summary>
        private Infragistics.Win.ValueList _langLevelItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _qualificationItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _qualificationStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _externalTrainingItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _competenceAreaItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _profAreaItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _sectorItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _profFunctionItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _expAreasItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _intAreasItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _fileProfessionalStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _filePersonalStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _fileCVStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _fileCompetencesStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _fileSalaryStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _fileCostsStatusItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _workCentersItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _contractTypesItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _inReasonsItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _outReasonsItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _geoDestinations = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _geoAvailabilityPeriods = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _variationsType = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _familyRelativeTypeItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _nacionalityItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _genderTypeItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _handicapItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _irpfItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _subdivisionItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _costCenterItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _payTypeItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _workLevelItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _categoryGroupItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _profesionalCategoryItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _profesionalGroupItems = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _developmentPlanLevels = new Infragistics.Win.ValueList();
        private Infragistics.Win.ValueList _developmentPlanPeriods = new Infragistics.Win.ValueList();

        private int _nameMaxLenght = 20;


        #region  <<<<<<<<<<< METHODS >>>>>>>>>>>
        /// <summary>
        /// Builds only the designer controls. None of the data loading done by the other
        /// constructor runs, and _empleado stays unset.
        /// </summary>
        public EmployeeForm()
        {
            InitializeComponent();
        }
        

        /// <summary>
        /// emp.ID is read by the first log call, so a null emp throws NullReferenceException before
        /// any control is created.
        /// </summary>
        public EmployeeForm(integradbaccess.Domain.Orh_Emp_Employee emp)
        {
            Log.Write(String.Format("EmployeeForm.EmployeeForm empID={0}", emp.ID.ToString()), Log.DEBUG);
            #region progress bar
            // The progress value starts at 0 and each stage adds 0.1 before calling
            // SetProgressBarValue. For example, it is 0.1 after localization, 0.2 after
            // LoadAdmItems and 0.3 after the header. The last call sets it to 1 outright.
            double progressBarCurrent = 0;
            double progressBarIncrement = 0.1;
            Program.SetProgressBarValue(progressBarCurrent);
            #endregion

            _empleado = emp;
            // The status character selects the window icon: 'A' green, 'H' red, 'X' blue, 'Y'
            // orange. Any other character matches no case, and the icon is not changed here.
            switch (emp.Status)
            {
                case 'A':
                    this.Icon = Resources._16_USER_GREEN_ICO;
                    break;
                case 'H':
                    this.Icon = Resources._16_USER_RED_ICO;
                    break;
                case 'X':
                    this.Icon = Resources._16_USER_BLUE_ICO;
                    break;
                case 'Y':
                    this.Icon = Resources._16_USER_ORANGE_ICO;
                    break;
            }

            InitializeComponent();
            // The minimum scroll size is the form's current size, so scrollbars appear instead of
            // clipped controls when the window is made smaller than its designed size.
            this.AutoScrollMinSize = new Size(Width, Height);
            // Keeps this form's toolbar on the form itself instead of merging its tools into the
            // MDI parent's toolbar.
            ultraToolbarsManager1.MdiMergeable = false;

            // LoadI18N runs after InitializeLabels, so any caption that both methods set ends up
            // with the text from LoadI18N.
            InitializeLabels();
            LoadI18N();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);

            // Al finalizar la carga de formulario, seleccionar los tabs que estaban seleccionados en busquedas anteriores
            InitLastSelectedTabs();

            // Whatever InitLastSelectedTabs chose for ultraTabControl1, the main tab control ends
            // this step with PERSONALINFO selected.
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs["PERSONALINFO"];
            // The personal-info tab is tagged TAB_IS_LOADED because its data is filled by
            // SetPersonalInfoTabData later in this constructor rather than when the tab is opened.
            ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;
            // Calls the navigation handler directly, as if the Personal Info button had been
            // clicked, so the navigation state matches the selected tab.
            ultraToolbarsManagerNavigation_btnPersonalInfo_Click();

            // Must run before InitializeHeader and the tab initializers. For example,
            // InitializeHeader hands _workCentersItems and _subdivisionItems to the header lists,
            // and these would still be empty if this call came later.
            LoadAdmItems();
            
            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            // The header is first set up with its lists and selected ids, then filled by
            // SetHeaderData. Personal info follows the same initialize-then-set pattern.
            InitializeHeader();
            SetHeaderData();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializePersonalInfoTab();
            SetPersonalInfoTabData();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            // From here on, each tab is only initialized. Unlike the header and personal info, no
            // Set...Data call follows in this constructor.
            InitializeProfessionalInfoTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeFamilyInfoTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeQualificationsTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeLanguagesTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeExtTrainingTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeExtExperienceTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            // All six file tabs are initialized under a single progress step.
            InitializeFilesPersonalTab();
            InitializeFilesProfessionalTab();
            InitializeFilesCVTab();
            InitializeFilesCompetencesTab();
            InitializeFilesSalaryTab();
            InitializeFilesCostsTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeContractsTab();

            progressBarCurrent += progressBarIncrement;
            Program.SetProgressBarValue(progressBarCurrent);
            InitializeDevelopmentPlanTab();

            // Forces the bar to its full value regardless of the running total.
            Program.SetProgressBarValue(1);
        }

        /// <summary>
        /// Collects the 22 administration type codes and loads all their items with one DAO call
        /// instead of one query per list. Each returned row is then sent to its ValueList by its
        /// fk_AdmParTypeID. Every requested code has a case in the switch, and rows with any other
        /// code are skipped.
        /// </summary>
        public void LoadAdmItems()
        {
            List<string> admParTypesIDs = new List<string>();
            admParTypesIDs.Add("ES");
            admParTypesIDs.Add("ET");
            admParTypesIDs.Add("LL");
            admParTypesIDs.Add("FA");
            admParTypesIDs.Add("LA");
            admParTypesIDs.Add("SC");
            admParTypesIDs.Add("FP");
            admParTypesIDs.Add("IA");
            admParTypesIDs.Add("DE");
            admParTypesIDs.Add("AP");
            admParTypesIDs.Add("AL");
            admParTypesIDs.Add("BA");
            admParTypesIDs.Add("TC");
            admParTypesIDs.Add("CT");
            admParTypesIDs.Add("NC");
            admParTypesIDs.Add("SD");
            admParTypesIDs.Add("CC");
            admParTypesIDs.Add("TI");
            admParTypesIDs.Add("WL");
            admParTypesIDs.Add("PG");
            admParTypesIDs.Add("CP");
            admParTypesIDs.Add("GC");

            //Cargamos todos los items de la aplicación de gen_administrationItem

            DataTable dt = new DataTable();
            // The DAO query runs inside an NHSession that the using block disposes as soon as the
            // DataTable has been returned.
            using (NHSession session = new NHSession())
            {
                dt = new Gen_AdministrationItemDao().ListByTypesSimple(admParTypesIDs);
            }

            // Items are added in the order the rows come back, and that order is the order they
            // appear in the lists.
            foreach (DataRow row in dt.Rows)
            {
                string admParTypeID = row["fk_AdmParTypeID"].ToString();
                // The id goes through ToString before Convert.ToInt32. A value of "17" becomes 17,
                // while an empty or non-numeric value throws FormatException and stops the loop.
                Int32 pkID = Convert.ToInt32(row["pk_AdmID"].ToString());
                string admName = row["AdmName"].ToString();

                switch (admParTypeID)
                {
                    case "ES":
                        _qualificationItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "ET":
                        _qualificationStatusItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "LL":
                        _langLevelItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "FA":
                        _externalTrainingItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "LA":
                        _profAreaItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "SC":
                        _sectorItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "FP":
                        _profFunctionItems.ValueListItems.Add(pkID, admName);
                        break;
                    // "IA" rows are added to both the experience-area and internal-area lists, so
                    // the two lists hold the same ids and names.
                    case "IA":
                        _expAreasItems.ValueListItems.Add(pkID, admName);
                        _intAreasItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "DE":
                        _geoDestinations.ValueListItems.Add(pkID, admName);
                        break;
                    case "AP":
                        _geoAvailabilityPeriods.ValueListItems.Add(pkID, admName);
                        break;
                    case "AL":
                        _inReasonsItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "BA":
                        _outReasonsItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "TC":
                        _contractTypesItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "CT":
                        _workCentersItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "NC":
                        _nacionalityItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "SD":
                        _subdivisionItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "CC":
                        _costCenterItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "TI":
                        _payTypeItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "WL":
                        _workLevelItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "GC":
                        _categoryGroupItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "CP":
                        _profesionalCategoryItems.ValueListItems.Add(pkID, admName);
                        break;
                    case "PG":
                        _profesionalGroupItems.ValueListItems.Add(pkID, admName);
                        break;
                }
            }
        }

        

        /// <summary>
        /// Change events from header controls mark the header as modified, except while
        /// InitializeHeader has _settingHeaderInfoData raised. This keeps the values written during
        /// loading from counting as user edits.
        /// </summary>
        private void headerInfo_Modified(object sender, EventArgs e)
        {
            Log.Write("EmployeeForm.headerInfo_Modified", Log.DEBUG);
            if (!_settingHeaderInfoData)
            {
                this.SetHeaderInfoModified();
            }
        }

        /// <summary>
        /// The dialog filter offers PNG, JPG and GIF. The extension is checked again below,
        /// case-insensitively, because the file name can still be typed freely.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            PhotoDialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG File Interchange Format (*.jpg)|*.jpg|Graphics Interchange Format (*.gif)|*.gif";
            if (PhotoDialog.ShowDialog(this) == DialogResult.OK)
            {
                string fileName = PhotoDialog.FileName;
                string fileNameToLower = fileName.ToLower();
                if (fileNameToLower.EndsWith(".png") || fileNameToLower.EndsWith(".jpg") || fileNameToLower.EndsWith(".gif"))
                {
                    // The file is opened only to read its length. A file over 2048000 bytes, for
                    // example one of 2621440 bytes, is rejected with a message, and the photo and
                    // modified state are left unchanged.
                    FileStream fs = new FileStream(PhotoDialog.FileName, FileMode.Open, FileAccess.Read);
                    if (fs.Length > 2048000)
                    {
                        fs.Close();
                        NeoMessage.ShowInfo(Program.AppName, this.EmployeeForm_str_strEmpPhotoSizeExceeded);
                        Log.Write("EmployeeForm.pictureBox1_DoubleClick: Foto demasiado grande", Log.DEBUG);
                        return;
                    }
                    fs.Close();
                    try
                    {
                        // The new photo is shown by pointing ImageLocation at the chosen file.
                        // _employeePhotoModified and SetModified record the change for saving. Any
                        // exception from these steps is logged and the form continues.
                        pictureBox1.ImageLocation = fileName;
                        _employeePhotoModified = true;
                        SetModified();
                    }
                    catch (Exception ex)
                    {
                        Log.Write("EmployeeForm.pictureBox1_DoubleClick: " + ex.ToString(), Log.ERROR);
                    }
                }
                else
                {
                    // Reached when the chosen name ends in none of the three accepted extensions.
                    NeoMessage.ShowInfo(Program.AppName, this.EmployeeForm_str_strEmpPhotoBadFormat);
                }
            }
        }

        /// <summary>
        /// Runs each time the work-center list is about to open. The tooltip text is the
        /// no-work-center message, with each "$" turned into a line break, and it stays visible for
        /// 8000 ms.
        /// </summary>
        private void neoLstbxaWorkCenter_BeforeDropDowned(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UltraToolTipInfo tti = new UltraToolTipInfo();
            ultraToolTipManager1.AutoPopDelay = 8000;
            tti.ToolTipText = MDIMain_str_strNoWorkCenterDefined.Replace("$", Environment.NewLine);
            ultraToolTipManager1.SetUltraToolTip(neoLstbxaWorkCenter, tti);
            // The tooltip is shown only when the list holds at most one entry, which can be just
            // the blank item InitializeHeader adds, meaning no work centers are defined.
            if (neoLstbxaWorkCenter.Items.Count == 0 || neoLstbxaWorkCenter.Items.Count == 1)
            {
                ultraToolTipManager1.ShowToolTip(neoLstbxaWorkCenter, true);
            }
        }
        #endregion




        /************** HEADER ************/
        private void InitializeHeader()
        {
            Log.Write("EmployeeForm.InitializeHeader", Log.DEBUG);
            // Raised for the whole method so that filling the lists below does not mark the header
            // as modified through headerInfo_Modified.
            _settingHeaderInfoData = true;

            // An employee with no work center or subdivision passes id 0 to Initialize.
            int workCenterId = 0;
            if (_empleado.WorkCenter != null)
            {
                workCenterId = _empleado.WorkCenter.ID;
            }

            int subdivisionId = 0;
            if (_empleado.WorkSubdivision != null)
            {
                subdivisionId = _empleado.WorkSubdivision.ID;
            }

            // A blank entry is added before the work centers so the list has an empty choice. The
            // "CT" and "SD" codes match the type codes that LoadAdmItems used to fill these two
            // lists.
            neoLstbxaWorkCenter.AddItem("", "A0");
            neoLstbxaWorkCenter.Initialize("CT", _workCentersItems, workCenterId);
            neoLstbxaArea.Initialize("SD", _subdivisionItems, subdivisionId);
            // Lowered only after both lists are initialized. From then on, header changes mark the
            // form as modified.
            _settingHeaderInfoData = false;
        }
    }
}
