/*
 * Builds and drives the project explorer tree of the project structure form, and handles the
 * explorer panel's buttons and embedded browser pages. Each Load...Tree method clears the tree and
 * adds one bold root node for a state group, with a project count taken from
 * GetNumberProjectsState. It then adds area and project nodes from the shared _listAreas and
 * _listProy lists, and hands the root's child collection to a state-specific loader for jobs,
 * sub-projects and tasks. Each node stores "id|kind" in Key and "id|state" in Tag. The event
 * handlers read that Tag to find the selected project, open or reuse its Gantt tab, toggle
 * participant labels, and attach click handlers to HTML elements after each browser page finishes
 * loading.
 */
using System;
using System.Windows.Forms;
using ILOG.Views;
using ILOG.Views.Gantt;
using ILOG.Views.Gantt.Data;
using IntegraDBAccess.Core;
using JallaRa;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;
using NeoUtils;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using integradbaccess.Domain;

namespace Neo.forms.orh.project
{
	public partial class projectStruct : System.Windows.Forms.Form
	{
        #region events

        private void neoUltraExplorer1_btnExpandGanttClicked(object sender, EventArgs e)
        {
            // Opens the Gantt chart for the project behind the selected tree node, or brings its
            // tab forward if a Gantt form for that project is already open; it uses only the first
            // selected node.
            UltraTreeNode actionsNode;
            string[] keys;
            int projectId;
            Prj_ActionPlanItem project;
    
            //Recojo el nodo que esta seleccionado en el arbol
            actionsNode = this.neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

            //Cojo el Id o key del view actual
            keys = actionsNode.Tag.ToString().Split('|');
            // The node Tag has the form "id|state", so the part before the pipe is the numeric id;
            // for example, Tag "42|E" gives projectId 42.
            projectId = Convert.ToInt32(keys[0]);
            
            // The lookup runs inside an NHSession using block, so the session is disposed as soon
            // as the depending project has been resolved.
            using (var ses = new NHSession())
            {
                // DependingProject maps the node id to the project whose Gantt should be shown;
                // when it returns null, no window is opened or activated.
                project = new Prj_ActionPlanItemDao().DependingProject(projectId);
            }

            //Abro el form que contiene el diagrama gancht.
            if (project != null)
            {
                // Despite its name, this flag is set to true when an existing Gantt tab is found,
                // and creation happens only while it is still false.
                var canCreateIt = false;
                // The tab key links a Gantt window to its project; new Gantt forms get the same
                // string as their Tag, so this search can find them later.
                var tabKey = "GanttForm-" + project.ID;

                // POSICIONO AL LADO DEL ACTUAL
                var parentForm = (Neo.forms.application.MDIMain)this.ParentForm;
                //Si la ventana ya est? abierta no volvemos a crearla
                foreach (Form child in this.ParentForm.MdiChildren)
                {
                    // MDI children are matched by their Tag string, so any child whose Tag equals
                    // "GanttForm-" plus the project ID counts as the Gantt for this project.
                    if (child.Tag.ToString() == tabKey)
                    {
                        // The tabbed MDI manager owns the tab positions; the found tab is moved to
                        // sit immediately after this form's tab.
                        var tab = parentForm.ultraTabbedMdiManager1.TabFromForm(child);
                        tab.Reposition(parentForm.ultraTabbedMdiManager1.TabFromForm(this),
                                       MdiTabPosition.Next);
                        child.Activate();
                        // Setting the flag and breaking stops the search at the first match and
                        // prevents a second Gantt form for the same project.
                        canCreateIt = true;
                        break;
                    }
                }

                //Si la ventana no est? creada, la creamos y abrimos.
                if (!canCreateIt)
                {
                    //Si tenemos demasiados tabs abiertos no podemos crear este y nos vamos.
                    if (parentForm.MaxTabsOpenedReached()) return;

                    // The new Gantt form receives the form's shared _ganttModel together with the
                    // resolved project.
                    var gantChartForm = new GanttChartForm(_ganttModel, project);
                    // MdiParent has to be set before Show so that the form opens as a tab of the
                    // main window rather than as a separate top-level window.
                    gantChartForm.MdiParent = ParentForm;
                    // Gives the form the same "GanttForm-" + ID tag that the search above looks
                    // for, so a later click reuses this window.
                    gantChartForm.Tag = "GanttForm-" + project.ID;

                    gantChartForm.Show();
                    // ZoomToFit is called after Show, once the form has been displayed.
                    gantChartForm.ZoomToFit();
                }
            }
        }

