/*
 * Builds Infragistics UltraTree node hierarchies for user and privilege administration. One method
 * lists every user returned by the user DAO under a single root. The other shows one user's
 * privileges as check-box nodes grouped into folders. Both create a new root node and return it
 * through an out parameter, and the caller attaches it to a tree control. Data is read through DAO
 * calls made while an NHSession is open, and each session is disposed when its using block ends.
 * Key and Tag hold the same string, and its suffix marks the node kind: "-R" for folders, "-U" for
 * users and "-P" for privileges.
 */
using System;
using System.Collections.Generic;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win;

using Neo.Properties;

using IntegraDBAccess.Core;

using integradbaccess.Domain;
using integradbaccess.Core;

using integradbaccess.DataAccess;
using Resources = Neo.Properties.Resources;

namespace Neo.classes.tree
{
    /// <summary>
    /// Clase que genera los distintos arboles se utilizan en los formularios.
    /// </summary>
    partial class NeoTreeGenerator
    {
        /// <summary>
        /// Returns a root with one child per user, sorted by login, and the child count appended to
        /// the root text. nodeStyle is applied to the root and to every user node, so the caller
        /// decides how those nodes are drawn.
        /// </summary>
        public void GenerateUsersTree(out UltraTreeNode rootNode, NodeStyle nodeStyle)
        {
            // The out parameter gets a new node on every call, so nodes from an earlier call are
            // never reused.
            rootNode = new UltraTreeNode();

            List<Gen_User> users = new List<Gen_User>();

            // The session stays open for the whole loop, since each user's Employee is read inside
            // it. It is disposed when the block ends, also when a DAO call throws.
            using(NHSession session = new NHSession())
            {
                users = (new Gen_UserDao()).List();

                // Sorting happens before any node is created, so children are inserted in
                // ascending Login order by the DAO's comparer. This method sets no Sort override
                // on the root, so that insertion order is the child order unless the tree control
                // sorts.
                users.Sort((new Gen_UserDao()).GetComparer("Login", "ASC"));

                rootNode.Text = "Usuarios";
                rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                rootNode.LeftImages.Add(Resources._16_FOLDER);
                // "0-R" is also the root key of the privilege tree below, so Key and Tag alone do
                // not tell which tree a root belongs to.
                rootNode.Tag = "0-R";
                rootNode.Key = "0-R";
                rootNode.Override.NodeStyle = nodeStyle;
                rootNode.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                rootNode.Expanded = true;

                // Pushes the shared progress value to the program's progress bar before the user
                // list is turned into nodes.
                Program.SetProgressBarValue(_progreesBarCurrentValue);

                // Resetting the shared counter keeps counts from earlier calls out of the total
                // appended to the root text at the end.
                _nodesAdded = 0;
                // Integer division: 25 users give a step of 2, and fewer than 10 users give 0.
                _stepNodesProgreesBar = users.Count / 10;

                UltraTreeNode node;

                foreach (Gen_User g in users)
                {
                    node = new UltraTreeNode();
                    node.Text = g.Login;

                    // A user with no linked employee shows only the login. A linked user shows
                    // "login (Surname, Name)", taken from the employee record while the session is
                    // still open.
                    if (g.Employee != null)     // usuario de Neo vinculado a empleado: muestro nombre y apellido del empleado
                    {
                        node.Text += " (" + g.Employee.Surname + ", " + g.Employee.Name + ")";        
                    }

                    node.Override.NodeStyle = nodeStyle;
                    node.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    // Key and Tag are the user's ID plus "-U". A user with ID 42 gets "42-U", and
                    // the ID can be read back by removing the suffix.
                    node.Tag = g.ID.ToString() + "-U";
                    node.Key = g.ID.ToString() + "-U";
                    node.Expanded = false;

                    node.LeftImages.Add(Resources._16_USER_SUIT);

                    rootNode.Nodes.Add(node);                    
                    // Only this loop increments the counter after the reset, so the final value
                    // equals users.Count.
                    _nodesAdded++;
                }                
            }            

            // Runs after the session is closed. With three users the root reads "Usuarios (3)",
            // and with no users it reads "Usuarios (0)".
            rootNode.Text += " (" + _nodesAdded + ")";
        }

