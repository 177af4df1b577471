using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Neo.forms.orh.job
{
    partial class JobForm
    {
        #region private methods

        private void InitializeLabels()
        {
            integradbaccess.util.Log.Write("JobForm.InitializeLabels", integradbaccess.util.Log.DEBUG);
            rm = new System.Resources.ResourceManager("labels", System.Reflection.Assembly.Load("labels"));
            if (rm != null) {
                JobForm_ultraToolbarsManager_lblRefresh = rm.GetString("JobForm_ultraToolbarsManager_lblRefresh");
                JobForm_ultraToolbarsManager_lblRefresh_ToolTip = rm.GetString("JobForm_ultraToolbarsManager_lblRefresh_ToolTip");
                JobForm_ultraToolbarsManager_lblSave = rm.GetString("JobForm_ultraToolbarsManager_lblSave");
                JobForm_ultraToolbarsManager_lblSave_ToolTip = rm.GetString("JobForm_ultraToolbarsManager_lblSave_ToolTip");
                JobForm_ultraGroupBoxHeader_lblTitle = rm.GetString("JobForm_ultraGroupBoxHeader_lblTitle");
                JobForm_lbl_neoTxtName_Label = rm.GetString("JobForm_lbl_neoTxtName_Label");
                JobForm_lbl_neoTxtCode_Label = rm.GetString("JobForm_lbl_neoTxtCode_Label");
                JobForm_lbl_neoLstBoxGeneric_Label = rm.GetString("JobForm_lbl_neoLstBoxGeneric_Label");
                JobForm_lbl_lblModified = rm.GetString("JobForm_lbl_lblModified");
                JobForm_lbl_lblUndefined = rm.GetString("JobForm_lbl_lblUndefined");
                JobForm_lbl_checkOrganizativeUnit_Label = rm.GetString("JobForm_lbl_checkOrganizativeUnit_Label");
                JobForm_lnk_lnkMissionInfo = rm.GetString("JobForm_lnk_lnkMissionInfo");
                JobForm_lnk_lnkResponsabilitiesInfo = rm.GetString("JobForm_lnk_lnkResponsabilitiesInfo");
                JobForm_lnk_lnkCompetencesInfo = rm.GetString("JobForm_lnk_lnkCompetencesInfo");
                JobForm_lnk_lnkOtherRequirementsInfo = rm.GetString("JobForm_lnk_lnkOtherRequirementsInfo");
                JobForm_lnk_lnkMissionInfo_ToolTip = rm.GetString("JobForm_lnk_lnkMissionInfo_ToolTip");
                JobForm_lnk_lnkResponsabilitiesInfo_ToolTip = rm.GetString("JobForm_lnk_lnkResponsabilitiesInfo_ToolTip");
                JobForm_lnk_lnkCompetencesInfo_ToolTip = rm.GetString("JobForm_lnk_lnkCompetencesInfo_ToolTip");
                JobForm_lnk_lnkOtherRequirementsInfo_ToolTip = rm.GetString("JobForm_lnk_lnkOtherRequirementsInfo_ToolTip");
                JobForm_ultraTabControl_tabMissionInfo_title = rm.GetString("JobForm_ultraTabControl_tabMissionInfo_title");
                JobForm_ultraTabControl_tabResponsabilitiesInfo_title = rm.GetString("JobForm_ultraTabControl_tabResponsabilitiesInfo_title");
                JobForm_ultraTabControl_tabCompetencesInfo_title = rm.GetString("JobForm_ultraTabControl_tabCompetencesInfo_title");
                JobForm_ultraTabControl_tabQualificationsInfo_title = rm.GetString("JobForm_ultraTabControl_tabQualificationsInfo_title");
                JobForm_ultraTabControl_tabProfessionalExpInfo_title = rm.GetString("JobForm_ultraTabControl_tabProfessionalExpInfo_title");
                JobForm_ultraTabControl_tabLanguagesInfo_title = rm.GetString("JobForm_ultraTabControl_tabLanguagesInfo_title");
                JobForm_ultraTabControl_tabExtTrainingInfo_title = rm.GetString("JobForm_ultraTabControl_tabExtTrainingInfo_title");
                JobForm_ultraTabControl_tabTrainingInfo_title = rm.GetString("JobForm_ultraTabControl_tabTrainingInfo_title");
                JobForm_ultraTabControl_tabLocks_title = rm.GetString("JobForm_ultraTabControl_tabLocks_title");
                JobForm_ultraTabControl_tabRequirements_title = rm.GetString("JobForm_ultraTabControl_tabRequirements_title");
                JobForm_ultraTabControl_tabFiles_Title = rm.GetString("JobForm_ultraTabControl_tabFiles_Title");
                JobForm_ultraTabControl_tabRemarks_Title = rm.GetString("JobForm_ultraTabControl_tabRemarks_Title");
                JobForm_uGrid_neoUltraGridCompetences_column_GROUP = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_column_GROUP");
                JobForm_uGrid_neoUltraGridCompetences_column_SUBGROUP = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_column_SUBGROUP");
                JobForm_uGrid_neoUltraGridCompetences_column_COMPETENCE = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_column_COMPETENCE");
                JobForm_neoDG_neoUltraGridCompetences_column_BASICLEVEL = rm.GetString("JobForm_neoDG_neoUltraGridCompetences_column_BASICLEVEL");
                JobForm_neoDG_neoUltraGridCompetences_colum_ISCOMPULSORY = rm.GetString("JobForm_neoDG_neoUltraGridCompetences_colum_ISCOMPULSORY");
                JobForm_uGrid_neoUltraGridCompetences_column_COMPID = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_column_COMPID");
                JobForm_uGrid_neoUltraGridCompetences_Header = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_Header");
                JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0 = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel0");
                JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1 = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel1");
                JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2 = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel2");
                JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3 = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel3");
                JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4 = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strCompetenceLevel4");
                JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strClickOnStarsToChangeLevel");
                JobForm_uGrid_neoUltraGridCompetences_strYes = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strYes");
                JobForm_uGrid_neoUltraGridCompetences_strNo = rm.GetString("JobForm_uGrid_neoUltraGridCompetences_strNo");
                JobForm_uGrid_msgExportToImageFAIL = rm.GetString("JobForm_uGrid_msgExportToImageFAIL");
                JobForm_uGrid_msgconfirmOpenExcelFile = rm.GetString("JobForm_uGrid_msgconfirmOpenExcelFile");
                JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_0 = rm.GetString("JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_0");
                JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_1 = rm.GetString("JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_1");
                JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_2 = rm.GetString("JobForm_neoDG_neoUltraGridQualifications_ColumnTitle_2");
                JobForm_uGrid_neoUltraGridProfessionalExp_column_PROFAREA = rm.GetString("JobForm_uGrid_neoUltraGridProfessionalExp_column_PROFAREA");
                JobForm_uGrid_neoUltraGridProfessionalExp_column_ISCOMPULSORY = rm.GetString("JobForm_uGrid_neoUltraGridProfessionalExp_column_ISCOMPULSORY");
                JobForm_uGrid_neoUltraGridProfessionalExp_column_REMARKS = rm.GetString("JobForm_uGrid_neoUltraGridProfessionalExp_column_REMARKS");
                JobForm_uGrid_neoUltraGridLanguages_column_NAME = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_NAME");
                JobForm_uGrid_neoUltraGridLanguages_column_READ = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_READ");
                JobForm_uGrid_neoUltraGridLanguages_column_WRITE = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_WRITE");
                JobForm_uGrid_neoUltraGridLanguages_column_SPEAK = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_SPEAK");
                JobForm_uGrid_neoUltraGridLanguages_column_COMPULSORY = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_COMPULSORY");
                JobForm_uGrid_neoUltraGridLanguages_column_REMARKS = rm.GetString("JobForm_uGrid_neoUltraGridLanguages_column_REMARKS");
                JobForm_chckBx_LockMission = rm.GetString("JobForm_chckBx_LockMission");
                JobForm_chckBx_LockResp = rm.GetString("JobForm_chckBx_LockResp");
                JobForm_chckBx_LockComp = rm.GetString("JobForm_chckBx_LockComp");
                JobForm_ultraGroupBoxLocks_lblTitle = rm.GetString("JobForm_ultraGroupBoxLocks_lblTitle");
                JobForm_lbl_locksHeader_Label = rm.GetString("JobForm_lbl_locksHeader_Label");
                JobForm_Requirements_TabQualifications_Title = rm.GetString("JobForm_Requirements_TabQualifications_Title");
                JobForm_Requirements_TabProfessionalExperience_Title = rm.GetString("JobForm_Requirements_TabProfessionalExperience_Title");
                JobForm_Requirements_TabExternalTraining_Title = rm.GetString("JobForm_Requirements_TabExternalTraining_Title");
                JobForm_Requirements_TabCompetences_Title = rm.GetString("JobForm_Requirements_TabCompetences_Title");
                JobForm_Requirements_TabTraining_Title = rm.GetString("JobForm_Requirements_TabTraining_Title");
                JobForm_Requirements_TabQualifications_column_Name = rm.GetString("JobForm_Requirements_TabQualifications_column_Name");
                JobForm_Requirements_TabQualifications_column_Key = rm.GetString("JobForm_Requirements_TabQualifications_column_Key");
                JobForm_Requirements_TabQualifications_column_Remarks = rm.GetString("JobForm_Requirements_TabQualifications_column_Remarks");
                JobForm_Requirements_TabReqProfessionalExp_column_Name = rm.GetString("JobForm_Requirements_TabReqProfessionalExp_column_Name");
                JobForm_Requirements_TabReqProfessionalExp_column_Key = rm.GetString("JobForm_Requirements_TabReqProfessionalExp_column_Key");
                JobForm_Requirements_TabReqProfessionalExp_column_Remarks = rm.GetString("JobForm_Requirements_TabReqProfessionalExp_column_Remarks");
                JobForm_Requirements_TabExternalTraining_column_Name = rm.GetString("JobForm_Requirements_TabExternalTraining_column_Name");
                JobForm_Requirements_TabExternalTraining_column_Key = rm.GetString("JobForm_Requirements_TabExternalTraining_column_Key");
                JobForm_Requirements_TabExternalTraining_column_Remarks = rm.GetString("JobForm_Requirements_TabExternalTraining_column_Remarks");
                JobForm_Requirements_TabCompetences_column_Group = rm.GetString("JobForm_Requirements_TabCompetences_column_Group");
                JobForm_Requirements_TabCompetences_column_Subgroup = rm.GetString("JobForm_Requirements_TabCompetences_column_Subgroup");
                JobForm_Requirements_TabCompetences_column_Name = rm.GetString("JobForm_Requirements_TabCompetences_column_Name");
                JobForm_Requirements_TabCompetences_column_Basic = rm.GetString("JobForm_Requirements_TabCompetences_column_Basic");
                JobForm_Requirements_TabCompetences_column_Advanced = rm.GetString("JobForm_Requirements_TabCompetences_column_Advanced");
                JobForm_Requirements_TabCompetences_column_Key = rm.GetString("JobForm_Requirements_TabCompetences_column_Key");
                JobForm_Requirements_TabReqTraining_column_Name = rm.GetString("JobForm_Requirements_TabReqTraining_column_Name");
                JobForm_Requirements_TabReqTraining_column_Key = rm.GetString("JobForm_Requirements_TabReqTraining_column_Key");
                JobForm_Requirements_TabReqTraining_column_Remarks = rm.GetString("JobForm_Requirements_TabReqTraining_column_Remarks");
                JobForm_FilesTab_column_Name = rm.GetString("JobForm_FilesTab_column_Name");
                JobForm_FilesTab_column_Size = rm.GetString("JobForm_FilesTab_column_Size");
                JobForm_FilesTab_column_Date = rm.GetString("JobForm_FilesTab_column_Date");
                JobForm_FilesTab_column_Description = rm.GetString("JobForm_FilesTab_column_Description");
                JobForm_FilesTab_column_Status = rm.GetString("JobForm_FilesTab_column_Status");
                JobForm_FilesTab_btnViewFile = rm.GetString("JobForm_FilesTab_btnViewFile");
                JobForm_FilesTab_btnViewFile_ToolTip = rm.GetString("JobForm_FilesTab_btnViewFile_ToolTip");
                JobForm_FilesTab_StatusPublic = rm.GetString("JobForm_FilesTab_StatusPublic");
                JobForm_FilesTab_StatusPrivate = rm.GetString("JobForm_FilesTab_StatusPrivate");
                JobForm_FilesTab_strNoAppToOpenFile = rm.GetString("JobForm_FilesTab_strNoAppToOpenFile");
                JobForm_FilesTab_strSaveBeforeOpen = rm.GetString("JobForm_FilesTab_strSaveBeforeOpen");
                JobForm_FilesTab_strErrorOpenExcel = rm.GetString("JobForm_FilesTab_strErrorOpenExcel");
                JobForm_Remarks_lblJobRemarks = rm.GetString("JobForm_Remarks_lblJobRemarks");
                JobForm_uGrid_groupByLabel = rm.GetString("JobForm_uGrid_groupByLabel");
                JobForm_str_wrongData = rm.GetString("JobForm_str_wrongData");
                JobForm_lbl_SaveChangesMessage = rm.GetString("JobForm_lbl_SaveChangesMessage");
                JobForm_lbl_ChangesSavedOkMessage = rm.GetString("JobForm_lbl_ChangesSavedOkMessage");
                JobForm_lbl_messageSaveError = rm.GetString("JobForm_lbl_messageSaveError");
                JobForm_uGrid_confirmDeleteMessage = rm.GetString("JobForm_uGrid_confirmDeleteMessage");
                JobForm_uGrid_confirmOpenExcelFile = rm.GetString("JobForm_uGrid_confirmOpenExcelFile");
                JobForm_uGrid_confirmUndoMessage = rm.GetString("JobForm_uGrid_confirmUndoMessage");
                JobForm_lbl_StartDateGreaterEndDateMessage = rm.GetString("JobForm_lbl_StartDateGreaterEndDateMessage");
                JobForm_saveDlg_saveExcelDialog_Title = rm.GetString("JobForm_saveDlg_saveExcelDialog_Title");
                JobForm_neoDG_neoUltraGrid_lblYes = rm.GetString("JobForm_neoDG_neoUltraGrid_lblYes");
                JobForm_neoDG_neoUltraGrid_lblNo = rm.GetString("JobForm_neoDG_neoUltraGrid_lblNo");
                JobForm_str_genericJob = rm.GetString("JobForm_str_genericJob");
                JobForm_ultraToolbarsManager_ToolClick_lbl_NoName = rm.GetString("JobForm_ultraToolbarsManager_ToolClick_lbl_NoName");
                JobForm_uGrid_DeleteNotAllowedMessage = rm.GetString("JobForm_uGrid_DeleteNotAllowedMessage");
            }
        }

        private void LoadI18N()
        {
            integradbaccess.util.Log.Write("EmployeeForm.LoadI18N", integradbaccess.util.Log.DEBUG);

            this.ultraToolbarsManager1.Tools["Refresh"].SharedProps.Caption = JobForm_ultraToolbarsManager_lblRefresh;
            this.ultraToolbarsManager1.Tools["Refresh"].SharedProps.ToolTipText = JobForm_ultraToolbarsManager_lblRefresh_ToolTip;
            this.ultraToolbarsManager1.Tools["Save"].SharedProps.Caption = JobForm_ultraToolbarsManager_lblSave;
            this.ultraToolbarsManager1.Tools["Save"].SharedProps.ToolTipText = JobForm_ultraToolbarsManager_lblSave_ToolTip;

            this.neoTxtName.Label = JobForm_lbl_neoTxtName_Label;
            this.neoTxtCode.Label = JobForm_lbl_neoTxtCode_Label;
            this.neoLstBxGenericJob.Label = JobForm_lbl_neoLstBoxGeneric_Label;
            this.ultraGroupBoxHeader.Text = JobForm_ultraGroupBoxHeader_lblTitle;
            this.checkOrganizativeUnit.Text = JobForm_lbl_checkOrganizativeUnit_Label;

            this.ultraToolbarsManagerNavigation.Tools["btnMission"].SharedProps.Caption = JobForm_lnk_lnkMissionInfo;
            this.ultraToolbarsManagerNavigation.Tools["btnResponsabilities"].SharedProps.Caption = JobForm_lnk_lnkResponsabilitiesInfo;
            this.ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.Caption = JobForm_lnk_lnkCompetencesInfo;
            this.ultraToolbarsManagerNavigation.Tools["btnOtherRequirements"].SharedProps.Caption = JobForm_lnk_lnkOtherRequirementsInfo;

            this.ultraToolbarsManagerNavigation.Tools["btnMission"].SharedProps.ToolTipText = JobForm_lnk_lnkMissionInfo_ToolTip;
            this.ultraToolbarsManagerNavigation.Tools["btnResponsabilities"].SharedProps.ToolTipText = JobForm_lnk_lnkResponsabilitiesInfo_ToolTip;
            this.ultraToolbarsManagerNavigation.Tools["btnCompetences"].SharedProps.ToolTipText = JobForm_lnk_lnkCompetencesInfo_ToolTip;
            this.ultraToolbarsManagerNavigation.Tools["btnOtherRequirements"].SharedProps.ToolTipText = JobForm_lnk_lnkOtherRequirementsInfo_ToolTip;

            this.ultraTabControl1.Tabs["MISSION"].Text = JobForm_ultraTabControl_tabMissionInfo_title;
            this.ultraTabControl1.Tabs["RESPONSABILITIES"].Text = JobForm_ultraTabControl_tabResponsabilitiesInfo_title;
            this.ultraTabControl1.Tabs["COMPETENCES"].Text = JobForm_ultraTabControl_tabCompetencesInfo_title;
            this.ultraTabControl1.Tabs["QUALIFICATIONS"].Text = JobForm_ultraTabControl_tabQualificationsInfo_title;
            this.ultraTabControl1.Tabs["PROFESSIONALEXP"].Text = JobForm_ultraTabControl_tabProfessionalExpInfo_title;
            this.ultraTabControl1.Tabs["LANGUAGES"].Text = JobForm_ultraTabControl_tabLanguagesInfo_title;
            this.ultraTabControl1.Tabs["EXTTRAINING"].Text = JobForm_ultraTabControl_tabExtTrainingInfo_title;
            this.ultraTabControl1.Tabs["TRAINING"].Text = JobForm_ultraTabControl_tabTrainingInfo_title;
            this.ultraTabControl1.Tabs["LOCKS"].Text = JobForm_ultraTabControl_tabLocks_title;
            this.ultraTabControl1.Tabs["REQUIREMENTS"].Text = JobForm_ultraTabControl_tabRequirements_title;
            this.ultraTabControl1.Tabs["FILES"].Text = JobForm_ultraTabControl_tabFiles_Title;
            this.ultraTabControl1.Tabs["REMARKS"].Text = JobForm_ultraTabControl_tabRemarks_Title;

            //Locks Tab
            this.ultraGroupBoxLocks.Text = JobForm_ultraGroupBoxLocks_lblTitle;
            this.lblLocksHeader.Text = JobForm_lbl_locksHeader_Label;
            this.chckBxLockMission.Text = JobForm_chckBx_LockMission;
            this.chckBxLockResp.Text = JobForm_chckBx_LockResp;
            this.chckBxLockComp.Text = JobForm_chckBx_LockComp;

            this.saveExcelDialog.Title = JobForm_saveDlg_saveExcelDialog_Title;
            //I18N Requirement Tab
            this.ultraTabControlRequirements.Tabs["QUALIFICATIONS"].Text = JobForm_Requirements_TabQualifications_Title;
            this.ultraTabControlRequirements.Tabs["PROFESSIONAL_EXPERIENCE"].Text = JobForm_Requirements_TabProfessionalExperience_Title;
            this.ultraTabControlRequirements.Tabs["EXTERNAL_TRAINING"].Text = JobForm_Requirements_TabExternalTraining_Title;
            this.ultraTabControlRequirements.Tabs["COMPETENCES"].Text = JobForm_Requirements_TabCompetences_Title;
            this.ultraTabControlRequirements.Tabs["TRAINING"].Text = JobForm_Requirements_TabTraining_Title;

            //I18N Remarks Tab
            this.lblJobRemarks.Text = JobForm_Remarks_lblJobRemarks;
        }

        #endregion

        #region private fields

        private bool _firstLoad = true;

        private Bitmap _imageIsCompulsory = global::Neo.Properties.Resources.check2;

        private ValueList _respAreaItems = new ValueList();
        private ValueList _profAreaItems = new ValueList();
        private ValueList _langItems = new ValueList();
        private ValueList _langLevelItems = new ValueList();
        private ValueList _jobFileStatusItems = new ValueList();
        private List<integradbaccess.Domain.Orh_Job_Job> _genericJobs = new List<integradbaccess.Domain.Orh_Job_Job>();

        private string _missionTxt = "";
        private string _responsabilitiesTxt = "";
        #endregion

        #region public

        public JobForm()
        {
            InitializeComponent();
        }

        public JobForm(integradbaccess.Domain.Orh_Job_Job job, bool isNewJob)
        {
            _newJob = isNewJob; _job = job; _timerTick = 0;
            _missionTxt = "";
            _responsabilitiesTxt = "";

            integradbaccess.util.Log.Write(string.Format("CompetenceForm.JobForm jobID={0}", job.ID), integradbaccess.util.Log.DEBUG);
            Program.SetProgressBarValue(0.2);
            InitializeComponent();

            //Do not show toolbarsmanager tools merged with forms parent
            this.ultraToolbarsManager1.MdiMergeable = false;

            switch (job.Status)
            {
                case 'A': this.Icon = Properties.Resources._16_FOLDER_ICO; this.neoLstBxGenericJob.Enabled = true; break;
                case 'H': this.Icon = Properties.Resources._16_FOLDER_ICO; this.neoLstBxGenericJob.Enabled = true; break;
                case 'G': this.Icon = Properties.Resources._16_FOLDER_GEAR_ICO; this.neoLstBxGenericJob.Enabled = false; this.checkOrganizativeUnit.Visible = false; break;
                default: break;
            }
            //Inicializamos NeoHTMLEditors
            neoHTMLEditorMission.LoadFCKeditor();
            neoHTMLEditorResp.LoadFCKeditor();
            this.AutoScrollMinSize = new Size(this.Width, this.Height);
            InitializeLabels();
            LoadI18N();
            Program.SetProgressBarValue(0.4);
            //------------------Tabs------------------//
            foreach (Infragistics.Win.UltraWinTabControl.UltraTab tab in this.ultraTabControl1.Tabs)
            {
                tab.Tag = TAB_IS_UNLOADED;
            }
            Program.SetProgressBarValue(0.6);
            InitializeTabs();
            this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs["MISSION"];
            this.ultraTabControl1.SelectedTab.Tag = TAB_IS_LOADED;

            //-------------Administration Items-------------//
            LoadAdmItems();
            Program.SetProgressBarValue(0.7);

            //-----------------Header---------------------------//
            InitializeHeader();
            SetHeaderData();
            Program.SetProgressBarValue(0.8);
            Program.SetProgressBarValue(0.9);

            //--------------Job Files-------------------------------//
            InitializeJobFilesTab();

            //------------------Focus in First Control-----------------//
            this.neoTxtName.Focus();
            this.neoLstBxGenericJob.BackColorDisabled = Color.White;

            this.timer1.Enabled = true;
            this.timer1.Interval = 200;
            Program.SetProgressBarValue(1.0);
        }

        public void LoadAdmItems()
        {
            List<string> types = new List<string>();
            types.Add("AR"); types.Add("LA"); types.Add("LL");
            List<integradbaccess.Domain.Gen_AdministrationItem> tmpList = new List<integradbaccess.Domain.Gen_AdministrationItem>() { };
            using (new IntegraDBAccess.Core.NHSession()) { tmpList = new integradbaccess.DataAccess.Gen_AdministrationItemDao().ListByTypes(types); }

            foreach (integradbaccess.Domain.Gen_AdministrationItem item in tmpList)
            {
                switch (item.Type.ID)
                {
                    case "AR": _respAreaItems.ValueListItems.Add(item.ID, item.Name); break;
                    case "LA": _profAreaItems.ValueListItems.Add(item.ID, item.Name); break;
                    case "LL": _langLevelItems.ValueListItems.Add(item.ID, item.Name); break;
                    default: break;
                }
            }
        }

        private void headerInfo_Modified(object sender, System.EventArgs e)
        {
            integradbaccess.util.Log.Write("JobForm.headerInfo_Modified", integradbaccess.util.Log.DEBUG);
            if (!_settingHeaderInfoData)
                SetHeaderInfoModified();
        }

        private void InitializeHeader()
        {
            integradbaccess.util.Log.Write("JobForm.InitializeHeader", integradbaccess.util.Log.DEBUG);

            _settingHeaderInfoData = true;


            #region Generic Jobs load

            using (new IntegraDBAccess.Core.NHSession()) { _genericJobs = new integradbaccess.DataAccess.Orh_Job_JobDao().ListByStatus('G'); }
            _settingHeaderInfoData = false;

            #endregion
        }
        #endregion
    }
}
