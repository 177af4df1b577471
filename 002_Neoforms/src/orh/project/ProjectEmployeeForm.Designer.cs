#pragma warning disable 1591

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel ProjectEmployeeForm_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectEmployeeForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectEmployeeForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectEmployeeForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectEmployeeForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelMAIN;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxHeader;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelHEADER;
        private ZalnoTra.NeoTextBox neoTxtCode;
        private ZalnoTra.NeoListBoxAdminItem neoLstbxaCenter;
        private ZalnoTra.NeoTextBox neoTxtSurname;
        private ZalnoTra.NeoTextBox neoTxtName;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONALINFO;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxPersonalData;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONALDATA;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelPERSONAL;
        private ZalnoTra.NeoDatePickerInfragistics neoDatePickerBirth;
        private ZalnoTra.NeoListBox neoLstBoxSex;
        private ZalnoTra.NeoTextBox neoTextBoxCardID;
        private ZalnoTra.NeoTextBox neoTxtPhone;
        private System.Windows.Forms.Button btnEmailProfessional;
        private ZalnoTra.NeoTextBox neoTxtBxEmail;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxProfessionalData;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanelPROFESSIONAL;
        private ZalnoTra.NeoListBoxAdminItem neoLstbxaIntCat;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.OpenFileDialog PhotoDialog;
        private System.Windows.Forms.Panel panel2;
        private ZalnoTra.NeoListBoxAdminItem neoLstbxaCostCenter;
        private System.Windows.Forms.Panel panel3;
        private ZalnoTra.NeoUltraGrid neoUltraGridJobHistory;
        private System.Windows.Forms.SaveFileDialog saveExcelDialog;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private ZalnoTra.NeoUltraGrid neoUltraGridContracts;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.Label lblRemarks;
        private Infragistics.Win.Misc.UltraGridBagLayoutPanel ultraGridBagLayoutPanel1;
        private ZalnoTra.NeoNumericBox neoNumericSalary;

        private System.Resources.ResourceManager rm;
        private string ProjectEmployeeForm_ultraToolbarsManager1_btnSave;
        private string ProjectEmployeeForm_ultraToolbarsManager1_btnSave_ToolTip;
        private string ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto;
        private string ProjectEmployeeForm_ultraToolbarsManager1_btnPhoto_ToolTip;
        private string ProjectEmployeeForm_ultraGroupBoxHeader_lblTitle;
        private string ProjectEmployeeForm_lbl_neoTxtName_Label;
        private string ProjectEmployeeForm_lbl_neoTxtSurname_Label;
        private string ProjectEmployeeForm_lbl_neoLstbxaCostCenter_Label;
        private string ProjectEmployeeForm_lbl_neoLstbxaWorkCenter_Label;
        private string ProjectEmployeeForm_lbl_neoTxtCardID_Label;
        private string ProjectEmployeeForm_lbl_neoLstbxSex_Label;
        private string ProjectEmployeeForm_lbl_neoTxtCode_Label;
        private string ProjectEmployeeForm_lbl_neoDatepickerBirth_Label;
        private string ProjectEmployeeForm_lbl_neoTxtProfessionalEmail_Label;
        private string ProjectEmployeeForm_lbl_neoTxtPhone_Label;
        private string ProjectEmployeeForm_ultraTablControl_tablInfo_title;
        private string ProjectEmployeeForm_ultraTablControl_tablJobs_title;
        private string ProjectEmployeeForm_ultraGroupBoxPersonalData_lblTitle;
        private string ProjectEmployeeForm_ultraGroupBoxProfessionalData_lblTitle;
        private string ProjectEmployeeForm_cb_cbHasContract;
        private string ProjectEmployeeForm_cb_cbIsResearcher;
        private string ProjectEmployeeForm_lbl_neoLstbxaIntCat_Label;
        private string ProjectEmployeeForm_lbl_GenderMale;
        private string ProjectEmployeeForm_lbl_GenderFemale;
        private string ProjectEmployeeForm_lbl_neoTxtCostPerHour_Label;
        private string ProjectEmployeeForm_strFillNameOrSurname;
        private string ProjectEmployeeForm_lbl_SaveChangesMessage;
        private string ProjectEmployeeForm_str_strEmpPhotoSizeExceeded;
        private string ProjectEmployeeForm_str_strEmpPhotoBadFormat;
        private string ProjectEmployeeForm_lbl_ChangesSavedOkMessage;
        private string ProjectEmployeeForm_lbl_lblNewEmployee;
        private string ProjectEmployeeForm_str_strEmailNotValid;
        private string ProjectEmployeeForm_str_FillCardID;
        private string ProjectEmployeeForm_str_FillEmail;
        private string ProjectEmployeeForm_lbl_SaveChangesEmptyFormMessage;
        private string ProjectEmployeeForm_str_wrongData;
        private string ProjectEmployeeForm_lbl_StartDateGreaterEndDateMessage;
        private string ProjectEmployeeForm_uGrid_confirmOpenExcelFile;
        private string ProjectEmployeeForm_strErrorExportToExcel;
        private string ProjectEmployeeForm_str_strQuestionSendToSecretarysOffice;
        private string ProjectEmployeeForm_str_strUnableToCreateUserInvalidMail;
        private string ProjectEmployeeForm_str_strNewUserCreated;
        private string ProjectEmployeeForm_str_strErrorCreatingUser;
        private string ProjectEmployeeForm_str_strInvalidDNIBlanks;
        private string ProjectEmployeeForm_str_strInvalidDNILowerCase;
        private string ProjectEmployeeForm_str_strFillCenter;
        private string ProjectEmployeeForm_str_strFillCategory;
        private string ProjectEmployeeForm_str_strAlreadyUsedDNI;
        private string ProjectEmployeeForm_str_strDNIInUse;
        private string ProjectEmployeeForm_str_strLoginAlreadyUsed;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBNAME;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_JOBPARENT;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_BEGINDATE;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ENDDATE;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_OCUPATION;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_REMARKS;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_ISTEMPORARY;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_DEPARTMENT;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_Header;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAtachMoreThanOneEmployeeToJob;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strCantAssignEmployeeToSameJob;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strHistoricEmployeeCantHaveOpenJob;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strTooLateEndDate;
        private string ProjectEmployeeForm_uGrid_neoUltraGridJobHistory_strInvalidDates;
        private string ProjectEmployeeForm_ultraTabControl_tabJobHistory_title;
        private string ProjectEmployeeForm_lbl_ContractStartDateAlreadyExistsMessage;
        private string ProjectEmployeeForm_lbl_ContractOpenAlreadyExists;
        private string ProjectEmployeeForm_uGrid_neoUltraGridContracts_strInvalidDates;
        private string ProjectEmployeeForm_ultraTab1Control_tab1Contracts_title;
        private string ProjectEmployeeForm_ultraTab1Control_tab1Remarks_title;

        private integradbaccess.Domain.Orh_Emp_Employee _employee;
        private bool _employeeFormModified;
        private bool _employeePhotoModified;
        private bool _settingInfoData;
        private bool _settingJobHistoryData;
        private bool _settingContractsData;
        private bool _jobHistoryTabModified;
        private bool _contractsTabModified;
        private bool _closeWithoutSave;
        private bool _settingRemarksData;
        private bool _remarksTabModified;
        private bool _justCreateUser;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
