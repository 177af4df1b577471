/*
 * Handles the toolbar commands of the employee structure explorer: changing the status of selected
 * employees, deleting, editing, creating, mailing and notifying them, then rebuilding the tree and
 * opening employee cards as MDI tabs. Commands that act on a selection first keep only employee
 * nodes, dropping letter and root nodes. They ask for confirmation and then load each employee
 * inside an NHSession, using the number that follows the first three characters of its node tag.
 * After data changes, RefreshEmployeeStructForm rebuilds the tree and keeps expanded letter groups
 * open, and sibling MDI forms found by their Tag string are refreshed or closed.
 * CreateEmployeeCard tags each card with a key built from the employee ID, and the delete command
 * uses the same key to close an open card first.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabbedMdi;

using Neo.forms.application;
using ZalnoTra;

namespace Neo.forms.orh.project
{
    /// <summary>
    /// ESTRUCTURA DE PERSONAL
    /// </summary>
    public partial class ProjectEmployeeStruct : System.Windows.Forms.Form
    {
        /// <summary>
        /// Changes every selected employee to the given status character after a single
        /// confirmation. For H and Y, each employee's open job relations get today's end date. For
        /// A and X, the status is set and, when moving from P, the secretary may be mailed and a
        /// login created. Any other status changes nothing per node. Afterwards this form and other
        /// open structure forms are refreshed, and the success message is shown.
        /// </summary>
        private void employeeToolBar_buttonChangeStatusClick(char status)
        {
            string sMessage = "";
            bool errorShown = false;
            // Decided once from the view's status rather than per employee, so every node gets the
            // same treatment: viewing P and choosing X sets it, while viewing X and choosing A
            // does not.
            bool doSubForm = false;

            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonChangeStatusClick: START", integradbaccess.util.Log.DEBUG);

            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonChangeStatusClick: Items selected = " + Convert.ToString(employeeExplorer.explorerTree.SelectedNodes.Count), integradbaccess.util.Log.DEBUG);

            // *************************************
            // Si el estado seleccionado es PRESELECCIONADO (P) y se pasa a potencial (X) o 
            // candidato (A): se notifica y se crea el usuario
            // *************************************
            if ((_selectedStatus == 'P')
                && ((status == 'X')
                || (status == 'A')))
                doSubForm = true;

            // *************************************
            // Comprobamos que haya algún elemento seleccionado
            // *************************************
            List<Infragistics.Win.UltraWinTree.UltraTreeNode> listNodesSelected = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
            // Only nodes whose tag is neither the letter nor the root tag are employee nodes.
            // Their tag is parsed as an employee ID later, so letter and root nodes must be kept
            // out.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
            {
                if ((node != null) && (node.Tag != null) && (!node.Tag.Equals(TAG_LETTER)) && (!node.Tag.Equals(TAG_ROOT)))
                {
                    listNodesSelected.Add(node);
                }
            }

            // Returning here comes before the wait cursor is raised, so there is nothing to undo.
            if (listNodesSelected.Count == 0)
            {
                NeoUtils.NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            // *************************************
            // fin comprobación
            // *************************************

            if (listNodesSelected.Count == 1)
            {
                // The single-item text puts the employee's node text in place of $1. The plural
                // text below uses the count instead, so three nodes give "3".
                sMessage = ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus;
                sMessage = sMessage.Replace("$1", listNodesSelected[0].Text);
            }
            else
            {
                sMessage = ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus;
                sMessage = sMessage.Replace("$1", Convert.ToString(listNodesSelected.Count));
            }

            // Hiring statuses add a warning that open job links will be closed, matching the
            // per-node step below.
            if ((status == 'H')
                || (status == 'Y'))
            {
                sMessage += System.Environment.NewLine + ProjectEmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs;
            }
            // Any answer other than Yes cancels the whole batch. This check also comes before the
            // wait cursor is raised, so the early return needs no cleanup.
            if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", sMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;

            // Paired with DecWaitCursor near the end of the method.
            Program.IncWaitCursor();

            // The round trip through the short date string drops the time part, so a click at
            // 14:30 yields midnight of the same day. It is computed once so every relation closed
            // in this batch gets the same end date.
            DateTime today = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            // Set only when at least one open job relation is actually ended; the related process
            // form is closed after the loop only in that case.
            bool refreshErasuaForm = false;

            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in listNodesSelected)
            {
                // Si se pasa a contratado hay que cerrar todas las vinculaciones con los puestos asociados
                if ((status == 'H')
                    || (status == 'Y'))
                {
                    // Loading, the status change and the end-date changes all act on entities read
                    // inside this one session; the method makes no explicit save call for them.
                    using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                    {
                        // The node tag holds a three-character prefix followed by the employee ID,
                        // so Substring(3) leaves only the number. A remainder that isn't numeric
                        // makes Convert.ToInt32 throw.
                        integradbaccess.Domain.Orh_Emp_Employee emp = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(node.Tag.ToString().Substring(3)));
                        integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonChangeStatusClick: New Status = '" + status + "', Employee = " + Convert.ToString(emp.ID), integradbaccess.util.Log.DEBUG);
                        emp.Status = status;

                        // The loop touches only relations whose EndDate is still empty, so
                        // relations that already ended keep their original date.
                        List<integradbaccess.Domain.R_Employee_Job> relations = new integradbaccess.DataAccess.R_Employee_JobDao().ListByEmployee(emp.ID, false);
                        foreach (integradbaccess.Domain.R_Employee_Job relation in relations)
                        {
                            if (!relation.EndDate.HasValue)
                            {
                                relation.EndDate = today;
                                refreshErasuaForm = true;
                            }
                        }
                    }
                }
                else
                {
                    // Only A and X reach this branch. Any other status outside H and Y leaves the
                    // node untouched, though the refresh and the success message still follow.
                    if ((status == 'A')
                        || (status == 'X'))
                    {
                        integradbaccess.Domain.Orh_Emp_Employee employee;
                        // The variable lives outside the session because the employee's name,
                        // email, ID and card ID are read after this session is disposed.
                        using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                        {
                            employee = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(node.Tag.ToString().Substring(3)));
                            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonChangeStatusClick: New Status = '" + status + "', Employee = " + Convert.ToString(employee.ID), integradbaccess.util.Log.DEBUG);
                            employee.Status = status;
                        }
                        // Runs per node, so with several selected employees the secretary question
                        // and the user creation repeat for each one.
                        if (doSubForm)
                        {
                            //si hay mail de secretaría y se pregunta
                            if ((_academicSecretaryMail != null) && (!string.IsNullOrEmpty(_academicSecretaryMail.Value))
                                && (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, ProjectEmployeeStruct_str_strQuestionSendToSecretarysOffice.Replace("$NAME$", employee.Surname + ", " + employee.Name)) == DialogResult.Yes))
                            {
                                // The mail goes out only when a secretary address is configured
                                // and the user answers Yes. User creation goes ahead either way.
                                using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                                {
                                    integradbaccess.util.MailSend.SendMailProjectNewEmployee(Program.User.User, employee, _academicSecretaryMail);
                                }
                            }

                            //se busca el user y se genera.
                            integradbaccess.Domain.Gen_User user = new integradbaccess.Domain.Gen_User();
                            // The login is the part of the email before the first '@'. An email
                            // with no '@' is used whole, and a null email or one starting with '@'
                            // yields an empty login, which stops user creation with an info
                            // message.
                            string login = (employee.Email ?? "").Split('@')[0];
                            if (String.IsNullOrEmpty(login))
                            {
                                NeoUtils.NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strUnableToCreateUser.Replace("$NAME$", employee.Surname + ", " + employee.Name));
                            }
                            else
                            {
                                // Declared outside the session because it is tested again
                                // afterwards to decide whether the password and privilege step
                                // runs.
                                integradbaccess.Domain.Gen_User userLoad;
                                using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                                {
                                    // An existing user with the same login blocks creation, so two
                                    // employees whose emails share the same prefix cannot both get
                                    // a user this way.
                                    userLoad =  new integradbaccess.DataAccess.Gen_UserDao().LoadByLogin(login);
                                    if (userLoad != null)
                                    {
                                        NeoUtils.NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strLoginAlreadyUsed.Replace("$USER$", login));
                                    }
                                    else
                                    {
                                        user.Login = login;
                                        // The password starts empty and is set in a later session,
                                        // after the insert has given the user an ID.
                                        user.Password = "";
                                        // The employee is reloaded inside this session before
                                        // being linked to the user, instead of reusing the entity
                                        // from the earlier, disposed session.
                                        employee = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(employee.ID);
                                        user.Employee = employee;
                                        user.IsAdmin = false;
                                        user.DateCreated = DateTime.Now;
                                        user.UserLanguage = new integradbaccess.Domain.Gen_UserLanguage("es-ES");
                                        // Insert returns the stored user, whose ID becomes the key
                                        // of the homepage and privilege links.
                                        user = (new integradbaccess.DataAccess.Gen_UserDao()).Insert(user);

                                        Dictionary<string, Object> dicProperties = new Dictionary<string, Object>();
                                        dicProperties.Add("ID.UserId", user.ID);
                                        dicProperties.Add("ID.HomepageId", 3);
                                        // The homepage link is looked up by user ID and homepage 3
                                        // and is inserted only if absent, with order 1 and a null
                                        // state, so it is never added twice.
                                        List<integradbaccess.Domain.R_Gen_User_Homepage> relations = new integradbaccess.DataAccess.R_Gen_User_HomepageDao().ListByProperties(dicProperties);
                                        if (relations.Count == 0)
                                        {
                                            integradbaccess.Domain.R_Gen_User_Homepage homepage = new integradbaccess.Domain.R_Gen_User_Homepage(new integradbaccess.Domain.R_Gen_User_Homepage.DomainObjectID(user.ID, 3));
                                            homepage.Order = 1;
                                            homepage.State = null;
                                            homepage = new integradbaccess.DataAccess.R_Gen_User_HomepageDao().Insert(homepage);
                                        }
                                    }
                                }
                                // This second step runs only when no user with the login existed,
                                // that is, when the block above inserted a new user.
                                if (userLoad == null)
                                {
                                    if (user != null)
                                    {
                                        using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                                        {
                                            // The password is derived from the employee's CardID
                                            // through NeoUser, and the user then gets the
                                            // WEB_PRJMYPROJECTS privilege.
                                            Neo.classes.orh.user.NeoUser.UpdatePassword(user.ID, employee.CardID);
                                            integradbaccess.Domain.R_Gen_User_Privilege userPrivilege = new integradbaccess.Domain.R_Gen_User_Privilege(new integradbaccess.Domain.R_Gen_User_Privilege.DomainObjectID(user.ID, "WEB_PRJMYPROJECTS"));
                                            new integradbaccess.DataAccess.R_Gen_User_PrivilegeDao().Insert(userPrivilege);

                                            string message = ProjectEmployeeStruct_str_strUserCreated.Replace("$NAME$", employee.Surname + ", " + employee.Name);
                                            message = message.Replace("$LOGIN$", login);
                                            NeoUtils.NeoMessage.ShowInfo(Program.AppName, message);
                                            String processTag = "";
                                            processTag = "NAV_USERS_ADMINISTRATION";
                                            // If the users administration form is open as a
                                            // sibling MDI child, its tree is refreshed so the new
                                            // login appears. Every MDI child needs a non-null Tag
                                            // here, since ToString is called on each one.
                                            foreach (Form form in this.ParentForm.MdiChildren)
                                            {
                                                if (form.Tag.ToString() == processTag)
                                                {
                                                    ((Neo.forms.orh.user.UserStruct)form).RefreshUsersTree();
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        NeoUtils.NeoMessage.ShowError(Program.AppName, ProjectEmployeeStruct_str_strErrorCreatingUser.Replace("$NAME$", employee.Surname + ", " + employee.Name));
                                    }
                                }
                            }
                            //se actualiza el número de potenciales
                            ((Neo.forms.application.MDIMain)(this.MdiParent)).UpdatePotentialEmployeesValue();
                        }
                    }
                }
            }

            // Refreshes this form first and then every other open instance of it, so all copies
            // show the new status.
            RefreshEmployeeStructForm();

            string TagToSearch = "N0101";
            // Forms tagged N0101 are treated as instances of this form type. The form itself is
            // skipped because it was just refreshed.
            foreach (Form form in this.ParentForm.MdiChildren)
            {
                string formTag = form.Tag.ToString();
                if (formTag == TagToSearch && (ProjectEmployeeStruct)form != this)
                {
                    ((ProjectEmployeeStruct)form).RefreshEmployeeStructForm();
                }
            }

            if (status == 'H'
                || status == 'Y')
            {
                // Comprobamos si hay algún proceso de Candidatos por perfil de puesto abierto
                // para saber si se elimina alguna pestaña de empleado que es relacionado en el proceso de Candidatos
                if (refreshErasuaForm)
                {
                    // Only the first open form tagged N0204 is closed.
                    foreach (Form form in this.ParentForm.MdiChildren)
                    {
                        string formTag = form.Tag.ToString();
                        if (formTag == "N0204")
                        {
                            form.Close();
                            break;
                        }
                    }
                }
            }
            // Lowered before the success message, so the cursor is normal while the message box is
            // open.
            Program.DecWaitCursor();

            if (!errorShown)
                NeoUtils.NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Deletes every selected employee after one confirmation, closing each employee's open
        /// card first. All deletes run in a single NHSession, and the tree is rebuilt afterwards.
        /// </summary>
        private void employeeToolBar_buttonDeleteClick()
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonDeleteClick: START", integradbaccess.util.Log.DEBUG);

            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonDeleteClick: Items selected = " + Convert.ToString(employeeExplorer.explorerTree.SelectedNodes.Count), integradbaccess.util.Log.DEBUG);

            // *************************************
            // Comprobamos que haya algún elemento seleccionado
            // *************************************
            List<Infragistics.Win.UltraWinTree.UltraTreeNode> listNodesSelected = new List<Infragistics.Win.UltraWinTree.UltraTreeNode>();
            // Same filter as the status change: letter and root nodes are dropped because their
            // tags do not carry employee IDs.
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
            {
                if ((node != null) && (node.Tag != null) && (!node.Tag.Equals(TAG_LETTER)) && (!node.Tag.Equals(TAG_ROOT)))
                {
                    listNodesSelected.Add(node);
                }
            }

            if (listNodesSelected.Count == 0)
            {
                NeoUtils.NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            // *************************************
            // fin comprobación
            // *************************************

            string message;
            if (listNodesSelected.Count == 1)
            {
                message = ProjectEmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete;
                message = message.Replace("$1", listNodesSelected[0].Text);
            }
            else
            {
                message = ProjectEmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
                message = message.Replace("$1", Convert.ToString(listNodesSelected.Count));
            }

            // A No answer returns before the wait cursor is raised.
            if (NeoUtils.NeoMessage.Show(2, Program.AppName, "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return;

            Program.IncWaitCursor();

            // One session covers the whole batch, so every employee is loaded and deleted through
            // it.
            using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
            {
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in listNodesSelected)
                {
                    integradbaccess.Domain.Orh_Emp_Employee emp = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(node.Tag.ToString().Substring(3)));
                    // The key matches the Tag that CreateEmployeeCard gives to card forms, so this
                    // employee's open card is found and closed before its record is deleted.
                    string key = "ProjectEmployeeForm-" + emp.ID;
                    foreach (Form form in this.ParentForm.MdiChildren)
                    {
                        if (form.Tag.ToString() == key)
                        {
                            form.Close();
                            break;
                        }
                    }
                    (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Delete(emp);
                    // Logged after the delete, using the ID still held by the loaded entity.
                    integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonDeleteClick: Deleting employee = " + Convert.ToString(emp.ID), integradbaccess.util.Log.DEBUG);
                }
            }

            // Rebuilt after the session is disposed, so the deleted employees no longer appear in
            // the tree.
            RefreshEmployeeStructForm();

            Program.DecWaitCursor();

            NeoUtils.NeoMessage.Show(4, Program.AppName, "", ProjectEmployeeStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Edits by reusing the double-click handler on the first selected node and does nothing
        /// when the selection is empty. That node is passed on without the letter and root
        /// filtering that the other commands apply.
        /// </summary>
        private void employeeToolBar_buttonEditClick(object sender)
        {
            if (employeeExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                Infragistics.Win.UltraWinTree.NodeEventArgs e = new Infragistics.Win.UltraWinTree.NodeEventArgs(employeeExplorer.explorerTree.SelectedNodes[0]);
                integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonEditClick: START", integradbaccess.util.Log.DEBUG);
                employeeExplorer_treeNodeDoubleClicked(sender, e);
            }
        }

        /// <summary>
        /// Opens a card for a new, unsaved employee whose status is preset to the status of the
        /// current view.
        /// </summary>
        private void employeeToolBar_buttonNewClick()
        {
            try
            {
                integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonNewClick: START", integradbaccess.util.Log.DEBUG);

                Program.IncWaitCursor();

                integradbaccess.Domain.Orh_Emp_Employee emp = new integradbaccess.Domain.Orh_Emp_Employee();
                emp.Status = _selectedStatus;

                // CreateEmployeeCard may return without opening anything when the MDI tab limit is
                // reached.
                CreateEmployeeCard(emp);

                Program.DecWaitCursor();
            }
            catch (Exception ex)
            {
                // On any exception only the stack trace is logged, and the wait cursor is still
                // lowered so the count stays balanced.
                integradbaccess.util.Log.Write(ex.StackTrace, integradbaccess.util.Log.DEBUG);
                Program.DecWaitCursor();
            }
        }

        /// <summary>
        /// Opens the system's mail program with the selected employees' addresses in a single
        /// mailto link.
        /// </summary>
        private void employeeToolBar_buttonSendMailClick()
        {
            if (employeeExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                List<integradbaccess.Domain.Orh_Emp_Employee> list = new List<integradbaccess.Domain.Orh_Emp_Employee>();

                // Employees are loaded inside the session, and only their Email values are used
                // after it closes.
                using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                {
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
                    {
                        if ((node != null) && (node.Tag != null) && (!node.Tag.Equals(TAG_LETTER)) && (!node.Tag.Equals(TAG_ROOT)))
                        {
                            integradbaccess.Domain.Orh_Emp_Employee emp = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(node.Tag.ToString().Substring(3)));
                            list.Add(emp);
                        }
                    }
                }
                string emails = "";
                foreach (integradbaccess.Domain.Orh_Emp_Employee emp in list)
                {
                    // Each address is prefixed with ';' and the leading separator is removed
                    // below, so addresses a and b give ";a;b" and then "a;b".
                    emails = emails + ";" + emp.Email;
                }
                // When the selection holds no employee nodes, the string stays empty and no mail
                // program is launched.
                if (emails != "")
                {
                    emails = emails.Remove(0, 1);
                    // Process.Start with a mailto URI passes the addresses to whatever program the
                    // system has registered for mailto.
                    System.Diagnostics.Process.Start("mailto:" + emails);
                }
                integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonEditClick: Open SenMailProgram emails= " + emails, integradbaccess.util.Log.DEBUG);
            } // Fin si hay items seleccionados
        }

        /// <summary>
        /// Lets the user send, or resend, the new-employee notice to the academic secretary for
        /// exactly one selected employee.
        /// </summary>
        private void employeeToolBar_buttonNotifyNewUser()
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonNotifyNewUser", integradbaccess.util.Log.DEBUG);

            integradbaccess.Domain.Orh_Emp_Employee employee = null;
            bool alreadySent = false;
            bool sendSuccessful = false;
            DialogResult response;
            // With zero or several selected nodes, or with a letter or root node, the employee
            // stays null and the method does nothing.
            if (employeeExplorer.explorerTree.SelectedNodes.Count == 1)
            {
                using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                {
                    Infragistics.Win.UltraWinTree.UltraTreeNode node = employeeExplorer.explorerTree.SelectedNodes[0];
                    if ((node != null) && (node.Tag != null) && (!node.Tag.Equals(TAG_LETTER)) && (!node.Tag.Equals(TAG_ROOT)))
                    {
                        employee = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(Convert.ToInt32(node.Tag.ToString().Substring(3)));
                    }
                }
            }
            if (employee != null)
            {
                using (IntegraDBAccess.Core.NHSession nhSession = new IntegraDBAccess.Core.NHSession())
                {
                    // Without a configured secretary address there is no one to notify, so no
                    // question is asked.
                    if ((_academicSecretaryMail != null) && (!string.IsNullOrEmpty(_academicSecretaryMail.Value)))
                    {
                        // The sent-mail records for MAIL_PROJECT_NEWEMPLOYEE and this employee
                        // decide only which question is asked. The user can still resend after a
                        // notice was already sent.
                        alreadySent = (new integradbaccess.DataAccess.Gen_MailSentMessageDao().FindSentMessageByMailConstantByEmployeeInSubject("MAIL_PROJECT_NEWEMPLOYEE", employee));
                        if (!alreadySent)
                        {
                            response = NeoUtils.NeoMessage.ShowQuestion(Program.AppName, ProjectEmployeeStruct_str_strQuestionSendToSecretarysOffice.Replace("$NAME$", employee.Surname + ", " + employee.Name));
                        }
                        else
                        {
                            response = NeoUtils.NeoMessage.ShowQuestion(Program.AppName, ProjectEmployeeStruct_str_strNotificationAlreadySent.Replace("$NAME$", employee.Surname + ", " + employee.Name));
                        }
                        if (response == DialogResult.Yes)
                        {
                            // Reloaded in this session because the earlier load came from a
                            // session that has since been disposed.
                            employee = (new integradbaccess.DataAccess.Orh_Emp_EmployeeDao()).Load(employee.ID);
                            // The returned flag chooses between the sent message and the error
                            // message.
                            sendSuccessful = integradbaccess.util.MailSend.SendMailProjectNewEmployee(Program.User.User, employee, _academicSecretaryMail);
                            if (sendSuccessful) NeoUtils.NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNotificationSent);
                            else NeoUtils.NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strErrorSendingNotification);
                        }
                    }
                }
            }
        }

        #region Gestión del evento producido cuando se pulsa la tecla de return
        /// <summary>
        /// Cancelling prevents the toolbar's list dropdown from opening.
        /// </summary>
        private void explorerToolbar_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
        {
            e.Cancel = true;
        }

        private void explorerToolbar_ToolKeyDown(object sender, Infragistics.Win.UltraWinToolbars.ToolKeyEventArgs e)
        {
            // Key code 13 is Enter, which runs the search as if the search button had been
            // pressed.
            if (e.KeyValue == 13) //Return
            {
                employeeToolBar_buttonSearchClick();
            }
        }
        #endregion

        #region Métodos que añaden elementos a los despegables "Vistas" y "Para"
        /// <summary>
        /// Finally, we are going to recreate the type of structure that has been expanded
        /// </summary>
        public void RefreshEmployeeStructForm()
        {
            // Rebuilds the whole tree while keeping the user's view. It remembers the texts of
            // expanded letter nodes and recreates the root with its old text and image. It then
            // reloads the tree and list parts and expands letters with the same text again.
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.RefreshEmployeeStructForm", integradbaccess.util.Log.DEBUG);
            // *************************************
            // Opciones de estructura expandidas
            // *************************************
            if ((employeeExplorer.explorerTree.RootNodes != null) && (employeeExplorer.explorerTree.RootNodes.Count > 0))
            {
                // obtenemos un listado de todos los nodos LETRA expandidos
                List<string> expandedNodes = new List<string>();
                // Letters are remembered by their display text, because the node objects are
                // discarded when the roots are cleared. ToString is called on each child's tag, so
                // every child of the root must have one.
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in employeeExplorer.explorerTree.RootNodes[0].Nodes)
                {
                    if ((node.Tag).ToString() == TAG_LETTER)
                    {
                        if (node.Expanded == true)
                        {
                            expandedNodes.Add(node.Text);
                        }
                    }
                }

                // limpiamos la estructura, para volverla a cargar
                object image = employeeExplorer.explorerTree.RootNodes[0].LeftImages[0];
                // The image and text are captured before Clear, which removes the root node they
                // belong to.
                string text = employeeExplorer.explorerTree.RootNodes[0].Text;
                employeeExplorer.explorerTree.RootNodes.Clear();
                // The root uses TAG_ROOT as both key and Tag, which is the value the commands'
                // selection filters compare against.
                employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, text).Tag = TAG_ROOT;			// cambiamos el tag en lugar del texto del nodo raiz : falla multiidioma
                employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(image);
                employeeExplorer.explorerTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                employeeExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;

                // cargamos la primera parte de la estructura
                RefreshTree();

                // Insertamos todos los nodos ( por id ) hasta el nodo expandido ( por tag )
                ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);

                // expandimos el nodo Root
                employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
                // Selecting the root gives the tree a defined selection after the rebuild; the
                // nodes the user had selected before are gone.
                employeeExplorer.explorerTree.RootNodes[0].Selected = true;

                // cargamos la segunda parte de la estructura
                RefreshList();

                // EXPANDIR NODOS letras que estaban expandidos
                foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in employeeExplorer.explorerTree.RootNodes[0].Nodes)
                {
                    // A letter that no longer has entries after the reload is simply not found,
                    // and letters that are new stay collapsed.
                    if ((node.Tag).ToString() == TAG_LETTER)
                    {
                        if (expandedNodes.Contains(node.Text))
                        {
                            node.Expanded = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the views combo with three entries carrying the values 0, 2 and 5, then selects
        /// the first one.
        /// </summary>
        private void LoadViewsList()
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.LoadViewsList", integradbaccess.util.Log.DEBUG);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).ValueList.ValueListItems.Add(0, ProjectEmployeeStruct_lbl_active);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).ValueList.ValueListItems.Add(2, ProjectEmployeeStruct_lbl_external);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).ValueList.ValueListItems.Add(5, ProjectEmployeeStruct_lbl_historical);
            ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).SelectedIndex = 0;
        }
        #endregion

        #region Métodos para obtener el formulario hijo

        /// <summary>
        /// Opens an employee's card as an MDI tab right after this form's tab, or brings the
        /// existing card forward.
        /// </summary>
        private void CreateEmployeeCard(integradbaccess.Domain.Orh_Emp_Employee emp)
        {
            integradbaccess.util.Log.Write("ProjectEmployeeStruct.CreateEmployeeCard; empID=" + emp.ID, integradbaccess.util.Log.DEBUG);
            bool existsForm = false;
            // The key ties a card to one employee ID, and the delete command looks up the same key
            // to close the card.
            string key = "ProjectEmployeeForm-" + emp.ID;

            MDIMain mdiMain = (MDIMain)this.ParentForm;

            foreach (Form form in this.ParentForm.MdiChildren)
            {
                // An already open card is moved right after this form's tab and activated, instead
                // of opening a second copy.
                if (form.Tag.ToString() == key)
                {
                    MdiTab tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(form);
                    tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.After);
                    form.Activate();
                    existsForm = true;
                    break;
                }
            }
            if (!existsForm)
            {
                // When the MDI parent reports its tab limit, the method returns without opening a
                // card or showing a message of its own.
                if (mdiMain.MaxTabsOpenedReached()) return;

                ProjectEmployeeForm frm = new ProjectEmployeeForm(emp);
                frm.MdiParent = this.ParentForm;
                frm.WindowState = FormWindowState.Maximized;
                frm.Text = emp.Surname + ", " + emp.Name;
                // The Tag is set to the key so later lookups, here and in the delete command, find
                // this card.
                frm.Tag = key;
                frm.Show();

                MdiTab tabfrm = mdiMain.ultraTabbedMdiManager1.TabFromForm(frm);
                // Repositioned after Show, once the form is an MDI child and its tab can be
                // fetched from the manager.
                tabfrm.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.After);
            }
        }
        #endregion
    }
}
