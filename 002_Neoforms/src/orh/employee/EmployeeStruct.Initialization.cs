/*
 * Builds the employee explorer window for one employee status letter and fills its tree, toolbar
 * and per-user hidden-column settings. The status constructor first creates the designer controls,
 * then loads every caption string from the "labels" resources into fields. It then counts the
 * employees with that status and, by status letter, sets the window icon, a single root node
 * captioned with the count, and which status-change, delete and new buttons show. Next it reads
 * the user's two stored hidden-column lists, creating empty settings rows when none is found. Last
 * it expands and selects the root node, reporting progress to Program's progress bar between
 * steps.
 */
namespace Neo.forms.orh.employee
{
    using integradbaccess.DataAccess;
    using integradbaccess.Domain;
    using IntegraDBAccess.Core;
    using global::Infragistics.Win;
    using global::Infragistics.Win.UltraWinChart;
    using global::Infragistics.Win.UltraWinToolbars;
    using global::Infragistics.Win.UltraWinTree;
    using global::ZalnoTra;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;

    public partial class EmployeeStruct : Form
    {
        /// <summary>
        /// Status letter that drives the constructor's branches and the employee count; 'A' stays
        /// in place only when the parameterless constructor is used, and that constructor runs none
        /// of the setup below.
        /// </summary>
        private char _selectedStatus = 'A';
        /// <summary>
        /// Column keys to hide in the job-data grid, filled by InitializeColumnChooserColumnsFromDB
        /// from the "EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA" option; entries are only appended, never
        /// cleared, in this file.
        /// </summary>
        private List<string> _grid_JOBDATA_Hidden_Columns = new List<string>();
        /// <summary>
        /// Column keys to hide in the general-data grid, filled in the same way from the
        /// "EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA" option.
        /// </summary>
        private List<string> _grid_GENERALDATA_Hidden_Columns = new List<string>();

        // methods

        public EmployeeStruct() { }