        /// <summary>
        /// Prints the Gantt diagram in two steps: first the page setup dialog, then the print
        /// preview.
        /// </summary>
        private void neoUltraExplorer1_btnPrintGanttClicked(object sender, EventArgs e)
        {
            // If the user cancels or closes page setup, the preview is skipped entirely.
            if (PageSetup() == DialogResult.OK)
            {
                PrintPreview();
            }
        }

        /// <summary>
        /// Toggles whether participant text is shown on the Gantt activity bars and keeps the
        /// button caption in step with the new state.
        /// </summary>
        void neoUltraExplorer1_btnParticipantsClicked(object sender, EventArgs e)
        {
            // The flag is flipped first, and both blocks below read the new value.
            _showParticipantsInGantt = !_showParticipantsInGantt;
            if (_showParticipantsInGantt)
            {
                // When participants are shown, the button offers the opposite action, which is to
                // hide them, and the reverse applies in the else branch.
                neoUltraExplorerProject1.btnParticipants.Text = this.projectStruct_lbl_lblHideParticipants;
            }
            else
            {
                neoUltraExplorerProject1.btnParticipants.Text = this.projectStruct_lbl_lblShowParticipants;
            }
            
            //Acutalizamos los objetos del gantt.
            if (_showParticipantsInGantt)
            {
                // Only bar styles at index 0 and 2 get the right-hand text; any other style is
                // left unchanged.
                neoUltraExplorerProject1.GanttActivityBarStyles[0].RightText.Value = "Reservations";
                neoUltraExplorerProject1.GanttActivityBarStyles[2].RightText.Value = "Reservations";
            }
            else
            {
                // Clearing RightText to an empty string removes the participant text from those
                // two bar styles.
                neoUltraExplorerProject1.GanttActivityBarStyles[0].RightText.Value = "";
                neoUltraExplorerProject1.GanttActivityBarStyles[2].RightText.Value = "";
            }
        }

        private void neoUltraExplorerProject1_btnEditClicked(object sender, EventArgs e)
        {
            // Forwards the explorer's edit button to the same handler that the toolbar's edit
            // button uses.
            this.ultraToolbarsManager1_buttonEditClick();
        }

