/*
 * Event handlers for an employee explorer form that keep a grid list, an employee tree, an HTML
 * report tab and open MDI tabs in step. The tree holds a root node, letter nodes and employee
 * nodes, and an employee node's tag carries the employee ID after its first character. The shared
 * flag _changingNodes is set while handlers change tree selection in code, so that the tree's
 * selection event does not call RefreshList in the middle of those changes. _selectedStatus and
 * _selectedView hold the current filters, and _indexToFind holds the search position, which moves
 * forward one match per search click and goes back to zero when the search text changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using integradbaccess;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using Neo.forms.application;

namespace Neo.forms.orh.employee
{
    // Miembros de la clase
    public partial class EmployeeStruct : Form        
    {
        /// <summary>
        /// Aplicar internacionalizacion al formulario.
        /// </summary>
        private void LoadI18N()
        {
           // Captions and tooltips come from the form's localized string members, and every
           // toolbar tool is looked up by its key, so each key used here must exist in the toolbar
           // or the indexer fails.
           explorerToolbar.Tools["btnNew"].SharedProps.Caption                     = EmployeeStruct_explorerToolbar_btnNew_Caption;
           explorerToolbar.Tools["btnNew"].SharedProps.ToolTipText                 = EmployeeStruct_explorerToolbar_btnNew_ToolTip;    
           explorerToolbar.Tools["btnItemActions"].SharedProps.Caption             = EmployeeStruct_explorerToolbar_btnItemActions_Caption;
           explorerToolbar.Tools["btnDelete"].SharedProps.Caption                  = EmployeeStruct_explorerToolbar_btnDelete_Caption;
           explorerToolbar.Tools["btnDelete"].SharedProps.ToolTipText              = EmployeeStruct_explorerToolbar_btnDelete_ToolTip;    
           explorerToolbar.Tools["btnEdit"].SharedProps.Caption                    = EmployeeStruct_explorerToolbar_btnEdit_Caption;
           explorerToolbar.Tools["btnEdit"].SharedProps.ToolTipText                = EmployeeStruct_explorerToolbar_btnEdit_ToolTip;    
           explorerToolbar.Tools["btnSendMail"].SharedProps.Caption                = EmployeeStruct_explorerToolbar_btnSendMail_Caption;
           explorerToolbar.Tools["btnSendMail"].SharedProps.ToolTipText            = EmployeeStruct_explorerToolbar_btnMail_ToolTip;                     
           explorerToolbar.Tools["btnPersonalMail"].SharedProps.Caption            = EmployeeStruct_explorerToolbar_btnPersonalMail_Caption;
           explorerToolbar.Tools["btnProfessionalMail"].SharedProps.Caption        = EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption;
           explorerToolbar.Tools["btnChangeEmployeesStatus"].SharedProps.Caption   = EmployeeStruct_explorerToolbar_btnChangeEmployeesStatus_Caption;
           explorerToolbar.Tools["btnChangeEmployeesStatus"].SharedProps.ToolTipText  = EmployeeStruct_explorerToolbar_btnChangeStatus_ToolTip;
           explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Caption           = EmployeeStruct_explorerToolbar_btnChangeStatusA_Caption;
           explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Caption           = EmployeeStruct_explorerToolbar_btnChangeStatusH_Caption;
           explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Caption           = EmployeeStruct_explorerToolbar_btnChangeStatusP_Caption;
           explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Caption           = EmployeeStruct_explorerToolbar_btnChangeStatusX_Caption;
           explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Caption           = EmployeeStruct_explorerToolbar_btnChangeStatusY_Caption;
           explorerToolbar.Tools["lblViews"].SharedProps.Caption                   = EmployeeStruct_explorerToolbar_lblViews_Caption;
           // The views combo gets an empty tooltip instead of a localized one.
           explorerToolbar.Tools["cmbViews"].SharedProps.ToolTipText               = "";

           explorerToolbar.Tools["btnSearch"].SharedProps.Caption                = EmployeeStruct_btn_btnSearch;
           explorerToolbar.Tools["btnSearch"].SharedProps.ToolTipText            = EmployeeStruct_btn_btnSearch_ToolTip;
           explorerToolbar.Tools["tbSearch"].SharedProps.ToolTipText             = EmployeeStruct_btn_btnSearch_ToolTip;
            
           // The context menu items reuse the toolbar strings, and the mail items also use their
           // caption as their tooltip.
           contextMenuBtnEdit.Text            = EmployeeStruct_explorerToolbar_btnEdit_Caption;
           contextMenuBtnEdit.ToolTipText     = EmployeeStruct_explorerToolbar_btnEdit_ToolTip;
           contextMenuBtnSendMail.Text        = EmployeeStruct_explorerToolbar_btnSendMail_Caption;
           contextMenuBtnSendMail.ToolTipText = EmployeeStruct_explorerToolbar_btnSendMail_Caption;
           contextMenuBtnSendMailPers.Text    = EmployeeStruct_explorerToolbar_btnPersonalMail_Caption;
           contextMenuBtnSendMailPers.ToolTipText = EmployeeStruct_explorerToolbar_btnPersonalMail_Caption;
           contextMenuBtnSendMailProf.Text    = EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption;
           contextMenuBtnSendMailProf.ToolTipText = EmployeeStruct_explorerToolbar_btnProfessionalMail_Caption;
           contextMenuBtnEditJob.Text         = EmployeeStruct_contextMenu_btnShowJob;
        }

        /// <summary>
        /// Unlike the tree refresh handler, this one does not check _changingNodes and always
        /// rebuilds the list.
        /// </summary>
        private void employeeExplorer_listRefreshClicked(object sender, EventArgs e)
        {
           RefreshList();
        }

        private void employeeExplorer_listSelectChanged(object sender, Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
        {
            // Both flags stay set until the end of the handler, so tree selection events raised by
            // the deselection and by LocateEmployeeInTree do not trigger RefreshList.
            _userClickedOnList = true;
            int employeeID = 0;
            _changingNodes = true;

            // A single selected row and several selected rows follow the same steps; with several
            // rows, each row's employee is located in the tree in turn.
            if (((UltraGrid)sender).Selected.Rows.Count == 1)
            {
                // Selected nodes are copied to a list first, because setting Selected to false
                // changes the SelectedNodes collection while it would otherwise be enumerated.
                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode treeElement in employeeExplorer.explorerTree.SelectedNodes)
                {
                    selectedNodes.Add(treeElement);
                }

                foreach (UltraTreeNode treeElement in selectedNodes)
                {
                    // Only employee nodes are deselected, so root and letter nodes stay selected.
                    if (treeElement.Tag.ToString() != TAG_LETTER && treeElement.Tag.ToString() != TAG_ROOT)
                        treeElement.Selected = false;
                }

                UltraGridRow selectedRow = ((UltraGrid)sender).Selected.Rows[0];

                if (selectedRow.Cells != null)
                {
                    employeeExplorer.SelectStructureTab();
                    // The FullName text is taken as "surname, name" and cut at the first comma,
                    // e.g. "Surname, Name" gives "Surname", whose upper-cased first letter "S"
                    // picks the letter node to search.
                    string surname = selectedRow.Cells["FullName"].Text.Substring(0, selectedRow.Cells["FullName"].Text.IndexOf(","));
                    employeeID = Convert.ToInt32(selectedRow.Cells["EmployeeID"].Value);
                    LocateEmployeeInTree(surname.Substring(0, 1).ToUpper(), employeeID);
                }
            }
            else
            {
                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode treeElement in employeeExplorer.explorerTree.SelectedNodes)
                {
                    selectedNodes.Add(treeElement);
                }
                foreach (UltraTreeNode treeElement in selectedNodes)
                {
                    if (treeElement.Tag.ToString() != TAG_LETTER && treeElement.Tag.ToString() != TAG_ROOT)
                        treeElement.Selected = false;
                }
                foreach (UltraGridRow selectedRow in ((UltraGrid)sender).Selected.Rows)
                {
                    if (selectedRow.Cells != null)
                    {
                        employeeExplorer.SelectStructureTab();
                        string surname = selectedRow.Cells["FullName"].Text.Substring(0, selectedRow.Cells["FullName"].Text.IndexOf(","));
                        employeeID = Convert.ToInt32(selectedRow.Cells["EmployeeID"].Value);
                        LocateEmployeeInTree(surname.Substring(0, 1).ToUpper(), employeeID);
                    }
                }
            }

            // Clearing both flags here lets later tree selections made by the user refresh the
            // list again.
            _changingNodes = false;
            _userClickedOnList = false;
        }

        private void employeeExplorer_treeNodeDoubleClicked(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            UltraTreeNode selectedNode = e.TreeNode;
            // Every IncWaitCursor in these handlers is matched by a DecWaitCursor at the end of
            // the same method.
            Program.IncWaitCursor();

            // Root and letter nodes are ignored, so double-clicking them only toggles the wait
            // cursor.
            if (!selectedNode.Tag.Equals(TAG_ROOT) && !selectedNode.Tag.Equals(TAG_LETTER))
            {
                // The tag without its first character is the employee ID, e.g. a tag whose text
                // after the first character is "42" gives 42; the report is rebuilt only when no
                // tab with that ID is already open.
                if (!employeeExplorer.ExistTab(selectedNode.Tag.ToString().Substring(1)))
                {
                    employeeExplorer.SelectReportTab();
                    int employeeID = Convert.ToInt32(selectedNode.Tag.ToString().Substring(1));
                    BuildHTMLReport(employeeID);
                }

                Orh_Emp_Employee emp;
                // The employee is loaded inside a session scope, and the loaded object is used
                // after the scope ends to build the card.
                using (new NHSession())
                {
                    emp = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(selectedNode.Tag.ToString().Substring(1)));
                }
                CreateEmployeeCard(emp);
            }

            Program.DecWaitCursor();
        }

        private void employeeExplorer_treeNodeExpanded(object sender, Infragistics.Win.UltraWinTree.CancelableNodeEventArgs e)
        {
            ExpandTreeNode(e.TreeNode);
        }

        private void employeeExplorer_treeNodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // Tree selection refreshes the list only when the change was made by the user and not
            // by code that has set _changingNodes.
            if (!_changingNodes)
                RefreshList();
        }

        private void employeeExplorer_treeRefreshClicked(object sender, EventArgs e)
        {
            if (!_changingNodes)
                RefreshList();
        }

        private void employeeExplorer_treeSearchClicked(object sender, EventArgs e)
        {
            string strFilter = (string)sender;
        }

        private void employeeExplorerToolBar_buttonEditClick(object sender, EventArgs e)
        {
            Program.IncWaitCursor();

            // Each selected employee node is either brought to the front, if a tab with its ID
            // exists, or opened as a new card.
            foreach (UltraTreeNode selectedNode in employeeExplorer.explorerTree.SelectedNodes)
            {
                if (selectedNode == null ||
                    selectedNode.Tag.Equals(TAG_LETTER) ||
                    selectedNode.Tag.Equals(TAG_ROOT))
                    continue;

                int employeeID = Convert.ToInt32(selectedNode.Tag.ToString().Substring(1));

                if (employeeExplorer.ExistTab(Convert.ToString(employeeID)))
                {
                    employeeExplorer.SelectTab(Convert.ToString(employeeID));
                }
                else
                {
                    // Verificamos si no se pueden abrir mas tabs
                    MDIMain frmParent = (MDIMain)ParentForm;
                    // Once the parent MDI form reports its tab limit, the loop stops, and the
                    // remaining selected nodes are not opened.
                    if (frmParent.MaxTabsOpenedReached())
                        break;

                    Orh_Emp_Employee emp;
                    using (new NHSession())
                    {
                        emp = new Orh_Emp_EmployeeDao().Load(employeeID);
                    }

                    CreateEmployeeCard(emp);
                }
            }

            Program.DecWaitCursor();
        }

        private void employeeExplorerToolBar_comboViewsIndexChanged(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            // Index 0 selects status 'A', 1 selects 'H' and 2 selects 'X'; any other index keeps
            // the previous status but still refreshes.
            switch (((ToolStripComboBox)sender).SelectedIndex)
            {
                case 0: _selectedStatus = 'A'; break;
                case 1: _selectedStatus = 'H'; break;
                case 2: _selectedStatus = 'X'; break;
            }
            // The tree is rebuilt before the list so that the list works from the tree for the new
            // status.
            RefreshTree();
            RefreshList();
            Program.DecWaitCursor();
        }

        private void employeeCard_closeEvent(object sender, EventArgs e)
        {
        }

        private void employeeCard_modifiedEvent(object sender, EventArgs e)
        {
        }

        private void employeeExplorer_btnPrintClicked(object sender, EventArgs e)
        {
            // Prints the HTML report currently shown in the explorer's web browser through its
            // print preview dialog.
            employeeExplorer.webBrowser.ShowPrintPreviewDialog();
        }

        private void employeeExplorer_btnEditClicked(object sender, EventArgs e)
        {
            // Recuperamos el registro seleccionado
            UltraTreeNode selectedNode = employeeExplorer.explorerTree.SelectedNodes[0];
            if (selectedNode != null &&
                !selectedNode.Tag.Equals(TAG_LETTER) &&
                !selectedNode.Tag.Equals(TAG_ROOT))
            {
                int employeeID = Convert.ToInt32(selectedNode.Tag.ToString().Substring(1));

                Orh_Emp_Employee emp;
                using (new NHSession())
                {
                    emp = new Orh_Emp_EmployeeDao().Load(employeeID);
                }

                bool bExist = false;
                // The key links the employee to its form through the child form's Tag, e.g. ID 42
                // gives "EmployeeForm-42".
                string strKey = "EmployeeForm-" + emp.ID;

                // Recorremos los tabs abiertos para ver si ya se esta visualizando esta ficha
                MDIMain parentForm = (MDIMain)ParentForm;
                // If a form with the same key is open, its tab is moved right after this form's
                // tab and activated, so no second form is created.
                foreach (Form childForm in ParentForm.MdiChildren)
                {
                    if (childForm.Tag.ToString() == strKey)
                    {
                        Infragistics.Win.UltraWinTabbedMdi.MdiTab existingTab = parentForm.ultraTabbedMdiManager1.TabFromForm(childForm);
                        existingTab.Reposition(parentForm.ultraTabbedMdiManager1.TabFromForm(this),
                            Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                        childForm.Activate();
                        bExist = true;
                        break;
                    }
                }

                // A new form is opened only when none exists and the parent's tab limit has not
                // been reached; otherwise the method returns without opening anything.
                if (!bExist)
                {
                    // Verificamos si no se pueden abrir mas tabs
                    if (parentForm.MaxTabsOpenedReached())
                        return;

                    EmployeeForm frm = new EmployeeForm(emp);
                    frm.MdiParent = ParentForm;
                    frm.WindowState = FormWindowState.Maximized;
                    frm.Text = emp.Surname + ", " + emp.Name;
                    frm.Tag = strKey;
                    frm.Show();

                    // The new tab is placed next to this form's tab, the same way as the tab of a
                    // form that is already open.
                    Infragistics.Win.UltraWinTabbedMdi.MdiTab newTab = parentForm.ultraTabbedMdiManager1.TabFromForm(frm);
                    newTab.Reposition(parentForm.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Next);
                }
            }
        }

        private void employeeExplorer_Resize(object sender, EventArgs e)
        {
        }

        private void employeeExplorer_listRowDoubleClicked(object sender, DoubleClickRowEventArgs e)
        {
            Program.IncWaitCursor();

            UltraGridRow selectedRow = e.Row;
            if(selectedRow.Cells!=null){
                // The ID is read from the cell's display text here, while the selection handler
                // reads the cell's Value.
                int employeeID = Convert.ToInt32(selectedRow.Cells["EmployeeID"].Text);

                Orh_Emp_Employee emp;
                using (new NHSession())
                {
                    emp = new Orh_Emp_EmployeeDao().Load(employeeID);
                }

                // A card is created only when the load returned an employee.
                if (emp != null)
                {
                    CreateEmployeeCard(emp);
                }
            }

            Program.DecWaitCursor();
        }

        private void employeeExplorer_mouseRigthButtonUpGridEvent(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);
                // The mouse point is hit-tested against the grid layout, and GetContext walks up
                // from the element found to the row it belongs to, if any.
                UIElement UIElem = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(p);
                UltraGridRow row = UIElem.GetContext(typeof(UltraGridRow)) as UltraGridRow;

                // The context menu opens only over a row that is already selected, so
                // right-clicking an unselected row shows nothing.
                if (row != null && row.Cells != null && row.Selected){

                    contextMenuStripRigthClick.Show((UltraGrid)sender, p);
                }
            }
        }

        private void explorerToolbar_ToolValueChanged(object sender, Infragistics.Win.UltraWinToolbars.ToolEventArgs e)
        {
            Log.Write("EmployeeStruct.explorerToolbar_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "cmbViews":
                    // The chosen view index is stored for RefreshList and FormatList, which run
                    // once after the tree selection has been cleared.
                    _selectedView = ((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).SelectedIndex;
                    _changingNodes = true;
                    List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                    foreach (UltraTreeNode treeElement in employeeExplorer.explorerTree.SelectedNodes)
                    {
                        // Nodes without a tag are skipped here, and only employee nodes are
                        // deselected, with _changingNodes set so that each deselection does not
                        // refresh the list.
                        if (treeElement.Tag != null && treeElement.Tag.ToString() != TAG_LETTER && treeElement.Tag.ToString() != TAG_ROOT)
                            selectedNodes.Add(treeElement);
                    }
                    foreach (UltraTreeNode treeElement in selectedNodes)
                    {
                        treeElement.Selected = false;
                    }
                    _changingNodes = false;
                    RefreshList();
                    FormatList();
                    break;

                case "tbSearch":
                    // Any change to the search text restarts the next search at the first match.
                    _indexToFind = 0;
                    break;
            }
        }

        private void explorerToolbar_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            Log.Write("EmployeeStruct.explorerToolbar_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "btnNew":
                    using (NHSession session = new NHSession())
                    {
                        // The count of active employees is compared with a maximum that is kept
                        // encrypted in a system option and decrypted before use.
                        int employeeCount = new Orh_Emp_EmployeeDao().CountActiveEmployees();

                        Gen_SystemOption systemOption = new Gen_SystemOptionDao().Load("CALNEREN_MAXEMPLOYEES");
                        string maxValue = RijndaelMethod.Decrypt(systemOption.Value, "YOUR_ENCRYPTION_KEY");

                        // Chequeamos si es una manipulacion del systemOption...
                        int maxConvertedValue;
                        // A decrypted value that does not parse as an integer stops creation with
                        // an error message; returning inside the using block still disposes the
                        // session.
                        if (!Int32.TryParse(maxValue, out maxConvertedValue))
                        {
                            NeoMessage.ShowError(Program.AppName, EmployeeStruct_str_strFraudulentAttempt);
                            return;
                        }

                        // Creation is blocked once the count reaches the maximum, e.g. a maximum
                        // of "50" with 50 active employees shows the message with $1 replaced by
                        // "50".
                        if (employeeCount >= maxConvertedValue)
                        {
                            NeoMessage.ShowInfo(Program.AppName, EmployeeStruct_str_strMaxEmployeesReached.Replace("$1", maxValue));
                            return;
                        }
                    }

                    EmployeeNewForm employeeNewForm = new EmployeeNewForm(ParentForm);
                    // Only a Yes result refreshes this form and activates the newest MDI child,
                    // which is taken to be the last entry in MdiChildren.
                    if (DialogResult.Yes == employeeNewForm.ShowDialog())
                    {
                        RefreshEmployeeStructForm();
                        this.ParentForm.MdiChildren[this.ParentForm.MdiChildren.Length - 1].Activate();
                    }

                    // Whatever the dialog returned, any open child whose tag matches this value is
                    // cast to JobStruct and refreshed.
                    foreach (Form childForm in ParentForm.MdiChildren)
                    {   // JobStruct
                        String tag = childForm.Tag.ToString();
                        if (tag == "N0201")
                        {
                            ((Neo.forms.orh.job.JobStruct)childForm).RefreshForm();
                        }
                    }

                    break;

                case "btnDelete":
                    employeeToolBar_buttonDeleteClick();
                    break;

                case "btnEdit":
                    // The toolbar event arguments are passed on to the edit handler, which does
                    // not use them.
                    employeeExplorerToolBar_buttonEditClick(sender, e);
                    break;

                case "btnChangeStatusA":
                    employeeToolBar_buttonChangeStatusClick('A');
                    break;

                case "btnChangeStatusH":
                    employeeToolBar_buttonChangeStatusClick('H');
                    break;

                case "btnChangeStatusP":
                    break;
                case "btnChangeStatusX":
                    employeeToolBar_buttonChangeStatusClick('X');
                    break;

                case "btnChangeStatusY":
                    employeeToolBar_buttonChangeStatusClick('Y');
                    break;

                case "btnProfessionalMail":
                    employeeToolBar_buttonSendMailClick("PROFESSIONAL");
                    break;

                case "btnPersonalMail":
                    employeeToolBar_buttonSendMailClick("PERSONAL");
                    break;

                case "btnSearch":
                    employeeToolBar_buttonSearchClick();
                    break;

            }
        }

        private void employeeToolBar_buttonSearchClick()
        {
            // The search text is lower-cased and trimmed; empty text shows a message before the
            // wait cursor is raised, so no DecWaitCursor is needed on that path.
            string textoBuscar = ((TextBoxTool)explorerToolbar.Tools["tbSearch"]).Text.ToLower().Trim();
            if (textoBuscar == "")
            {
                NeoMessage.ShowInfo(Program.AppName, EmployeeStruct_str_strEnterTextToSearch);
                return;
            }

            Program.IncWaitCursor();

            List<Orh_Emp_Employee> employees;
            using (new NHSession())
            {
                // The search is limited to the status chosen in the views combo.
                employees = new Orh_Emp_EmployeeDao().SearchEmployees(textoBuscar, _selectedStatus);
            }

            // Validamos Si al buscar el ultimo elemento y deseamos volver a busccar
            if (employees.Count > 0 && _indexToFind > employees.Count - 1)// Si es mas grande que el elemto que buscamos
            {
                NeoMessage.ShowInfo(Program.AppName, EmployeeStruct_str_strNoMoreMatchesFound);
                _indexToFind = 0;
                Program.DecWaitCursor();
                return;
            }

            // No match also resets the index; both early returns lower the wait cursor themselves.
            if (employees.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, EmployeeStruct_str_strNoMatchesFound);
                _indexToFind = 0;
                Program.DecWaitCursor();
                return;
            }

            if (employees.Count > 0)
            {
                // _indexToFind is within range here because of the check above.
                Orh_Emp_Employee employee = employees[_indexToFind];

                SelectedNodesCollection selectedRow = employeeExplorer.explorerTree.SelectedNodes;
                List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
                foreach (UltraTreeNode treeElement in selectedRow)
                {
                    selectedNodes.Add(treeElement);
                }
                foreach (UltraTreeNode treeElement in selectedNodes)
                {
                    // The flag is set before each deselection and cleared once afterwards, so none
                    // of these changes refresh the list.
                    _changingNodes = true;
                    treeElement.Selected = false;
                }
                _changingNodes = false;
                // The first character of the surname is upper-cased to match the letter node to
                // search under.
                LocateEmployeeInTree(employee.Surname[0].ToString().ToLower().ToUpper(), employee.ID);  

                // The report, the disabled views combo and the enabled item actions are applied
                // only when LocateEmployeeInTree actually selected a node.
                if (employeeExplorer.explorerTree.SelectedNodes.Count > 0)
                {
                    employeeExplorer.explorerTree.SelectedNodes[0].BringIntoView();

                    explorerToolbar.Tools["cmbViews"].SharedProps.Enabled = false;
                    employeeExplorer.SelectReportTab();
                    int employeeID = Convert.ToInt32(employeeExplorer.explorerTree.SelectedNodes[0].Tag.ToString().Substring(1));
                    BuildHTMLReport(employeeID);

                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                }
                
                // The index moves forward even if the employee was not found in the tree, so the
                // next search goes on to the following match.
                _indexToFind++;
            }         
            Program.DecWaitCursor();
        }
    }
}