        /// <summary>
        /// Sets up the window for the given status letter; the steps run in order because later
        /// steps read controls and caption fields created by earlier ones.
        /// </summary>
        public EmployeeStruct(char newStatus)
        {                     
            // Stored before anything else, since the employee count and every branch below read
            // the field rather than the parameter.
            this._selectedStatus = newStatus;
            // Progress values climb from 0.2 to 1.0 as setup advances, so a caller's progress
            // display moves in step with the constructor.
            Program.SetProgressBarValue(0.2);
            // Creates employeeExplorer, explorerToolbar and the other controls; every line below
            // that touches them must stay after this call.
            this.InitializeComponent();
            Program.SetProgressBarValue(0.4);
            // Fills the caption fields, including the five root-node captions read in the status
            // branches, so it has to run before those branches.
            this.InitializeLabels();
            Program.SetProgressBarValue(0.5);
            this.LoadI18N();
            this.employeeExplorer.explorerGrid.AutoResizeColumns = false;            
            Program.SetProgressBarValue(0.6);            
            this.LoadViewsList();
            Program.SetProgressBarValue(0.7);           
            // The tree allows extended selection but uses single selection behaviour; both
            // settings are applied before the root node is built and selected.
            this.employeeExplorer.explorerTree.SelectionType = SelectType.Extended;
            this.employeeExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.Single;
            int numEmployees = 0;
            // The count is shown in brackets after the root caption; for example, 12 employees
            // with the chosen status gives the caption text followed by " (12)".
            numEmployees = this.getNumEmployeesByStatus(this._selectedStatus);
            // Each recognised letter sets the icon, rebuilds the root node and picks toolbar
            // buttons; a letter other than A, H, P, X or Y matches no branch, leaving the tree's
            // root nodes and the toolbar as they were when the lines after this chain read
            // RootNodes[0].
            if (this._selectedStatus == 'A')
            {
                // Status 'A' uses the green icon; only the button for status H is shown among the
                // status-change buttons, delete is hidden and the new button keeps its designer
                // setting.
                base.Icon = Properties.Resources._16_FOLDER_USER_GREEN_ICO;
                this.employeeExplorer.explorerTree.RootNodes.Clear();
                // Clearing first leaves exactly one root node, which the rest of the constructor
                // reaches as RootNodes[0]; the same TAG_ROOT value serves as both node key and
                // Tag.
                this.employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, this.EmployeeStruct_lbl_lblActualEmployees + " (" + numEmployees + ")").Tag = TAG_ROOT;
                this.employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_GREEN);
                // Toolbar tools are looked up by key string, so these keys must match the keys
                // given to the tools in the designer.
                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
            }
            else if (this._selectedStatus == 'H')
            {
                // Status 'H' uses the red icon; the status A change and delete buttons are shown
                // and the new button is hidden.
                base.Icon = Properties.Resources._16_FOLDER_USER_RED_ICO;
                this.employeeExplorer.explorerTree.RootNodes.Clear();
                this.employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, this.EmployeeStruct_lbl_lblHistoricalEmployees + " (" + numEmployees + ")").Tag = TAG_ROOT;
                this.employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_RED);
                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
            }
            else if (this._selectedStatus == 'P')
            {
                // Status 'P' only rebuilds the root node with the plain folder image; the window
                // icon and every toolbar button keep whatever state they already had.
                this.employeeExplorer.explorerTree.RootNodes.Clear();
                this.employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, this.EmployeeStruct_lbl_lblPotentialEmployees + " (" + numEmployees + ")").Tag = TAG_ROOT;
                this.employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER);
            }
            else if (this._selectedStatus == 'X')
            {
                // Status 'X' uses the blue icon; the status A and status Y change buttons are
                // shown and delete is hidden, while the new button is left unchanged.
                base.Icon = Properties.Resources._16_FOLDER_USER_BLUE_ICO;
                this.employeeExplorer.explorerTree.RootNodes.Clear();
                this.employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, this.EmployeeStruct_lbl_lblExternalEmployees + " (" + numEmployees + ")").Tag = TAG_ROOT;
                this.employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_BLUE);
                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
            }
            else if (this._selectedStatus == 'Y')
            {
                // Status 'Y' uses the orange icon; only the status X change button and delete are
                // shown, and the new button is hidden.
                base.Icon = Properties.Resources._16_FOLDER_USER_ORANGE_ICO;
                this.employeeExplorer.explorerTree.RootNodes.Clear();
                this.employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, this.EmployeeStruct_lbl_lblExternalHistoricalEmployees + " (" + numEmployees + ")").Tag = TAG_ROOT;
                this.employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(Properties.Resources._16_FOLDER_USER_ORANGE);
                this.explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                this.explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                this.explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
            }
            // Styling is applied to whichever node sits at index 0, which after any matched branch
            // is the single root just added.
            this.employeeExplorer.explorerTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            this.employeeExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;
            // The stored hidden-column lists are loaded before the root node is expanded below.
            this.InitializeColumnChooserColumnsFromDB();
            // ExpandTreeNode is given the root node first, and only afterwards are the node's
            // Expanded and Selected flags set.
            this.ExpandTreeNode(this.employeeExplorer.explorerTree.RootNodes[0]);
            this.employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
            this.employeeExplorer.explorerTree.RootNodes[0].Selected = true;
            // Two updates back to back move the progress straight to completion once the tree is
            // ready.
            Program.SetProgressBarValue(0.9);
            Program.SetProgressBarValue(1.0);
            // The explorer's filter tab is hidden for every status.
            this.employeeExplorer.FilterTabVisible = false;
        }

        /// <summary>
        /// Reads the current user's two hidden-column options by user and option name and splits
        /// each stored value on ';' into the matching list. An option counts as found only when
        /// exactly one row matches; with zero matches, and equally with two or more, a new row with
        /// an empty value is inserted and the list is left unchanged for this run. For example, a
        /// stored value of "CODE;CITY" adds the two entries "CODE" and "CITY"; a trailing semicolon
        /// would add a further empty entry.
        /// </summary>
        private void InitializeColumnChooserColumnsFromDB()
        {
            // Both lookups and any inserts happen inside this using block, so all of them run
            // before the session is disposed at its end.
            using (NHSession session = new NHSession())
            {
                // The dictionary keys "User" and "Name" are the property names ListByProperties
                // filters on; the value for "User" is taken from the logged-in user held by
                // Program.
                Dictionary<string, object> hql_parameters_orig = new Dictionary<string, object>();
                hql_parameters_orig.Add("User", Program.User.User);
                hql_parameters_orig.Add("Name", "EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA");
                List<Gen_ConfigOption> items = new Gen_ConfigOptionDao().ListByProperties(hql_parameters_orig);
                Dictionary<string, object> hql_parameters_orig2 = new Dictionary<string, object>();
                hql_parameters_orig2.Add("User", Program.User.User);
                hql_parameters_orig2.Add("Name", "EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA");
                // Both lists are fetched before either result is handled, so an insert made for
                // the first option does not come before the second query.
                List<Gen_ConfigOption> items2 = new Gen_ConfigOptionDao().ListByProperties(hql_parameters_orig2);
                // Only a single match is used; duplicates fall to the else branch rather than
                // being merged.
                if (items.Count == 1)
                {
                    // Split keeps the stored order and any empty pieces, and each piece is
                    // appended to the list as it stands, without trimming.
                    string[] temp = items[0].Value.Split(';');
                    foreach (string temp2 in temp)
                    {
                        this._grid_GENERALDATA_Hidden_Columns.Add(temp2);
                    }
                }
                else
                {
                    // The new row stores an empty value under the same user and name the query
                    // used, so the same query finds it later.
                    Gen_ConfigOption item = new Gen_ConfigOption();
                    item.User = Program.User.User;
                    item.Value = "";
                    item.Name = "EMPLOYEESTRUCT_HIDDENCOLUMNS_GENERALDATA";
                    new Gen_ConfigOptionDao().Insert(item);
                }
                // Same rule as for the general-data option: exactly one match is read and any
                // other count inserts a fresh empty row.
                if (items2.Count == 1)
                {
                    string[] temp = items2[0].Value.Split(';');
                    foreach (string temp2 in temp)
                    {
                        this._grid_JOBDATA_Hidden_Columns.Add(temp2);
                    }
                }
                else
                {
                    Gen_ConfigOption item = new Gen_ConfigOption();
                    item.User = Program.User.User;
                    item.Value = "";
                    item.Name = "EMPLOYEESTRUCT_HIDDENCOLUMNS_JOBDATA";
                    new Gen_ConfigOptionDao().Insert(item);
                }
            }
        }

        /// <summary>
        /// Handles clicks on the explorer's ToolStrip by comparing the clicked item's Tag with the
        /// toolbar tag fields; every recognised tag returns at once and any other tag reaches the
        /// end of the method, so no branch here carries out an action.
        /// </summary>
        private void employeeExplorerToolBar_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The cast needs Tag to be a string or null; a null Tag matches no branch, since no
            // tag field is compared against null here.
            string selectedTag = (string)e.ClickedItem.Tag;
            // The == operator on strings compares text, so each tag field only has to hold the
            // same characters as the item's Tag.
            if (selectedTag == this.TOOLBAR_TAG_NEW)
            {
                return;
            }
            else if (selectedTag == this.TOOLBAR_TAG_DELETE)
            {
                return;
            }
            else if (selectedTag == this.TOOLBAR_TAG_MAIL_PERSONAL)
            {
                return;
            }
            else if (selectedTag == this.TOOLBAR_TAG_MAIL_WORK)
            {
                return;
            }
            else if (selectedTag == this.TOOLBAR_TAG_CHECKDATA)
            {
                return;
            }
        }

        /// <summary>
        /// Loads every caption, tooltip, message, grid column title and report label from the
        /// "labels" resources into fields of the form; each field is looked up by a resource key
        /// spelled exactly like the field's own name.
        /// </summary>
        private void InitializeLabels()
        {
            // The resource manager is kept in the rm field; Assembly.Load with the name "labels"
            // locates the resource assembly, and an exception there stops the constructor before
            // any caption is set.
            this.rm = new ResourceManager("labels", Assembly.Load("labels"));

            if (this.rm != null)
            {
                // ResourceManager.GetString returns null for a key it cannot find, so a missing
                // resource leaves that field null rather than failing; adding a new caption needs
                // both a field and a resource entry with the same name.
                this.EmployeeStruct_explorerToolbar_btnNew_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnNew_Caption");
                this.EmployeeStruct_explorerToolbar_btnItemActions_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnItemActions_Caption");
                this.EmployeeStruct_explorerToolbar_btnDelete_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnDelete_Caption");
                this.EmployeeStruct_explorerToolbar_btnEdit_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnEdit_Caption");
                this.EmployeeStruct_explorerToolbar_btnSendMail_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnSendMail_Caption");
                this.EmployeeStruct_explorerToolbar_btnPersonalMail_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnPersonalMail_Caption");
                this.EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption");
                this.EmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption");
                // The five status-change button captions are loaded here whatever the current
                // status is, since the constructor only toggles the buttons' visibility and never
                // rebuilds them.
                this.EmployeeStruct_explorerToolbar_btnChangeStatusA_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatusA_Caption");
                this.EmployeeStruct_explorerToolbar_btnChangeStatusH_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatusH_Caption");
                this.EmployeeStruct_explorerToolbar_btnChangeStatusP_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatusP_Caption");
                this.EmployeeStruct_explorerToolbar_btnChangeStatusX_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatusX_Caption");
                this.EmployeeStruct_explorerToolbar_btnChangeStatusY_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatusY_Caption");
                this.EmployeeStruct_explorerToolbar_btnNew_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnNew_ToolTip");
                this.EmployeeStruct_explorerToolbar_btnDelete_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnDelete_ToolTip");
                this.EmployeeStruct_explorerToolbar_btnEdit_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnEdit_ToolTip");
                this.EmployeeStruct_explorerToolbar_btnMail_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnMail_ToolTip");
                this.EmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip");
                this.EmployeeStruct_explorerToolbar_lblViews_Caption = this.rm.GetString("EmployeeStruct_explorerToolbar_lblViews_Caption");
                // These three options are read by index from the resources, so their order in the
                // resource file decides what each one holds.
                this.EmployeeStruct_comboList_option0 = this.rm.GetString("EmployeeStruct_comboList_option0");
                this.EmployeeStruct_comboList_option1 = this.rm.GetString("EmployeeStruct_comboList_option1");
                this.EmployeeStruct_comboList_option2 = this.rm.GetString("EmployeeStruct_comboList_option2");
                // The message strings loaded from here on are only stored; none of them is shown
                // anywhere within this file.
                this.EmployeeStruct_explorerToolbar_MessageNoItemsSelected = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageNoItemsSelected");
                this.EmployeeStruct_explorerToolbar_MessageSuccessfulOperation = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageSuccessfulOperation");
                this.EmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete");
                this.EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete");
                this.EmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms = this.rm.GetString("EmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms");
                this.EmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus");
                this.EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus");
                this.EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs");
                this.EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromDevelopmentPlans = this.rm.GetString("EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromDevelopmentPlans");
                // These five captions feed the root node in the constructor, one per status
                // letter; a null caption leaves just the count, such as " (12)", as the node text.
                this.EmployeeStruct_lbl_lblActualEmployees = this.rm.GetString("EmployeeStruct_lbl_lblActualEmployees");
                this.EmployeeStruct_lbl_lblHistoricalEmployees = this.rm.GetString("EmployeeStruct_lbl_lblHistoricalEmployees");
                this.EmployeeStruct_lbl_lblExternalEmployees = this.rm.GetString("EmployeeStruct_lbl_lblExternalEmployees");
                this.EmployeeStruct_lbl_lblExternalHistoricalEmployees = this.rm.GetString("EmployeeStruct_lbl_lblExternalHistoricalEmployees");
                this.EmployeeStruct_lbl_lblPotentialEmployees = this.rm.GetString("EmployeeStruct_lbl_lblPotentialEmployees");
                this.EmployeeStruct_contextMenu_btnShowJob = this.rm.GetString("EmployeeStruct_contextMenu_btnShowJob");
                // Grid column titles are numbered 0 to 9 and then named ones follow; each is a
                // separate field that must exist on the form for these assignments to compile.
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_5 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_5");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_9 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_9");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_JOBENDDATE = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_JOBENDDATE");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_Extension = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_Extension");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnHealthID = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnHealthID");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnGender = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnGender");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnCivilStatus = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnCivilStatus");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac1 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac1");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac2 = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac2");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnAddress = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnAddress");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnCity = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnCity");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnRegion = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnRegion");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnPostalCode = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnPostalCode");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalEmail = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalEmail");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalPhone = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalPhone");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalMobile = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalMobile");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnLevel = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnLevel");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnContractType = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnContractType");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnGroup = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnGroup");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfCat = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfCat");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfGroup = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfGroup");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnWorkSubdivision = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnWorkSubdivision");
                this.EmployeeStruct_neoDG_neoUltraGrid1_lblMale = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_lblMale");
                this.EmployeeStruct_neoDG_neoUltraGrid1_lblFemale = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_lblFemale");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfFax = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfFax");
                // Report labels are loaded along with the grid titles, so every string is in place
                // before any later use of the form.
                this.EmployeeStruct_report_strGeneralInfo = this.rm.GetString("EmployeeStruct_report_strGeneralInfo");
                this.EmployeeStruct_report_strName = this.rm.GetString("EmployeeStruct_report_strName");
                this.EmployeeStruct_report_strSurname = this.rm.GetString("EmployeeStruct_report_strSurname");
                this.EmployeeStruct_report_strCode = this.rm.GetString("EmployeeStruct_report_strCode");
                this.EmployeeStruct_report_strWorkCenter = this.rm.GetString("EmployeeStruct_report_strWorkCenter");
                this.EmployeeStruct_report_strBirthDate = this.rm.GetString("EmployeeStruct_report_strBirthDate");
                this.EmployeeStruct_report_strCardID = this.rm.GetString("EmployeeStruct_report_strCardID");
                this.EmployeeStruct_report_strProfessionalContact = this.rm.GetString("EmployeeStruct_report_strProfessionalContact");
                this.EmployeeStruct_report_strWorkPhone = this.rm.GetString("EmployeeStruct_report_strWorkPhone");
                this.EmployeeStruct_report_strExtension = this.rm.GetString("EmployeeStruct_report_strExtension");
                this.EmployeeStruct_report_strWorkMobile = this.rm.GetString("EmployeeStruct_report_strWorkMobile");
                this.EmployeeStruct_report_strFax = this.rm.GetString("EmployeeStruct_report_strFax");
                this.EmployeeStruct_report_strWorkEmail = this.rm.GetString("EmployeeStruct_report_strWorkEmail");
                this.EmployeeStruct_report_strPersonalContact = this.rm.GetString("EmployeeStruct_report_strPersonalContact");
                this.EmployeeStruct_report_strPersonalPhone = this.rm.GetString("EmployeeStruct_report_strPersonalPhone");
                this.EmployeeStruct_report_strPersonalMobile = this.rm.GetString("EmployeeStruct_report_strPersonalMobile");
                this.EmployeeStruct_report_strPersonalEmail = this.rm.GetString("EmployeeStruct_report_strPersonalEmail");
                this.EmployeeStruct_report_strProfessionalData = this.rm.GetString("EmployeeStruct_report_strProfessionalData");
                this.EmployeeStruct_report_strInternalCategory = this.rm.GetString("EmployeeStruct_report_strInternalCategory");
                this.EmployeeStruct_report_strCostCenter = this.rm.GetString("EmployeeStruct_report_strCostCenter");
                this.EmployeeStruct_report_strLevel = this.rm.GetString("EmployeeStruct_report_strLevel");
                this.EmployeeStruct_report_strContribution = this.rm.GetString("EmployeeStruct_report_strContribution");
                this.EmployeeStruct_report_strProfCat = this.rm.GetString("EmployeeStruct_report_strProfCat");
                this.EmployeeStruct_report_strProfGroup = this.rm.GetString("EmployeeStruct_report_strProfGroup");
                this.EmployeeStruct_explorerToolbar_btnImportData_ToolTip = this.rm.GetString("EmployeeStruct_explorerToolbar_btnImportData_ToolTip");
                this.EmployeeStruct_explorerToolbar_btnImportData = this.rm.GetString("EmployeeStruct_explorerToolbar_btnImportData");
                this.EmployeeStruct_str_strMaxEmployeesReached = this.rm.GetString("EmployeeStruct_str_strMaxEmployeesReached");
                this.EmployeeStruct_str_strEnterTextToSearch = this.rm.GetString("EmployeeStruct_str_strEnterTextToSearch");
                this.EmployeeStruct_str_strNoMatchesFound = this.rm.GetString("EmployeeStruct_str_strNoMatchesFound");
                this.EmployeeStruct_btn_btnSearch = this.rm.GetString("EmployeeStruct_btn_btnSearch");
                this.EmployeeStruct_btn_btnSearch_ToolTip = this.rm.GetString("EmployeeStruct_btn_btnSearch_ToolTip");
                this.EmployeeStruct_str_strNoMoreMatchesFound = this.rm.GetString("EmployeeStruct_str_strNoMoreMatchesFound");
                // The resource keys keep their spelling exactly as written, including
                // "Perccentage", because each key must match the resource entry for the lookup to
                // succeed.
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicapped = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicapped");
                this.EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicappedPerccentage = this.rm.GetString("EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicappedPerccentage");
                this.EmployeeStruct_str_strFraudulentAttempt = this.rm.GetString("EmployeeStruct_str_strFraudulentAttempt");
            }
        }
    }
}
