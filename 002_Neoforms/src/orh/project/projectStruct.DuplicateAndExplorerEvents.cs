/*
 * Duplicates projects and tasks, keeps the explorer tree in step with those copies, links
 * selection between the explorer tree and its grid, and opens edit forms on double-click. Tree
 * nodes carry "ID|x" strings in Tag and Key, and the code reads the item ID from the first part
 * and the type letter from the second part of Key. Duplication first builds a new item code and a
 * day offset, then asks Prj_ActionPlanItemDao to copy the item. It then loads the copy back by its
 * new code to build the tree node. The flags _SelectedItembyClick and _SelectedItembyClickByTree
 * are set and cleared around the selection handlers so a tree change and a grid change do not keep
 * triggering each other. The double-click handlers reuse an open MDI child whose Tag matches
 * "Edit-ID" or "TaskForm-ID" before they create a new one, subject to the tab limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using ZalnoTra;
using NeoUtils;
using integradbaccess.util;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess.Core;
using Neo.forms.application;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region Functions Event Used

        // btn Duplicate (Items Selected)
        public void duplicateItem(UltraTreeNode selectedNode, int? area, DateTime? plannedStart, bool duplicateAll)
        {
            DataTable dt2;

            // Captured once, so the year and month in a new project code come from a single
            // moment.
            DateTime now = System.DateTime.Now;

            Gen_AdministrationItem administrationItem;

            int daysToAdd = 0;
            //  Variables
            bool result = false;
            bool hasError = false;
            // The node Tag holds "ID|State", so the part before the first '|' is the database ID
            // of the item to copy. A non-numeric value makes Convert.ToInt32 throw here, before
            // any try block.
            string fullID = selectedNode.Tag.ToString().Split('|')[0];
            int projActionPlanItemID = Convert.ToInt32(fullID);

            Prj_ActionPlanItem actionItemFromID;
            using (NHSession session = new NHSession())
            {
                // The item is loaded once inside its own session and then decides which of the two
                // branches below runs.
                actionItemFromID = new Prj_ActionPlanItemDao().Load(projActionPlanItemID);
            }

            #region If Type Item Project

            // Projects get a new code built from the area's item code, while any other type is
            // copied as a task with the next sibling code under the same parent.
            if (actionItemFromID.Type == Prj_ActionPlanItem.Constants.Type.TYPE_PROJECT)
            {
                try
                {
                    // Search Area Code for make a Code Project
                    using (NHSession session = new NHSession())
                    {
                        Dictionary<string, object> filters = new Dictionary<string, object>();
                        // The area ID comes from the caller. Its administration item supplies the
                        // prefix of the new project code.
                        filters.Add("ID", area);
                        administrationItem = new Gen_AdministrationItemDao().Load(filters);
                        // The prefix is ItemCode, '_', the last two digits of the year, the month
                        // padded to two digits, then '_'. Month 3 gives "03" and month 11 gives
                        // "11". GetNextUpperCode is handed this prefix and its result becomes the
                        // copy's code.
                        string resultCode = new Prj_ActionPlanItemDao().GetNextUpperCode(administrationItem.ItemCode.ToString() + "_" + now.Year.ToString().Substring(2) + (now.Month < 10 ? "0" : "") + now.Month + "_");

                        // Calculo de dias que se tiene que aumentar a la fecha del elemento a duplicar
                        if ((plannedStart != null))
                        {
                            DateTime primeraFecha = Convert.ToDateTime(actionItemFromID.PlannedStart);
                            // Going through ToShortDateString and back drops the time of day from
                            // the original start, so only whole calendar days are compared.
                            primeraFecha = Convert.ToDateTime(primeraFecha.ToShortDateString());
                            DateTime segundaFecha = Convert.ToDateTime(plannedStart);
                            TimeSpan result2 = segundaFecha.Subtract(primeraFecha);
                            // TimeSpan.Days keeps whole days only. An original start on day D and
                            // a new start at midnight of D+5 give 5, and an earlier new start
                            // gives a negative offset. With no new start the copy keeps the
                            // original dates.
                            daysToAdd = result2.Days;
                        }
                        else
                        {
                            daysToAdd = 0;
                        }


                        if (duplicateAll)
                        {
                            // The last argument is duplicateAll and is passed straight to the DAO.
                            // The tree node is built only when the DAO call returns without
                            // throwing.
                            result = new Prj_ActionPlanItemDao().DuplicateProjectAndTask(actionItemFromID.Code, resultCode, daysToAdd, true);
                            // The node is added only when the current explorer view equals the
                            // project type. Otherwise the copy exists in the database but the tree
                            // is left unchanged.
                            if (_TextView.Equals(Prj_ActionPlanItem.Constants.Type.TYPE_PROJECT))
                            {
                                // Creo el Nodo y lo Añado
                                UltraTreeNode nodeNew = new UltraTreeNode();

                                Dictionary<string, object> filtersPrj_ActionPlanItem = new Dictionary<string, object>();
                                filtersPrj_ActionPlanItem.Add("Code", resultCode);
                                // The copy is found again by its unique new code, because the
                                // duplicate call returns only a success flag and not the new ID.
                                Prj_ActionPlanItem actionPlanItem = new Prj_ActionPlanItemDao().Load(filtersPrj_ActionPlanItem);

                                // The key type letter 'Y' is what the double-click handler tests
                                // to open a ProjectForm for this node.
                                nodeNew.Key = actionPlanItem.ID + "|" + 'Y';
                                nodeNew.LeftImages.Add(global::Neo.Properties.Resources._16_PROJECT);
                                nodeNew.Tag = actionPlanItem.ID + "|" + actionPlanItem.State;
                                nodeNew.Text = actionPlanItem.Code + " " + actionPlanItem.Name;
                                // New projects are always attached under the folder node whose key
                                // is "1|R". If that node is absent, the exception is caught below
                                // and reported as an error.
                                UltraTreeNode folderItem = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey("1|R");
                                folderItem.Nodes.Add(nodeNew);
                                // Only the duplicate-all path fills the new node with its task
                                // subtree. The other path adds the project node with no children.
                                RefreshTaskNodeDescendants(nodeNew);
                            }
                        }
                        else
                        {
                            result = new Prj_ActionPlanItemDao().DuplicateProjectAndTask(actionItemFromID.Code, resultCode, daysToAdd, false);
                            if (_TextView.Equals(Prj_ActionPlanItem.Constants.Type.TYPE_PROJECT))
                            {
                                // Creo el Nodo y lo Añado
                                UltraTreeNode nodeNew = new UltraTreeNode();

                                Dictionary<string, object> filtersPrj_ActionPlanItem = new Dictionary<string, object>();
                                filtersPrj_ActionPlanItem.Add("Code", resultCode);
                                Prj_ActionPlanItem actionPlanItem = new Prj_ActionPlanItemDao().Load(filtersPrj_ActionPlanItem);

                                nodeNew.Key = actionPlanItem.ID + "|" + 'Y';
                                nodeNew.LeftImages.Add(global::Neo.Properties.Resources._16_PROJECT);
                                nodeNew.Tag = actionPlanItem.ID + "|" + actionPlanItem.State;
                                nodeNew.Text = actionPlanItem.Code + " " + actionPlanItem.Name;
                                UltraTreeNode folderItem = neoUltraExplorerProject1.explorerTree.treeView.GetNodeByKey("1|R");
                                folderItem.Nodes.Add(nodeNew);
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any failure in the lookup, the copy or the node building lands here. It is
                    // logged and the user is told through the messages below, not through the
                    // exception.
                    Log.Write("ProjectStruct.duplicateItem " + exp.ToString(), Log.ERROR);
                    hasError = true;
                }
                // Success is shown only when the DAO returned true and nothing threw afterwards. A
                // copy that succeeded but whose node could not be built still shows the error
                // message.
                if (result)
                {
                    if (!hasError)
                    {
                        NeoMessage.ShowInfo(Program.AppName, projectStruct_str_strDuplicateProjectOk);
                    }
                    else
                    {
                        NeoMessage.ShowError(Program.AppName, projectStruct_str_strDuplicateProjectError);
                    }
                }
                else
                {
                    NeoMessage.ShowError(Program.AppName, projectStruct_str_strDuplicateProjectError);
                }
            }

                #endregion

            #region Else

            else
            {
                try
                {
                    // Se chequea que tenga una relacion dependente y traigo el maximo hijo de ese padre
                    using (NHSession session = new NHSession())
                    {
                        // The item's depending project supplies the State character that
                        // GetMaxCodeByTask uses together with the parent ID.
                        Prj_ActionPlanItem actionItemDependingWork = new Prj_ActionPlanItemDao().DependingProject(actionItemFromID.ID);
                        dt2 = new Prj_ActionPlanItemDao().GetMaxCodeByTask(actionItemFromID.Parent.ID,Convert.ToChar(actionItemDependingWork.State));
                        // Only the first row is used, as the highest existing code among the
                        // parent's tasks. An empty table makes this index throw, and the catch
                        // block handles it.
                        DataRow dr = dt2.Rows[0];
                        // Creo el proximo codigo 
                        int cant = 0;
                        // The new code is the highest sibling code with its last dot-separated
                        // segment raised by one. For example, "1.2.5" gives the prefix "1.2." and
                        // the last segment "5", so the result is "1.2.6".
                        string tmpTaskCode = dr["ActionPlanItemCode"].ToString();
                        char[] delimitadores = { '.' };
                        String[] cortado = tmpTaskCode.Split(delimitadores);
                        string newCode = "";
                        //Saco el string padre sin el ultimo elemento
                        cant = 0;
                        // All segments except the last are joined again, each followed by a dot.
                        for (; cant < cortado.Length - 1; cant++)
                        {
                            newCode = newCode + cortado[cant] + ".";
                        }

                        //Saco el ultimo codigo sin el '.'
                        string lastElement = "";

                        // Scans backwards to the last '.' and takes the text after it. A code with
                        // no dot leaves lastElement empty, so Convert.ToInt32 throws and the catch
                        // block reports a task duplication error.
                        cant = tmpTaskCode.Length;
                        while (cant > 0)
                        {
                            char c = tmpTaskCode[cant - 1];
                            if (c.Equals('.'))
                            {
                                lastElement = tmpTaskCode.Substring(cant, tmpTaskCode.Length - cant);
                                break;
                            }
                            cant--;
                        }
                        //Sumo 1 al ultimo elemento y se lo concateno al newCode
                        newCode = newCode + Convert.ToString(Convert.ToInt32(lastElement) + 1);

                        // Calculo de dias que se tiene que aumentar a la fecha del elemento a duplicar
                        if ((plannedStart != null))
                        {
                            // The day offset is computed in the same way as for projects: whole
                            // days from the original start date to the requested one.
                            DateTime primeraFecha = Convert.ToDateTime(actionItemFromID.PlannedStart);
                            primeraFecha = Convert.ToDateTime(primeraFecha.ToShortDateString());
                            DateTime segundaFecha = Convert.ToDateTime(plannedStart);
                            TimeSpan result2 = segundaFecha.Subtract(primeraFecha);
                            daysToAdd = result2.Days;
                        }
                        else
                        {
                            daysToAdd = 0;
                        }
                    
                        // Both branches pass duplicateAll straight to DuplicateTaskAndDescendants
                        // and then add the new node as a sibling of the source node. Only the true
                        // branch also fills in its children.
                        if (duplicateAll)
                        {
						                       
                           // Realizar Proceso de duplicación el subnivel de Tareas para un nivel de profundidad (duplicateAll = True)
                            result = new Prj_ActionPlanItemDao().DuplicateTaskAndDescendants(actionItemFromID.Code, newCode, daysToAdd, true); //Se recorren todas las tareas del elemento a duplicar

                            // Creo el Nodo y lo Añado
                            UltraTreeNode nodeNew = new UltraTreeNode();
                            // The copy is loaded back by its new code to get the ID and State used
                            // in the node's Key and Tag.
                            Dictionary<string, object> filters = new Dictionary<string, object>();
                            filters.Add("Code", newCode);
                            Prj_ActionPlanItem actionPlanItem = new Prj_ActionPlanItemDao().Load(filters);

                            nodeNew.Key = actionPlanItem.ID + "|" + Prj_ActionPlanItem.Constants.Type.TYPE_TASK;
                            nodeNew.LeftImages.Add(global::Neo.Properties.Resources._16_TASK2);
                            nodeNew.Tag = actionPlanItem.ID + "|" + actionPlanItem.State;
                            // The node text uses CreateNameNode on the code rather than the raw
                            // code, which matches how RefreshTaskNodeDescendantsRecursive labels
                            // task nodes.
                            nodeNew.Text = CreateNameNode(actionPlanItem.Code) + " " + actionPlanItem.Name;
                            // The copy goes under the source node's parent, so the selected node
                            // must not be a root node.
                            selectedNode.Parent.Nodes.Add(nodeNew);
                            // Rebuilds the copied task's children from the database so the tree
                            // shows everything the DAO created under the new code.
                            RefreshTaskNodeDescendants(nodeNew);


                        }
                        else
                        {
                            // Realizar Proceso de duplicación el subnivel de Tareas para un nivel de profundidad (duplicateAll = False)
                            result = new Prj_ActionPlanItemDao().DuplicateTaskAndDescendants(actionItemFromID.Code, newCode, daysToAdd, false); //Se recorren todas las tareas del elemento a duplicar

                            // Creo el Nodo y lo Añado
                            UltraTreeNode nodeNew = new UltraTreeNode();
                            Dictionary<string, object> filters = new Dictionary<string, object>();
                            filters.Add("Code", newCode);
                            Prj_ActionPlanItem actionPlanItem = new Prj_ActionPlanItemDao().Load(filters);

                            nodeNew.Key = actionPlanItem.ID + "|" + Prj_ActionPlanItem.Constants.Type.TYPE_TASK;
                            nodeNew.LeftImages.Add(global::Neo.Properties.Resources._16_TASK2);
                            nodeNew.Tag = actionPlanItem.ID + "|" + actionPlanItem.State;
                            nodeNew.Text = CreateNameNode(actionPlanItem.Code) + " " + actionPlanItem.Name;
                            selectedNode.Parent.Nodes.Add(nodeNew);
                        }
                    }
                }
                catch (Exception exp)
                {
                    Log.Write("ProjectStruct.duplicateItem " + exp.ToString(), Log.ERROR);
                    hasError = true;
                }
                // Task duplication shows a message only on failure. A successful copy is shown
                // only by the new node in the tree.
                if ((hasError) || (!result))
                {
                    NeoMessage.ShowError(Program.AppName, projectStruct_str_strDuplicateTaskError);
                }
            }

            #endregion
        }

        // btn Send Mail
        private void ultraToolbarsManager1_buttonSendMail()
        {
            // Uses the first selected tree node, so at least one node must be selected. The item
            // ID is read from the Tag in the same way as for duplication.
            UltraTreeNode selectedNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            string fullID = selectedNode.Tag.ToString().Split('|')[0];
            int projActionPlanItemID = Convert.ToInt32(fullID);
            SendMailsForm form = new SendMailsForm(projActionPlanItemID);
            form.ShowDialog();
        }

        /// <summary>
        /// Loads every descendant task of the node in one DAO call into the shared field
        /// _listTaskRefreshNode. It removes the node's current children so they are not duplicated,
        /// rebuilds them from that list, and then clears the field.
        /// </summary>
        private void RefreshTaskNodeDescendants(UltraTreeNode parentNode)
        {
            // The ID is read from the Key here, while the recursive method reads it from the Tag.
            // Both strings start with the item ID.
            int projActionPlanItemParentID = Convert.ToInt32(parentNode.Key.ToString().Split('|')[0]);
            // This must be filled before the recursive call, which only walks the list and never
            // loads anything itself.
            _listTaskRefreshNode = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(projActionPlanItemParentID, false);
            foreach (UltraTreeNode node in parentNode.Nodes.All)
            {
                node.Remove();
            }
            RefreshTaskNodeDescendantsRecursive(parentNode);
            // The list is released once the subtree is rebuilt. Any later recursive call has to go
            // through this method again to reload it.
            _listTaskRefreshNode = null;
        }

        // Recursivity for construct task nodes in explorer 
        private void RefreshTaskNodeDescendantsRecursive(UltraTreeNode node)
        {
            // Each level matches tasks whose Parent.ID equals this node's ID, so every level scans
            // the whole flat list again.
            int projActionPlanItemID = Convert.ToInt32(node.Tag.ToString().Split('|')[0]);
            foreach (Prj_ActionPlanItem child in _listTaskRefreshNode)
            {
                if (child.Parent.ID == projActionPlanItemID)
                {
                    UltraTreeNode childNode = new UltraTreeNode();
                    childNode.Text = CreateNameNode(child.Code) + " " + child.Name;
                    childNode.Key = child.ID + "|" + Prj_ActionPlanItem.Constants.Type.TYPE_TASK;
                    char? tempEstado = child.State;
                    // In view 'E' a task with state 'X' is marked with 'J' in its Tag, shown in
                    // red and given the cancel icon. In every other case the Tag keeps the task's
                    // real state.
                    if ((tempEstado == 'X') && (tempEstado != null) && (_TextView.Equals('E')))
                    {
                        childNode.Tag = child.ID + "|" + 'J';
                        childNode.Override.NodeAppearance.ForeColor = Color.Red;
                        childNode.LeftImages.Add(global::Neo.Properties.Resources._16_TASK2_CANCEL);
                    }
                    else
                    {
                        childNode.Tag = child.ID + "|" + child.State;
                        childNode.LeftImages.Add(global::Neo.Properties.Resources._16_TASK2);
                    }
                    node.Nodes.Add(childNode);
                    // Depth first: each child's own children are attached before the scan moves on
                    // to the next sibling.
                    RefreshTaskNodeDescendantsRecursive(childNode);
                }
            }
        }

        /// <summary>
        /// Cancelling here stops every toolbar list dropdown from opening.
        /// </summary>
        private void ultraToolbarsManager1_BeforeToolbarListDropdown(object sender, BeforeToolbarListDropdownEventArgs e)
        {
            //Cancel'ing the event prevents the list from showing up
            e.Cancel = true;

        }

        /// <summary>
        /// Runs when tree nodes are selected. Selecting a tree node refreshes the grid list unless
        /// the selection came from a grid click, and the toolbar state is refreshed every time.
        /// </summary>
        private void neoUltraExplorer1_treeNodesSelected(object sender, SelectEventArgs e)
        {
            // When a grid row caused this selection through LocateInTree, the list is not
            // refreshed, so the grid selection is not replaced while it is being handled.
            if (!_SelectedItembyClick)
            {
                // The flag is set while RefreshList runs, so any grid selection event raised
                // during the refresh skips locating the row in the tree.
                _SelectedItembyClickByTree = true;
                RefreshList();
            }
            RefreshToolBar();
            // Cleared after the toolbar refresh, so the flag covers only the work done inside this
            // handler.
            _SelectedItembyClickByTree = false;
        }

        private void neoUltraExplorer1_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            // The flag is set for the whole handler, so a tree selection caused by LocateInTree
            // does not reload the grid list.
            _SelectedItembyClick = true;
            // The first selected row is read only when there is one; an empty grid selection
            // leaves it null.
            UltraGridRow selectedRow = ((UltraGrid)sender).Selected.Rows.Count > 0 ? ((UltraGrid)sender).Selected.Rows[0] : null;
            // Only a selection of exactly one row moves the tree. With zero rows or several rows
            // nothing is located.
            if ((((UltraGrid)sender).Selected.Rows.Count == 1) && (selectedRow.Cells != null))
            {
                // The ProyID cell holds the item's database ID as text, and it must parse as an
                // integer.
                string item = selectedRow.Cells["ProyID"].Text;
                int itemID = Convert.ToInt32(item);

                // Localizo en el explorerTree el elemento seleccionado en el Grid (checkeo si no fue seleccionado por seleccion de arbol!)
                if ((selectedRow.Cells != null) && (!_SelectedItembyClickByTree))
                {
                    // Deselecciono todos los nodos y los expando
                    neoUltraExplorerProject1.explorerTree.RootNodes[0].Selected = false;
                    // The root node is deselected first, then its children are searched for the
                    // item with this ID.
                    LocateInTree(neoUltraExplorerProject1.explorerTree.RootNodes[0].Nodes, itemID);
                }
            }
            // Reset on every path through the handler, so the next tree selection behaves normally
            // again.
            _SelectedItembyClick = false;
        }

        private void ultraToolbarsManager1_ToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            // Pressing Enter in a toolbar tool runs the same search as the search button.
            if (e.KeyValue == Convert.ToInt32(Keys.Enter))
            {
                ultraToolbarsManager1_buttonSearchClick();
            }
        }

        // New Form Create and Load
        private void neoUltraExplorer1_treeNodeDoubleClicked(object sender, NodeEventArgs e)
        {
            // Each call to IncWaitCursor is paired with the DecWaitCursor call at the end of this
            // handler.
            Program.IncWaitCursor();

            UltraTreeNode selectedNode = e.TreeNode;

            // The item ID comes from the Tag and the type letter from the Key, so both strings
            // need an '|' followed by at least one character.
            string fullID = selectedNode.Tag.ToString().Split('|')[0];
            string type = selectedNode.Key.ToString().Split('|')[1];
            int proyID = Convert.ToInt32(fullID);

            // 'Y' marks project nodes. The task and area branches below open their own forms, and
            // any other letter does nothing.
            if (type[0].Equals('Y'))
            {
                Prj_ActionPlanItem actionItem;
                using (NHSession session = new NHSession())
                {
                    actionItem = new Prj_ActionPlanItemDao().Load(proyID);
                }
                #region Load Project

                bool childAlreadyLoaded = false;

                // Open project editors are found by the Tag "Edit-ID". Every MDI child needs a
                // non-null Tag, because the loop calls ToString on it.
                string formToFind = "Edit-" + actionItem.ID;
                MDIMain parentMDI = (MDIMain)ParentForm;
                foreach (Form child in ParentForm.MdiChildren)
                {
                    if (child.Tag.ToString() == formToFind)
                    {
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(child);
                        // An editor that is already open is moved next to this form's tab and
                        // brought to the front instead of being opened a second time.
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                        child.Activate();
                        childAlreadyLoaded = true;
                        break;
                    }
                }

                // if we aren't already editing this Project, create a new child form to do so...
                if (!childAlreadyLoaded)
                {
                    // For make only one Tab MDI, i checked 'Project' before
                    if (!parentMDI.MaxTabsOpenedReached())
                    {
                        // No new form is created once the MDI parent reports that the tab limit
                        // has been reached.
                        ProjectForm newForm = new ProjectForm(actionItem);
                        newForm.MdiParent = ParentForm;
                        string tabText = actionItem.Name;
                        // Long names are cut to 50 characters and given "...". A 60-character name
                        // becomes 53 characters.
                        if (tabText.Length > 50)
                        {
                            tabText = tabText.Remove(50);
                            tabText += "...";
                        }
                        newForm.Text = tabText;
                        // The Tag is set before Show so that later double-clicks find this form in
                        // the loop above.
                        newForm.Tag = formToFind;
                        newForm.Show();
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(newForm);
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    }
                }
                #endregion
            }
            else if (type[0].Equals(Prj_ActionPlanItem.Constants.Type.TYPE_TASK))
            {
                #region Load TaskForm for Edit
                // A task's editor also needs the ID of its parent node, read from the parent's
                // Tag, so the task node must have a parent.
                string folderFullID = selectedNode.Parent.Tag.ToString().Split('|')[0];
                int parentProyID = Convert.ToInt32(folderFullID);

                bool childAlreadyLoaded = false;
                string formToFind = "TaskForm-" + proyID;
                MDIMain parentMDI = (MDIMain)ParentForm;
                foreach (Form child in ParentForm.MdiChildren)
                {
                    if (child.Tag.ToString() == formToFind)
                    {
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(child);
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                        child.Activate();
                        childAlreadyLoaded = true;
                        break;
                    }
                }

                // if we aren't already editing this Task create a new child form to do so...
                if (!childAlreadyLoaded)
                {
                    if (!parentMDI.MaxTabsOpenedReached())
                    {
                        // The third argument is null. Unlike the project editor, the new task tab
                        // is not repositioned next to this form.
                        TaskForm taskForm = new TaskForm(proyID, parentProyID, null);
                        taskForm.MdiParent = ParentForm;
                        taskForm.Tag = "TaskForm-" + proyID; // form ID to reference
                        taskForm.Show();
                    }
                }
                #endregion
            }
            else if (type[0].Equals('A'))
            {
                #region Load AreaForm for Edit
                // For area nodes the same ID is passed with the parent form to a modal AreaForm.
                // Existing forms are not looked up first.
                int fatherID = Convert.ToInt32(proyID);

                AreaForm taskForm = new AreaForm(fatherID,ParentForm);
                taskForm.Text = projectStruct_lbl_FormArea;
                taskForm.ShowDialog();

                #endregion
            }
            
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Opens the editor for the grid row that was double-clicked. It uses the selected tree
        /// node only to find the parent ID for tasks.
        /// </summary>
        private void neoUltraExplorer1_listRowDoubleClicked(object sender, DoubleClickRowEventArgs e)
        {
            Program.IncWaitCursor();
            UltraGridRow elementClicked = e.Row;
            // Group-by rows have no item behind them. Every early return restores the wait cursor
            // so the count stays balanced.
            if (e.Row.IsGroupByRow)
            {
                Program.DecWaitCursor();
                return;
            }
            // With no tree selection there is no parent for the task editor, so the user is asked
            // to load data first.
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 0)
            {
                NeoMessage.Show(4, Program.AppName, "", projectStruct_str_strLoadDatas, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                Program.DecWaitCursor();
                return;
            }
            UltraTreeNode selectedNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];
            // A selected root node has no parent to supply the task's parent ID, so nothing is
            // opened.
            if (selectedNode.Parent == null)
            {
                Program.DecWaitCursor();
                return;
            }
            // The parent ID comes from the selected tree node's parent, not from the row, so it
            // assumes the grid shows children of the selected tree node.
            string folderFullID = selectedNode.Parent.Tag.ToString().Split('|')[0];
            int parentSelectedItemID = Convert.ToInt32(folderFullID);

            int proyID = Convert.ToInt32(elementClicked.Cells["ProyID"].Text);
            // The Type cell must hold exactly one character, otherwise Convert.ToChar throws.
            char type = Convert.ToChar(elementClicked.Cells["Type"].Text);

            // Rows of project type open a ProjectForm in the same way as the tree double-click.
            // Every other type is opened as a task.
            if (type == Prj_ActionPlanItem.Constants.Type.TYPE_PROJECT)
            {
                #region Load Project

                Prj_ActionPlanItem actionItem;
                using (NHSession session = new NHSession())
                {
                    actionItem = new Prj_ActionPlanItemDao().Load(proyID);
                }

                bool childAlreadyLoaded = false;

                string formToFind = "Edit-" + actionItem.ID;
                MDIMain parentMDI = (MDIMain)ParentForm;
                foreach (Form child in ParentForm.MdiChildren)
                {
                    if (child.Tag.ToString() == formToFind)
                    {
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(child);
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                        child.Activate();
                        childAlreadyLoaded = true;
                        break;
                    }
                }

                // if we aren't already editing this Project, create a new child form to do so...
                if (!childAlreadyLoaded)
                {
                    // For make only one Tab MDI, i checked 'Project' before
                    if (!parentMDI.MaxTabsOpenedReached())
                    {
                        ProjectForm newForm = new ProjectForm(actionItem);
                        newForm.MdiParent = ParentForm;
                        string tabText = actionItem.Name;
                        if (tabText.Length > 50)
                        {
                            tabText = tabText.Remove(50);
                            tabText += "...";
                        }
                        newForm.Text = tabText;
                        newForm.Tag = formToFind;
                        newForm.Show();
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(newForm);
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                    }
                }
                #endregion
            }
            else
            {
                #region Load TaskForm for Edit

                bool childAlreadyLoaded = false;
                // Open task editors are matched by the same "TaskForm-ID" Tag that the tree
                // double-click uses, so both paths share one tab per task.
                string formToFind = "TaskForm-" + proyID;
                MDIMain parentMDI = (MDIMain)ParentForm;
                foreach (Form child in ParentForm.MdiChildren)
                {
                    if (child.Tag.ToString() == formToFind)
                    {
                        MdiTab ultraTab = parentMDI.ultraTabbedMdiManager1.TabFromForm(child);
                        ultraTab.Reposition(parentMDI.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Next);
                        child.Activate();
                        childAlreadyLoaded = true;
                        break;
                    }
                }

                // if we aren't already editing this Task create a new child form to do so...
                if (!childAlreadyLoaded)
                {
                    if (!parentMDI.MaxTabsOpenedReached())
                    {
                        // The row's ID becomes the task ID and the tree-derived ID becomes its
                        // parent. As in the tree handler, the new tab keeps its default position.
                        TaskForm taskForm = new TaskForm(proyID, parentSelectedItemID, null);
                        taskForm.MdiParent = ParentForm;
                        taskForm.Tag = "TaskForm-" + proyID; // form ID to reference
                        taskForm.Show();
                    }
                }
                #endregion
            }
            // Reached by both branches, ending the wait cursor started at the top of the handler.
            Program.DecWaitCursor();
        }
        #endregion
    }
}
