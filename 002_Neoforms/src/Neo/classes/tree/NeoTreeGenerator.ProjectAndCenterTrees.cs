/*
 * Builds Infragistics UltraTree node hierarchies for choosing privileges, project work centers and
 * employees, as methods of the partial NeoTreeGenerator class. Each method creates its nodes,
 * opens an NHSession around its DAO calls and hands the finished tree back through an out
 * parameter or a returned node collection. Node Tag and Key strings carry meaning: group folders
 * end in "-R", privilege leaves end in "-P" and hold the privilege code, and centers end in "-PD"
 * or "-WC". Employee nodes are keyed "<employeeID>-<centerID>", and these keys are what the
 * employee tree uses to find nodes it already added.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win.UltraWinTree;
using ZalnoTra;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using System.Windows.Forms;
using Neo.Properties;

namespace Neo.classes.tree
{
    partial class NeoTreeGenerator
    {
        #region PUBLIC AUXILIAR METHODS

        /// <summary>
        /// Builds a fixed permission tree under a "PERMISOS" root with two groups, administration
        /// and projects. The caller's nodeStyle is used only on group nodes, while every privilege
        /// leaf is always a CheckBox whose Key and Tag hold the privilege code plus "-P". Some
        /// leaves appear only when the matching system option equals "Y".
        /// </summary>
        public void GenerateProjectsPrivilegesTree(out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            rootNode = new UltraTreeNode();
            UltraTreeNode nodeProjects = new UltraTreeNode();
            UltraTreeNode nodeAdministration = new UltraTreeNode();
            List<Gen_UserPrivilegeType> _privileges = new List<Gen_UserPrivilegeType>();

            rootNode.Text = "PERMISOS";
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            rootNode.LeftImages.Add(Resources._16_FOLDER);
            // Group nodes are numbered 0 to 4 with an "-R" suffix, which tells them apart from the
            // "-P" privilege leaves.
            rootNode.Tag = "0-R";
            rootNode.Key = "0-R";
            // With an ascending sort on the override, children are shown ordered by their text, so
            // the order in which nodes are added below does not decide the order on screen.
            rootNode.Override.Sort = SortType.Ascending;

            nodeAdministration.Text = "O+RH";
            nodeAdministration.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeAdministration.LeftImages.Add(Resources._16_FOLDER);
            nodeAdministration.Tag = "1-R";
            nodeAdministration.Key = "1-R";
            nodeAdministration.Override.Sort = SortType.Ascending;
            // The group takes its style from the caller, so the caller decides whether whole
            // groups can be checked. It starts unchecked and expanded so its leaves are visible.
            nodeAdministration.Override.NodeStyle = nodeStyle;
            nodeAdministration.CheckedState = CheckState.Unchecked;
            nodeAdministration.Expanded = true;


            nodeProjects.Text = NeoTreeGenerator_lbl_lblProjects;
            nodeProjects.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            nodeProjects.LeftImages.Add(Resources._16_FOLDER);
            nodeProjects.Tag = "2-R";
            nodeProjects.Key = "2-R";
            nodeProjects.Override.Sort = SortType.Ascending;
            nodeProjects.Override.NodeStyle = nodeStyle;
            nodeProjects.CheckedState = CheckState.Unchecked;
            nodeProjects.Expanded = true;

            // Pushes the current progress value to the program's progress bar before the database
            // reads begin.
            Program.SetProgressBarValue(_progreesBarCurrentValue);

            using (NHSession session = new NHSession())
            {

                #region CONFIGURACIÓN
                // Each option is read through its own DAO inside the open session. A flag is true
                // only when the stored value equals "Y", and any other value leaves the related
                // privilege node out of the tree.
                bool workflowResearchAssigned = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                bool workflowCenterManagerAssigned = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                bool workflowDeanAssigned = new Gen_SystemOptionDao().EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                bool workflowActionsAssigned = new Gen_SystemOptionDao().EqualValue("WEB_MOD_PROJECTACTIONS", "Y");
                bool effortsAssigned = new Gen_SystemOptionDao().EqualValue("WEB_MOD_SHOWEFFORTS", "Y");

                // A single variable is reused for every leaf, and each leaf is newly created
                // before it is added, so nodes added earlier stay in the tree.
                UltraTreeNode nodeAux;

                #region ADMINISTRATIVO
                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblPersonalData;
                nodeAux.Tag = "WEB_EMPLOYEE_PERSONALDATA-P";
                nodeAux.Key = "WEB_EMPLOYEE_PERSONALDATA-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeAdministration.Nodes.Add(nodeAux);

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblEmployeeDirectory;
                nodeAux.Tag = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY-P";
                nodeAux.Key = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeAdministration.Nodes.Add(nodeAux);

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblOrgChart;
                nodeAux.Tag = "WEB_ORGCHART-P";
                nodeAux.Key = "WEB_ORGCHART-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeAdministration.Nodes.Add(nodeAux);
                #endregion

                #region ADMINISTRADOR DE PROYECTOS
                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectAdmin;
                nodeAux.Tag = "COM_PROJECTS_ADMIN-P";
                nodeAux.Key = "COM_PROJECTS_ADMIN-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeProjects.Nodes.Add(nodeAux);
                #endregion

                #region ESTADO
                // Sub-group "3-R" under projects holds the basic project privilege and up to three
                // workflow approval privileges, depending on the flags read above.
                UltraTreeNode nodeState = new UltraTreeNode();
                nodeState.Text = NeoTreeGenerator_lbl_lblProjectRoles;
                nodeState.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                nodeState.LeftImages.Add(Resources._16_FOLDER);
                nodeState.Tag = "3-R";
                nodeState.Key = "3-R";
                nodeState.Override.Sort = SortType.Ascending;
                nodeState.Override.NodeStyle = nodeStyle;
                nodeState.CheckedState = CheckState.Unchecked;
                nodeState.Expanded = true;

                nodeProjects.Nodes.Add(nodeState);

                // The basic project privilege is always present, whatever the workflow options
                // are.
                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectBasic;
                nodeAux.Tag = "WEB_PRJMYPROJECTS-P";
                nodeAux.Key = "WEB_PRJMYPROJECTS-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeState.Nodes.Add(nodeAux);

                // For example, if only WEB_CFG_PROJECTSTATEREVISIONDIRECTOR is "Y", this group
                // ends up with WEB_PRJMYPROJECTS-P and WEB_PRJCENTERDIRECTORAPPROVAL-P only.
                if (workflowResearchAssigned)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = NeoTreeGenerator_lbl_lblResearchOfficeApproval;
                    nodeAux.Tag = "WEB_PRJRESEARCHOFFICEAPPROVAL-P";
                    nodeAux.Key = "WEB_PRJRESEARCHOFFICEAPPROVAL-P";
                    nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                    nodeAux.Expanded = false;
                    nodeState.Nodes.Add(nodeAux);
                }

                if (workflowCenterManagerAssigned)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = NeoTreeGenerator_lbl_lblCenterDirectorApproval;
                    nodeAux.Tag = "WEB_PRJCENTERDIRECTORAPPROVAL-P";
                    nodeAux.Key = "WEB_PRJCENTERDIRECTORAPPROVAL-P";
                    nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                    nodeAux.Expanded = false;
                    nodeState.Nodes.Add(nodeAux);
                }

                if (workflowDeanAssigned)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = NeoTreeGenerator_lbl_lblDeanApproval;
                    nodeAux.Tag = "WEB_PRJPROJECTAPPROVAL-P";
                    nodeAux.Key = "WEB_PRJPROJECTAPPROVAL-P";
                    nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                    nodeAux.Expanded = false;
                    nodeState.Nodes.Add(nodeAux);
                }
                #endregion

                #region MODULOS
                // Sub-group "4-R" holds module privileges. Efforts and actions depend on their
                // options, while budget, documents, organization, advanced and proposals are
                // always added.
                UltraTreeNode nodeModules = new UltraTreeNode();
                nodeModules.Text = NeoTreeGenerator_lbl_lblProjectModules;
                nodeModules.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                nodeModules.LeftImages.Add(Resources._16_FOLDER);
                nodeModules.Tag = "4-R";
                nodeModules.Key = "4-R";
                nodeModules.Override.Sort = SortType.Ascending;
                nodeModules.Override.NodeStyle = nodeStyle;
                nodeModules.CheckedState = CheckState.Unchecked;
                nodeModules.Expanded = true;

                nodeProjects.Nodes.Add(nodeModules);

                if (effortsAssigned)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = NeoTreeGenerator_lbl_lblProjectEfforts;
                    nodeAux.Tag = "WEB_PRJWORKTIME-P";
                    nodeAux.Key = "WEB_PRJWORKTIME-P";
                    nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                    nodeAux.Expanded = false;
                    nodeModules.Nodes.Add(nodeAux);
                }

                if (workflowActionsAssigned)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = NeoTreeGenerator_lbl_lblProjectActions;
                    nodeAux.Tag = "WEB_PRJACTIONS-P";
                    nodeAux.Key = "WEB_PRJACTIONS-P";
                    nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                    nodeAux.Expanded = false;
                    nodeModules.Nodes.Add(nodeAux);
                }

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectBudget;
                nodeAux.Tag = "WEB_PRJBUDGET-P";
                nodeAux.Key = "WEB_PRJBUDGET-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeModules.Nodes.Add(nodeAux);

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectDocuments;
                nodeAux.Tag = "WEB_PRJDOCUMENTS-P";
                nodeAux.Key = "WEB_PRJDOCUMENTS-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeModules.Nodes.Add(nodeAux);


                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectOrganization;
                nodeAux.Tag = "WEB_PRJORGANIZATIONPROJECTS-P";
                nodeAux.Key = "WEB_PRJORGANIZATIONPROJECTS-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeModules.Nodes.Add(nodeAux);

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectAdvanced;
                nodeAux.Tag = "WEB_PRJCOMPANYPROJECTSADV-P";
                nodeAux.Key = "WEB_PRJCOMPANYPROJECTSADV-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeModules.Nodes.Add(nodeAux);

                nodeAux = new UltraTreeNode();
                nodeAux.Text = NeoTreeGenerator_lbl_lblProjectProposals;
                nodeAux.Tag = "WEB_PRJPROPOSALS-P";
                nodeAux.Key = "WEB_PRJPROPOSALS-P";
                nodeAux.Override.NodeStyle = NodeStyle.CheckBox;
                nodeAux.Expanded = false;
                nodeModules.Nodes.Add(nodeAux);
                #endregion


                // The two top groups are attached to the root only after they and their sub-groups
                // are fully filled.
                rootNode.Nodes.Add(nodeAdministration);
                rootNode.Nodes.Add(nodeProjects);

                #endregion
            }
        }

        /// <summary>
        /// Returns the list of "PD" administration items as one bold, expanded root with a
        /// folder-icon child per item. The returned collection belongs to a throwaway parent node
        /// and holds exactly that one root.
        /// </summary>
        public TreeNodesCollection GenerateProjectCenterTree()
        {
            UltraTreeNode rootNode = new UltraTreeNode();
            rootNode.Text = NeoTreeGenerator_lbl_lblProjectCenterSyreren;
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            rootNode.Tag = "0-R";
            rootNode.Expanded = true;

            List<Gen_AdministrationItem> _workCenters = new List<Gen_AdministrationItem>();
            using (NHSession session = new NHSession())
            {
                // The DAO list is fetched inside the session. The nodes are built after the
                // session is disposed, using only the Name and ID of each loaded item.
                _workCenters = new Gen_AdministrationItemDao().ListByType("PD");
            }

            UltraTreeNode nodeAux;
            foreach (Gen_AdministrationItem _workCenter in _workCenters)
            {
                nodeAux = new UltraTreeNode();
                nodeAux.Text = _workCenter.Name;
                // Center nodes get a Tag of "<ID>-PD" and no Key, so callers must read the Tag to
                // get the center ID; for example, ID 12 gives "12-PD".
                nodeAux.Tag = _workCenter.ID.ToString() + "-PD";
                nodeAux.Expanded = true;
                nodeAux.LeftImages.Add(Resources._16_FOLDER);
                rootNode.Nodes.Add(nodeAux);
            }

            // The wrapper node exists only to supply a TreeNodesCollection, and its Nodes
            // collection is what gets returned.
            UltraTreeNode auxRootNode = new UltraTreeNode();
            auxRootNode.Nodes.Add(rootNode);

            return auxRootNode.Nodes;
        }

        /// <summary>
        /// Overload that returns the root through an out parameter and applies the caller's
        /// nodeStyle to both the root and every center. Here the folder icon goes on the root
        /// rather than on the center nodes.
        /// </summary>
        public void GenerateProjectCenterTree(out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            rootNode = new UltraTreeNode();
            rootNode.Text = NeoTreeGenerator_lbl_lblProjectCenterSyreren;
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            rootNode.Override.NodeStyle = nodeStyle;
            rootNode.LeftImages.Add(Resources._16_FOLDER);
            rootNode.Tag = "0-R";
            rootNode.Expanded = true;

            List<Gen_AdministrationItem> _workCenters = new List<Gen_AdministrationItem>();
            using (NHSession session = new NHSession())
            {
                _workCenters = new Gen_AdministrationItemDao().ListByType("PD");
            }

            UltraTreeNode nodeAux;
            foreach (Gen_AdministrationItem _workCenter in _workCenters)
            {
                nodeAux = new UltraTreeNode();
                nodeAux.Text = _workCenter.Name;
                nodeAux.Tag = _workCenter.ID.ToString() + "-PD";
                nodeAux.Override.NodeStyle = nodeStyle;
                nodeAux.Expanded = true;
                rootNode.Nodes.Add(nodeAux);
            }
        }

        /// <summary>
        /// Overload that also marks each "PD" center as checked when the given user is linked to
        /// it. The caller's nodeStyle is applied to the center nodes, not to the root.
        /// </summary>
        public void GenerateProjectCenterTree(out UltraTreeNode rootNode, NodeStyle nodeStyle, int userID)
        {
            rootNode = new UltraTreeNode();
            rootNode.Text = NeoTreeGenerator_lbl_lblProjectCenterSyreren;
            rootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            rootNode.LeftImages.Add(Resources._16_FOLDER);
            rootNode.Tag = "0-R";
            rootNode.Expanded = true;

            List<Gen_AdministrationItem> _workCenters = new List<Gen_AdministrationItem>();
            List<R_Gen_User_Center> _allCheckedCenters = new List<R_Gen_User_Center>();
            Gen_User _user;
            using (NHSession session = new NHSession())
            {
                _workCenters = new Gen_AdministrationItemDao().ListByType("PD");
                // The user is loaded by ID so that the user's center links can be listed through
                // the DAO.
                _user = new Gen_UserDao().Load(userID);
                _allCheckedCenters = new R_Gen_User_CenterDao().ListByUser(_user);

                // The nodes are built inside the session because each center runs its own query in
                // the loop below.
                UltraTreeNode nodeAux;
                foreach (Gen_AdministrationItem _workCenter in _workCenters)
                {
                    nodeAux = new UltraTreeNode();
                    nodeAux.Text = _workCenter.Name;
                    nodeAux.Tag = _workCenter.ID.ToString() + "-PD";
                    nodeAux.Override.NodeStyle = nodeStyle;
                    nodeAux.Expanded = true;

                    // The link is looked up by the composite key properties "ID.CenterId" and
                    // "ID.UserId", which makes one query per center. For example, user 7 with a
                    // link row for center 12 gets a checked "12-PD" node, and every center without
                    // a row is unchecked.
                    Dictionary<string, object> searchParametersTrainingCenter = new Dictionary<string, object>();
                    searchParametersTrainingCenter.Add("ID.CenterId", _workCenter.ID);
                    searchParametersTrainingCenter.Add("ID.UserId", userID);

                    List<R_Gen_User_Center> _checkedCenters = new R_Gen_User_CenterDao()
                                                                        .ListByProperties(searchParametersTrainingCenter);

                    // Any match at all counts, so a duplicate link row still gives a single
                    // Checked state.
                    if (_checkedCenters.Count > 0)
                    {
                        nodeAux.CheckedState = CheckState.Checked;
                    }
                    else
                    {
                        nodeAux.CheckedState = CheckState.Unchecked;
                    }

                    rootNode.Nodes.Add(nodeAux);
                }
            }
        }

        /// <summary>
        /// Método que genera el listado de empleados para el árbol de centro de trabajo donde el nivel superior corresponde a los
        /// empleados del centro de trabajo seleccionado. A continuación mostrará los centros de trabajo donde se encuentran el resto
        /// de empleados y los listará a ellos por centro de trabajo.
        /// </summary>
        /// <param name="workCenterID">Id del centro de trabajo a utilizar como nodo raíz {Solo contendrá empleados}.</param>
        public void GenerateAllEmployeesByDatesByWorkCenterTree(int workCenterID, DateTime begin, DateTime end, bool centerNodeChecked, out UltraTreeNode auxRootNode)
        {
            // The employee tree is built inside a NeoUltraTree so that GetNodeByKey can find nodes
            // already added under its root. Those lookups stop the same employee or center from
            // being added twice.
            NeoUltraTree _resultTreeView = new NeoUltraTree();

            UltraTreeNode _rootNode = new UltraTreeNode();
            _rootNode.Tag = "0-R";
            _resultTreeView.RootNodes.Add(_rootNode);

            Gen_AdministrationItem _currentCenter;
            using (NHSession session = new NHSession())
            {
                _currentCenter = new Gen_AdministrationItemDao().Load(workCenterID);
            }

            UltraTreeNode _resultNode_WC_1 = new UltraTreeNode();
            _resultNode_WC_1.Text = _currentCenter.Name;
            // The selected center's node gets a "<ID>-WC" Tag but no Key. Its employees are listed
            // here, and rows for this center are skipped in the other-centers section below.
            _resultNode_WC_1.Tag = _currentCenter.ID + "-WC";
            // centerNodeChecked decides whether the selected center can be checked as a whole or
            // only expanded and collapsed.
            if (centerNodeChecked)
            {
                _resultNode_WC_1.Override.NodeStyle = NodeStyle.CheckBox;
            }
            else
            {
                _resultNode_WC_1.Override.NodeStyle = NodeStyle.ExpandToggleIcons;
            }

            List<Orh_Emp_EmployeeInOut> employees;
            using (NHSession session = new NHSession())
            {
                employees = new Orh_Emp_EmployeeInOutDao().ListByWorkCenterByDates(_currentCenter, begin, end);
                // Sorting by surname before building makes the employee nodes go in in surname
                // order.
                employees.Sort(CompareEmployeeInOutByEmployeeSurname);
            }
            /// TRATAMIENTO DE EMPLEADOS DEL CENTER CORRESPONDIENTE A LA FUNCIONALIDAD
            if (employees != null && employees.Count > 0)
            {
                // The selected center's node is attached only when it has at least one employee in
                // the date range. Otherwise the root holds only the other-centers group.
                _rootNode.Nodes.Add(_resultNode_WC_1);

                UltraTreeNode _resultNode_1;
                foreach (Orh_Emp_EmployeeInOut item in employees)
                {
                    int employeeID = item.Employee.ID;

                    // The key "<employeeID>-<centerID>" lets an employee with several in/out
                    // records in range appear only once. For example, employee 5 with two records
                    // at center 3 gets one node keyed "5-3", built from the first record in sorted
                    // order.
                    string _currentKey = employeeID + "-" + _currentCenter.ID;
                    UltraTreeNode _auxNode = _resultTreeView.GetNodeByKey(_currentKey);
                    if (_auxNode == null)
                    {
                        _resultNode_1 = new UltraTreeNode();
                        _resultNode_1.Text = item.Employee.Surname + ", " + item.Employee.Name;
                        // The Tag holds the employee ID and the in-date as a short date string,
                        // while the Key holds the employee and center pair used for lookups.
                        _resultNode_1.Tag = item.ID.EmployeeId + "-" + item.ID.InDate.ToShortDateString();
                        _resultNode_1.Key = item.ID.EmployeeId.ToString() + "-" + _currentCenter.ID;
                        _resultNode_1.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                        _resultNode_1.Override.NodeStyle = NodeStyle.CheckBox;
                        _resultNode_1.LeftImages.Add(Resources._16_USER_GREEN);

                        _resultNode_WC_1.Nodes.Add(_resultNode_1);
                    }
                }
            }
            #region Nodo para otros centros, si aplica.

            /// CREACIÓN DE NODO PARA EL RESTO DE CENTROS
            UltraTreeNode _resultNode_WC_2 = new UltraTreeNode();
            // The "1-R" group for other centers is always added, even when no other center has
            // employees in range.
            _resultNode_WC_2.Text = NeoTreeGenerator_lbl_lblOtherWorkCentersEmployees;
            _resultNode_WC_2.Tag = "1-R";
            _resultNode_WC_2.Override.NodeStyle = NodeStyle.ExpandToggleIcons;

            _rootNode.Nodes.Add(_resultNode_WC_2);

            /// TRATAMIENTO DE EMPLEADOS A MOSTRAR EN EL RESTO DE CENTROS
            DataTable employees_WC_Other = null;
            using (NHSession session = new NHSession())
            {
                // The DataTable rows are read through the columns WorkCenterID, WorkCenterName,
                // EmployeeID, EmployeeSurname, EmployeeName and InDate.
                employees_WC_Other = new Orh_Emp_EmployeeInOutDao().GetInfoForAllCentersEmployeesTree(begin, end);
            }

            string _currentKey_WC = "";

            UltraTreeNode _resultNode_2 = null;
            UltraTreeNode _resultNode_WC_3 = null;

            if (employees_WC_Other != null && employees_WC_Other.Rows.Count > 0)
            {
                foreach (DataRow _row in employees_WC_Other.Rows)
                {
                    // Rows for the selected center are skipped because those employees were
                    // already placed under that center's node above.
                    if (Convert.ToInt32(_row["WorkCenterID"].ToString()) != workCenterID)
                    {
                        _currentKey_WC = _row["WorkCenterID"].ToString() + "-WC";
                        // A center node is created only the first time its WorkCenterID appears.
                        // For example, rows for centers 4, 4 and 9 create just "4-WC" and "9-WC",
                        // each expanded and checkable.
                        _resultNode_WC_3 = _resultTreeView.GetNodeByKey(_currentKey_WC);

                        if (_resultNode_WC_3 == null)
                        {
                            _resultNode_WC_3 = new UltraTreeNode();
                            _resultNode_WC_3.Text = _row["WorkCenterName"].ToString();
                            _resultNode_WC_3.Tag = _currentKey_WC;
                            _resultNode_WC_3.Key = _currentKey_WC;
                            _resultNode_WC_3.Override.NodeStyle = NodeStyle.CheckBox;
                            _resultNode_WC_3.Expanded = true;
                            _resultNode_WC_3.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);

                            _resultNode_WC_2.Nodes.Add(_resultNode_WC_3);
                        }

                        // The center node is looked up again by key, which gives the node, new or
                        // existing, that the employee below is added to.
                        _currentKey_WC = _row["WorkCenterID"].ToString() + "-WC";
                        _resultNode_WC_3 = _resultTreeView.GetNodeByKey(_currentKey_WC);

                        // This uses the same key format as the selected-center section, so an
                        // employee shows up at most once per center. An employee who has rows in
                        // two other centers appears under both of them.
                        string _currentKey = _row["EmployeeID"].ToString() + "-" + _row["WorkCenterID"].ToString();
                        UltraTreeNode _auxNode = _resultTreeView.GetNodeByKey(_currentKey);

                        if (_auxNode == null)
                        {
                            _resultNode_2 = new UltraTreeNode();
                            _resultNode_2.Text = _row["EmployeeSurname"].ToString() + ", " + _row["EmployeeName"].ToString();
                            // This Tag takes InDate through the row value's ToString, so its text
                            // can differ from the ToShortDateString format used for the selected
                            // center's employees.
                            _resultNode_2.Tag = _row["EmployeeID"].ToString() + "-" + _row["InDate"].ToString();
                            _resultNode_2.Key = _row["EmployeeID"].ToString() + "-" + _row["WorkCenterID"].ToString();
                            _resultNode_2.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.False;
                            _resultNode_2.Override.NodeStyle = NodeStyle.CheckBox;
                            _resultNode_2.LeftImages.Add(Resources._16_USER_GREEN);

                            _resultNode_WC_3.Nodes.Add(_resultNode_2);
                        }
                    }
                }                
            }
            #endregion

            // The caller receives a clone of the built root, not the node inside the lookup tree.
            // The clone is then restyled as a bold, tri-state, filterable root.
            auxRootNode = (UltraTreeNode)_rootNode.Clone();
            auxRootNode.Text = NeoTreeGenerator_lbl_lblAllWorkCentersEmployees;
            auxRootNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            auxRootNode.Tag = "0-R";
            auxRootNode.Override.NodeStyle = NodeStyle.CheckBoxTriStateWithFilter;
            auxRootNode.Expanded = true;
            auxRootNode.LeftImages.Add(Resources._16_FOLDER);

            // Only the root's direct children are visited here: the selected center node, whose
            // Tag ends in "-WC", and the other-centers group "1-R". Formatting of deeper nodes is
            // handed to FormatOtherCenterNodes along with centerNodeChecked.
            foreach (UltraTreeNode item in auxRootNode.Nodes)
            {
                if (item.Tag.ToString().EndsWith("-WC"))
                {
                    item.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

                    // The check style is applied again on the cloned node so the caller's choice
                    // holds in the tree that is returned.
                    if (centerNodeChecked)
                    {
                        item.Override.NodeStyle = NodeStyle.CheckBox;
                    }
                    else
                    {
                        item.Override.NodeStyle = NodeStyle.ExpandToggleIcons;
                    }

                    item.Expanded = true;
                    item.LeftImages.Add(Resources._16_FOLDER);

                    FormatOtherCenterNodes(item, centerNodeChecked);
                }
                else if(item.Tag.ToString().EndsWith("1-R"))
                {
                    item.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                    item.LeftImages.Add(Resources._16_FOLDER);

                    FormatOtherCenterNodes(item, centerNodeChecked);
                }
            }
        }

        #endregion
    }
}
