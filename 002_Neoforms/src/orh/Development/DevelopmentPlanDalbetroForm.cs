/*
 * Declares the state for a Windows Forms window built from Infragistics controls: a toolbar
 * manager with four dock areas, a tab control with three tab pages, three NeoUltraGrid grids each
 * paired with its own group-by button, and numbered step labels, group boxes and pictures.
 * Alongside the controls it keeps one modified flag and one setting-info flag per grid, lists of
 * selected employees and selected competences, and a ResourceManager with a set of localized text
 * fields. Dispose releases the designer component container before handing off to the base Form.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
 
using JallaRa;

using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinToolbars;

using integradbaccess;
using integradbaccess.Domain;

using Neo;
using Neo.forms.orh.development;

using NeoUtils;
#endregion Using Directives

namespace Neo.forms.orh.development
{
    public partial class DevelopmentPlanDalbetroForm : Form
    {
        #region Members

        /// <summary>
        /// Holds the non-control components that need disposal, and Dispose releases it only when
        /// it has been created, so the field may stay null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The toolbar manager works with the four dock areas below, one for each edge of the form.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel DevelopmentPlanDalbetroForm_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DevelopmentPlanDalbetroForm_Toolbars_Dock_Area_Bottom;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        /// <summary>
        /// The three grids use the same NeoUltraGrid type, and each is matched by number to a
        /// group-by button and a step group box.
        /// </summary>
        private ZalnoTra.NeoUltraGrid neoUltraGrid1;
        private System.Windows.Forms.Label lblStep1;
        private System.Windows.Forms.Label lblStep3;
        private System.Windows.Forms.Label lblStep2;
        private System.Windows.Forms.Button btnGroupByGrid1;
        private ZalnoTra.NeoUltraGrid neoUltraGrid2;
        private System.Windows.Forms.Button btnGroupByGrid2;
        private ZalnoTra.NeoUltraGrid neoUltraGrid3;
        private System.Windows.Forms.Button btnGroupByGrid3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxStep1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxStep2;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxStep3;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblStepInfo;

        /// <summary>
        /// There is one change flag for each grid, so edits in one grid do not mark the others as
        /// changed; all three start false.
        /// </summary>
        private bool _grid1Modified = false;
        private bool _grid2Modified = false;
        private bool _grid3Modified = false;

        /// <summary>
        /// These are declared as Boolean, the same type as bool, and start false. They are kept
        /// apart from the modified flags above, so a grid can be marked as being filled without
        /// being marked as changed.
        /// </summary>
        private Boolean _settingGrid1Info = false;
        private Boolean _settingGrid2Info = false;
        private Boolean _settingGrid3Info = false;

        /// <summary>
        /// With no initializer this list is null until it is assigned, so code that reads it must
        /// either check for null or run after it is filled.
        /// </summary>
        private List<Orh_Emp_Employee> _selectedEmpsList;

        /// <summary>
        /// Each entry is a string array rather than a typed object, so the meaning of each index is
        /// fixed by the code that fills the list. The field starts as null.
        /// </summary>
        private List<string[]> _selectedCompetences;

        // Resource file for onboard languages support
        private ResourceManager rm;
        // Text constants added for every language 
        string DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Text;
        /// <summary>
        /// These fields have no access modifier, so they are private. They stay null until they are
        /// given text, and a null string shown in a control or message appears as empty text.
        /// </summary>
        string DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Tooltip;
        string DevelopmentPlanDalbetroForm_ultraToolbarsManager_cmbPeriod_Text;
        string DevelopmentPlanDalbetroForm_lbl_lblArrow1;
        string DevelopmentPlanDalbetroForm_lbl_lblArrow2;
        string DevelopmentPlanDalbetroForm_lbl_lblArrow3;
        string DevelopmentPlanDalbetroForm_grid_Column_Competence;
        string DevelopmentPlanDalbetroForm_grid_Column_Employee;
        string DevelopmentPlanDalbetroForm_grid_Column_EmpLevel;
        string DevelopmentPlanDalbetroForm_grid_Column_JobLevel;
        string DevelopmentPlanDalbetroForm_grid_Column_Include;
        string DevelopmentPlanDalbetroForm_grid_Column_Details;
        string DevelopmentPlanDalbetroForm_str_strIsACompromise;
        string DevelopmentPlanDalbetroForm_lblLevel_Basic;
        string DevelopmentPlanDalbetroForm_lblLevel_Medium;
        string DevelopmentPlanDalbetroForm_lblLevel_Advanced;
        string DevelopmentPlanDalbetroForm_lblLevel_Expert;
        string DevelopmentPlanDalbetroForm_str_strIncluded;
        string DevelopmentPlanDalbetroForm_str_strNotIncluded;
        string DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence;
        string DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person;

        /// <summary>
        /// The error, confirmation and grid-column texts for saving and deleting entries are held
        /// the same way as the captions above.
        /// </summary>
        string DevelopmentPlanDalbetroForm_str_strError;
        string DevelopmentPlanDalbetroForm_lbl_messageConfirmSave;
        string DevelopmentPlanDalbetroForm_grid_Column_ExpectedResults;
        string DevelopmentPlanDalbetroForm_grid_Column_CourseInfoRequestDate;
        string DevelopmentPlanDalbetroForm_grid_Column_Description;
        string DevelopmentPlanDalbetroForm_uGrid_confirmDeleteMessage;
        string DevelopmentPlanDalbetroForm_grid_Column_Send;

        string DevelopmentPlanDalbetroForm_str_strCompany;
        string DevelopmentPlanDalbetroForm_str_strLocation;
        string DevelopmentPlanDalbetroForm_str_strMustCheckToSend;
        string DevelopmentPlanDalbetroForm_str_strCompetence;
        string DevelopmentPlanDalbetroForm_str_strDevelopment1;
        string DevelopmentPlanDalbetroForm_str_strDevelopment2;
        string DevelopmentPlanDalbetroForm_str_strSendOK;

        /// <summary>
        /// Texts for result and profile-update columns and their confirmation prompts, with the
        /// tooltip kept in its own field next to the column caption.
        /// </summary>
        string DevelopmentPlanDalbetroForm_grid_Column_ObtainedResults;
        string DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile_Tooltip;
        string DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile;
        string DevelopmentPlanDalbetroForm_messageEnterEmpLevelAfterPlan;
        string DevelopmentPlanDalbetroForm_messageSureToUpdateProfile;

        string DevelopmentPlanDalbetroForm_message_ChangesSavedOkMessage;

        string DevelopmentPlanDalbetroForm_message_ExportToImageFAIL;
        string DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile;

        string DevelopmentPlanDalbetroForm_grid_Column_ReachedLevel;
        string DevelopmentPlanDalbetroForm_grid_Column_EvalDate;

        string DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel;

        string DevelopmentPlanDalbetroForm_btnAdd_ToolTipText;
        string DevelopmentPlanDalbetroForm_lbl_lblSelectCompetences;
        string DevelopmentPlanDalbetroForm_lbl_lblSelectEmployees;
        string DevelopmentPlanDalbetroForm_btn_btnSend_Tooltip;
        string DevelopmentPlanDalbetroForm_btn_btnSave;
        string DevelopmentPlanDalbetroForm_btn_btnSave_Tooltip;
      
        /// <summary>
        /// There is one info text for each of the three steps, matching the three step labels and
        /// group boxes.
        /// </summary>
        string DevelopmentPlanDalbetroForm_lbl_lblStepInfo1;
        string DevelopmentPlanDalbetroForm_lbl_lblStepInfo2;
        string DevelopmentPlanDalbetroForm_lbl_lblStepInfo3;

        /// <summary>
        /// Error and confirmation texts for sending requests, held apart from the strSendOK success
        /// text.
        /// </summary>
        string DevelopmentPlanDalbetroForm_str_strSendERROR;
        string DevelopmentPlanDalbetroForm_str_strSureToSendRequests;
        #endregion Members

        /// <summary>
        /// When disposing is true, the call comes from an explicit Dispose, and managed components
        /// may be released. When it is false, only the base class runs, so the container is not
        /// touched from finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call must always run, even when components is null, so the form's own
            // window handle and child controls are still released.
            base.Dispose(disposing);
        }
    }
}
