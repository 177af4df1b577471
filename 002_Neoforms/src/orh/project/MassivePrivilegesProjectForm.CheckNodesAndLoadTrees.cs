/*
 * Builds the two trees of a massive-privileges form and marks an employee's privileges on the
 * project tree. The employee tree holds an active ('A') group and an external ('X') group, each
 * split into folders by initial with one checkbox node per employee. The project tree holds a
 * proposal branch and an execution branch. LoadAreasAndPlanItems fills _listAreas, _listProy and
 * _listTask, and LoadProposalPlanItem then reads _listProy, so that order is required.
 * LoadProjectsTree also touches rootNodeEmployee, which LoadEmployessTree creates. The
 * CheckNodesPrivileges* walks read each node's Key and Tag, query the employee's level on each
 * project or task, and then set the node's check, its icon and the matching _itemsPrivilege*
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Neo.forms;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using Neo.Properties;
using Infragistics.Win;
using Resources = Neo.Properties.Resources;


namespace Neo.forms.orh.project
{
    public partial class MassivePrivilegesProjectForm : Form
    {        
        #region Nuevo From

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios de lectura
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesReadRecursive(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Depth-first walk for level 1 (read). A null collection is ignored, so the walk can
            // be started from any node's Nodes.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    // Every visited node's Key must contain at least one '|', or indexing [1]
                    // throws. A project key such as "42|P" yields "P". The root key "0|ROOT"
                    // yields "ROOT".
                    string key = child.Key.ToString().Split('|')[1];
                    // Convert.ToChar(string) throws unless the string is exactly one character
                    // long, so this test must come first. It also skips folder keys such as "ROOT"
                    // or "AROOT", but their children are still visited below.
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            // The item id comes from the Tag's first segment, not from the Key. A
                            // project tagged "42|<state>" gives 42. A non-numeric first segment
                            // throws FormatException.
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            // One DAO lookup per project or task node, so the cost grows with the
                            // number of items in the tree.
                            int? privilegeSelected = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            // A null result is not equal to 1 and falls to the unchecked branch,
                            // like any other level.
                            if (privilegeSelected == 1)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                // Clearing first makes the privilege icon replace the plain
                                // project or task icon rather than sit beside it.
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    child.LeftImages.Add(Resources._16_PROJECT_VIEW);
                                }
                                else
                                {
                                    child.LeftImages.Add(Resources._16_TASK2_VIEW);
                                }
                                // Collects the item id for read-level items. Only matched nodes
                                // add an id, and unmatched nodes never remove one.
                                _itemsPrivilegeRead.Add(id);

                                // Walks up to the root and expands every ancestor so the checked
                                // node is visible. The node's own expanded state is left alone.
                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                // Clears any check left by an earlier pass. An icon set earlier
                                // and an id already collected are not touched here.
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Recursion runs for every child, matched or not, including folders, so items
                    // at any depth are reached.
                    CheckNodesPrivilegesReadRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios de escritura
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesWrite(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Entry walk for level 2 (write). The per-node logic matches the read walk, but only
            // this top level runs here, because children are handed to
            // CheckNodesPrivilegesWriteRecursive.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {

                    // Same Key contract as the read walk: at least one '|', and only a
                    // one-character second segment of 'P' or 'T' is examined.
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            // Each lookup is its own DAO call, made without the NHSession wrapper
                            // that the combined walk uses.
                            int? privilegeSelected = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            // Level 2 selects the edit icons and the _itemsPrivilegeWrite
                            // collection.
                            if (privilegeSelected == 2)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    child.LeftImages.Add(Resources._16_PROJECT_EDIT);
                                }
                                else
                                {
                                    child.LeftImages.Add(Resources._16_TASK2_EDIT);
                                }
                                // Write-level ids go to their own collection, separate from the
                                // read and restricted ones.
                                _itemsPrivilegeWrite.Add(id);

                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Descends through the recursive twin. Both bodies are identical, so an edit
                    // to one must be repeated in the other, or the top level and the deeper levels
                    // will behave differently.
                    CheckNodesPrivilegesWriteRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios de escritura de manera recursiva
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesWriteRecursive(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Recursive twin of CheckNodesPrivilegesWrite. It calls itself for every deeper level.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            // The id comes from the Tag's first segment, so a node whose Tag does
                            // not start with a number throws here.
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            int? privilegeSelected = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            // Anything other than 2, including null, unchecks the node.
                            if (privilegeSelected == 2)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    child.LeftImages.Add(Resources._16_PROJECT_EDIT);
                                }
                                else
                                {
                                    child.LeftImages.Add(Resources._16_TASK2_EDIT);
                                }
                                _itemsPrivilegeWrite.Add(id);

                                // Expands the whole ancestor chain, so a match deep in a task
                                // hierarchy opens every branch down to it.
                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Self-recursion. The tree depth sets the call-stack depth.
                    CheckNodesPrivilegesWriteRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios restringidos
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesRestricted(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Entry walk for level 3 (restricted). Children go to
            // CheckNodesPrivilegesRestrictedRecursive.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            // Same per-node DAO lookup as the other single-level walks.
                            int? privilegeSelected = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            // Level 3 selects the restricted icons and _itemsPrivilegeRestricted.
                            if (privilegeSelected == 3)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    child.LeftImages.Add(Resources._16_PROJECT_RESTRICTED);
                                }
                                else
                                {
                                    child.LeftImages.Add(Resources._16_TASK2_RESTRICTED);
                                }
                                // Restricted ids are collected apart from the read and write sets.
                                _itemsPrivilegeRestricted.Add(id);

                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Hands the subtrees to the recursive twin, which repeats this body for all
                    // deeper levels.
                    CheckNodesPrivilegesRestrictedRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios restringidos de manera recursiva
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesRestrictedRecursive(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Recursive twin of CheckNodesPrivilegesRestricted. It adds the id before swapping the
            // icon. Neither step depends on the other, so this ordering gives the same outcome as
            // the entry walk.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            int? privilegeSelected = new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            // Only level 3 matches. Levels 1 and 2 leave the node unchecked in
                            // this walk.
                            if (privilegeSelected == 3)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                _itemsPrivilegeRestricted.Add(id);
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    child.LeftImages.Add(Resources._16_PROJECT_RESTRICTED);
                                }
                                else
                                {
                                    child.LeftImages.Add(Resources._16_TASK2_RESTRICTED);
                                }

                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Self-recursion into each child's subtree.
                    CheckNodesPrivilegesRestrictedRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesAll(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Combined walk: a node is checked at any of levels 1, 2 or 3, and the icon shows
            // which level it has. The id goes into the single _itemsPrivilege collection whatever
            // the level.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {

                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            int? privilegeSelected;

                            // Each lookup gets its own NHSession, created and disposed per node,
                            // so a tree with N items creates N sessions.
                            using (NHSession session = new NHSession())
                            {
                                privilegeSelected =
                                    new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            }

                            // Null and any value outside 1–3 fall to the unchecked branch.
                            if (privilegeSelected == 1 || privilegeSelected == 2 || privilegeSelected == 3)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                _itemsPrivilege.Add(id);
                                child.LeftImages.Clear();
                                child.LeftImages.Clear();
                                // 'P' selects the project icon set. Any other accepted key, which
                                // can only be 'T', selects the task set.
                                if (Convert.ToChar(key) == 'P')
                                {
                                    // The check above already limits the value to 1, 2 or 3, so
                                    // exactly one case runs. For example, a project node with
                                    // level 2 gets _16_PROJECT_EDIT.
                                    switch (privilegeSelected)
                                    {
                                        case 2:
                                            child.LeftImages.Add(Resources._16_PROJECT_EDIT);
                                            break;
                                        case 1:
                                            child.LeftImages.Add(Resources._16_PROJECT_VIEW);
                                            break;
                                        case 3:
                                            child.LeftImages.Add(Resources._16_PROJECT_RESTRICTED);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Same mapping for task nodes. For example, level 3 gives
                                    // _16_TASK2_RESTRICTED.
                                    switch (privilegeSelected)
                                    {
                                        case 2:
                                            child.LeftImages.Add(Resources._16_TASK2_EDIT);
                                            break;
                                        case 1:
                                            child.LeftImages.Add(Resources._16_TASK2_VIEW);
                                            break;
                                        case 3:
                                            child.LeftImages.Add(Resources._16_TASK2_RESTRICTED);
                                            break;
                                    }
                                }

                                // Expands every ancestor so each node with any privilege is shown.
                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Children go to CheckNodesPrivilegesAllRecursive, which repeats this logic at
                    // every deeper level.
                    CheckNodesPrivilegesAllRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        /// <summary>
        /// recorre el arbol de los nodos del plan de acciones y marca los que tiene con privilegios de manera recursiva
        /// </summary>
        /// <param name="nodes"> Coleccion de nodos del arbol</param>
        /// <param name="privilege">numero de privilegio a revisar</param>
        /// <param name="idEmployee">id del empleado a revisar</param>
        /// 
        private void CheckNodesPrivilegesAllRecursive(TreeNodesCollection nodes, int privilege, int idEmployee)
        {
            // Recursive twin of CheckNodesPrivilegesAll. Apart from clearing the icons once
            // instead of twice, its body is the same.
            if (nodes != null)
            {
                foreach (UltraTreeNode child in nodes)
                {
                    string key = child.Key.ToString().Split('|')[1];
                    if (key.Length == 1)
                    {
                        if (Convert.ToChar(key) == 'P' || Convert.ToChar(key) == 'T')
                        {
                            int id = Convert.ToInt32(child.Tag.ToString().Split('|')[0]);

                            int? privilegeSelected;
                            // Uses a per-node session, as in the entry walk.
                            using (NHSession session = new NHSession())
                            {
                                privilegeSelected =
                                    new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(id, idEmployee);
                            }
                            // A combined match needs one of the three known levels. Null leaves
                            // the node unchecked.
                            if (privilegeSelected == 1 || privilegeSelected == 2 || privilegeSelected == 3)
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Checked;
                                _itemsPrivilege.Add(id);
                                child.LeftImages.Clear();
                                if (Convert.ToChar(key) == 'P')
                                {
                                    // With the value already limited to 1–3, exactly one project
                                    // icon is added.
                                    switch (privilegeSelected)
                                    {
                                        case 2:
                                            child.LeftImages.Add(Resources._16_PROJECT_EDIT);
                                            break;
                                        case 1:
                                            child.LeftImages.Add(Resources._16_PROJECT_VIEW);
                                            break;
                                        case 3:
                                            child.LeftImages.Add(Resources._16_PROJECT_RESTRICTED);
                                            break;
                                    }
                                }
                                else
                                {
                                    // Task nodes use the TASK2 icon set with the same level
                                    // mapping.
                                    switch (privilegeSelected)
                                    {
                                        case 2:
                                            child.LeftImages.Add(Resources._16_TASK2_EDIT);
                                            break;
                                        case 1:
                                            child.LeftImages.Add(Resources._16_TASK2_VIEW);
                                            break;
                                        case 3:
                                            child.LeftImages.Add(Resources._16_TASK2_RESTRICTED);
                                            break;
                                    }
                                }

                                for (UltraTreeNode xParent = child.Parent; xParent != null; xParent = xParent.Parent)
                                {
                                    xParent.Expanded = true;
                                }
                            }
                            else
                            {
                                child.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                            }
                        }
                    }
                    // Self-recursion, so levels below the first are handled here.
                    CheckNodesPrivilegesAllRecursive(child.Nodes, privilege, idEmployee);
                }
            }
        }

        #endregion

        #region Cargar Proyectos

        /// <summary>
        /// Builds the project tree in a fixed order: item lists, root, proposal branch, execution
        /// branch, and then attachment to the control. LoadAreasAndPlanItems must run first because
        /// LoadProposalPlanItem sorts _listProy. rootNodeEmployee must already exist, since it is
        /// dereferenced below.
        /// </summary>
        private void LoadProjectsTree()
        {
            //armo la lista con areas y planes de acciones
            LoadAreasAndPlanItems();

            //cargo el nodo padre de Proyectos
            rootNodeProjects = new UltraTreeNode();
            rootNodeProjects.Text = MassivePrivilegesProjectForm_ProjectsTree;
            rootNodeProjects.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNodeProjects.LeftImages.Add(Resources._16_FOLDER);
            // Children of the root are shown sorted ascending.
            rootNodeProjects.Override.Sort = SortType.Ascending;
            // The root's Key "0|ROOT" gives "ROOT" to the privilege walks. That fails the
            // one-character test, so the root is skipped and only its descendants are examined.
            rootNodeProjects.Tag = "0|R";
            rootNodeProjects.Key = "0|ROOT";
            rootNodeProjects.Expanded = true;

            //desmarco el nodo raiz de empleados
            rootNodeEmployee.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            //cargo los planes de acciones
            LoadProposalPlanItem();
            //agrego el nodo de la propuesta al arbol
            rootNodeProjects.Nodes.Add(ProposalNode);
            //cargo los proyectos en ejecuciones
            LoadProjectsExecution();
            //agrego el nodo de la ejecuccion al arbol
            rootNodeProjects.Nodes.Add(ExecutionNode);
            //agrego el arbol de proyectos
            neoUltraTreeProjects.RootNodes.Add(rootNodeProjects);
        }

        #endregion

        #region Cargar Empleados

        /// <summary>
        /// carga el arbol de empleados, armado por letra del abecedario y a su vez se encuentra el apellido y nombre
        /// </summary>
        private void LoadEmployessTree()
        {
            //cargo el nodo raiz del arbol de empleados
            rootNodeEmployee = new UltraTreeNode();
            // Starts the employee root, which uses the same Tag and Key as the projects root. The
            // two roots live in separate tree controls.
            rootNodeEmployee.Text = MassivePrivilegesProjectForm_EmployeesTree;
            rootNodeEmployee.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNodeEmployee.LeftImages.Add(Resources._16_FOLDER);
            rootNodeEmployee.Override.Sort = SortType.Ascending;
            rootNodeEmployee.Tag = "0|R";
            rootNodeEmployee.Key = "0|ROOT";
            // Starts unchecked. LoadProjectsTree also resets this check later.
            rootNodeEmployee.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNodeEmployee.Expanded = true;

            //creo el nodo de empleados activos
            UltraTreeNode nodeA = new UltraTreeNode();
            //creo el nodo de empleados externos
            UltraTreeNode nodeE = new UltraTreeNode();

            // Each bitmap is fetched once, and the same object is added to every employee node of
            // that kind.
            Bitmap user_active = Resources._16_USER_GREEN;//imagen para empleados activos
            Bitmap user_extern = Resources._16_USER_BLUE;//imagen para empleados externos

            //propiedades para el nodo de empleados activos
            nodeA.Text = MassivePrivilegesProjectForm_EmployeesActiveNode;
            nodeA.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // The group, initial and employee nodes all use checkbox style. The root is not given
            // that style.
            nodeA.Override.NodeStyle = NodeStyle.CheckBox;
            nodeA.LeftImages.Add(Resources._16_FOLDER);
            // Group nodes put "1" first and a type letter second: Tag "1|R" and Key "1|AROOT" for
            // active employees.
            nodeA.Tag = "1|R";
            nodeA.Key = "1|AROOT";
            nodeA.Expanded = false;

            //propiedades para el nodo de empleados externso
            nodeE.Text = MassivePrivilegesProjectForm_EmployeesExternNode;
            nodeE.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeE.Override.NodeStyle = NodeStyle.CheckBox;
            nodeE.LeftImages.Add(Resources._16_FOLDER);
            nodeE.Tag = "1|X";
            nodeE.Key = "1|EROOT";
            nodeE.Expanded = false;

            // Lista de iniciales de empleados activos
            List<char> initials = new List<char>();
            // The list of initials is loaded in its own session. Each initial then triggers
            // another query below, so N initials mean N + 1 queries per status.
            using (new NHSession())
            {
                initials = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus('A');
            }

            UltraTreeNode nodeInit;//nodo de inicial de empleado
            List<Orh_Emp_Employee> employeesA;//lista de empleados por inicial de nombre

            foreach (char init in initials)
            {
                nodeInit = new UltraTreeNode(init.ToString());
                nodeInit.LeftImages.Add(Resources._16_FOLDER);
                nodeInit.Override.NodeStyle = NodeStyle.CheckBox;
                // A char plus a string concatenates. Initial 'G' gives Tag "G|A" and Key
                // "G|AROOT".
                nodeInit.Tag = init + "|A";
                nodeInit.Key = init + "|AROOT";
                employeesA = new List<Orh_Emp_Employee>();
                using (new NHSession())
                {
                    // For initial 'G', the pattern string "G%" and status 'A' are passed to the
                    // surname query.
                    employeesA = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(init + "%", 'A');
                }
                // Sorted in memory by surname, ascending, whatever order the query returned.
                employeesA.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));

                // An initial with no matching employees still gets an empty folder added below. It
                // is only left collapsed.
                if (employeesA.Count > 0)
                {
                    //cargo los empleados que comienzan con la letra inicial y con estado A
                    foreach (Orh_Emp_Employee e in employeesA)
                    {
                        UltraTreeNode node = new UltraTreeNode();
                        // Display text is "Surname, Name".
                        node.Text = e.Surname + ", " + e.Name;
                        node.LeftImages.Add(user_active);
                        // Employee nodes put the kind first and the id second: Tag "A|17" and Key
                        // "ACT|17". Project nodes use the reverse order, so code reading employee
                        // ids must take segment [1].
                        node.Tag = "A|" + e.ID;
                        node.Key = "ACT|" + e.ID;
                        node.Override.NodeStyle = NodeStyle.CheckBox;
                        nodeInit.Nodes.Add(node);
                    }
                }
                else
                {
                    nodeInit.Expanded = false;
                }

                //agrego el nodo con los empleados activos a la lista
                nodeA.Nodes.Add(nodeInit);
            }

            //agrego el nodo de empleados activos al nodo raiz
            rootNodeEmployee.Nodes.Add(nodeA);
            // Lista de iniciales de empleados externos
            List<char> initialsX;
            // Same construction for external employees (status 'X'), each in its own session.
            using (NHSession session = new NHSession())
            {
                initialsX = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus('X');
            }

            UltraTreeNode nodeExternEmployeeInit;//nodo de inicial de empleado
            List<Orh_Emp_Employee> employeesX;//lista de empleados por inicial de nombre

            foreach (char init in initialsX)
            {
                nodeExternEmployeeInit = new UltraTreeNode(init.ToString());
                nodeExternEmployeeInit.LeftImages.Add(Resources._16_FOLDER);
                nodeExternEmployeeInit.Override.NodeStyle = NodeStyle.CheckBox;
                // Initial folders under the external group use Tag "G|E" and Key "G|EROOT", while
                // the group itself is tagged "1|X".
                nodeExternEmployeeInit.Tag = init + "|E";
                nodeExternEmployeeInit.Key = init + "|EROOT";
                employeesX = new List<Orh_Emp_Employee>();
                using (NHSession session = new NHSession())
                {
                    employeesX = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(init + "%", 'X');
                }
                // Sorted by surname ascending, as for active employees.
                employeesX.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));

                if (employeesX.Count > 0)
                {
                    //cargo los empleados que comienzan con la letra inicial y con estado X
                    foreach (Orh_Emp_Employee e in employeesX)
                    {
                        UltraTreeNode node = new UltraTreeNode();
                        node.Text = e.Surname + ", " + e.Name;
                        node.LeftImages.Add(user_extern);
                        // External employee nodes are tagged "E|17" and keyed "EXT|17".
                        node.Tag = "E|" + e.ID;
                        node.Key = "EXT|" + e.ID;
                        node.Override.NodeStyle = NodeStyle.CheckBox;
                        nodeExternEmployeeInit.Nodes.Add(node);
                    }
                }
                else
                {
                    // Empty external initials still appear, collapsed.
                    nodeExternEmployeeInit.Expanded = false;
                }

                //agrego el nodo con los empleados externos a la lista
                nodeE.Nodes.Add(nodeExternEmployeeInit);
            }

            //agrego el nodo de empleados externos al nodo raiz
            rootNodeEmployee.Nodes.Add(nodeE);

            // The root is attached only after both groups are filled.
            neoUltraTreeEmployees.RootNodes.Add(rootNodeEmployee);
        }

        #endregion

        #region Cargar Actions Plan (proyectos)

        /// <summary>
        /// Arma la lista con las areas, proyectos, padres y hijos de proyectos de un proceso
        /// </summary>
        public void LoadAreasAndPlanItems()
        {
            // Loads all areas and plan items, then splits the items into projects and tasks.
            List<Prj_ActionPlanItem> list;
            using (new NHSession())
            {
                _listAreas = new Prj_ActionPlanAreaDao().List();
                list = new Prj_ActionPlanItemDao().List();
                _listProy = new List<Prj_ActionPlanItem>();
                _listTask = new List<Prj_ActionPlanItem>();
                foreach (Prj_ActionPlanItem item in list)
                {
                    // Items without a Parent are projects. Every other item, at any depth, goes to
                    // the task list.
                    if (item.Parent == null) _listProy.Add(item);
                    else
                        _listTask.Add(item);
                }
            }
            string[] codeT;
            int lastCode;
            // Pads task codes whose last segment is 1–9 with a leading space. Each task's Code
            // must be non-null.
            foreach (Prj_ActionPlanItem task in _listTask)
            {
                // For example, "3.2" splits into ["3","2"] and "3.12" into ["3","12"].
                codeT = task.Code.Split('.');
                // Codes without a dot have one segment and are left unchanged.
                if (codeT != null && codeT.Length > 1)
                {
                    // The last segment must be numeric, or Convert.ToInt32 throws FormatException.
                    lastCode = Convert.ToInt32(codeT[codeT.Length - 1]);
                    // "3.2" has last segment 2 and becomes " 3.2". "3.12" (12) and "3.0" (0) stay
                    // unchanged. When codes are compared as strings, this keeps "3.2" ahead of
                    // "3.12".
                    if (lastCode > 0 && lastCode < 10)
                        task.Code = " " + task.Code;
                }
            }

        }

        /// <summary>
        /// Carga los proyectos en propuesta
        /// </summary>
        private void LoadProposalPlanItem()
        {
            // Records whether at least one project was added, which decides whether tasks are
            // loaded at all.
            bool projectsAdd = false; //flag para saber si agrega o no proyectos al nodo de la propuesta

            //creo el nodo de la propuesta
            ProposalNode = new UltraTreeNode();
            ProposalNode.Key = "1|ROOT";
            ProposalNode.Tag = "1|P";
            ProposalNode.Text = MassivePrivilegesProjectForm_ProjectsProposalNode;
            ProposalNode.LeftImages.Add(Resources._16_FOLDER);
            ProposalNode.Override.NodeStyle = NodeStyle.CheckBox;
            ProposalNode.Expanded = false;
            ProposalNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // Adds 2 units of spacing before the proposal node.
            ProposalNode.Override.NodeSpacingBefore = 2;

            // Needs _listProy already filled by LoadAreasAndPlanItems. Sorting by Code ascending
            // adds the projects in code order.
            _listProy.Sort(new Prj_ActionPlanItemDao().GetComparer("Code", "ASC"));

            UltraTreeNode nodePlan;

            // Cargo la sublista de proyectos en la "Propuesta", los que se encuentran en planificacion
            foreach (Prj_ActionPlanItem plan in _listProy)
            {
                // Only projects the DAO reports as in planification go under the proposal branch.
                if (new Prj_ActionPlanItemDao().IsInPlanification(plan))
                {
                    nodePlan = new UltraTreeNode();
                    nodePlan.Text = plan.Code + " " + plan.Name;
                    // Tag "42|<State>" and Key "42|P". The privilege walks take the id 42 from the
                    // Tag and the type 'P' from the Key.
                    nodePlan.Tag = plan.ID + "|" + plan.State;
                    nodePlan.Key = plan.ID + "|" + 'P';
                    nodePlan.LeftImages.Add(Resources._16_PROJECT);
                    nodePlan.Override.NodeStyle = NodeStyle.CheckBox;
                    ProposalNode.Nodes.Add(nodePlan);

                    projectsAdd = true;
                }
            }

            //si agrego proyectos, entonces los hijos (tareas) de estos tambien hay que cargarselos
            if (projectsAdd)
            {
                // Task loading runs only when projects were added, and it receives the proposal
                // node's children as its starting collection.
                LoadTask(ProposalNode.Nodes);
            }
        }

        #endregion
    }
}
