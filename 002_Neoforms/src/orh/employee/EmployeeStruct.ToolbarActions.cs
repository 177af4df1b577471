/*
 * Implements the employee explorer's toolbar commands: changing status, deleting, editing,
 * creating and e-mailing employees, plus rebuilding the explorer tree and building the grid's data
 * table. Most commands first filter the tree's selected nodes down to employee nodes, then read
 * each employee ID from the node tag and load the employee through a DAO inside an NHSession.
 * After a change, RefreshEmployeeStructForm rebuilds this tree and list. The status command also
 * refreshes other open MDI children found by their Tag string. CreateEmployeeCard opens one
 * EmployeeForm tab per employee, or brings an existing tab forward, and places it right after this
 * window's tab.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using System.Collections.Generic;
using System.Data;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using System.Diagnostics;
using NeoUtils;
using System.Drawing;
using JallaRa;

namespace Neo.forms.orh.employee
{
    public partial class EmployeeStruct : Form
    {
        /// <summary>
        /// Applies the chosen status to every selected employee after confirmation. 'H' closes open
        /// job links and, for CALNEREN, removes the current year's development plans; 'A' first
        /// checks the licensed active-employee limit.
        /// </summary>
        private void employeeToolBar_buttonChangeStatusClick(char status)
        {
            string sMessage = "";
            // Set only in the 'A' branch when the active-employee limit stops the loop; at the end
            // it suppresses the success message.
            bool isMaxEmployeesReached = false;
            Log.Write("EmployeeStruct.employeeToolBar_buttonChangeStatusClick: START");
            Log.Write("EmployeeStruct.employeeToolBar_buttonChangeStatusClick: Items selected = " + Convert.ToString(employeeExplorer.explorerTree.SelectedNodes.Count));

            //-Fills the List with the nodes selected-------
            List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
            // Walks the tree's current selection, which can include grouping and root nodes as
            // well as employee nodes.
            foreach (UltraTreeNode n in employeeExplorer.explorerTree.SelectedNodes)
            {
                // Only employee nodes go on: a null node, a node without a tag, and the
                // letter-group and root nodes are dropped, so the count below covers employees
                // only.
                if (n != null && n.Tag != null && !n.Tag.Equals(TAG_LETTER) && !n.Tag.Equals(TAG_ROOT))
                {
                    selectedNodes.Add(n);
                }
            }
            
            //------------------------------------------

            if (selectedNodes.Count == 0)
            {
                // Nothing to change, so the method returns before the wait cursor is raised and no
                // Dec call is needed.
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (selectedNodes.Count == 1)
            {
                sMessage = EmployeeStruct_explorerToolbar_MessageOneItemSelectedToChangeStatus;
                // "$1" in the localized template is replaced by the single employee's node text.
                sMessage = sMessage.Replace("$1", selectedNodes[0].Text);
            }
            else
            {
                sMessage = EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToChangeStatus;
                // With several employees, "$1" becomes the count, e.g. five selected nodes give
                // "5".
                sMessage = sMessage.Replace("$1", Convert.ToString(selectedNodes.Count));
            }

            // Warns before confirmation that inactive staff lose their jobs, and for CALNEREN
            // their development plans too, because both changes happen in the loop below.
            if (status == 'H')
            {
                sMessage = sMessage + Environment.NewLine + EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromJobs;
                if (Program.CompanyName == "CALNEREN")
                {
                    sMessage = sMessage + Environment.NewLine + EmployeeStruct_explorerToolbar_MessageEmployeeWillBeDetachFromDevelopmentPlans;
                }
            }

            // Any answer other than Yes cancels the whole operation before any data is touched.
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", sMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                return;

            // Raised here and lowered at the end of the method; every earlier return happens
            // before this line, so the two calls stay paired.
            Program.IncWaitCursor();

            DateTime date = DateTime.Now;
            // Round-tripping through the short date string drops the time of day, so 14:30 becomes
            // 00:00 of the same day; this value closes the job links.
            DateTime endDate = Convert.ToDateTime(date.ToShortDateString());
            // Becomes true if at least one open job link is closed; it later decides whether the
            // employee-to-job assignment window is closed.
            bool hasEmployeeBeenRemovedFromAValidJob = false;
            // Every load and delete in the loop runs while this one session is open.
            using (NHSession session = new NHSession())
            {
                //---Load de variable de entorno CALNEREN_MAXEMPLOYEES------------
                Gen_SystemOption systemOption;
                // The stored limit is loaded once before the loop, and only the 'A' branch reads
                // it.
                systemOption = (new Gen_SystemOptionDao()).Load("CALNEREN_MAXEMPLOYEES");
                
                // Only 'H' and 'A' have work in this loop; any other status passes through it
                // without changing an employee.
                foreach (UltraTreeNode actualNode in selectedNodes)
                {
                    if (status == 'H')
                    {
                        // The node tag is one prefix character followed by the employee ID, so
                        // Substring(1) leaves just the number; a tag made of a prefix and 42 loads
                        // employee 42.
                        Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(actualNode.Tag.ToString().Substring(1)));
                        Log.Write("EmployeeStruct.employeeToolBar_buttonChangeStatusClick: New Status = '" + status + "', Employee = " + Convert.ToString(employee.ID));
                        employee.Status = status;

                        //--------------------Eliminamos las relaciones de empleados/puestos adecuadas según status---
                        List<R_Employee_Job> listJobs = new R_Employee_JobDao().ListByEmployee(employee.ID, false);
                        // Lists the employee's job links and ends only those still open.
                        foreach (R_Employee_Job job in listJobs)
                        {
                            // A null EndDate marks an open link. Links that already have an end
                            // date keep it, so earlier history is not rewritten.
                            if (job.EndDate == null)
                            { 
                                job.EndDate = endDate;
                                hasEmployeeBeenRemovedFromAValidJob = true;
                            }
                        }
                        //----CALNEREN - Eliminamos los planes de desarrollo del empleado--------
                        if (Program.CompanyName == "CALNEREN")
                        {
                            // Deletes this employee's plans for the current calendar year only;
                            // plans of other years are not touched by this call.
                            new Orh_Dev_DevelopmentPlanDalbetroDao().DeleteByEmpByPeriod(employee.ID, DateTime.Now.Year);
                        }

                    }
                    else if (status == 'A')
                    {
                        // A second session is opened per node for the limit check, nested inside
                        // the outer one.
                        using (NHSession session2 = new NHSession())
                        {
                            //---Comprobamos si se ha llegado al máximo de empleados activos---
                            int employeeCount = new Orh_Emp_EmployeeDao().CountActiveEmployees();

                            int sMaxEmployeesDecrypted;
                            // Decrypts the stored limit back to text. The result must parse as an
                            // integer for the check below.
                            String sMaxEmployeesString = RijndaelMethod.Decrypt(systemOption.Value, "<max-employees-key>");
                            
                            // If the decrypted text is not an integer, an error is shown and break
                            // leaves the foreach. Nodes processed before this one keep their new
                            // status, and the rest are skipped.
                            if (!Int32.TryParse(sMaxEmployeesString, out sMaxEmployeesDecrypted))
                            {
                                NeoMessage.ShowError(Program.AppName, EmployeeStruct_str_strFraudulentAttempt);
                                break;
                            }
                            // The limit is checked before each activation. With a limit of 50 and
                            // 50 active employees, the info message shows "50" and the loop stops.
                            // With 49 active employees, this node is activated.
                            if (employeeCount >= sMaxEmployeesDecrypted)
                            {
                                NeoMessage.ShowInfo(Program.AppName, EmployeeStruct_str_strMaxEmployeesReached.Replace("$1", sMaxEmployeesString));
                                isMaxEmployeesReached = true;
                                // Leaves the node loop, so no later selected employee is activated
                                // either.
                                break;
                            }

                            // The employee is loaded only after the limit check passes, using the
                            // same tag-to-ID parsing as the 'H' branch.
                            Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(actualNode.Tag.ToString().Substring(1)));
                            Log.Write("EmployeeStruct.employeeToolBar_buttonChangeStatusClick: New Status = '" + status + "', Employee = " + Convert.ToString(employee.ID));
                            employee.Status = status;
                        }
                    }
                }

                
            }

            //--------Refrescamos los nodos del Explorer--------
            RefreshEmployeeStructForm();

            // Maps the new status to the Tag of the explorer window that lists that status. For
            // any status outside the four cases, the tag stays empty.
            String explorerTag="";
            switch (status)
            {
                case 'A' :
                    explorerTag = "N0101";
                    break;
                case 'H' :
                    explorerTag = "N0102";
                    break;
                case 'X' :
                    explorerTag = "N0103";
                    break;
                case 'Y' :
                    explorerTag = "N0104";
                    break;
            }
            // Refreshes other open explorer windows whose tag matches the target status, so the
            // moved employees appear there too; this window was already refreshed above.
            foreach (Form actual in this.ParentForm.MdiChildren)
            {
                String childFormTag = actual.Tag.ToString();
                // A window with a matching tag is cast to EmployeeStruct, so only explorer windows
                // of this type are expected to carry these tags.
                if (childFormTag == explorerTag && ((EmployeeStruct)actual) != this)
                {
                    ((EmployeeStruct)actual).RefreshEmployeeStructForm();
                }
            }

            //---Refrescamos Formularios de Puestos----
            foreach (Form actual in this.ParentForm.MdiChildren)
            {
                String childFormTag = actual.Tag.ToString();
                // Job windows are refreshed as well, because ending job links above changes what
                // they show.
                if (childFormTag == "N0201")
                {
                    ((Neo.forms.orh.job.JobStruct)actual).RefreshForm();
                }
            }

            if (status == 'H')
            {
                // The assignment window is closed only when open job links were actually ended.
                // Changes that touched no open link leave it open.
                if (hasEmployeeBeenRemovedFromAValidJob)
                {
                    //---Si tenemos abierto el formulario de asignación de empleados a puestos lo cerramos----
                    foreach (Form actual in this.ParentForm.MdiChildren)
                    {
                        String childFormTag = actual.Tag.ToString();
                        if (childFormTag == "N0204")
                        {
                            // Only the first window with this tag is closed, then the search
                            // stops.
                            actual.Close();
                            break;
                        }
                    }
                }
            }


            // Matches the IncWaitCursor before the session, restoring the cursor before the final
            // message box.
            Program.DecWaitCursor();
            // When the active-employee limit stopped the loop, its own info message replaces the
            // success message.
            if(!isMaxEmployeesReached)
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Deletes every selected employee after one confirmation, closing each employee's open
        /// card first and then rebuilding the explorer.
        /// </summary>
        private void employeeToolBar_buttonDeleteClick()
        {
            Log.Write("EmployeeStruct.employeeToolBar_buttonDeleteClick: START");
            Log.Write("EmployeeStruct.employeeToolBar_buttonDeleteClick: Items selected = " + Convert.ToString(employeeExplorer.explorerTree.SelectedNodes.Count));
            string sMessage;

            //-Fills the List with the nodes selected-------
            List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
            foreach (UltraTreeNode n in employeeExplorer.explorerTree.SelectedNodes)
            {
                    // Uses the same filter as the status change: only nodes that are not null,
                    // have a tag, and are neither letter-group nor root nodes count.
                    if (n != null && n.Tag != null && !n.Tag.Equals(TAG_LETTER) && !n.Tag.Equals(TAG_ROOT))
                    {
                        selectedNodes.Add(n);
                    }
            }

            //------------------------------------------

            if (selectedNodes.Count == 0)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                return;
            }
            else if (selectedNodes.Count == 1)
            {
                sMessage = EmployeeStruct_explorerToolbar_MessageOneItemSelectedToDelete;
                sMessage = sMessage.Replace("$1", selectedNodes[0].Text);
            }
            else
            {
                sMessage = EmployeeStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
                sMessage = sMessage.Replace("$1", Convert.ToString(selectedNodes.Count));
            }

            // Declining returns before the wait cursor is raised, so nothing is deleted and no
            // cursor call is unbalanced.
            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", sMessage, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != System.Windows.Forms.DialogResult.Yes)
                return;

            Program.IncWaitCursor();

            // One session covers the load and delete of every selected employee.
            using (NHSession session = new NHSession())
            {
                foreach (UltraTreeNode actualNode in selectedNodes)
                {
                    //------------Borramos el empleado------------------
                    Orh_Emp_Employee employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(actualNode.Tag.ToString().Substring(1)));
                    //---Cerramos el formulario del empleado-----
                    String actualFormTag = "EmployeeForm-" + employee.ID;
                    // An open card is found by its Tag "EmployeeForm-" plus the ID, the same tag
                    // CreateEmployeeCard sets. It is closed without saving before the delete, so
                    // no card is left open for a removed employee.
                    foreach (Form actual in this.ParentForm.MdiChildren)
                    {
                        if (actual.Tag.ToString() == actualFormTag)
                        {
                            ((EmployeeForm)actual).CloseFormWithoutSave();
                            break;
                        }
                    }
                    // The delete comes after the card is closed; the log line is written after it,
                    // using the ID still held by the loaded object.
                    new Orh_Emp_EmployeeDao().Delete(employee);
                    Log.Write("EmployeeStruct.employeeToolBar_buttonDeleteClick: Deleting employee = " + Convert.ToString(employee.ID));
                }
            }

            //--------Refrescamos los nodos del Explorer--------
            RefreshEmployeeStructForm();

            Program.DecWaitCursor();
            NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", EmployeeStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Editing reuses the double-click handler, so a toolbar edit behaves exactly like
        /// double-clicking the first selected node.
        /// </summary>
        private void employeeToolBar_buttonEditClick(object sender)
        {
            // Unlike the other commands, this one does not filter out letter-group or root nodes;
            // the first selected node goes to the handler as it is.
            if (employeeExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                NodeEventArgs e = new NodeEventArgs(employeeExplorer.explorerTree.SelectedNodes[0]);
                Log.Write("EmployeeStruct.employeeToolBar_buttonEditClick: START");
                employeeExplorer_treeNodeDoubleClicked(sender, e);
            }
        }

        /// <summary>
        /// Creates an unsaved employee and opens its card, so the record is only filled in on the
        /// card.
        /// </summary>
        private void employeeToolBar_buttonNewClick()
        {
            try
            {
                Log.Write("EmployeeStruct.employeeToolBar_buttonNewClick: START");
                // Raised before building the card. Both the normal path and the catch block lower
                // it again, so an exception does not leave the wait cursor on.
                Program.IncWaitCursor();
                Orh_Emp_Employee emp = new Orh_Emp_Employee();
                // The new employee takes the status held in _selectedStatus rather than a fixed
                // value.
                emp.Status = _selectedStatus;
                CreateEmployeeCard(emp);
                Program.DecWaitCursor();
            }
            catch (Exception e)
            {
                // Any exception while building the card is only logged; no message is shown to the
                // user.
                Log.Write(e.StackTrace);
                Program.DecWaitCursor();
            }

        }

        /// <summary>
        /// Opens the default mail program addressed to every selected employee. "PERSONAL" uses
        /// personal addresses and "PROFESSIONAL" uses work addresses.
        /// </summary>
        private void employeeToolBar_buttonSendMailClick(string emailType)
        {
            if (employeeExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                List<Orh_Emp_Employee> employees = new List<Orh_Emp_Employee>();
                using (NHSession session = new NHSession())
                {
                    // Employees are loaded inside the session. The address list is built
                    // afterwards from the loaded objects, outside it.
                    foreach (UltraTreeNode n in employeeExplorer.explorerTree.SelectedNodes)
                    {
                        // Same employee-node filter as the other commands.
                        if (n != null && n.Tag != null && !n.Tag.Equals(TAG_LETTER) && !n.Tag.Equals(TAG_ROOT))
                        {
                            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(n.Tag.ToString().Substring(1)));
                            employees.Add(emp);
                        }
                    }
                }

                //--------Sending mails by default mail program------------

                string emailList = "";
                // Each address is prefixed with ';'. With addresses A and B the list becomes
                // ";A;B", and the first character is removed below.
                foreach (Orh_Emp_Employee emp in employees)
                {
                    if (emailType == "PERSONAL")
                    {
                        // A null address adds nothing after its ';', leaving an empty entry such
                        // as "A;;B" in the final list.
                        emailList = emailList + ";" + emp.PersonalEmail;
                    }
                    else if (emailType == "PROFESSIONAL")
                    {
                        emailList = emailList + ";" + emp.Email;
                    }
                    
                }
                if (emailList != "")
                {
                    //--we have to delete the first ';'--
                    emailList = emailList.Remove(0, 1);
                    // A mailto: link is handed to the shell, which opens whatever mail program is
                    // registered for it. Any other emailType leaves the list empty, so nothing is
                    // launched.
                    Process.Start("mailto:" + emailList);
                }
                // The address list is logged even when it is empty.
                Log.Write("EmployeeStruct.employeeToolBar_buttonEditClick: Open SenMailProgram emails= " + emailList);
            }
        }

        /// <summary>
        /// Cancels every toolbar list dropdown, so that list never opens.
        /// </summary>
        private void explorerToolbar_BeforeToolbarListDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolbarListDropdownEventArgs e)
        {
            // Cancelling unconditionally means the dropdown is suppressed for every toolbar that
            // raises this event.
            e.Cancel = true;
        }

        /// <summary>
        /// Rebuilds the tree from scratch while keeping the root's text and icon and the expanded
        /// state of the letter-group nodes, then reloads the grid. It needs a root node with at
        /// least one left image.
        /// </summary>
        public void RefreshEmployeeStructForm()
        {

            // Expanded letter nodes are remembered by their text, because the node objects
            // themselves are discarded by the Clear below.
            List<String> expandedNodes = new List<String>();
            foreach (UltraTreeNode n in employeeExplorer.explorerTree.RootNodes[0].Nodes)
            {
                if (n.Tag.ToString() == TAG_LETTER && n.Expanded)
                    expandedNodes.Add(n.Text);
            }

            //--We get a copy of the root icon--
            object icon = employeeExplorer.explorerTree.RootNodes[0].LeftImages[0];
            // The root's text and icon are read before Clear, because the clear removes the node
            // that holds them.
            String sRootText = employeeExplorer.explorerTree.RootNodes[0].Text;

            // After this, the explorer has no nodes until the root is re-added on the next line.
            employeeExplorer.explorerTree.RootNodes.Clear();

            //--------Creamos el nodo raíz-------
            employeeExplorer.explorerTree.RootNodes.Add(TAG_ROOT, sRootText).Tag = TAG_ROOT;

            //--------Add the same root icon--------
            employeeExplorer.explorerTree.RootNodes[0].LeftImages.Add(icon);
            // The rebuilt root is styled again, because clearing the tree removed the old node
            // along with its per-node overrides.
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            employeeExplorer.explorerTree.RootNodes[0].Override.NodeSpacingBefore = 2;

            

            //--------Tratamiento del árbol-------
            RefreshTree();
            // RefreshTree must run first, so the letter and employee nodes exist before expanding
            // and selecting the root.
            this.ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);
            employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
            employeeExplorer.explorerTree.RootNodes[0].Selected = true;

            //--------Tratamiento del grid-------
            RefreshList();

            // Letter nodes are matched by text after the rebuild. A group that was expanded is
            // expanded again, and groups that no longer exist are skipped.
            foreach (UltraTreeNode n in employeeExplorer.explorerTree.RootNodes[0].Nodes)
            {
                if (n.Tag.ToString() == TAG_LETTER && expandedNodes.Contains(n.Text))
                    n.Expanded = true;
            }

        }

        /// <summary>
        /// Adds two entries to the views combo, with data values 0 and 2, and selects the first
        /// one.
        /// </summary>
        private void LoadViewsList()
        {
            //--Load viewsList---
            ((ComboBoxTool)(explorerToolbar.Tools["cmbViews"])).ValueList.ValueListItems.Add(0, EmployeeStruct_comboList_option0);
            ((ComboBoxTool)(explorerToolbar.Tools["cmbViews"])).ValueList.ValueListItems.Add(2, EmployeeStruct_comboList_option2);
            ((ComboBoxTool)(explorerToolbar.Tools["cmbViews"])).SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the card for an employee. If it is already open, its tab is moved and activated;
        /// otherwise a new maximized EmployeeForm is opened, unless the tab limit is reached.
        /// </summary>
        private void CreateEmployeeCard(Orh_Emp_Employee emp)
        {
            bool isPresent = false;
            // Cards are identified by this tag, so one employee has at most one card found by this
            // search. The delete command uses the same tag to close cards.
            String tagName = "EmployeeForm-" + emp.ID;

            // The parent is cast to MDIMain to reach its tabbed MDI manager, so this form must sit
            // inside that main window.
            Neo.forms.application.MDIMain mdiParent = (Neo.forms.application.MDIMain)ParentForm;

            foreach (Form actual in this.ParentForm.MdiChildren)
            {
                // Only the first form with this tag is handled; the search stops there.
                if (actual.Tag.ToString() == tagName)
                {
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = mdiParent.ultraTabbedMdiManager1.TabFromForm(actual);
                    // Places the existing card's tab right after this explorer's tab before
                    // activating it.
                    tab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        
                    actual.Activate();
                    isPresent = true;
                    break;
                }
            }

            if (!isPresent)
            {
                // When the main window reports the tab limit, no card is opened and the method
                // just returns.
                if (mdiParent.MaxTabsOpenedReached())
                    return;

                EmployeeForm ef = new EmployeeForm(emp);
                ef.MdiParent = this.ParentForm;
                ef.WindowState = FormWindowState.Maximized;
                // The window title is "Surname, Name".
                ef.Text = emp.Surname + ", " + emp.Name;
                ef.Tag = tagName;
                ef.Show();
                
                // A new tab is also moved to sit right after the explorer's tab, matching the
                // existing-card case.
                Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = mdiParent.ultraTabbedMdiManager1.TabFromForm(ef);
                tab.Reposition(mdiParent.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                
                
            }
        }

        /// <summary>
        /// Builds the grid's source table: the columns are declared in display order, and then one
        /// row per employee is added through AddDataToTable.
        /// </summary>
        private DataTable CreateDataTable(List<Orh_Emp_Employee> employeeList)
        {
            //--Create the Datatable with the needed columns----
            DataTable table = new DataTable();
            
            
            // A new DataColumn is created before each Add, because a column object can belong to
            // only one table column slot.
            DataColumn col = new DataColumn();
            
            //--------FullName------------
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "FullName";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_0;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Code";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_1;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfEmail";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_2;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "WorkCenter";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_3;
            table.Columns.Add(col);

            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "WorkSubdivision";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnWorkSubdivision;
            table.Columns.Add(col);

            //--------HealthID------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "HealthID";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHealthID;
            table.Columns.Add(col);

            //--------CardID------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "CardID";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCardID;
            table.Columns.Add(col);

            //--------BirthDate------------
            col = new DataColumn();
            // BirthDate is typed DateTime, not string, so the grid treats its values as dates.
            col.DataType = System.Type.GetType("System.DateTime");
            col.ColumnName = "BirthDate";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnBirthDate;
            table.Columns.Add(col);

            //--------Gender------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Gender";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnGender;
            table.Columns.Add(col);

            //--------CivilStatus------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "CivilStatus";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCivilStatus;
            table.Columns.Add(col);

            //--------Nac1------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Nac1";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac1;
            table.Columns.Add(col);

            //--------Nac2------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Nac2";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnNac2;
            table.Columns.Add(col);

            //--------IsHandicapped------------
            col = new DataColumn();
            // IsHandicapped is typed Boolean, and HandicappedPercentage below is typed Double.
            col.DataType = System.Type.GetType("System.Boolean");
            col.ColumnName = "IsHandicapped";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicapped;
            table.Columns.Add(col);

            //--------HandicappedPercentage------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.Double");
            col.ColumnName = "HandicappedPercentage";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnHandicappedPerccentage;
            table.Columns.Add(col);

            //--------Address------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Address";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnAddress;
            table.Columns.Add(col);

            //--------City------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "City";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnCity;
            table.Columns.Add(col);

            //--------Region------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Region";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnRegion;
            table.Columns.Add(col);

            //--------PostalCode------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "PostalCode";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPostalCode;
            table.Columns.Add(col);

            //--------PersonalEmail------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "PersonalEmail";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalEmail;
            table.Columns.Add(col);

            //--------PersonalPhone------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "PersonalPhone";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalPhone;
            table.Columns.Add(col);

            //--------PersonalMobile------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "PersonalMobile";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnPersonalMobile;
            table.Columns.Add(col);

            //--------IntCat------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "IntCat";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnIntCat;
            table.Columns.Add(col);

            //--------Level------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Level";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnLevel;
            table.Columns.Add(col);

            //--------ContractType------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ContractType";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnContractType;
            table.Columns.Add(col);

            //--------Group------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "Group";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnGroup;
            table.Columns.Add(col);

            //--------ProfCat------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfCat";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfCat;
            table.Columns.Add(col);

            //--------ProfGroup------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfGroup";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfGroup;
            table.Columns.Add(col);

            //--------ProfPhone------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfPhone";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_4;
            table.Columns.Add(col);

            //--------ProfPhoneExtension------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfPhoneExtension";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_Extension;
            table.Columns.Add(col);

            //--------ProfMobile------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfMobile";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_5;
            table.Columns.Add(col);

            //--------ProfFax------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "ProfFax";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnProfFax;
            table.Columns.Add(col);

            //--------CostCenter------------
            col = new DataColumn();
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "CostCenter";
            col.Caption = EmployeeStruct_neoDG_neoUltraGrid1_ColumnTitle_6;
            table.Columns.Add(col);

            //--------EmployeeID------------

            col = new DataColumn();
            // EmployeeID is stored as text and has a fixed caption instead of a localized one.
            col.DataType = System.Type.GetType("System.String");
            col.ColumnName = "EmployeeID";
            col.Caption = "EmployeeID";
            table.Columns.Add(col);

            //--------We fill the table with data----------
            foreach (Orh_Emp_Employee emp in employeeList)
            {
                // Rows are added in the order of employeeList, which is the order the grid
                // receives them.
                AddDataToTable(emp, table);
            }

            // An empty employeeList yields a table with all columns and no rows.
            return table;
        }
        
    }
}
