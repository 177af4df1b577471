/*
 * Loads localized captions, tooltips, report headings, grid column titles and message texts from a
 * "labels" resource assembly into the form's string fields, then applies some of them to toolbar
 * tools, context menu items and the embedded explorer. The rest of the file handles the explorer's
 * events and keeps its grid list and structure tree in step. When rows are selected in the list,
 * the matching employees are highlighted in the tree. While that happens, the shared
 * _changingNodes flag stops the tree-selection and tree-refresh handlers from calling RefreshList.
 * LoadI18N only copies fields that InitializeLabels fills, so the labels must be loaded before
 * they are applied.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using integradbaccess;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using IntegraDBAccess.Core;
using NHibernate;
using System.Collections.Generic;
using System.Resources;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;


namespace Neo.forms.orh.project
{
    /// <summary>
    /// Form to manage company employees (Project module)
    /// </summary>
    public partial class ProjectEmployeeStruct : Form
    {
        /// <summary>
        /// Reads every localized string this form uses into its fields, one GetString call per key.
        /// Each field is named after its key, except the grid column group further down. GetString
        /// returns null for a key missing from the resources, so a missing entry leaves its field
        /// null rather than failing here.
        /// </summary>
        private void InitializeLabels()
        {
            // Assembly.Load throws FileNotFoundException if no assembly named "labels" can be
            // resolved, so a missing resource assembly fails here before any field is set.
            Assembly labelsAssembly = Assembly.Load("labels");
            // The manager is kept in the rm field rather than a local; its base name "labels" must
            // match the resource set compiled into that assembly. Otherwise the first GetString
            // call throws MissingManifestResourceException.
            rm = new ResourceManager("labels", labelsAssembly);

            if (rm != null)
            {
                // Captions for the employee status categories.
                ProjectEmployeeStruct_lbl_active = rm.GetString("ProjectEmployeeStruct_lbl_active");
                ProjectEmployeeStruct_lbl_historical = rm.GetString("ProjectEmployeeStruct_lbl_historical");
                ProjectEmployeeStruct_lbl_external = rm.GetString("ProjectEmployeeStruct_lbl_external");
                ProjectEmployeeStruct_lbl_external_historical = rm.GetString("ProjectEmployeeStruct_lbl_external_historical");
                ProjectEmployeeStruct_lbl_potential = rm.GetString("ProjectEmployeeStruct_lbl_potential");

                // Toolbar captions, including the five per-status entries A, H, P, X and Y that
                // LoadI18N applies to the change-status tools.
                ProjectEmployeeStruct_explorerToolbar_btnNewActiveEmployee_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnNewActiveEmployee_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnNewExternalEmployee_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnNewExternalEmployee_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnNew_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnNew_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnItemActions_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnItemActions_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnDelete_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnDelete_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnSendMail_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnSendMail_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatusA_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatusA_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatusH_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatusH_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatusP_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatusP_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatusX_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatusX_Caption");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatusY_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatusY_Caption");
                ProjectEmployeeStruct_explorerToolbar_lblViews_Caption = rm.GetString("ProjectEmployeeStruct_explorerToolbar_lblViews_Caption");

                // Tooltips; btnMail_ToolTip is later used for the btnSendMail tool and for the
                // send-mail context menu item.
                ProjectEmployeeStruct_explorerToolbar_btnNew_ToolTip = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnNew_ToolTip");
                ProjectEmployeeStruct_explorerToolbar_btnDelete_ToolTip = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnDelete_ToolTip");
                ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip");
                ProjectEmployeeStruct_explorerToolbar_btnMail_ToolTip = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnMail_ToolTip");
                ProjectEmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip = rm.GetString("ProjectEmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip");

                // Search box prompt and search button texts; the same tooltip is shared by the
                // search button and the search text box.
                ProjectEmployeeStruct_str_strEnterTextToSearch = rm.GetString("ProjectEmployeeStruct_str_strEnterTextToSearch");
                ProjectEmployeeStruct_btn_btnSearch = rm.GetString("ProjectEmployeeStruct_btn_btnSearch");
                ProjectEmployeeStruct_btn_btnSearch_ToolTip = rm.GetString("ProjectEmployeeStruct_btn_btnSearch_ToolTip");

                // Headings for the first HTML employee report.
                ProjectEmployeeStruct_report_strGeneralInfo = rm.GetString("ProjectEmployeeStruct_report_strGeneralInfo");
                ProjectEmployeeStruct_report_strName = rm.GetString("ProjectEmployeeStruct_report_strName");
                ProjectEmployeeStruct_report_strSurname = rm.GetString("ProjectEmployeeStruct_report_strSurname");
                ProjectEmployeeStruct_report_strCode = rm.GetString("ProjectEmployeeStruct_report_strCode");
                ProjectEmployeeStruct_report_strWorkCenter = rm.GetString("ProjectEmployeeStruct_report_strWorkCenter");
                ProjectEmployeeStruct_report_strBirthDate = rm.GetString("ProjectEmployeeStruct_report_strBirthDate");
                ProjectEmployeeStruct_report_strCardID = rm.GetString("ProjectEmployeeStruct_report_strCardID");
                ProjectEmployeeStruct_report_strProfessionalContact = rm.GetString("ProjectEmployeeStruct_report_strProfessionalContact");
                ProjectEmployeeStruct_report_strWorkPhone = rm.GetString("ProjectEmployeeStruct_report_strWorkPhone");
                ProjectEmployeeStruct_report_strWorkEmail = rm.GetString("ProjectEmployeeStruct_report_strWorkEmail");
                ProjectEmployeeStruct_report_strProfessionalData = rm.GetString("ProjectEmployeeStruct_report_strProfessionalData");
                ProjectEmployeeStruct_report_strInternalCategory = rm.GetString("ProjectEmployeeStruct_report_strInternalCategory");
                ProjectEmployeeStruct_report_strCostCenter = rm.GetString("ProjectEmployeeStruct_report_strCostCenter");

                // Headings for the second HTML report, which is only built for one specific
                // company in the double-click handler.
                ProjectEmployeeStruct_report2_AcademicTrainings = rm.GetString("ProjectEmployeeStruct_report2_AcademicTrainings");
                ProjectEmployeeStruct_report2_InterestAreas = rm.GetString("ProjectEmployeeStruct_report2_InterestAreas");
                ProjectEmployeeStruct_report2_Biography = rm.GetString("ProjectEmployeeStruct_report2_Biography");
                ProjectEmployeeStruct_report2_SelectedPublications = rm.GetString("ProjectEmployeeStruct_report2_SelectedPublications");
                ProjectEmployeeStruct_report2_Contact = rm.GetString("ProjectEmployeeStruct_report2_Contact");
                ProjectEmployeeStruct_report2_Mobile = rm.GetString("ProjectEmployeeStruct_report2_Mobile");
                ProjectEmployeeStruct_report2_Fax = rm.GetString("ProjectEmployeeStruct_report2_Fax");
                ProjectEmployeeStruct_report2_EmployeePicture = rm.GetString("ProjectEmployeeStruct_report2_EmployeePicture");

                // These fields use a neoDG_neoUltraGrid1 prefix while their resource keys use a
                // different prefix, so renaming either side breaks the lookup silently with a null
                // value.
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_0");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_1");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_2");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_3");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_4");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_6");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_7 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_7");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_8 = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnTitle_8");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnIntCat");
                // Gender display labels sit in the same group as the column titles.
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblMale = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_lblMale");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_lblFemale = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_lblFemale");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnCardID");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnBirthDate");
                ProjectEmployeeStruct_neoDG_neoUltraGrid1_ColumnGender = rm.GetString("ProjectEmployeeStruct_peldevioDG_peldevioUltraGrid1_ColumnGender");

                // Search result messages for when nothing or nothing more matches.
                ProjectEmployeeStruct_str_strNoMatchesFound = rm.GetString("ProjectEmployeeStruct_str_strNoMatchesFound");
                ProjectEmployeeStruct_str_strNoMoreMatchesFound = rm.GetString("ProjectEmployeeStruct_str_strNoMoreMatchesFound");

                // Confirmation and result messages for toolbar actions, with separate one-item and
                // several-item variants for delete and status change.
                ProjectEmployeeStruct_explorerToolbar_MessageNoItemsSelected = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageNoItemsSelected");
                ProjectEmployeeStruct_explorerToolbar_MessageSuccessfulOperation = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageSuccessfulOperation");
                ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete");
                ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete");
                ProjectEmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms = rm.GetString("ProjectEmployeeStruct_explorerToolbar_CloseOpenedEmployeeForms");
                ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus");
                ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus");
                ProjectEmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs = rm.GetString("ProjectEmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs");

                // Titles and "already opened" messages for the new-employee forms, one pair each
                // for the generic, active and external variants.
                ProjectEmployeeStruct_lbl_lblNewEmployee = rm.GetString("ProjectEmployeeStruct_lbl_lblNewEmployee");
                ProjectEmployeeStruct_str_strNewEmployeeFormAlreadyOpened = rm.GetString("ProjectEmployeeStruct_str_strNewEmployeeFormAlreadyOpened");
                ProjectEmployeeStruct_lbl_lblNewActiveEmployee = rm.GetString("ProjectEmployeeStruct_lbl_lblNewActiveEmployee");
                ProjectEmployeeStruct_lbl_lblNewExternalEmployee = rm.GetString("ProjectEmployeeStruct_lbl_lblNewExternalEmployee");
                ProjectEmployeeStruct_str_strNewEmployeeActiveFormAlreadyOpened = rm.GetString("ProjectEmployeeStruct_str_strNewEmployeeActiveFormAlreadyOpened");
                ProjectEmployeeStruct_str_strNewEmployeeExternalFormAlreadyOpened = rm.GetString("ProjectEmployeeStruct_str_strNewEmployeeExternalFormAlreadyOpened");

                // Messages for notifying about and creating a user account for an employee.
                ProjectEmployeeStruct_str_strQuestionSendToSecretarysOffice = rm.GetString("ProjectEmployeeStruct_str_strQuestionSendToSecretarysOffice");
                ProjectEmployeeStruct_str_strNotificationAlreadySent = rm.GetString("ProjectEmployeeStruct_str_strNotificationAlreadySent");

                ProjectEmployeeStruct_str_strUnableToCreateUser = rm.GetString("ProjectEmployeeStruct_str_strUnableToCreateUser");
                ProjectEmployeeStruct_str_strUserCreated = rm.GetString("ProjectEmployeeStruct_str_strUserCreated");
                ProjectEmployeeStruct_str_strErrorCreatingUser = rm.GetString("ProjectEmployeeStruct_str_strErrorCreatingUser");
                ProjectEmployeeStruct_str_strNotificationSent = rm.GetString("ProjectEmployeeStruct_str_strNotificationSent");
                ProjectEmployeeStruct_str_strErrorSendingNotification = rm.GetString("ProjectEmployeeStruct_str_strErrorSendingNotification");

                // Project stage names and column headings used when listing the projects an
                // employee is involved in, with strUnknown for a stage that has no matching text.
                ProjectEmployeeStruct_str_strProjectsInvolved = rm.GetString("ProjectEmployeeStruct_str_strProjectsInvolved");
                ProjectEmployeeStruct_str_strProposal = rm.GetString("ProjectEmployeeStruct_str_strProposal");
                ProjectEmployeeStruct_str_strPendingRevision = rm.GetString("ProjectEmployeeStruct_str_strPendingRevision");
                ProjectEmployeeStruct_str_strRevision = rm.GetString("ProjectEmployeeStruct_str_strRevision");
                ProjectEmployeeStruct_str_strPendingApproval = rm.GetString("ProjectEmployeeStruct_str_strPendingApproval");
                ProjectEmployeeStruct_str_strPendingStart = rm.GetString("ProjectEmployeeStruct_str_strPendingStart");
                ProjectEmployeeStruct_str_strExecution = rm.GetString("ProjectEmployeeStruct_str_strExecution");
                ProjectEmployeeStruct_str_strClosingRevision = rm.GetString("ProjectEmployeeStruct_str_strClosingRevision");
                ProjectEmployeeStruct_str_strClosing = rm.GetString("ProjectEmployeeStruct_str_strClosing");
                ProjectEmployeeStruct_str_strUnknown = rm.GetString("ProjectEmployeeStruct_str_strUnknown");
                ProjectEmployeeStruct_str_strCode = rm.GetString("ProjectEmployeeStruct_str_strCode");
                ProjectEmployeeStruct_str_strShortName = rm.GetString("ProjectEmployeeStruct_str_strShortName");
                ProjectEmployeeStruct_str_strState = rm.GetString("ProjectEmployeeStruct_str_strState");
                ProjectEmployeeStruct_str_strNotInvolvedInProjects = rm.GetString("ProjectEmployeeStruct_str_strNotInvolvedInProjects");
                ProjectEmployeeStruct_str_strNotifyToSecreatrysOffice = rm.GetString("ProjectEmployeeStruct_str_strNotifyToSecreatrysOffice");

                ProjectEmployeeStruct_str_strLoginAlreadyUsed = rm.GetString("ProjectEmployeeStruct_str_strLoginAlreadyUsed");

                ProjectEmployeeStruct_str_strHistorical = rm.GetString("ProjectEmployeeStruct_str_strHistorical");

                // Last key loaded, the message shown when an employee has no short CV.
                ProjectEmployeeStruct_str_strEmpDontHaveShortCV = rm.GetString("ProjectEmployeeStruct_str_strEmpDontHaveShortCV");
            }
        }

        /// <summary>
        /// Applies the strings loaded by InitializeLabels to toolbar tools, context menu items and
        /// the explorer grid. Tools are looked up by key, so each key must exist in
        /// explorerToolbar.Tools or the lookup fails at this point.
        /// </summary>
        private void LoadI18N()
        {
            // SharedProps holds the properties shared by every instance of a tool, so one
            // assignment updates the tool wherever it is placed on the toolbars.
            explorerToolbar.Tools["btnNew"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnNew_Caption;
            explorerToolbar.Tools["btnNew"].SharedProps.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnNew_ToolTip;
            explorerToolbar.Tools["btnNewActiveEmployee"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnNewActiveEmployee_Caption;
            explorerToolbar.Tools["btnNewExternalEmployee"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnNewExternalEmployee_Caption;
            explorerToolbar.Tools["btnItemActions"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnItemActions_Caption;
            explorerToolbar.Tools["btnDelete"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnDelete_Caption;
            explorerToolbar.Tools["btnDelete"].SharedProps.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnDelete_ToolTip;
            explorerToolbar.Tools["btnEdit"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption;
            explorerToolbar.Tools["btnEdit"].SharedProps.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip;
            explorerToolbar.Tools["btnSendMail"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnSendMail_Caption;
            explorerToolbar.Tools["btnSendMail"].SharedProps.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnMail_ToolTip;
            explorerToolbar.Tools["btnChangeEmployeesStatus"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption;
            explorerToolbar.Tools["btnChangeEmployeesStatus"].SharedProps.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip;
            // Each change-status sub-tool gets its own caption but no tooltip; only the parent
            // tool carries ChangeStatus_ToolTip.
            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeStatusA_Caption;
            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeStatusH_Caption;
            explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeStatusP_Caption;
            explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeStatusX_Caption;
            explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_btnChangeStatusY_Caption;

            // This caption comes from a str_ entry rather than an explorerToolbar_ entry.
            explorerToolbar.Tools["btnNotifyNewUser"].SharedProps.Caption = ProjectEmployeeStruct_str_strNotifyToSecreatrysOffice;
            explorerToolbar.Tools["lblViews"].SharedProps.Caption = ProjectEmployeeStruct_explorerToolbar_lblViews_Caption;
            // The views combo gets an empty tooltip instead of a localized one.
            explorerToolbar.Tools["cmbViews"].SharedProps.ToolTipText = "";
            explorerToolbar.Tools["btnSearch"].SharedProps.Caption = ProjectEmployeeStruct_btn_btnSearch;
            explorerToolbar.Tools["btnSearch"].SharedProps.ToolTipText = ProjectEmployeeStruct_btn_btnSearch_ToolTip;
            explorerToolbar.Tools["tbSearch"].SharedProps.ToolTipText = ProjectEmployeeStruct_btn_btnSearch_ToolTip;

            // The context menu items reuse the toolbar's edit and mail texts, so both entry points
            // read the same.
            contextMenuBtnEdit.Text = ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption;
            contextMenuBtnEdit.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip;

            contextMenuBtnSendMail.Text = ProjectEmployeeStruct_explorerToolbar_btnSendMail_Caption;
            contextMenuBtnSendMail.ToolTipText = ProjectEmployeeStruct_explorerToolbar_btnMail_ToolTip;

            // The grid's per-row view button is labelled as edit, using the same caption and
            // tooltip as the toolbar edit tool.
            employeeExplorer.explorerGrid.ButtonViewText = ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption;
            employeeExplorer.explorerGrid.ButtonViewTooltip = ProjectEmployeeStruct_explorerToolbar_btnEdit_ToolTip;

            // The explorer also uses the edit caption as the label for the edit link in its report
            // header.
            employeeExplorer.ReportHeaderEditLabel = ProjectEmployeeStruct_explorerToolbar_btnEdit_Caption;

        }

        /// <summary>
        /// Manual list refresh always rebuilds the list; unlike the tree handlers below, it does
        /// not check _changingNodes.
        /// </summary>
        private void employeeExplorer_listRefreshClicked(object sender, EventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Mirrors the list selection into the tree by clearing employee nodes and locating each
        /// selected row's employee. Both flags are raised for the whole span so that the selection
        /// changes made here do not make the tree-selection handler rebuild the list that is being
        /// clicked.
        /// </summary>
        private void employeeExplorer_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.employeeExplorer_listSelectChanged", Log.DEBUG);
            _userClickedOnList = true;
            _changingNodes = true;

            //Highlight the selected employee in the tree
            if (((UltraGrid)sender).Selected.Rows.Count == 1)
            {

                // SelectedNodes is copied into a separate list before any node is deselected, so
                // the selection collection is not changed while it is being enumerated.
                List<UltraTreeNode> lstNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
                {
                    lstNodes.Add(node);
                }
                foreach (UltraTreeNode node in lstNodes)
                {
                    // Letter and root nodes stay selected and only employee nodes are cleared.
                    // Every selected node must carry a non-null Tag, since ToString on a null Tag
                    // throws NullReferenceException.
                    if (node.Tag.ToString() != TAG_LETTER && node.Tag.ToString() != TAG_ROOT)
                    {
                        node.Selected = false;
                    }
                }

                // With exactly one selected row, only that row is used.
                UltraGridRow aRow = ((UltraGrid)sender).Selected.Rows[0];
                if (aRow.Cells != null)
                {
                    // The structure tab is brought to the front before the tree is searched, so
                    // the located node is visible.
                    employeeExplorer.SelectStructureTab();
                    // The surname is the text before the first comma of FullName; for "Smith,
                    // John" IndexOf returns 5 and Substring(0, 5) gives "Smith". A FullName
                    // without a comma gives IndexOf -1, and Substring then throws
                    // ArgumentOutOfRangeException.
                    String employeeName = aRow.Cells["FullName"].Text.Substring(0, aRow.Cells["FullName"].Text.IndexOf(","));

                    // The upper-cased first letter picks the letter group to search, "S" in the
                    // example, and EmployeeID picks the node within it. A FullName that starts
                    // with a comma yields an empty surname, and Substring(0, 1) then throws.
                    LocateEmployeeInTree(employeeName.Substring(0, 1).ToUpper(), System.Convert.ToInt32(aRow.Cells["EmployeeID"].Value));
                }
            }
            else
            {
                // Zero or several selected rows: the same clearing runs first. With no rows, the
                // loop below does nothing, so the tree is left with only letter and root nodes
                // selected.
                List<UltraTreeNode> lstNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
                {
                    lstNodes.Add(node);
                }
                foreach (UltraTreeNode node in lstNodes)
                {
                    if (node.Tag.ToString() != TAG_LETTER && node.Tag.ToString() != TAG_ROOT)
                    {
                        node.Selected = false;
                    }
                }

                // Each selected row is located in turn, so several employee nodes can end up
                // selected; the structure tab is re-selected for every row.
                foreach (UltraGridRow aRow in ((UltraGrid)sender).Selected.Rows)
                {
                    if (aRow.Cells != null)
                    {
                        employeeExplorer.SelectStructureTab();
                        String employeeName = aRow.Cells["FullName"].Text.Substring(0, aRow.Cells["FullName"].Text.IndexOf(","));

                        LocateEmployeeInTree(employeeName.Substring(0, 1).ToUpper(), System.Convert.ToInt32(aRow.Cells["EmployeeID"].Value));
                    }
                }
            }

            // The flags are lowered only after all nodes have been located, so tree selection
            // events raised during the loop skip RefreshList.
            _changingNodes = false;
            _userClickedOnList = false;
        }


        /// <summary>
        /// Opens an employee's report and card when a leaf node is double-clicked; root and letter
        /// nodes are ignored, but the wait cursor is still raised and lowered for them.
        /// </summary>
        private void employeeExplorer_treeNodeDoubleClicked(object sender, NodeEventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.employeeExplorer_treeNodeDoubleClicked", Log.DEBUG);
            UltraTreeNode aNode = e.TreeNode;
            // IncWaitCursor is paired with the DecWaitCursor at the end of the method, which runs
            // on both branches of the tag check.
            Program.IncWaitCursor();

            // Here the tag is compared with Equals on the object, while the list handler compares
            // Tag.ToString() with the same constants.
            if ((!aNode.Tag.Equals(TAG_ROOT)) && (!aNode.Tag.Equals(TAG_LETTER)))
            {
                //--Report in a new tab
                if (!employeeExplorer.ExistTab(aNode.Tag.ToString().Substring(3)))
                {
                    // Employee tags carry the ID after their first three characters; a tag such as
                    // "abc17" gives Substring(3) = "17" and ID 17. Convert.ToInt32 throws
                    // FormatException if what follows is not numeric. Reports are built only when
                    // no tab already exists for that ID text, so double-clicking an employee whose
                    // report is open does not rebuild it.
                    int loaded_ID = System.Convert.ToInt32(aNode.Tag.ToString().Substring(3));
                    // Only when Program.CompanyName equals "SYREREN" are both report tabs shown
                    // and filled. Any other company gets just the first report.
                    if (Program.CompanyName == "SYREREN")
                    {
                        //If the company is SYREREN is is neccesary to show the 2 report tabs
                        employeeExplorer.TabRightStyle = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Default;
                        // For this company the tab style is reset and both report tabs are shown
                        // before the two reports are built for the same ID.
                        employeeExplorer.ShowBothReportTabs();
                        BuildHTMLReport(loaded_ID);
                        BuildHTMLReport2(loaded_ID);
                    }
                    else
                    {
                        // For every other company only the first report tab is selected and
                        // filled.
                        employeeExplorer.SelectReportTab();
                        BuildHTMLReport(loaded_ID);
                    }
                }

                //Load employee data and open tab
                Orh_Emp_Employee loaded_employee;
                // The employee is loaded inside its own NHSession, which is disposed when the
                // using block ends, before the card is created.
                using (new NHSession())
                {
                    // The ID is parsed from the tag again here, independent of whether the report
                    // branch above ran.
                    loaded_employee = new Orh_Emp_EmployeeDao().Load(System.Convert.ToInt32(aNode.Tag.ToString().Substring(3)));
                }
                // The card is created on every double-click of an employee node, even when the
                // report tab already existed.
                CreateEmployeeCard(loaded_employee);
            }

            Program.DecWaitCursor();
        }

        /// <summary>
        /// Expansion is handed straight to ExpandTreeNode; the cancelable arguments are never used
        /// to cancel it.
        /// </summary>
        private void employeeExplorer_treeNodeExpanded(object sender, CancelableNodeEventArgs e)
        {
            ExpandTreeNode(e.TreeNode);
        }

        /// <summary>
        /// Tree selection normally refreshes the list, but not while _changingNodes is set. That
        /// happens when listSelectChanged is driving the selection, which would otherwise rebuild
        /// the list the user is clicking in.
        /// </summary>
        private void employeeExplorer_treeNodesSelected(object sender, SelectEventArgs e)
        {
            if (!_changingNodes)
            {
                RefreshList();
            }
        }

        /// <summary>
        /// The tree refresh button follows the same _changingNodes rule as a tree selection.
        /// </summary>
        private void employeeExplorer_treeRefreshClicked(object sender, System.EventArgs e)
        {
            if (!_changingNodes)
            {
                RefreshList();
            }
        }

        /// <summary>
        /// The search event passes its data through sender rather than through the event arguments.
        /// </summary>
        private void employeeExplorer_treeSearchClicked(object sender, EventArgs e)
        {
            // The cast throws InvalidCastException if sender is any type other than string; a null
            // sender simply gives null.
            string aText = (string)sender;
        }
    }

}
