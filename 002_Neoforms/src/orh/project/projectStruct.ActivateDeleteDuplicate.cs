/*
 * Runs the project tree's toolbar commands for activating, deleting and duplicating items, and for
 * opening the massive-privileges window. Each handler starts from the selected tree node, whose
 * Tag holds "id|state" and whose Key carries a type letter after its '|'. The activate and delete
 * handlers load the item in short NHSession scopes, ask the user to confirm, write the change
 * through the DAO classes and then patch the tree and any open MDI child forms to match. Both
 * raise the wait cursor on entry and lower it exactly once on every path out, so each early return
 * pairs a DecWaitCursor with the earlier IncWaitCursor. The activate and delete handlers store the
 * loaded item in the shared _Projectaux field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using Neo.forms.application;
using integradbaccess.util;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using NeoUtils;

namespace Neo.forms.orh.project
{
    using IntegraDBAccess.Core;

    public partial class projectStruct : System.Windows.Forms.Form
    {
        /// <summary>
        /// Method that activate a project not finished
        /// </summary>
        private void ultraToolbarsManager1_buttonActiveClick()
        {
            // Every return path below calls Program.DecWaitCursor once to balance this increment.
            Program.IncWaitCursor();
            UltraTreeNode nodeSel = new UltraTreeNode();
            UltraTreeNode parentNode = new UltraTreeNode();
            // Only the first selected node is used, so at least one node must be selected.
            nodeSel = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

            // The Tag is split on '|': part 0 is the numeric item id and part 1 is its state
            // letter, so a tag of "42|R" gives id 42.
            int idProject = Convert.ToInt32(nodeSel.Tag.ToString().Split(new char[] { '|' })[0]);
            Char state = Convert.ToChar(nodeSel.Tag.ToString().Split(new char[] { '|' })[1]);

            string messageConfirmation = projectStruct_str_strProjectToActive;
            string messageCancel = projectStruct_str_strNoSelectedProjectCancel;
            bool feasible = false;
            string  text, actualval;
            
            UltraTreeNode finisheProjectsNode = new UltraTreeNode();
            bool sendMail = false;
            using (NHSession session = new NHSession())
            {
                // Loads the item into the shared _Projectaux field. Type 'P' then picks the
                // project branch and any other type picks the task branch.
                _Projectaux = new Prj_ActionPlanItemDao().Load(idProject);
                feasible = true;
            }

            if (feasible)
            {
                // Project branch: the project goes to state 'P', leaves its current tree group,
                // and gets an approval-history row.
                if (_Projectaux.Type.Equals('P'))
                {
                    Prj_ActionPlanItem projectActionPlanItem;
                    using (NHSession session = new NHSession())
                    {
                        // The item is loaded again in its own session so that
                        // projectActionPlanItem can later be set as the history row's key object.
                        projectActionPlanItem = new Prj_ActionPlanItemDao().Load(_Projectaux.ID);
                        new Prj_ActionPlanItem(projectActionPlanItem);

                        if (projectActionPlanItem.Responsible != null)
                        {
                            new Orh_Emp_EmployeeDao().Load(projectActionPlanItem.Responsible.ID);
                        }
                    }

                    DateTime date = DateTime.Now;
                    // The history key takes the current time and the state the project had before
                    // activation, because _Projectaux.State has not been changed yet.
                    Prj_ActionPlanItemApprovalHistory.DomainObjectID historyKey = new Prj_ActionPlanItemApprovalHistory.DomainObjectID(projectActionPlanItem, date, Convert.ToChar((_Projectaux.State)));
                    Prj_ActionPlanItemApprovalHistory objHistory = new Prj_ActionPlanItemApprovalHistory(historyKey);

                    // "$1" in the resource text is replaced by the project name before the
                    // confirmation is shown.
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Projectaux.Name));

                    // Any answer other than Yes cancels with nothing written. The mail question
                    // comes after this one, so declining mail does not cancel the activation.
                    if (NeoMessage.Show(2, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        Program.DecWaitCursor();
                        return;
                    }

                    if (NeoMessage.Show(2, Program.AppName, "", projectStruct_str_SendMailInformation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        sendMail = true;
                    }

                    using (NHSession session = new NHSession())
                    {
                        // The project is reloaded inside this session before its state is set and
                        // saved. UpdateTasksState then carries the 'P' state to its tasks, and its
                        // result decides whether the success path runs.
                        _Projectaux = new Prj_ActionPlanItemDao().Load(idProject);
                        _Projectaux.State = 'P';
                        new Prj_ActionPlanItemDao().Update(_Projectaux);

                        feasible = new Prj_ActionPlanItemDao().UpdateTasksState(_Projectaux, 'P');
                    }

                    if (feasible)
                    {
                        if (sendMail)
                        {
                            using (NHSession session = new NHSession())
                            {
                                // The recipient list is built from the project's center type, its
                                // id and the fixed value 2, and is kept in the shared
                                // _listIdAndMailEmployees field.
                                _listIdAndMailEmployees = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(_Projectaux.CenterType.ID, _Projectaux.ID, 2);

                                MailSend.SendMailProjectActivated(_listIdAndMailEmployees, _Projectaux, " ", Program.User.Employee.Name + " " + Program.User.Employee.Surname);
                            }
                        }

                        // The parent is taken before Remove detaches the node, so the parent can
                        // be selected afterwards.
                        parentNode = nodeSel.Parent;
                        nodeSel.Remove();
                        parentNode.Selected = true;
                        
                        // The history row is filled only after the update succeeded. Result 'P'
                        // records the activation, and the employee is written as "Surname,Name"
                        // with no space.
                        projectActionPlanItem.State = Convert.ToChar((_Projectaux.State));
                        objHistory.Result = 'P';
                        objHistory.ID.ActionPlanItem = projectActionPlanItem;
                        objHistory.Remarks = "";
                        objHistory.Employee = Program.User.Employee.Surname + "," + Program.User.Employee.Name;

                        using (NHSession session = new NHSession())
                        {
                            new Prj_ActionPlanItemApprovalHistoryDao().Insert(objHistory);
                        }

                        // "0|R" is the key of the group node counted in the decrement below, the
                        // group that the activated project is taken out of.
                        text = "0|" + 'R';

                        finisheProjectsNode = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey(text);
                        // The count sits in parentheses at the end of the node text. For "Finished
                        // (5)", the part after '(' is "5)", cutting at ')' gives "5", the part
                        // before '(' is "Finished ", and the new text is "Finished (4)".
                        actualval = finisheProjectsNode.Text.Split(new char[] { '(' })[1];
                        string actualval1 = actualval.Split(new char[] { ')' })[0];
                        text = finisheProjectsNode.Text.Split(new char[] { '(' })[0];
                        int nvalue = Convert.ToInt32(actualval1);
                        finisheProjectsNode.Text = text + "(" + Convert.ToString(nvalue - 1) + ")"; //decrement de number of projects in state finished

                        // An open edit form for this project carries the Tag "Edit-<id>". Only the
                        // first match is switched to its registration tab.
                        string tagtoSearch = "Edit-" + _Projectaux.ID;
                        MDIMain form = (MDIMain)ParentForm;
                        foreach (Form forwms in ParentForm.MdiChildren)
                        {
                            if (forwms.Tag.ToString() == tagtoSearch)
                            {
                                ((ProjectForm)forwms).ShowRegistrationTab(); //change de tab
                                break;
                            }
                        }
                        Program.DecWaitCursor();
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectActivatedOK);
                    }
                    else
                    {
                        Program.DecWaitCursor();
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectActivatedError);
                    }
                }
                else //Task
                {
                    // Task branch: the task and its descendants go to state 'E' and the tree nodes
                    // are restyled in place instead of being removed.
                    messageConfirmation = projectStruct_str_strTaskToActive;

                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Projectaux.Name));
                    // "$2" gets an extra warning only when the node has child nodes in the tree,
                    // and it is cleared otherwise so that no placeholder is left in the text.
                    if (nodeSel.Nodes.Count != 0) //has sons or daughters
                    {
                        messageConfirmation = messageConfirmation.Replace("$2", projectStruct_str_strTaskCancelWithDescendants);
                    }
                    else
                    {
                        messageConfirmation = messageConfirmation.Replace("$2", "");
                    }

                    if (NeoMessage.Show(2, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        Program.DecWaitCursor();
                        return;
                    }

                    if (NeoMessage.Show(2, Program.AppName, "", projectStruct_str_SendMailInformation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        sendMail = true;
                    }

                    // The progress bar moves from 0.2 here to 0.4 after mailing, and then to 1
                    // once the tree is updated.
                    Program.SetProgressBarValue(0.2);
                    using (NHSession session = new NHSession())
                    {
                        string authorName;

                        _Projectaux = new Prj_ActionPlanItemDao().Load(idProject);
                        // UpdateTasksState with 'E' decides success. The history record is saved
                        // only when it returns true, and it is written in the same session.
                        feasible = new Prj_ActionPlanItemDao().UpdateTasksState(_Projectaux, 'E');
                        if (feasible)
                        {
                            if (Program.User.Employee != null)
                            {
                                // The author is "Surname, Name" when the user has a linked
                                // employee, and the login otherwise.
                                authorName = Program.User.Employee.Surname + ", " + Program.User.Employee.Name;
                            }
                            else
                            {
                                authorName = Program.User.User.Login;
                            }

                            // The record stores the task name under the fixed codes 31 and 2.
                            new Prj_ActionPlanItemInternalHistoryDao().SaveItemVariationRecord(_Projectaux, _Projectaux.Name, 31,2, authorName);//History registry with id 31 and type 2
                        }
                    }
                    if (feasible)
                    {
                        if (sendMail)
                        {
                            using (NHSession session = new NHSession())
                            {
                                // Mail goes to the task's responsible person and then to the
                                // responsible person of every descendant, one message each. This
                                // assumes every task has a Responsible. A user with no linked
                                // employee is named by login.
                                MailSend.SendMailTaskActivated(MailSend.GetEmployeeMail(_Projectaux.Responsible.ID), _Projectaux, "", Program.User.Employee != null ? Program.User.Employee.Name + " " + Program.User.Employee.Surname : Program.User.User.Login);

                                _listTaskSendMail = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(_Projectaux.ID, false);

                                foreach (Prj_ActionPlanItem task in _listTaskSendMail)
                                {
                                    MailSend.SendMailTaskActivated(MailSend.GetEmployeeMail(task.Responsible.ID), task, "", Program.User.Employee != null ? Program.User.Employee.Name + " " + Program.User.Employee.Surname : Program.User.User.Login);
                                }
                            }
                        }

                        Program.SetProgressBarValue(0.4);
                        // The node gets the active task icon and black text, and its Tag is
                        // rewritten as "id|E" so that later handlers read the new state from it.
                        nodeSel.LeftImages.Clear();
                        nodeSel.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                        nodeSel.Override.NodeAppearance.ForeColor = Color.Black;
                        nodeSel.Tag = _Projectaux.ID + "|" + 'E';

                        // Child nodes are restyled and given state 'E' here, which mirrors what
                        // UpdateTasksState did for the descendants in the database.
                        ChangeNodeIcon(nodeSel.Nodes, 'E'); //change all icons of the node

                        changeStateNodes(nodeSel.Nodes, 'E'); //change state of all descendants
                        //selected
                        nodeSel.Selected = false;
                        // Clearing and then setting Selected turns the selection off and on again
                        // on the same node after its Tag was changed.
                        nodeSel.Selected = true;

                        Program.SetProgressBarValue(1);
                        Program.DecWaitCursor();
                    }
                    else
                    {
                        Program.DecWaitCursor();
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strTaskActivatedError);
                    }
                }
            }
            else
            {
                // This branch runs only when feasible is still false after the first load, and it
                // shows the no-selection message.
                Program.DecWaitCursor();
                NeoMessage.ShowInfo(Program.AppName, messageCancel);
            }
        }

        /// <summary>
        /// Delete a task or project with descendants
        /// </summary>
        private void ultraToolbarsManager1_buttonDeleteClick()
        {
            // As in activation, every exit, including the fall-through after the switch, lowers
            // the wait cursor once.
            Program.IncWaitCursor();
            UltraTreeNode nodeSel = new UltraTreeNode();
            nodeSel = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            
            string state = nodeSel.Tag.ToString().Split(new char[] { '|' })[1];
            bool feasible;
            string actualval, oldvar;
            int value;
            double hours;
            DataTable actionsDT;

            // The Tag supplies the numeric id. The Key, split on '|', supplies the type text, and
            // its first letter picks the case: 'T' task, 'A' area, 'Y' project.
            int idNode = Convert.ToInt32(nodeSel.Tag.ToString().Split(new char[] { '|' })[0]);
            string keyNode = nodeSel.Key.ToString().Split(new char[] { '|' })[1];
            int idProject = Convert.ToInt32(idNode);
            string messageConfirmation = projectStruct_str_strProjectToDelete;

            using (NHSession session = new NHSession())
            {
                // The item is loaded before the switch, whatever the node type. The 'A' case loads
                // its area separately.
                _Projectaux = new Prj_ActionPlanItemDao().Load(idProject);
            }

            // A key letter other than 'T', 'A' or 'Y' matches no case and goes straight to the
            // final cursor decrement without doing anything.
            switch (keyNode[0])
            {
                case 'T':

                    Prj_ActionPlanItem project;
                    using (NHSession session = new NHSession())
                    {
                        // The owning project is read now, while the task still exists, and is used
                        // later only for the deletion mail.
                        project = new Prj_ActionPlanItemDao().DependingProject(_Projectaux.ID);
                    }

                    messageConfirmation = projectStruct_str_strTaskDeleteWithDescendants;
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Projectaux.Name));
                    // A task that still has child nodes is not deleted. The user gets an OK-only
                    // notice and the method returns.
                    if (nodeSel.Nodes.Count != 0) //has descendants
                    {
                        NeoMessage.Show(4, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        // This return, and the ones after the No answers below, decrement the
                        // wait cursor first. That holds in the 'A' and 'Y' cases too.
                        Program.DecWaitCursor();
                        return;
                    }
                    using (NHSession session = new NHSession())
                    {
                        // Logged hours and the per-state action counts are read before asking,
                        // because they decide whether a second warning is shown.
                        hours = new Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProject(idProject);
                        actionsDT = new Prj_ActionPlanActionDao().GetActionsStateByProject(idProject); //get state of actions
                    }
                    messageConfirmation = projectStruct_str_strTaskToDelete;
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Projectaux.Name));
                    string questionTaskWithEffort = projectStruct_str_strTaskWithEffort;
                    int actionsNumber = 0;
                    if (actionsDT.Rows.Count != 0)//have intervals.
                    {
                        foreach (DataRow row in actionsDT.Rows)
                        {
                            // numActions is summed over all rows, so rows with 2 and 3 give 5, and
                            // any total above zero triggers the effort warning.
                            actionsNumber += Convert.ToInt32(row["numActions"]);
                        }
                    }
                    if (NeoMessage.Show(2, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        Program.DecWaitCursor();
                        return;
                    }

                    // The second warning appears only when hours or actions exist, for example 0
                    // hours and 5 actions. Declining it cancels with nothing deleted.
                    if (hours > 0 || actionsNumber > 0)
                    {
                        if (NeoMessage.Show(3, Program.AppName, "", questionTaskWithEffort, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)//show message that you sure??!
                        {
                            Program.DecWaitCursor();
                            return;
                        }
                    }
                    Program.SetProgressBarValue(0.2);

                    using (NHSession session = new NHSession())
                    {
                        // The recipient list, built with 0 and the fixed value 4, is read in the
                        // same session just before DeleteProjectAndDescendants, while the task's
                        // relations are still in place.
                        _listIdAndMailEmployees = new Orh_Emp_EmployeeDao().GetEmployessRelationatedWithProjectToSendMail(0, _Projectaux.ID, 4);

                        feasible = new Prj_ActionPlanItemDao().DeleteProjectAndDescendants(_Projectaux.ID);
                    }
                    if (feasible)
                    {
                        // Mail is offered only for tasks whose state was 'E'. The && means the
                        // question is not shown for other states.
                        if (_Projectaux.State == 'E' && NeoMessage.Show(2, Program.AppName, "", projectStruct_str_sendMailDeletedTask, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                        {
                            // The list is walked from the end so that RemoveAt does not shift rows
                            // that have not been checked yet. Every row whose first column equals
                            // the current employee's id is dropped, so the user does not mail
                            // themselves.
                            for (int i = _listIdAndMailEmployees.Rows.Count - 1; i >= 0; i--) //delete current employee
                            {
                                if (Convert.ToInt32(_listIdAndMailEmployees.Rows[i][0]) == Program.User.Employee.ID)
                                {
                                    _listIdAndMailEmployees.Rows.RemoveAt(i);
                                }
                            }
                            using (NHSession session = new NHSession())
                            {
                                // The sender's name is read from a fresh load of the current
                                // employee, so this path needs a user with a linked employee.
                                Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                MailSend.SendMailProjectDeleteTask(project, emp.Name + " " + emp.Surname, _Projectaux, _listIdAndMailEmployees);
                            }
                        }

                        TreeNodesCollection parentNodes = nodeSel.Parent.Nodes;
                        UltraTreeNode nextNodeSel = nodeSel.Parent;
                        // The parent's code is the first word of its trimmed text. A parent shown
                        // as "1.2 Design" gives "1.2", and its children are renumbered with the
                        // prefix "1.2." to close the gap left by the deleted task.
                        string idParentName = nodeSel.Parent.Text.ToString().Trim().Split(new char[] { ' ' })[0];
                        string idParentId = nodeSel.Parent.Key.ToString().Split(new char[] { '|' })[1];
                        string idParentType = nodeSel.Parent.Tag.ToString().Split(new char[] { '|' })[1];

                        //Recalculate codes of the tasks of superior node(the node to which belongs to deleted node)
                        using (NHSession session = new NHSession())
                        {
                            // The parent is loaded through _Projectaux.Parent, which is why the
                            // parent's node must be read before the tree is refreshed.
                            Prj_ActionPlanItem parentTask = new Prj_ActionPlanItemDao().Load(_Projectaux.Parent.ID);
                            new Prj_ActionPlanItemDao().UpdateCodeRec(parentTask, idParentName + ".");

                            // The parent's child nodes are rebuilt from the renumbered data. This
                            // step also takes the deleted task out of the tree, since the node is
                            // not removed directly here.
                            RefreshTaskNodeDescendants(nextNodeSel);
                        }

                        //we close the form if it was opened
                        string tagtoSearch = "TaskForm-" + idProject;
                        foreach (Form forwms in ParentForm.MdiChildren)
                        {
                            if (forwms.Tag.ToString() == tagtoSearch)
                            {
                                forwms.Close();
                                break;
                            }
                        }
                        // The parent stays selected once the deleted task's node is gone.
                        nextNodeSel.Selected = true;
                        Program.SetProgressBarValue(1);
                        Program.DecWaitCursor();
                    }
                    else
                    {
                        // On failure the bar is still set to 1 so it does not stay at 0.2.
                        Program.DecWaitCursor();
                        Program.SetProgressBarValue(1);
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strTaskDeletedError);
                    }
                    return;

                case 'A':

                    using (NHSession session = new NHSession())
                    {
                        // For areas the same id is loaded as a Prj_ActionPlanArea into the shared
                        // _Areaux field, and the later messages and the form tag use that object.
                        _Areaux = new Prj_ActionPlanAreaDao().Load(idProject);
                    }
                    messageConfirmation = projectStruct_str_strAreaDeleteWithDescendants;
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Areaux.Name));
                    // Like tasks, an area that still has child nodes is refused with an OK-only
                    // notice.
                    if (nodeSel.Nodes.Count != 0) //has descendants
                    {
                        NeoMessage.Show(4, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        Program.DecWaitCursor();
                        return;
                    }
                    messageConfirmation = projectStruct_str_strAreaToDelete;
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Areaux.Name));
                    if (NeoMessage.Show(2, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        Program.DecWaitCursor();
                        return;
                    }
                    Program.SetProgressBarValue(0.2);
                    using (NHSession session = new NHSession())
                    {
                        // An area needs no effort check and sends no mail. It is deleted straight
                        // away and its node is removed directly.
                        feasible = new Prj_ActionPlanAreaDao().Delete(_Areaux);
                    }
                    if (feasible)
                    {
                        nodeSel.Remove();

                        // An open area form carries the Tag "AreaForm-<id>".
                        string tagtoSearch = "AreaForm-" + _Areaux.ID;
                        foreach (Form forwms in ParentForm.MdiChildren)
                        {
                            if (forwms.Tag.ToString() == tagtoSearch)
                            {
                                forwms.Close();
                                break;
                            }
                        }

                        Program.SetProgressBarValue(1);
                        Program.DecWaitCursor();
                    }
                    else
                    {
                        Program.DecWaitCursor();
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strAreaDeletedError);
                    }
                    return;

                case 'Y':
                    // The project case keeps the initial project-deletion text and only fills in
                    // "$1".
                    messageConfirmation = messageConfirmation.Replace("$1", Convert.ToString(_Projectaux.Name));

                    using (NHSession session = new NHSession())
                    {
                        // The same effort check as for tasks runs, but with the project-level
                        // warning text.
                        hours = new Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProject(idProject);
                        actionsDT = new Prj_ActionPlanActionDao().GetActionsStateByProject(idProject); //get state of actions
                    }

                    string question = projectStruct_str_strProjectWithEffort;
                    actionsNumber = 0;
                    if (actionsDT.Rows.Count != 0)//have intervals.
                    {
                        foreach (DataRow row in actionsDT.Rows)
                        {
                            actionsNumber += Convert.ToInt32(row["numActions"]);
                        }
                    }

                    if (NeoMessage.Show(2, Program.AppName, "", messageConfirmation, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        Program.DecWaitCursor();
                        return;
                    }

                    if (hours > 0 || actionsNumber > 0)
                    {
                        if (NeoMessage.Show(3, Program.AppName, "", question, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)//show message that you sure??!
                        {
                            Program.DecWaitCursor();
                            return;
                        }
                    }
                    using (NHSession session = new NHSession())
                    {
                        // The whole project subtree is deleted by id. Here the progress bar is set
                        // to 0.2 only after the delete returns.
                        feasible = new Prj_ActionPlanItemDao().DeleteProjectAndDescendants(idProject);
                    }
                    Program.SetProgressBarValue(0.2);
                    if (feasible)
                    {
                        UltraTreeNode parentNode = nodeSel.Parent;

                        //recognize the node with the same state
                        Program.SetProgressBarValue(0.6);

                        // The root node holds the project count for this group in parentheses.
                        // "Active (3)" becomes "Active (2)", and this is done before Remove while
                        // nodeSel still reaches its root.
                        string val = nodeSel.RootNode.Text.Split(new char[] { '(' })[1];
                        actualval = val.Split(new char[] { ')' })[0];
                        oldvar = nodeSel.RootNode.Text.Split(new char[] { '(' })[0];
                        value = Convert.ToInt32(actualval);
                        nodeSel.RootNode.Text = oldvar + "(" + Convert.ToString(value - 1) + ")";
                        nodeSel.Remove();
                        // The parent is selected because the deleted project's node is gone.
                        parentNode.Selected = true;

                        // An open edit form for the deleted project ("Edit-<id>") is closed, not
                        // just refreshed.
                        string tagtoSearch = "Edit-" + _Projectaux.ID;
                        foreach (Form forwms in ParentForm.MdiChildren)
                        {
                            if (forwms.Tag.ToString() == tagtoSearch)
                            {
                                forwms.Close();
                                break;
                            }
                        }

                        Program.SetProgressBarValue(1);
                        Program.DecWaitCursor();
                    }
                    else
                    {
                        Program.DecWaitCursor();
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strProjectDeletedError);
                    }
                    return;
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Activates the massive-privileges window, or creates it the first time, and places its
        /// tab just before this form's tab.
        /// </summary>
        private void ultraToolbarsManager1_buttonMasivePrivilegeClick()
        {
            // _Open records whether an existing window was found, and it decides whether a new one
            // is created below.
            _Open = false;
            Program.IncWaitCursor();
            MDIMain form = (MDIMain)ParentForm;

            foreach (Form forwms in ParentForm.MdiChildren)
            {
                // An existing window is recognised by its caption matching the button text, not by
                // its Tag.
                if (forwms.Text == projectStruct_btn_btnMassivePrivileges)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab tabWindows = form.ultraTabbedMdiManager1.TabFromForm(forwms);
                    // The existing tab is moved just before this form's tab and then activated, so
                    // at most one such window is opened through this handler.
                    tabWindows.Reposition(form.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Before); 
                    forwms.Activate();
                    _Open = true;
                    break;
                }
            }
            if (!_Open)
            {
                MassivePrivilegesProjectForm massivePrivilegesProjectFormOb = new MassivePrivilegesProjectForm();
                massivePrivilegesProjectFormOb.MdiParent = ParentForm;
                // The caption is set to the button text so that the search above finds this window
                // on later clicks.
                massivePrivilegesProjectFormOb.Text = projectStruct_btn_btnMassivePrivileges;
                massivePrivilegesProjectFormOb.Tag = "Massive";

                massivePrivilegesProjectFormOb.Show();
                massivePrivilegesProjectFormOb.Icon = Neo.Properties.Resources._16_ASSIGN_MASSIVE_ICO;
                // The new window's tab is looked up after Show and placed before this form's tab,
                // the same placement as for an existing window.
                Infragistics.Win.UltraWinTabbedMdi.MdiTab tabWindows = form.ultraTabbedMdiManager1.TabFromForm(massivePrivilegesProjectFormOb);
                tabWindows.Reposition(form.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Before); 
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Opens the duplication dialog for the selected node's item. The dialog gets the id from
        /// the Tag together with the parent form and the node itself.
        /// </summary>
        private void ultraToolbarsManager1_buttonDuplicate()
        {
            UltraTreeNode nodeSel = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            int idProject = Convert.ToInt32(nodeSel.Tag.ToString().Split(new char[] { '|' })[0]);
            DuplicateProjectForm duplicateForm = new DuplicateProjectForm(idProject, ParentForm, nodeSel);
            // ShowDialog blocks until the duplication dialog is closed. No wait cursor is raised
            // here.
            duplicateForm.ShowDialog();

        }
    }
}
