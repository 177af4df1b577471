/*
 * Writes pending edits from the participants grid to the database and marks edited rows so they
 * will be saved. The cell-update handler sets Flag to "U" on a row that has no pending change.
 * UpdateGridParticipants then walks the rows and handles each one by its Flag: "A" inserts a
 * participant, "X" runs checks and deletes one, and "U" updates one. Both the add and delete paths
 * can send mail to employees found in _nodes, and the add and update paths can copy role and
 * privilege to every task of the project. The steps share _proj, _nodes, _listIDTask and several
 * status fields (_somethingSaved, _notDeleted, _errorCatch, _dateSaveOk, _participantDeleted), and
 * each database step opens its own NHSession.
 */
#region Using

using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using Infragistics.Win.UltraWinTabControl;
using NeoUtils;

#endregion

namespace Neo.forms.orh.project
{
    public partial class ProjectForm
    {
        #region Variables


        #endregion

        #region Properties

        // Desde 'neoUltraGridParticipants' a los campos
        public void UpdateGridParticipants()
        {
            integradbaccess.util.Log.Write("ProjectForm.UpdateGridParticipants", integradbaccess.util.Log.DEBUG);
            // Group-by is removed first so that Rows gives the participant rows themselves, whose
            // Cells hold the columns read below, rather than group-by rows.
            neoUltraGridParticipants.Grid.DisplayLayout.ClearGroupByColumns();

            // Any exception thrown for a row ends the whole loop and goes to the catch below, so
            // later rows are not processed. Rows saved before the failure stay saved, because this
            // method rolls nothing back.
            try {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in neoUltraGridParticipants.Rows) {
                    // Flag holds the row's pending action: "A" added, "X" deleted, "U" modified.
                    // An empty flag, or any other value, falls through the switch and the row is
                    // skipped.
                    switch (row.Cells["Flag"].Text) {
                        #region Row Added

                        case "A":
                            using (NHSession session = new NHSession()) {
                                // A participant is keyed by the pair (project ID, employee ID).
                                // For example, project 12 with employee 40 gives the key (12, 40).
                                R_ActionPlanItem_Employee.DomainObjectID idparticipant = new R_ActionPlanItem_Employee.DomainObjectID(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value));
                                R_ActionPlanItem_Employee participant = new R_ActionPlanItem_Employee(idparticipant);

                                participant.Notes = row.Cells["Notes"].Text;

                                if (System.Convert.ToBoolean(row.Cells["Responsible"].Value)) {
                                    // Only a reference holding the employee ID is built here; the
                                    // project row is not loaded again.
                                    _proj.Responsible = new Orh_Emp_Employee(System.Convert.ToInt32(row.Cells["IDEmployee"].Value));
                                    // In NEW state the project is saved at once so the responsible
                                    // is stored. In any other state _proj.Responsible changes only
                                    // in memory here.
                                    if (TAG_STATE == NEW) {
                                        // Solo guardar el responsible si estamos en NEW
                                        new Prj_ActionPlanItemDao().Update(_proj);
                                    }
                                }

                                double hp;
                                // The grid value is turned into a string and parsed with the
                                // current culture. DBNull gives an empty string, and empty or
                                // non-numeric text such as "abc" leaves HoursPlanned null instead
                                // of failing.
                                if (double.TryParse((row.Cells["AnticipateHour"].Value).ToString(), out hp)) {
                                    participant.HoursPlanned = hp;
                                } else {
                                    participant.HoursPlanned = null;
                                }

                                // A DBNull or empty Rol cell clears the role. Any other value must
                                // convert to an int ID, or Convert throws and the row's save is
                                // abandoned.
                                if (System.DBNull.Value.Equals(row.Cells["Rol"].Value) || string.IsNullOrEmpty((row.Cells["Rol"].Value).ToString())) {
                                    participant.Role = null;
                                } else {
                                    participant.Role = new Gen_AdministrationItem(System.Convert.ToInt32(row.Cells["Rol"].Value));
                                }

                                // DBNull, an empty string or a single space all mean no privilege.
                                // Only a value that converts to an int (1, 2 or 3 in the combo
                                // bound below) is stored.
                                if (System.DBNull.Value.Equals(row.Cells["Privilege"].Value) || string.IsNullOrEmpty((row.Cells["Privilege"].Value).ToString()) || (row.Cells["Privilege"].Value).ToString() == " ") {
                                    participant.Privilege = null;
                                } else {
                                    participant.Privilege = System.Convert.ToInt32(row.Cells["Privilege"].Value);
                                }

                                if (System.DBNull.Value.Equals(row.Cells["CostPerHour"].Value) || string.IsNullOrEmpty((row.Cells["CostPerHour"].Value).ToString())) {
                                    participant.CostPerHour = null;
                                } else {
                                    participant.CostPerHour = System.Convert.ToDouble(row.Cells["CostPerHour"].Value);
                                }

                                R_ActionPlanItem_EmployeeDao participantDao = new R_ActionPlanItem_EmployeeDao();
                                // Insert returning null counts as a failed save. The throw ends
                                // the row loop, and the catch at the end of the method records it
                                // in _errorCatch.
                                if (participantDao.Insert(participant) == null) {
                                    integradbaccess.util.Log.Write("UpdateResourcesInfo: Adding ProjectID =" + participant.ItemID + " empID=" + participant.EmployeeID, integradbaccess.util.Log.ERROR);
                                    throw new System.Exception(ProjectForm_msg_ErrorSavaData);
                                } else {
                                    integradbaccess.util.Log.Write("UpdateResourcesInfo: Added ProjectID =" + participant.ItemID + " empID=" + participant.EmployeeID, integradbaccess.util.Log.DEBUG);
                                }

                                // Clearing Flag marks the row as saved, so a later call to this
                                // method does not insert it a second time.
                                row.Cells["Flag"].Value = "";
                                // Records that at least one change reached the database during
                                // this pass.
                                _somethingSaved = true;

                                // Each node's Tag is a string like "40-..." whose first '-'
                                // segment is parsed as an int and compared with this row's
                                // employee ID. A match triggers the "collaborator added" mail for
                                // that employee.
                                if (_nodes != null && _nodes.Count > 0) {
                                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode itemTreeView in _nodes) {
                                        var ids = itemTreeView.Tag.ToString();
                                        // Convert throws if the first segment is not numeric; that
                                        // exception ends the loop like any other.
                                        int idProject = System.Convert.ToInt32(ids.Split('-')[0]);

                                        if (System.Convert.ToInt32(row.Cells["IDEmployee"].Value) == idProject) {
                                            // _listIDTask serves as a scratch list here: it holds
                                            // just the project ID for the mail call and is cleared
                                            // right after.
                                            _listIDTask.Add(_proj.ID);
                                            using (NHSession nhSession = new NHSession()) {
                                                if (_proj.Responsible == null) {
                                                    // The mail needs a responsible, so one is loaded
                                                    // from _responsibleID when the project has none.
                                                    _proj.Responsible = new Orh_Emp_EmployeeDao().Load(_responsibleID);
                                                }
                                                Orh_Emp_Employee Requester = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                integradbaccess.util.MailSend.SendMailProjectAddingCollaborator(_proj, _listIDTask, Requester, System.Convert.ToInt32(row.Cells["IDEmployee"].Value));
                                                _listIDTask.Clear();
                                            }
                                        }
                                    }
                                }

                                using (NHSession nHSession = new NHSession()) {
                                    // When the role column is shown, the grid's role (or null) is
                                    // copied to every task of this project for this employee, so
                                    // all tasks carry the project-level role.
                                    if (_ShowColRol) {
                                        if (participant.Role != null) {
                                            new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Rol"].Value));
                                        } else {
                                            new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), null);
                                        }

                                    }
                                    if (_ShowColPrivilege) {
                                        // Privilege is copied to every task only when it is kept
                                        // at project level (not _PrivilegeInTask) and a value is
                                        // set. A null privilege leaves the task privileges
                                        // unchanged.
                                        if (!_PrivilegeInTask) {
                                            if (participant.Privilege != null) {
                                                new R_ActionPlanItem_EmployeeDao().SetPrivilegeAllTasksByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Privilege"].Value));
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        #endregion

                        #region Row Deleted

                        case "X": {
                            R_ActionPlanItem_EmployeeDao participantDao;
                            double numberHours;
                            // Starts at 0, so an employee with no row in the action-state table
                            // counts as having no effort hours.
                            double numberEffortHours = 0;

                            using (NHSession session = new NHSession()) {
                                participantDao = new R_ActionPlanItem_EmployeeDao();

                                // Total hours this employee has logged on the project. Any
                                // non-zero total blocks the deletion further down.
                                numberHours = new Prj_ActionPlanWorkTimeDao().GetPrj_ActionPlanWorkTime_TotalHoursByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value)); 
                                System.Data.DataTable actionsState;
                                actionsState = new Prj_ActionPlanActionDao().GetActionsStateByProjectByEmployee(_proj.ID);
                                
                                // The table covers the whole project. The row whose EmpID matches
                                // this employee supplies numHours; if several match, the last one
                                // read wins.
                                if (actionsState.Rows.Count > 0) {
                                    foreach (System.Data.DataRow drittem in actionsState.Rows) {
                                        if (System.Convert.ToInt32(drittem["EmpID"]) == System.Convert.ToInt32(row.Cells["IDEmployee"].Value)) {
                                            numberEffortHours = System.Convert.ToDouble(drittem["numHours"]);
                                        }
                                    }
                                }
                            }

                            // The project's responsible cannot be removed. An error is shown,
                            // _notDeleted is set to false, and the row is left as it is.
                            if (System.Convert.ToBoolean(row.Cells["Responsible"].Value)) {
                                NeoUtils.NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", ProjectForm_msg_ParticipanIsResponsible.Replace("$1", row.Cells["Name"].Text), this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                                _notDeleted = false;
                            } else {
                                // Deletion goes ahead only when the employee has no logged hours
                                // and no effort hours. For example, 0 and 0 continues, while 0 and
                                // 3.5 shows the error in the else branch.
                                if (numberHours == 0 && numberEffortHours == 0) {
                                    string idtasks = System.Convert.ToString(row.Cells["NumberTask"].Value);
                                    string strider = ProjectForm_msg_DeleteParticipantWithTask;
                                    string fullname = _proj.Name;
                                    if (fullname.Length > 50) {
                                        fullname = fullname.Remove(50);
                                        fullname += "...";
                                    }
                                    strider = strider.Replace("$1", row.Cells["Name"].Text);
                                    strider = strider.Replace("$2", fullname);
                                    strider = strider.Replace("$3", idtasks);

                                    System.Data.DataTable dtittem;
                                    using (NHSession session = new NHSession()) {
                                        // Fetches the tasks in this project whose responsible is
                                        // this employee. That choice decides between a plain
                                        // delete and a delete that also reassigns those tasks.
                                        dtittem = new Prj_ActionPlanItemDao().GetTask_InProject_ByResponsible(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value));
                                    }
                                    // No task depends on this employee as responsible, so the
                                    // participant rows can be removed without further work.
                                    if (dtittem.Rows.Count == 0) {

                                        _participantDeleted++;
                                        _notDeleted = true;

                                        using (NHSession session = new NHSession()) {
                                            // The employee's task IDs are read before the delete,
                                            // while the rows still exist, so the mail can list
                                            // them. This call replaces the list held in
                                            // _listIDTask.
                                            _listIDTask = new R_ActionPlanItem_EmployeeDao().ListByProjectDescendantByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value));

                                            // DeleteByProjectByEmployee returns false on failure.
                                            // That case is logged and thrown, which stops the
                                            // loop.
                                            if (participantDao.DeleteByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value))) {
                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + _proj.ID + " empID=" + System.Convert.ToInt32(row.Cells["IDEmployee"].Value), integradbaccess.util.Log.DEBUG);
                                                _somethingSaved = true;

                                                // Buscamos si el proyecto esta en Mi Equipo
                                                // Enviar el mail
                                                if (_nodes != null && _nodes.Count > 0) {
                                                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode itemTreeView in _nodes) {
                                                        var ids = itemTreeView.Tag.ToString();
                                                        int idProject = System.Convert.ToInt32(ids.Split('-')[0]);

                                                        // The same Tag test as in the add path: the first
                                                        // '-' segment of the tag must equal the deleted
                                                        // employee's ID.
                                                        if (System.Convert.ToInt32(row.Cells["IDEmployee"].Value) == idProject) {
                                                            // Adds the project ID to the task IDs loaded before
                                                            // the delete, so the mail lists the project too.
                                                            _listIDTask.Add(_proj.ID);
                                                            Orh_Emp_Employee Requester = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                            // El colaborador esta en mi equipo y fue eliminado de la tarea
                                                            integradbaccess.util.MailSend.SendMailDeleteCollaborator(_proj, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), Requester, _listIDTask);
                                                            _listIDTask.Clear();
                                                        }
                                                    }
                                                }
                                            } else {
                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + _proj.ID + " empID=" + System.Convert.ToInt32(row.Cells["IDEmployee"].Value), integradbaccess.util.Log.ERROR);
                                                throw new System.Exception(ProjectForm_msg_ErrorSavaData);
                                            }
                                        }

                                    } else {

                                        // Builds an info message that names the employee, lists
                                        // each task they were responsible for on its own indented
                                        // line, and then adds the note about the new responsible.
                                        string tasksWithResponsible = ProjectForm_msg_DeleteResponsibleTask.Replace("$1", row.Cells["Name"].Text);

                                        foreach (System.Data.DataRow dr in dtittem.Rows) {
                                            tasksWithResponsible += "   " + dr["ActionPlanItemName"].ToString() + "\n";
                                        }

                                        tasksWithResponsible += "\n" + ProjectForm_str_strAsignedNewResponsibleTaskTop;

                                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, tasksWithResponsible);

                                        // Unlike the responsible check above, this path proceeds
                                        // with the delete after the message, counts the deletion
                                        // and marks it done.
                                        _participantDeleted++;
                                        _notDeleted = true;

                                        using (NHSession session = new NHSession()) {
                                            // As in the other branch, the task IDs are read before
                                            // the rows are deleted so the mail can still list
                                            // them.
                                            _listIDTask = new R_ActionPlanItem_EmployeeDao().ListByProjectDescendantByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value));

                                            if (participantDao.DeleteByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value))) {
                                                _somethingSaved = true;

                                                if (_nodes != null && _nodes.Count > 0) {
                                                    // Enviar el mail
                                                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode itemTreeView in _nodes) {
                                                        var ids = itemTreeView.Tag.ToString();
                                                        int idProject = System.Convert.ToInt32(ids.Split('-')[0]);

                                                        if (System.Convert.ToInt32(row.Cells["IDEmployee"].Value) == idProject) {
                                                            _listIDTask.Add(_proj.ID);
                                                            Orh_Emp_Employee Requester = new Orh_Emp_EmployeeDao().Load(Program.User.Employee.ID);
                                                            // El colaborador esta en mi equipo y fue eliminado de la tarea
                                                            integradbaccess.util.MailSend.SendMailDeleteCollaborator(_proj, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), Requester, _listIDTask);
                                                            _listIDTask.Clear();
                                                        }
                                                    }
                                                }

                                                // Asigna a las tareas el responsable de la tarea padre mas cercana que lo tenga
                                                foreach (System.Data.DataRow dr in dtittem.Rows) {
                                                    Prj_ActionPlanItem projectChildren = new Prj_ActionPlanItemDao().Load(System.Convert.ToInt32(dr["pk_ActionPlanItemID"]));

                                                    var projectParent = new Prj_ActionPlanItemDao().Load(projectChildren.Parent.ID);

                                                    // The loop test never changes inside the loop. Each
                                                    // pass either breaks or moves projectParent one
                                                    // level up, so the loop ends at the first ancestor
                                                    // with a responsible or at the root.
                                                    while (projectChildren.Parent != null) {

                                                        if (projectParent.Responsible != null) {
                                                            projectChildren.Responsible = projectParent.Responsible;
                                                            

                                                            // The new responsible must also be a participant of
                                                            // the child task. A (task, employee) row is inserted
                                                            // only when none exists.
                                                            R_ActionPlanItem_Employee participantBase = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(projectChildren.ID, projectParent.Responsible.ID));
                                                            if (participantBase == null) {

                                                                R_ActionPlanItem_Employee participantParent = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(projectParent.ID, projectParent.Responsible.ID));

                                                                R_ActionPlanItem_Employee.DomainObjectID idparticipant = new R_ActionPlanItem_Employee.DomainObjectID(projectChildren.ID, projectParent.Responsible.ID);

                                                                R_ActionPlanItem_Employee participant = new R_ActionPlanItem_Employee(idparticipant);
                                                                // The new participant takes the privilege that the
                                                                // same employee holds on the ancestor task, so
                                                                // inherited access matches the ancestor. Notes,
                                                                // hours, role and cost are not copied.
                                                                participant.Privilege = participantParent.Privilege;

                                                                var participantDao2 = new R_ActionPlanItem_EmployeeDao();
                                                                participantDao2.Insert(participant);
                                                            }
                                                            // The child task is saved with its new responsible
                                                            // whether or not a participant row had to be added.
                                                            new Prj_ActionPlanItemDao().Update(projectChildren);
                                                            break;
                                                        } else {
                                                            if (projectParent.Parent != null) {
                                                                projectParent = new Prj_ActionPlanItemDao().Load(projectParent.Parent.ID);
                                                            } else {
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }

                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleted ProjectID =" + _proj.ID + " empID=" + System.Convert.ToInt32(row.Cells["IDEmployee"].Value), integradbaccess.util.Log.DEBUG);
                                            } else {
                                                integradbaccess.util.Log.Write("UpdateResourcesInfo: Deleting ProjectID =" + _proj.ID + " empID=" + System.Convert.ToInt32(row.Cells["IDEmployee"].Value), integradbaccess.util.Log.ERROR);
                                                throw new System.Exception(ProjectForm_msg_ErrorSavaData);
                                            }
                                        }
                                    }
                                } else {
                                    // Logged hours or effort hours block the deletion. _dateSaveOk
                                    // is set to false and the row keeps its "X" flag.
                                    string msgHasActionsAndEfforts = ProjectForm_msg_ParticipanHasActionsAndEfforts.Replace("$1", row.Cells["Name"].Value.ToString());
                                    NeoUtils.NeoMessage.Show(NeoMessage.ERROR_BOX, Program.AppName, "", msgHasActionsAndEfforts, this, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxDefaultButton.Button1);

                                    _dateSaveOk = false;
                                }
                            }
                            // Runs for every "X" row, whichever branch ran, so no task IDs carry
                            // over to the next row.
                            _listIDTask.Clear();
                        }
                            break;
                        #endregion

                        #region Row Modified

                        case "U": {
                            R_ActionPlanItem_EmployeeDao participantDao = new R_ActionPlanItem_EmployeeDao();
                            R_ActionPlanItem_Employee participant;
                            using (NHSession session = new NHSession()) {
                                // The existing participant is read in its own session. The changes
                                // below are applied and saved in a second session.
                                participant = participantDao.Load(new R_ActionPlanItem_Employee.DomainObjectID(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value)));
                            }

                            // When no participant record exists for (project, employee), nothing
                            // is updated. Only the role and privilege propagation after this block
                            // runs, and the row keeps its "U" flag.
                            if (participant != null) {
                                using (NHSession nhSession4 = new NHSession()) {
                                    participant.Notes = row.Cells["Notes"].Text;


                                    // Marking someone as responsible changes _proj only in memory
                                    // here. Unlike the add path, no project update is made in this
                                    // method.
                                    if (System.Convert.ToBoolean(row.Cells["Responsible"].Value)) {
                                        _proj.Responsible = new Orh_Emp_Employee(System.Convert.ToInt32(row.Cells["IDEmployee"].Value));
                                    }

                                    double hp;
                                    if (double.TryParse((row.Cells["AnticipateHour"].Value).ToString(), out hp)) {
                                        participant.HoursPlanned = hp;
                                    } else {
                                        participant.HoursPlanned = null;
                                    }

                                    if (System.DBNull.Value.Equals(row.Cells["Rol"].Value) || string.IsNullOrEmpty((row.Cells["Rol"].Value).ToString())) {
                                        participant.Role = null;
                                    } else {
                                        // Goes through ToString before converting to int. A
                                        // non-numeric value throws and ends the loop.
                                        participant.Role = new Gen_AdministrationItem(System.Convert.ToInt32((row.Cells["Rol"].Value).ToString()));
                                    }

                                    if (System.DBNull.Value.Equals(row.Cells["Privilege"].Value) || string.IsNullOrEmpty((row.Cells["Privilege"].Value).ToString()) || (row.Cells["Privilege"].Value).ToString() == " ") {
                                        participant.Privilege = null;
                                    } else {
                                        participant.Privilege = System.Convert.ToInt32(row.Cells["Privilege"].Value);
                                    }

                                    if (System.DBNull.Value.Equals(row.Cells["CostPerHour"].Value) || string.IsNullOrEmpty((row.Cells["CostPerHour"].Value).ToString())) {
                                        participant.CostPerHour = null;
                                    } else {
                                        participant.CostPerHour = System.Convert.ToDouble(row.Cells["CostPerHour"].Value);
                                    } 

                                    // Update returning null counts as a failure. The throw stops
                                    // processing and sets _errorCatch in the catch below.
                                    if (participantDao.Update(participant) == null) {
                                        integradbaccess.util.Log.Write("UpdateResourcesInfo: Updating ProjectID =" + participant.ItemID + " empID=" + participant.EmployeeID, integradbaccess.util.Log.ERROR);
                                        throw new System.Exception(ProjectForm_msg_ErrorSavaData);
                                    } else {
                                        integradbaccess.util.Log.Write("UpdateResourcesInfo: Updated ProjectID =" + participant.ItemID + " empID=" + participant.EmployeeID, integradbaccess.util.Log.DEBUG);
                                    }

                                    // Clears the pending action only after a successful update.
                                    row.Cells["Flag"].Value = "";
                                    _somethingSaved = true;
                                }

                                using (NHSession nHSession2 = new NHSession()) {
                                    if (_ShowColRol) {
                                        // Copies the new role, or null, to every task of this
                                        // project for the employee, as the add path does.
                                        if (participant.Role != null) {
                                            participantDao.SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Rol"].Value));

                                        } else {
                                            participantDao.SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), null);
                                        }
                                    }
                                    if (_ShowColPrivilege) {
                                        if (!_PrivilegeInTask) {
                                            if (participant.Privilege != null) {
                                                participantDao.SetPrivilegeAllTasksByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Privilege"].Value));
                                            }
                                        }
                                    }
                                }
                                // Leaves the switch so the fallback below, which reads the grid
                                // cells directly, runs only when no participant record was found.
                                break;
                            }

                            using (NHSession nHSession3 = new NHSession()) {
                                if (_ShowColRol) {
                                    // The role comes straight from the grid cell: DBNull or empty
                                    // text clears it on all tasks, and any other value must
                                    // convert to an int.
                                    if (System.DBNull.Value.Equals(row.Cells["Rol"].Value) || string.IsNullOrEmpty((row.Cells["Rol"].Value).ToString())) {
                                        new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), null);
                                    } else {
                                        new R_ActionPlanItem_EmployeeDao().SetRolAllTasksByProjectByEmpleyee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Rol"].Value));
                                    }
                                }

                                if (_ShowColPrivilege) {
                                    if (!_PrivilegeInTask) {
                                        // Applies the same blank tests as the privilege mapping
                                        // above, inverted. DBNull, empty and " " skip the update,
                                        // so task privileges are changed only when a real value is
                                        // present.
                                        if (!System.DBNull.Value.Equals(row.Cells["Privilege"].Value) && !string.IsNullOrEmpty((row.Cells["Privilege"].Value).ToString()) && (row.Cells["Privilege"].Value).ToString() != " ") {
                                            new R_ActionPlanItem_EmployeeDao().SetPrivilegeAllTasksByProjectByEmployee(_proj.ID, System.Convert.ToInt32(row.Cells["IDEmployee"].Value), System.Convert.ToInt32(row.Cells["Privilege"].Value));
                                        }
                                    }
                                }
                            }
                        }
                            break;
                        #endregion
                    }
                }

                // limpiamos los nodos siempre
                if (_nodes != null) {
                    // Reached only when every row was processed without an exception. On failure
                    // the catch skips this, and _nodes keeps its entries.
                    _nodes.Clear();
                }
            } catch (System.Exception err) {
                // The exception is logged and not rethrown. Callers learn of the failure only
                // through _errorCatch.
                integradbaccess.util.Log.Write("ProjectForm.UpdateResourcesInfo " + err.ToString(), integradbaccess.util.Log.ERROR);
                _errorCatch = true;
            }
            // Runs after both success and failure, so the resources tab is refreshed even when a
            // save stopped partway.
            SetResourcesTabData();
        }

        /// <summary>
        /// Evento de la grilla de los participantes
        /// </summary>
        private void neoUltraGridParticipants_afterCellUpdateEvent(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e) {
            integradbaccess.util.Log.Write("ProjectForm.neoUltraGridParticipants_afterCellUpdateEvent: Column=" + e.Cell.Column.Key + " Value=" + (e.Cell.Value).ToString(), integradbaccess.util.Log.DEBUG);

            // The guard makes a nested call to this handler do nothing while the row is being
            // marked, such as a call raised when Flag is set below. It is reset afterwards so
            // later edits are handled.
            if (!_settingResourcesInfoData) {
                _settingResourcesInfoData = true;
                switch (e.Cell.Column.Key) {
                    case "Notes":
                    case "AnticipateHour":
                    case "Rol":
                    case "Privilege":
                    case "Responsible":
                    case "CostPerHour":
                        // Only a row with no pending action becomes "U". Rows already flagged "A"
                        // or "X" keep their flag, so an edit to a new row still leads to an insert
                        // rather than an update.
                        if ((e.Cell.Row.Cells["Flag"].Value).Equals("")) {
                            neoUltraGridParticipants.SetRowModifiedImage(e.Cell.Row);
                            e.Cell.Row.Cells["Flag"].Value = "U";
                        }
                        // The tab is marked modified on every edit to these columns, even when the
                        // row already had a flag.
                        SetResourcesInfoTabModified();
                        break;
                    default:
                        break;
                }
                _settingResourcesInfoData = false;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Asociamos el ComboEditor de Privilege con los valores que puede tomar.
        /// </summary>
        private void BindComboPrivilegeGridParticipant() {
            integradbaccess.util.Log.Write("ProjectForm.BindComboPrivilegeGridParticipant", integradbaccess.util.Log.DEBUG);
            // The stored privilege values are 3 (none), 1 (read) and 2 (write), each shown with
            // its resource text. These are the ints the save code reads back from the Privilege
            // cell.
            _privilegesItem.ValueListItems.Add(3, ProjectForm_Combo_NoPrivilege);
            _privilegesItem.ValueListItems.Add(1, ProjectForm_Combo_Privilege_Read);
            _privilegesItem.ValueListItems.Add(2, ProjectForm_Combo_Privilege_Write);
        }

        #endregion
    }
}
