namespace Neo.forms.orh.employee
{
    public partial class EmployeeStruct : System.Windows.Forms.Form
    {
        private const int LISTVIEW_GENERALDATA = 0;
        private const int LISTVIEW_JOBDATA = 1;
        private const string TAG_ROOT = "ROOT";
        private const string TAG_LETTER = "LETTER";
        private const string TAB_MODIFIED_MARK = "* ";
        private readonly string TOOLBAR_TAG_NEW = "NEW";
        private readonly string TOOLBAR_TAG_DELETE = "DELETE";
        private readonly string TOOLBAR_TAG_MAIL_PERSONAL = "MAIL_PERSONAL";
        private readonly string TOOLBAR_TAG_MAIL_WORK = "MAIL_WORK";
        private readonly string TOOLBAR_TAG_CHECKDATA = "CHECKDATA";
        private enum ComboView { BasicData = LISTVIEW_GENERALDATA, EmployeeAndJob = LISTVIEW_JOBDATA }

        private System.ComponentModel.IContainer components;
        private ZalnoTra.NeoUltraExplorer employeeExplorer;
        private System.Windows.Forms.ToolStripSeparator separator2;
        private System.Windows.Forms.ToolStripMenuItem btnChangeStatus;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager explorerToolbar;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeStruct_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeStruct_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeStruct_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _EmployeeStruct_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRigthClick;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnEdit;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnSendMail;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnSendMailPers;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnSendMailProf;
        private System.Windows.Forms.ToolStripMenuItem contextMenuBtnEditJob;

        private System.Resources.ResourceManager rm;
        private string EmployeeStruct_explorerToolbar_btnNew_Caption;
        private string EmployeeStruct_explorerToolbar_btnItemActions_Caption;
        private string EmployeeStruct_explorerToolbar_btnDelete_Caption;
        private string EmployeeStruct_explorerToolbar_btnEdit_Caption;
        private string EmployeeStruct_explorerToolbar_btnSendMail_Caption;
        private string EmployeeStruct_explorerToolbar_btnPersonalMail_Caption;
        private string EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeStatusA_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeStatusH_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeStatusP_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeStatusX_Caption;
        private string EmployeeStruct_explorerToolbar_btnChangeStatusY_Caption;
        private string EmployeeStruct_explorerToolbar_lblViews_Caption;
        private string EmployeeStruct_comboList_option0;
        private string EmployeeStruct_comboList_option1;
        private string EmployeeStruct_comboList_option2;
        private string EmployeeStruct_explorerToolbar_btnNew_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnDelete_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnEdit_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnMail_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnImportData_ToolTip;
        private string EmployeeStruct_explorerToolbar_btnImportData;
        private string EmployeeStruct_contextMenu_btnShowJob;
        private string EmployeeStruct_str_strEnterTextToSearch;
        private string EmployeeStruct_btn_btnSearch;
        private string EmployeeStruct_btn_btnSearch_ToolTip;
        private string EmployeeStruct_str_strFraudulentAttempt;
        private string EmployeeStruct_explorerToolbar_MessageNoItemsSelected;
        private string EmployeeStruct_explorerToolbar_MessageSuccessfulOperation;
        private string EmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete;
        private string EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
        private string EmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms;
        private string EmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus;
        private string EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus;
        private string EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs;
        private string EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromDevelopmentPlans;
        private string EmployeeStruct_lbl_lblActualEmployees;
        private string EmployeeStruct_lbl_lblHistoricalEmployees;
        private string EmployeeStruct_lbl_lblExternalEmployees;
        private string EmployeeStruct_lbl_lblExternalHistoricalEmployees;
        private string EmployeeStruct_lbl_lblPotentialEmployees;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_5;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_9;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_JOBENDDATE;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_Extension;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnHealthID;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnCivilStatus;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac1;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac2;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnAddress;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnCity;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnRegion;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnPostalCode;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalEmail;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalPhone;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalMobile;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnLevel;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnContractType;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnGroup;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfCat;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfGroup;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnWorkSubdivision;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfFax;
        private string EmployeeStruct_neoDG_neoUltraGrid1_lblMale;
        private string EmployeeStruct_neoDG_neoUltraGrid1_lblFemale;
        private string EmployeeStruct_report_strGeneralInfo;
        private string EmployeeStruct_report_strName;
        private string EmployeeStruct_report_strSurname;
        private string EmployeeStruct_report_strCode;
        private string EmployeeStruct_report_strWorkCenter;
        private string EmployeeStruct_report_strBirthDate;
        private string EmployeeStruct_report_strCardID;
        private string EmployeeStruct_report_strProfessionalContact;
        private string EmployeeStruct_report_strWorkPhone;
        private string EmployeeStruct_report_strExtension;
        private string EmployeeStruct_report_strWorkMobile;
        private string EmployeeStruct_report_strFax;
        private string EmployeeStruct_report_strWorkEmail;
        private string EmployeeStruct_report_strPersonalContact;
        private string EmployeeStruct_report_strPersonalPhone;
        private string EmployeeStruct_report_strPersonalMobile;
        private string EmployeeStruct_report_strPersonalEmail;
        private string EmployeeStruct_report_strProfessionalData;
        private string EmployeeStruct_report_strInternalCategory;
        private string EmployeeStruct_report_strCostCenter;
        private string EmployeeStruct_report_strLevel;
        private string EmployeeStruct_report_strContribution;
        private string EmployeeStruct_report_strProfCat;
        private string EmployeeStruct_report_strProfGroup;
        private string EmployeeStruct_str_strMaxEmployeesReached;
        private string EmployeeStruct_str_strNoMatchesFound;
        private string EmployeeStruct_str_strNoMoreMatchesFound;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicapped;
        private string EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicappedPerccentage;

        private int _selectedView;
        private System.Data.DataTable _employeeTable;
        private bool _userClickedOnList;
        private bool _changingNodes;
        private int _indexToFind;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
