/*
 * Drives the job-structure window's explorer: a text search that steps through tree nodes one
 * match per click, a rebuild of the tree for the view held in _selectedTreeView, and a refresh of
 * the grid or HTML report for the selected node. Tree nodes carry a Tag string of the form
 * id-suffix, and RefreshList chooses what to show from that suffix, so the tree builder and the
 * list refresh must agree on it. RefreshTree saves the Tags of expanded nodes before clearing the
 * tree and re-expands them afterwards, and it selects the first root when nothing is selected,
 * which gives RefreshList, called after it by LoadJobTree, a node to work from. Toolbar visibility
 * is reset on every rebuild, with the edit permission applied last. Helper methods turn DAO
 * results into string-typed DataTables with localized captions for the grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using IntegraDBAccess.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using NeoUtils;
using ZalnoTra;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using System.IO;
using System.Net;
using Neo.Properties;
using Neo.forms.orh.project;
using Neo.forms.orh.employee;
using Infragistics.Win.Misc;
using Resources = Neo.Properties.Resources;

namespace Neo.forms.orh.job
{
    public partial class JobStruct : Form
    {

        #region ButtonMethods
        /// <summary>
        /// Finds the next tree node whose text contains the search box text, comparing both after
        /// lowercasing and the five replace_*_Accents replacements, and continues from the previous
        /// hit on each click. Example: with matches at list positions 3 and 7, the first click
        /// selects 3 and stores 4, the second selects 7 and stores 8, and the third finds nothing,
        /// reports no more matches and resets to 0 so the next click starts over.
        /// </summary>
        private void explorerToolBar_buttonSearchClick()
        {
            // Lowercased to match the lowercased node text below, and trimmed so a box holding
            // only spaces counts as empty.
            string searchText = ((TextBoxTool)explorerToolbar.Tools["tbSearch"]).Text.ToLower().Trim();

            if (searchText == "")
            {
                NeoMessage.ShowInfo(Program.AppName, JobStruct_str_strEnterTextToSearch);
                return;
            }

            // The same five replacements are applied to each node's text in the loop, so both
            // sides are compared in one normalized form; changing one side without the other
            // breaks matching.
            searchText = replace_a_Accents.Replace(searchText, "a");
            searchText = replace_e_Accents.Replace(searchText, "e");
            searchText = replace_i_Accents.Replace(searchText, "i");
            searchText = replace_o_Accents.Replace(searchText, "o");
            searchText = replace_u_Accents.Replace(searchText, "u");
            
            // Paired with DecWaitCursor at the end; the empty-text return above happens before
            // this call, so it needs no decrement.
            Program.IncWaitCursor();

            // Rebuilt on every click from the current tree; root nodes themselves are not added,
            // only their descendants, so every listed node has a parent for the expansion below.
            _nodesList = new List<UltraTreeNode>();
            foreach (UltraTreeNode root in this.jobExplorer.explorerTree.RootNodes)
	        {
                foreach (UltraTreeNode item in root.Nodes)
	            {
                    _nodesList.Add(item);
                    AddRecursive(item.Nodes);
	            }
	        }

            bool blnFinded = false;
            // Starts at the position after the last hit rather than at 0, which is what makes
            // repeated clicks step forward through the matches.
            for (int i = _indexLastFinded; i < _nodesList.Count; i++)
            {
                UltraTreeNode node = _nodesList[i];

                string text = node.Text.ToLower();
                text = replace_a_Accents.Replace(text, "a");
                text = replace_e_Accents.Replace(text, "e");
                text = replace_i_Accents.Replace(text, "i");
                text = replace_o_Accents.Replace(text, "o");
                text = replace_u_Accents.Replace(text, "u");

                if (text.Contains(searchText))
                {
                    // Leaves the match as the only selected node, then opens its parent and
                    // grandparent so a node up to three levels deep becomes visible; deeper
                    // ancestors are not expanded here.
                    this.jobExplorer.explorerTree.SelectedNodes.Clear();
                    node.Selected = true;
                    node.Parent.Expanded = true;
                    if (node.Parent.Parent != null)
                    {
                        node.Parent.Parent.Expanded = true;
                    }

                    // Stores the position after the hit, so the next click begins after this node.
                    _indexLastFinded = i + 1;
                    node.BringIntoView();

                    blnFinded = true;
                    break;
                }
            }

            // A start index of 0 with no hit means the whole list was scanned without a match; a
            // nonzero index means earlier matches were found and the rest of the list holds none.
            if (!blnFinded && _indexLastFinded == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, JobStruct_str_strNoMatchesFound);
                _indexLastFinded = 0;
            }
            else if (!blnFinded)
            {
                NeoMessage.ShowInfo(Program.AppName, JobStruct_str_strNoMoreMatchesFound);
                _indexLastFinded = 0;
            }
            
            
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Appends each node and then its whole subtree, giving pre-order, so the search visits
        /// nodes in the order they appear when the tree is fully expanded.
        /// </summary>
        private void AddRecursive(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode item in nodes)
            {
                _nodesList.Add(item);
                AddRecursive(item.Nodes);
            }
        }

        #endregion

        #region Refresh Procedures
        /// <summary>
        /// Looks among the MDI parent's children for a form with the same caption; if one exists,
        /// that form's tree and list are refreshed and it is activated instead. Otherwise this form
        /// builds its own tree and then its list, in that order, because RefreshList reads the
        /// selection RefreshTree leaves. Without a parent form the lookup is skipped.
        /// </summary>
        private void LoadJobTree()
        {
            Log.Write("JobStruct.LoadJobTree", Log.DEBUG);
            string strText = this.Text;
            bool blnOpened = false;
            if (this.ParentForm != null)
            {
                foreach (Form frmChild in this.ParentForm.MdiChildren)
                {
                    if (frmChild.Text == strText)
                    {
                        ((JobStruct)frmChild).RefreshTree();
                        ((JobStruct)frmChild).RefreshList();
                        frmChild.Activate();
                        blnOpened = true;
                        break;
                    }
                }
            }
            if (!blnOpened)
            {
                this.Text = strText;
                RefreshTree();
                Program.SetProgressBarValue(0.8);
                RefreshList();
            }
            Program.SetProgressBarValue(0.8);
        }

        /// <summary>
        /// Rebuilds the tree for _selectedTreeView: 0 shows status 'A' jobs with employees plus an
        /// unassigned-employees root, 1 shows jobs with status 'H', and 2 shows jobs with status
        /// 'G'. Before clearing, it records the Tag of every expanded child of the first root, plus
        /// expanded descendants through SearchExpandedChildNodes, so ExpandPreviouslyExpandedNodes
        /// can reopen them after the rebuild. Each branch also sets the window icon and the toolbar
        /// buttons for its view.
        /// </summary>
        public void RefreshTree()
        {
            //Guardar Arbol para recoger las nodos que estan expandidos
            _listOfExpandedNodes = new List<string>();

            // Only the first root's children are checked, so in view 0 expanded nodes under the
            // second root are not recorded.
            if (this.jobExplorer.explorerTree.RootNodes != null && this.jobExplorer.explorerTree.RootNodes.Count >= 1)
            {
                foreach (UltraTreeNode node in this.jobExplorer.explorerTree.RootNodes[0].Nodes)
                {
                    if (node.Expanded)
                    {
                        // The saved Tag strings are what outlive the Clear below, since the nodes
                        // themselves are discarded.
                        _listOfExpandedNodes.Add(node.Tag.ToString());

                        //Search suChilds Expandeds
                        SearchExpandedChildNodes(node);
                    }
                }
            }

            if (this.jobExplorer.explorerTree.RootNodes != null)
            {
                // Selection is cleared together with the nodes, so the selection check after the
                // rebuild starts from an empty selection.
                this.jobExplorer.explorerTree.SelectedNodes.Clear();
                this.jobExplorer.explorerTree.RootNodes.Clear();
            }

            UltraTreeNode nodeTitle;
            Neo.classes.tree.NeoTreeGenerator jobTree = new Neo.classes.tree.NeoTreeGenerator();

            // Set only by GenerateJobAndEmployeesTree in view 0 and read only to decide on the
            // desktop alert.
            bool loaded = false;
            if (_selectedTreeView == 0)
            {
                //Actuals
                jobTree.GenerateJobAndEmployeesTree('A', out nodeTitle, NodeStyle.Default, out loaded);
                
                UltraTreeNode nodeVacants;
                // Builds the second root for view 0, also with status 'A'.
                jobTree.GenerateUnassignedEmployeesTree('A', out nodeVacants, NodeStyle.Default);

                //Estructura activa
                using (NHSession session = new NHSession())
                {
                    // Example: 120 employees with status 'A' and 5 direct children under the
                    // unassigned root give a title suffix of " (115)". Only direct children of
                    // nodeVacants are subtracted.
                    Orh_Emp_EmployeeDao employeeDao = new Orh_Emp_EmployeeDao();
                    int numEmployees = employeeDao.GetNumEmployeesByStatus('A');
                    numEmployees = numEmployees - nodeVacants.Nodes.Count;// vacants;
                    nodeTitle.Text += " (" + numEmployees + ")";
                }

                // The title root is added first, so it is RootNodes[0], the root checked for
                // expanded nodes and selected by default.
                this.jobExplorer.explorerTree.RootNodes.Add(nodeTitle);
                this.jobExplorer.explorerTree.RootNodes.Add(nodeVacants);
                Icon = Properties.Resources._16_CHART_ORGANIZATION_ICO;
                // Buttons are shown or hidden anew in every branch because the same toolbar serves
                // all three views.
                explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnDeleteJob"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnActualJobs"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnHistoricJobs"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnOrgChart"].SharedProps.Visible = true;

                // The tip alert appears only for one company name, only when the generator
                // reported loaded and only while _loading is set.
                if (Program.CompanyName == "CALNEREN")
                {
                    if (loaded && _loading)
                    {
                        _desktopAlert = new UltraDesktopAlert();

                        _desktopAlert.Style = DesktopAlertStyle.Office2007;

                        _desktopAlert.AutoClose = DefaultableBoolean.True;
                        _desktopAlert.AllowMove = DefaultableBoolean.False;
                        _desktopAlert.Appearance.Image = Resources.e1;
                        // 10000 ms, so the alert closes itself after ten seconds.
                        _desktopAlert.AutoCloseDelay = 10000;
                        _desktopAlert.TreatTextAsLink = DefaultableBoolean.False;
                        _desktopAlert.TreatCaptionAsLink = DefaultableBoolean.False;
                        _desktopAlert.Appearance.FontData.Name = "Tahoma";
                        _desktopAlert.Appearance.FontData.SizeInPoints = 8.0F;
                        _desktopAlert.Appearance.BackColor = System.Drawing.Color.AliceBlue;

                        _desktopAlert.CaptionAppearance.FontData.Name = "Tahoma";
                        _desktopAlert.CaptionAppearance.FontData.SizeInPoints = 9.0F;

                        UltraDesktopAlertShowWindowInfo desktopAlertInfo = new UltraDesktopAlertShowWindowInfo(JobStruct_str_strTipTitle, JobStruct_str_strTipText);
                        desktopAlertInfo.ScreenPosition = ScreenPosition.BottomRight;
                        // Places the alert 350 pixels in from the right and 165 up from the bottom
                        // of the primary screen's working area.
                        desktopAlertInfo.ScreenLocation = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width - 350, Screen.PrimaryScreen.WorkingArea.Height - 165);
                        _desktopAlert.Show(desktopAlertInfo);
                    }
                }
            }
            else if (_selectedTreeView == 1)
            {
                //Historic
                jobTree.GenerateJobTree('H', out nodeTitle, NodeStyle.Default);
                this.jobExplorer.explorerTree.RootNodes.Add(nodeTitle);
                Icon = Properties.Resources._16_CHART_ORGANIZATION_ICO;
                // In view 1 New stays visible but disabled, status can be changed back to 'A',
                // jobs can be deleted, and the employee actions are hidden.
                explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDeleteJob"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;

                explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnActualJobs"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnActualJobs"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnHistoricJobs"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnOrgChart"].SharedProps.Visible = true;
            }
            else if (_selectedTreeView == 2)
            {
                //Sample
                jobTree.GenerateJobTree('G', out nodeTitle, NodeStyle.Default);
                this.jobExplorer.explorerTree.RootNodes.Add(nodeTitle);
                Icon = Properties.Resources._16_FOLDER_GEAR_ICO;
                // View 2 hides the status change, the view-switch buttons and the org chart, while
                // New stays enabled.
                explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDeleteJob"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnActualJobs"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnHistoricJobs"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnOrgChart"].SharedProps.Visible = false;
            }

            // If the rebuild left nothing selected, the first root is selected so RefreshList has
            // a node to show.
            if (this.jobExplorer.explorerTree.RootNodes.Count != 0 && this.jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                this.jobExplorer.explorerTree.RootNodes[0].Selected = true;
            }
            this.jobExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;

            //Expand previously expanded nodes
            ExpandPreviouslyExpandedNodes();

            // Applied after the view branches so that, without edit permission, New and the item
            // actions stay hidden whatever the view set.
            if (!_allowEditJobStruct)
            {
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnItemActions"].SharedProps.Visible = false;
            }
        }

        /// <summary>
        /// Shows data for the selected node according to its Tag suffix: a root ending "0-R" fills
        /// the grid, an employee ("-E" or "-UE") shows an HTML report in view 0, a job ("-J") fills
        /// the grid with its occupants and builds the job report, and "0-RU" empties the grid. The
        /// root and job grid paths run only when _selectedDataView is 1. With no selection it
        /// returns after turning off column auto-resize.
        /// </summary>
        public void RefreshList()
        {
            jobExplorer.explorerGrid.AutoResizeColumns = false;

            if (this.jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                return;
            }

            jobExplorer.ShowAllTabs();
            UltraTreeNode selectedNode = this.jobExplorer.explorerTree.SelectedNodes[0];

            if (selectedNode != null)
            {
                // "0-RU" does not end with "0-R", so the unassigned root skips this branch and
                // reaches the last one.
                if (selectedNode.Tag.ToString().EndsWith("0-R"))
                {
                    //Is Root
                    if (_selectedDataView == 1)
                    {
                        List<R_Employee_Job> employeeJobList = new List<R_Employee_Job>();

                        if (_selectedTreeView == 0)
                        {
                            //Refresh active Jobs

                            _selectedStatus = 'A';

                            using (NHSession session = new NHSession())
                            {
                                // Occupant rows are loaded and converted to a table while the
                                // session is still open.
                                employeeJobList = new R_Employee_JobDao().ListActiveJobsByRootNode();
                                
                                jobExplorer.explorerGrid.DataSource = CreateOccupantDataTable(employeeJobList, 0, 2);
                            }
                        }
                        else if (_selectedTreeView == 1)
                        {
                            //Refresh historic Jobs
                            
                            _selectedStatus = 'H';

                            using (NHSession session = new NHSession())
                            {
                                Dictionary <string, object> parameters = new Dictionary<string, object>();
                                // Jobs with status 'H' are listed directly rather than through
                                // employee-job records, so the grid shows only job ID and name.
                                parameters.Add("Status", _selectedStatus);
                                
                                Orh_Job_JobDao jobDao = new Orh_Job_JobDao();
                                List<Orh_Job_Job> jobList = jobDao.ListByProperties(parameters);
                                
                                jobExplorer.explorerGrid.DataSource = CreateHistoricJobDataTable(jobList);
                            }
                        }
                        else if (_selectedTreeView == 2)
                        {
                            //Refresh generic Jobs
                            
                            _selectedStatus = 'G';

                            using (NHSession session = new NHSession())
                            {
                                employeeJobList = new R_Employee_JobDao().ListGenericJobsByRootNode();
                                
                                jobExplorer.explorerGrid.DataSource = CreateOccupantDataTable(employeeJobList, 0, 2);
                            }
                        }
                        
                        jobExplorer.SelectListTab();
                        FormatList();
                        return;
                    }
                }
                else if (selectedNode.Tag.ToString().EndsWith("-E")
                        || selectedNode.Tag.ToString().EndsWith("-UE"))
                {
                    //Is Employee
                    if (_selectedTreeView == 0)
                    {
                        // Employee nodes show a report only in view 0; in other views nothing is
                        // changed.
                        RefreshEmployeeList();
                        return;
                    }
                }
                else if (selectedNode.Tag.ToString().EndsWith("-J"))
                {
                    //Is Job

                    if (_selectedDataView == 1)
                    {
                        // The job ID is the part of the Tag before the first '-', so "42-J" gives
                        // 42.
                        int jobID = Convert.ToInt32(selectedNode.Tag.ToString().Split('-')[0]);
                        List<R_Employee_Job> employeeJobList = new List<R_Employee_Job>();
                        if (_selectedTreeView == 0)
                        {
                            using (NHSession session = new NHSession())
                            {
                                employeeJobList = new R_Employee_JobDao().ListByActiveJobByCurrentEmployees(jobID);
                                // Here CreateOccupantDataTable receives the job ID and 3, where
                                // the root path passes 0 and 2.
                                jobExplorer.explorerGrid.DataSource = CreateOccupantDataTable(employeeJobList, jobID, 3);
                            }
                        }
                        else if (_selectedTreeView == 2)
                        {
                            using (NHSession session = new NHSession())
                            {
                                employeeJobList = new R_Employee_JobDao().ListByGenericJobByCurrentEmployees(jobID);
                                jobExplorer.explorerGrid.DataSource = CreateOccupantDataTable(employeeJobList, jobID, 3);
                            }
                        }
                        // In view 1 no occupant list is loaded on this path, but FormatList and
                        // the job report still run.
                        FormatList();
                        BuildHTMLReport(Convert.ToInt32(selectedNode.Tag.ToString().Split('-')[0]));
                    }
                    // In view 1 the report tab is brought forward whatever _selectedDataView
                    // holds.
                    if (_selectedTreeView == 1)
                    {
                        jobExplorer.SelectReportTab();
                    }
                }
                else if (selectedNode.Tag.ToString().EndsWith("0-RU"))
                {
                    jobExplorer.SelectListTab();
                    // The bound data is cleared in place, and only when a source has been bound.
                    if (jobExplorer.explorerGrid.DataSource != null)
                    {
                        jobExplorer.explorerGrid.DataSource.Clear();    
                    }
                }
            }
        }

        /// <summary>
        /// Shows the selected employee's HTML report in the browser, taking the ID from the Tag
        /// before the first '-' as for jobs; the company name setting decides which report builder
        /// is used.
        /// </summary>
        private void RefreshEmployeeList()
        {
            if (this.jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                return;
            }

            UltraTreeNode selectedNode = this.jobExplorer.explorerTree.SelectedNodes[0];
            
            if (selectedNode != null)
            {
                jobExplorer.SelectReportTab();

                if (Program.CompanyName == "CALNEREN")
                {
                    if (selectedNode != null)
                        this.jobExplorer.webBrowser.DocumentText = new EmployeeStruct().BuildAndReturnHTMLReport(Convert.ToInt32(selectedNode.Tag.ToString().Split('-')[0]));
                }
                else
                {
                    if (selectedNode != null)
                        this.jobExplorer.webBrowser.DocumentText = new ProjectEmployeeStruct().BuildAndReturnHTMLReport(Convert.ToInt32(selectedNode.Tag.ToString().Split('-')[0]));
                }
            }
        }
        #endregion
        
        #region Build HTML Methods

        /// <summary>
        /// Fills the job.html template under the application startup folder by replacing its $
        /// tokens and shows the result in the browser. Job and generic job text is HTML-encoded;
        /// localized labels are inserted as they are. Replace swaps every occurrence, so a token
        /// may appear more than once in the template.
        /// </summary>
        private void BuildHTMLReport(int jobID)
        {
            StreamReader srReport = new StreamReader(Application.StartupPath + @"\html\jobs\job.html");
            string sReport = srReport.ReadToEnd();
            srReport.Close();

            using (NHSession session = new NHSession())
            {
                Orh_Job_JobDao jobDao = new Orh_Job_JobDao();
                Orh_Job_Job job = jobDao.Load(jobID);
                
                Orh_Job_Job genericJob = job.GenericJob;

                sReport = sReport.Replace("$JOB_NAME", WebUtility.HtmlEncode(job.Name));
                sReport = sReport.Replace("$MISSION_TITLE", JobStruct_lbl_lblMissionTitle);
                sReport = sReport.Replace("$RESP_TITLE", JobStruct_lbl_lblRespTitle);

                // A job with no generic job, or whose generic job has an empty name, shows only
                // its own mission and roles.
                if (genericJob == null || String.IsNullOrEmpty(genericJob.Name))
                {
                    if (String.IsNullOrEmpty(job.Mission))
                    {
                        // A null or empty mission shows the localized no-mission label rather than
                        // a blank.
                        sReport = sReport.Replace("$LABEL_MISSIONDATA", JobStruct_lbl_lblNoMission);
                    }
                    else
                    {
                        sReport = sReport.Replace("$LABEL_MISSIONDATA", WebUtility.HtmlEncode(job.Mission));
                    }

                    if (String.IsNullOrEmpty(job.Roles))
                    {
                        sReport = sReport.Replace("$LABEL_RESPDATA", JobStruct_lbl_lblNoResp);
                    }
                    else
                    {
                        sReport = sReport.Replace("$LABEL_RESPDATA", WebUtility.HtmlEncode(job.Roles));
                    }
                }
                else
                {
                    sReport = sReport.Replace("$GENERIC_JOB", WebUtility.HtmlEncode(genericJob.Name));

                    Orh_Job_LockedFieldDao lockedFieldDao = new Orh_Job_LockedFieldDao();
                    // Locks on the generic job decide whose text is shown: "MI" for the mission
                    // and "RE" for the responsibilities, checked separately, so one can come from
                    // the generic job and the other from the job.
                    bool lockedMission = lockedFieldDao.IsLockedByGenericJob(job.GenericJob.ID, "MI");
                    bool lockedResp = lockedFieldDao.IsLockedByGenericJob(job.GenericJob.ID, "RE");

                    if (lockedMission)
                    {
                        // A locked field shows the generic job's text, falling back to the
                        // no-mission label when that is empty, even if the job has its own
                        // mission.
                        if (String.IsNullOrEmpty(genericJob.Mission))
                        {
                            sReport = sReport.Replace("$LABEL_MISSIONDATA", JobStruct_lbl_lblNoMission);
                        }
                        else
                        {
                            sReport = sReport.Replace("$LABEL_MISSIONDATA", WebUtility.HtmlEncode(genericJob.Mission));
                        }
                    }
                    else
                    {
                        // An unlocked mission uses the job's own text.
                        if (String.IsNullOrEmpty(job.Mission))
                        {
                            sReport = sReport.Replace("$LABEL_MISSIONDATA", JobStruct_lbl_lblNoMission);
                        }
                        else
                        {
                            sReport = sReport.Replace("$LABEL_MISSIONDATA", WebUtility.HtmlEncode(job.Mission));
                        }
                    }

                    if (lockedResp)
                    {
                        // A locked responsibilities field shows the generic job's roles, or the
                        // no-responsibilities label when they are empty.
                        if (String.IsNullOrEmpty(genericJob.Roles))
                        {
                            sReport = sReport.Replace("$LABEL_RESPDATA", JobStruct_lbl_lblNoResp);
                        }
                        else
                        {
                            sReport = sReport.Replace("$LABEL_RESPDATA", WebUtility.HtmlEncode(genericJob.Roles));
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(job.Roles))
                        {
                            sReport = sReport.Replace("$LABEL_RESPDATA", JobStruct_lbl_lblNoResp);
                        }
                        else
                        {
                            sReport = sReport.Replace("$LABEL_RESPDATA", WebUtility.HtmlEncode(job.Roles));
                        }
                    }
                }
            }
            // Set after the session closes; every template value was read inside it.
            jobExplorer.webBrowser.DocumentText = sReport;
        }

        #endregion

        #region Methods

        #region Load Combos
        /// <summary>
        /// Fills the views combo with values 0 and 1 and selects the first item.
        /// </summary>
        private void LoadViewsList()
        {
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).ValueList.ValueListItems.Add(0, JobStruct_comboList_option0);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).ValueList.ValueListItems.Add(1, JobStruct_comboList_option1);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).SelectedIndex = 0;
        }
        #endregion
       
        #region Create Views
        /// <summary>
        /// Copies seven source columns (pk_JobID, JobName, GenericJob, JobClassification,
        /// SalaryLevel, CostCenter, WorkCenter) into a new table of string columns with localized
        /// captions. The source must have every one of them, since the DataRow name indexer throws
        /// for a missing column; a source with no rows gives a table with columns and no rows.
        /// </summary>
        private DataTable CreateAdministrativeDataTable(DataTable data)
        {
            DataTable itemsTable = new DataTable();

            DataColumn dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "JobIDColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_7;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "JobNameColumn";
            dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_8;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "GenericJobColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_9;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "JobClassificationColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_10;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "SalaryLevelColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_11;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "CostCenterColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_12;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "WorkCenterColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_13;
            itemsTable.Columns.Add(dataColumn);

            foreach (DataRow row in data.Rows)
            {
                DataRow itemRow = itemsTable.NewRow();
                itemRow["JobIDColumn"] = row["pk_JobID"];
                itemRow["JobNameColumn"] = row["JobName"];
                itemRow["GenericJobColumn"] = row["GenericJob"];
                itemRow["JobClassificationColumn"] = row["JobClassification"];
                itemRow["SalaryLevelColumn"] = row["SalaryLevel"];
                itemRow["CostCenterColumn"] = row["CostCenter"];
                itemRow["WorkCenterColumn"] = row["WorkCenter"];
                itemsTable.Rows.Add(itemRow);
            }
            return itemsTable;
        }

        /// <summary>
        /// Builds a two-column table of job ID and name for the grid; a null list gives the columns
        /// with no rows, so the grid still receives a schema.
        /// </summary>
        private DataTable CreateHistoricJobDataTable(List<Orh_Job_Job> list)
        {
            DataTable itemsTable = new DataTable();

			DataColumn dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "pk_JobIDColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            itemsTable.Columns.Add(dataColumn);

			dataColumn = new DataColumn();
			dataColumn.DataType = System.Type.GetType("System.String");
			dataColumn.ColumnName = "JobNameColumn";
			dataColumn.Caption = JobStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            itemsTable.Columns.Add(dataColumn);

            if (list != null)
            {
                foreach (Orh_Job_Job job in list)
                {
                    DataRow itemRow = itemsTable.NewRow();
                    // The integer ID is stored in a string-typed column.
                    itemRow["pk_JobIDColumn"] = job.ID;
                    itemRow["JobNameColumn"] = job.Name;
                    itemsTable.Rows.Add(itemRow);
                }
            }
            return itemsTable;
        }

        #endregion

        #endregion

    }
}
