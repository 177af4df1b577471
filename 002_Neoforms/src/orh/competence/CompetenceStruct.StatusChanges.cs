/*
 * Changes the status of competences and competence areas picked in the CompetenceStruct explorer
 * tree, setting either 'H' or 'A'. Each handler with a body first passes the OnlySectorsSelected
 * guard and turns away an empty selection. It then decides which nodes to change from each node's
 * Tag suffix (-C, -AA, -AH), asks for confirmation, and changes loaded entities or calls the area
 * DAO inside NHSession scopes. Node tags carry the database id before the first '-', which is read
 * back with Split. After the changes, every MDI child tagged N0501 or N0502 is reset to its first
 * root node, flagged with _somethingChanged, and has its tree and list refreshed.
 */
namespace Neo.forms.orh.competence
{
    using IntegraDBAccess.Core;
    using integradbaccess.Domain;
    using Infragistics.Win.UltraWinTree;
    using integradbaccess.DataAccess;
    using integradbaccess.util;
    using ZalnoTra;
    using NeoUtils;
    using Neo.forms;
    using Neo.forms.orh;
    using Neo.forms.orh.tree;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public partial class CompetenceStruct : Form
    {
        /// <summary>
        /// Per-node status change. Builds list2 from the selection, expanding area nodes and
        /// pulling in the nodes below them. After one final Yes, view 1 (_selectedView == 1) sets
        /// 'H' on the gathered competences and -AA areas. View 2 asks, for each node, for an active
        /// area through TreeDialog and sets 'A'. Which branch builds list2 depends on whether
        /// exactly one node with a Tag is selected.
        /// </summary>
        private void explorerToolBar_buttonChangeStatusClick()
        {
            // msg is built by the branches below and shown in the final Yes/No confirmation; each
            // branch replaces the $1 placeholder with either a node's text or a count.
            string msg = "";
            Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: START", Log.DEBUG);
            // When OnlySectorsSelected returns false the handler does nothing and shows no message
            // of its own.
            if (OnlySectorsSelected())
            {
                // list2 collects every node the change will apply to: selected nodes and, where
                // SelectChildNodes is called with it, the nodes it adds below them.
                List<UltraTreeNode> list2 = new List<UltraTreeNode>();
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
                {
                    NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    int num;
                    // Single-node path: exactly one node is selected and it has a Tag. A single
                    // selected node with a null Tag goes to the else branch, which shows the
                    // no-items message and stops.
                    if ((CompetencesExplorer.explorerTree.SelectedNodes.Count == 1) && (null != CompetencesExplorer.explorerTree.SelectedNodes[0].Tag))
                    {
                        // For a tag ending in -AH the user is first asked whether the elements
                        // below should change too. The test is inverted: any answer other than Yes
                        // adds only the node and reports its text, while Yes adds the node and its
                        // children and reports list2.Count.
                        if (CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-AH"))
                        {
                            CompetencesExplorer.explorerTree.SelectedNodes[0].ExpandAll();
                            msg = this.CompetenceStruct_lbl_lblOneElementToChange;
                            if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                            {
                                list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                                msg = this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToActivate;
                                msg = msg.Replace("$1", CompetencesExplorer.explorerTree.SelectedNodes[0].Text);
                            }
                            else
                            {
                                list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                                SelectChildNodes(CompetencesExplorer.explorerTree.SelectedNodes[0], list2);
                                msg = this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate;
                                msg = msg.Replace("$1", Convert.ToString(list2.Count));
                            }
                        }
                        else if (CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-AA"))
                        {
                            CompetencesExplorer.explorerTree.SelectedNodes[0].ExpandAll();
                            list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                            SelectChildNodes(CompetencesExplorer.explorerTree.SelectedNodes[0], list2);
                            msg = this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate;
                            msg = msg.Replace("$1", Convert.ToString(list2.Count));
                        }
                        else
                        {
                            // Any other tag, such as -C, is changed alone. The wording follows
                            // _selectedView: 1 gives the deactivate message, any other value the
                            // activate one.
                            list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                            if (this._selectedView == 1)
                            {
                                msg = this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDeactivate;
                                msg = msg.Replace("$1", CompetencesExplorer.explorerTree.SelectedNodes[0].Text);
                            }
                            else
                            {
                                msg = this.CompetenceStruct_explorerToolbar_MessageOneItemSelectedToActivate;
                                msg = msg.Replace("$1", CompetencesExplorer.explorerTree.SelectedNodes[0].Text);
                            }
                        }
                        // Marks every gathered node as selected so the tree shows the full set the
                        // confirmation will act on.
                        foreach (UltraTreeNode node2 in list2)
                        {
                            node2.Selected = true;
                        }
                    }
                    else
                    {
                        // Reached with one selected node only when its Tag is null; such a node
                        // has no id to read, so the handler stops here.
                        if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
                        {
                            NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        // num counts the -AH and -AA nodes met so far and fills the $1 of each
                        // per-area prompt. With two -AH nodes selected, the first prompt shows 1
                        // and the second shows 2. num is later reused to hold parsed ids.
                        num = 0;
                        foreach (UltraTreeNode node3 in CompetencesExplorer.explorerTree.SelectedNodes)
                        {
                            if (node3.Tag.ToString().EndsWith("-AH"))
                            {
                                num++;
                                node3.ExpandAll();
                                msg = this.CompetenceStruct_lbl_lblElementsToChange;
                                msg = msg.Replace("$1", num.ToString());
                                // Same inverted test as the single-node case: only a Yes pulls the
                                // area's children into list2.
                                if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                                {
                                    list2.Add(node3);
                                }
                                else
                                {
                                    list2.Add(node3);
                                    SelectChildNodes(node3, list2);
                                }
                            }
                            else if (node3.Tag.ToString().EndsWith("-AA"))
                            {
                                num++;
                                node3.ExpandAll();
                                list2.Add(node3);
                                SelectChildNodes(node3, list2);
                            }
                            else
                            {
                                // Nodes with any other tag are added without children.
                                list2.Add(node3);
                            }
                        }
                        // Selection is applied only after the loop over SelectedNodes has
                        // finished, so the collection being enumerated is not changed during that
                        // loop.
                        foreach (UltraTreeNode node4 in list2)
                        {
                            node4.Selected = true;
                        }
                        // The multi-node message depends only on _selectedView and reports
                        // list2.Count, gathered children included.
                        if (this._selectedView == 1)
                        {
                            msg = this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate;
                            msg = msg.Replace("$1", Convert.ToString(list2.Count));
                        }
                        else
                        {
                            msg = this.CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate;
                            msg = msg.Replace("$1", Convert.ToString(list2.Count));
                        }
                    }
                    // Declining here changes no data, although the nodes selected and expanded
                    // above stay that way.
                    if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // The wait cursor raised here is lowered only at the end of this block,
                        // after the MDI refresh.
                        Program.IncWaitCursor();
                        if (this._selectedView == 1)
                        {
                            // View 1 handles only -C and -AA entries; other entries in list2, such
                            // as -AH nodes, are skipped. Each handled node gets its own NHSession.
                            // The entity is loaded by the id before the first '-' (tag 45-C gives
                            // id 45), and its Status is set to 'H'.
                            foreach (UltraTreeNode node5 in list2)
                            {
                                if ((node5 != null) && node5.Tag.ToString().EndsWith("-C"))
                                {
                                    using (NHSession session = new NHSession())
                                    {
                                        num = Convert.ToInt32(node5.Tag.ToString().Split(new char[] { '-' })[0]);
                                        Orh_Com_Competence competence = new Orh_Com_CompetenceDao().Load(num);
                                        Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Competence = " + Convert.ToString(competence.ID), Log.DEBUG);
                                        competence.Status = 'H';
                                    }
                                }
                                else if ((node5 != null) && node5.Tag.ToString().EndsWith("-AA"))
                                {
                                    using (NHSession session2 = new NHSession())
                                    {
                                        num = Convert.ToInt32(node5.Tag.ToString().Split(new char[] { '-' })[0]);
                                        Orh_Com_CompetenceArea area = new Orh_Com_CompetenceAreaDao().Load(num);
                                        Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Area = " + Convert.ToString(area.ID), Log.DEBUG);
                                        area.Status = 'H';
                                    }
                                }
                            }
                            // Shown once after the whole loop, not once per node.
                            NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        }
                        else if (this._selectedView == 2)
                        {
                            // View 2 handles each node in turn with its own dialog. Three selected
                            // competences therefore open at least three TreeDialogs, and each
                            // shows its own success or cancel message.
                            foreach (UltraTreeNode node6 in list2)
                            {
                                Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick, selecting active area", Log.DEBUG);
                                if ((node6 != null) && node6.Tag.ToString().EndsWith("-C"))
                                {
                                    // The competence is loaded in one session, the dialog runs
                                    // outside any session, and the update happens in a later
                                    // session.
                                    Orh_Com_Competence competence2 = null;
                                    using (NHSession session3 = new NHSession())
                                    {
                                        num = Convert.ToInt32(node6.Tag.ToString().Split(new char[] { '-' })[0]);
                                        competence2 = new Orh_Com_CompetenceDao().Load(num);
                                        Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Competence = " + Convert.ToString(competence2.ID), Log.DEBUG);
                                    }
                                    // TreeDialog lists active competence areas and is given the
                                    // competence's name. While the dialog reports that the root
                                    // node was picked, the not-allowed message is shown and a new
                                    // dialog is opened, so the loop ends only when a dialog
                                    // returns with _rootNodeSelected false.
                                    TreeDialog dialog = new TreeDialog(TreeDialog.Type.ActiveCompetenceAreas, competence2.Name);
                                    dialog.ShowDialog();
                                    while (dialog._rootNodeSelected)
                                    {
                                        NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNotAllowedAsignment, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        dialog = new TreeDialog(TreeDialog.Type.ActiveCompetenceAreas, competence2.Name);
                                        dialog.ShowDialog();
                                    }
                                    // On confirm, the competence becomes 'A', is assigned
                                    // _selectedActiveArea as its Area, and is saved through
                                    // Update. On cancel, only the cancel message is shown.
                                    if (!dialog._canceled)
                                    {
                                        using (NHSession session4 = new NHSession())
                                        {
                                            if (null != competence2)
                                            {
                                                competence2.Status = 'A';
                                                competence2.Area = dialog._selectedActiveArea;
                                                new Orh_Com_CompetenceDao().Update(competence2);
                                                Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Competence's status changed succesfully", Log.DEBUG);
                                                NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                            }
                                            else
                                            {
                                                Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Problems while changing the status of a competence", Log.ERROR);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageCancel, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                    }
                                }
                                else
                                {
                                    // Every node that is not -C lands here, whatever its area
                                    // suffix. The chosen active area becomes the area's Parent,
                                    // and the update runs in a new session after the dialog.
                                    Orh_Com_CompetenceArea area2 = null;
                                    using (NHSession session5 = new NHSession())
                                    {
                                        num = Convert.ToInt32(node6.Tag.ToString().Split(new char[] { '-' })[0]);
                                        area2 = new Orh_Com_CompetenceAreaDao().Load(num);
                                        Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Area = " + Convert.ToString(area2.ID), Log.DEBUG);
                                    }
                                    TreeDialog dialog2 = new TreeDialog(TreeDialog.Type.ActiveCompetenceAreas, area2.Name);
                                    dialog2.ShowDialog();
                                    if (!dialog2._canceled)
                                    {
                                        if (null != area2)
                                        {
                                            area2.Status = 'A';
                                            area2.Parent = dialog2._selectedActiveArea;
                                            using (NHSession session6 = new NHSession())
                                            {
                                                new Orh_Com_CompetenceAreaDao().Update(area2);
                                            }
                                            Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Area's status changed succesfully", Log.DEBUG);
                                            NeoMessage.Show(4, Program.AppName, this.CompetenceStruct_explorerToolbar_btnChangeStatusA_Caption, this.CompetenceStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                        }
                                        else
                                        {
                                            Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Problems while changing the status of an area", Log.ERROR);
                                        }
                                    }
                                    else
                                    {
                                        NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageCancel, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }
                        }
                        // Resets this form's selection to the first root node. It then does the
                        // same for each MDI child tagged N0501 or N0502, which includes this form
                        // when its Tag matches. Each such child is cast straight to
                        // CompetenceStruct, gets _somethingChanged set, and has its tree and list
                        // rebuilt.
                        CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                        foreach (Form form in this.MdiParent.MdiChildren)
                        {
                            if ((form.Tag.ToString() == "N0501") || (form.Tag.ToString() == "N0502"))
                            {
                                ((CompetenceStruct)form).CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                                ((CompetenceStruct)form)._somethingChanged = true;
                                ((CompetenceStruct)form).RefreshTree();
                                ((CompetenceStruct)form).RefreshList();
                            }
                        }
                        Program.DecWaitCursor();
                    }
                }
            }
        }

        /// <summary>
        /// Bulk status change. The ids of all selected nodes go in one call to
        /// ChangeStatusAllAreasAndCompetencesDescendants together with the new status, and its bool
        /// result decides between the success and error messages. View 1 sets 'H'; any other view
        /// sets 'A'.
        /// </summary>
        private void explorerToolBar_buttonChangeStatusClick2()
        {
            Log.Write("CompetenceStruct.explorerToolBar_buttonChangeStatusClick2: START", Log.DEBUG);
            if (OnlySectorsSelected())
            {
                List<string> codesAreas = new List<string>();
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
                {
                    NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }
                string msg = "";
                // newStatus and its confirmation text are chosen together from _selectedView
                // before the user is asked anything.
                char newStatus = ' ';
                if (_selectedView == 1)
                {
                    newStatus = 'H';
                    msg = CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToHistoric;
                }
                else
                {
                    newStatus = 'A';
                    msg = CompetenceStruct_explorerToolbar_MessageSureToChangeSectorStatusToActive;
                }
                if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    // Only the id part of each tag is kept, so tag 12-AA adds "12". The suffix is
                    // dropped, and the DAO receives plain ids as strings.
                    foreach (UltraTreeNode node in CompetencesExplorer.explorerTree.SelectedNodes)
                    {
                        codesAreas.Add(node.Tag.ToString().Split(new char[] { '-' })[0]);
                    }
                    // Before moving to historic, GetCompetencesUsedInEmpsOrJobProfileByAreaIds is
                    // queried for the same ids. If any rows come back, their ComName values, one
                    // per line, are shown in CompetenceWarningsForm. The change goes ahead only if
                    // that form returns Yes; otherwise the handler returns before any write.
                    if (_selectedView == 1)//toHistoric
                    {
                        DataTable dt = new DataTable();
                        using (NHSession session = new NHSession())
                        {
                            dt = new Orh_Com_CompetenceAreaDao().GetCompetencesUsedInEmpsOrJobProfileByAreaIds(codesAreas);
                        }
                        if (dt.Rows.Count > 0)
                        {
                            string competences = "";
                            foreach (DataRow row in dt.Rows)
                                competences = competences + row["ComName"].ToString() + System.Environment.NewLine;

                            CompetenceWarningsForm frmCompetenceWarnings = new CompetenceWarningsForm(competences);
                            if (frmCompetenceWarnings.ShowDialog() != DialogResult.Yes) return;
                        }
                    }
                    // The wait cursor spans the DAO call and the MDI refresh, and is lowered
                    // before the result message is shown.
                    Program.IncWaitCursor();
                    bool ok = false;
                    using (NHSession session = new NHSession())
                    {
                        ok = new Orh_Com_CompetenceAreaDao().ChangeStatusAllAreasAndCompetencesDescendants(codesAreas, newStatus);
                    }
                    CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                    foreach (Form childForm in this.MdiParent.MdiChildren)
                    {
                        if (childForm.Tag.ToString() == "N0501" || childForm.Tag.ToString() == "N0502")
                        {
                            ((CompetenceStruct)childForm).CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                            ((CompetenceStruct)childForm)._somethingChanged = true;
                            ((CompetenceStruct)childForm).RefreshTree();
                            ((CompetenceStruct)childForm).RefreshList();
                        }
                    }
                    Program.DecWaitCursor();
                    // ok reflects only the DAO result; the refresh above has already run whether
                    // or not the call succeeded.
                    if (ok)
                    {
                        NeoMessage.Show(4, Program.AppName, "", CompetenceStruct_explorerToolbar_MessageSuccessfulOperation,
                            this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        NeoMessage.ShowError(Program.AppName, CompetenceStruct_explorerToolbar_MessageError);
                    }
                }
            }
        }

        /// <summary>
        /// Sets status 'H' on the direct children of the second root node that are not selected,
        /// leaving the selected ones untouched. It uses the same in-use warning and the same bulk
        /// DAO call as the bulk handler, with 'H' fixed.
        /// </summary>
        private void explorerToolBar_btnToHistoricNotSelectedClick2()
        {
            Log.Write("CompetenceStruct.explorerToolBar_buttonChangeStatusClick2: START", Log.DEBUG);
            if (OnlySectorsSelected())
            {
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
                {
                    NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    return;
                }
                string msg = CompetenceStruct_explorerToolbar_MessageToHistoricNotSelected;

                if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    List<string> codesAreas = new List<string>();
                    // Only the direct children of RootNodes[1] are examined. With three children
                    // holding ids 1, 2 and 3 and the second one selected, codesAreas becomes "1"
                    // and "3".
                    foreach (UltraTreeNode node in CompetencesExplorer.explorerTree.RootNodes[1].Nodes)
                        if (!node.Selected)
                            codesAreas.Add(node.Tag.ToString().Split(new char[] { '-' })[0]);
                    // The in-use warning always runs here, because the target status is always
                    // 'H'.
                    DataTable dt = new DataTable();
                    using (NHSession session = new NHSession())
                    {
                        dt = new Orh_Com_CompetenceAreaDao().GetCompetencesUsedInEmpsOrJobProfileByAreaIds(codesAreas);
                    }
                    if (dt.Rows.Count > 0)
                    {
                        string competences = "";
                        foreach (DataRow row in dt.Rows)
                            competences = competences + row["ComName"].ToString() + System.Environment.NewLine;

                        CompetenceWarningsForm frmCompetenceWarnings = new CompetenceWarningsForm(competences);
                        if (frmCompetenceWarnings.ShowDialog() != DialogResult.Yes) return;
                    }
                    Program.IncWaitCursor();
                    bool ok = false;
                    using (NHSession session = new NHSession())
                    {
                        ok = new Orh_Com_CompetenceAreaDao().ChangeStatusAllAreasAndCompetencesDescendants(codesAreas, 'H');
                    }
                    CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                    foreach (Form childForm in this.MdiParent.MdiChildren)
                    {
                        if (childForm.Tag.ToString() == "N0501" || childForm.Tag.ToString() == "N0502")
                        {
                            ((CompetenceStruct)childForm).CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                            ((CompetenceStruct)childForm)._somethingChanged = true;
                            ((CompetenceStruct)childForm).RefreshTree();
                            ((CompetenceStruct)childForm).RefreshList();
                        }
                    }
                    // As in the bulk handler, the refresh of this form and the N0501/N0502
                    // children happens before the result is reported.
                    Program.DecWaitCursor();
                    if (ok)
                    {
                        NeoMessage.Show(4, Program.AppName, "", CompetenceStruct_explorerToolbar_MessageSuccessfulOperation,
                            this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                    }
                    else
                    {
                        NeoMessage.ShowError(Program.AppName, CompetenceStruct_explorerToolbar_MessageError);
                    }
                }
            }
        }

        private void explorerToolBar_btnToHistoricNotSelectedClick()
        {
        }

        /// <summary>
        /// Activation handler. -AH nodes are expanded and take their children along without a
        /// question; other nodes are added alone. After one confirmation, each -C and -AH entry in
        /// list2 is loaded and given Status 'A'.
        /// </summary>
        private void explorerToolBar_buttonChangeStatusToActiveClick()
        {
            string msg = "";
            Log.Write("CompetenceStruct.explorerToolBar_buttonChangeStatusToActiveClick:", Log.DEBUG);
            if (OnlySectorsSelected())
            {
                List<UltraTreeNode> list2 = new List<UltraTreeNode>();
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
                {
                    NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    int num;
                    // Single-node path; a single node with a null Tag falls to the else branch and
                    // is turned away with the no-items message.
                    if ((CompetencesExplorer.explorerTree.SelectedNodes.Count == 1) && (null != CompetencesExplorer.explorerTree.SelectedNodes[0].Tag))
                    {
                        if (CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-AH"))
                        {
                            CompetencesExplorer.explorerTree.SelectedNodes[0].ExpandAll();
                            list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                            SelectChildNodes(CompetencesExplorer.explorerTree.SelectedNodes[0], list2);
                        }
                        else
                        {
                            list2.Add(CompetencesExplorer.explorerTree.SelectedNodes[0]);
                        }
                        foreach (UltraTreeNode node2 in list2)
                        {
                            node2.Selected = true;
                        }
                    }
                    else
                    {
                        if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
                        {
                            NeoMessage.Show(4, Program.AppName, "", this.CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        num = 0;
                        // In a multi-node selection, each -AH node brings its children into list2,
                        // and every other node is added by itself.
                        foreach (UltraTreeNode node3 in CompetencesExplorer.explorerTree.SelectedNodes)
                        {
                            if (node3.Tag.ToString().EndsWith("-AH"))
                            {
                                num++;
                                node3.ExpandAll();
                                list2.Add(node3);
                                SelectChildNodes(node3, list2);
                            }
                            else
                            {
                                list2.Add(node3);
                            }
                        }
                        // As in the status handler, selection is set only after the loop over
                        // SelectedNodes ends.
                        foreach (UltraTreeNode node4 in list2)
                        {
                            node4.Selected = true;
                        }
                    }
                    // The confirmation text is fixed; unlike the other handlers, it carries no
                    // count or node name.
                    msg = this.CompetenceStruct_explorerToolbar_MessageToActiveSelected;
                    if (NeoMessage.Show(2, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                    {
                        // One NHSession wraps all loads here, unlike the per-node sessions in the
                        // status handler. Entries whose tags end in neither -C nor -AH, such as
                        // -AA, are passed over.
                        using (NHSession session = new NHSession())
                        {
                            foreach (UltraTreeNode node5 in list2)
                            {
                                if ((node5 != null) && node5.Tag.ToString().EndsWith("-C"))
                                {
                                    num = Convert.ToInt32(node5.Tag.ToString().Split(new char[] { '-' })[0]);
                                    Orh_Com_Competence competence = new Orh_Com_CompetenceDao().Load(num);
                                    competence.Status = 'A';
                                }
                                else if ((node5 != null) && node5.Tag.ToString().EndsWith("-AH"))
                                {
                                    num = Convert.ToInt32(node5.Tag.ToString().Split(new char[] { '-' })[0]);
                                    Orh_Com_CompetenceArea area = new Orh_Com_CompetenceAreaDao().Load(num);
                                    area.Status = 'A';
                                }
                            }
                        }
                        // Same refresh of this form and every N0501/N0502 MDI child as in the
                        // other handlers, here done without raising the wait cursor.
                        CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                        foreach (Form form in this.MdiParent.MdiChildren)
                        {
                            if ((form.Tag.ToString() == "N0501") || (form.Tag.ToString() == "N0502"))
                            {
                                ((CompetenceStruct)form).CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
                                ((CompetenceStruct)form)._somethingChanged = true;
                                ((CompetenceStruct)form).RefreshTree();
                                ((CompetenceStruct)form).RefreshList();
                            }
                        }
                    }
                }
            }
        }
    }
}
