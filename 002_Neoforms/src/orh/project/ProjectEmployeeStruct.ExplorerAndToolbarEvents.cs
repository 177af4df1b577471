/*
 * Handles the events of an employee explorer form that holds a tree of employees, a grid list,
 * report browsers and a toolbar, all inside an MDI parent. Toolbar clicks are sent by tool key to
 * handlers that open new or existing employee forms, change status, delete, mail or search.
 * Changing the view sets the shared _selectedStatus letter, reconfigures the toolbar buttons and
 * rebuilds the tree and list in that order. Employee forms are MDI children tagged
 * "ProjectEmployeeForm-" plus the employee ID, so a later request finds and reuses an open form
 * instead of opening a second one. _indexToFind pages search results across presses, and
 * _changingNodes marks selection changes the code makes itself.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using NeoUtils;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Neo.forms.application;
using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;

namespace Neo.forms.orh.project
{
    public partial class ProjectEmployeeStruct : Form
    {
		#region Eventos

		#region Eventos trabajadores(employee)
        /// <summary>
        /// Aprieta botón de editar en la barra de herramientas de la explorador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorerToolBar_buttonEditClick(object sender, EventArgs e)
        {
            // The wait-cursor increment here pairs with the decrement after the loop, and the loop
            // is left with break rather than return, so the decrement still runs when the tab
            // limit stops it.
            Log.Write("ProjectEmployeeStruct.employeeExplorerToolBar_buttonEditClick", Log.DEBUG);
            Program.IncWaitCursor();

            int employeeId;
            // Each selected node is handled in turn, so one click can open several employees.
            // Letter-group and root nodes are skipped because their tags are the TAG_LETTER and
            // TAG_ROOT markers, not employee keys.
            foreach (UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
            {
                if (node != null && !node.Tag.Equals(TAG_LETTER) && !node.Tag.Equals(TAG_ROOT))
                {
                    // The employee key is the tag text from index 3 onward, so the first three
                    // characters are a prefix. A tag made of three prefix characters followed by
                    // 42 gives ID 42.
                    employeeId = Convert.ToInt32(node.Tag.ToString().Substring(3));
                    // A tab already named after this ID is brought forward instead of loading the
                    // employee again.
                    if (employeeExplorer.ExistTab(Convert.ToString(employeeId)))
                    {
                        employeeExplorer.SelectTab(Convert.ToString(employeeId));
                    }
                    else
                    {
                        MDIMain vPadre = (MDIMain)ParentForm;
                        // Once the parent reports its tab limit, break abandons this node and
                        // every later selected node, while tabs opened earlier in this loop stay
                        // open.
                        if (vPadre.MaxTabsOpenedReached())
                            break;

                        Orh_Emp_Employee employee;
                        // The load runs inside an NHSession scope that is disposed before the card
                        // is built, so CreateEmployeeCard receives an object that is already
                        // loaded.
                        using (new NHSession())
                        {
                            employee = new Orh_Emp_EmployeeDao().Load(employeeId);
                        }
                        CreateEmployeeCard(employee);
                    }
                }
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Cambio de vista
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorerToolBar_comboViewsIndexChanged(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.employeeExplorerToolBar_comboViewsIndexChanged", Log.DEBUG);
            Program.IncWaitCursor();

            // Indices 0, 1 and 2 select statuses A, H and X. Any other index leaves
            // _selectedStatus at its previous value, and the tree and list are still refreshed
            // with that value.
            switch (((ToolStripComboBox)sender).SelectedIndex)
            {
                case 0:
                    _selectedStatus = 'A';
                    break;
                case 1:
                    _selectedStatus = 'H';
                    break;
                case 2:
                    _selectedStatus = 'X';
                    break;
            }
            // The tree is rebuilt before the first root is expanded and before the list is
            // refreshed, so both steps act on nodes for the new status.
            RefreshTree();
            //Expandimos el primer nodo
            if (employeeExplorer.explorerTree.RootNodes.Count > 0)
            {
                ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);
            }
            //Actualizamos la lista
            RefreshList();
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Evento de cierre desde la ficha del trabajador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeCard_closeEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Evento que indica que la ficha ha cambiado
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeCard_modifiedEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// El humano ha presionado en el botón de imprimir de la explorador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorer_btnPrintClicked(object sender, EventArgs e)
        {
            // Prints through the explorer browser's print preview, so the output is whatever
            // report page is currently loaded in that browser.
            employeeExplorer.webBrowser.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// El humano ha presionado en el boton Edicion de la barra de herramientas de la explorador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorer_btnEditClicked(object sender, EventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.employeeExplorer_btnEditClicked", Log.DEBUG);
            // Only the first selected node is used; unlike the toolbar edit handler, any further
            // selected nodes are ignored.
            UltraTreeNode node = employeeExplorer.explorerTree.SelectedNodes[0];

            if (node != null && !node.Tag.Equals(TAG_LETTER) && !node.Tag.Equals(TAG_ROOT))
            {
                int employeeId = Convert.ToInt32(node.Tag.ToString().Substring(3));
                Orh_Emp_Employee employee;
                using (new NHSession())
                {
					employee = new Orh_Emp_EmployeeDao().Load(employeeId);
                }
                bool encontrado = false;
                // This tag identifies the employee's form among the MDI children. New forms below
                // get the same tag, so a later click finds them.
                string vName = "ProjectEmployeeForm-" + employee.ID;
                MDIMain vPadre = (MDIMain)ParentForm;

                // If a child with this tag is open, its tab is moved directly to the right of this
                // explorer's tab and activated, and the loop stops without creating a second form.
                foreach (Form child in this.ParentForm.MdiChildren)
                {
                    if (child.Tag.ToString() == vName)
                    {
                        MdiTab tabporInsertar = vPadre.ultraTabbedMdiManager1.TabFromForm(child);
                        tabporInsertar.Reposition(vPadre.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                        child.Activate();
                        encontrado = true;
                        break;
                    }
                }

                if (!encontrado)
                {
                    // The tab limit is checked only when a new form would be opened; reusing an
                    // open form is allowed even at the limit.
                    if (vPadre.MaxTabsOpenedReached())
                        return;

                    ProjectEmployeeForm employeeCard;
                    employeeCard = new ProjectEmployeeForm(employee);
                    employeeCard.MdiParent = this.ParentForm;
                    // The new form opens maximized, titled with the surname, a comma and a space,
                    // then the name.
                    employeeCard.WindowState = FormWindowState.Maximized;
                    employeeCard.Text = employee.Surname + ", " + employee.Name;
                    employeeCard.Tag = vName;
                    employeeCard.Show();
                    // Like a reused form, the new tab is placed directly to the right of the
                    // explorer's tab.
                    MdiTab tabporInsertar = vPadre.ultraTabbedMdiManager1.TabFromForm(employeeCard);
                    tabporInsertar.Reposition(vPadre.ultraTabbedMdiManager1.TabFromForm(this), MdiTabPosition.Right);
                }
            }
        }

        /// <summary>
        /// El humano ha presionado en el botón de imprimir del informe de la explorador
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorer_btnPrintReport2Clicked(object sender, EventArgs e)
        {
            // Gives the second report browser its own print preview, separate from the first
            // report's.
            employeeExplorer.webBrowserReport2.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// El humano ha modificado el tamaño de la form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void employeeExplorer_Resize(object sender, EventArgs e)
        {
        }

        private void employeeExplorer_listRowDoubleClicked(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.employeeExplorer_listRowDoubleClicked", Log.DEBUG);
            Program.IncWaitCursor();

            // The ID comes from the text of the row's EmployeeID cell, so that column must hold
            // integer text. The card is opened only when the load returns an employee.
            UltraGridRow row = e.Row;
            if (row.Cells != null)
            {
                // Buscamos el trabajador seleccionado en el listView
                int employeeId = Convert.ToInt32(row.Cells["EmployeeID"].Text);
                Orh_Emp_Employee employee;
                using (new NHSession())
                {
                    employee = new Orh_Emp_EmployeeDao().Load(employeeId);
                }
                if (employee != null)
                {
                    CreateEmployeeCard(employee);
                }
            }

            Program.DecWaitCursor();
        }

        private void employeeExplorer_mouseRigthButtonUpGridEvent(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point point = new Point(e.X, e.Y);
                // Hit-tests the grid's root UI element at the mouse point and walks up to the
                // enclosing row. A point over a header or empty space yields null.
                UltraGridRow row = ((UIElement)((UltraGrid)sender).DisplayLayout.UIElement).ElementFromPoint(point).GetContext(typeof(UltraGridRow)) as UltraGridRow;
                // The menu appears only when the right-click lands on a row that is already
                // selected. Right-clicking an unselected row does nothing and leaves the selection
                // as it is.
                if (row != null && row.Cells != null && row.Selected)
                {
                    contextMenuStripRigthClick.Show((UltraGrid)sender, point);
                }
            }
        }

        /// <summary>
        /// Cerramos la pestaña, desseleccionamos i volvemos a seleccionar el tab por defecto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EmployeeStruct_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clearing and then setting the root's Selected flag changes its selection twice. The
            // root ends up selected even if it already was, and any selection-change handling runs
            // again for it.
            employeeExplorer.explorerTree.RootNodes[0].Selected = false;
            employeeExplorer.explorerTree.RootNodes[0].Selected = true;
        }

        private void EmployeeStruct_Load(object sender, EventArgs e)
        {
        }

        private void employeeExplorer_gridViewEvent(object sender, EventArgs e)
        {
            // A view request from the grid follows the same path as the context menu's edit item,
            // with null sender and arguments.
            this.contextMenuBtnEdit_Click(null, null);
        }

		#endregion Eventos trabajadores(employee)

        private void explorerToolbar_ToolValueChanged(object sender, ToolEventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.explorerToolbar_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                case "cmbViews":
                    //Desseleccionamos la fila para poder mostrar datos de funcionarios
                    if (employeeExplorer.explorerGrid.Grid.ActiveRow != null)
                    {
                        employeeExplorer.explorerGrid.Grid.ActiveRow.Selected = false;
                    }
                    // The combo value is stored in _selectedView as an integer; the switch below
                    // turns it into a status letter.
                    _selectedView = Convert.ToInt32(((ComboBoxTool)explorerToolbar.Tools["cmbViews"]).Value);
                    // Selected employee nodes are copied into a list first and deselected
                    // afterwards, so the loop never changes the SelectedNodes collection it is
                    // iterating. _changingNodes is true only for that span, which marks the
                    // deselection as made by code. Letter and root nodes stay selected.
                    _changingNodes = true;
                    List<UltraTreeNode> nodes = new List<UltraTreeNode>();
                    foreach (UltraTreeNode node in employeeExplorer.explorerTree.SelectedNodes)
                    {
                        if (node.Tag != null && node.Tag.ToString() != TAG_LETTER && node.Tag.ToString() != TAG_ROOT)
                        {
                            nodes.Add(node);
                        }
                    }
                    foreach (UltraTreeNode node in nodes)
                    {
                        node.Selected = false;
                    }
                    _changingNodes = false;

                    // Values 0 to 5 map to A, H, X, Y, P and Z. Any other value keeps the previous
                    // status, and the chain below applies that status's toolbar layout again.
                    switch (_selectedView)
                    {
                        case 0:
                            _selectedStatus = 'A';
                            break;
                        case 1:
                            _selectedStatus = 'H';
                            break;
                        case 2:
                            _selectedStatus = 'X';
                            break;
                        case 3:
                            _selectedStatus = 'Y';
                            break;
                        case 4:
                            _selectedStatus = 'P';
                            break;
                        case 5:
                            _selectedStatus = 'Z';
                            break;
                    }
                    // Iniciamos herramientas dependiendo del status
                    if (_selectedStatus == 'A')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                    }
                    else if (_selectedStatus == 'H')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    }
                    else if (_selectedStatus == 'P')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    }
                    else if (_selectedStatus == 'X')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                    }
                    else if (_selectedStatus == 'Y')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    }
                    else if (_selectedStatus == 'Z')
                    {
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusP"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusX"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusY"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnDelete"].SharedProps.Visible = true;
                        explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    }

                    // The tree is rebuilt first, then the first root is expanded and selected,
                    // then the list is refreshed and formatted. This leaves the new view with its
                    // root selected.
                    RefreshTree();
                    //Expandimos el primer nodo
                    if (employeeExplorer.explorerTree.RootNodes.Count > 0)
                    {
                        ExpandTreeNode(employeeExplorer.explorerTree.RootNodes[0]);
                        employeeExplorer.explorerTree.RootNodes[0].Expanded = true;
                        employeeExplorer.explorerTree.RootNodes[0].Selected = true;
                    }
                    //Actualizamos la lista
                    RefreshList();
                    //Aplicamos formato
                    FormatList();
                    break;
                case "tbSearch":
                    // Editing the search text resets the match position, so the next search starts
                    // at the first match again.
                    _indexToFind = 0;
                    break;
            }
        }

        /// <summary>
        /// Evento de pulsación de una herramienta de la barra de herramientas
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void explorerToolbar_ToolClick(object sender, ToolClickEventArgs e)
        {
            Log.Write("ProjectEmployeeStruct.explorerToolbar_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            bool encontrado;
            switch (e.Tool.Key)
            {
                // New-employee forms are found by window title, not by tag, because every new form
                // of all three kinds gets the tag "ProjectEmployeeForm-0". This allows one open
                // form of each kind at a time.
                case "btnNew":
                    encontrado = false;
                    foreach (Form child in this.ParentForm.MdiChildren)
                    {
                        // The loop does not stop at the first match; a match only sets encontrado
                        // and shows the message.
                        if (child.Text == ProjectEmployeeStruct_lbl_lblNewEmployee)
                        {
                            NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNewEmployeeFormAlreadyOpened);
                            encontrado = true;
                        }
                    }
                    if (!encontrado)
                    {
                        // The plain new employee is passed on without a status set here; the
                        // active and external variants below preset 'A' and 'X'.
                        Orh_Emp_Employee employee = new Orh_Emp_Employee();
                        ProjectEmployeeForm employeeCard = new ProjectEmployeeForm(employee);
                        employeeCard.MdiParent = this.ParentForm;
                        employeeCard.Text = ProjectEmployeeStruct_lbl_lblNewEmployee;
                        employeeCard.Tag = "ProjectEmployeeForm-0";
                        employeeCard.Show();
                    }
                    break;

                case "btnNewActiveEmployee":
                    encontrado = false;
                    foreach (Form child in this.ParentForm.MdiChildren)
                    {
                        if (child.Text == ProjectEmployeeStruct_lbl_lblNewActiveEmployee)
                        {
                            NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNewEmployeeActiveFormAlreadyOpened);
                            encontrado = true;
                        }
                    }
                    if (!encontrado)
                    {
                        Orh_Emp_Employee employee = new Orh_Emp_Employee();
                        // Presets status 'A' before the form is built, so the form opens with the
                        // employee already in that status.
                        employee.Status = 'A';
                        ProjectEmployeeForm employeeCard = new ProjectEmployeeForm(employee);
                        employeeCard.MdiParent = this.ParentForm;
                        employeeCard.Text = ProjectEmployeeStruct_lbl_lblNewActiveEmployee;
                        employeeCard.Tag = "ProjectEmployeeForm-0";
                        employeeCard.Show();
                    }

                    break;

                case "btnNewExternalEmployee":
                    encontrado = false;
                    foreach (Form child in this.ParentForm.MdiChildren)
                    {
                        if (child.Text == ProjectEmployeeStruct_lbl_lblNewExternalEmployee)
                        {
                            NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNewEmployeeExternalFormAlreadyOpened);
                            encontrado = true;
                        }
                    }
                    if (!encontrado)
                    {
                        Orh_Emp_Employee employee = new Orh_Emp_Employee();
                        // Presets status 'X' before the form is built, in the same way the active
                        // variant presets 'A'.
                        employee.Status = 'X';
                        ProjectEmployeeForm employeeCard = new ProjectEmployeeForm(employee);
                        employeeCard.MdiParent = this.ParentForm;
                        employeeCard.Text = ProjectEmployeeStruct_lbl_lblNewExternalEmployee;
                        employeeCard.Tag = "ProjectEmployeeForm-0";
                        employeeCard.Show();
                    }
                    break;

                case "btnDelete":
                    employeeToolBar_buttonDeleteClick();
                    break;
                case "btnEdit":
                    // Reuses the explorer toolbar edit handler and passes the tool click arguments
                    // as plain EventArgs, so every selected employee node is opened.
                    employeeExplorerToolBar_buttonEditClick(sender, e);
                    break;
                case "btnChangeStatusA":
                    // Each change-status button passes the letter that matches its key suffix, so
                    // the status letters here line up with the view mapping above.
                    employeeToolBar_buttonChangeStatusClick('A');
                    break;
                case "btnChangeStatusH":
                    employeeToolBar_buttonChangeStatusClick('H');
                    break;
                case "btnChangeStatusP":
                    employeeToolBar_buttonChangeStatusClick('P');
                    break;
                case "btnChangeStatusX":
                    employeeToolBar_buttonChangeStatusClick('X');
                    break;
                case "btnChangeStatusY":
                    employeeToolBar_buttonChangeStatusClick('Y');
                    break;
                case "btnSendMail":
                    employeeToolBar_buttonSendMailClick();
                    break;
                case "btnSearch":
                    employeeToolBar_buttonSearchClick();
                    break;
                case "btnNotifyNewUser":
                    employeeToolBar_buttonNotifyNewUser();
                    break;
            }
        }

        private void employeeToolBar_buttonSearchClick()
        {
            Log.Write("ProjectEmployeeStruct.employeeToolBar_buttonSearchClick", Log.DEBUG);

            // The search text is lowercased and trimmed. Blank or whitespace-only text shows a
            // prompt and returns before the wait cursor is raised, so no decrement is needed on
            // that path.
            string textToFind = ((TextBoxTool)explorerToolbar.Tools["tbSearch"]).Text.ToLower().Trim();
            if (textToFind == "")
            {
                NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strEnterTextToSearch);
                return;
            }
            Program.IncWaitCursor();

            List<Orh_Emp_Employee> employees;
            using (new NHSession())
            {
                // The query runs again on every press and is limited to the current
                // _selectedStatus, so only employees in the current view's status are matched.
                employees = new Orh_Emp_EmployeeDao().SearchEmployeesProjectsSYREREN(textToFind, _selectedStatus);
            }
            // _indexToFind steps through the matches one per press. With 3 matches, presses use
            // indices 0, 1 and 2. The fourth press finds 3 past the last index 2, reports no more
            // matches and resets to 0, so the next press starts over.
            if (employees.Count > 0 && _indexToFind > employees.Count - 1)
            {
                NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNoMoreMatchesFound);
                _indexToFind = 0;
                Program.DecWaitCursor();
                return;
            }
            // With no matches the position is also reset, and the wait cursor is lowered before
            // returning, as on the path above.
            if (employees.Count == 0)
            {
                NeoMessage.ShowInfo(Program.AppName, ProjectEmployeeStruct_str_strNoMatchesFound);
                _indexToFind = 0;
                Program.DecWaitCursor();
                return;
            }
            if (employees.Count > 0)
            {
                // Takes the match at the current page position; the checks above guarantee the
                // index is within the list.
                Orh_Emp_Employee employee = employees[_indexToFind];
                //Primero deseleccionamos todo
                SelectedNodesCollection nodes = employeeExplorer.explorerTree.SelectedNodes;
                _changingNodes = true;
                List<UltraTreeNode> toDeselect = new List<UltraTreeNode>();
                foreach (UltraTreeNode node in nodes)
                {
                    toDeselect.Add(node);
                }
                foreach (UltraTreeNode node in toDeselect)
                {
                    node.Selected = false;
                }
                _changingNodes = false;

                //Ocupamos los nodos hijos del padre
                LocateEmployeeInTree(employee.Surname[0].ToString().ToLower().ToUpper(), employee.ID);

                // If no node ends up selected, no report is built and btnItemActions is left as it
                // was, but _indexToFind still advances.
                if (employeeExplorer.explorerTree.SelectedNodes.Count > 0)
                {
                    employeeExplorer.explorerTree.SelectedNodes[0].BringIntoView();
                    // The ID is parsed from the node tag past the three-character prefix, the same
                    // way the edit handlers do it.
                    int employeeID = Convert.ToInt32(employeeExplorer.explorerTree.SelectedNodes[0].Tag.ToString().Substring(3));
                    // For one specific Program.CompanyName value, both report tabs are shown and
                    // both reports are built. Otherwise only the first report tab is selected and
                    // built.
                    if (Program.CompanyName == "SYREREN")
                    {
                        employeeExplorer.TabRightStyle = UltraTabControlStyle.Default;
                        employeeExplorer.ShowBothReportTabs();
                        BuildHTMLReport(employeeID);
                        BuildHTMLReport2(employeeID);
                    }
                    else
                    {
                        employeeExplorer.SelectReportTab();
                        BuildHTMLReport(employeeID);
                    }

                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                }
                // Advances to the next match, so the next press shows the following employee.
                _indexToFind++;
            }
            Program.DecWaitCursor();
        }

        private void AddRecursive(TreeNodesCollection nodes)
        {
            // Appends the nodes of the given collection to _nodesList depth first, each parent
            // before its children. A root with children A and B, where A has child A1, is added as
            // root, A, A1, B. It only appends, so a second call without clearing adds every node
            // again.
            foreach (UltraTreeNode node in nodes)
            {
                _nodesList.Add(node);
                AddRecursive(node.Nodes);
            }
        }

        private void tbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter, which runs the same search as btnSearch; each Enter moves on
            // to the next match.
            if (e.KeyValue == 13)
            {
                employeeToolBar_buttonSearchClick();
            }
        }

		#endregion Eventos
    }
}