        /// <summary>
        /// Builds the privilege tree for the user whose ID is userID. The root holds an "O+RH"
        /// folder with three privilege check boxes, and a projects folder with the project-admin
        /// privilege, a roles folder and a modules folder. A privilege node is checked only if the
        /// user's privilege list has an entry with exactly that name. Some role and module nodes
        /// appear only when matching system options are "Y".
        /// </summary>
        public void GenerateProjectsPrivilegesTree(out UltraTreeNode rootNode, NodeStyle nodeStyle, int userID)
        {
            rootNode = new UltraTreeNode();

            // nodos
            UltraTreeNode nodeProjects = new UltraTreeNode();
            UltraTreeNode subNodeRH = new UltraTreeNode();
            UltraTreeNode subNodeProject = new UltraTreeNode();
            // Reused for several nodes in turn. Each node is added to its parent before the
            // variable is reassigned, so reassigning does not change the tree already built.
            UltraTreeNode subNodePRJ;

            rootNode.Text = "PERMISOS";
            rootNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            rootNode.LeftImages.Add(Resources._16_FOLDER);
            rootNode.Tag = "0-R";
            rootNode.Key = "0-R";
            // The root's children are sorted ascending, so "O+RH" and the projects folder are not
            // necessarily shown in the order they are added.
            rootNode.Override.Sort = SortType.Ascending;

            subNodeRH.Text = "O+RH";            
            subNodeRH.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            subNodeRH.LeftImages.Add(Resources._16_FOLDER);
            subNodeRH.Tag = "1-R";
            subNodeRH.Key = "1-R";
            subNodeRH.Override.Sort = SortType.Ascending;
            // Folder nodes take the caller's nodeStyle, while every privilege leaf below is set to
            // NodeStyle.CheckBox. Only the leaves are sure to show check boxes whatever style is
            // passed in.
            subNodeRH.Override.NodeStyle = nodeStyle;
            subNodeRH.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            subNodeRH.Expanded = true;


            nodeProjects.Text = NeoTreeGenerator_lbl_lblProjects;
            nodeProjects.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeProjects.LeftImages.Add(Resources._16_FOLDER);
            nodeProjects.Tag = "2-R";
            nodeProjects.Key = "2-R";
            nodeProjects.Override.Sort = SortType.Ascending;
            nodeProjects.Override.NodeStyle = nodeStyle;
            nodeProjects.CheckedState = System.Windows.Forms.CheckState.Unchecked;
            nodeProjects.Expanded = true;


            #region Privilegios de usuario
            // Sets the progress bar to the shared current value before the database reads. This
            // method changes neither that value nor the node counter.
            Program.SetProgressBarValue(_progreesBarCurrentValue);

            // Every privilege lookup and system-option query below runs inside this session, which
            // is disposed when the block ends.
            using (NHSession session = new NHSession())
            {
                // privilegios del usuario
                List<R_Gen_User_Privilege> privileges = new R_Gen_User_PrivilegeDao().GetPrivilegesByUser(userID);
                // Holds the leaf nodes under the roles and modules folders, while subNodePRJ holds
                // the folder they are added to.
                UltraTreeNode subNodePRJ_;

                #region Recursos Humanos
                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblPersonalData;
                // The privilege name appears three times for each leaf: in Tag, in Key and in the
                // Find lambda. They must stay identical, or a granted privilege shows up
                // unchecked.
                subNodePRJ.Tag = "WEB_EMPLOYEE_PERSONALDATA" + "-P";
                subNodePRJ.Key = "WEB_EMPLOYEE_PERSONALDATA" + "-P";
                subNodePRJ.Override.NodeStyle = NodeStyle.CheckBox;
                // Find returns the first match or null. A duplicate privilege row still gives one
                // checked node, and a missing row leaves the box unchecked. The lambda checks the
                // user ID again as well as the name.
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_EMPLOYEE_PERSONALDATA") != null)
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Expanded = false;
                subNodeRH.Nodes.Add(subNodePRJ);

                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblEmployeeDirectory;
                subNodePRJ.Tag = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY" + "-P";
                subNodePRJ.Key = "WEB_EMPLOYEE_EMPLOYEEDIRECTORY" + "-P";
                subNodePRJ.Override.NodeStyle = NodeStyle.CheckBox;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_EMPLOYEE_EMPLOYEEDIRECTORY") != null)
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Expanded = false;
                subNodeRH.Nodes.Add(subNodePRJ);

                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblOrgChart;
                subNodePRJ.Tag = "WEB_ORGCHART" + "-P";
                subNodePRJ.Key = "WEB_ORGCHART" + "-P";
                subNodePRJ.Override.NodeStyle = NodeStyle.CheckBox;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_ORGCHART") != null)
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Expanded = false;
                subNodeRH.Nodes.Add(subNodePRJ);

                // The "O+RH" folder is attached to the root only after its three children are
                // filled in.
                rootNode.Nodes.Add(subNodeRH);
                #endregion

                #region Query de opciones de sistema

                // Each option is read once, and its flag is true only when the stored value equals
                // "Y". The three state-revision and approval flags gate nodes in the roles folder.
                // The two module flags gate the efforts and actions nodes.
                bool prjProjectStateRevisionByResearchOffice = (new Gen_SystemOptionDao()).EqualValue("WEB_CFG_PROJECTSTATEREVISIONOFFICE", "Y");
                bool prjProjectStateRevisionByCenterDirector = (new Gen_SystemOptionDao()).EqualValue("WEB_CFG_PROJECTSTATEREVISIONDIRECTOR", "Y");
                bool prjProjectStateApproval = (new Gen_SystemOptionDao()).EqualValue("WEB_CFG_PROJECTSTATEAPPROVING", "Y");
                bool prjActionsModuleAllowed = (new Gen_SystemOptionDao()).EqualValue("WEB_MOD_PROJECTACTIONS", "Y");
                bool prjEffortsModuleAllowed = (new Gen_SystemOptionDao()).EqualValue("WEB_MOD_SHOWEFFORTS", "Y");

                #endregion

                #region Proyectos (y submodulos)

                #region Raiz Proyectos y Privilegios basicos (lectura, edición, eliminar)
                // The project-admin privilege sits directly under the projects folder, beside the
                // roles and modules folders, and is added whatever the options say.
                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblProjectAdmin;
                subNodePRJ.Tag = "COM_PROJECTS_ADMIN" + "-P";
                subNodePRJ.Key = "COM_PROJECTS_ADMIN" + "-P";
                subNodePRJ.Override.NodeStyle = NodeStyle.CheckBox;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "COM_PROJECTS_ADMIN") != null)
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Expanded = false;
                nodeProjects.Nodes.Add(subNodePRJ);

