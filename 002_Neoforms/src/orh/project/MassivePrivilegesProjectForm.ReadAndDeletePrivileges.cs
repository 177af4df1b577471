/*
 * Grants and removes employee access links on plan items picked in an employee tree and a project
 * tree. Each method pairs every selected employee node with every selected project or task node,
 * loads the stored link for that pair, and then writes it with privilege 1 or deletes it. Removal
 * is refused when the employee is the project's responsible or has hours booked. Otherwise, before
 * it finishes, removal hands the employee's task responsibilities to the nearest ancestor that has
 * a responsible. Both methods collect message text while looping and show it afterwards. Both
 * clear the two node lists they receive, so callers cannot reuse those lists.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess.Core;
using NeoUtils;

namespace Neo.forms.orh.project
{
    using Domain = integradbaccess.Domain;
    using DataAccess = integradbaccess.DataAccess;

    public partial class MassivePrivilegesProjectForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Assigns the privileges.
        /// </summary>
        private void AssignPrivilegesRead(List<UltraTreeNode> _nodesEmployeeList, List<UltraTreeNode> _nodesProjectList)
        {
            // Every employee node is paired with every project node, so 2 employees and 3 items
            // give 6 link lookups, each in its own NHSession. Any exception in the loop ends the
            // remaining pairs and lands in the single catch below.
            Int32 empID, actionPlanItemID;
            bool errorBool = false;
            Char actionPlanItemType;
            Domain.Prj_ActionPlanItem pActionPlanItemParent;
            Domain.R_ActionPlanItem_Employee oR_ActionPlanItem_Employee;
            Domain.Orh_Emp_Employee oEmployee;
            // Accumulates one paragraph per employee over the whole run. actionPlanItemsAssigned
            // and employeeName hold only the current employee's data.
            String messageResponsibleProject = "";
            String actionPlanItemsAssigned = "";
            String employeeName = "";

            try
            {
                foreach (UltraTreeNode nEmployee in _nodesEmployeeList)
                {
                    // The employee node Tag is '|'-separated with the ID in the second field, so
                    // "a|42" gives 42. A Tag without '|' throws and ends the run through the
                    // catch.
                    empID = Convert.ToInt32(nEmployee.Tag.ToString().Split('|')[1]);

                    foreach (UltraTreeNode nProject in _nodesProjectList)
                    {
                        // For project nodes the ID comes from the first Tag field and the type
                        // letter from the second Key field. Tag "15|…" with Key "…|T" gives item
                        // 15 of type 'T'. Convert.ToChar throws if that Key field is not exactly
                        // one character.
                        actionPlanItemID = Convert.ToInt32(nProject.Tag.ToString().Split('|')[0]);
                        actionPlanItemType = Convert.ToChar(nProject.Key.ToString().Split('|')[1]);

                        using (NHSession nhSessionPrjItemEmp = new NHSession())
                        {
                            // The composite key (item, employee) names one link. Null means the
                            // employee has no access to this item yet.
                            oR_ActionPlanItem_Employee = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(actionPlanItemID, empID));

                            if (oR_ActionPlanItem_Employee == null)
                            {
                                // A new link gets Privilege 1, the same value forced onto existing
                                // links below. After a successful pass, every selected pair has
                                // privilege 1.
                                Domain.R_ActionPlanItem_Employee.DomainObjectID pDO = new Domain.R_ActionPlanItem_Employee.DomainObjectID(actionPlanItemID, empID);
                                Domain.R_ActionPlanItem_Employee oRapiAdd = new Domain.R_ActionPlanItem_Employee(pDO);
                                oRapiAdd.Privilege = 1;
                                new DataAccess.R_ActionPlanItem_EmployeeDao().Insert(oRapiAdd);

                                // For tasks, the project-level link is looked up before the call
                                // at the end of this branch runs, so the check sees the state from
                                // before that call.
                                if (actionPlanItemType == 'T')
                                {
                                    pActionPlanItemParent = new DataAccess.Prj_ActionPlanItemDao().DependingProject(actionPlanItemID);
                                    // Each task must have a depending project, since its ID is
                                    // read directly. A null link here means the employee had no
                                    // access to that project.
                                    Domain.R_ActionPlanItem_Employee oRapiParent = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(pActionPlanItemParent.ID, empID));
                                    if (oRapiParent == null)
                                    {
                                        // The item names collect one per line, so tasks "A" then
                                        // "B" give "A", newline, "B", newline. The name is the
                                        // same for every task of this employee.
                                        oEmployee = new DataAccess.Orh_Emp_EmployeeDao().Load(empID);
                                        Domain.Prj_ActionPlanItem pApiResponsibleProject = new DataAccess.Prj_ActionPlanItemDao().Load(actionPlanItemID);
                                        employeeName = oEmployee.Name + " " + oEmployee.Surname;
                                        actionPlanItemsAssigned += pApiResponsibleProject.Name + Environment.NewLine;
                                    }
                                }

                                // Runs once for each newly created link, for tasks and projects
                                // alike, and never for links that already existed.
                                new DataAccess.R_ActionPlanItem_EmployeeDao().InsertEmployee_ParentsTaskAndProject(actionPlanItemID, empID, 1);
                            }
                            else
                            {
                                // An existing link with any other privilege, or none, is
                                // overwritten to 1. A link already at 1 is left unwritten.
                                if (oR_ActionPlanItem_Employee.Privilege != 1 || oR_ActionPlanItem_Employee.Privilege == null)
                                {
                                    oR_ActionPlanItem_Employee.Privilege = 1;
                                    new DataAccess.R_ActionPlanItem_EmployeeDao().Update(oR_ActionPlanItem_Employee);
                                }
                            }
                        }
                    }

                    // The placeholders are: $1 the employee name, $2 the newline-separated item
                    // list, $3 a line break. Only employees with at least one such task get a
                    // paragraph.
                    if (actionPlanItemsAssigned.Length > 0)
                        messageResponsibleProject += MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject.Replace("$1", employeeName).Replace("$2", actionPlanItemsAssigned).Replace("$3", Environment.NewLine) + Environment.NewLine;
                    
                    // Reset so the next employee starts with an empty list. employeeName is not
                    // reset, but it is only read when the list is non-empty, and that means it was
                    // set for the same employee.
                    actionPlanItemsAssigned = "";
                }

                // The summary dialog opens inside the try and before the success message. A
                // failure while showing it goes to the catch like any data error.
                if (messageResponsibleProject.Length > 0)
                {
                    MessageForm mForm = new MessageForm(messageResponsibleProject);
                    mForm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged and the flag set. Nothing is rethrown, so the
                // user sees only the generic error message.
                integradbaccess.util.Log.Write("MassivePrivilegeProjectForm.AssignPrivilegesRead " + ex.ToString(), integradbaccess.util.Log.ERROR);
                errorBool = true;
            }

            if (!errorBool)
            {
                NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesOk);
                
                // The refresh receives the project list before the lists are cleared below. Moving
                // the clears above this line would hand it an empty list.
                RefreshTreeAssignPrivileges(_nodesProjectList, 1);
            }
            else
            {
                NeoMessage.ShowError(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesError);
            }

            // The caller's lists are cleared on both the success and the error path, so the same
            // selection cannot be applied twice.
            _nodesEmployeeList.Clear();
            _nodesProjectList.Clear();
        }

        /// <summary>
        /// Removes the assigned privileges.
        /// </summary>
        private void detelePrivileges(List<UltraTreeNode> _nodesEmployeeList, List<UltraTreeNode> _nodesProjectList)
        {
            // Uses the same employee × node pairing as assignment. A pair without a stored link is
            // skipped; otherwise the code branches on whether the node is a project or a task. A
            // project link is kept, with a message, when the employee is its responsible or has
            // hours. Otherwise it is deleted, and tasks the employee leads are handed to an
            // ancestor's responsible. The task branch works the same way and also hands over the
            // task itself. A failed delete throws, which ends the run.
            Int32 empID, projID;
            bool errorBool = false;
            // Becomes true on the first successful delete. It decides whether the OK message and
            // node unchecking happen at the end.
            bool privilegeRemoved = false;
            char CharProjectType;
            bool result;
            System.Data.DataTable dtNextTasks;
            Domain.Prj_ActionPlanItem pApiDependingProject;
            // Starts as an empty object and is replaced only in the project branch. Later task
            // nodes still read whatever project was loaded last.
            Domain.Prj_ActionPlanItem pApiResponsibleProject = new Domain.Prj_ActionPlanItem();
            Domain.Orh_Emp_Employee pEmp;
            // Holds the ID of the most recently loaded project node across all employees and is
            // never reset. A task whose depending project matches it is skipped. It is set even
            // when deletion is refused, so the skip only works if the project node comes before
            // its tasks in the list.
            int projectID_Closed = 0;
            String strTypeProject = "";
            String messageResponsibleProject = "";

            //Muestra un cursor de espera
            Program.IncWaitCursor();


            try
            {
                foreach (UltraTreeNode nEmployee in _nodesEmployeeList)
                {
                    // Same Tag format as in assignment: the ID is in the second '|' field.
                    empID = Convert.ToInt32(nEmployee.Tag.ToString().Split('|')[1]);
                    using (NHSession nhSession = new NHSession())
                    {
                        // Loaded once per employee. Only its name is used, in every message for
                        // that employee.
                        pEmp = new DataAccess.Orh_Emp_EmployeeDao().Load(empID);
                    }

                    foreach (UltraTreeNode nProject in _nodesProjectList)
                    {
                        projID = Convert.ToInt32(nProject.Tag.ToString().Split('|')[0]);
                        // Kept as a string here, so a type field of any length is accepted instead
                        // of throwing.
                        strTypeProject = nProject.Key.ToString().Split('|')[1];

                        // "P" gives 'P'; "T" or any other single character gives 'T'; "PT" or ""
                        // gives '1'. Since only 'P' is tested below, '1' takes the task branch.
                        if (strTypeProject.Length == 1)
                        {
                            if (Convert.ToChar(strTypeProject) == 'P')
                                CharProjectType = 'P';
                            else
                                CharProjectType = 'T';
                        }
                        else
                            CharProjectType = '1';

                        Domain.R_ActionPlanItem_Employee oRapi;
                        using (NHSession nhSessionPrjDelPermission = new NHSession())
                        {
                            // Pairs with no stored link produce no message and no recorded node.
                            oRapi = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(projID, empID));
                        }

                        if (oRapi != null)
                        {
                            #region Borrar permisos de un proyecto
                            if (CharProjectType == 'P')
                            {
                                using (NHSession nhSessionLoadPrj = new NHSession())
                                {
                                    pApiResponsibleProject = new DataAccess.Prj_ActionPlanItemDao().Load(projID);
                                    projectID_Closed = pApiResponsibleProject.ID;
                                }
                                // A project's responsible keeps their access. A note is queued
                                // here and shown at the end with the card text appended.
                                if (pApiResponsibleProject.Responsible.ID == empID)
                                {
                                    #region 1 Es responsable: no se permite borrar los permisos al proyecto
                                    String employeeName = pEmp.Name + " " + pEmp.Surname;
                                    // $1 is the employee name and $2 the project name. Successive
                                    // notes are joined with no separator added here.
                                    String messageResponsibleprojectPErmission = MassivePrivilegesProjectForm_str_EmployeeResponsibleProject.Replace("$1", employeeName).Replace("$2", pApiResponsibleProject.Name);
                                    messageResponsibleProject += messageResponsibleprojectPErmission;
                                    #endregion
                                }
                                else
                                {
                                    #region 1 No es responsable: obtenemos horas imputadas y actividades finalizadas en el proyecto
                                    double hoursIncome;
                                    double hoursClosed;
                                    
                                    using (NHSession nhSessionPrjEmpHours = new NHSession())
                                    {
                                        // Two figures block deletion: total work-time hours of
                                        // this employee on the project, and numHours from the
                                        // actions table.
                                        hoursIncome = new DataAccess.Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(projID, empID);
                                        System.Data.DataTable dtHoursClosed = new DataAccess.Prj_ActionPlanActionDao().GetActionsStateByProjectByEmployee(projID);

                                        // Takes numHours of the last row whose EmpID matches, not
                                        // a sum. For empID 7, rows (7, 3.0), (9, 2.0), (7, 1.5)
                                        // give 1.5; with no matching row the value stays 0.
                                        hoursClosed = 0.0;
                                        if (dtHoursClosed.Rows.Count != 0)
                                        {
                                            foreach (System.Data.DataRow row in dtHoursClosed.Rows)
                                            {
                                                if (Convert.ToInt32(row["EmpID"]) == empID)
                                                {
                                                    hoursClosed = Convert.ToDouble(row["numHours"]);
                                                }
                                            }
                                        }
                                    }

                                    // An exact comparison with zero: any booked amount, such as
                                    // 0.25 hours, keeps the link and shows the message instead.
                                    if (hoursIncome == 0 && hoursClosed == 0)
                                    {
                                        
                                        //Obtenemos tareas que tiene como responsable en el proyecto
                                        using (NHSession nhSessionPrjTask = new NHSession())
                                        {
                                            // Tasks in this project where the employee is
                                            // responsible. An empty result means the link can be
                                            // deleted with no handover.
                                            dtNextTasks = new DataAccess.Prj_ActionPlanItemDao().GetTask_InProject_ByResponsible(projID, empID);
                                        }
                                        
                                        if (dtNextTasks.Rows.Count == 0)
                                        {
                                            #region No tiene asignadas tareas en el proyecto

                                            using (NHSession nhSessionPrjDelPrivilege = new NHSession())
                                            {
                                                // A false result counts as an error: it is logged,
                                                // the flag is set, and the throw ends the whole run
                                                // through the outer catch.
                                                if (new DataAccess.R_ActionPlanItem_EmployeeDao().DeleteByProjectByEmployee(pApiResponsibleProject.ID, empID))
                                                { 
                                                    integradbaccess.util.Log.Write("MassivePrivilegePRojectForm.detelePrivileges: Deleted ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.DEBUG);
                                                    privilegeRemoved = true;
                                                }
                                                else
                                                {
                                                    integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.ERROR);
                                                    errorBool = true;
                                                    throw new Exception(MassivePrivilegesProjectForm_str_DeletedPrivilegesError);
                                                }
                                            #endregion
                                            }
                                        }
                                        else
                                        {
                                            #region Tiene asignadas tareas en el proyecto
                                            String employeeName = pEmp.Name + " " + pEmp.Surname;
                                            String messageResponsibleNexTask = MassivePrivilegesProjectForm_str_EmployeeResponsibleNextTask.Replace("$1", employeeName);

                                            // Each task is listed on its own line, indented three
                                            // spaces, then the instruction text is appended. The
                                            // dialog is modal and appears before the delete, once
                                            // per project.
                                            foreach (System.Data.DataRow row in dtNextTasks.Rows)
                                            {
                                                String authorizeInfo = "   " + row["ActionPlanItemName"].ToString();
                                                messageResponsibleNexTask += authorizeInfo + Environment.NewLine;
                                            }
                                            
                                            messageResponsibleNexTask += Environment.NewLine + MassivePrivilegesProjectForm_str_AssignNewResponsibleTaskTop;
                                            NeoMessage.ShowInfo(Program.AppName, messageResponsibleNexTask);

                                            using (NHSession nhSessionPrjDelPrivilege = new NHSession())
                                            {
                                                // The delete runs after the dialog whatever the user
                                                // does, because ShowInfo's result is not read.
                                                result = new DataAccess.R_ActionPlanItem_EmployeeDao().DeleteByProjectByEmployee(pApiResponsibleProject.ID, empID);
                                            }

                                            if (result)
                                            {
                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.DEBUG);
                                                privilegeRemoved = true;

                                                using (NHSession nhSessionPrjDelResponsible = new NHSession())
                                                {
                                                    // Handover: for each listed task, the code starts at
                                                    // its parent and moves upward until it finds an item
                                                    // with a Responsible, which then becomes the task's
                                                    // responsible. If that person has no link to the
                                                    // task, a new one is created with the privilege they
                                                    // hold on that ancestor. For task T under phase F
                                                    // (no responsible) under project P (responsible R),
                                                    // T gets R and a link (T, R) copying (P, R).
                                                    foreach (System.Data.DataRow row in dtNextTasks.Rows)
                                                    {
                                                        int taskId = Convert.ToInt32(row["pk_ActionPlanItemID"]);
                                                        Domain.Prj_ActionPlanItem apiItemTask = new DataAccess.Prj_ActionPlanItemDao().Load(taskId);
                                                        Domain.Prj_ActionPlanItem apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask.Parent.ID);

                                                        // The loop condition tests the task's own parent,
                                                        // which never changes. Progress comes from
                                                        // apiItemTask_parent moving up, and the loop ends
                                                        // through the break after the update.
                                                        while (apiItemTask.Parent != null)
                                                        {
                                                            if (apiItemTask_parent.Responsible != null)
                                                            {
                                                                apiItemTask.Responsible = apiItemTask_parent.Responsible;

                                                                Domain.R_ActionPlanItem_Employee rapiResp = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID));
                                                                if (rapiResp == null)
                                                                { 
                                                                    Domain.R_ActionPlanItem_Employee rapiRespParent = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask_parent.ID, apiItemTask_parent.Responsible.ID));
                                                                    Domain.R_ActionPlanItem_Employee.DomainObjectID domainObjApiEmp = new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID);
                                                                    Domain.R_ActionPlanItem_Employee oR_ActionPlanItem_Employee = new Domain.R_ActionPlanItem_Employee(domainObjApiEmp);
                                                                    oR_ActionPlanItem_Employee.Privilege = rapiRespParent.Privilege;
                                                                    new DataAccess.R_ActionPlanItem_EmployeeDao().Insert(oR_ActionPlanItem_Employee);
                                                                }
                                                                
                                                                new DataAccess.Prj_ActionPlanItemDao().Update(apiItemTask);
                                                                break;
                                                            }
                                                            else
                                                            {
                                                                if (apiItemTask_parent.Parent != null)
                                                                { 
                                                                    apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask_parent.Parent.ID);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                // Emptied after the handover. A fresh table is
                                                // loaded for the next project node.
                                                dtNextTasks.Clear();
                                            }
                                            else
                                            {
                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.ERROR);
                                                errorBool = true;
                                                throw new Exception(MassivePrivilegesProjectForm_str_DeletedPrivilegesError);
                                            }
                                        }
                                            #endregion

                                        // Reached only after a successful delete, since failures
                                        // throw. The node is queued so it can be unchecked at the
                                        // end.
                                        _nodesProjectDeleted.Add(nProject);
                                    }
                                    else
                                    {
                                        // The work-time message appears at once. The link stays
                                        // and the node is not queued.
                                        String employeeName = pEmp.Name + " " + pEmp.Surname;
                                        String messageWorkTimeAction = MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeProject.Replace("$1", employeeName).Replace("$2", pApiResponsibleProject.Name);
                                        NeoMessage.ShowInfo(Program.AppName, messageWorkTimeAction);
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                            else
                            {
                                #region Borrar permisos de una tarea
                                using (NHSession nhSessionPrjDepend = new NHSession())
                                {
                                    // Finds the project that owns the task, to compare with
                                    // projectID_Closed.
                                    pApiDependingProject = new DataAccess.Prj_ActionPlanItemDao().DependingProject(projID);
                                }
                                if (pApiDependingProject.ID != projectID_Closed)
                                {
                                    Domain.Prj_ActionPlanItem pApiTask;
                                    double hoursIncome;
                                    double hoursClosedTasks;
                                    System.Data.DataTable dtHoursClosed;
                                    System.Data.DataTable tasksNextResp;
                                    #region Cuando no está en un proyecto al que no se le ha quitado los permisos y el proyecto está cerrado y no están responsable
                                    using (NHSession nhSessionPrjDelPermissionTask = new NHSession())
                                    {
                                        // All four reads share one session: the task, its work
                                        // hours, the actions table, and the tasks under this item
                                        // that the employee leads.
                                        pApiTask = new DataAccess.Prj_ActionPlanItemDao().Load(projID);
                                        hoursIncome = new DataAccess.Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(projID, empID);
                                        dtHoursClosed = new DataAccess.Prj_ActionPlanActionDao().GetActionsStateByProjectByEmployee(projID);
                                        hoursClosedTasks = 0.0;
                                        tasksNextResp = new DataAccess.Prj_ActionPlanItemDao().GetTask_InProject_ByResponsible(projID, empID);
                                    }

                                    // Same last-matching-row rule as in the project branch.
                                    if (dtHoursClosed.Rows.Count != 0)
                                    {
                                        foreach (System.Data.DataRow row in dtHoursClosed.Rows)
                                        {
                                            if (Convert.ToInt32(row["EmpID"]) == empID)
                                            {
                                                hoursClosedTasks = Convert.ToDouble(row["numHours"]);
                                            }
                                        }
                                    }

                                    if (hoursIncome == 0 && hoursClosedTasks == 0)
                                    {
                                        // Warns when the employee leads the task itself or tasks
                                        // beneath it. Deletion goes ahead in either case.
                                        if ((pApiTask.Responsible != null && pApiTask.Responsible.ID == empID) || tasksNextResp.Rows.Count > 0)
                                        { 
                                            String employeeName = pEmp.Name + " " + pEmp.Surname;
                                            String messageResponsibleNexTask = MassivePrivilegesProjectForm_str_EmployeeResponsibleNextTask.Replace("$1",employeeName);
                                            
                                            if (pApiTask.Responsible != null && pApiTask.Responsible.ID == empID)
                                            { 
                                                // The task's own name comes first, prefixed by a
                                                // space, then the indented subtasks.
                                                messageResponsibleNexTask += " " + pApiTask.Name + Environment.NewLine;
                                            }
                                            
                                            foreach (System.Data.DataRow row in tasksNextResp.Rows)
                                            {
                                                String authorizeInfo = "   " + row["ActionPlanItemName"].ToString();
                                                messageResponsibleNexTask += authorizeInfo + Environment.NewLine;
                                            }

                                            messageResponsibleNexTask += Environment.NewLine + MassivePrivilegesProjectForm_str_AssignNewResponsibleTaskTop;
                                            NeoMessage.ShowInfo(Program.AppName, messageResponsibleNexTask);
                                        }

                                        using (NHSession nhSessionPrjDelPermission = new NHSession())
                                        {
                                            // Unlike the project branch, the link deleted here is
                                            // keyed by the task's own ID.
                                            result = new DataAccess.R_ActionPlanItem_EmployeeDao().DeleteByProjectByEmployee(projID, empID);
                                        }

                                        if (result)
                                        { 
                                            integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.DEBUG);
                                            privilegeRemoved = true;
                                            // The node is queued right after the delete succeeds,
                                            // before any handover work.
                                            _nodesProjectDeleted.Add(nProject);
                                            
                                            
                                            using (NHSession nhSessionTaskDelResponsible = new NHSession())
                                            {
                                                // The same upward handover as in the project branch,
                                                // applied to every listed subtask.
                                                foreach (System.Data.DataRow row in tasksNextResp.Rows)
                                                {
                                                    int taskId = Convert.ToInt32(row["pk_ActionPlanItemID"]);
                                                    Domain.Prj_ActionPlanItem apiItemTask = new DataAccess.Prj_ActionPlanItemDao().Load(taskId);
                                                    Domain.Prj_ActionPlanItem apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask.Parent.ID);

                                                    while (apiItemTask.Parent != null)
                                                    {
                                                        if (apiItemTask_parent.Responsible != null)
                                                        {
                                                            apiItemTask.Responsible = apiItemTask_parent.Responsible;

                                                            Domain.R_ActionPlanItem_Employee rapiResp = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID));
                                                            if (rapiResp == null)
                                                            { 
                                                                Domain.R_ActionPlanItem_Employee rapiRespParent = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask_parent.ID, apiItemTask_parent.Responsible.ID));
                                                                Domain.R_ActionPlanItem_Employee.DomainObjectID domainObjApiEmp = new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID);
                                                                Domain.R_ActionPlanItem_Employee oR_ActionPlanItem_Employee = new Domain.R_ActionPlanItem_Employee(domainObjApiEmp);
                                                                oR_ActionPlanItem_Employee.Privilege = rapiRespParent.Privilege;
                                                                new DataAccess.R_ActionPlanItem_EmployeeDao().Insert(oR_ActionPlanItem_Employee);
                                                            }

                                                            new DataAccess.Prj_ActionPlanItemDao().Update(apiItemTask);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            if (apiItemTask_parent.Parent != null)
                                                            { 
                                                                apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask_parent.Parent.ID);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            tasksNextResp.Clear();

                                            // If the employee led the task itself, the same upward
                                            // walk runs on the task, starting from its parent.
                                            if (pApiTask.Responsible != null && pApiTask.Responsible.ID == empID)
                                            {
                                                using (NHSession nhSessionTaskDelRespTaskResp = new NHSession())
                                                {
                                                    // Reloaded in this session rather than reusing
                                                    // pApiTask from the earlier session.
                                                    Domain.Prj_ActionPlanItem apiItemTask = new DataAccess.Prj_ActionPlanItemDao().Load(projID);
                                                    Domain.Prj_ActionPlanItem apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask.Parent.ID);

                                                    while (apiItemTask.Parent != null)
                                                    {
                                                        if (apiItemTask_parent.Responsible != null)
                                                        {
                                                            apiItemTask.Responsible = apiItemTask_parent.Responsible;

                                                            Domain.R_ActionPlanItem_Employee rapiResp = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID));
                                                            if (rapiResp == null)
                                                            {
                                                                Domain.R_ActionPlanItem_Employee rapiRespParent = new DataAccess.R_ActionPlanItem_EmployeeDao().Load(new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask_parent.ID, apiItemTask_parent.Responsible.ID));
                                                                Domain.R_ActionPlanItem_Employee.DomainObjectID domainObjApiEmp = new Domain.R_ActionPlanItem_Employee.DomainObjectID(apiItemTask.ID, apiItemTask_parent.Responsible.ID);
                                                                Domain.R_ActionPlanItem_Employee oR_ActionPlanItem_Employee = new Domain.R_ActionPlanItem_Employee(domainObjApiEmp);
                                                                oR_ActionPlanItem_Employee.Privilege = rapiRespParent.Privilege;
                                                                new DataAccess.R_ActionPlanItem_EmployeeDao().Insert(oR_ActionPlanItem_Employee);
                                                            }

                                                            new DataAccess.Prj_ActionPlanItemDao().Update(apiItemTask);
                                                            break;
                                                        }
                                                        else
                                                        {
                                                            if (apiItemTask_parent.Parent != null)
                                                            {
                                                                apiItemTask_parent = new DataAccess.Prj_ActionPlanItemDao().Load(apiItemTask_parent.Parent.ID);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + pApiResponsibleProject.ID.ToString() + " empID=" + empID.ToString(), integradbaccess.util.Log.ERROR);
                                            errorBool = true;
                                            throw new Exception(MassivePrivilegesProjectForm_str_DeletedPrivilegesError);
                                        }
                                    }
                                    else
                                    {
                                        // The work-time message for a task. The link stays and the
                                        // node is not queued.
                                        String employeeName = pEmp.Name + " " + pEmp.Surname;
                                        String messageWorkTimeAction = MassivePrivilegesProjectForm_str_EmployeeHasActionsAndWorkTimeTask.Replace("$1", employeeName).Replace("$2", pApiResponsibleProject.Name);
                                        NeoMessage.ShowInfo(Program.AppName, messageWorkTimeAction);
                                    }
                                    #endregion
                                }
                            }
                            #endregion
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Both the deliberate throws after failed deletes and unexpected exceptions end
                // here. The flag then picks the error dialog.
                integradbaccess.util.Log.Write("MassivePrivilegeProjectForm.AssignPrivilegesRead " + ex.ToString(), integradbaccess.util.Log.ERROR);
                errorBool = true;
            }

            // Cleared before any final dialog, on success and on failure alike.
            _nodesEmployeeList.Clear();
            _nodesProjectList.Clear();

            if (!errorBool)
            {
                // The OK message and unchecking happen only if at least one link was deleted.
                // Queued responsible notes appear in both cases, with the card text appended.
                if (privilegeRemoved)
                { 
                    if (messageResponsibleProject.Length > 0)
                    {
                        messageResponsibleProject += MassivePrivilegesProjectForm_str_DeletedResponsibleProjectCard;
                        NeoMessage.ShowInfo(Program.AppName, messageResponsibleProject);
                    }

                    NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_DeletedPrivilegesOk);

                    // Unchecks the nodes whose links were deleted, then empties the shared list so
                    // the next run starts clean.
                    UncheckedNodes(_nodesProjectDeleted);
                    _nodesProjectDeleted.Clear();
                }
                else
                {
                    if (messageResponsibleProject.Length > 0)
                    {
                        messageResponsibleProject += MassivePrivilegesProjectForm_str_DeletedResponsibleProjectCard;
                        NeoMessage.ShowInfo(Program.AppName, messageResponsibleProject);
                    }
                }
            }
            else
            {
                NeoMessage.ShowError(Program.AppName, MassivePrivilegesProjectForm_str_DeletedPrivilegesError);
            }

            // Pairs with the IncWaitCursor call at the start. The loop's exceptions are caught
            // above, so this line runs after them too.
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Empty handler: checking an employee node triggers nothing here.
        /// </summary>
        private void neoUltraTreeEmployees_nodeCheck(object sender, NodeEventArgs e)
        {
        }

        /// <summary>
        /// Empty handler: selecting project nodes triggers nothing here.
        /// </summary>
        private void neoUltraTreeProjects_nodesSelected(object sender, SelectEventArgs e)
        {
        }

        /// <summary>
        /// When disposing, releases the components container if one exists, then lets the base form
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
