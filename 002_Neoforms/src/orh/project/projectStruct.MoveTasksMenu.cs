/*
 * Handles the drop-menu commands of the project structure tree, which reorder tasks among
 * siblings, move a task to another parent or nest it under another task, while keeping their
 * dotted outline codes (such as 1.2.3) consistent. Each command reads IDs and types from node keys
 * of the form ID|Type and loads the task items inside an NHSession. It parks the moving item under
 * a temporary timestamp code, shifts affected siblings by one with AddXToCode and rewrites every
 * descendant through the recursive UpdateCodeRec. The session is flushed after each renumbering
 * step, before the next step reads codes again. Finally the affected tree branches are refreshed.
 */
using IntegraDBAccess.Core;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using ZalnoTra;
using Infragistics.Win.UltraWinDock;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.UltraWinTree;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region ProjectStruct_Drag&Drop

   

        /// <summary>
        /// Shared handler for the Front and Back menu items, told apart by comparing sender. The
        /// item that moves is the one of the selected node, stored in apisource. Its new position
        /// is before (Front) or after (Back) the dragged node's item, stored in apidest.
        /// </summary>
        private void toolStripMenuItemMoveTasks_Click(object sender, EventArgs e)
        {
            // Every early return inside the try resets the cursor itself, because those returns
            // skip the reset at the end.
            Cursor = Cursors.WaitCursor;

            try
            {

                if (_dragDropNode == null)
                {
                    Cursor = Cursors.Default;
                    return;
                }

                // Node keys hold "ID|Type": part 0 is the database ID and part 1 the node type
                // letter.
                UltraTreeNode destNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

                String destNodeType = destNode.Key.ToString().Split('|')[1];
                String destNodeID = destNode.Key.ToString().Split('|')[0];

                String sourceNodeType = _dragDropNode.Key.ToString().Split('|')[1];
                String sourceNodeID = _dragDropNode.Key.ToString().Split('|')[0];


                using (NHSession se = new NHSession())
                {
                    Prj_ActionPlanItemDao apidao = new Prj_ActionPlanItemDao();
                    // apisource is loaded from the selected node's ID and apidest from the dragged
                    // node's ID.
                    Prj_ActionPlanItem apisource = apidao.Load(Convert.ToInt32(destNodeID));
                    Prj_ActionPlanItem apidest = apidao.Load(Convert.ToInt32(sourceNodeID));



                    // Only task-to-task moves (type "T" on both nodes) are handled; any other
                    // combination ends without a change.
                    if (destNodeType == 'T'.ToString())
                    {
                        if (sourceNodeType == 'T'.ToString())
                        {
                            if (apisource == null || apidest == null)
                            {
                                Cursor = Cursors.Default;
                                return;
                            }

                            // The question text fills $1 with the selected node's caption and $2
                            // with the dragged node's caption; it stays empty if sender is neither
                            // menu item.
                            string sure = "";
                            if (sender == toolStripMenuItemFront)
                            {
                                sure = this.projectStruct_str_SureToMoveTaskUp.Replace("$1", destNode.Text);
                                sure = sure.Replace("$2", _dragDropNode.Text);
                            }
                            else if (sender == toolStripMenuItemBack)
                            {
                                sure = this.projectStruct_str_SureToMoveTaskDown.Replace("$1", destNode.Text);
                                sure = sure.Replace("$2", _dragDropNode.Text);
                            }

                            // Tree parents are compared by node reference and item parents by ID.
                            // When one pair matches and the other does not, neither branch runs
                            // and nothing changes.
                            if (destNode.Parent != _dragDropNode.Parent && apisource.Parent.ID!=apidest.Parent.ID)
                            {
                                if (NeoMessage.ShowQuestion(Program.AppName, sure) == DialogResult.No)
                                {
                                    Cursor = Cursors.Default;
                                    return;
                                }

                                // The old parent's children are read before apisource's code is
                                // replaced, so the loop below still finds apisource by ID and
                                // knows which siblings follow it.
                                DataTable children = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(apisource.Parent.ID));
                                // Gives apisource a temporary timestamp code so its old code is
                                // free while the siblings behind it move up by one.
                                apisource.Code = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond;
                                NHSession.FlushSession();


                                // Closes the gap in the old parent: each sibling after apisource
                                // gets its last code part lowered by one, e.g. 1.3 becomes 1.2,
                                // and its subtree is recoded to match.
                                for (int i = 0; i < children.Rows.Count; i++)
                                {
                                    if (Convert.ToInt32(children.Rows[i][0]) == apisource.ID)
                                    {
                                        for (int j = i + 1; j < children.Rows.Count; j++)
                                        {
                                            Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                                            Prj_ActionPlanItem item = itemDao.Load(Convert.ToInt32(children.Rows[j][0]));

                                            item.Code = AddXToCode(item.Code, -1);


                                            UpdateCodeRec(item, item.Code + ".");


                                            NHSession.FlushSession();


                                        }
                                        break;
                                    }
                                }

                                NHSession.FlushSession();

                                // Reads the new parent's children, i.e. the siblings of the
                                // dragged item, in which apisource is inserted.
                                children = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(apidest.Parent.ID));

                                // Walks from the last sibling backwards, so each item moves up
                                // into a code already vacated and no two siblings share a code
                                // mid-way. Example with siblings 1.1, 1.2, 1.3 and apidest 1.2:
                                // 1.3 becomes 1.4. Then Front moves apidest to 1.3 and gives
                                // apisource 1.2, while Back leaves apidest and gives apisource
                                // 1.3.
                                for (int i = children.Rows.Count - 1; i >= 0; i--)
                                {
                                    Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                                    Prj_ActionPlanItem item = itemDao.Load(Convert.ToInt32(children.Rows[i][0]));



                                    if (item.ID == apidest.ID)
                                    {
                                        string nuevo = "";
                                        if (sender == toolStripMenuItemFront)
                                        {
                                            nuevo = item.Code;
                                            item.Code = AddXToCode(item.Code, 1);
                                            UpdateCodeRec(item, item.Code + ".");
                                            NHSession.FlushSession();
                                        }
                                        else if (sender == toolStripMenuItemBack)
                                        {
                                            nuevo = AddXToCode(item.Code, 1);
                                        }
                                        NHSession.FlushSession();
                                        // apisource's children are recoded under nuevo before
                                        // apisource itself takes that code and its new parent.
                                        UpdateCodeRec(apisource, nuevo + ".");
                                        apisource.Parent = new Prj_ActionPlanItem(apidest.Parent.ID);
                                        apisource.Code = nuevo;
                                        NHSession.FlushSession();
                                        break;
                                    }
                                    else
                                    {
                                        item.Code = AddXToCode(item.Code, 1);
                                        UpdateCodeRec(item, item.Code + ".");
                                        NHSession.FlushSession();
                                    }
                                }

                                // Both the old and the new parent branch are rebuilt, then the
                                // moved item's node is selected again by its ID.
                                RefreshTaskNodeDescendants(destNode.Parent);
                                RefreshTaskNodeDescendants(_dragDropNode.Parent);
                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, Convert.ToInt32(destNodeID));


                            }
                            else if (destNode.Parent == _dragDropNode.Parent && apisource.Parent.ID == apidest.Parent.ID)
                            {
                                if (NeoMessage.ShowQuestion(Program.AppName, sure) == DialogResult.No)
                                {
                                    Cursor = Cursors.Default;
                                    return;
                                }


                                // Same-parent reorder: pos1 is apisource's row index and pos2
                                // apidest's among the shared siblings; both stay 0 if an ID is not
                                // found.
                                DataTable children = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(apisource.Parent.ID));
                                int pos1 = 0, pos2 = 0, i = 0;
                                foreach (DataRow dr in children.Rows)
                                {
                                    if (Convert.ToInt32(dr[0]) == apisource.ID)
                                    {
                                        pos1 = i;
                                    }
                                    else if (Convert.ToInt32(dr[0]) == apidest.ID)
                                    {
                                        pos2 = i;
                                    }
                                    i++;
                                }


                                // Moving upwards. Siblings strictly between pos2 and pos1 shift
                                // down one place (code +1), starting next to apisource's freed
                                // slot. Example: A 1.1 (apidest), B 1.2, C 1.3 (apisource): B
                                // becomes 1.3. Front then gives C 1.1 and A 1.2, giving the order
                                // C, A, B; Back gives C 1.2, giving A, C, B.
                                if (pos1 > pos2)
                                {
                                    apisource.Code = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond;
                                    NHSession.FlushSession();
                                    for (int i1 = pos1 - 1; i1 > pos2; i1--)
                                    {
                                        Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                                        Prj_ActionPlanItem item = itemDao.Load(Convert.ToInt32(children.Rows[i1][0]));

                                        item.Code = AddXToCode(item.Code, 1);

                                        UpdateCodeRec(item, item.Code + ".");


                                        NHSession.FlushSession();

                                    }


                                   
                                    string nuevo = "";

                                    // Front takes apidest's code and pushes apidest one further;
                                    // Back takes the code right after apidest.
                                    if (sender == toolStripMenuItemFront)
                                    {
                                        nuevo = apidest.Code;
                                        apidest.Code = AddXToCode(apidest.Code, 1);
                                        UpdateCodeRec(apidest, apidest.Code + ".");
                                        NHSession.FlushSession();
                                    }
                                    else if (sender == toolStripMenuItemBack)
                                    {
                                        nuevo = AddXToCode(apidest.Code, 1);
                                    }

                                    
                                    
                                    apisource.Code = nuevo;
                                    NHSession.FlushSession();
                                    UpdateCodeRec(apisource, nuevo + ".");

                                    NHSession.FlushSession();

                                }
                                else
                                {
                                    // Moving downwards mirrors the branch above: siblings between
                                    // pos1 and pos2 shift up one place (code -1), starting right
                                    // after apisource. Example: A 1.1 (apisource), B 1.2, C 1.3
                                    // (apidest): B becomes 1.1. Back then gives A 1.3 and C 1.2
                                    // (B, C, A); Front gives A 1.2 (B, A, C).
                                    apisource.Code = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond;
                                    NHSession.FlushSession();


                                    for (int i1 = pos1 + 1; i1 < pos2; i1++)
                                    {
                                        Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                                        Prj_ActionPlanItem item = itemDao.Load(Convert.ToInt32(children.Rows[i1][0]));
                                        item.Code = AddXToCode(item.Code, -1);
                                        UpdateCodeRec(item, item.Code + ".");

                                        
                                        NHSession.FlushSession();

                                    }

                                    string nuevo = "";

                                    if (sender == toolStripMenuItemBack)
                                    {
                                        nuevo = apidest.Code;
                                        apidest.Code = AddXToCode(apidest.Code, -1);
                                        UpdateCodeRec(apidest, apidest.Code + ".");
                                        NHSession.FlushSession();
                                    }
                                    else if (sender == toolStripMenuItemFront)
                                    {
                                        nuevo = AddXToCode(apidest.Code, -1);
                                    }



                                    apisource.Code = nuevo;
                                    NHSession.FlushSession();
                                    UpdateCodeRec(apisource, nuevo + ".");

                                    NHSession.FlushSession();

                                }

                                // Only one parent branch is refreshed, since both items share it.
                                RefreshTaskNodeDescendants(destNode.Parent);
                                LocateInTree(neoUltraExplorerProject1.explorerTree.treeView.Nodes, Convert.ToInt32(destNodeID));

                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception shows a generic error and logs the full exception text; changes
                // already flushed are not undone here.
                NeoMessage.ShowError(Program.AppName, this.projectStruct_str_ErrorOnOperation);
                Log.Write("ProjectStruct.toolStripMenuItemMoveTasks_Click " + exc.ToString(), Log.ERROR);
            }
            Cursor = Cursors.Default;
        }

        #endregion ProjectStruct_Drag&Drop



        /// <summary>
        /// Adds x to the number after the last dot of a code. Example: "2.3.4" with x = 1 gives
        /// "2.3.5". A code with no dot is treated as a single number, so "7" gives "8". A
        /// non-numeric last part makes Convert.ToInt32 throw.
        /// </summary>
        private string AddXToCode(string oldCode, int x)
        {
            int position = -1;

            for (int i = oldCode.Length - 1; i >= 0; i--)
            {
                if (oldCode[i] == '.')
                {
                    position = i;
                    break;
                }
            }

            // radix keeps the trailing dot, so the result is radix followed directly by the new
            // number.
            string radix = oldCode.Substring(0, position + 1);
            string suffix = oldCode.Substring(position + 1, oldCode.Length - position - 1);
            int i2 = Convert.ToInt32(suffix) + x;

            return radix + i2.ToString();
        }



        public void UpdateCodeRec(Prj_ActionPlanItem item, string code)
        {
            int suffix = 1;
            string tempstring = "Etmp";
            DataTable dt;

            dt = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(item.ID));

            foreach (DataRow dr in dt.Rows)
            {
                Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                Prj_ActionPlanItem it = itemDao.Load(Convert.ToInt32(dr[0]));


                Dictionary<string, object> criteria = new Dictionary<string, object>();

                // The wanted code for this child, e.g. "1.3." + 2 = "1.3.2".
                string ncode = code + suffix.ToString();

                criteria.Add("Code", ncode);
                Prj_ActionPlanItem i = itemDao.Load(criteria);

                // The lookup by Code checks whether some item already holds the wanted code.
                if (i == null)
                {
                    it.Code = ncode;
                }
                else
                {
                    // Another item holds the code, so "Etmp" is put in front of that item's code
                    // to free the wanted code. If the holder is this child itself, its code is
                    // simply written again.
                    if (i.ID != it.ID)
                    {
                        i.Code = tempstring + i.Code;
                        itemDao.Update(i);
                        NHSessionWeb.FlushSession();
                    }
                    
                    it.Code = code + suffix.ToString();
                    
                }
                itemDao.Update(it);
                // The child is saved and flushed (through NHSessionWeb) before recursing, so its
                // own children are numbered from its new code.
                NHSessionWeb.FlushSession();
                UpdateCodeRec(it, it.Code + ".");
                suffix++;
            }
                       
            
        }




        /// <summary>
        /// Empty on purpose in effect: choosing Cancel leaves the tree and data as they are.
        /// </summary>
        private void toolStripMenuItemCancel_Click(object sender, EventArgs e)
        {
        

        }



        /// <summary>
        /// Makes the selected node's item (apidest) the last child of the dragged node's item
        /// (apisource), closing the gap it leaves among its old siblings. Unlike the reorder
        /// handler, this handler leaves the cursor unchanged.
        /// </summary>
        private void toolStripMenuItemUnder_Click(object sender, EventArgs e)
        {
            try
            {
                using (NHSession se = new NHSession())
                {
                    UltraTreeNode destNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

                    int sourceNodeID = Convert.ToInt32(_dragDropNode.Key.ToString().Split('|')[0]);
                    int destNodeID = Convert.ToInt32(neoUltraExplorerProject1.explorerTree.SelectedNodes[0].Key.ToString().Split('|')[0]);

                    Prj_ActionPlanItem apisource = new Prj_ActionPlanItemDao().Load(sourceNodeID);
                    Prj_ActionPlanItem apidest = new Prj_ActionPlanItemDao().Load(destNodeID);

                    // Both items must be tasks. apidest must not already be a child of apisource
                    // (compared by reference). apisource must not be apidest or lie below it,
                    // because making apidest its child would then form a cycle.
                    if (apisource != null && apidest != null && apidest.Type == 'T' && apisource.Type == 'T' && apidest.Parent != apisource && !IsInSubtreeOf(apisource, apidest))
                    {
                        string sure = "";

                        sure = this.projectStruct_str_SureToMoveTaskUnderTask.Replace("$1", destNode.Text);
                        sure = sure.Replace("$2", _dragDropNode.Text);

                        if (NeoMessage.ShowQuestion(Program.AppName, sure) == DialogResult.No)
                        {
                            return;
                        }



                        // The old siblings are read before apidest gets its temporary code; those
                        // after it then move up by one, as in the reorder handler.
                        DataTable children = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(apidest.Parent.ID));
                        apidest.Code = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond;
                        NHSession.FlushSession();


                        for (int i = 0; i < children.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(children.Rows[i][0]) == apidest.ID)
                            {
                                for (int j = i + 1; j < children.Rows.Count; j++)
                                {
                                    Prj_ActionPlanItemDao itemDao = new Prj_ActionPlanItemDao();
                                    Prj_ActionPlanItem item = itemDao.Load(Convert.ToInt32(children.Rows[j][0]));

                                    item.Code = AddXToCode(item.Code, -1);


                                    UpdateCodeRec(item, item.Code + ".");


                                    NHSession.FlushSession();


                                }
                                break;
                            }
                        }





                        // apisource's current children decide the new code: the last row's second
                        // column plus one, or apisource's code + ".1" when it has none. Example:
                        // apisource 2.1 with children 2.1.1 and 2.1.2 gives 2.1.3; with no
                        // children it gives 2.1.1.
                        children = (new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(apisource.ID));

                        string nuevo = "";
                        if (children.Rows.Count > 0)
                        {
                            nuevo = children.Rows[children.Rows.Count - 1][1].ToString();
                            nuevo = AddXToCode(nuevo, 1);
                        }
                        else
                        {
                            nuevo = apisource.Code + ".1";
                        }

                        // apidest's subtree is recoded under the new code before apidest takes it
                        // and is re-parented and saved.
                        UpdateCodeRec(apidest, nuevo + ".");
                        apidest.Code = nuevo;
                        apidest.Parent = apisource;

                        new Prj_ActionPlanItemDao().Update(apidest);
                        NHSession.FlushSession();

                        // Rebuilds the old parent branch and the new parent node, so apidest shows
                        // under the dragged node.
                        RefreshTaskNodeDescendants(destNode.Parent);
                        RefreshTaskNodeDescendants(_dragDropNode);

                   
                    }
                }
            }
            catch (Exception exc)
            {
                NeoMessage.ShowError(Program.AppName, this.projectStruct_str_ErrorOnOperation);
                Log.Write("ProjectStruct.toolStripMenuItemUnder_Click " + exc.ToString(), Log.ERROR);
            }
        }
        

        /// <summary>
        /// Returns true when item is root itself or one of root's descendants.
        /// </summary>
        private bool IsInSubtreeOf(Prj_ActionPlanItem item, Prj_ActionPlanItem root)
        {
            // Walks up from item through each Parent until an item whose Parent is null, comparing
            // by ID rather than by reference.
            for (Prj_ActionPlanItem p = item; p != null; p = p.Parent)
            {
                if (p.ID == root.ID)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true only when both tasks yield a non-empty GetDependingProject table and the
        /// first rows carry the same ItemID; a null or empty table gives false.
        /// </summary>
        private bool TaskMovementOK(Int32 task1ID, Int32 task2ID)
        {
            DataTable di1 = (new Prj_ActionPlanItemDao().GetDependingProject(task1ID));
            DataTable di2 = (new Prj_ActionPlanItemDao().GetDependingProject(task2ID));


            if (di1 == null || di1.Rows.Count == 0 || di2 == null || di2.Rows.Count == 0)
            {
                return false;
            }

            // Only the first row of each table is compared; any further rows are ignored.
            string taskID1 = di1.Rows[0]["ItemID"].ToString();
            string taskID2 = di2.Rows[0]["ItemID"].ToString();

            if (taskID1 != taskID2)
            {
                return false;
            }

            return true;


        }


























        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal; the base Form
            // cleanup runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }







    }
}
