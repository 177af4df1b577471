/*
 * Shows the application's users as a tree beside an HTML report pane, and lets the operator
 * create, open, delete and search users from a toolbar. Tree nodes whose Tag ends in "-U" are
 * users, and the number before the dash is the user ID that every handler parses to load the user
 * through Gen_UserDao inside an NHSession. Selecting such a node fills the report pane with an
 * HTML page built from a template file, the employee data, an optional photo and a privileges
 * table. Only then are the edit and delete buttons enabled. Open user editors are found among the
 * MDI siblings by a Tag of "UserForm-<id>", so an editor is focused instead of being opened twice.
 * Search walks a flattened copy of the tree and remembers its position between calls, so repeated
 * searches step through the matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
using NeoUtils;
using IntegraDBAccess.Core;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using Neo.classes.tree;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Resources;
using System.Reflection;
using integradbaccess.Core;
using System.IO;
using System.Text.RegularExpressions;

namespace Neo.forms.orh.user
{
    /// <summary>
    /// An MDI child form that hosts the users tree and report, so it must be shown with an MDI
    /// parent, because every handler goes through this.ParentForm.MdiChildren.
    /// </summary>
    public class UserStruct : Form
    {
        private System.ComponentModel.IContainer components;
        private ZalnoTra.NeoUltraExplorer neoUltraExplorer1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel ProjectUserStruct_Fill_Panel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserStruct_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserStruct_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserStruct_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ProjectUserStruct_Toolbars_Dock_Area_Bottom;

        /// <summary>
        /// Set by InitializeLabels from the "labels" resource assembly and then only used to fill
        /// the string fields below.
        /// </summary>
        private ResourceManager rm;
        /// <summary>
        /// Localised texts read once in InitializeLabels. A key missing from the resources makes
        /// ResourceManager.GetString return null, and that null reaches captions, messages and HTML
        /// replacements unchanged.
        /// </summary>
        private string UserStruct_toolbar_btnNewUser;
        private string UserStruct_toolbar_btnNewUserTooltip;
        private string UserStruct_toolbar_btnDeleteUser;
        private string UserStruct_toolbar_btnDeleteUserTooltip;
        private string UserStruct_toolbar_btnAssignMassivePrivileges;
        private string UserStruct_toolbar_btnAssignMassivePrivilegesTooltip;
        private string UserStruct_toolbar_btnEditUser;
        private string UserStruct_toolbar_btnEditUserTooltip;
        private string UserStruct_toolbar_btnSearch;
        private string UserStruct_toolbar_btnUtilities;
        private string UserStruct_report_strGeneralInfo;
        private string UserStruct_report_strName;
        private string UserStruct_report_strSurname;
        private string UserStruct_report_strCode;
        private string UserStruct_report_strWorkCenter;
        private string UserStruct_report_strBirthDate;
        private string UserStruct_report_strCardID;
        private string UserStruct_report_strProfessionalContact;
        private string UserStruct_report_strWorkPhone;
        private string UserStruct_report_strWorkEmail;
        private string UserStruct_report_strProfessionalData;
        private string UserStruct_report_strInternalCategory;
        private string UserStruct_report_strCostCenter;
        private string UserStruct_lbl_lblCenterDirectorApproval;
        private string UserStruct_lbl_lblDeanApproval;
        private string UserStruct_lbl_lblProjectAdmin;
        private string UserStruct_lbl_lblProjectAdvanced;
        private string UserStruct_lbl_lblProjectBasic;
        private string UserStruct_lbl_lblResearchOfficeApproval;
        private string UsertStruct_report_strPrivileges;
        private string UserStruct_str_strEnterTextToSearch;
        private string UserStruct_str_strNoMatchesFound;
        private string UserStruct_str_strNoMoreMatchesFound;
        private string UserStruct_str_strQuestionSureToDelete;
        private string UserStruct_str_strReapeatAddUser;
        private string UserStruct_lbl_lblUsers;
        private string UserStruct_lbl_lblCurriculum;
        private string UserStruct_lbl_lblEmployeeDirectory;
        private string UserStruct_lbl_lblOrgChart;
        private string UserStruct_lbl_lblEfforts;
        private string UserStruct_lbl_lblActions;
        private string UserStruct_lbl_lblBudget;
        private string UserStruct_lbl_lblProjectDocuments;
        private string UserStruct_lbl_lblOrganizationProjects;
        private string UserStruct_lbl_lblProposals;

        /// <summary>
        /// Index into _nodesList where the next search starts. It is 0 for a fresh search and one
        /// past the last match after a hit, for example 4 after a match at index 3. SearchUser sets
        /// it back to 0 once no further match is found.
        /// </summary>
        private int _indexLastFinded;

        /// <summary>
        /// Pre-order flattening of the whole tree, with each root followed by all of its
        /// descendants. SearchUser rebuilds it on every call, so it always reflects the current
        /// tree and _indexLastFinded indexes into that ordering.
        /// </summary>
        private List<UltraTreeNode> _nodesList = new List<UltraTreeNode>();

        /// <summary>
        /// The five regexes each map one lowercase acute vowel to its plain letter, so "José" and
        /// "jose" compare equal. They run after ToLower, which turns uppercase accented vowels into
        /// these lowercase forms first. Other marks such as ü or ñ are left as they are.
        /// </summary>
        private Regex replace_a_Accents = new Regex("[á]",
                                            RegexOptions.Compiled);
        private Regex replace_e_Accents = new Regex("[é]",
                                            RegexOptions.Compiled);
        private Regex replace_i_Accents = new Regex("[í]",
                                            RegexOptions.Compiled);
        private Regex replace_o_Accents = new Regex("[ó]",
                                            RegexOptions.Compiled);
        private Regex replace_u_Accents = new Regex("[ú]",
                                            RegexOptions.Compiled);

        /// <summary>
        /// Disposes the designer container, which owns the toolbars manager because it was built
        /// with this.components, and then lets Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: a fill panel holding the explorer control, four toolbar dock
        /// areas and one locked toolbar. Each tool key appears twice, once as the instance placed
        /// on the toolbar and once in the manager's Tools collection, where SharedProps such as
        /// captions and images are set and shared by all instances with that key. The keys
        /// btnNewUser, btnDeleteUser, btnEditUser, btnSearch, tbSearch, btnUtilities and
        /// btnMassivePrivileges are what LoadI18N and ToolClick look up, so renaming one here
        /// breaks those lookups.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("UltraToolbar1");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewUser");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteUser");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditUser");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnUtilities");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool1 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnNewUser");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnDeleteUser");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnEditUser");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnSearch");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.TextBoxTool textBoxTool2 = new Infragistics.Win.UltraWinToolbars.TextBoxTool("tbSearch");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("btnUtilities");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMassivePrivileges");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("btnMassivePrivileges");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.ProjectUserStruct_Fill_Panel = new System.Windows.Forms.Panel();
            this.neoUltraExplorer1 = new ZalnoTra.NeoUltraExplorer();
            this._ProjectUserStruct_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectUserStruct_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectUserStruct_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.ProjectUserStruct_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ProjectUserStruct_Fill_Panel
            // 
            this.ProjectUserStruct_Fill_Panel.Controls.Add(this.neoUltraExplorer1);
            this.ProjectUserStruct_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.ProjectUserStruct_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProjectUserStruct_Fill_Panel.Location = new System.Drawing.Point(0, 28);
            this.ProjectUserStruct_Fill_Panel.Name = "ProjectUserStruct_Fill_Panel";
            this.ProjectUserStruct_Fill_Panel.Size = new System.Drawing.Size(756, 548);
            this.ProjectUserStruct_Fill_Panel.TabIndex = 0;
            // 
            // neoUltraExplorer1
            // 
            this.neoUltraExplorer1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.neoUltraExplorer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.neoUltraExplorer1.FilterTabVisible = false;
            this.neoUltraExplorer1.GridAllowUpdate = false;
            this.neoUltraExplorer1.GridAutoResizeColumns = true;
            this.neoUltraExplorer1.GridButtonAddVisible = false;
            this.neoUltraExplorer1.GridButtonDeleteVisible = false;
            this.neoUltraExplorer1.GridButtonExcelExportVisible = true;
            this.neoUltraExplorer1.GridButtonRefreshVisible = false;
            this.neoUltraExplorer1.GridButtonUndoVisible = false;
            this.neoUltraExplorer1.GridButtonViewVisible = true;
            this.neoUltraExplorer1.GridHeaderLabel = "";
            this.neoUltraExplorer1.GridHeaderLabelVisible = false;
            this.neoUltraExplorer1.GridToolBarVisible = true;
            this.neoUltraExplorer1.GridUsePercentualWidths = true;
            this.neoUltraExplorer1.Location = new System.Drawing.Point(0, 0);
            this.neoUltraExplorer1.Name = "neoUltraExplorerProject1";
            this.neoUltraExplorer1.ReportHeaderEditLabel = "Editar";
            this.neoUltraExplorer1.ReportHeaderPrintLabel = "Imprimir";
            this.neoUltraExplorer1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.neoUltraExplorer1.Size = new System.Drawing.Size(756, 548);
            this.neoUltraExplorer1.SplitterColor = System.Drawing.Color.Silver;
            this.neoUltraExplorer1.SplitterWidth = new System.Drawing.Size(3, 548);
            this.neoUltraExplorer1.TabIndex = 0;
            this.neoUltraExplorer1.TabLeftStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
            this.neoUltraExplorer1.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
            this.neoUltraExplorer1.TreeButtonExcelExportVisible = false;
            this.neoUltraExplorer1.TreeButtonFindVisible = false;
            this.neoUltraExplorer1.TreeButtonRefreshVisible = false;
            this.neoUltraExplorer1.TreeHeaderLabel = "";
            this.neoUltraExplorer1.TreeHeaderLabelVisible = false;
            this.neoUltraExplorer1.TreeMultiSelect = false;
            this.neoUltraExplorer1.TreeToolBarVisible = false;
            this.neoUltraExplorer1.btnEditClicked += new System.EventHandler(this.neoUltraExplorer1_btnEditClicked);
            this.neoUltraExplorer1.treeNodesSelected += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.neoUltraExplorer1_treeNodesSelected);
            this.neoUltraExplorer1.treeNodeDoubleClicked += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.neoUltraExplorer1_treeNodeDoubleClicked);
            this.neoUltraExplorer1.btnPrintClicked += new System.EventHandler(this.neoUltraExplorer1_btnPrintClicked);
            // 
            // _ProjectUserStruct_Toolbars_Dock_Area_Left
            // 
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 28);
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.Name = "_ProjectUserStruct_Toolbars_Dock_Area_Left";
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 548);
            this._ProjectUserStruct_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectUserStruct_Toolbars_Dock_Area_Right
            // 
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(756, 28);
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.Name = "_ProjectUserStruct_Toolbars_Dock_Area_Right";
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 548);
            this._ProjectUserStruct_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectUserStruct_Toolbars_Dock_Area_Top
            // 
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.Name = "_ProjectUserStruct_Toolbars_Dock_Area_Top";
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(756, 28);
            this._ProjectUserStruct_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _ProjectUserStruct_Toolbars_Dock_Area_Bottom
            // 
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(158, 190, 245);
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 576);
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.Name = "_ProjectUserStruct_Toolbars_Dock_Area_Bottom";
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(756, 0);
            this._ProjectUserStruct_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            this.ultraToolbarsManager1.LockToolbars = true;
            this.ultraToolbarsManager1.MdiMergeable = false;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.ShowQuickCustomizeButton = false;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            popupMenuTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            textBoxTool1.InstanceProps.Width = 196;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            popupMenuTool1,
            buttonTool4,
            textBoxTool1});
            ultraToolbar1.Text = "UltraToolbar1";
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            this.ultraToolbarsManager1.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockBottom = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockLeft = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowDockRight = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowFloating = Infragistics.Win.DefaultableBoolean.False;
            this.ultraToolbarsManager1.ToolbarSettings.AllowHiding = Infragistics.Win.DefaultableBoolean.False;
            appearance1.Image = global::Neo.Properties.Resources._16_ADD1;
            buttonTool5.SharedProps.AppearancesSmall.Appearance = appearance1;
            buttonTool5.SharedProps.Caption = "btnNewUser";
            buttonTool5.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance2.Image = global::Neo.Properties.Resources._16_DELETE;
            buttonTool6.SharedProps.AppearancesSmall.Appearance = appearance2;
            buttonTool6.SharedProps.Caption = "btnDeleteUser";
            buttonTool6.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance3.Image = global::Neo.Properties.Resources._16_VIEW;
            buttonTool7.SharedProps.AppearancesSmall.Appearance = appearance3;
            buttonTool7.SharedProps.Caption = "btnEditUser";
            buttonTool7.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            appearance4.Image = global::Neo.Properties.Resources._16_FIND;
            buttonTool8.SharedProps.AppearancesSmall.Appearance = appearance4;
            buttonTool8.SharedProps.Caption = "btnSearch";
            buttonTool8.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            textBoxTool2.SharedProps.Caption = "tbSearch";
            appearance5.Image = global::Neo.Properties.Resources._16_TOOLS;
            popupMenuTool2.SharedProps.AppearancesSmall.Appearance = appearance5;
            popupMenuTool2.SharedProps.Caption = "btnUtilities";
            popupMenuTool2.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9});
            appearance6.Image = global::Neo.Properties.Resources._16_FOLDER_LOCK;
            buttonTool10.SharedProps.AppearancesSmall.Appearance = appearance6;
            buttonTool10.SharedProps.Caption = "btnMassivePrivileges";
            buttonTool10.SharedProps.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            textBoxTool2,
            popupMenuTool2,
            buttonTool10});
            this.ultraToolbarsManager1.ToolKeyDown += new Infragistics.Win.UltraWinToolbars.ToolKeyEventHandler(this.ultraToolbarsManager1_ToolKeyDown);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // UserStruct
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 576);
            this.Controls.Add(this.ProjectUserStruct_Fill_Panel);
            this.Controls.Add(this._ProjectUserStruct_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._ProjectUserStruct_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._ProjectUserStruct_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._ProjectUserStruct_Toolbars_Dock_Area_Bottom);
            this.Name = "UserStruct";
            this.Text = "ProjectUserStruct";
            this.ProjectUserStruct_Fill_Panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds the form ready to display: layout, localised texts, disabled user buttons, the
        /// report tab selected and the users tree loaded.
        /// </summary>
        public UserStruct()
        {
            // The order matters. LoadI18N indexes tools that InitializeComponent creates and reads
            // the strings that InitializeLabels fills, so moving either call after LoadI18N leaves
            // null captions or fails the tool lookups.
            InitializeComponent();
            InitializeLabels();
            LoadI18N();

            // Desactivar bontones eliminar y modificar
            this.ultraToolbarsManager1.Tools["btnDeleteUser"].SharedProps.Enabled = false;
            // Both buttons act on the selected tree node, which is not a user yet, so they stay
            // disabled until neoUltraExplorer1_treeNodesSelected sees a "-U" node.
            this.ultraToolbarsManager1.Tools["btnEditUser"].SharedProps.Enabled = false;

            // Cargar primer informe.
            neoUltraExplorer1.SelectReportTab();
            // Loads the tree from the data layer and selects its root node, so the form opens with
            // a populated tree.
            RefreshUsersTree();
            this.Text = UserStruct_lbl_lblUsers;
            this.Icon = global::Neo.Properties.Resources._16_USER_LOCK1;

        }

        /// <summary>
        /// Loads the "labels" assembly by name and copies each localised string into its field. The
        /// key is the field name, except that UsertStruct_report_strPrivileges uses the same
        /// spelling in both places. It must run before LoadI18N and before any report or message
        /// uses the fields.
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws if the "labels" assembly cannot be found, so the form cannot be
            // constructed without it.
            rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (rm != null)
            {
                UserStruct_toolbar_btnNewUser = rm.GetString("UserStruct_toolbar_btnNewUser");
                UserStruct_toolbar_btnNewUserTooltip = rm.GetString("UserStruct_toolbar_btnNewUserTooltip");
                UserStruct_toolbar_btnDeleteUser = rm.GetString("UserStruct_toolbar_btnDeleteUser");
                UserStruct_toolbar_btnDeleteUserTooltip = rm.GetString("UserStruct_toolbar_btnDeleteUserTooltip");
                UserStruct_toolbar_btnAssignMassivePrivileges = rm.GetString("UserStruct_toolbar_btnAssignMassivePrivileges");
                UserStruct_toolbar_btnAssignMassivePrivilegesTooltip = rm.GetString("UserStruct_toolbar_btnAssignMassivePrivilegesTooltip");
                UserStruct_toolbar_btnEditUser = rm.GetString("UserStruct_toolbar_btnEditUser");
                UserStruct_toolbar_btnEditUserTooltip = rm.GetString("UserStruct_toolbar_btnEditUserTooltip");
                UserStruct_toolbar_btnSearch = rm.GetString("UserStruct_toolbar_btnSearch");
                UserStruct_toolbar_btnUtilities = rm.GetString("UserStruct_toolbar_btnUtilities");
                UserStruct_report_strGeneralInfo = rm.GetString("UserStruct_report_strGeneralInfo");
                UserStruct_report_strName = rm.GetString("UserStruct_report_strName");
                UserStruct_report_strSurname = rm.GetString("UserStruct_report_strSurname");
                UserStruct_report_strCode = rm.GetString("UserStruct_report_strCode");
                UserStruct_report_strWorkCenter = rm.GetString("UserStruct_report_strWorkCenter");
                UserStruct_report_strBirthDate = rm.GetString("UserStruct_report_strBirthDate");
                UserStruct_report_strCardID = rm.GetString("UserStruct_report_strCardID");
                UserStruct_report_strProfessionalContact = rm.GetString("UserStruct_report_strProfessionalContact");
                UserStruct_report_strWorkPhone = rm.GetString("UserStruct_report_strWorkPhone");
                UserStruct_report_strWorkEmail = rm.GetString("UserStruct_report_strWorkEmail");
                UserStruct_report_strProfessionalData = rm.GetString("UserStruct_report_strProfessionalData");
                UserStruct_report_strInternalCategory = rm.GetString("UserStruct_report_strInternalCategory");
                UserStruct_report_strCostCenter = rm.GetString("UserStruct_report_strCostCenter");
                UserStruct_lbl_lblCenterDirectorApproval = rm.GetString("UserStruct_lbl_lblCenterDirectorApproval");
                UserStruct_lbl_lblDeanApproval = rm.GetString("UserStruct_lbl_lblDeanApproval");
                UserStruct_lbl_lblProjectAdmin = rm.GetString("UserStruct_lbl_lblProjectAdmin");
                UserStruct_lbl_lblProjectAdvanced = rm.GetString("UserStruct_lbl_lblProjectAdvanced");
                UserStruct_lbl_lblProjectBasic = rm.GetString("UserStruct_lbl_lblProjectBasic");
                UserStruct_lbl_lblResearchOfficeApproval = rm.GetString("UserStruct_lbl_lblResearchOfficeApproval");
                UsertStruct_report_strPrivileges = rm.GetString("UsertStruct_report_strPrivileges");
                UserStruct_str_strEnterTextToSearch = rm.GetString("UserStruct_str_strEnterTextToSearch");
                UserStruct_str_strNoMatchesFound = rm.GetString("UserStruct_str_strNoMatchesFound");
                UserStruct_str_strNoMoreMatchesFound = rm.GetString("UserStruct_str_strNoMoreMatchesFound");
                UserStruct_str_strQuestionSureToDelete = rm.GetString("UserStruct_str_strQuestionSureToDelete");
                UserStruct_str_strReapeatAddUser = rm.GetString("UserStruct_str_strReapeatAddUser");
                UserStruct_lbl_lblUsers = rm.GetString("UserStruct_lbl_lblUsers");
                UserStruct_lbl_lblCurriculum = rm.GetString("UserStruct_lbl_lblCurriculum");
                UserStruct_lbl_lblEmployeeDirectory = rm.GetString("UserStruct_lbl_lblEmployeeDirectory");
                UserStruct_lbl_lblOrgChart = rm.GetString("UserStruct_lbl_lblOrgChart");
                UserStruct_lbl_lblEfforts = rm.GetString("UserStruct_lbl_lblEfforts");
                UserStruct_lbl_lblActions = rm.GetString("UserStruct_lbl_lblActions");
                UserStruct_lbl_lblBudget = rm.GetString("UserStruct_lbl_lblBudget");
                UserStruct_lbl_lblProjectDocuments = rm.GetString("UserStruct_lbl_lblProjectDocuments");
                UserStruct_lbl_lblOrganizationProjects = rm.GetString("UserStruct_lbl_lblOrganizationProjects");
                UserStruct_lbl_lblProposals = rm.GetString("UserStruct_lbl_lblProposals");
            }
        }

        /// <summary>
        /// Pushes the localised captions and tooltips onto the manager's shared tool properties, so
        /// both the toolbar and menu instances of a tool show them.
        /// </summary>
        private void LoadI18N()
        {
            // Toolbar
            this.ultraToolbarsManager1.Tools["btnNewUser"].SharedProps.Caption = UserStruct_toolbar_btnNewUser;
            this.ultraToolbarsManager1.Tools["btnNewUser"].SharedProps.ToolTipText = UserStruct_toolbar_btnNewUserTooltip;
            this.ultraToolbarsManager1.Tools["btnDeleteUser"].SharedProps.Caption = UserStruct_toolbar_btnDeleteUser;
            this.ultraToolbarsManager1.Tools["btnDeleteUser"].SharedProps.ToolTipText = UserStruct_toolbar_btnDeleteUserTooltip;
            this.ultraToolbarsManager1.Tools["btnEditUser"].SharedProps.Caption = UserStruct_toolbar_btnEditUser;
            this.ultraToolbarsManager1.Tools["btnEditUser"].SharedProps.ToolTipText = UserStruct_toolbar_btnEditUserTooltip;
            this.ultraToolbarsManager1.Tools["btnSearch"].SharedProps.Caption = UserStruct_toolbar_btnSearch;
            // The search text box has no string of its own and reuses the search button caption as
            // its tooltip.
            this.ultraToolbarsManager1.Tools["tbSearch"].SharedProps.ToolTipText = UserStruct_toolbar_btnSearch;
            this.ultraToolbarsManager1.Tools["btnMassivePrivileges"].SharedProps.Caption = UserStruct_toolbar_btnAssignMassivePrivileges;
            this.ultraToolbarsManager1.Tools["btnMassivePrivileges"].SharedProps.ToolTipText = UserStruct_toolbar_btnAssignMassivePrivilegesTooltip;
            this.ultraToolbarsManager1.Tools["btnUtilities"].SharedProps.Caption = UserStruct_toolbar_btnUtilities;

        }


        /// <summary>
        /// Reacts only to the first newly selected node. A user node, whose Tag is for example
        /// "42-U", enables edit and delete and renders the report for user 42. Any other node
        /// disables both buttons and blanks the report pane. Every node must carry a non-null Tag,
        /// because Tag.ToString() is called on it.
        /// </summary>
        private void neoUltraExplorer1_treeNodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // An empty NewSelections, as when the selection is cleared, leaves the buttons and
            // report exactly as they were.
            if (e.NewSelections != null && e.NewSelections.Count > 0)
            {
                if (e.NewSelections[0].Tag.ToString().EndsWith("-U"))
                {
                    this.ultraToolbarsManager1.Tools["btnDeleteUser"].SharedProps.Enabled = true;
                    this.ultraToolbarsManager1.Tools["btnEditUser"].SharedProps.Enabled = true;
                    // Splitting "42-U" on '-' gives "42" and "U", and element 0 converts to 42. A
                    // Tag whose first part is not an integer makes Convert.ToInt32 throw.
                    BuildHTMLReport(Convert.ToInt32(e.NewSelections[0].Tag.ToString().Split(new char[] { '-' })[0]));
                }
                else
                {
                    this.ultraToolbarsManager1.Tools["btnDeleteUser"].SharedProps.Enabled = false;
                    this.ultraToolbarsManager1.Tools["btnEditUser"].SharedProps.Enabled = false;
                    // Clearing DocumentText empties the report pane, so the pane never shows a
                    // user's data while a non-user node is selected.
                    this.neoUltraExplorer1.webBrowser.DocumentText = "";
                }
            }
        }

        /// <summary>
        /// Opens the editor for a double-clicked user node, or focuses that user's editor if it is
        /// already open. Non-user nodes are ignored.
        /// </summary>
        private void neoUltraExplorer1_treeNodeDoubleClicked(object sender, NodeEventArgs e)
        {
            // As in the selection handler, the Tag must be non-null and of the form "<id>-U" for
            // the node to count as a user.
            if (e.TreeNode.Tag.ToString().EndsWith("-U"))
            {
                Gen_User user;
                using (NHSession session = new NHSession())
                {
                    int idUser = Convert.ToInt32(e.TreeNode.Tag.ToString().Split(new char[] { '-' })[0]);
                    user = new Gen_UserDao().Load(idUser);

                    bool yaEstaAbierta = false;
                    string idBuscado = "UserForm-" + user.ID;
                    // Each MDI child, this form included, must have a non-null Tag, because
                    // Tag.ToString() is called on every one of them. The loop does not stop at a
                    // hit, so when several children share the Tag, the last one is left selected.
                    foreach (Form f in this.ParentForm.MdiChildren)
                    {
                        // Matching uses the "UserForm-<id>" Tag given to every editor opened from
                        // this form, so one user gets at most one editor through these paths.
                        if (f.Tag.ToString() == idBuscado)
                        {
                            yaEstaAbierta = true;
                            f.Select();
                        }
                    }
                    // The new editor gets the login as its title and the Tag used by the duplicate
                    // check above and by DeleteUser to close it.
                    if (!yaEstaAbierta)
                    {
                        UserForm frm = new UserForm(user);
                        frm.MdiParent = this.ParentForm;
                        frm.Text = user.Login;
                        frm.Tag = "UserForm-" + user.ID;
                        frm.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches toolbar clicks by tool key. The keys must match those created in
        /// InitializeComponent, and a key with no case, such as the btnUtilities popup, does
        /// nothing here.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Logs the localised caption rather than the key, so the log text follows the resource
            // language.
            Log.Write("UserStruct.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);

            switch (e.Tool.Key)
            {
                // Opens a blank editor for a new user, allowing only one at a time. When one is
                // already open, the user gets an info message instead.
                case "btnNewUser":
                    bool yaEstaAbierta = false;
                    foreach (Form f in this.ParentForm.MdiChildren)
                    {
                        // The check compares window titles with the localised new-user caption,
                        // not Tags, so it relies on the new editor keeping the title set below.
                        if (f.Text == this.UserStruct_toolbar_btnNewUser)
                        {
                            NeoMessage.ShowInfo(Program.AppName, this.UserStruct_str_strReapeatAddUser);
                            yaEstaAbierta = true;
                        }
                    }
                    if (!yaEstaAbierta)
                    {
                        Gen_User u = new Gen_User();
                        UserForm frm = new UserForm(u);
                        frm.MdiParent = this.ParentForm;
                        frm.Text = this.UserStruct_toolbar_btnNewUser;
                        // ID 0 marks the unsaved user in the Tag, and it cannot collide with an
                        // existing user's "UserForm-<id>" Tag as long as IDs start above 0.
                        frm.Tag = "UserForm-0";
                        frm.Show();
                    }
                    break;
                case "btnDeleteUser":
                    DeleteUser();
                    break;
                // Relies on the button being enabled only while a user node is selected, as
                // neoUltraExplorer1_treeNodesSelected arranges, because SelectedNodes[0] is read
                // and its Tag parsed without checks.
                case "btnEditUser":
                    Gen_User user;
                    using (NHSession session = new NHSession())
                    {
                        // The user is loaded inside the session and the session is disposed before
                        // the editor is created, so UserForm receives the entity after its session
                        // has closed.
                        user = new Gen_UserDao().Load(Convert.ToInt32(neoUltraExplorer1.explorerTree.SelectedNodes[0].Tag.ToString().Split(new char[] { '-' })[0]));
                    }
                    yaEstaAbierta = false;
                    string idBuscado = "UserForm-" + user.ID;
                    // The same rule as the double-click path: focus an existing editor whose Tag
                    // is "UserForm-<id>", otherwise open a new one.
                    foreach (Form f in this.ParentForm.MdiChildren)
                    {
                        if (f.Tag.ToString() == idBuscado)
                        {
                            yaEstaAbierta = true;
                            f.Select();
                        }
                    }
                    if (!yaEstaAbierta)
                    {
                        UserForm frm = new UserForm(user);
                        frm.MdiParent = this.ParentForm;
                        frm.Text = user.Login;
                        frm.Tag = "UserForm-" + user.ID;
                        frm.Show();
                    }
                    break;
                // The bulk privilege form is modal, so this form waits until it closes.
                case "btnMassivePrivileges":
                    MassiveUserPrivilegesForm frmMassive = new MassiveUserPrivilegesForm();
                    frmMassive.ShowDialog();
                    break;
                case "btnSearch":
                    SearchUser();
                    break;
            }
        }


        /// <summary>
        /// The explorer's own edit button repeats the double-click behaviour for the first selected
        /// node. The count check returns quietly when nothing is selected, and a non-user node is
        /// ignored.
        /// </summary>
        private void neoUltraExplorer1_btnEditClicked(object sender, EventArgs e)
        {
            if (neoUltraExplorer1.explorerTree.SelectedNodes != null && neoUltraExplorer1.explorerTree.SelectedNodes.Count > 0)
            {
                UltraTreeNode node = neoUltraExplorer1.explorerTree.SelectedNodes[0];
                if (node.Tag.ToString().EndsWith("-U"))
                {
                    Gen_User user;
                    using (NHSession session = new NHSession())
                    {
                        int idUser = Convert.ToInt32(node.Tag.ToString().Split(new char[] { '-' })[0]);
                        user = new Gen_UserDao().Load(idUser);

                        bool yaEstaAbierta = false;
                        string idBuscado = "UserForm-" + user.ID;
                        foreach (Form f in this.ParentForm.MdiChildren)
                        {
                            if (f.Tag.ToString() == idBuscado)
                            {
                                yaEstaAbierta = true;
                                f.Select();
                            }
                        }
                        if (!yaEstaAbierta)
                        {
                            UserForm frm = new UserForm(user);
                            frm.MdiParent = this.ParentForm;
                            frm.Text = user.Login;
                            frm.Tag = "UserForm-" + user.ID;
                            frm.Show();
                        }
                    }
                }
            }

        }

       
        /// <summary>
        /// Print preview of whatever is in the report pane, which is the current user's report or a
        /// blank page when no user is selected.
        /// </summary>
        private void neoUltraExplorer1_btnPrintClicked(object sender, EventArgs e)
        {

            this.neoUltraExplorer1.webBrowser.ShowPrintPreviewDialog();

        }

        /// <summary>
        /// A key press with value 13 (Enter) on any toolbar tool, in practice the search text box,
        /// runs the same search as the search button.
        /// </summary>
        private void ultraToolbarsManager1_ToolKeyDown(object sender, Infragistics.Win.UltraWinToolbars.ToolKeyEventArgs e)
        {
            if (e.KeyValue == 13) // Intro
            {
                SearchUser();
            }
        }

        /// <summary>
        /// Deletes the single selected user after confirmation. Any open editor for that user is
        /// closed first, then the user is deleted and the tree rebuilt.
        /// </summary>
        private void DeleteUser()
        {
            // Needs exactly one selected node. With zero or several selected nodes, nothing
            // happens.
            if (neoUltraExplorer1.explorerTree.SelectedNodes != null && neoUltraExplorer1.explorerTree.SelectedNodes.Count == 1)
            {
                UltraTreeNode node = neoUltraExplorer1.explorerTree.SelectedNodes[0];

                if (node.Tag.ToString().EndsWith("-U"))
                {
                    // The confirmation text must contain $USER$, which is replaced by the node's
                    // display text. Any answer other than Yes leaves everything untouched.
                    if (NeoMessage.ShowQuestion("", UserStruct_str_strQuestionSureToDelete.Replace("$USER$", node.Text)) == DialogResult.Yes)
                    {
                        using (NHSession session = new NHSession())
                        {
                            // Cerrar si estuviera abierto
                            int idUser = Convert.ToInt32(node.Tag.ToString().Split(new char[] { '-' })[0]);
                            Gen_User user = new Gen_UserDao().Load(idUser);

                            string idBuscado = "UserForm-" + idUser;
                            // Closes at most one editor whose Tag matches "UserForm-<id>". The
                            // cast assumes that any MDI child with such a Tag is a UserForm, which
                            // holds for forms opened by this class.
                            foreach (Form f in this.ParentForm.MdiChildren)
                            {
                                if (f.Tag.ToString() == idBuscado)
                                {
                                    ((UserForm)f).Close();
                                    break;
                                }
                            }

                            // Deletion runs through the same session in which the user was loaded.
                            new Gen_UserDao().Delete(user);
                        }

                        // Rebuilding after the session is disposed removes the deleted node and
                        // leaves the root selected.
                        RefreshUsersTree();

                    }
                }


            }
        }


        /// <summary>
        /// Replaces the whole tree with a fresh one from NeoTreeGenerator and selects its single
        /// root. Expansion state and the previous selection are not kept.
        /// </summary>
        public void RefreshUsersTree()
        {

            NeoTreeGenerator generator = new NeoTreeGenerator();

            UltraTreeNode rootNode;
            generator.GenerateUsersTree(out rootNode, Infragistics.Win.UltraWinTree.NodeStyle.Default);
            // Clearing before adding keeps exactly one root, because without it each refresh would
            // append another full copy of the tree.
            if (neoUltraExplorer1.explorerTree.RootNodes != null)
                neoUltraExplorer1.explorerTree.RootNodes.Clear();
            neoUltraExplorer1.explorerTree.RootNodes.Add(rootNode);
            // Index 0 is the root just added, since the collection was cleared first.
            neoUltraExplorer1.explorerTree.RootNodes[0].Selected = true;
        }



        /// <summary>
        /// Shows the report for userID in the explorer's browser pane.
        /// </summary>
        private void BuildHTMLReport(int userID)
        {
            neoUltraExplorer1.webBrowser.DocumentText = this.BuildAndReturnHTMLReport(userID);
        }

        /// <summary>
        /// Builds the full user report as an HTML string. It fills the user.html template with the
        /// login, employee fields and photo path, then inserts a privileges table whose rows depend
        /// on system options and whose icons depend on the user's privileges. When no user matches
        /// userID, the blank Gen_User and Orh_Emp_Employee created below remain, and the page
        /// renders with empty values.
        /// </summary>
        public string BuildAndReturnHTMLReport(int userID)
        {

            Gen_User user = new Gen_User();
            Orh_Emp_Employee employee = new Orh_Emp_Employee();
            string photoPath = "";

            using (NHSession session = new NHSession())
            {

                // ListByProperties filters on the user ID. The Employee entry is passed as a
                // separate subclass filter whose value is handed to the DAO as it stands.
                Dictionary<string, object> PropertiesEqualFilter = new Dictionary<string, object>();
                PropertiesEqualFilter.Add("ID", userID);

                Dictionary<string, object> SubclassFilter = new Dictionary<string, object>();
                SubclassFilter.Add("Employee", 2);

                List<Gen_User> users = new Gen_UserDao().ListByProperties(PropertiesEqualFilter, SubclassFilter);
                // Takes the first match only. user.Employee being null keeps the blank employee,
                // so the employee placeholders come out empty.
                if (users.Count > 0)
                    user = users[0];
                if (user.Employee != null)
                    employee = user.Employee;

                Orh_Emp_EmployeePhoto photo = null;
                Orh_Emp_EmployeePhotoDao photoDao = new Orh_Emp_EmployeePhotoDao();
                // The photo is looked up by the employee ID, so a blank employee queries with that
                // employee's default ID.
                photo = photoDao.Load(employee.ID);

                if (photo != null && photo.Image != null)
                {
                    try
                    {
                        // The image bytes are written to a temp file named after the employee ID,
                        // for example EmpStructEmpPhoto15, and the page refers to that path. The
                        // file is overwritten on each report for the same employee.
                        photoPath = NeoUtils.NeoGlobal.GetTempDir() + "EmpStructEmpPhoto" + employee.ID;
                        FileStream fileStream1;
                        fileStream1 = System.IO.File.Create(photoPath);
                        fileStream1.Write(photo.Image, 0, photo.Image.Length);
                        fileStream1.Close();
                        Bitmap image;
                        // Opening the file as a Bitmap checks that the bytes form an image that
                        // System.Drawing can read.
                        image = new Bitmap(photoPath);
                    }
                    catch (Exception ex)
                    {
                        // Only a failure raised from System.Drawing, such as bytes that are not an
                        // image, clears the path so that the default picture is used. Failures
                        // from other sources keep the path that was computed.
                        if (ex.Source == "System.Drawing")
                            photoPath = "";
                    }
                }

                StreamReader sr1 = new StreamReader(Application.StartupPath + @"\html\project\user.html");

                string content = sr1.ReadToEnd();
                sr1.Close();

                // Data values are HTML-encoded, while the localised labels are inserted as they
                // are. A null value makes its placeholder vanish, because HtmlEncode returns null
                // for null and Replace with null deletes the match.
                content = content.Replace("$USER_NAME$", System.Net.WebUtility.HtmlEncode(user.Login));
                content = content.Replace("$GENERALINFO$", UserStruct_report_strGeneralInfo);

                content = content.Replace("$LABEL_NAME$", UserStruct_report_strName);
                content = content.Replace("$LABEL_NAME_VALUE$", System.Net.WebUtility.HtmlEncode(employee.Name));
                content = content.Replace("$LABEL_SURNAME$", UserStruct_report_strSurname);
                content = content.Replace("$LABEL_SURNAME_VALUE$", System.Net.WebUtility.HtmlEncode(employee.Surname));
                content = content.Replace("$LABEL_CODE$", UserStruct_report_strCode);
                content = content.Replace("$LABEL_CODE_VALUE$", System.Net.WebUtility.HtmlEncode(employee.Code));
                content = content.Replace("$LABEL_WORKCENTRE$", UserStruct_report_strWorkCenter);
                content = content.Replace("$LABEL_WORKCENTRE_VALUE$", System.Net.WebUtility.HtmlEncode(employee.WorkCenter != null ? employee.WorkCenter.Name : ""));
                content = content.Replace("$LABEL_BIRTHDATE$", UserStruct_report_strBirthDate);
                // A null birth date gives an empty string. Otherwise the short date is formatted
                // with the current culture.
                content = content.Replace("$LABEL_BIRTHDATE_VALUE$", (employee.BirthDate == null ? "" : employee.BirthDate.Value.ToShortDateString()));
                content = content.Replace("$LABEL_DNI$", UserStruct_report_strCardID);
                content = content.Replace("$LABEL_DNI_VALUE$", System.Net.WebUtility.HtmlEncode(employee.CardID));

                // This search string includes a trailing space, so the template's placeholder is
                // replaced only where it is followed by a space. The same holds for
                // $PROFESSIONALDATA$.
                content = content.Replace("$PROFESSIONALCONTACT$ ", UserStruct_report_strProfessionalContact);
                content = content.Replace("$LABEL_WORKPHONE$", UserStruct_report_strWorkPhone);
                content = content.Replace("$LABEL_WORKPHONE_VALUE$", System.Net.WebUtility.HtmlEncode(employee.WorkPhoneNumber));
                content = content.Replace("$LABEL_WORKEMAIL$", UserStruct_report_strWorkEmail);
                content = content.Replace("$LABEL_WORKEMAIL_VALUE$", System.Net.WebUtility.HtmlEncode(employee.Email));

                content = content.Replace("$PROFESSIONALDATA$ ", UserStruct_report_strProfessionalData);
                content = content.Replace("$LABEL_INTERNALCATEGORY$", UserStruct_report_strInternalCategory);
                content = content.Replace("$LABEL_INTERNALCATEGORY_VALUE$", System.Net.WebUtility.HtmlEncode(employee.Type != null ? employee.Type.Name : ""));
                content = content.Replace("$LABEL_COSTCENTER$", UserStruct_report_strCostCenter);
                content = content.Replace("$LABEL_COSTCENTER_VALUE$", System.Net.WebUtility.HtmlEncode(employee.CostCenter != null ? employee.CostCenter.Name : ""));

                // An empty photoPath means no photo, or one that could not be decoded, so the
                // fallback image from the application folder takes its place.
                if (photoPath != "")
                {
                    content = content.Replace("$PHOTOPATH$", photoPath);
                }
                else
                {
                    content = content.Replace("$PHOTOPATH$", Application.StartupPath + @"\html\project\00000000.jpg");
                }

                // Each system option enables its row only when its value equals "Y". Research
                // office, director and dean rows depend on the first three, and actions and
                // efforts rows on the last two.
                bool officeAuthorization = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                bool directorAuthorization = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                bool deanAuthorization = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                bool actionsoption = new Gen_SystemOptionDao().EqualValue("WEB_MOD_PROJECTACTIONS", "Y");
                bool effortsOption = new Gen_SystemOptionDao().EqualValue("WEB_MOD_SHOWEFFORTS", "Y");

                // table privileges
                string table = "<table  border='1' bordercolor='#003366' rules='none' cellspacing='0' cellpadding='4' style='width:94%; border-collapse:collapse'><tr><td class='tableHeader' colspan='2' style='text-align:left;'> $PRIVILEGESINFO$ </td></tr> ";

                // The two sub-tables, O+RH and projects, each open their own table element and are
                // closed by tr_end.
                string tdOandHR = "<table  border='1' bordercolor='#003366' rules='none' cellspacing='0' cellpadding='4' style='width:94%; border-collapse:collapse'><td class='tableSubHeader' colspan='2' style='text-align:left;'> $LABEL_O+RH$ </td>";

                string tr_CV = "<tr><td style='width:20px'><img alt='' src='$IMGCVPATH$'> </td><td>$LABEL_CV_VALUE$</td></tr>";

                string tr_EMPDIRECTORY = "<tr><td style='width:20px'><img alt='' src='$IMGEMPDIRECTORYPATH$'> </td><td>$LABEL_EMPDIRECTORY_VALUE$</td></tr>";

                string tr_ORGCHART = "<tr><td style='width:20px'><img alt='' src='$IMGORGCHARTPATH$'></td><td>$LABEL_ORGCHART_VALUE$</td></tr>";

                string tr_end = "</table>";

                string tdProjects = "<table  border='1' bordercolor='#003366' rules='none' cellspacing='0' cellpadding='4' style='width:94%; border-collapse:collapse'> <td class='tableSubHeader' colspan='2' style='text-align:left;'>$LABEL_PROJECTS$</td>";

                string tr_UserRoles = "<tr><td colspan='2'><b>Roles de usuario</b></td></tr>";

                string tr_Basic = "<tr><td style='width:20px'><img alt='' src='$IMGBASICPATH$'></td><td>$LABEL_BASIC_VALUE$</td></tr>";
                string tr_Advanced = "<tr><td style='width:20px'><img alt='' src='$IMGADVANCEDPATH$'></td><td>$LABEL_ADVANCED_VALUE$</td></tr>";
                string tr_Administrator = "<tr><td style='width:20px'><img alt='' src='$IMGADMINISTRATORPATH$'></td><td>$LABEL_ADMINISTRATOR_VALUE$</td></tr>";

                string tr_ResearchOffice = "<tr><td style='width:20px'><img alt='' src='$IMGRESEARCHOFFICEPATH$'></td><td>$LABEL_RESEARCHOFFICE_VALUE$</td></tr>";
                string tr_Director = "<tr><td style='width:20px'><img alt='' src='$IMGDIRECTORPATH$'></td><td>$LABEL_DIRECTOR_VALUE$</td></tr>";

                string tr_Dean = "<tr><td style='width:20px'><img alt='' src='$IMGDEANPATH$'></td><td>$LABEL_DEAN_VALUE$</td></tr>";
                string tr_ProjectModules = "<tr><td colspan='2'><b>Módulos de proyectos</b></td></tr>";

                string tr_Efforts = "<tr><td style='width:20px'><img alt='' src='$IMGEFFORTSPATH$'></td><td>$LABEL_EFFORTS_VALUE$</td></tr>";
                string tr_Actions = "<tr><td style='width:20px'><img alt='' src='$IMGACTIONSPATH$'></td><td>$LABEL_ACTIONS_VALUE$</td></tr>";
                string tr_Budget = "<tr><td style='width:20px'><img alt='' src='$IMGBUDGETPATH$'></td><td>$LABEL_BUDGET_VALUE$</td></tr>";

                string tr_Documents = "<tr><td style='width:20px'><img alt='' src='$IMGDOCUMENTSPATH$'></td><td>$LABEL_DOCUMENTS_VALUE$</td></tr>";

                string tr_Organization = "<tr><td style='width:20px'><img alt='' src='$IMGORGANIZATIONPATH$'></td><td>$LABEL_ORGANIZATION_VALUE$</td></tr>";

                string tr_Proposals = "<tr><td style='width:20px'><img alt='' src='$IMGPROPOSALSPATH$'></td><td>$LABEL_PROPOSALS_VALUE$</td></tr>";

                string privilegeSection = "";
                // Fixed order: the privileges header, the O+RH sub-table with CV, directory and
                // org chart, then the projects sub-table opening with administrator, the roles
                // heading and basic.
                privilegeSection = table + tdOandHR + tr_CV + tr_EMPDIRECTORY + tr_ORGCHART + tr_end + tdProjects + tr_Administrator + tr_UserRoles + tr_Basic;

                // Optional rows are appended only when their option is on. For example, with only
                // the dean option on, the roles part reads basic then dean.
                if (officeAuthorization)
                    privilegeSection += tr_ResearchOffice;
                if (directorAuthorization)
                    privilegeSection += tr_Director;
                if (deanAuthorization)
                    privilegeSection += tr_Dean;

                privilegeSection += tr_ProjectModules;
                if (actionsoption)
                    privilegeSection += tr_Actions;
                if (effortsOption)
                    privilegeSection += tr_Efforts;

                privilegeSection = privilegeSection + tr_Budget + tr_Documents + tr_Organization + tr_Advanced + tr_Proposals;
                // Two closings are appended, one for the projects sub-table and one for the outer
                // privileges table.
                privilegeSection = privilegeSection + tr_end + tr_end;

                // Labels are filled in before the icon paths. A placeholder whose row was left out
                // has no match, so its Replace does nothing.
                privilegeSection = privilegeSection.Replace("$PRIVILEGESINFO$", UsertStruct_report_strPrivileges);
                privilegeSection = privilegeSection.Replace("$LABEL_O+RH$", "O+RH");
                privilegeSection = privilegeSection.Replace("$LABEL_PROJECTS$", "PROYECTOS");
                privilegeSection = privilegeSection.Replace("$LABEL_BASIC_VALUE$", UserStruct_lbl_lblProjectBasic);
                privilegeSection = privilegeSection.Replace("$LABEL_ADVANCED_VALUE$", UserStruct_lbl_lblProjectAdvanced);
                privilegeSection = privilegeSection.Replace("$LABEL_ADMINISTRATOR_VALUE$", UserStruct_lbl_lblProjectAdmin);
                privilegeSection = privilegeSection.Replace("$LABEL_RESEARCHOFFICE_VALUE$", UserStruct_lbl_lblResearchOfficeApproval);
                privilegeSection = privilegeSection.Replace("$LABEL_DIRECTOR_VALUE$", UserStruct_lbl_lblCenterDirectorApproval);
                privilegeSection = privilegeSection.Replace("$LABEL_DEAN_VALUE$", UserStruct_lbl_lblDeanApproval);
                privilegeSection = privilegeSection.Replace("$LABEL_CV_VALUE$", UserStruct_lbl_lblCurriculum);
                privilegeSection = privilegeSection.Replace("$LABEL_EMPDIRECTORY_VALUE$", UserStruct_lbl_lblEmployeeDirectory);
                privilegeSection = privilegeSection.Replace("$LABEL_ORGCHART_VALUE$", UserStruct_lbl_lblOrgChart);
                privilegeSection = privilegeSection.Replace("$LABEL_EFFORTS_VALUE$", UserStruct_lbl_lblEfforts);
                privilegeSection = privilegeSection.Replace("$LABEL_ACTIONS_VALUE$", UserStruct_lbl_lblActions);
                privilegeSection = privilegeSection.Replace("$LABEL_BUDGET_VALUE$", UserStruct_lbl_lblBudget);
                privilegeSection = privilegeSection.Replace("$LABEL_DOCUMENTS_VALUE$", UserStruct_lbl_lblProjectDocuments);
                privilegeSection = privilegeSection.Replace("$LABEL_ORGANIZATION_VALUE$", UserStruct_lbl_lblOrganizationProjects);
                privilegeSection = privilegeSection.Replace("$LABEL_PROPOSALS_VALUE$", UserStruct_lbl_lblProposals);

                // Fetches the user's privilege assignments once, and every icon check below
                // searches this list in memory.
                List<R_Gen_User_Privilege> privilegesFromUser = new R_Gen_User_PrivilegeDao().GetPrivilegesByUser(userID);


                // Each check shows accept.gif when the user holds the named privilege and
                // exclamation.gif otherwise. For example, holding COM_PROJECTS_ADMIN gives the
                // administrator row the accept icon. The predicate also requires priv.User.ID to
                // equal userID.
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "COM_PROJECTS_ADMIN"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGADMINISTRATORPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGADMINISTRATORPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                // The advanced row follows WEB_PRJCOMPANYPROJECTSADV, and the blocks after it map
                // one privilege name to one icon placeholder each, in the same way.
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJCOMPANYPROJECTSADV"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGADVANCEDPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGADVANCEDPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJMYPROJECTS"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGBASICPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGBASICPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJCENTERDIRECTORAPPROVAL"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGDIRECTORPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGDIRECTORPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJPROJECTAPPROVAL"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGDEANPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGDEANPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJRESEARCHOFFICEAPPROVAL"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGRESEARCHOFFICEPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGRESEARCHOFFICEPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_EMPLOYEE_PERSONALDATA"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGCVPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGCVPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_EMPLOYEE_EMPLOYEEDIRECTORY"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGEMPDIRECTORYPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGEMPDIRECTORYPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_ORGCHART"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGORGCHARTPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGORGCHARTPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJWORKTIME"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGEFFORTSPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGEFFORTSPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJACTIONS"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGACTIONSPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGACTIONSPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJBUDGET"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGBUDGETPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGBUDGETPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJDOCUMENTS"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGDOCUMENTSPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGDOCUMENTSPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJORGANIZATIONPROJECTS"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGORGANIZATIONPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGORGANIZATIONPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }
                if (privilegesFromUser.Find(delegate(R_Gen_User_Privilege priv) { return priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJPROPOSALS"; }) != null)
                {
                    privilegeSection = privilegeSection.Replace("$IMGPROPOSALSPATH$", Application.StartupPath + @"\html\project\include\accept.gif");
                }
                else
                {
                    privilegeSection = privilegeSection.Replace("$IMGPROPOSALSPATH$", Application.StartupPath + @"\html\project\include\exclamation.gif");
                }

                // The finished table replaces $PRIVILEGES_TABLE$ in the template, and the string
                // is returned while the session is still open.
                content = content.Replace("$PRIVILEGES_TABLE$", privilegeSection);
                return content;

            }
        }


        /// <summary>
        /// Finds the next tree node whose text contains the search box text, ignoring case and
        /// acute accents, and continues from just after the previous match. Each call selects and
        /// reveals one match. Once none remain, it reports that and starts again from the top on
        /// the next call.
        /// </summary>
        private void SearchUser()
        {
            // The text is lowercased and trimmed, so blank or space-only input only shows the
            // enter-text message.
            string textToSearch = ((TextBoxTool)this.ultraToolbarsManager1.Tools["tbSearch"]).Text.ToLower().Trim();
            if (textToSearch == "")
            {
                NeoMessage.ShowInfo(Program.AppName, UserStruct_str_strEnterTextToSearch);
                return;
            }

            // Sin acentos
            textToSearch = this.replace_a_Accents.Replace(textToSearch, "a");
            // Both the query and every node text go through the same lowercase and accent mapping,
            // so "JOSÉ" finds a node "Jose".
            textToSearch = this.replace_e_Accents.Replace(textToSearch, "e");
            textToSearch = this.replace_i_Accents.Replace(textToSearch, "i");
            textToSearch = this.replace_o_Accents.Replace(textToSearch, "o");
            textToSearch = this.replace_u_Accents.Replace(textToSearch, "u");


            // Shows the wait cursor until the matching DecWaitCursor at the end.
            Program.IncWaitCursor();

            // Recuperar todos los nodos
            this._nodesList = new List<UltraTreeNode>();
            // A pre-order walk, each root followed by its subtree through AddRecursive, gives the
            // order in which matches are visited.
            foreach (UltraTreeNode node1 in neoUltraExplorer1.explorerTree.RootNodes)
            {
                this._nodesList.Add(node1);
                AddRecursive(node1.Nodes);
            }


            // Buscar desde el último que se encontró
            bool encontrado = false;
            // Starts at the saved index. For example, with matches at list positions 3 and 7, the
            // first call selects 3 and saves 4, the second selects 7 and saves 8, and the third
            // finds nothing.
            for (int i = this._indexLastFinded; i < this._nodesList.Count; i++)
            {
                UltraTreeNode node = this._nodesList[i];
                string nodeText = node.Text.ToLower();
                nodeText = this.replace_a_Accents.Replace(nodeText, "a");
                nodeText = this.replace_e_Accents.Replace(nodeText, "e");
                nodeText = this.replace_i_Accents.Replace(nodeText, "i");
                nodeText = this.replace_o_Accents.Replace(nodeText, "o");
                nodeText = this.replace_u_Accents.Replace(nodeText, "u");

                // Contains does a substring test, so "an" matches both "Ana" and "Juan".
                if (nodeText.Contains(textToSearch))
                {
                    this.neoUltraExplorer1.explorerTree.SelectedNodes.Clear();
                    node.Selected = true;
                    // Only the parent and grandparent are expanded. BringIntoView then scrolls the
                    // selected node into the visible area.
                    if (node.Parent != null)
                    {
                        node.Parent.Expanded = true;
                        if (node.Parent.Parent != null)
                            node.Parent.Parent.Expanded = true;
                    }
                    // Saving i + 1 makes the next call begin after this match rather than finding
                    // it again.
                    this._indexLastFinded = i + 1;
                    node.BringIntoView();
                    encontrado = true;
                    break;
                }
            }

            // Aviso si no se ha encontrado o ya no hay mas
            if (!encontrado && this._indexLastFinded == 0)
            {
                // Nothing was found from the first node, so no node in the tree matches.
                NeoMessage.ShowInfo(Program.AppName, UserStruct_str_strNoMatchesFound);
                this._indexLastFinded = 0;
            }
            else if (!encontrado)
            {
                // Earlier matches existed, but none remain after the saved position. Resetting to
                // 0 makes the next search start from the top again.
                NeoMessage.ShowInfo(Program.AppName, UserStruct_str_strNoMoreMatchesFound);
                this._indexLastFinded = 0;
            }

            // Restores the cursor on every path that got past the empty-text check.
            Program.DecWaitCursor();

        }

        /// <summary>
        /// Appends each node and then its subtree to _nodesList, in depth-first pre-order.
        /// </summary>
        private void AddRecursive(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                this._nodesList.Add(node);
                AddRecursive(node.Nodes);
            }
        }


        /// <summary>
        /// Resets the search position so the next search starts from the first node.
        /// </summary>
        private void tbSearch_TextChanged(object sender, EventArgs e)
        {
            this._indexLastFinded = 0;
        }

        /// <summary>
        /// Enter (key value 13) runs the search, the same as ultraToolbarsManager1_ToolKeyDown.
        /// </summary>
        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == 13) // Intro
            {
                SearchUser();
            }
        }
    }
}