                // subNodePRJ now becomes the roles folder "3-R". The admin leaf above is already
                // attached to nodeProjects, so it is not lost.
                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblProjectRoles;
                subNodePRJ.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                subNodePRJ.LeftImages.Add(Resources._16_FOLDER);
                subNodePRJ.Tag = "3-R";
                subNodePRJ.Key = "3-R";
                subNodePRJ.Override.Sort = SortType.Ascending;
                subNodePRJ.Override.NodeStyle = nodeStyle;
                subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                subNodePRJ.Expanded = true;
                nodeProjects.Nodes.Add(subNodePRJ);

                // The basic-projects privilege is always present in the roles folder. The approval
                // privileges after it depend on options.
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectBasic;
                subNodePRJ_.Tag = "WEB_PRJMYPROJECTS" + "-P";
                subNodePRJ_.Key = "WEB_PRJMYPROJECTS" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJMYPROJECTS") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ_.Expanded = false;
                subNodePRJ.Nodes.Add(subNodePRJ_);

                #endregion

                // If WEB_CFG_PROJECTSTATEREVISIONOFFICE is not "Y", this node is not built. A
                // stored WEB_PRJRESEARCHOFFICEAPPROVAL row for the user then has no node in the
                // tree.
                if (prjProjectStateRevisionByResearchOffice)
                {
                    subNodePRJ_ = new UltraTreeNode();
                    subNodePRJ_.Text = NeoTreeGenerator_lbl_lblResearchOfficeApproval;
                    subNodePRJ_.Tag = "WEB_PRJRESEARCHOFFICEAPPROVAL" + "-P";
                    subNodePRJ_.Key = "WEB_PRJRESEARCHOFFICEAPPROVAL" + "-P";
                    subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                    if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJRESEARCHOFFICEAPPROVAL") != null)
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    subNodePRJ_.Expanded = false;
                    subNodePRJ.Nodes.Add(subNodePRJ_);
                }

                if (prjProjectStateRevisionByCenterDirector)
                {
                    subNodePRJ_ = new UltraTreeNode();
                    subNodePRJ_.Text = NeoTreeGenerator_lbl_lblCenterDirectorApproval;
                    subNodePRJ_.Tag = "WEB_PRJCENTERDIRECTORAPPROVAL" + "-P";
                    subNodePRJ_.Key = "WEB_PRJCENTERDIRECTORAPPROVAL" + "-P";
                    subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                    if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJCENTERDIRECTORAPPROVAL") != null)
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    subNodePRJ_.Expanded = false;
                    subNodePRJ.Nodes.Add(subNodePRJ_);
                }

                // The three approval flags are checked independently, so the roles folder holds
                // from one to four leaves. With only the director option set to "Y", it holds the
                // basic and center-director nodes.
                if (prjProjectStateApproval)
                {
                    subNodePRJ_ = new UltraTreeNode();
                    subNodePRJ_.Text = NeoTreeGenerator_lbl_lblDeanApproval;
                    subNodePRJ_.Tag = "WEB_PRJPROJECTAPPROVAL" + "-P";
                    subNodePRJ_.Key = "WEB_PRJPROJECTAPPROVAL" + "-P";
                    subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                    if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJPROJECTAPPROVAL") != null)
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    subNodePRJ_.Expanded = false;
                    subNodePRJ.Nodes.Add(subNodePRJ_);
                }
                                
