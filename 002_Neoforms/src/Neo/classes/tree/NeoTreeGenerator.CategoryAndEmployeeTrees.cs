/*
 * Builds Infragistics UltraTree node hierarchies for administration item lists and employee
 * pickers. Six methods each query one type code through Gen_AdministrationItemDao and hang one
 * node per item under a bold, expanded root node, then return that root inside a
 * TreeNodesCollection. The employee methods fetch the surname initials for a status ('A' or 'X'),
 * then query and sort the employees for each initial, producing letter folders that hold checkbox
 * nodes. Every query runs in its own NHSession, which is disposed before the nodes are built.
 * Callers tell nodes apart by the Tag strings built here, and the tag format differs from method
 * to method.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using System.Drawing;
using Neo.Properties;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win;
using Resources = Neo.Properties.Resources;
namespace Neo.classes.tree
{
    partial class NeoTreeGenerator
    {
        /// <summary>
        /// Lists the administration items of type "CP" as children of one bold root. The result is
        /// a collection holding only that root, with one child per returned item in the order the
        /// DAO returned them.
        /// </summary>
        public TreeNodesCollection GenerateProfessionalCategoriesTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblProfessionalCategories;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // "0-R" marks the root. Every item list in this file uses the same root tag, so the
            // root alone does not tell which list a tree shows.
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            // The query runs inside an NHSession that is disposed right after the list comes back.
            // The node-building loop below runs after the session is closed.
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("CP");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                // The tag joins the item ID and the type code, so for ID 12 it is "12-CP". Code
                // reading it back can split on '-' to get the ID and the list type.
                node.Tag = item.ID.ToString() + "-CP";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            // A throwaway parent node exists only so that the master node can be returned as a
            // TreeNodesCollection. The caller gets a collection of exactly one node.
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

        /// <summary>
        /// Same shape as the professional categories tree, but queries type "GC" and tags each
        /// child "&lt;ID&gt;-GC".
        /// </summary>
        public TreeNodesCollection GenerateCotizationGroupsTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblCotizationGroups;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("GC");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-GC";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

        /// <summary>
        /// Same shape as the other item lists, with type "CC" and child tags such as "7-CC".
        /// </summary>
        public TreeNodesCollection GenerateCostCentersTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblCostCenters;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("CC");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-CC";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }
        
        /// <summary>
        /// Item list for type "SD". Children are tagged "&lt;ID&gt;-SD" under the shared "0-R"
        /// root.
        /// </summary>
        public TreeNodesCollection GenerateSubdivisionTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblSubdivisions;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("SD");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-SD";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

        /// <summary>
        /// Item list for type "WL". If the DAO returns no items, the root is still returned,
        /// expanded and with no children.
        /// </summary>
        public TreeNodesCollection GenerateLevelsTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblLevels;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("WL");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-WL";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

        /// <summary>
        /// Item list for type "TI". Unlike the other item-list methods, its name has no Generate
        /// prefix, but it builds the same single-root collection.
        /// </summary>
        public TreeNodesCollection InternalCategoriesTree()
        {
            UltraTreeNode master = new UltraTreeNode();
            UltraTreeNode node;
            master.Text = NeoTreeGenerator_lbl_lblInternalCategories;
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            master.Tag = "0-R";
            master.Expanded = true;
            Gen_AdministrationItemDao itemDao = new Gen_AdministrationItemDao();
            List<Gen_AdministrationItem> itemsList = new List<Gen_AdministrationItem>();
            using (NHSession sess = new NHSession())
            {
                itemsList = itemDao.ListByType("TI");
            }
            foreach (Gen_AdministrationItem item in itemsList)
            {
                node = new UltraTreeNode();
                node.Text = item.Name;
                node.Tag = item.ID.ToString() + "-TI";
                node.Expanded = true;
                node.LeftImages.Add(Resources._16_TOOLS);
                master.Nodes.Add(node);
            }
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

        /// <summary>
        /// Returns two top-level nodes: active employees ("1-R", expanded) and external employees
        /// ("1-X", collapsed). Each holds one folder per surname initial, and each folder holds a
        /// checkbox node per employee. The method makes one initials query plus one employee query
        /// per initial for each status.
        /// </summary>
        public TreeNodesCollection GenerateWorkActiveAndExternEmployees()
        {
            UltraTreeNode root = new UltraTreeNode();
            UltraTreeNode internalNode = new UltraTreeNode();
            UltraTreeNode externNode = new UltraTreeNode();
            internalNode.Text = NeoTreeGenerator_lbl_lblActiveParticipantsProjects;
            internalNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            internalNode.Tag = "1-R";
            internalNode.Expanded = true;
            externNode.Text = NeoTreeGenerator_lbl_lblExternalParticipantsProjects;
            externNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            externNode.Tag = "1-X";
            // Only the external group starts collapsed, so the active employees are what the user
            // sees first.
            externNode.Expanded = false;
            Orh_Emp_EmployeeDao employeeDao = new Orh_Emp_EmployeeDao();
            List<char> initialsLeterList= new List<char>();
            using (NHSession sess = new NHSession())
            {
                // Returns the distinct initial letters of the employees with status 'A'. Each
                // letter then drives its own surname query, so the letter folders follow the order
                // of this list.
                initialsLeterList = employeeDao.ListEmployeesInitialsByStatus('A');
            }
            foreach (char letter in initialsLeterList)
            {
                UltraTreeNode initialLetterNode = new UltraTreeNode(letter.ToString());
                initialLetterNode.LeftImages.Add(Resources._16_FOLDER);
                // The folder tag is the letter followed by "Active", for example "GActive".
                // Because employee nodes in both groups share the "E|" prefix, only this folder
                // tag shows which group an employee sits under.
                initialLetterNode.Tag = letter + "Active";
                List<Orh_Emp_Employee> employeesList = new List<Orh_Emp_Employee>();
                using (NHSession sess = new NHSession())
                {
                    // letter + "%" builds a LIKE-style surname prefix pattern, for example "G%"
                    // for letter 'G'. It is combined with the status so that only active employees
                    // come back.
                    employeesList = employeeDao.ListBySurnameByStatus(letter + "%", 'A');
                }
                // Sorting happens in memory after the session is closed, using the DAO's comparer
                // on Surname in ascending order.
                employeesList.Sort(employeeDao.GetComparer("Surname", "ASC"));
                if (employeesList.Count > 0)
                {
                    // One bitmap instance is shared by every employee node in this folder.
                    Bitmap photoInProcess = Resources._16_USER_GREEN;
                    foreach (Orh_Emp_Employee employee in employeesList)
                    {
                        UltraTreeNode employeeNode = new UltraTreeNode();
                        employeeNode.Text = employee.Surname + ", " + employee.Name;
                        employeeNode.LeftImages.Add(photoInProcess);
                        // The tag is "E|" plus the employee ID, for example "E|57". The pipe
                        // separates the prefix from the ID.
                        employeeNode.Tag = "E|" + employee.ID;
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                        initialLetterNode.Nodes.Add(employeeNode);
                    }
                }
                else
                {
                    // An initial with no matching employees still gets a folder, left collapsed
                    // and empty.
                    initialLetterNode.Expanded = false;
                }

                internalNode.Nodes.Add(initialLetterNode);
             
            }
            root.Nodes.Add(internalNode);
            using (NHSession sess = new NHSession())
            {
                // The initials list is reused for status 'X'. The loop below mirrors the active
                // loop but tags folders with "Extern".
                initialsLeterList = employeeDao.ListEmployeesInitialsByStatus('X');
            }
            foreach (char letter in initialsLeterList)
            {
                UltraTreeNode initialLetterNode = new UltraTreeNode(letter.ToString());
                initialLetterNode.LeftImages.Add(Resources._16_FOLDER);
                initialLetterNode.Tag = letter + "Extern";
                List<Orh_Emp_Employee> employeesList = new List<Orh_Emp_Employee>();
                using (NHSession sess = new NHSession())
                {
                    // Same prefix pattern as above, restricted to status 'X'.
                    employeesList = employeeDao.ListBySurnameByStatus(letter + "%", 'X');
                }
                employeesList.Sort(employeeDao.GetComparer("Surname", "ASC"));
                if (employeesList.Count > 0)
                {
                    Bitmap photoInProcess = Resources._16_USER_GREEN;
                    foreach (Orh_Emp_Employee employee in employeesList)
                    {
                        UltraTreeNode employeeNode = new UltraTreeNode();
                        employeeNode.Text = employee.Surname + ", " + employee.Name;
                        employeeNode.LeftImages.Add(photoInProcess);
                        // External employees use the same "E|" prefix as active ones in this
                        // method.
                        employeeNode.Tag = "E|" + employee.ID;
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                        initialLetterNode.Nodes.Add(employeeNode);
                    }
                }
                else
                {
                    initialLetterNode.Expanded = false;
                }
                externNode.Nodes.Add(initialLetterNode);
            }
            root.Nodes.Add(externNode);
            return root.Nodes;
        }
        /// <summary>
        /// Builds the project participants tree into the out parameter rather than returning it.
        /// Under root "INVESTIGADORES" come three groups: participants of the project above itemID
        /// ("1-P"), active employees ("1-R") and external employees ("1-X"). Employee tags here are
        /// "P|", "A|" and "E|" respectively, so the same employee can appear under several groups
        /// with different prefixes.
        /// </summary>
        public void GenerateProjectParticipantsTree(out UltraTreeNode rootNode, int itemID)
        {
            rootNode = new UltraTreeNode();
            rootNode.Text = "INVESTIGADORES";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.LeftImages.Add(Resources._16_FOLDER);
            // The descending sort override is set on the root node, so UltraTree orders the root's
            // child groups by text in descending order rather than by insertion order.
            rootNode.Override.Sort = SortType.Descending;
            rootNode.Tag = "0-R";
            // The root starts unchecked.
            rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            rootNode.Expanded = true;
            UltraTreeNode projectParticipantsNode = new UltraTreeNode();
            UltraTreeNode internalNode = new UltraTreeNode();
            UltraTreeNode externNode = new UltraTreeNode();
            Bitmap photoInProcess = Resources._16_USER_GREEN;
            projectParticipantsNode.Text = NeoTreeGenerator_lbl_lblParticipantsProjects;
            projectParticipantsNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            projectParticipantsNode.Override.NodeStyle = NodeStyle.Standard;
            projectParticipantsNode.LeftImages.Add(Resources._16_FOLDER);
            projectParticipantsNode.Tag = "1-P";
            projectParticipantsNode.Expanded = true;
            internalNode.Text = NeoTreeGenerator_lbl_lblActiveParticipantsProjects;
            internalNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            internalNode.Override.NodeStyle = NodeStyle.Standard;
            internalNode.LeftImages.Add(Resources._16_FOLDER);
            internalNode.Tag = "1-R";
            internalNode.Expanded = false;
            externNode.Text = NeoTreeGenerator_lbl_lblExternalParticipantsProjects;
            externNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            externNode.Override.NodeStyle = NodeStyle.Standard;
            externNode.LeftImages.Add(Resources._16_FOLDER);
            externNode.Tag = "1-X";
            externNode.Expanded = false;
            DataTable projectParticipants;
            using (NHSession session = new NHSession())
            {
                // DependingProject resolves the project that itemID belongs to. When it returns
                // null, there are no participants to show, and the DataTable stays null.
                Prj_ActionPlanItem parentProject = new Prj_ActionPlanItemDao().DependingProject(itemID);
                if (parentProject != null)
                    projectParticipants =
                        new R_ActionPlanItem_EmployeeDao().GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(parentProject.ID);
                else
                    projectParticipants = null;
            }
            if (projectParticipants != null)
            {
               // Rows is checked before iterating. An empty table simply adds no participant
               // nodes.
               if(projectParticipants.Rows!=null)
               {
                   foreach (DataRow row in projectParticipants.Rows)
                   {
                       // The display text is "Surname, Name", built from the row columns. A DBNull
                       // column concatenates as an empty string.
                       string fullName = row["EmpSurname"] + ", " + row["EmpName"];
                       // pk_EmpID is converted through its string form. A DBNull or non-numeric
                       // value turns into an empty or non-numeric string, and Convert.ToInt32
                       // throws FormatException.
                       int employeeID = Convert.ToInt32(row["pk_EmpID"].ToString());

                       UltraTreeNode employeeNode = new UltraTreeNode();
                       employeeNode.Text = fullName;
                       employeeNode.LeftImages.Add(photoInProcess);
                       // Participants are tagged "P|<ID>", for example "P|57". This keeps them
                       // distinct from the "A|" and "E|" nodes of the same employee further down.
                       employeeNode.Tag = "P|" + employeeID;
                       employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                       projectParticipantsNode.Nodes.Add(employeeNode);
                   }
               }  
            }
            else
            {
                // With no parent project, the participants group is hidden, and the active group
                // is expanded instead so that the tree still opens on a populated list.
                projectParticipantsNode.Visible = false;
                internalNode.Expanded = true;
            }
            // When the participants group ends up empty (no parent project, or no rows), its node
            // style is set back to Default instead of Standard.
            if(projectParticipantsNode.Nodes==null)
                projectParticipantsNode.Override.NodeStyle = NodeStyle.Default;
            else if(projectParticipantsNode.Nodes.Count==0)
                projectParticipantsNode.Override.NodeStyle = NodeStyle.Default;
            // The participants group is added even when hidden, so it is always the root's first
            // child.
            rootNode.Nodes.Add(projectParticipantsNode);
            List<char> initialsLeterList = new List<char>();
            using (NHSession sess = new NHSession())
            {
                // A fresh DAO is created for each call in this method. Each query still runs in
                // its own short NHSession.
                initialsLeterList = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus('A');
            }
            foreach (char letter in initialsLeterList)
            {
                UltraTreeNode initialLetterNode = new UltraTreeNode(letter.ToString());
                initialLetterNode.LeftImages.Add(Resources._16_FOLDER);
                initialLetterNode.Override.NodeStyle = NodeStyle.Standard;
                initialLetterNode.Tag = letter + "Active";
                // The Key repeats the tag, for example "GActive". This lets callers look up a
                // letter folder by key, and the active and external folders for the same letter
                // get different keys.
                initialLetterNode.Key = letter + "Active";
                List<Orh_Emp_Employee> employeesList = new List<Orh_Emp_Employee>();
                using (NHSession sess = new NHSession())
                {
                    employeesList = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(letter + "%", 'A');
                }
                // The sort uses yet another new DAO instance, and only its comparer is needed.
                employeesList.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
                if (employeesList.Count > 0)
                {
                    foreach (Orh_Emp_Employee employee in employeesList)
                    {
                        UltraTreeNode employeeNode = new UltraTreeNode();
                        employeeNode.Text = employee.Surname + ", " + employee.Name;
                        employeeNode.LeftImages.Add(photoInProcess);
                        // Active employees in this tree are tagged "A|<ID>", unlike the "E|" used
                        // for them in GenerateWorkActiveAndExternEmployees.
                        employeeNode.Tag = "A|" + employee.ID;
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                        initialLetterNode.Nodes.Add(employeeNode);
                    }
                }
                else
                {
                    // Letters with no active employees keep a collapsed, empty folder.
                    initialLetterNode.Expanded = false;
                }
                internalNode.Nodes.Add(initialLetterNode);
            }
            rootNode.Nodes.Add(internalNode);

            using (NHSession sess = new NHSession())
            {
                // Second pass for status 'X'. The letter folders for this pass are added under the
                // external group node.
                initialsLeterList = new Orh_Emp_EmployeeDao().ListEmployeesInitialsByStatus('X');
            }
            foreach (char letter in initialsLeterList)
            {


                UltraTreeNode initialLetterNode = new UltraTreeNode(letter.ToString());
                initialLetterNode.LeftImages.Add(Resources._16_FOLDER);
                initialLetterNode.Override.NodeStyle = NodeStyle.Standard;
                initialLetterNode.Tag = letter + "Extern";
                // The key becomes, for example, "GExtern", differing from "GActive" for the same
                // letter.
                initialLetterNode.Key = letter + "Extern";
                List<Orh_Emp_Employee> employeesList = new List<Orh_Emp_Employee>();
                using (NHSession sess = new NHSession())
                {
                    employeesList = new Orh_Emp_EmployeeDao().ListBySurnameByStatus(letter + "%", 'X');
                }
                employeesList.Sort(new Orh_Emp_EmployeeDao().GetComparer("Surname", "ASC"));
                if (employeesList.Count > 0)
                {
                    foreach (Orh_Emp_Employee employee in employeesList)
                    {

                        UltraTreeNode employeeNode = new UltraTreeNode();
                        employeeNode.Text = employee.Surname + ", " + employee.Name;
                        employeeNode.LeftImages.Add(photoInProcess);
                        // External employees keep the "E|<ID>" tag format.
                        employeeNode.Tag = "E|" + employee.ID;
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;

                        initialLetterNode.Nodes.Add(employeeNode);
                    }
                }
                else
                {
                    initialLetterNode.Expanded = false;
                }
                externNode.Nodes.Add(initialLetterNode);
            }
            // After this line the root holds participants, active and external groups, in that
            // insertion order.
            rootNode.Nodes.Add(externNode);
        }

        /// <summary>
        /// Builds a single-root tree "EMPLEADOS" of active employees only, grouped into one folder
        /// per surname initial. Folders and employees use dash-suffixed tags here rather than the
        /// pipe prefixes used by the other employee trees.
        /// </summary>
        public TreeNodesCollection GenerateActiveEmployeesTree()
        {

            UltraTreeNode master = new UltraTreeNode();
            master.Text = "EMPLEADOS";
            master.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            // The root shares the "0-R" tag used by the item-list trees.
            master.Tag = "0-R";
            master.Expanded = true;
            Orh_Emp_EmployeeDao employeeDao = new Orh_Emp_EmployeeDao();
            List<char> initialsLeterList = new List<char>();
            using (NHSession sess = new NHSession())
            {
                initialsLeterList = employeeDao.ListEmployeesInitialsByStatus('A');
            }
            foreach (char letter in initialsLeterList)
            {
                UltraTreeNode initialLetterNode = new UltraTreeNode(letter.ToString());
                initialLetterNode.LeftImages.Add(Resources._16_FOLDER);
                // Folder tags are the letter plus "-L", for example "G-L".
                initialLetterNode.Tag = letter + "-L";
                List<Orh_Emp_Employee> employeesList = new List<Orh_Emp_Employee>();
                using (NHSession sess = new NHSession())
                {
                    employeesList = employeeDao.ListBySurnameByStatus(letter + "%", 'A');
                }
                // Employees are sorted by surname ascending before the nodes are created, so the
                // children appear in that order.
                employeesList.Sort(employeeDao.GetComparer("Surname", "ASC"));
                if (employeesList.Count > 0)
                {
                    Bitmap photoInProcess = Resources._16_USER_GREEN;
                    foreach (Orh_Emp_Employee employee in employeesList)
                    {

                        UltraTreeNode employeeNode = new UltraTreeNode();
                        employeeNode.Text = employee.Surname + ", " + employee.Name;

                        employeeNode.LeftImages.Add(photoInProcess);
                        // The tag puts the ID first, for example "57-E", and the Key is just "57".
                        // A caller can therefore find an employee node directly by its ID string.
                        employeeNode.Tag = employee.ID+"-E";
                        employeeNode.Key = employee.ID.ToString();
                        employeeNode.Override.NodeStyle = NodeStyle.CheckBox;
                        initialLetterNode.Nodes.Add(employeeNode);
                    }
                }
                else
                {
                    // A letter without matching active employees leaves an empty, collapsed
                    // folder.
                    initialLetterNode.Expanded = false;
                }
                master.Nodes.Add(initialLetterNode);
            }
            // As in the item-list methods, a throwaway parent wraps the master node so that a
            // one-node TreeNodesCollection can be returned.
            UltraTreeNode ultraTreeNode = new UltraTreeNode();
            ultraTreeNode.Nodes.Add(master);
            return ultraTreeNode.Nodes;
        }

           
    }

}
