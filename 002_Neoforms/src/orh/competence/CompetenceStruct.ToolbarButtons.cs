/*
 * Handles the explorer toolbar actions of the competence structure form: deleting the competences
 * and areas selected in the tree, opening edit and new cards for a node, swapping this tab for a
 * new instance showing view 1 or 2, and loading the tree for the current view. Every action reads
 * the tree node Tag as "<id>-<suffix>". The numeric prefix before the first dash is the database
 * ID. The suffix marks a competence ("C"), an area ("AA"/"AH") or a root category ("RA"/"RH").
 * Database work is done through DAO objects inside short NHSession scopes, one per record and
 * often one per load or delete, and the tree or list is updated only afterwards. The methods share
 * the _selectedView value (0, 1 or 2) and the _locatingInTree and _firstLoad flags with the rest
 * of the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using ZalnoTra;
using NeoUtils;
using Neo.forms.application;

namespace Neo.forms.orh.competence
{
    public partial class CompetenceStruct : Form
    {

        /// <summary>
        /// Deletes the selected nodes as single competences, asking once for the whole selection
        /// and again for each competence that other records still use. Employee, job and
        /// development-plan links are each looked up before a delete. Nodes are collected while
        /// deleting and removed from the tree only after the loop, together with any open card for
        /// them. A failed delete shows an error and returns before any node is removed.
        /// </summary>
        private void explorerToolBar_buttonDeleteLateralCompetence()
        {
            string message = "";
            UltraTreeNode node;
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
            {
                node = CompetencesExplorer.explorerTree.SelectedNodes[0];
                // The template's "$1" is replaced by the node caption when exactly one node is
                // selected.
                message = CompetenceStruct_explorerToolbar_MessageSureToDelete.Replace("$1", node.Text);
            }
            else
            {
                // With several nodes, or none, "$1" becomes the count, e.g. three selected nodes
                // give "3".
                message = CompetenceStruct_explorerToolbar_MessageSureToDelete2.Replace("$1", CompetencesExplorer.explorerTree.SelectedNodes.Count.ToString());
            }

            // Any answer other than Yes cancels before anything is loaded or deleted.
            if (NeoUtils.NeoMessage.ShowQuestion(Program.AppName, message) != DialogResult.Yes)
                return;

            List<UltraTreeNode> nodesForDelete = new List<UltraTreeNode>();

            #region Ciclo de eliminação das competências laterais seleccionadas

            foreach (UltraTreeNode nodeSelected in CompetencesExplorer.explorerTree.SelectedNodes)
            {
                // One session covers the load, the three relation queries and the delete of this
                // competence.
                using (NHSession NHsession = new NHSession())
                {
                    // A Tag such as "42-C" splits to "42" and loads competence 42; a non-numeric
                    // prefix makes Convert.ToInt32 throw, which nothing here catches.
                    Orh_Com_Competence competence = new Orh_Com_CompetenceDao().Load(System.Convert.ToInt32(nodeSelected.Tag.ToString().Split('-')[0]));
                    if (competence != null)
                    {
                        #region Find relations

                        // Three separate filters are needed because each relation refers to the
                        // competence differently: employee links by the ID value inside a
                        // composite key, job links by the entity inside a composite key, and
                        // development plans by a plain entity property.
                        Dictionary<string, object> propertiesForEC = new Dictionary<string, object>();
                        Dictionary<string, object> propertiesForJC = new Dictionary<string, object>();
                        Dictionary<string, object> propertiesForEP = new Dictionary<string, object>();

                        propertiesForEC.Add("ID.CompId", competence.ID);
                        propertiesForJC.Add("ID.Competence", competence);
                        propertiesForEP.Add("Competence", competence);
                        List<integradbaccess.Domain.R_Employee_Competence> personProfiles = new R_Employee_CompetenceDao().ListByProperties(propertiesForEC);
                        List<R_Job_Competence> jobPrivilleges = new R_Job_CompetenceDao().ListByProperties(propertiesForJC);
                        List<Orh_Dev_DevelopmentPlanDalbetro> developmentPlans = new Orh_Dev_DevelopmentPlanDalbetroDao().ListByProperties(propertiesForEP);

                        bool isUsed = false;
                        bool confirm = true;
                        string isUsedMessage = "";
                        // Each relation that has rows appends a newline and its label, e.g.
                        // employee and development-plan use give "\n<person profile>\n<development
                        // plan>".
                        if (personProfiles.Count > 0)
                        {
                            isUsed = true;
                            isUsedMessage += "\n" + CompetenceStruct_str_PersonProfile;
                        }
                        if (jobPrivilleges.Count > 0)
                        {
                            isUsed = true;
                            isUsedMessage += "\n" + CompetenceStruct_str_JobProfile;
                        }
                        if (developmentPlans.Count > 0)
                        {
                            isUsed = true;
                            isUsedMessage += "\n" + CompetenceStruct_str_DevelopmentPlan;
                        }

                        // "$1" is always filled with the competence name, while "$2" is filled
                        // only when some use was found.
                        string isUsedMessage2 = CompetenceStruct_str_CompInUse.Replace("$1", competence.Name);
                        if (isUsed)
                        {
                            isUsedMessage2 = isUsedMessage2.Replace("$2", isUsedMessage);
                        }

                        // The question is shown only when the competence is used, and only a No
                        // answer skips it; any other result leaves confirm true and the delete
                        // goes ahead.
                        if (isUsed && NeoUtils.NeoMessage.ShowQuestion(Program.AppName, isUsedMessage2) ==
                            System.Windows.Forms.DialogResult.No)
                        {
                            confirm = false;
                        }

                        #endregion

                        if (confirm)
                        {
                            // The node is queued for removal only when the DAO reports success.
                            if (new Orh_Com_CompetenceDao().Delete(competence))
                            {
                                nodesForDelete.Add(nodeSelected);
                            }
                            else
                            {
                                NeoUtils.NeoMessage.ShowError(Program.AppName, CompetenceStruct_explorerToolbar_MessageError);
                                return;
                            }
                        }
                    }
                }
            }

            // The flag is raised only around the node-removal loop and lowered right after it.
            _locatingInTree = true;

            foreach (UltraTreeNode nodeForDelete in nodesForDelete)
            {
                // An open card is found by its form Tag, e.g. competence 42 gives
                // "CompetenceForm-42"; every MDI child must have a non-null Tag or the comparison
                // below throws.
                string instanceID = "CompetenceForm-" + nodeForDelete.Tag.ToString().Split('-')[0];
                MDIMain mdiMain = (MDIMain)this.ParentForm;
                foreach(Form childForm in ParentForm.MdiChildren)
                {
                    if(childForm.Tag.ToString()==instanceID)
                    {
                        ((CompetenceForm)childForm).CloseWithoutSave();
                        // Only the first matching card is closed, without saving, before its tree
                        // node goes away.
                        break;
                    }
                }

                nodeForDelete.Remove();
            }

            _locatingInTree = false;

            // When every competence was skipped, no success message is shown.
            if (nodesForDelete.Count > 0)
            {
                NeoUtils.NeoMessage.ShowInfo(Program.AppName, CompetenceStruct_explorerToolbar_MessageSuccessfulOperation);
            }
            #endregion

        }

        /// <summary>
        /// Deletes whole branches. Every descendant of the selected nodes is added to the selection
        /// before the count checks and the confirmation. Then competence nodes are deleted in a
        /// first pass and areas, with their sub-areas, in a second. Tree and list are reloaded at
        /// the end or on the first failed competence delete.
        /// </summary>
        private void explorerToolBar_buttonDeleteClick()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonDeleteClick: START", integradbaccess.util.Log.DEBUG);
            integradbaccess.util.Log.Write("CompetenceStruct.employeeToolBar_buttonDeleteClick: Items selected = " + System.Convert.ToString(CompetencesExplorer.explorerTree.SelectedNodes.Count), integradbaccess.util.Log.DEBUG);
            string message;

            // Items keeps only the user's own selection, so the loop over it can call
            // SelectChildNodes, which appends to the other list; iterating a list while appending
            // to it would throw.
            List<UltraTreeNode> nodesInTreeToDeleteTab = new List<UltraTreeNode>();
            List<UltraTreeNode> Items = new List<UltraTreeNode>();

            // Add nodes selected into Items
            foreach (UltraTreeNode selectedNode in CompetencesExplorer.explorerTree.SelectedNodes)
            {
                selectedNode.ExpandAll();
                Items.Add(selectedNode);
                nodesInTreeToDeleteTab.Add(selectedNode);
            }
            foreach (UltraTreeNode node in Items)
            {
                SelectChildNodes(node, nodesInTreeToDeleteTab);
            }
            foreach (UltraTreeNode nodeToSelect in nodesInTreeToDeleteTab)
            {
                // Selecting the descendants puts them into SelectedNodes, so the counts below
                // include them, e.g. one area holding two competences counts as 3.
                nodeToSelect.Selected = true;
            }

            //si no ha seleccionado absolutamente nada
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                NeoUtils.NeoMessage.Show(
               NeoUtils.NeoMessage.INFO_BOX, Program.AppName,
               CompetenceStruct_explorerToolbar_btnDelete_Caption,
               CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this,
               MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                return;
            }

            //si solo ha seleccionado un elemento que no es una categoria raiz
            if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1 && !CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-RA") && !CompetencesExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-RH"))
            {
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
                {
                    message = CompetenceStruct_explorerToolbar_MessageOneItemSelectedToDelete;
                    message = message.Replace("$1", CompetencesExplorer.explorerTree.SelectedNodes[0].Text);
                }
                else
                {
                    message = CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
                    message = message.Replace("$1", System.Convert.ToString(CompetencesExplorer.explorerTree.SelectedNodes.Count));
                }
            }
            else
            {
                // Reached with several nodes or with a lone root. A root with children already has
                // more than one selected node here, e.g. a root holding two areas gives a count of
                // 3 and the "several items" message. Only a childless root gets the "nothing
                // selected" box.
                if (CompetencesExplorer.explorerTree.SelectedNodes.Count == 1)
                {
                    NeoUtils.NeoMessage.Show(
                NeoUtils.NeoMessage.INFO_BOX, Program.AppName,
                CompetenceStruct_explorerToolbar_btnDelete_Caption,
                CompetenceStruct_explorerToolbar_MessageNoItemsSelected, this,
                MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

                    return;
                }

                message = CompetenceStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
                message = message.Replace("$1", System.Convert.ToString(CompetencesExplorer.explorerTree.SelectedNodes.Count));

            }

            // Only Yes continues; the selection made above stays in place when the user cancels.
            if (NeoUtils.NeoMessage.Show(
                NeoUtils.NeoMessage.QUESTION_BOX, Program.AppName,
                CompetenceStruct_explorerToolbar_btnDelete_Caption,
               message, this,
                MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // From here on, the wait cursor is released only after the tree and list are refreshed.
            Program.IncWaitCursor();
            #region Ciclo de eliminação das competências seleccionadas

            Orh_Com_Competence competence = null;

            // The selection is copied to a list first because deselecting nodes inside the loop
            // changes SelectedNodes while it is being walked.
            foreach (UltraTreeNode nodeSelected in CompetencesExplorer.explorerTree.SelectedNodes.Cast<UltraTreeNode>().ToList())
            {
                // Only competence nodes ("-C") are handled in this pass; areas and roots are left
                // for the next one.
                if (nodeSelected != null && nodeSelected.Tag != null && nodeSelected.Tag.ToString().EndsWith("-C"))
                {
                    using (NHSession session_a = new NHSession())
                    {
                        competence = new Orh_Com_CompetenceDao().Load(System.Convert.ToInt32(nodeSelected.Tag.ToString().Split('-')[0]));
                    }
                    if (competence != null)
                    {
                        integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonDeleteClick: Deleting competence = " + System.Convert.ToString(competence.ID), integradbaccess.util.Log.DEBUG);
                        using (NHSession session_d = new NHSession())
                        {
                            // On the first failed delete, tree and list are reloaded and the
                            // cursor released before the error, and no area is deleted.
                            if (!new Orh_Com_CompetenceDao().Delete(competence))
                            {
                                RefreshTree();
                                RefreshList();
                                Program.DecWaitCursor();
                                NeoUtils.NeoMessage.ShowError(Program.AppName, CompetenceStruct_explorerToolbar_MessageError);
                                return;
                            }
                        }
                        // Deselecting removes the competence from SelectedNodes, so the second
                        // snapshot holds only areas, roots and competences that were not deleted.
                        nodeSelected.Selected = false;
                        
                    }
                }
            }

            #endregion

            #region Ciclo de eliminação das áreas  e sub-áreas seleccionadas
            Orh_Com_CompetenceArea area = null;

            // The second snapshot is taken after the competence pass.
            foreach (UltraTreeNode nodeSelected in CompetencesExplorer.explorerTree.SelectedNodes.Cast<UltraTreeNode>().ToList())
            {
                // The Selected check skips sub-areas already deleted and deselected by
                // DeleteSubAreas for an earlier parent in this same loop, so they are not loaded
                // and deleted twice.
                if (nodeSelected != null && nodeSelected.Tag != null && nodeSelected.Selected)
                {
                    if (nodeSelected.Tag.ToString().EndsWith("-AH") || nodeSelected.Tag.ToString().EndsWith("-AA"))
                    {
                        // Sub-areas are deleted before their parent area, depth first.
                        DeleteSubAreas(nodeSelected);

                        using (NHSession session_a = new NHSession())
                        {
                            area = new Orh_Com_CompetenceAreaDao().Load(System.Convert.ToInt32(nodeSelected.Tag.ToString().Split('-')[0]));
                        }
                        if (area != null)
                        {
                            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonDeleteClick: Deleting area = " + System.Convert.ToString(area.ID), integradbaccess.util.Log.DEBUG);
                            using (NHSession session_d = new NHSession())
                            {
                                new Orh_Com_CompetenceAreaDao().Delete(area);
                            }
                            nodeSelected.Selected = false;

                        }
                    }
                }
            }

            #endregion

            // The first root node is selected before both views are rebuilt.
            CompetencesExplorer.explorerTree.RootNodes[0].Selected = true;
            RefreshTree();
            RefreshList();

            // One decrement balances the single increment made after the confirmation.
            Program.DecWaitCursor();
            NeoUtils.NeoMessage.Show(
             NeoUtils.NeoMessage.INFO_BOX, Program.AppName,
             CompetenceStruct_explorerToolbar_btnDelete_Caption,
              CompetenceStruct_explorerToolbar_MessageSuccessfulOperation, this,
             MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);

        }


        /// <summary>
        /// Deletes the area children of a node recursively, deepest first. For each direct child
        /// with an "-AA" or "-AH" suffix it handles the child's own sub-areas, then loads the child
        /// by its Tag ID and deletes it, each step in its own session. Competence children are
        /// ignored, since the first pass of the delete handler removes them. Deleted nodes are only
        /// deselected; they leave the tree when it is refreshed.
        /// </summary>
        private void DeleteSubAreas(UltraTreeNode nodeArea)
        {
            foreach (UltraTreeNode nodeSelected in nodeArea.Nodes)
            {

                // Every child node must have a non-null Tag, otherwise ToString throws.
                if (nodeSelected.Tag.ToString().EndsWith("-AA") || nodeSelected.Tag.ToString().EndsWith("-AH"))
                {
                    DeleteSubAreas(nodeSelected);
                    Orh_Com_CompetenceArea area = null;
                    using (NHSession session_a = new NHSession())
                    {
                        area = new Orh_Com_CompetenceAreaDao().Load(System.Convert.ToInt32(nodeSelected.Tag.ToString().Split('-')[0]));
                    }
                    if (area != null)
                    {
                        integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonDeleteClick: Deleting area = " + System.Convert.ToString(area.ID), integradbaccess.util.Log.DEBUG);
                        using (NHSession session_d = new NHSession())
                        {
                            new Orh_Com_CompetenceAreaDao().Delete(area);
                        }
                        nodeSelected.Selected = false;

                    }
                }
            }
        }

        /// <summary>
        /// Appends all descendants of node, but not node itself, in depth-first pre-order; e.g. A
        /// with children B (which has child D) and C adds B, D, C. The children are copied to a
        /// local list before recursing, so the loop does not walk the tree's own collection while
        /// the recursion runs.
        /// </summary>
        private void SelectChildNodes(UltraTreeNode node, List<UltraTreeNode> selectedNodesList)
        {
            if (node.Nodes.Count != 0)
            {
                List<UltraTreeNode> nodesList = new List<UltraTreeNode>();
                foreach (UltraTreeNode n in node.Nodes)
                {
                    nodesList.Add(n);
                }
                foreach (UltraTreeNode n in nodesList)
                {
                    selectedNodesList.Add(n);
                    SelectChildNodes(n, selectedNodesList);
                }

            }
            
        }

        /// <summary>
        /// Opens a card for each selected node by passing it to the tree's double-click handler.
        /// Before each node it asks the MDI parent whether the tab limit is reached and stops at
        /// the first refusal. Nodes opened before that stay open. The parent form must be an
        /// MDIMain or the cast throws.
        /// </summary>
        private void explorerToolBar_buttonEditClick(object sender)
        {
            

            if (CompetencesExplorer.explorerTree.SelectedNodes.Count >= 1)
            {
                foreach (UltraTreeNode node in CompetencesExplorer.explorerTree.SelectedNodes)
                {

                    MDIMain mdiMain = (MDIMain)this.ParentForm;
                    if (mdiMain.MaxTabsOpenedReached())
                        return;
                    NodeEventArgs nodeArgs = new NodeEventArgs(node);
                    integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonEditClick: START", integradbaccess.util.Log.DEBUG);

                    CompetencesExplorer_treeNodeDoubleClicked(sender, nodeArgs);

                }
            }
        }

        private void explorerToolBar_buttonNewAreaClick()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonNewAreaClick: START", integradbaccess.util.Log.DEBUG);
            Program.IncWaitCursor();
            // Only the first selected node is used; it decides both the status and the parent of
            // the new area.
            UltraTreeNode node = CompetencesExplorer.explorerTree.SelectedNodes[0];

            using (NHSession NHsession = new NHSession())
            {
                try
                {
                    Orh_Com_CompetenceAreaDao competenceAreaDao = new Orh_Com_CompetenceAreaDao();
                    // The new ID is the highest stored ID plus one, e.g. 57 gives 58.
                    Orh_Com_CompetenceArea newCompetenceArea = new Orh_Com_CompetenceArea(competenceAreaDao.GetCompetenceAreaLastID() + 1);

                    #region Set status of new competence Area
                    // View 1 always gives 'A' and view 2 'H'. In view 0 the status follows the
                    // node's suffix, e.g. "12-AH" gives 'H'. Any other view leaves the
                    // constructor's default status.
                    if (_selectedView == 1)
                        newCompetenceArea.Status = 'A';
                    else if (_selectedView == 2)
                        newCompetenceArea.Status = 'H';
                    else if (_selectedView == 0)
                    {
                        if (node.Tag.ToString().EndsWith("0-RA") || node.Tag.ToString().EndsWith("AA"))
                            newCompetenceArea.Status = 'A';
                        else if (node.Tag.ToString().EndsWith("0-RH") || node.Tag.ToString().EndsWith("AH"))
                            newCompetenceArea.Status = 'H';
                    }
                    #endregion

                    #region Set Parent of new competence Area
                    // A root node gives a top-level area. An area node becomes the parent, loaded
                    // by its Tag ID. Any other node leaves Parent as the constructor set it.
                    if (node.Tag.ToString().EndsWith("0-RA") || node.Tag.ToString().EndsWith("0-RA"))
                    {
                        newCompetenceArea.Parent = null;
                    }
                    else if (node.Tag.ToString().EndsWith("-AA") || node.Tag.ToString().EndsWith("-AH"))
                    {
                        //Get parent id
                        newCompetenceArea.Parent = new Orh_Com_CompetenceAreaDao().Load(System.Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
                    }
                    #endregion

                  
                    // No DAO save is made here; the unsaved area object is handed to the card.
                    CreateCompetenceAreaCard(newCompetenceArea);

                    // The cursor is released on both the success path and in the catch block, so
                    // every path through the try is balanced.
                    Program.DecWaitCursor();

                }

                catch (Exception ex)
                {
                    // Only the stack trace is logged; the user sees no message and no card opens.
                    integradbaccess.util.Log.Write(ex.StackTrace, integradbaccess.util.Log.DEBUG);
                    Program.DecWaitCursor();
                    return;
                }
            }

        }

        /// <summary>
        /// Opens a card for a new, unsaved competence under the first selected node. Its ID is the
        /// highest stored ID plus one. Its status follows the same view and suffix rules as a new
        /// area. Its area is loaded from the node's Tag ID, whatever the node's suffix.
        /// </summary>
        private void explorerToolBar_buttonNewCompetenceClick()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_buttonNewCompetenceClick: START", integradbaccess.util.Log.DEBUG);
            Program.IncWaitCursor();
            UltraTreeNode node = CompetencesExplorer.explorerTree.SelectedNodes[0];

            using (NHSession NHsession = new NHSession())
            {
                try
                {
                    Orh_Com_CompetenceDao competenceDao = new Orh_Com_CompetenceDao();
                    Orh_Com_Competence newCompetence = new Orh_Com_Competence(competenceDao.GetCompetenceLastID() + 1);

                    #region Set status of new competence
                    if (_selectedView == 1)
                        newCompetence.Status = 'A';
                    else if (_selectedView == 2)
                        newCompetence.Status = 'H';
                    else if (_selectedView == 0)
                    {
                        if (node.Tag.ToString().EndsWith("0-RA") || node.Tag.ToString().EndsWith("AA"))
                            newCompetence.Status = 'A';
                        else if (node.Tag.ToString().EndsWith("0-RH") || node.Tag.ToString().EndsWith("AH"))
                            newCompetence.Status = 'H';
                    }
                    #endregion

                    #region Set Competence Área
                    Orh_Com_CompetenceArea area = new Orh_Com_CompetenceArea();
                    // The numeric Tag prefix is loaded as an area ID, e.g. "7-AA" gives area 7.
                    area = new Orh_Com_CompetenceAreaDao().Load(System.Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
                         
                     
                        newCompetence.Area = area;
                    

                    #endregion
                    CreateCompetenceCard(newCompetence);

                    
                    Program.DecWaitCursor();
                }

                catch (Exception ex)
                {
                    integradbaccess.util.Log.Write(ex.StackTrace, integradbaccess.util.Log.DEBUG);
                    Program.DecWaitCursor();
                    return;
                }
            }

        }

        /// <summary>
        /// Replaces this tab with a new instance of the form in view 1 (Tag "N0501"). The new tab
        /// is placed right after the tab that was active and takes over this form's caption, and
        /// then this form closes.
        /// </summary>
        private void explorerToolBar_btnViewActiveClick()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_btnViewActiveClick: ", integradbaccess.util.Log.DEBUG);

            CompetenceStruct appCompetence = new CompetenceStruct(1);
            appCompetence.MdiParent = this.ParentForm;
            appCompetence.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            appCompetence.Tag = "N0501";

            Neo.forms.application.MDIMain mdiMain = (Neo.forms.application.MDIMain)MdiParent;

            // The active tab is read before Show because showing the new child makes its own tab
            // the active one.
            Infragistics.Win.UltraWinTabbedMdi.MdiTab lastTab = mdiMain.ultraTabbedMdiManager1.ActiveTab;

            appCompetence.Show();
            Infragistics.Win.UltraWinTabbedMdi.MdiTab newTab = mdiMain.ultraTabbedMdiManager1.TabFromForm(appCompetence);


            newTab.Reposition(lastTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);

            appCompetence.Text = this.Text;

            this.Close();

        }
        /// <summary>
        /// Same replacement as the view 1 handler, but builds view 2 with Tag "N0502" and copies
        /// the caption before looking up the new tab.
        /// </summary>
        private void explorerToolBar_btnViewHistoricClick()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.explorerToolBar_btnViewActiveClick: ", integradbaccess.util.Log.DEBUG);

            CompetenceStruct appCompetence = new CompetenceStruct(2);
            appCompetence.MdiParent = this.ParentForm;
            appCompetence.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            appCompetence.Tag = "N0502";

            Neo.forms.application.MDIMain mdiMain = (Neo.forms.application.MDIMain)MdiParent;
            Infragistics.Win.UltraWinTabbedMdi.MdiTab lastTab = mdiMain.ultraTabbedMdiManager1.ActiveTab;



            appCompetence.Show();

            appCompetence.Text = this.Text;


            Infragistics.Win.UltraWinTabbedMdi.MdiTab newTab = mdiMain.ultraTabbedMdiManager1.TabFromForm(appCompetence);

            newTab.Reposition(lastTab, Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.Right);
            

            this.Close();

        }

        private void explorerToolbar_ToolKeyDown(object sender, ToolKeyEventArgs e)
        {
            // Key value 13 is Enter, which runs the search as if its button were clicked.
            if (e.KeyValue == 13)
            {
                explorerToolBar_buttonSearchClick();
            }
        }

        /// <summary>
        /// Hides the views label and combo on the explorer toolbar.
        /// </summary>
        private void LoadViewsList()
        {
            //Define Toolbar 
            explorerToolbar.Tools["lblViews"].SharedProps.Visible = false;
            explorerToolbar.Tools["cmbViews"].SharedProps.Visible = false;
        }

        /// <summary>
        /// Sets the tab title and the toolbar buttons for view 1 or 2. If an MDI sibling already
        /// carries that title, that form is refreshed and brought to front, and this form's caption
        /// and tree are left untouched. Otherwise this form takes the title and reloads only its
        /// tree. Any other view keeps an empty title and the toolbar as it was.
        /// </summary>
        public void LoadCompetenceTree()
        {
            integradbaccess.util.Log.Write("CompetenceStruct.LoadCompetenceTree", integradbaccess.util.Log.DEBUG);

            string tabTitle = "";
            if (_selectedView == 1)
            {
                tabTitle = CompetenceStruct_lbl_lblActualComp;
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;
            }

            else if (_selectedView == 2)
            {
                tabTitle = CompetenceStruct_lbl_lblHistoricalComp;
                explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
                explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnToHistoricNotSelected"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnNew"].SharedProps.Visible = false;
                explorerToolbar.Tools["btnDelete"].SharedProps.Visible = false;


            }

            bool isOpened = false;
            // Without an MDI parent no search is made, and the form always takes the title and
            // loads its tree.
            if (this.ParentForm != null)
            {
                foreach (Form child in ParentForm.MdiChildren)
                {
                    // Matching is by caption. Since this form is itself one of the MDI children,
                    // it refreshes itself here when its caption already equals the title. A
                    // matching form of another type makes the cast throw.
                    if (child.Text == tabTitle)
                    {
                        ((CompetenceStruct)child).RefreshTree();
                        ((CompetenceStruct)child).RefreshList();
                        child.Activate();
                        isOpened = true;
                        break;
                    }
                }
            }


           


            if (!isOpened)
            {
                this.Text = tabTitle;
                this.RefreshTree();
                
            }
            // _firstLoad is cleared on both the reuse path and the load path.
            _firstLoad = false;

            Program.SetProgressBarValue(0.9);
        
        }

        
    }
}
