/*
 * Builds Infragistics UltraTree node hierarchies for jobs (with or without their employees),
 * active competence areas, a job structure, qualifications and work centers. Data is loaded
 * through NHibernate DAOs, each load inside its own NHSession. The job generators store the
 * status, node style, job list, employee relations and department counts in shared fields
 * (_jobStatus, _jobNodeStyle, _jobCol, _rEmpCol, _departmentsAndEmployees). The recursive
 * LoadJobsAndEmployees then reads those fields, so they must be set before it runs. Most nodes
 * carry a string Tag of the form id-suffix (R, J, E, AA, RA, WC), which the recursion parses to
 * find children, and progress is reported through Program.SetProgressBarValue using the shared
 * _nodesAdded and _stepNodesProgreesBar counters.
 */
using System.Data;
using System.Collections.Generic;
using System;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using IntegraDBAccess.Core;
using NHibernate;
using System.Resources;

namespace Neo.classes.tree
{
    partial class NeoTreeGenerator
    {
        #region Arboles

        /// <summary>
        /// Builds a job tree with employee leaves for the given status and returns it through
        /// rootNode. Top-level jobs (no Parent) are attached here, and deeper levels come from
        /// LoadJobsAndEmployees. Status 'A' shows only employee-job relations with no EndDate,
        /// while 'H' and 'G' show every relation of type EO. Any other status leaves the root text
        /// unset, imageUser null and _rEmpCol at whatever it held before.
        /// </summary>
        public void GenerateJobAndEmployeesTree(Char jobStatus, out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            rootNode = new UltraTreeNode();
            _jobNodeStyle = nodeStyle;
            _jobStatus = jobStatus;

            // Jobs and per-department employee counts are stored in fields because
            // LoadJobsAndEmployees reads them after this session has ended.
            using (new NHSession())
            {
                _jobCol = new Orh_Job_JobDao().ListByStatusOrderByNameAndParentID(jobStatus);
                _departmentsAndEmployees = new Orh_Job_JobDao().GetNumEmployeesInActiveDepartments();
            }

            System.Drawing.Bitmap imageUser = null;

            if (_jobStatus == 'A')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobActualTree;
                using (new NHSession())
                {
                    // The filter dictionary maps property paths to required values, and the null
                    // EndDate keeps only relations still open. FetchMode.Join loads each Employee
                    // together with its relation, so Employee.Code, Surname and Name can be read
                    // after the session is disposed.
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    filterColID.Add("EndDate", null);
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_GREEN;
                }
            }
            else if (_jobStatus == 'H')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobHistoricalTree;
                using (new NHSession())
                {
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_RED;
                }
            }
            else if (_jobStatus == 'G')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobGenericTree;
                using (new NHSession())
                {
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_SUIT;
                }
            }


            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // The tag follows the id-suffix pattern that LoadJobsAndEmployees splits on '-'; "0-R"
            // gives id 0 and does not end in -J.
            rootNode.Tag = "0-R";
            rootNode.Override.NodeStyle = _jobNodeStyle;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;
            rootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

            // LoadJobsAndEmployees keeps incrementing this counter and compares it with
            // _stepNodesProgreesBar, which this method does not set, so the step left by an
            // earlier generator applies.
            _nodesAdded = 0;

            // Only jobs with no Parent become direct children of the root; jobs with a parent are
            // attached later by LoadJobsAndEmployees through Parent.ID.
            foreach (Orh_Job_Job job in _jobCol)
            {
                if (job.Parent == null)
                {
                    UltraTreeNode nodeRoot = new UltraTreeNode();
                    nodeRoot.Text = job.Name;
                    nodeRoot.Override.NodeStyle = _jobNodeStyle;
                    nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    nodeRoot.Tag = Convert.ToString(job.ID) + "-J";
                    nodeRoot.Expanded = true;

                    // Department jobs are bolded and get their employee count appended. For
                    // example, a department with ID 7 whose row in _departmentsAndEmployees holds
                    // 12 shows as "Name (12)", and a department with no row shows "(0)".
                    if (job.Department == true)
                    {
                        nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        nodeRoot.Text += " (" + GetNumEmployeesInDepartment(_departmentsAndEmployees, job.ID) + ")";
                    }

                    nodeRoot.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

                    // Each top-level job scans the whole relation list, so the work grows with
                    // jobs times relations; each matching relation becomes an employee leaf.
                    foreach (R_Employee_Job e_j in _rEmpCol)
                    {
                        if (e_j.JobID == job.ID)
                        {
                            UltraTreeNode nodeEmployee = new UltraTreeNode();
                            // Leaf text is a space, the employee code, two spaces, then surname, a
                            // comma and the name, e.g. " 015  Surname, Name"; the tag is the
                            // employee ID plus -E.
                            nodeEmployee.Text = " " + e_j.Employee.Code + "  " + e_j.Employee.Surname + ", " + e_j.Employee.Name;
                            nodeEmployee.Override.NodeStyle = _jobNodeStyle;
                            nodeEmployee.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            nodeEmployee.Tag = Convert.ToString(e_j.Employee.ID) + "-E";
                            nodeEmployee.Expanded = true;
                            nodeEmployee.LeftImages.Add(imageUser);
                            nodeRoot.Nodes.Add(nodeEmployee);
                        }
                    }

                    rootNode.Nodes.Add(nodeRoot);
                    _nodesAdded += 1;
                }
            }

            // Only the top-level job nodes are passed; the recursion finds and attaches every
            // descendant job and its employees.
            LoadJobsAndEmployees(rootNode.Nodes);
        }

        /// <summary>
        /// Builds the same tree as the three-argument overload and also sets showTip. showTip is
        /// true only when at least one top-level job is not a department and the root ends up with
        /// two or more children.
        /// </summary>
        public void GenerateJobAndEmployeesTree(Char jobStatus, out UltraTreeNode rootNode, NodeStyle nodeStyle, out bool showTip)
        {
            rootNode = new UltraTreeNode();
            showTip = false;
            int numDep = 0;
            _jobNodeStyle = nodeStyle;
            _jobStatus = jobStatus;

            using (new NHSession())
            {
                _jobCol = new Orh_Job_JobDao().ListByStatusOrderByNameAndParentID(jobStatus);
                _departmentsAndEmployees = new Orh_Job_JobDao().GetNumEmployeesInActiveDepartments();
            }

            System.Drawing.Bitmap imageUser = null;

            if (_jobStatus == 'A')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobActualTree;
                using (new NHSession())
                {
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    filterColID.Add("EndDate", null);
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_GREEN;
                }
            }
            else if (_jobStatus == 'H')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobHistoricalTree;
                using (new NHSession())
                {
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_RED;
                }
            }
            else if (_jobStatus == 'G')
            {
                rootNode.Text = NeoTreeGenerator_lbl_lblJobGenericTree;
                using (new NHSession())
                {
                    var filterColID = new Dictionary<string, object>();
                    filterColID.Add("ID.Type", "EO");
                    var fetchColID = new Dictionary<string, object>();
                    fetchColID.Add("Employee", FetchMode.Join);
                    _rEmpCol = new R_Employee_JobDao().ListByProperties(filterColID, fetchColID);
                    imageUser = Neo.Properties.Resources._16_USER_SUIT;
                }
            }


            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.Tag = "0-R";
            rootNode.Override.NodeStyle = _jobNodeStyle;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;
            rootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

            _nodesAdded = 0;

            foreach (Orh_Job_Job job in _jobCol)
            {
                if (job.Parent == null)
                {
                    UltraTreeNode nodeRoot = new UltraTreeNode();
                    nodeRoot.Text = job.Name;
                    nodeRoot.Override.NodeStyle = _jobNodeStyle;
                    nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    nodeRoot.Tag = Convert.ToString(job.ID) + "-J";
                    nodeRoot.Expanded = true;

                    if (job.Department == true)
                    {
                        nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        nodeRoot.Text += " (" + GetNumEmployeesInDepartment(_departmentsAndEmployees, job.ID) + ")" ;
                    }
                    else
                    {
                        // numDep counts top-level jobs whose Department flag is not true; it feeds
                        // the showTip rule below.
                        numDep += 1;
                    }

                    nodeRoot.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

                    foreach (R_Employee_Job e_j in _rEmpCol)
                    {
                        if (e_j.JobID == job.ID)
                        {
                            UltraTreeNode nodeEmployee = new UltraTreeNode();
                            nodeEmployee.Text = " " + e_j.Employee.Code + "  " + e_j.Employee.Surname + ", " + e_j.Employee.Name;
                            nodeEmployee.Override.NodeStyle = _jobNodeStyle;
                            nodeEmployee.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            nodeEmployee.Tag = Convert.ToString(e_j.Employee.ID) + "-E";
                            nodeEmployee.Expanded = true;
                            nodeEmployee.LeftImages.Add(imageUser);
                            nodeRoot.Nodes.Add(nodeEmployee);
                        }
                    }

                    rootNode.Nodes.Add(nodeRoot);
                    _nodesAdded += 1;
                }
            }

            LoadJobsAndEmployees(rootNode.Nodes);

            // Example: three top-level nodes, one of them not a department, give numDep 1 and
            // Count 3, so showTip is true. If every top-level job is a department, numDep stays 0
            // and showTip stays false.
            if (rootNode.Nodes != null)
            { 
                if( numDep >=1 && rootNode.Nodes.Count >= 2)
                {
                    showTip = true;
                }
                else
                {
                    showTip = false;
                }
            }
            else
            {
                showTip = false;
            }
        }


        /// <summary>
        /// Scans the rows in order and returns numEmployees from the first row whose DepartmentID
        /// equals depID. It returns 0 when no row matches or the table is empty. A DBNull in either
        /// column makes Convert.ToInt32 throw.
        /// </summary>
        private int GetNumEmployeesInDepartment(DataTable data, int depID)
        {
            foreach (System.Data.DataRow row in data.Rows)
            {
                if (Convert.ToInt32(row["DepartmentID"]) == depID)
                    return Convert.ToInt32(row["numEmployees"]);
            }
            return 0;
        }

        /// <summary>
        /// Attaches child jobs and their employee leaves under each node in nodos, depth first. It
        /// uses _jobStatus, _jobCol, _rEmpCol, _departmentsAndEmployees and _jobNodeStyle as set by
        /// the caller, and it adds to the shared _nodesAdded counter.
        /// </summary>
        private void LoadJobsAndEmployees(TreeNodesCollection nodos)
        {
            System.Drawing.Bitmap imageUser = null;

            // Repeats the callers' status-to-icon choice; any status other than A, H or G leaves
            // imageUser null.
            switch (_jobStatus)
            {
                case 'A':
                    imageUser = Neo.Properties.Resources._16_USER_GREEN;
                    break;
                case 'H':
                    imageUser = Neo.Properties.Resources._16_USER_RED;
                    break;
                case 'G':
                    imageUser = Neo.Properties.Resources._16_USER_SUIT;
                    break;
            }

            foreach (UltraTreeNode nodo in nodos)
            {


                // Every tag must start with an integer before the first '-', or Convert.ToInt32
                // throws FormatException. For "42-J" the split gives "42" and "J", so id is 42.
                // Employee tags (-E) are parsed as well, but the suffix check then skips them.
                int id = Convert.ToInt32(nodo.Tag.ToString().Split('-')[0]);
                bool existNodeChild = false;

                if (nodo.Tag.ToString().EndsWith("-J"))
                {

                    foreach (Orh_Job_Job job in _jobCol)
                    {
                        // A job is a child of this node when its Parent.ID equals the parsed id
                        // and its Status matches the tree's status; the whole _jobCol is scanned
                        // again for every node.
                        if (job.Status == _jobStatus && job.Parent != null && job.Parent.ID == id)
                        {
                            // Unlike the top-level job nodes, these child job nodes are not set to
                            // Expanded.
                            UltraTreeNode node = new UltraTreeNode();
                            node.Text = job.Name;
                            node.Tag = Convert.ToString(job.ID) + "-J";
                            node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                            node.Override.NodeStyle = _jobNodeStyle;
                            node.CheckedState = System.Windows.Forms.CheckState.Unchecked;

                            if (job.Department == true)
                            {
                                node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                                node.Text += " (" + GetNumEmployeesInDepartment(_departmentsAndEmployees, job.ID) + ")";
                            }

                            foreach (R_Employee_Job e_j in _rEmpCol)
                            {
                                if (e_j.JobID == job.ID)
                                {
                                    UltraTreeNode nodeEmployee = new UltraTreeNode();
                                    nodeEmployee.Text = " " + e_j.Employee.Code + "  " + e_j.Employee.Surname + ", " + e_j.Employee.Name;
                                    nodeEmployee.Override.NodeStyle = _jobNodeStyle;
                                    nodeEmployee.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                                    nodeEmployee.Tag = Convert.ToString(e_j.Employee.ID) + "-E";
                                    nodeEmployee.Expanded = true;
                                    nodeEmployee.LeftImages.Add(imageUser);
                                    node.Nodes.Add(nodeEmployee);
                                }
                            }

                            nodo.Nodes.Add(node);
                            _nodesAdded++;

                            // With 250 jobs the step is 25, so every 25th node resets the counter
                            // and raises the bar by 0.1. Because the counter is incremented before
                            // the equality test, a step of 0 never matches.
                            if (_stepNodesProgreesBar == _nodesAdded)
                            {
                                _nodesAdded = 0;
                                _progreesBarCurrentValue += 0.1;
                                Program.SetProgressBarValue(_progreesBarCurrentValue);
                            }

                            existNodeChild = true;
                        }
                    }
                }
                // Recursion descends only when a child job was added, so leaf jobs stop here. The
                // recursive call walks nodo.Nodes, which holds both the new job nodes and any
                // employee leaves.
                if (existNodeChild)
                {
                    LoadJobsAndEmployees(nodo.Nodes);
                }
            }
        }

        /// <summary>
        /// Builds a job-only tree for the given status, with no employees and no counts. For 'H'
        /// every job becomes a direct child of the root regardless of Parent, and LoadJobs is not
        /// called. For other statuses only parentless jobs are placed here and LoadJobs receives
        /// them.
        /// </summary>
        public void GenerateJobTree(Char jobStatus, out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            rootNode = new UltraTreeNode();
            _jobNodeStyle = nodeStyle;
            _jobStatus = jobStatus;

            using (new NHSession())
            {
                var filterByProperty = new Dictionary<string, object>();
                filterByProperty.Add("Status", jobStatus);
                _jobCol = new Orh_Job_JobDao().ListByProperties(filterByProperty);
            }

            if (_jobStatus == 'A')
                rootNode.Text = NeoTreeGenerator_lbl_lblJobActualTree;
            else if (_jobStatus == 'H')
                rootNode.Text = NeoTreeGenerator_lbl_lblJobHistoricalTree;
            else if (_jobStatus == 'G')
                rootNode.Text = NeoTreeGenerator_lbl_lblJobGenericTree;

            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.Tag = "0-R";
            rootNode.Override.NodeStyle = _jobNodeStyle;
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;
            rootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

            // The bar starts from the shared current value and is reset to 0 once the tree is
            // built.
            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // Integer division sets the step to a tenth of the job count; for example, 95 jobs
            // give 9, and fewer than 10 jobs give 0.
            _stepNodesProgreesBar = _jobCol.Count / 10;

            if (jobStatus == 'H')
            {
                foreach (Orh_Job_Job job in _jobCol)
                {
                    UltraTreeNode nodeRoot = new UltraTreeNode();
                    nodeRoot.Text = job.Name;
                    nodeRoot.Override.NodeStyle = _jobNodeStyle;
                    nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    nodeRoot.Tag = Convert.ToString(job.ID) + "-J";
                    nodeRoot.Expanded = true;

                    if (job.Department == true)
                    {
                        nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    }

                    nodeRoot.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    rootNode.Nodes.Add(nodeRoot);
                    _nodesAdded += 1;
                }
            }
            else
            {
                foreach (Orh_Job_Job job in _jobCol)
                {
                    if (job.Parent == null)
                    {
                        UltraTreeNode nodeRoot = new UltraTreeNode();
                        nodeRoot.Text = job.Name;
                        nodeRoot.Override.NodeStyle = _jobNodeStyle;
                        nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                        nodeRoot.Tag = Convert.ToString(job.ID) + "-J";
                        nodeRoot.Expanded = true;

                        if (job.Department == true)
                        {
                            nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                        }

                        nodeRoot.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                        rootNode.Nodes.Add(nodeRoot);
                        _nodesAdded += 1;
                    }
                }
                LoadJobs(rootNode.Nodes);
            }
                Program.SetProgressBarValue(0);
        }

        /// <summary>
        /// Builds a tree of active competence areas under one root tagged "0-RA". It returns the
        /// child collection of a throwaway parent, so callers get a collection holding just that
        /// root.
        /// </summary>
        public TreeNodesCollection GenerateActiveCompetenceAreasTree(NodeStyle nodeStyle)
        {
            List<Orh_Com_CompetenceArea> areaList = new List<Orh_Com_CompetenceArea>();
            using (new NHSession())
            {
                var filterByPropertyCA = new Dictionary<string, object>();
                // Status is passed as the char 'A', and the loop below checks Status again before
                // an area is used.
                filterByPropertyCA.Add("Status", 'A');
                areaList = new Orh_Com_CompetenceAreaDao().ListByProperties(filterByPropertyCA);
            }

            UltraTreeNode actualRootNode = new UltraTreeNode();
            actualRootNode.Text = NeoTreeGenerator_lbl_lblActualCompetences;
            actualRootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            actualRootNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER_CARD_GREEN);
            actualRootNode.Tag = "0-RA";
            actualRootNode.Override.NodeStyle = nodeStyle;
            actualRootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            actualRootNode.Expanded = true;

            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // The progress step comes from the size of _comActualCol, a field this method does not
            // load, rather than from areaList.
            _stepNodesProgreesBar = _comActualCol.Count / 10;

            //Areas
            foreach (Orh_Com_CompetenceArea compArea in areaList)
            {
                if (compArea.Parent == null && compArea.Status == 'A')
                {
                    // Lateral areas are skipped; a null IsLateral counts as not lateral.
                    if (compArea.IsLateral.HasValue && compArea.IsLateral.Value)
                        continue;

                    UltraTreeNode node = new UltraTreeNode();
                    node.Text = compArea.Name;
                    node.Override.NodeStyle = nodeStyle;
                    node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    node.Tag = Convert.ToString(compArea.ID) + "-AA";
                    node.Expanded = true;
                    node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    actualRootNode.Nodes.Add(node);
                    _nodesAdded++;
                }
            }

            LoadActiveAreas(actualRootNode.Nodes, nodeStyle, areaList);

            // Wrapping the root in an unused parent lets the method return a TreeNodesCollection
            // with exactly one node; the other collection-returning generators below do the same.
            UltraTreeNode main = new UltraTreeNode();


            main.Nodes.Add(actualRootNode);

            Program.SetProgressBarValue(0);

            return main.Nodes;
        }

        /// <summary>
        /// Works like GenerateJobTree for non-H statuses, but the root gets a fixed structure label
        /// and no folder icon. The result is returned as a one-node collection instead of through
        /// an out parameter.
        /// </summary>
        public TreeNodesCollection GenerateJobStructureTree(Char jobStatus, NodeStyle nodeStyle)
        {
            _jobNodeStyle = nodeStyle;
            _jobStatus = jobStatus;
            using (new NHSession())
            {
                var filterByProperty = new Dictionary<string, object>();
                filterByProperty.Add("Status", jobStatus);
                _jobCol = new Orh_Job_JobDao().ListByProperties(filterByProperty);
            }

            UltraTreeNode nodeRoot = new UltraTreeNode();
            nodeRoot.Text = NeoTreeGenerator_lbl_lblJobStructure;
            nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeRoot.Tag = "0-R";
            nodeRoot.Override.NodeStyle = _jobNodeStyle;
            nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            nodeRoot.Expanded = true;

            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // The step is a tenth of the job count, by integer division, as in GenerateJobTree.
            _stepNodesProgreesBar = _jobCol.Count / 10;

            foreach (Orh_Job_Job job in _jobCol)
            {
                if (job.Parent == null)
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Text = job.Name;
                    node.Override.NodeStyle = _jobNodeStyle;
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    node.Tag = Convert.ToString(job.ID) + "-J";
                    node.Expanded = true;

                    if (job.Department == true)
                    {
                        node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                    }

                    node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    nodeRoot.Nodes.Add(node);
                    _nodesAdded += 1;
                }
            }

            LoadJobs(nodeRoot.Nodes);

            UltraTreeNode main = new UltraTreeNode();

            main.Nodes.Add(nodeRoot);

            Program.SetProgressBarValue(0);

            return main.Nodes;
        }

        /// <summary>
        /// Builds a checkbox tree of administration items of type ES; the CheckBox style is fixed
        /// here rather than taken from a parameter. Node tags are the bare item IDs with no suffix,
        /// unlike the other trees.
        /// </summary>
        public TreeNodesCollection GenerateQualificationsTree()
        {
            using (new NHSession())
            {
                _qualificationsList = new Gen_AdministrationItemDao().ListByType("ES");
            }

            UltraTreeNode nodeRoot = new UltraTreeNode();
            nodeRoot.Text = NeoTreeGenerator_lbl_lblQualifications;
            nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeRoot.Tag = "0-R";
            nodeRoot.Override.NodeStyle = NodeStyle.CheckBox;
            nodeRoot.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            nodeRoot.Expanded = true;

            Program.SetProgressBarValue(_progreesBarCurrentValue);

            _nodesAdded = 0;
            // The step is a tenth of all loaded items, including the ones with a parent that are
            // not placed in this loop.
            _stepNodesProgreesBar = _qualificationsList.Count / 10;

            foreach (Gen_AdministrationItem eStudies in _qualificationsList)
            {
                if (eStudies.Parent == null)
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Text = eStudies.Name;
                    node.Override.NodeStyle = NodeStyle.CheckBox;
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    node.Expanded = true;
                    node.Tag = Convert.ToString(eStudies.ID);
                    node.LeftImages.Add(Neo.Properties.Resources._16_TOOLS);

                    nodeRoot.Nodes.Add(node);
                    _nodesAdded += 1;
                }
            }

            // Only the parentless items placed above are passed on to LoadQualifications.
            LoadQualifications(nodeRoot.Nodes);

            Program.SetProgressBarValue(0);

            UltraTreeNode main = new UltraTreeNode();
            main.Nodes.Add(nodeRoot);

            return main.Nodes;
        }

        /// <summary>
        /// Builds a flat work-center list from an existing ValueList without a database query. Each
        /// tag is the item's DataValue text plus -WC, so a null DataValue throws
        /// NullReferenceException. No node style or checked state is set, so the nodes use the
        /// tree's defaults.
        /// </summary>
        public TreeNodesCollection GenerateWorkCentersTree(ValueList workCenters)
        {
            UltraTreeNode nodeRoot = new UltraTreeNode();
            nodeRoot.Text = NeoTreeGenerator_lbl_lblWorkCenters;
            nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeRoot.Tag = "0-R";
            nodeRoot.Expanded = true;

            foreach (ValueListItem vItem in workCenters.ValueListItems)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = vItem.DisplayText;
                node.Tag = vItem.DataValue.ToString() + "-WC";
                node.Expanded = true;
                node.LeftImages.Add(Neo.Properties.Resources._16_TOOLS);
                nodeRoot.Nodes.Add(node);
            }

            UltraTreeNode main = new UltraTreeNode();
            main.Nodes.Add(nodeRoot);

            return main.Nodes;
        }

        /// <summary>
        /// Builds the same flat tree as the ValueList overload, but reads administration items of
        /// type CT. The tag joins the ID with -WC, so ID 3 gives "3-WC".
        /// </summary>
        public TreeNodesCollection GenerateWorkCentersTree()
        {
            UltraTreeNode nodeRoot = new UltraTreeNode();
            nodeRoot.Text = NeoTreeGenerator_lbl_lblWorkCenters;
            nodeRoot.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeRoot.Tag = "0-R";
            nodeRoot.Expanded = true;

            List<Gen_AdministrationItem> workCenters = new List<Gen_AdministrationItem>();

            using (new NHSession())
            {
                workCenters = new Gen_AdministrationItemDao().ListByType("CT");
            }

            foreach (Gen_AdministrationItem wCenter in workCenters)
            {
                UltraTreeNode node = new UltraTreeNode();
                node.Text = wCenter.Name;
                node.Tag = wCenter.ID + "-WC";
                node.Expanded = true;
                node.LeftImages.Add(Neo.Properties.Resources._16_TOOLS);

                nodeRoot.Nodes.Add(node);

            }

            UltraTreeNode main = new UltraTreeNode();
            main.Nodes.Add(nodeRoot);

            return main.Nodes;
        }

        #endregion

    }
}
