/*
 * Advances the project selected in the explorer tree to its next workflow state when the
 * move-right toolbar button is used, then mirrors the change in the tree and in any open forms for
 * that project. The handler reads the project id from the selected node's Tag and loads the
 * project. It then switches first on the project's stored State and, for most states, on the
 * _nextState field to choose a transition. Each transition asks for confirmation and whether to
 * send mail, writes the change through Prj_ActionPlanItemDao in its own NHSession, optionally
 * sends the mail in a further session, moves or removes the tree node, and calls
 * UpdateNumberProjects with the source and target letters. Declining a confirmation returns at
 * once; the other paths through the loaded project end by refreshing the matching Edit tab and
 * TaskForm windows.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using System.Collections.Generic;

namespace Neo.forms.orh.project
{
	public partial class projectStruct : Form
	{
        #region Methods

        #region Events

        /// <summary>
        /// Works only on SelectedNodes[0]; when several nodes are selected the others are ignored.
        /// The method takes no parameters and overwrites the form fields _Projectaux and _ok. After
        /// a run, _Projectaux holds the project loaded here (or its reloaded copy) and _ok holds
        /// the result of the last write attempted, so other members of the form see this call's
        /// values. _nextState is only read, never set, here.
        /// </summary>
        private void ultraToolbarsManager1_buttonMoveRightClick()
        {
            // Set to true on the line right after Load returns, so the switch below runs only once
            // a project has been loaded into _Projectaux.
            bool bReadOk = false;
            // Records the answer to the mail question, which is asked after the move is confirmed;
            // mail goes out only when this is true and the state write reported success.
            bool bSendMail = false;
            // All three nodes start as new, detached UltraTreeNode objects. uNodeSelected and
            // uParentNode are reassigned before they are used, while uDestinationNode stays a
            // local detached node and is used only in the I-to-E branch.
            UltraTreeNode uNodeSelected = new UltraTreeNode();
            UltraTreeNode uParentNode = new UltraTreeNode();
            UltraTreeNode uDestinationNode = new UltraTreeNode();
            // Text of the mail question, shown unchanged by every branch that asks it.
            string strMail = projectStruct_str_SendMailInformation;
            // Confirmation template with the placeholders $1 and $2. Each branch replaces $1 with
            // the project Code and $2 with the label of the target state before showing it. With a
            // Code of 17, for example, every $1 in the text becomes 17.
            string strQuestion = projectStruct_str_strProjectToChangeStatus;

            // Index 0 needs at least one selected node in the explorer tree; the node's Tag also
            // has to be set, since it is converted to a string on the next line.
            uNodeSelected = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            // Node Tags follow the pattern id|state, and only the part before the first pipe is
            // used here. A Tag of 42|P gives strId 42 and intID 42. A first part that is not an
            // integer makes Convert.ToInt32 throw before anything is loaded.
            string strId = uNodeSelected.Tag.ToString().Split('|')[0];
            int intID = Convert.ToInt32(strId);

            // The load runs in an NHSession that the using block disposes right afterwards. Later
            // writes open fresh sessions and are handed this same _Projectaux object, except in
            // the branches that reload it first.
            using (new IntegraDBAccess.Core.NHSession())
            {
                // _Projectaux is a field, so the project loaded here is also what the Edit and
                // TaskForm refresh after the switch compares ids against.
                _Projectaux = new Prj_ActionPlanItemDao().Load(intID);
                bReadOk = true;
            }

            // The outer switch follows the State stored for the project, not the letter kept in
            // the node Tag. A State with no matching case skips straight to the form refresh with
            // no write and no tree change.
            if (bReadOk)
            {
                //selecciono el nuevo estado
                switch (_Projectaux.State)
                {
                    // From P, the inner switch on _nextState allows N, E or R. Any other letter
                    // matches no inner case, so the method goes straight to the refresh below.
                    case 'P':
                    switch(_nextState)
                    {
                        // P to N: confirm with the dean-approval label, ask about mail, and only
                        // then write the transition. Both questions come before the write, so a No
                        // to the first leaves the database and the tree untouched.
                        case 'N':
                            
                            // Each run of the method takes one branch, so the template is filled
                            // once: $1 here with the Code and $2 on the next line with the target
                            // label.
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAprovingDean);
                            // Returning here also skips the refresh loops at the end, so a
                            // declined move changes nothing on screen or in the database.
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

                            // The mail answer only sets bSendMail; nothing is sent until the write
                            // below has succeeded.
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                           
                            // SetNextProjectState receives the project loaded at the start and the
                            // current user, loaded through Gen_UserDao in the same session as the
                            // write; its boolean result is stored in the _ok field.
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            // When the write fails, only the error message is shown: the node
                            // keeps its place and Tag, and the refresh after the switch still
                            // runs.
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    // The mail runs in a session of its own after the write. It
                                    // passes the target letter from _nextState, the project, and
                                    // the user's name and surname joined by a single space.
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                               
                                // The destination group is found by key, built from two characters
                                // into 4|R. Every branch in this method that moves a project into
                                // N places its node under the node with this key, so that node has
                                // to exist in the tree.
                                strId = "4" + '|' + 'R';
                                // The parent is looked up before the selected node is detached; it
                                // is used as the new parent a few lines on.
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'N';
                                // changeStateNodes is given the node's child collection and the
                                // target letter N, after the Tag already carries the new state.
                                changeStateNodes(uNodeSelected.Nodes, 'N');

                                // Remove detaches the node from its current group, and Add then
                                // inserts the same node object, with its children and new Tag,
                                // under the destination group.
                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                // LoadAreasAndPlanItems runs after the tree has changed.
                                // UpdateNumberProjects then gets P as the source letter and N as
                                // the target.
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('P', 'N');
                                // The progress bar value and the success message come last, after
                                // the database, mail and tree work are all done.
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                // The error text is the same for every failed transition in this
                                // method, so it does not say which step failed.
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;

                        // P to E differs from the other transitions. The write is UpdateTasksState
                        // with E rather than SetNextProjectState, and it runs before the mail
                        // question, so the database has already been changed by the time the user
                        // answers it.
                        case 'E':
                           
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // The result still goes into _ok, so the success and error
                                // handling that follows works the same way as in the other
                                // branches.
                                _ok = new Prj_ActionPlanItemDao().UpdateTasksState(_Projectaux, 'E');
                            }
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'E';
                                // A project entering E is not re-parented. After its Tag and
                                // children are updated, the node is removed from the tree and its
                                // former parent is selected.
                                changeStateNodes(uNodeSelected.Nodes, 'E');
                                // The parent is read before Remove, because once the node is
                                // detached it no longer has that parent.
                                uParentNode = uNodeSelected.Parent;
				                uNodeSelected.Remove();
				                // Selecting the former parent keeps a node selected in the tree
				                // after the moved node disappears, so SelectedNodes[0] has a value
				                // on the next click.
				                uParentNode.Selected = true;

                                LoadAreasAndPlanItems();
                                // UpdateNumberProjects gets P as the source letter and E as the
                                // target.
                                UpdateNumberProjects('P', 'E');
                                Program.SetProgressBarValue(1);
				                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else{
				                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                        // P to R uses the planning-revision label. Instead of a keyed group, the
                        // node is placed under the second child of its topmost ancestor.
                        case 'R':
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StatePlanningRevision);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                // RootNode is the topmost ancestor of the selected node, and
                                // Nodes[1] is that ancestor's second child, so at least two
                                // children must exist or the index throws. The V-to-C move further
                                // down uses the same destination.
                                uParentNode = uNodeSelected.RootNode.Nodes[1];
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'R';
                                // The Tag becomes id|R and the children are passed to
                                // changeStateNodes with R before the node is moved.
                                changeStateNodes(uNodeSelected.Nodes, 'R');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);

                                LoadAreasAndPlanItems();
                                // UpdateNumberProjects gets P as the source letter and R as the
                                // target.
                                UpdateNumberProjects('P', 'R');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                    }break;
                    // From R, the target can be A, G, N or E. Each uses its own confirmation
                    // label, and every target except E has its own keyed group node.
                    case 'R':
                    switch(_nextState)
                    {
                      // R to A follows the same sequence as P to N, but uses the approving label
                      // and the group keyed 3|R as the destination.
                      case 'A':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAproving);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "3" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'A';
                                changeStateNodes(uNodeSelected.Nodes, 'A');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                // UpdateNumberProjects gets R as the source letter and A as the
                                // target.
                                UpdateNumberProjects('R', 'A');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;

                      // R to G uses the detail-changes label. Every move into G in this method,
                      // whether from R, I, O or N, places the node under the group keyed 5|R.
                      case 'G':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateDetailChanges);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "5" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'G';
                                // The node's children are passed to changeStateNodes with G,
                                // matching the id|G Tag written just before.
                                changeStateNodes(uNodeSelected.Nodes, 'G');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'G');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                        // R to N has the same steps and destination group as P to N; only the
                        // source letter passed to UpdateNumberProjects differs.
                        case 'N' :
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAprovingDean);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "4" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);

                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'N';
                                changeStateNodes(uNodeSelected.Nodes, 'N');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'N');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                        // R to E writes through SetNextProjectState, unlike P to E, which uses
                        // UpdateTasksState. The node is then removed without being re-added
                        // anywhere.
                        case 'E':
                        strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                        strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                        if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                        if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                            MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                            bSendMail = true;
                        using (new IntegraDBAccess.Core.NHSession())
                        {
                            // As in the other branches, both the write and the user lookup run
                            // inside this one session.
                            _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                        }
                            
                        if (_ok){
                            // Enviamos un mail
                            if (bSendMail){
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                }
                            }
                                
                            // Se actualiza el nuevo estado del proyecto.
                            uNodeSelected.Tag = _Projectaux.ID + "|" + 'E';
                            changeStateNodes(uNodeSelected.Nodes, 'E');
                            uParentNode = uNodeSelected.Parent;
				            uNodeSelected.Remove();
				            uParentNode.Selected = true;

                            LoadAreasAndPlanItems();
                            // UpdateNumberProjects gets R as the source letter and E as the
                            // target.
                            UpdateNumberProjects('R', 'E');
                            Program.SetProgressBarValue(1);
				            NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                        }
                        else
                        {
				            NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                        }
                        break;
                    }break;

                    case 'I' :
                    switch(_nextState)
                    {
                      // F has no action of its own. The break skips the write, the mail and the
                      // tree update, and only the form refresh after the switch runs.
                      case 'F':
                        break;
                      case 'A':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAproving);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail, this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "3" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'A';
                                changeStateNodes(uNodeSelected.Nodes, 'A');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                // The source letter here is R even though this branch handles
                                // projects whose stored State is I.
                                UpdateNumberProjects('R', 'A');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;

                      case 'G':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateDetailChanges);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "5" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'G';
                                changeStateNodes(uNodeSelected.Nodes, 'G');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'G');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;

                      case 'E':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                          
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // The reload replaces the _Projectaux field, so the mail, the Tag
                                // text and the refresh below all use this new copy.
                                _Projectaux = new Prj_ActionPlanItemDao().Load(_Projectaux.ID);
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                    // Se actualiza el nuevo estado del proyecto.
                                    uNodeSelected.Tag = _Projectaux.ID + "|" + 'E';
                                    changeStateNodes(uNodeSelected.Nodes, 'E');
                                    // The parent is captured before Remove so that it can be
                                    // selected once the node has been detached.
                                    uParentNode = uNodeSelected.Parent;
                                    uNodeSelected.Remove();
                                    uParentNode.Selected = true;
                                    // uDestinationNode is the local node created at the top of the
                                    // method and never attached to the explorer tree, so after
                                    // this Add the project node is still not shown in the tree.
                                    uDestinationNode.Nodes.Add(uNodeSelected);

                                    LoadAreasAndPlanItems();
                                    UpdateNumberProjects('R', 'E');
                                    Program.SetProgressBarValue(1);
                                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                      case 'N' :
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAprovingDean);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "4" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'N';
                                changeStateNodes(uNodeSelected.Nodes, 'N');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'N');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                    }break;
                    // O has the same four targets as I, without F. Like I, it passes R as the
                    // source letter to UpdateNumberProjects.
                    case 'O':
                    switch(_nextState)
                    {
                      // O to A: the dean label is not involved here; the approving label, the 3|R
                      // group and Tag id|A are used as in R to A.
                      case 'A':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAproving);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "3" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'A';
                                changeStateNodes(uNodeSelected.Nodes, 'A');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'A');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                      // O to G matches R to G, including the 5|R destination.
                      case 'G':
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateDetailChanges);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "5" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'G';
                                changeStateNodes(uNodeSelected.Nodes, 'G');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'G');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                      case 'E':
                       
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'E';
                                changeStateNodes(uNodeSelected.Nodes, 'E');
                                uParentNode = uNodeSelected.Parent;
                                uNodeSelected.Remove();
                                uParentNode.Selected = true;

                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'E');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                      // O to N matches R to N, including the 4|R destination.
                      case 'N' :
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAprovingDean);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "4" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'N';
                                changeStateNodes(uNodeSelected.Nodes, 'N');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('R', 'N');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                    }break;
                    // A has no inner switch. Whatever _nextState holds, the Tag, the child nodes,
                    // the group keyed 4|R and UpdateNumberProjects all use N. The mail call still
                    // passes _nextState, so it carries whatever letter that field holds.
                    case 'A':
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateAprovingDean);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "4" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'N';
                                changeStateNodes(uNodeSelected.Nodes, 'N');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                // UpdateNumberProjects gets A as the source letter and N as the
                                // target.
                                UpdateNumberProjects('A', 'N');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                    break;
                    // From N, the target is G or E; any other _nextState letter changes nothing
                    // and goes on to the refresh.
                    case 'N':
                    switch(_nextState)
                    {
                        // N to G uses the 5|R group, like the other moves into G in this method.
                        case 'G':
                            
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateDetailChanges);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                strId = "5" + '|' + 'R';
                                uParentNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(strId);
                                // Se actualiza el nuevo estado del proyecto.
                                uNodeSelected.Tag = _Projectaux.ID + "|" + 'G';
                                changeStateNodes(uNodeSelected.Nodes, 'G');

                                uNodeSelected.Remove();
                                uParentNode.Nodes.Add(uNodeSelected);
                                LoadAreasAndPlanItems();
                                UpdateNumberProjects('N', 'G');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                        // N to E does less than the other moves into E. The Tag and child nodes
                        // are not changed and LoadAreasAndPlanItems is not called; the node is
                        // only removed and its parent selected.
                        case 'E':
                            
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                uParentNode = uNodeSelected.Parent;
                                uNodeSelected.Remove();
                                uParentNode.Selected = true;

                                // UpdateNumberProjects gets N as the source letter and E as the
                                // target.
                                UpdateNumberProjects('N', 'E');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                    }break;
                    // G has no inner switch and always uses the execution label. The project is
                    // reloaded by intID in the same session as the write, and, as in N to E, the
                    // node is only removed, with no Tag, child or LoadAreasAndPlanItems update.
                    case 'G':
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateExecution);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // intID is the id parsed from the node Tag at the start, so this
                                // reload fetches the same project as the first Load and replaces
                                // the _Projectaux field with the new copy.
                                _Projectaux = new Prj_ActionPlanItemDao().Load(intID);
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                uParentNode = uNodeSelected.Parent;
                                uNodeSelected.Remove();
                                uParentNode.Selected = true;

                                // UpdateNumberProjects gets G as the source letter and E as the
                                // target.
                                UpdateNumberProjects('G', 'E');
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                    break;
                    // From E, the project moves to V or C. Both cases first look for unfinished
                    // dependent tasks and may close them before the state change is written.
                    case 'E':
                    switch(_nextState)
                    {
                        // E to V can ask up to three questions: the move itself, the mail and,
                        // when unfinished tasks exist, whether to close those tasks.
                        case 'V':
                        // Set by ClosedTaskNotFinished, or true when no unfinished tasks need
                        // closing. The check after the state change relies on this.
                        bool bIsClosedOk = false;
                        
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            // $2 gets the closing-revision label, which only this case uses.
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateClosingRevision);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;


                            // oProject is a separate copy loaded only for the task checks; the
                            // state change further down is still written through _Projectaux.
                            Prj_ActionPlanItem oProject;
                            // Assigned only on the paths that call ClosedTaskNotFinished, where it
                            // is passed as the end time.
                            DateTime actualEndProject;
                            
                            // The task check and any task closing share this session, which is
                            // opened before, and apart from, the session that writes the state
                            // change.
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                oProject = new Prj_ActionPlanItemDao().Load(intID);
                                // Miramos si el proyecto tiene alguna tarea no finalizada y que debe ser cerrada.
                                bool bTaskFound = new Prj_ActionPlanItemDao().ExistDependentTaskNoFinished(oProject);
                                // When ActualEnd is null, ClosedTaskNotFinished is called whether
                                // or not unfinished tasks were found, and its result alone sets
                                // bIsClosedOk.
                                if (oProject.ActualEnd == null)
                                {
                                    // El proyecto no queda cerrado por lo que se asigna a las tareas la fecha de hoy
                                    if (bTaskFound)
                                    {
                                        // This extra question appears only when unfinished tasks
                                        // exist. Answering No returns from inside the using block,
                                        // which still disposes the session, before
                                        // ClosedTaskNotFinished or the state change runs.
                                        if (NeoMessage.Show(2, Program.AppName, "", 
                                        "Se va a cerrar el proyecto. Las tareas no finalizadas se cerrarán con la fecha de hoy. ¿Desea continuar?", this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                                    }

                                    // Both times are built from today's date: actualEndProject at
                                    // 23:59:00 and the third argument at 00:00:00. Pressing the
                                    // button at 14:30 on a given day passes that day at 23:59 and
                                    // that day at 00:00.
                                    actualEndProject = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 00);
                                    bIsClosedOk = new Prj_ActionPlanItemDao().ClosedTaskNotFinished(oProject.ID, actualEndProject, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 0, 0));
                                }
                                else 
                                {
                                    // In this branch ClosedTaskNotFinished is reached only when
                                    // unfinished tasks exist, and in that case its result replaces
                                    // the false set here.
                                    bIsClosedOk = !bTaskFound;
                                    if (bTaskFound)
                                    {
                                        // Declining here also returns before any task is closed or
                                        // the state is written.
                                        if (NeoMessage.Show(2, Program.AppName, "", "Se va a cerrar el proyecto. Las tareas no finalizadas se cerrarán con la fecha de hoy. ¿Desea continuar?", this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

                                        // Same day bounds as in the branch above: today at
                                        // 23:59:00 and today at 00:00:00.
                                        actualEndProject = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 00);
                                        bIsClosedOk = new Prj_ActionPlanItemDao().ClosedTaskNotFinished(oProject.ID, actualEndProject, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 0, 0));
                                    }
                                }
                            }

                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // The state change uses _Projectaux from the first load, not
                                // oProject, even though oProject was loaded more recently.
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                             // If either _ok or bIsClosedOk is false, control skips the success
                             // block and reaches the shared error message after it.
                             if (_ok){
				                // A move into 'V' counts as done only if both the state change and
				                // the task closing report success. If the project already has an
				                // ActualEnd and no unfinished tasks, ClosedTaskNotFinished is
				                // never called and bIsClosedOk is set to true.
				                if (bIsClosedOk)
                                {
                                    // Enviamos un mail
                                    if (bSendMail){
                                        using (new IntegraDBAccess.Core.NHSession())
                                        {
                                            new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                        }
                                    }
                                    
                                    // Like the other moves into E, V or C, the node is removed
                                    // without being re-added, and its former parent is selected.
                                    uParentNode = uNodeSelected.Parent;
                                    uNodeSelected.Remove();
                                    uParentNode.Selected = true;

                                    // UpdateNumberProjects gets E as the source letter and V as
                                    // the target.
                                    UpdateNumberProjects('E', 'V');
                                    Program.SetProgressBarValue(1);
                                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                                    
                                    // This break leaves the inner switch and so skips the error
                                    // message below; it is the only way out of this case that
                                    // avoids that message.
                                    break;
                                }
                            }
                            // Reached when the write failed or when the task closing did not
                            // report success; either way the node is left where it is.
                            NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                        break;
                        // E to C runs the same task checks as E to V, with the closing label, but
                        // whether it shows success or the error message depends on _ok alone.
                        case 'C':
                        bool bIsClosed = false;
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateClosing);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;


                            Prj_ActionPlanItem oProject1;
                            DateTime actualEndProject1;

                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // As in E to V, the task checks use their own copy, oProject1, in
                                // a session separate from the state change.
                                oProject1 = new Prj_ActionPlanItemDao().Load(intID);

                                // Miramos si el proyecto tiene alguna tarea no finalizada y que debe ser cerrada.
                                bool bTaskFound1 = new Prj_ActionPlanItemDao().ExistDependentTaskNoFinished(oProject1);
                                // Without an ActualEnd, ClosedTaskNotFinished runs whether or not
                                // tasks are pending. With an ActualEnd, it runs only when
                                // unfinished tasks exist.
                                if (oProject1.ActualEnd == null)
                                {
                                    // El proyecto no queda cerrado por lo que se asigna a las tareas la fecha de hoy
                                    if (bTaskFound1)
                                    {
                                        // Declining returns from inside the using block before any
                                        // task is closed or the state is written.
                                        if (NeoMessage.Show(2, Program.AppName, "", 
                                        "Se va a cerrar el proyecto. Las tareas no finalizadas se cerrarán con la fecha de hoy. ¿Desea continuar?", this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                                    }

                                    // Same bounds as in E to V: today at 23:59:00, with the third
                                    // argument today at 00:00:00.
                                    actualEndProject1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 00);
                                    bIsClosed = new Prj_ActionPlanItemDao().ClosedTaskNotFinished(oProject1.ID, actualEndProject1, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 0, 0));
                                }
                                else 
                                {
                                    if (bTaskFound1)
                                    {
                                        // Declining here also returns before any task is closed or
                                        // the state is written.
                                        if (NeoMessage.Show(2, Program.AppName, "", "Se va a cerrar el proyecto. Las tareas no finalizadas se cerrarán con la fecha de hoy. ¿Desea continuar?", this,
                                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;

                                        actualEndProject1 = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 00);
                                        bIsClosed = new Prj_ActionPlanItemDao().ClosedTaskNotFinished(oProject1.ID, actualEndProject1, new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 00, 0, 0));
                                    }
                                }
                            }

                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                // Written through _Projectaux from the first load, after the
                                // session used for the task checks has been disposed.
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                // The node is removed and its former parent selected; its Tag and
                                // children are not changed on this path.
                                uParentNode = uNodeSelected.Parent;
				                uNodeSelected.Remove();
				                uParentNode.Selected = true;

                                // UpdateNumberProjects gets E as the source letter and C as the
                                // target.
                                UpdateNumberProjects('E', 'C');
                                Program.SetProgressBarValue(1);
				                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError); 
                            }
                        break;
                    }break;
                 #region Proyeccto Historico

                    //Proyeccto Historico
                    case 'V':
                                // V moves to C using the closing label, with no task checks. The
                                // node goes under Nodes[1] of its topmost ancestor, the same
                                // destination P-to-R moves use, with its Tag and children set to
                                // C.
                                strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                                strQuestion = strQuestion.Replace("$2", projectStruct_str_StateClosing);
                                if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                                if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                    MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                    bSendMail = true;
                                using (new IntegraDBAccess.Core.NHSession())
                                {
                                    _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                                }
                            
                                if (_ok){
                                    // Enviamos un mail
                                    if (bSendMail){
                                        using (new IntegraDBAccess.Core.NHSession())
                                        {
                                            new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                        }
                                    }
				                    // Nodes[1] is the second child of the selected node's topmost
				                    // ancestor, so that child has to exist or the index throws.
				                    uParentNode = uNodeSelected.RootNode.Nodes[1];
                                    // Se actualiza el nuevo estado del proyecto.
				                    uNodeSelected.Tag = _Projectaux.ID + "|" + 'C';
                                    changeStateNodes(uNodeSelected.Nodes, 'C');

                                    uNodeSelected.Remove();
				                    uParentNode.Nodes.Add(uNodeSelected);
                                    // LoadAreasAndPlanItems is not called on this path; after the
                                    // move, only UpdateNumberProjects runs, with V and C.
                                    UpdateNumberProjects('V', 'C');
                                    Program.SetProgressBarValue(1);
				                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                                }
                                else
                                {
				                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                                }
                        break;
                    // C moves onward using the historic label; the node is removed and its former
                    // parent selected, with no Tag or child update.
                    case 'C':
                       
                            strQuestion = strQuestion.Replace("$1", Convert.ToString(_Projectaux.Code));
                            strQuestion = strQuestion.Replace("$2", projectStruct_str_StateHistoric);
                            if (NeoMessage.Show(2, Program.AppName, "", strQuestion,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes) return;
                            if (NeoMessage.Show(2, Program.AppName, "", strMail,this, 
                                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes) 
                                bSendMail = true;
                            using (new IntegraDBAccess.Core.NHSession())
                            {
                                _ok = new Prj_ActionPlanItemDao().SetNextProjectState(_Projectaux, new Gen_UserDao().Load(Program.User.User.ID), true);
                            }
                            
                            if (_ok){
                                // Enviamos un mail
                                if (bSendMail){
                                    using (new IntegraDBAccess.Core.NHSession())
                                    {
                                        new Prj_ActionPlanItemDao().SendMailChangeNextState(Convert.ToChar(_nextState),_Projectaux,Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                                    }
                                }
                                    
                                // Here UpdateNumberProjects runs before the node is removed, the
                                // reverse of the order in the other branches, and H is passed as
                                // the target letter.
                                UpdateNumberProjects('C', 'H');
                                uParentNode = uNodeSelected.Parent;
                                uNodeSelected.Remove();
                                uParentNode.Selected = true;
                                Program.SetProgressBarValue(1);
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveOk);
                            }
                            else
                            {
                                NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectMoveError);
                            }
                        break;
                #endregion Proyeccto Historico
                }

                // Refresco de la pestaña de Edit.
                string strT = "Edit-" + _Projectaux.ID;
                // This refresh runs after successful moves, after failed writes and when no case
                // matched, but not after a declined confirmation, which has already returned. The
                // Edit form for the project carries the Tag Edit-<id>, for example Edit-42.
                foreach(System.Windows.Forms.Form tabForm in this.ParentForm.MdiChildren){
                    // Tag.ToString() is called on each MDI child in turn, so each child checked
                    // before the match has to have a Tag set.
                    if (tabForm.Tag.ToString() == strT){
                        ((ProjectForm)tabForm).ShowRegistrationTab();
                        // Stops at the first form with that Tag, so only one Edit form is
                        // refreshed.
                        break;
                    }
                }

                //Refresco de TaskForm del proyecto
                strT = "TaskForm-";
                // Every task form is scanned with no break, so each open task form that belongs to
                // this project reloads its data.
                foreach(System.Windows.Forms.Form tabForm in this.ParentForm.MdiChildren){
                    // The cast that follows expects every form whose Tag starts with TaskForm- to
                    // be a TaskForm; any other type would throw InvalidCastException.
                    if (tabForm.Tag.ToString().StartsWith(strT)){
                        // Forms whose ParentID is null are skipped; the others reload only when
                        // ParentID equals the id of the project handled by this call.
                        if (((TaskForm)tabForm).ParentID != null){
                            if (((TaskForm)tabForm).ParentID == _Projectaux.ID){
                                ((TaskForm)tabForm).LoadData();
                                
                            }
                        }

                    }
                }
            }
            else
            {
                NeoMessage.ShowError(Program.AppName, projectStruct_str_strNoSelectedProjectMove);
            }
        }
        

        #endregion
        

     #endregion
    }
}
