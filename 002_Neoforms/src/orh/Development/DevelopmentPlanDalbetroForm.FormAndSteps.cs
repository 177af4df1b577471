/*
 * Runs a three-step development-plan screen where each step is a tab holding its own grid. The
 * constructor loads localized strings from the "labels" resource assembly into fields, applies
 * them to the toolbar, step labels and grids, selects TAB1 and fills the period combo. Clicking a
 * step box first offers to save pending edits on the tab that is still selected, then recolors the
 * step arrows, selects the new tab and rebinds it through BindData. The per-grid modified flags
 * are the shared state that Save and the toolbar's save button read, and only for the selected
 * tab.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Neo.Properties;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using IntegraDBAccess.Core;
using IntegraDBAccess;
using System.Data;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using integradbaccess.DataAccess;
using integradbaccess.util;
using NeoUtils;
using System.Drawing;


using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.development
{
    public partial class DevelopmentPlanDalbetroForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills every localized string field from a ResourceManager built on the "labels"
        /// assembly, using each field's own name as the resource key. ResourceManager.GetString
        /// returns null for a key the resources lack, so a missing entry leaves that field null
        /// instead of raising an error. This must run before LoadI18N, which only copies these
        /// fields onto controls.
        /// </summary>
        private void InitializeLabels()
        {
            rm = new ResourceManager("labels", Assembly.Load("labels"));
            if (rm != null)
            {
                DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Text = rm.GetString("DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Text");
                DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Tooltip = rm.GetString("DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Tooltip");
                DevelopmentPlanDalbetroForm_ultraToolbarsManager_cmbPeriod_Text = rm.GetString("DevelopmentPlanDalbetroForm_ultraToolbarsManager_cmbPeriod_Text");
                DevelopmentPlanDalbetroForm_lbl_lblArrow1 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblArrow1");
                DevelopmentPlanDalbetroForm_lbl_lblArrow2 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblArrow2");
                DevelopmentPlanDalbetroForm_lbl_lblArrow3 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblArrow3");
                DevelopmentPlanDalbetroForm_grid_Column_Competence = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Competence");
                DevelopmentPlanDalbetroForm_grid_Column_Employee = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Employee");
                DevelopmentPlanDalbetroForm_grid_Column_EmpLevel = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_EmpLevel");
                DevelopmentPlanDalbetroForm_grid_Column_JobLevel = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_JobLevel");
                DevelopmentPlanDalbetroForm_grid_Column_Include = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Include");
                DevelopmentPlanDalbetroForm_grid_Column_Details = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Details");
                DevelopmentPlanDalbetroForm_str_strIsACompromise = rm.GetString("DevelopmentPlanDalbetroForm_str_strIsACompromise");
                DevelopmentPlanDalbetroForm_lblLevel_Basic = rm.GetString("DevelopmentPlanDalbetroForm_lblLevel_Basic");
                DevelopmentPlanDalbetroForm_lblLevel_Medium = rm.GetString("DevelopmentPlanDalbetroForm_lblLevel_Medium");
                DevelopmentPlanDalbetroForm_lblLevel_Advanced = rm.GetString("DevelopmentPlanDalbetroForm_lblLevel_Advanced");
                DevelopmentPlanDalbetroForm_lblLevel_Expert = rm.GetString("DevelopmentPlanDalbetroForm_lblLevel_Expert");
                DevelopmentPlanDalbetroForm_str_strIncluded = rm.GetString("DevelopmentPlanDalbetroForm_str_strIncluded");
                DevelopmentPlanDalbetroForm_str_strNotIncluded = rm.GetString("DevelopmentPlanDalbetroForm_str_strNotIncluded");
                DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence = rm.GetString("DevelopmentPlanDalbetroForm_btn_btnGroupBy_Competence");
                DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person = rm.GetString("DevelopmentPlanDalbetroForm_btn_btnGroupBy_Person");
                DevelopmentPlanDalbetroForm_str_strError = rm.GetString("DevelopmentPlanDalbetroForm_str_strError");
                DevelopmentPlanDalbetroForm_lbl_messageConfirmSave = rm.GetString("DevelopmentPlanDalbetroForm_lbl_messageConfirmSave");
                DevelopmentPlanDalbetroForm_grid_Column_ExpectedResults = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_ExpectedResults");
                DevelopmentPlanDalbetroForm_grid_Column_CourseInfoRequestDate = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_CourseInfoRequestDate");
                DevelopmentPlanDalbetroForm_grid_Column_Description = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Description");
                DevelopmentPlanDalbetroForm_uGrid_confirmDeleteMessage = rm.GetString("DevelopmentPlanDalbetroForm_uGrid_confirmDeleteMessage");
                DevelopmentPlanDalbetroForm_grid_Column_Send = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_Send");
                DevelopmentPlanDalbetroForm_str_strCompany = rm.GetString("DevelopmentPlanDalbetroForm_str_strCompany");
                DevelopmentPlanDalbetroForm_str_strLocation = rm.GetString("DevelopmentPlanDalbetroForm_str_strLocation");
                DevelopmentPlanDalbetroForm_str_strMustCheckToSend = rm.GetString("DevelopmentPlanDalbetroForm_str_strMustCheckToSend");
                DevelopmentPlanDalbetroForm_str_strCompetence = rm.GetString("DevelopmentPlanDalbetroForm_str_strCompetence");
                DevelopmentPlanDalbetroForm_str_strDevelopment1 = rm.GetString("DevelopmentPlanDalbetroForm_str_strDevelopment1");
                DevelopmentPlanDalbetroForm_str_strDevelopment2 = rm.GetString("DevelopmentPlanDalbetroForm_str_strDevelopment2");
                DevelopmentPlanDalbetroForm_str_strSendOK = rm.GetString("DevelopmentPlanDalbetroForm_str_strSendOK");
                DevelopmentPlanDalbetroForm_grid_Column_ObtainedResults = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_ObtainedResults");
                DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile_Tooltip = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile_Tooltip");
                DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_UpdateProfile");
                DevelopmentPlanDalbetroForm_messageEnterEmpLevelAfterPlan = rm.GetString("DevelopmentPlanDalbetroForm_messageEnterEmpLevelAfterPlan");
                DevelopmentPlanDalbetroForm_messageSureToUpdateProfile = rm.GetString("DevelopmentPlanDalbetroForm_messageSureToUpdateProfile");
                DevelopmentPlanDalbetroForm_message_ChangesSavedOkMessage = rm.GetString("DevelopmentPlanDalbetroForm_message_ChangesSavedOkMessage");
                DevelopmentPlanDalbetroForm_message_ExportToImageFAIL = rm.GetString("DevelopmentPlanDalbetroForm_message_ExportToImageFAIL");
                DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile = rm.GetString("DevelopmentPlanDalbetroForm_message_confirmOpenExcelFile");
                DevelopmentPlanDalbetroForm_grid_Column_ReachedLevel = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_ReachedLevel");
                DevelopmentPlanDalbetroForm_grid_Column_EvalDate = rm.GetString("DevelopmentPlanDalbetroForm_grid_Column_EvalDate");
                DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel = rm.GetString("DevelopmentPlanDalbetroForm_str_strClickOnStarsToChangeLevel");
                DevelopmentPlanDalbetroForm_btnAdd_ToolTipText = rm.GetString("DevelopmentPlanDalbetroForm_btnAdd_ToolTipText");
                DevelopmentPlanDalbetroForm_lbl_lblSelectCompetences = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblSelectCompetences");
                DevelopmentPlanDalbetroForm_lbl_lblSelectEmployees = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblSelectEmployees");
                DevelopmentPlanDalbetroForm_btn_btnSend_Tooltip = rm.GetString("DevelopmentPlanDalbetroForm_btn_btnSend_Tooltip");
                DevelopmentPlanDalbetroForm_btn_btnSave = rm.GetString("DevelopmentPlanDalbetroForm_btn_btnSave");
                DevelopmentPlanDalbetroForm_btn_btnSave_Tooltip = rm.GetString("DevelopmentPlanDalbetroForm_btn_btnSave_Tooltip");
                DevelopmentPlanDalbetroForm_lbl_lblStepInfo1 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblStepInfo1");
                DevelopmentPlanDalbetroForm_lbl_lblStepInfo2 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblStepInfo2");
                DevelopmentPlanDalbetroForm_lbl_lblStepInfo3 = rm.GetString("DevelopmentPlanDalbetroForm_lbl_lblStepInfo3");
                DevelopmentPlanDalbetroForm_str_strSendERROR = rm.GetString("DevelopmentPlanDalbetroForm_str_strSendERROR");
                DevelopmentPlanDalbetroForm_str_strSureToSendRequests = rm.GetString("DevelopmentPlanDalbetroForm_str_strSureToSendRequests");
                            
            }
        }
        /// <summary>
        /// Pushes the strings loaded by InitializeLabels onto toolbar tools, step labels and grid
        /// toolbars. Tools are looked up by their key strings, so those keys have to match the keys
        /// the designer gave the tools.
        /// </summary>
        private void LoadI18N()
        {
            this.ultraToolbarsManager1.Tools["btnGaps"].SharedProps.Caption = DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Text;
            this.ultraToolbarsManager1.Tools["btnGaps"].SharedProps.ToolTipText = DevelopmentPlanDalbetroForm_ultraToolbarsManager_btnGaps_Tooltip;
            this.ultraToolbarsManager1.Tools["cmbPeriod"].SharedProps.Caption = DevelopmentPlanDalbetroForm_ultraToolbarsManager_cmbPeriod_Text;
            this.ultraToolbarsManager1.Tools["btnSave"].SharedProps.Caption = DevelopmentPlanDalbetroForm_btn_btnSave;
            this.ultraToolbarsManager1.Tools["btnSave"].SharedProps.ToolTipText = DevelopmentPlanDalbetroForm_btn_btnSave_Tooltip;

            this.lblStep1.Text = DevelopmentPlanDalbetroForm_lbl_lblArrow1;
            this.lblStep2.Text = DevelopmentPlanDalbetroForm_lbl_lblArrow2;
            this.lblStep3.Text = DevelopmentPlanDalbetroForm_lbl_lblArrow3;

            // Each grid header reuses its step arrow's text, so a step label and its grid header
            // always show the same caption.
            this.neoUltraGrid1.HeaderLabel = DevelopmentPlanDalbetroForm_lbl_lblArrow1;
            this.neoUltraGrid2.HeaderLabel = DevelopmentPlanDalbetroForm_lbl_lblArrow2;
            this.neoUltraGrid3.HeaderLabel = DevelopmentPlanDalbetroForm_lbl_lblArrow3;

            this.neoUltraGrid1.toolBar.Items["btnAdd"].ToolTipText = DevelopmentPlanDalbetroForm_btnAdd_ToolTipText;
            // The add button's visible text and its tooltip both come from the same tooltip
            // resource.
            this.neoUltraGrid1.toolBar.Items["btnAdd"].Text = DevelopmentPlanDalbetroForm_btnAdd_ToolTipText;

            this.neoUltraGrid1.toolBar.Items["btnSend"].ToolTipText = DevelopmentPlanDalbetroForm_btn_btnSend_Tooltip;

            // All three grid toolbars get the same fixed height, so they line up when the user
            // switches tabs.
            this.neoUltraGrid1.toolBar.Height = 35;
            this.neoUltraGrid2.toolBar.Height = 35;
            this.neoUltraGrid3.toolBar.Height = 35;

        }



        /// <summary>
        /// Fill color for the active step's arrow label and group box. The step click handlers set
        /// this on the chosen step and the color below on the other two.
        /// </summary>
        Color _selectedArrowColor = Color.FromArgb(247, 162, 55);
        Color _notSelectedArrowColor = Color.SteelBlue;

        /// <summary>
        /// The order of calls matters here. InitializeComponent creates the controls,
        /// InitializeLabels reads the strings, and LoadI18N applies them. Only after that are the
        /// first tab selected and the periods bound.
        /// </summary>
        public DevelopmentPlanDalbetroForm()
        {
            Log.Write("DevelopmentPlanDalbetroForm.Constructor", Log.DEBUG);
            this.InitializeComponent();
            InitializeLabels();

            LoadI18N();

            // Selecting TAB1 here matches the info text and position set just below for step 1.
            // The constructor itself calls no BindGrid method.
            this.ultraTabControl1.Tabs["TAB1"].Selected = true;

            BindCmbPeriods();

            this.lblStepInfo.Text = DevelopmentPlanDalbetroForm_lbl_lblStepInfo1;
            // Only X changes, taken from the step 1 box, so the info label sits under the active
            // step while keeping its designer-set vertical position.
            this.lblStepInfo.Location = new Point(this.ultraGroupBoxStep1.Location.X, this.lblStepInfo.Location.Y);

            this.Icon = Resources._16_GRADUATE2_ICO;
        }

       

        /// <summary>
        /// Rebinds only the grid of the selected tab, chosen by its key. A tab key other than the
        /// three listed binds nothing.
        /// </summary>
        private void BindData()
        {
            Log.Write("DevelopmentPlanDalbetroForm.BindData()", Log.DEBUG);
            switch (ultraTabControl1.SelectedTab.Key)
            {
                case "TAB1":
                    BindGrid1();
                    break;
                case "TAB2":
                    BindGrid2();
                    break;
                case "TAB3":
                    BindGrid3();
                    break;
            }
        }

        /// <summary>
        /// Maps a numeric level to its localized name, with 1 = basic, 2 = medium, 3 = advanced and
        /// 4 = expert. Any other value, such as 0 or 5, yields an empty string, so callers get a
        /// blank label rather than an exception.
        /// </summary>
        private String GetLevelName(Int32 level)
        {
            switch (level)
            {
                case 1:
                    return DevelopmentPlanDalbetroForm_lblLevel_Basic;
                case 2:
                    return DevelopmentPlanDalbetroForm_lblLevel_Medium;
                case 3:
                    return DevelopmentPlanDalbetroForm_lblLevel_Advanced;
                case 4:
                    return DevelopmentPlanDalbetroForm_lblLevel_Expert;
                default:
                    return "";
            }
        }
        /// <summary>
        /// Offers to save only the grid of the selected tab, and only when its modified flag is
        /// set. Each call therefore asks at most one question. Answering No clears the flag without
        /// touching the grid's data, so the same edits are not offered again. The callers that
        /// switch tabs or periods then rebind, which replaces those edits with the stored data.
        /// </summary>
        private void Save()
        {
            Log.Write("DevelopmentPlanDalbetroForm.Save()", Log.DEBUG);
            // Focus moves to the step 1 box before the flags are read, taking focus off whichever
            // grid was being edited.
            ultraGroupBoxStep1.Focus();
            if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB1" && this._grid1Modified)
            {
                if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                {
                    this.SaveGrid1();
                }
                else
                {
                    // Only the flag is reset here; nothing is rebound, so the unsaved values stay
                    // visible until the next BindData.
                    this._grid1Modified = false;
                }
            }
            if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB2" && this._grid2Modified)
            {
                if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                {
                    this.SaveGrid2();
                }
                else
                {
                    this._grid2Modified = false;
                }
            }
            if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB3" && this._grid3Modified)
            {
                if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                {
                    this.SaveGrid3();
                }
                else
                {
                    this._grid3Modified = false;
                }
            }

        }

        /// <summary>
        /// Closing always runs Save so pending edits on the current tab can be kept. The close is
        /// never cancelled, whatever the user answers.
        /// </summary>
        private void DevelopmentPlanDalbetroForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Does nothing if step 1 is already active, so clicking the current step neither prompts
        /// nor rebinds.
        /// </summary>
        private void ultraGroupBoxStep1_Click(object sender, EventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.ultraGroupBoxStep1_Click()", Log.DEBUG);
            if (!this.ultraTabControl1.Tabs["TAB1"].Selected)
            {
                // Save must run before TAB1 is selected below, because Save decides which grid to
                // offer by the selected tab's key. Running it after the switch would check the
                // wrong flag.
                Save();
                this.lblStep1.BackColor = this._selectedArrowColor;
                this.lblStep2.BackColor = this._notSelectedArrowColor;
                this.lblStep3.BackColor = this._notSelectedArrowColor;

                // Both the arrow label and its group box content area take the same color, so the
                // whole step reads as one highlighted block.
                this.ultraGroupBoxStep1.ContentAreaAppearance.BackColor = this._selectedArrowColor;
                this.ultraGroupBoxStep2.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;
                this.ultraGroupBoxStep3.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;

                this.lblStep1.ForeColor = Color.White;
                this.lblStep2.ForeColor = Color.White;
                this.lblStep3.ForeColor = Color.White;
                this.lblStepInfo.Text = DevelopmentPlanDalbetroForm_lbl_lblStepInfo1;
                this.lblStepInfo.Location = new Point(this.ultraGroupBoxStep1.Location.X, this.lblStepInfo.Location.Y);

                // The tab is switched only after Save has run, and BindData then reads the new key
                // and loads grid 1.
                this.ultraTabControl1.Tabs["TAB1"].Selected = true;
                this.BindData();
            }
        }

        /// <summary>
        /// Same sequence as step 1 for TAB2: it skips everything when TAB2 is already selected,
        /// saves the outgoing tab, highlights step 2, moves the info label and rebinds.
        /// </summary>
        private void ultraGroupBoxStep2_Click(object sender, EventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.ultraGroupBoxStep2_Click()", Log.DEBUG);
            if (!this.ultraTabControl1.Tabs["TAB2"].Selected)
            {
                // Still under the previous tab here, so the save prompt concerns the grid being
                // left.
                Save();
                this.lblStep2.BackColor = this._selectedArrowColor;
                this.lblStep3.BackColor = this._notSelectedArrowColor;
                this.lblStep1.BackColor = this._notSelectedArrowColor;

                this.ultraGroupBoxStep2.ContentAreaAppearance.BackColor = this._selectedArrowColor;
                this.ultraGroupBoxStep3.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;
                this.ultraGroupBoxStep1.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;

                this.lblStep1.ForeColor = Color.White;
                this.lblStep2.ForeColor = Color.White;
                this.lblStep3.ForeColor = Color.White;
                this.lblStepInfo.Text = DevelopmentPlanDalbetroForm_lbl_lblStepInfo2;
                // The info label follows step 2 horizontally and keeps its Y coordinate.
                this.lblStepInfo.Location = new Point(this.ultraGroupBoxStep2.Location.X, this.lblStepInfo.Location.Y);

                this.ultraTabControl1.Tabs["TAB2"].Selected = true;
                this.BindData();
            }
        }

        /// <summary>
        /// Same sequence for TAB3. Here the info text is set before the fore colors, which has no
        /// effect on the result because these are independent property writes.
        /// </summary>
        private void ultraGroupBoxStep3_Click(object sender, EventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.ultraGroupBoxStep3_Click()", Log.DEBUG);
            if (!this.ultraTabControl1.Tabs["TAB3"].Selected)
            {
                // Save is called while the old tab is still selected, before TAB3 is selected
                // further down.
                Save();
                this.lblStep3.BackColor = this._selectedArrowColor;
                this.lblStep2.BackColor = this._notSelectedArrowColor;
                this.lblStep1.BackColor = this._notSelectedArrowColor;

                this.ultraGroupBoxStep3.ContentAreaAppearance.BackColor = this._selectedArrowColor;
                this.ultraGroupBoxStep2.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;
                this.ultraGroupBoxStep1.ContentAreaAppearance.BackColor = this._notSelectedArrowColor;

                this.lblStepInfo.Text = DevelopmentPlanDalbetroForm_lbl_lblStepInfo3;
                this.lblStepInfo.Location = new Point(this.ultraGroupBoxStep3.Location.X, this.lblStepInfo.Location.Y);

                this.lblStep1.ForeColor = Color.White;
                this.lblStep2.ForeColor = Color.White;
                this.lblStep3.ForeColor = Color.White;
                this.ultraTabControl1.Tabs["TAB3"].Selected = true;
                this.BindData();
            }
        }

        /// <summary>
        /// Handles both toolbar buttons with a wait cursor that is reset on every exit path.
        /// btnGaps either activates an existing MDI child or opens a new chart window. btnSave
        /// saves the selected tab's grid and reloads it.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.ultraToolbarsManager1_ToolClick", Log.DEBUG);
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            switch (e.Tool.Key)
            {
                // Sibling MDI children are matched by their Tag string, and the same string is
                // stored as the Tag on a newly opened chart form. That keeps at most one such
                // window open from this button.
                case "btnGaps":

                    // Si la ventana ya está abierta la activamos, si no entonces la abrimos
                    bool foundWindow = false;
                    String nombreVentana = "NAV_CHART_COMPETENCES";
                    foreach (Form f in ParentForm.MdiChildren)
                    {
                        if (f.Tag.ToString() == nombreVentana)
                        {
                            // Si es que ya está la ventana en el formulario activamos.
                            f.Activate();
                            foundWindow = true;
                            // The cursor is restored inside the loop as well, and break leaves the
                            // search at the first matching window.
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            break;
                        }
                    }
                    if (!foundWindow)
                    {
                        // The parent form is cast to MDIMain, so this button assumes the form is
                        // hosted in that MDI container.
                        Neo.forms.application.MDIMain mdiForm = (Neo.forms.application.MDIMain)ParentForm;

                        if (mdiForm.MaxTabsOpenedReached())
                        {
                            // The early return skips the cursor reset at the end of the method, so
                            // the cursor is restored here first.
                            this.Cursor = System.Windows.Forms.Cursors.Default;
                            return;
                        }
                        Neo.forms.application.charts.CompetenceFilteredChartForm chartForm = new Neo.forms.application.charts.CompetenceFilteredChartForm();
                        chartForm.MdiParent = ParentForm;
                        // The chart opens maximized inside the same MDI parent, tagged so that
                        // later clicks find and activate it instead of opening another.
                        chartForm.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                        chartForm.Tag = nombreVentana;
                        chartForm.Show();
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    break;
                // Unlike Save, declining here leaves the modified flag set, so the user is asked
                // again on the next save, tab switch or close. Accepting saves and then
                // immediately rebinds the grid so it shows what was stored.
                case "btnSave":
                    // Focus is taken off the grid before the flags are checked, the same step Save
                    // takes.
                    this.ultraGroupBoxStep1.Focus();
                    if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB1" && this._grid1Modified)
                    {
                        if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                        {
                            this.SaveGrid1();
                            this.BindGrid1();
                        }
                    }
                    if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB2" && this._grid2Modified)
                    {
                        if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                        {
                            this.SaveGrid2();
                            this.BindGrid2();
                        }
                    }
                    if (ultraTabControl1.SelectedTab != null && ultraTabControl1.SelectedTab.Key == "TAB3" && this._grid3Modified)
                    {
                        if (DialogResult.Yes == NeoMessage.ShowQuestion(Program.AppName, DevelopmentPlanDalbetroForm_lbl_messageConfirmSave))
                        {
                            this.SaveGrid3();
                            this.BindGrid3();
                        }
                    }
                    break;
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Fires for any toolbar tool value change, including the period combo. Save runs first so
        /// edits made under the old period are offered for saving before BindData reloads the
        /// selected tab.
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            Log.Write("DevelopmentPlanDalbetroForm.ultraToolbarsManager1_ToolValueChanged()", Log.DEBUG);
            Save();
            this.BindData();
        }

    

        /// <summary>
        /// Fills the period combo once, from the constructor. Items are appended and never cleared,
        /// so a second call would duplicate every entry.
        /// </summary>
        private void BindCmbPeriods()
        {
            Log.Write("DevelopmentPlanDalbetroForm.BindCmbPeriods()", Log.DEBUG);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool cmb = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)this.ultraToolbarsManager1.Tools["cmbPeriod"];
            List<int> periods;
		
            // The NHibernate session is held open only around the DAO call that reads the stored
            // periods.
            using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession())
            {
                periods = new Orh_Dev_DevelopmentPlanDalbetroDao().getPeriods();

                // Sometimes, DB doesn't have the current year+1 DevPlan
                // so we force this exercise period
                if (!periods.Contains((DateTime.Now.Year + 1)))
                {
                    cmb.ValueList.ValueListItems.Add(DateTime.Now.Year + 1);
                }
                // Ensure the current period is avaible to insert data in DP
                if (!periods.Contains(DateTime.Now.Year))
                {
                    cmb.ValueList.ValueListItems.Add(DateTime.Now.Year);
                }
            }

            // Stored periods come after any forced years, in the order the DAO returned them;
            // nothing sorts the list. For example, with current year Y and stored periods [Y-1,
            // Y], the combo holds [Y+1, Y-1, Y].
            foreach (int i in periods)
            {
                cmb.ValueList.ValueListItems.Add(i);
            }

            // Selects the current year by comparing each item's value as text. Since the current
            // year is always present, the default index 0 is only a fallback. In the example above
            // the loop stops at index 2. With no stored periods the list is [Y+1, Y] and index 1
            // is chosen.
            Int32 selectedIndex = 0;
            for (int i = 0; i < cmb.ValueList.ValueListItems.Count; i++)
            {
                if (cmb.ValueList.ValueListItems[i].DataValue.ToString() == DateTime.Now.Year.ToString())
                {
                    selectedIndex = i;
                    break;
                }
            }
            cmb.SelectedIndex = selectedIndex;
        }
    }
}