                #region Raiz modulos de proyecto
                // subNodePRJ now becomes the modules folder "4-R". It is attached to nodeProjects
                // before its children are added, and leaves added to it afterwards still appear
                // under it.
                subNodePRJ = new UltraTreeNode();
                subNodePRJ.Text = NeoTreeGenerator_lbl_lblProjectModules;
                subNodePRJ.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                subNodePRJ.LeftImages.Add(Resources._16_FOLDER);
                subNodePRJ.Tag = "4-R";
                subNodePRJ.Key = "4-R";
                subNodePRJ.Override.Sort = SortType.Ascending;
                subNodePRJ.Override.NodeStyle = nodeStyle;
                subNodePRJ.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                subNodePRJ.Expanded = true;
                nodeProjects.Nodes.Add(subNodePRJ);
                #endregion

                // Efforts and actions are the only optional modules. Budget, documents,
                // organization, advanced query and proposals below are always added, so this
                // folder holds five to seven leaves.
                if (prjEffortsModuleAllowed) 
                {
                    #region Esfuerzos
                    subNodePRJ_ = new UltraTreeNode();
                    subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectEfforts;
                    subNodePRJ_.Tag = "WEB_PRJWORKTIME" + "-P";
                    subNodePRJ_.Key = "WEB_PRJWORKTIME" + "-P";
                    subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                    subNodePRJ_.Expanded = false;
                    if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJWORKTIME") != null)
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    subNodePRJ.Nodes.Add(subNodePRJ_);
                    #endregion
                }

                if (prjActionsModuleAllowed)
                {
                    #region Acciones predefinidas
                    subNodePRJ_ = new UltraTreeNode();
                    subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectActions;
                    subNodePRJ_.Tag = "WEB_PRJACTIONS" + "-P";
                    subNodePRJ_.Key = "WEB_PRJACTIONS" + "-P";
                    subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                    subNodePRJ_.Expanded = false;
                    if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJACTIONS") != null)
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                    }
                    else
                    {
                        subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                    }
                    subNodePRJ.Nodes.Add(subNodePRJ_);
                    #endregion
                }

                #region Presupuestos
                // The budget privilege is not gated by any system option, unlike efforts and
                // actions above.
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectBudget;
                subNodePRJ_.Tag = "WEB_PRJBUDGET" + "-P";
                subNodePRJ_.Key = "WEB_PRJBUDGET" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                subNodePRJ_.Expanded = false;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJBUDGET") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Nodes.Add(subNodePRJ_);
                #endregion

                #region Documentos
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectDocuments;
                subNodePRJ_.Tag = "WEB_PRJDOCUMENTS" + "-P";
                subNodePRJ_.Key = "WEB_PRJDOCUMENTS" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                subNodePRJ_.Expanded = false;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJDOCUMENTS") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Nodes.Add(subNodePRJ_);
                #endregion

                #region Gantt de organización de proyectos
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectOrganization;
                subNodePRJ_.Tag = "WEB_PRJORGANIZATIONPROJECTS" + "-P";
                subNodePRJ_.Key = "WEB_PRJORGANIZATIONPROJECTS" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                subNodePRJ_.Expanded = false;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJORGANIZATIONPROJECTS") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Nodes.Add(subNodePRJ_);
                #endregion

                #region Consulta avanzada de proyectos
                // The advanced project query is added unconditionally and follows the same check
                // rule as the other leaves.
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectAdvanced;
                subNodePRJ_.Tag = "WEB_PRJCOMPANYPROJECTSADV" + "-P";
                subNodePRJ_.Key = "WEB_PRJCOMPANYPROJECTSADV" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJCOMPANYPROJECTSADV") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ_.Expanded = false;
                subNodePRJ.Nodes.Add(subNodePRJ_);
                #endregion

                #region Prepropuestas de proyectos
                subNodePRJ_ = new UltraTreeNode();
                subNodePRJ_.Text = NeoTreeGenerator_lbl_lblProjectProposals;
                subNodePRJ_.Tag = "WEB_PRJPROPOSALS" + "-P";
                subNodePRJ_.Key = "WEB_PRJPROPOSALS" + "-P";
                subNodePRJ_.Override.NodeStyle = NodeStyle.CheckBox;
                subNodePRJ_.Expanded = false;
                if (privileges.Find(priv => priv.User.ID == userID && priv.PrivilegeName == "WEB_PRJPROPOSALS") != null)
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    subNodePRJ_.CheckedState = System.Windows.Forms.CheckState.Unchecked;
                }
                subNodePRJ.Nodes.Add(subNodePRJ_);
                #endregion

                // The projects folder is attached to the root last, after all its subfolders and
                // leaves are built. With every option "Y", it holds the admin leaf, four role
                // leaves and seven module leaves.
                rootNode.Nodes.Add(nodeProjects);

                #endregion
            }
            #endregion
        }
    }
}
