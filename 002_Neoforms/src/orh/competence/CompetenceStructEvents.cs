/*
 * Handles the events of the competence explorer, which pairs a grid list with a structure tree,
 * along with its toolbar. The handlers set localized toolbar text, refresh the list, open
 * competence or area cards from a row, a node or the Edit button, and keep the tree selection in
 * step with the grid selection. Tree node tags hold an id before the first '-' and a kind suffix
 * such as "-C", "-AA", "-AH", "0-RA", "0-RH" or "0-RT", and the handlers branch on these suffixes.
 * The handlers share the fields _locatingInTree, _changingState, _locatedNode and _selectedView.
 * The Edit handler reuses the tree double-click handler once per selected node.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Neo.forms.application;

namespace Neo.forms.orh.competence
{
    public partial class CompetenceStruct
    {
	/// <summary>
	/// Copies each caption and tooltip string member onto the toolbar tool with the matching key,
	/// so every key used here must exist in explorerToolbar.Tools.
	/// </summary>
	private void LoadI18N()
	{
		explorerToolbar.Tools["btnNew"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnNew_Caption;
		explorerToolbar.Tools["btnItemActions"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnItemActions_Caption;
		explorerToolbar.Tools["btnDelete"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnDelete_Caption;
		explorerToolbar.Tools["btnEdit"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnEdit_Caption;
		explorerToolbar.Tools["lblViews"].SharedProps.Caption = CompetenceStruct_explorerToolbar_lblViews_Caption;
		explorerToolbar.Tools["btnNewArea"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnNewArea_Caption;
		explorerToolbar.Tools["btnNewCompetence"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnNewCompetence_Caption;
		explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_Caption;
		explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnChangeStatusA_Caption;
		explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnChangeStatusH_Caption;
		explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnToHistoricNotSelected_Caption;
		explorerToolbar.Tools["btnAddMyOwnCompetence"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_Caption;
		explorerToolbar.Tools["btnAddMyOwnCompetence"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnAddMyOwnCompetence_ToolTip;
		explorerToolbar.Tools["btnNew"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnNew_ToolTip;
		explorerToolbar.Tools["btnItemActions"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnItemActions_ToolTip;
		explorerToolbar.Tools["btnDelete"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnDelete_ToolTip;
		explorerToolbar.Tools["btnEdit"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnEdit_ToolTip;
		explorerToolbar.Tools["btnNewArea"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnNewArea_ToolTip;
		explorerToolbar.Tools["btnNewCompetence"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnNewCompetence_ToolTip;
		explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnChangeCompetencesStatus_ToolTip;
		explorerToolbar.Tools["btnViewActive"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnViewActive_Caption;
		explorerToolbar.Tools["btnViewActive"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnViewActive_ToolTip;
		explorerToolbar.Tools["btnViewHistoric"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnViewHistoric_Caption;
		explorerToolbar.Tools["btnViewHistoric"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnViewHistoric_ToolTip;
		explorerToolbar.Tools["btnSearch"].SharedProps.Caption = CompetenceStruct_explorerToolbar_btnSearch;
		explorerToolbar.Tools["btnSearch"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_btnSearch_ToolTip;
		explorerToolbar.Tools["tbSearch"].SharedProps.ToolTipText = CompetenceStruct_explorerToolbar_tbSearch_ToolTip;
	}

        /// <summary>
        /// Reloads the list through RefreshList; nothing else changes here.
        /// </summary>
        private void CompetencesExplorer_listRefreshClicked(object sender, EventArgs e)
        {
            this.RefreshList();
        }

        /// <summary>
        /// Opens the card for a double-clicked grid row: the CompetenceID cell text is parsed to an
        /// int, the competence is loaded by that id, and a card is created only when the load
        /// returns an entity.
        /// </summary>
        private void CompetencesExplorer_listRowDoubleClicked(object sender, DoubleClickRowEventArgs e)
        {
            // Raises the wait cursor here and lowers it again at the end of the method, so the two
            // calls stay balanced on every normal path.
            Program.IncWaitCursor();
            UltraGridRow row = e.Row;
            if (row.Cells != null)
            {
                int num = Convert.ToInt32(row.Cells["CompetenceID"].Text);
                Orh_Com_Competence competence;
                // The session scope covers only the load and is disposed before the card is
                // created.
                using (new NHSession())
                {
                    competence = new Orh_Com_CompetenceDao().Load(num);
                }
                if (competence != null)
                {
                    CreateCompetenceCard(competence);
                }
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Mirrors the grid selection into the tree and then sets the toolbar for whatever ends up
        /// selected in the tree. _locatingInTree stays true from here until the end of the method.
        /// While _changingState is set, the sync step is skipped but the toolbar step still runs.
        /// </summary>
        private void CompetencesExplorer_listSelectChanged(object sender, AfterSelectChangeEventArgs e)
        {
            this._locatingInTree = true;
            if (!this._changingState)
            {                
                // With exactly one row selected, any tree selection that cannot belong to that row
                // is cleared before the row's own node is selected.
                if (((UltraGrid)sender).Selected.Rows.Count == 1)
                {
                    if (CompetencesExplorer.explorerTree.SelectedNodes.Count > 1)
                    {
                        // The selected nodes are copied into a list first so the loop that clears
                        // Selected does not run over SelectedNodes while that collection changes.
                        List<UltraTreeNode> nodesToClean = new List<UltraTreeNode>();
                        foreach (UltraTreeNode nd in CompetencesExplorer.explorerTree.SelectedNodes)
                        {
                            nodesToClean.Add(nd);
                        }
                        foreach (UltraTreeNode nd in nodesToClean)
                        {
                            nd.Selected = false;
                        }
                    }
                    else if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
                    {
                        string selectedRowID = "";
                        // The node id is the text before the first '-' in its tag, for example
                        // "42" from "42-C" or "0" from "0-RA".
                        string valueID = CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().Split(new char[]{'-'})[0];
                        if (((UltraGrid)sender).Selected.Rows[0].Cells != null)
                        {
                            selectedRowID = ((UltraGrid)sender).Selected.Rows[0].Cells["CompetenceID"].Text;
                        }
                        // The single selected node is cleared only when the row has an id and that
                        // id differs from the node's id, so a node that already matches the row
                        // stays selected.
                        if (selectedRowID != "" && valueID != selectedRowID)
                        {
                            List<UltraTreeNode> nodesToClean = new List<UltraTreeNode>();
                            foreach (UltraTreeNode nd in CompetencesExplorer.explorerTree.SelectedNodes)
                            {
                                nodesToClean.Add(nd);
                            }
                            foreach (UltraTreeNode nd in nodesToClean)
                            {
                                nd.Selected = false;
                            }
                        }
                    }

                    UltraGridRow selectedRow = ((UltraGrid)sender).Selected.Rows[0];
                    if (selectedRow.Cells != null)
                    {
                        CompetencesExplorer.SelectStructureTab();
                        string value = selectedRow.Cells["CompetenceName"].Text;
                        if (!string.IsNullOrEmpty(selectedRow.Cells["CompetenceID"].Text))
                        {
                            // node is child
                            int id = Convert.ToInt32(selectedRow.Cells["CompetenceID"].Text);
                            // Competence nodes are looked up by the key "<id>-C"; for a row with
                            // CompetenceID 42 the key is "42-C".
                            string key = id.ToString() + "-C";
                            _locatedNode = CompetencesExplorer.explorerTree.GetNodeByKey(key);
                            if (_locatedNode != null)
                            {
                                _locatedNode.Selected = true;
                                UltraTreeNode nd = _locatedNode;
                                // Expands every ancestor up to the root so the located node
                                // becomes visible in the tree.
                                while (nd.Parent != null)
                                {
                                    nd.Parent.Expanded = true;
                                    nd = nd.Parent;
                                }
                            }
                        }
                    }
                }
                else if (((UltraGrid)sender).Selected.Rows.Count > 1)
                {
                    List<UltraTreeNode> nodesToClean = new List<UltraTreeNode>();
                    foreach (UltraTreeNode nd in CompetencesExplorer.explorerTree.SelectedNodes)
                    {
                        // Only competence nodes and nodes whose tags end in "0-RA" or "0-RH" are
                        // cleared; area nodes ("-AA", "-AH") stay selected alongside the rows'
                        // competences.
                        if (nd.Tag.ToString().EndsWith("-C") || nd.Tag.ToString().EndsWith("0-RA") || nd.Tag.ToString().EndsWith("0-RH"))
                            nodesToClean.Add(nd);
                    }
                    foreach (UltraTreeNode nd in nodesToClean)
                    {
                        nd.Selected = false;
                    }
                    // Clears the node that an earlier single-row pass located, because it may not
                    // be among the rows now selected.
                    if (this._locatedNode != null)
                        this._locatedNode.Selected = false;

                    // _locatedNode is overwritten for each row that has an id, so after the loop
                    // it holds the last located node, or null if the last lookup failed.
                    foreach (UltraGridRow selectedRow in ((UltraGrid)sender).Selected.Rows)
                    {
                        if (selectedRow.Cells != null)
                        {
                            CompetencesExplorer.SelectStructureTab();
                            
                            if (!string.IsNullOrEmpty(selectedRow.Cells["CompetenceID"].Text))
                            {
                                // node is child
                                int id = Convert.ToInt32(selectedRow.Cells["CompetenceID"].Text);
                                string key = id.ToString() + "-C";
                                _locatedNode = CompetencesExplorer.explorerTree.GetNodeByKey(key);
                                if (_locatedNode != null)
                                {
                                    _locatedNode.Selected = true;
                                    UltraTreeNode newNode = _locatedNode;
                                    while (newNode.Parent != null)
                                    {
                                        newNode.Parent.Expanded = true;
                                        newNode = newNode.Parent;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // If nothing is selected in the tree, the first root node is selected so the toolbar
            // logic below always has a node to work from; this requires the tree to have at least
            // one root.
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
            }

            #region toolbar buttons
            // A single selected node sets the toolbar by its tag suffix: "0-RA" or "0-RT" roots,
            // the "0-RH" root, active areas ("-AA"), and every other node in the final branch.
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
            {
                UltraTreeNode nd =  CompetencesExplorer.explorerTree.SelectedNodes[0];
                // For these roots only a new area can be created; btnNewCompetence is hidden and
                // btnNewArea is shown.
                if (nd.Tag.ToString().EndsWith("0-RA") || nd.Tag.ToString().EndsWith("0-RT"))
                {
                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                    explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnNewArea"].SharedProps.Visible = true;
                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
                    explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                }
                else if (nd.Tag.ToString().EndsWith("0-RH"))
                {
                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
                    explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                }
                else if (nd.Tag.ToString().EndsWith("-AA"))
                {
                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = true;
                    explorerToolbar.Tools["btnNewCompetence"].SharedProps.Visible = true;
                    explorerToolbar.Tools["btnNewArea"].SharedProps.Visible = true;

                    explorerToolbar.Tools["btnNewCompetence"].SharedProps.Enabled = true;
                    explorerToolbar.Tools["btnNewArea"].SharedProps.Enabled = true;

                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;

                    // Status buttons appear only for an area directly under a "0-RA" or "0-RH"
                    // root. When _selectedView is 1 btnChangeStatusH is shown, otherwise
                    // btnChangeStatusA. This check reads nd.Parent, so an "-AA" node is expected
                    // to have a parent.
                    if (nd.Parent.Tag.ToString().EndsWith("0-RH") ||
                        nd.Parent.Tag.ToString().EndsWith("0-RA"))
                    {
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        if (this._selectedView == 1)
                        {
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                        }
                        else
                        {
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        }
                    }
                    else
                    {
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                    }
                }
                else
                {
                    explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                    explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                    if (nd.Parent.Tag.ToString().EndsWith("0-RH") ||
                        nd.Parent.Tag.ToString().EndsWith("0-RA"))
                    {
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        if (this._selectedView == 1)
                        {
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                        }
                        else
                        {
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        }
                    }
                    else
                    {
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                    }
                }
            }
            else
            {
                explorerToolbar.Tools["btnNew"].SharedProps.Enabled = false;
                explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
                explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                if (this._selectedView == 1)
                {
                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                }
                else
                {
                    explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                    explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                }
                // The loop keeps the status button only when every selected node is an "-AA" or
                // "-AH" area directly under a root. For example, two areas under "0-RA" leave it
                // shown, but adding one "-C" node hides it and stops the loop at that node.
                foreach (UltraTreeNode nd in this.CompetencesExplorer.explorerTree.SelectedNodes)
                {
                    if (nd.Tag.ToString().EndsWith("-AA") || nd.Tag.ToString().EndsWith("-AH"))
                    {
                        if (nd.Parent.Tag.ToString().EndsWith("0-RH") ||
                            nd.Parent.Tag.ToString().EndsWith("0-RA"))
                        {
                            continue;
                        }
                        else
                        {
                            explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                            explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                            break;
                        }
                    }
                    else
                    {
                        explorerToolbar.Tools["btnChangeCompetencesStatus"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                        explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                        break;
                    }
                }
            }
            // Clears the flag set at the start of the method; it is reached only if no exception
            // is thrown on the way here.
            this._locatingInTree = false;
            #endregion
        }

        /// <summary>
        /// Opens the card for a double-clicked tree node by tag suffix: "-C" loads a competence and
        /// "-AA" or "-AH" loads a competence area, each by the id parsed from the text before the
        /// first '-'. Root nodes and other tags open nothing. The btnEditClicked handler also calls
        /// this method, once for each selected node.
        /// </summary>
        private void CompetencesExplorer_treeNodeDoubleClicked(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            Program.IncWaitCursor();
            UltraTreeNode newSelectedNode = e.TreeNode;
            if (newSelectedNode.Tag.ToString().EndsWith("-C"))
            {
                string valueID = newSelectedNode.Tag.ToString().Split(new char[] { '-' })[0];
                Orh_Com_Competence competence;
                // Each load runs in its own session scope, which is closed before the card is
                // created.
                using (NHSession ses = new NHSession())
                {
                    competence = new Orh_Com_CompetenceDao().Load(Convert.ToInt32(valueID));
                }
                CreateCompetenceCard(competence);
            }
            else if (newSelectedNode.Tag.ToString().EndsWith("-AA") || newSelectedNode.Tag.ToString().EndsWith("-AH"))
            {
                string valueID = newSelectedNode.Tag.ToString().Split(new char[] { '-' })[0];
                Orh_Com_CompetenceArea area;
                using (NHSession ses = new NHSession())
                {
                    area = new Orh_Com_CompetenceAreaDao().Load(Convert.ToInt32(valueID));
                }
                CreateCompetenceAreaCard(area);
            }
            Program.DecWaitCursor();
        }

        /// <summary>
        /// Opens a card for each selected tree node by passing the node to the double-click handler
        /// in a new NodeEventArgs. The parent form is cast to MDIMain, so this control must be
        /// hosted in that form.
        /// </summary>
        private void CompetencesExplorer_btnEditClicked(object sender, EventArgs e)
        {
            Program.IncWaitCursor();
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                foreach (UltraTreeNode nd in CompetencesExplorer.explorerTree.SelectedNodes)
                {
                    MDIMain mdi = (Neo.forms.application.MDIMain)this.ParentForm;
                    // The tab limit is checked again before each node, so a multi-node edit opens
                    // cards only until MDIMain reports the maximum and then stops.
                    if (mdi.MaxTabsOpenedReached())
                    {
                        // Lowers the cursor before the early return to balance the raise at the
                        // start of the method; the nested handler balances its own raise and lower
                        // calls for each node.
                        Program.DecWaitCursor();
                        return;
                    }
                    NodeEventArgs ne = new NodeEventArgs(nd);
                    // Writes one debug log entry for each node handed to the double-click handler.
                    Log.Write("CompetenceStruct.CompetencesExplorer_btnEditClicked: START", Log.DEBUG);
                    this.CompetencesExplorer_treeNodeDoubleClicked(sender, ne);
                }
            }
            Program.DecWaitCursor();
        }
    }
}