        private void neoUltraExplorerProject1_btnPrintClicked_1(object sender, EventArgs e)
        {
            // Prints the explorer's main web browser through its built-in print preview dialog.
            neoUltraExplorerProject1.webBrowser.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Runs each time the work-time page finishes loading; the handlers must be attached again
        /// because a reload replaces every HTML element.
        /// </summary>
        private void neoUltraExplorerProject1_browserWorkTimeDocumentCompleted(object sender, EventArgs e)
        {
            // Looks up the details button by its id in the document's All collection; a page
            // without that element simply skips this handler.
            HtmlElement element = neoUltraExplorerProject1.webBrowserWorkTime.Document.All["btnWorkTimeDetails"];
            if (element != null)
            {
                // AttachEventHandler adds the handler to the page's onclick event for this
                // element.
                element.AttachEventHandler("onclick", Click_Button_WorkTimeDetails);
            }

            // Every anchor on the page gets the employee-details handler, whatever the link points
            // to.
            HtmlElementCollection elements = neoUltraExplorerProject1.webBrowserWorkTime.Document.GetElementsByTagName("a");
            foreach (HtmlElement elem in elements)
            {
                elem.AttachEventHandler("onclick", Click_Link_WorkTimeEmployeeDetails);
            }
        }

        /// <summary>
        /// Does the same wiring as the work-time page, but for the actions page and its own details
        /// button and link handlers.
        /// </summary>
        private void neoUltraExplorerProject1_browserActionsDocumentCompleted(object sender, EventArgs e)
        {
            HtmlElement element = neoUltraExplorerProject1.webBrowserActions.Document.All["btnActionDetails"];
            if (element != null)
            {
                // The handler is attached only when the page contains an element with id
                // btnActionDetails.
                element.AttachEventHandler("onclick", Click_Button_ActionsDetails);
            }

            HtmlElementCollection elements = neoUltraExplorerProject1.webBrowserActions.Document.GetElementsByTagName("a");
            foreach (HtmlElement elem in elements)
            {
                // Every anchor on the actions page receives the actions employee-details handler.
                elem.AttachEventHandler("onclick", Click_Link_ActionsEmployeeDetails);
            }
        }
		#endregion

		#region M?todos
 		
		#region Actualizador de estados
		/// <summary>
		/// Recursively rewrites the state part of every node's Tag in the collection and in all its
		/// descendants, while keeping the id; a null collection returns without changes.
		/// </summary>
		private void changeStateNodes(TreeNodesCollection nodos, char state)
		{
			bool caller=false;

			if (nodos != null)
			{
				foreach (UltraTreeNode nodo in nodos)
				{
					// Keeps only the id before the pipe, so a Tag of "42|P" with state 'E' becomes
					// "42|E".
					string IdProyecto = nodo.Tag.ToString().Split('|')[0];
					nodo.Tag = IdProyecto + "|" + state;
					caller = true;

					if (caller)
						changeStateNodes(nodo.Nodes, state);
				}
			}
		}
		#endregion Fin Actualizador de estados

		/// <summary>
		/// Fills the view-type combo with five entries keyed 'P', 'E', 'C', 'H' and 'X', selects
		/// one, and disables the editing and move buttons until something is selected.
		/// </summary>
		private void LoadViewsList()
		{
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).ValueList.ValueListItems.Add('P', projectStruct_cmb_comboList_planing);
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).ValueList.ValueListItems.Add('E', projectStruct_cmb_comboList_execution);
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).ValueList.ValueListItems.Add('C', projectStruct_cmb_comboList_closing);
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).ValueList.ValueListItems.Add('H', this.projectStruct_cmb_comboList_historic);
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).ValueList.ValueListItems.Add('X', this.projectStruct_cmb_comboList_canceled);
			((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).SelectedIndex = 1;
            // These five toolbar buttons start disabled, so no edit, move or cancel action is
            // possible before a node has been chosen.
            ultraToolbarsManager1.Tools["btnCancel"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnMoveLeft"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnMoveRight"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnEdit"].SharedProps.Enabled = false;
            ultraToolbarsManager1.Tools["btnEditTask"].SharedProps.Enabled = false;
		}

        /// <summary>
        /// Builds the tree for projects in state 'E': a counted root, root areas, top-level
        /// projects, and then their jobs, sub-projects and tasks.
        /// </summary>
        public void LoadActiveProjectsTree()
        {
            bool activeTask=false;
            int NumProject = 0;

            // The root's count comes from GetNumberProjectsState, not from the number of nodes
            // added below it.
            NumProject = GetNumberProjectsState('E');

            //Vaciamos el arbol
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Clear();
        
            UltraTreeNode nodeTotal = new UltraTreeNode();
            // The root's Key uses id 0 with kind 'R', while its Tag carries the state 'E' that
            // this view represents.
            nodeTotal.Key = "0|" + 'R';
            nodeTotal.Tag = "0|" + 'E';
            nodeTotal.Text = this.projectStruct_RootNodeExecution + " (" + Convert.ToString(NumProject) + ")";
            nodeTotal.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            nodeTotal.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
            nodeTotal.Override.NodeSpacingBefore = 2;
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Add(nodeTotal);
            nodeTotal.Expanded = true;
            nodeTotal.Selected = true;

            //Cargamos nodos areas raiz
            foreach (Prj_ActionPlanArea area in _listAreas)
            {
                // Root areas appear when they have no parent and their status is either unset or
                // 'E'; the comparison is done on integer codes through Convert.ToInt32.
                if ((area.ParentArea == null) && ((area.Status == null) || (Convert.ToInt32(area.Status) == Convert.ToInt32('E'))))
                {
                    // Area nodes are keyed "areaId|A" and tagged with the view state, so Tag
                    // splitting elsewhere yields the area id.
                    UltraTreeNode node = new UltraTreeNode();
                    node.Key = area.ID + "|" + 'A';
                    node.Tag = area.ID + "|" + 'E';
                    node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    node.Text = " " + area.Name;
                    nodeTotal.Nodes.Add(node);
                }
            }

            //Cargamos los proyectos raiz.
            foreach (Prj_ActionPlanItem proy in _listProy)
            {
                //Si no pertenece a un area
                if (proy.Area == null)
                {
                    // A project without an area is placed at the root only if it is in state 'E'
                    // and has no parent project.
                    if ((proy.State == 'E') && (proy.Parent == null))
                    {
                        // Project nodes are keyed "projectId|Y", and their Code and Name are
                        // joined with a space for display.
                        UltraTreeNode node = new UltraTreeNode();
                        node.Key = proy.ID + "|" + 'Y';
                        node.Tag = proy.ID + "|" + 'E';
                        node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                        node.Text = proy.Code + " " + proy.Name;
                        nodeTotal.Nodes.Add(node);
                        // Records that at least one project node was added at root level; LoadTask
                        // runs only when this is true.
                        activeTask = true;
                    }
                }
                //si tiene nodo padre
                else if (proy.Area != null)
                {
                    //si el nodo padre no esta activo
                    if ((proy.Area.Status != 'E') || (proy.Area.Status == null))
                    {
                        //si el nodo padre tiene estado..
                        if ((proy.Area.Status != null) && (proy.State == 'E') && (proy.Parent == null))
                        {
                            // Taken together, the two conditions above place a project that
                            // belongs to an area at the root only when that area has a status and
                            // it is not 'E', the project is in state 'E', and it has no parent.
                            UltraTreeNode node = new UltraTreeNode();
                            node.Key = proy.ID + "|" + 'Y';
                            node.Tag = proy.ID + "|" + 'E';
                            node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                            node.Text = proy.Code + " " + proy.Name;
                            nodeTotal.Nodes.Add(node);
                            activeTask = true;
                        }
                    }
                }
            }

            //Cargamos las actividades que respondan a los proyectos cargados anteriormente.
            LoadJobs(nodeTotal.Nodes);
            // The loaders run in this order: jobs, then sub-projects, then tasks. Each one
            // receives the root's child collection built above.
            LoadProjects(nodeTotal.Nodes);
            if (activeTask) LoadTask(nodeTotal.Nodes);
        }

        /// <summary>
        /// Builds the tree for projects in state 'X', in the same layout as the active tree but
        /// with cancelled-state filters and loaders.
        /// </summary>
        private void LoadCancelledProjectsTree()
        {
            int NumProject = 0;
            bool canceledTask=false;
            //Obtengo el numero de proyectos pertenecientes a este estado.
            NumProject = GetNumberProjectsState('X');

            //Vaciamos el arbol
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Clear();
			
			// Create root node
			UltraTreeNode nodeTotal = new UltraTreeNode();
            // Every state tree uses "0|R" as the root Key; only the Tag's state letter, here 'X',
            // tells the views apart.
            nodeTotal.Key = "0|" + 'R';
            nodeTotal.Tag = "0|" + 'X';
            nodeTotal.Text = this.projectStruct_RootNodeCancel + " (" + Convert.ToString(NumProject) + ")";
            nodeTotal.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
			nodeTotal.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			nodeTotal.Override.NodeSpacingBefore = 2;
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Add(nodeTotal);
            nodeTotal.Expanded = true;
            nodeTotal.Selected = true;

            //Cargamos nodos areas raiz
            foreach (Prj_ActionPlanArea area in _listAreas)
            {
                // Only root areas whose status is exactly 'X' appear; areas with an unset status
                // are not listed here.
                if ((area.ParentArea == null) && (area.Status == 'X'))
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Key = area.ID + "|" + 'A';
                    node.Tag = area.ID + "|" + 'X';
                    node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    node.Text = " " + area.Name;
                    nodeTotal.Nodes.Add(node);
                }
            }

            //Cargamos los proyectos raiz.
            foreach (Prj_ActionPlanItem proy in _listProy)
            {
                // A project without an area is added when it is in state 'X'; unlike in the active
                // tree, its parent project is not checked.
                if ((proy.State == 'X') && (proy.Area == null))
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Key = proy.ID + "|" + 'Y';
                    node.Tag = proy.ID + "|" + 'X';
                    node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                    node.Text = proy.Code + " " + proy.Name;
                    nodeTotal.Nodes.Add(node);
                    canceledTask = true;
                }
                else if (proy.Area != null)
                {
                    // A project inside an area is shown at the root when that area's status is not
                    // 'X', which includes an unset status, and the project itself is in state 'X'.
                    if ((proy.Area.Status != 'X') || (proy.Area.Status == null))
                    {
                        if (proy.State == 'X')
                        {
                            UltraTreeNode node = new UltraTreeNode();
                            node.Key = proy.ID + "|" + 'Y';
                            node.Tag = proy.ID + "|" + 'X';
                            node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                            node.Text = proy.Code + " " + proy.Name;
                            nodeTotal.Nodes.Add(node);
                            // The same flag as in the active tree: LoadTaskCancelled runs only
                            // when a project node was added at root level.
                            canceledTask = true;
                        }
                    }
                }
            }

			//Carga bar progress
            Program.SetProgressBarValue(0.6);

            //Cargamos las trabajos que respondan a los proyectos cargados anteriormente.
            LoadJobsCancelled(nodeTotal.Nodes);

            //Cargamos las proyectos que respondan a los proyectos cargados anteriormente.
            LoadProjectsCancelled(nodeTotal.Nodes);

            //Cargamos las actividades que respondan a los proyectos cargados anteriormente.
            if (canceledTask) LoadTaskCancelled(nodeTotal.Nodes);
        }

        /// <summary>
        /// Builds the proposal tree: a root with one numbered child per proposal stage, shown
        /// according to the user's permission flags, and a root count that sums the stages shown.
        /// </summary>
        private void LoadProposalPlanItem()
        {
            // cNode holds the display number of the last stage node, starting at 1 for planning,
            // so labels stay consecutive even when some stages are hidden.
            var cNode = 1;
            var NumProject = 0;
            var NumTotal = 0;

            //Vaciamos el arbol
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Clear();
            UltraTreeNode nodeTotal = new UltraTreeNode();
            nodeTotal.Key = "0|" + 'R';
            nodeTotal.Tag = "0|" + 'P';
            // The root starts without a count; its text is replaced at the end, once NumTotal has
            // been added up.
            nodeTotal.Text = this.projectStruct_RootNodeProposal;
            nodeTotal.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Add(nodeTotal);
            nodeTotal.Expanded = true;
            nodeTotal.Selected = true;
            nodeTotal.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			nodeTotal.Override.NodeSpacingBefore = 2;

			// Node for states planing
			NumProject = GetNumberProjectsState ('P');
            // Only stages that are actually added contribute to NumTotal, so hidden stages do not
            // inflate the root count.
            NumTotal = NumTotal + NumProject;
			UltraTreeNode nodeStatePlaning = new UltraTreeNode();
			nodeStatePlaning.Key = "1|" + 'R';
			nodeStatePlaning.Tag = "1|" + 'P';
			nodeStatePlaning.LeftImages.Add (Neo.Properties.Resources._16_FOLDER);
			nodeStatePlaning.Text = "1-" + this.projectStruct_RootNodePlaning + " (" + Convert.ToString(NumProject) + ")";
			nodeStatePlaning.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			nodeStatePlaning.Override.NodeSpacingBefore = 2;
			nodeTotal.Nodes.Add (nodeStatePlaning);
			
            // The review stage is shown if the user has either review permission flag.
            if (_HasRevDirector || _HasRevOffice)
            {
                //Uno mas porque lo teniamos creado con anterioridad.
                cNode = cNode + 1;

                //Node for states in revision
                NumProject = GetNumberProjectsState('R');
                // The review node's count combines three states, 'R', 'I' and 'O'; for example,
                // counts of 1, 2 and 0 give "(3)".
                NumProject = NumProject + GetNumberProjectsState('I');
                NumProject = NumProject + GetNumberProjectsState('O');
                NumTotal = NumTotal + NumProject;
                UltraTreeNode nodeStatePlaningReview = new UltraTreeNode();
                nodeStatePlaningReview.Key = "2|" + 'R';
                // The review node's Tag carries 'R', the first of the three states it groups.
                nodeStatePlaningReview.Tag = "2|" + 'R';
                nodeStatePlaningReview.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                nodeStatePlaningReview.Text = cNode.ToString() + "-" + this.projectStruct_RootNodePlanningRevision +
                                              " (" + Convert.ToString(NumProject) + ")";
                nodeStatePlaningReview.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodeStatePlaningReview.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(nodeStatePlaningReview);
            }

            // The approving stage appears only with _HasApprovingEdit. If the review stage is
            // hidden, it is numbered "2-", although its Key stays "3|R".
            if (_HasApprovingEdit)
            {
                cNode = cNode + 1;

                //Node for states in approving
                NumProject = GetNumberProjectsState('A');
                NumTotal = NumTotal + NumProject;
                UltraTreeNode nodeStateApproving = new UltraTreeNode();
                // Stage Keys are fixed from "1|R" to "5|R", so a Key identifies the stage whatever
                // number is displayed in front of it.
                nodeStateApproving.Key = "3|" + 'R';
                nodeStateApproving.Tag = "3|" + 'A';
                nodeStateApproving.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                nodeStateApproving.Text = cNode.ToString() + "-" + this.projectStruct_RootNodeApproving + 
                                          " (" + Convert.ToString(NumProject) + ")";
                nodeStateApproving.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodeStateApproving.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(nodeStateApproving);
            }

            // The stage for state 'N' depends on _HasAproving, a different flag from the approving
            // stage above.
            if (_HasAproving)
            {
                cNode = cNode + 1;

                //Node for states in dean approving
                NumProject = GetNumberProjectsState('N');
                NumTotal = NumTotal + NumProject;
                UltraTreeNode nodeStateApprovingDean = new UltraTreeNode();
                nodeStateApprovingDean.Key = "4|" + 'R';
                nodeStateApprovingDean.Tag = "4|" + 'N';
                nodeStateApprovingDean.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                nodeStateApprovingDean.Text = cNode.ToString() + "-" + this.projectStruct_RootNodeApprovingDean +
                                              " (" + Convert.ToString(NumProject) + ")";
                nodeStateApprovingDean.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodeStateApprovingDean.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(nodeStateApprovingDean);
            }

            // The detail-changes stage for state 'G' is last; with all four flags set, the labels
            // run from 1 to 5.
            if (_HasDetailChanges)
            {
                //Uno mas porque lo teniamos creado con anterioridad.
                cNode = cNode + 1;

                //Node for states in detail changes
                NumProject = GetNumberProjectsState('G');
                // Example: P=4, review=3, A=2, N=0, G=1 with all flags set gives a root text
                // ending in "(10)".
                NumTotal = NumTotal + NumProject;
                UltraTreeNode nodeStateDetailChanges = new UltraTreeNode();
                nodeStateDetailChanges.Key = "5|" + 'R';
                nodeStateDetailChanges.Tag = "5|" + 'G';
                nodeStateDetailChanges.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                nodeStateDetailChanges.Text = cNode.ToString() + "-" + this.projectStruct_RootNodeDetailChanges +
                                              " (" + Convert.ToString(NumProject) + ")";
                nodeStateDetailChanges.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                nodeStateDetailChanges.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(nodeStateDetailChanges);
            }
			
			//Adding numTotal value to root.
			nodeTotal.Text = projectStruct_RootNodeProposal + " (" + Convert.ToString (NumTotal) + ")";
			
            // LoadProjectPendentAprob receives the root's child collection, which contains the
            // stage nodes, so it can place projects under them.
            LoadProjectPendentAprob(nodeTotal.Nodes);
        }

        /// <summary>
        /// Builds the tree for projects in state 'H', using the same layout as the cancelled tree
        /// with history filters and a different progress value.
        /// </summary>
        private void LoadHistoryProjectsTree()
        {
            int NumProject = 0;
            bool historyTask = false;

            //Obtengo el numero de proyectos pertenecientes a este estado.
            NumProject = GetNumberProjectsState('H');

            //Vaciamos el arbol
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Clear();
			//Create root node
			UltraTreeNode nodeTotal = new UltraTreeNode();
            nodeTotal.Key = "0|" + 'R';
            nodeTotal.Tag = "0|" + 'H';
            nodeTotal.Text = this.projectStruct_RootNodeHistory + " (" + Convert.ToString(NumProject) + ")";
            nodeTotal.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
			nodeTotal.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			nodeTotal.Override.NodeSpacingBefore = 2;
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Add(nodeTotal);
            nodeTotal.Expanded = true;
            nodeTotal.Selected = true;

            //Cargamos nodos areas raiz
            foreach (Prj_ActionPlanArea area in _listAreas)
            {
                // Root areas appear only when their status is exactly 'H'; this area node's text
                // has no leading space, unlike the other trees.
                if ((area.ParentArea == null) && (area.Status=='H'))
                {
                    UltraTreeNode node = new UltraTreeNode();
                    node.Key = area.ID + "|" + 'A';
                    node.Tag = area.ID + "|" + 'H';
                    node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                    node.Text = area.Name;
                    nodeTotal.Nodes.Add(node);
                }
            }

            //Cargamos los proyectos raiz.
            foreach (Prj_ActionPlanItem proy in _listProy)
            {
                // A project with an area is shown at the root when it is in state 'H' and its
                // area's status is not 'H', which includes an unset status.
                if (proy.Area != null)
                {
                    if ((proy.State == 'H') && (proy.Area.Status != 'H' || proy.Area.Status==null))
                    {
                        UltraTreeNode node = new UltraTreeNode();
                        node.Key = proy.ID + "|" + 'Y';
                        node.Tag = proy.ID + "|" + 'H';
                        node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                        node.Text = proy.Code + " " + proy.Name;
                        nodeTotal.Nodes.Add(node);
                        historyTask = true;
                    }
                }
                else
                {
                    // A project without an area is shown whenever it is in state 'H'; its parent
                    // project is not checked.
                    if (proy.State == 'H')
                    {
                        UltraTreeNode node = new UltraTreeNode();
                        node.Key = proy.ID + "|" + 'Y';
                        node.Tag = proy.ID + "|" + 'H';
                        node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                        node.Text = proy.Code + " " + proy.Name;
                        nodeTotal.Nodes.Add(node);
                        historyTask = true;
                    }
                }
            }

			//Carga bar progress
            Program.SetProgressBarValue(0.4);

            //Cargamos los trabajos que respondan a los proyectos cargados anteriormente.
            LoadJobsHistory(nodeTotal.Nodes);

            //Cargamos los proyectos que respondan a los proyectos cargados anteriormente.
            LoadProjectsHistory(nodeTotal.Nodes);

            //Cargamos las actividades que respondan a los proyectos cargados anteriormente.
            if (historyTask) LoadTaskHistory(nodeTotal.Nodes);
        }

        /// <summary>
        /// Builds the tree of projects waiting to be closed. It has a root tagged 'W' and one or
        /// two stage nodes, depending on whether closing revision is enabled.
        /// </summary>
        private void LoadPendentToCloseTree()
        {
            int NumProject = 0;
            int NumProjectRev = 0;
            int NumTotal = 0;

            NumProject = GetNumberProjectsState('C');
            // Both counts are always read, but the 'V' count is added to the total and shown only
            // when _HasClosingRevision is set.
            NumProjectRev = GetNumberProjectsState('V');

            if (_HasClosingRevision)
            {
                // For example, C=5 and V=3 give a root count of 8 with closing revision, or 5
                // without it.
                NumTotal = NumProject + NumProjectRev;
            }
            else
            {
                NumTotal = NumProject;
            }
            //Vaciamos el arbol
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Clear();
        
            UltraTreeNode nodeTotal = new UltraTreeNode();
            nodeTotal.Key = "0|" + 'R';
            // The root Tag uses 'W', which is not a project state counted here; the child nodes
            // carry the actual states 'V' and 'C'.
            nodeTotal.Tag = "0|" + 'W';
            nodeTotal.Text = this.projectStruct_RootNodePendentClose + " (" + Convert.ToString(NumTotal) + ")";
            nodeTotal.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
			nodeTotal.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			nodeTotal.Override.NodeSpacingBefore = 2;
            this.neoUltraExplorerProject1.explorerTree.RootNodes.Add(nodeTotal);
            nodeTotal.Expanded = true;
            nodeTotal.Selected = true;

            // With closing revision, the revision node is listed first as "1-" and the closing
            // node second as "2-".
            if (_HasClosingRevision)
            {
                UltraTreeNode node1 = new UltraTreeNode();
                node1.Key = "1|" + 'R';
                node1.Tag = "1|" + 'V';
                node1.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                node1.Text = "1-" + this.projectStruct_RootNodeClosingRevision + " (" + Convert.ToString(NumProjectRev) + ")";
                node1.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                node1.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(node1);

                UltraTreeNode node = new UltraTreeNode();
                node.Key = "2|" + 'R';
                node.Tag = "2|" + 'C';
                node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                node.Text = "2-" + this.projectStruct_RootNodeClosing + " (" + Convert.ToString(NumProject) + ")";
                node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                node.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(node);
            }
            else
            {
                // Without revision, the closing node is labelled "1-" but keeps Key "2|R" and Tag
                // "2|C", so anything that looks it up by key finds it in both layouts.
                UltraTreeNode node = new UltraTreeNode();
                node.Key = "2|" + 'R';
                node.Tag = "2|" + 'C';
                node.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                node.Text = "1-" + this.projectStruct_RootNodeClosing + " (" + Convert.ToString(NumProject) + ")";
                node.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
                node.Override.NodeSpacingBefore = 2;
                nodeTotal.Nodes.Add(node);
            }

            // The closing loader receives the root's child collection, which holds the one or two
            // stage nodes built above.
            LoadProjectPendentToClose(nodeTotal.Nodes);
        }
		#endregion
	}
}
