/*
 * Builds the project actions report page and handles drag and drop inside the project explorer
 * tree. BuildHTMLActions loads action totals per state and per employee for one project, fills
 * placeholders in an HTML template, and shows the result in the explorer's web browser control. A
 * drag starts in the tree selection handler, with the single selected node as its data. The
 * drag-over handler paints the node under the pointer yellow and remembers it in
 * _previousDraggedOverNode. The drop handler checks the move, asks for confirmation, saves the new
 * parent through the data access objects, then repositions or refreshes tree nodes. Node keys are
 * read throughout as "id|type" strings split on '|'.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using ZalnoTra;
using System.IO;
using IntegraDBAccess.Core;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using integradbaccess.util;
using Infragistics.Shared;
using NeoUtils;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        /// <summary>
        /// Renders the actions summary for project proyID into
        /// neoUltraExplorerProject1.webBrowserActions. It shows a bar chart of action counts by
        /// state and, when any counted state is non-zero, a table of employees and a details
        /// button.
        /// </summary>
        private void BuildHTMLActions(int proyID)
        {
            // cetiene holds one row per state, with columns state and numActions. clpi holds one
            // row per employee, with EmpID, EmpSurname, EmpName, numActions, numHours and
            // numNotEvaluated.
            DataTable cetiene; DataTable clpi;
            Prj_ActionPlanItem projectActualLoad;

            // All three queries run inside one NHSession scope, which is disposed before any HTML
            // work starts, so only the returned tables and the loaded item are used afterwards.
            using (new NHSession())
            {
                Prj_ActionPlanActionDao pDao = new Prj_ActionPlanActionDao();
                cetiene = pDao.GetActionsStateByProject(proyID);
                clpi = pDao.GetActionsStateByProjectByEmployee(proyID);
                // The project item is loaded only for its Code and Name, which go into the page
                // title.
                projectActualLoad = new Prj_ActionPlanItemDao().Load(proyID);

            }

            //CARGAR COMPONENTE WEBBROWSER-GOOGLE CHART
            StreamReader sr = new StreamReader(Application.StartupPath + @"\html\project\projectActions.html");
            // The template must exist under html\project in the application's startup folder; its
            // text is rewritten in memory and never saved back.
            string textHtml = sr.ReadToEnd();
            sr.Close();

            // $PATH$ becomes the startup folder, so the template can refer to files placed beside
            // the application.
            textHtml = textHtml.Replace("$PATH$", Application.StartupPath);


            textHtml = textHtml.Replace("$STATE_TITLE$", projectStruct_str_ActionsReportSTATE);
            

            // Each Replace swaps every occurrence of its placeholder. For example, Code "P12" with
            // Name "Audit" gives "P12 - Audit".
            textHtml = textHtml.Replace("$PROJECTNAME$", projectActualLoad.Code + " - " + projectActualLoad.Name);

            //CONTAR LOS ESTADOS
            //char {D= deleted, E= in_progress, C= cancelled, P= pending, M=done, X= not_done, O= done_partially, N= not_evaluated}
            int actionsinprogress = 0;
            // Each counter adds up numActions over all rows with the matching state letter, so
            // several rows with the same letter are summed.
            int actionscancelled = 0;
            int actionspending = 0;
            int actionsnotdone = 0;
            int actionspartiallydone = 0;
            int actionsdone = 0;
            int actionsnotevaluated = 0;
            // A row with a null or empty state is skipped. Otherwise the state text must be
            // exactly one character, because Convert.ToChar on a string throws for any other
            // length.
            foreach (DataRow codr in cetiene.Rows)
            {
                if (!string.IsNullOrEmpty(codr["state"].ToString()))
                {
                    switch (Convert.ToChar(codr["state"].ToString()))
                    {
                        // Deleted actions ('D') are not counted anywhere, and any letter not
                        // listed here is ignored in the same way.
                        case 'D': break;
                        case 'E': actionsinprogress += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'C': actionscancelled += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'N': actionsnotevaluated += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'M': actionsdone += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'X': actionsnotdone += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'P': actionspending += Convert.ToInt32(codr["numActions"].ToString()); break;
                        case 'O': actionspartiallydone += Convert.ToInt32(codr["numActions"].ToString()); break;
                    }
                }
            }

            //MAX  DE LA ESCALA
            int max = actionsinprogress; if (actionscancelled > max) { max = actionscancelled; }
            // max ends up as the largest of the seven counted states. It is used as the upper end
            // of the chart scale.
            if (actionspending > max) { max = actionspending; } if (actionsdone > max) { max = actionsdone; }
            if (actionspartiallydone > max) { max = actionspartiallydone; }
            if (actionsnotdone > max) { max = actionsnotdone; }
            if (actionsnotevaluated > max) { max = actionsnotevaluated; }

            bool showChart = true;
            // showChart only decides whether the people table and details button appear. The chart
            // URL is still built and inserted when every count is zero.
            if (max == 0) { showChart = false; }
            // The 5 added to max leaves room past the longest bar for its value label. For
            // example, counts 3 and 7 give max 7, so both the axis range and the data scale run
            // from 0 to 12.
            max += 5;

            // The counts are passed to the chart service in a fixed order: in progress, partially
            // done, cancelled, done, not evaluated, pending, not done. The i-th "t" marker under
            // chm writes that same count as a text label on bar i. Adding or removing a state
            // means changing chd, chxl and chm together.
            string chartUrl = "http://chart.apis.google.com/chart?cht=bhg&chs=500x250&chd=t:" +
                    actionsinprogress + "," + actionspartiallydone + "," + actionscancelled + "," + actionsdone + "," + actionsnotevaluated + "," + actionspending + "," + actionsnotdone +
                    "&chxt=x,y&chxl=1:|Canceladas|Pospuestas|No cumplidas|Cumplidas parcialmente|Cumplidas|En espera|No evaluadas&chxr=0,0," + max + "&chds=0," + max + "&chco=4d89f9|c6d9fd" +

                    "&chm=t" + actionsinprogress + ",333333,0,0,11|" +
                    "t" + actionspartiallydone + ",333333,0,1,11|" +
                    "t" + actionscancelled + ",333333,0,2,11|" +
                    "t" + actionsdone + ",333333,0,3,11|" +
                    "t" + actionsnotevaluated + ",333333,0,4,11|" +
                    "t" + actionspending + ",333333,0,5,11|" +
                    "t" + actionsnotdone + ",333333,0,6,11";


            // The finished chart address replaces $STATE_URL$ in the template, presumably as an
            // image source.
            textHtml = textHtml.Replace("$STATE_URL$", chartUrl);

            //INFORMACIÓN DE PERSONAS
            if (showChart)
            {
                // The people section is built as its own small template. Its header, body and
                // title placeholders are filled below, and the result is then put into
                // $PEOPLE_SECTION$ of the page.
                string peopleTable = "<div style='clear:both'><br /><h3 class='people'>$PEOPLE_TITLE$</h3><br /><table width='85%' style='margin-left:45px;'><thead><tr>$TABLE_EMPLOYEES_THEADER$</tr></thead><tbody>$TABLE_EMPLOYEES_TBODY$</tbody></table><br /></div>";

                // cou counts the rows written so far. Rows at even positions (0, 2, ...) get the
                // 'odd' class tag.
                int cou = 0;
                string cotBody = "";

                // A null employee table leaves the body empty, so the table still shows its header
                // row.
                if (clpi != null)
                {
                    foreach (DataRow dr in clpi.Rows)
                    {

                        // The name is shown as "Surname, Name". It is written into the HTML
                        // without escaping.
                        string name = dr["EmpSurname"].ToString() + ", " + dr["EmpName"].ToString();
                        if (cou % 2 == 0) { cotBody += "<tr class='odd'>"; }
                        string numHours = "";
                        // Math.Round rounds half to even by default. With _showDecimals, 3.46
                        // shows as 3.5. Without it, 3.46 shows as 3, and 2.5 also shows as 2.
                        if (_showDecimals)
                        {
                            numHours = Math.Round(Convert.ToDouble(dr["numHours"].ToString()), 1).ToString();
                        }
                        else
                        {
                            numHours = Math.Round(Convert.ToDouble(dr["numHours"].ToString()), 0).ToString();
                        }


                        // Each name becomes an anchor whose id is the employee ID and whose name
                        // is "Employee". This lets page script or the host pick out the clicked
                        // employee.
                        cotBody = cotBody + "<td style='width:200px'><a id='" + dr["EmpID"].ToString() + "' name='" + "Employee" +
                            "' style='cursor:pointer' >" + name + "</a></td>" +
                            "<td style='width:120px;text-align:center'>" + dr["numActions"].ToString() + "</td>" +
                            "<td style='width:120px;text-align:center'>" + numHours + "</td>" +
                            "<td style='width:120px;text-align:center'>" + dr["numNotEvaluated"].ToString() + "</td></tr>";
                        cou++;
                    }
                }


                // The header placeholders are inserted first and then replaced by their localized
                // strings a few lines down, so this order must be kept.
                peopleTable = peopleTable.Replace("$TABLE_EMPLOYEES_THEADER$", "<th>$EMPLOYEE$</th><th>$NUMACTIONS$</th><th>$NUMHOURS$</th><th>$NUMACTIONS_NOT_EVALUATED$</th>");
                peopleTable = peopleTable.Replace("$TABLE_EMPLOYEES_TBODY$", cotBody);
                peopleTable = peopleTable.Replace("$PEOPLE_TITLE$", projectStruct_str_ActionsReportPEOPLETITLE);
                peopleTable = peopleTable.Replace("$NUMACTIONS$", projectStruct_str_ActionsReportNUMACTIONS);
                peopleTable = peopleTable.Replace("$NUMHOURS$", projectStruct_str_ActionsReportNUMHOURS);
                peopleTable = peopleTable.Replace("$NUMACTIONS_NOT_EVALUATED$", projectStruct_str_ActionsReportNUMACTIONS_NOT_EVALUATED);
                peopleTable = peopleTable.Replace("$EMPLOYEE$", projectStruct_str_ActionsReportEMPLOYEE);
                // The page gets $PEOPLE_SECTION$ only here or in the else branch, so exactly one
                // of the two always replaces it.
                textHtml = textHtml.Replace("$PEOPLE_SECTION$", peopleTable);

                //DETALLES
                string detailsButton = "<table style='background: white'>" +
                    "<tr style='background: white'>" +
                    "<td style= 'width:600px; background:white' align='left'  >&nbsp;</td>" +
                    "<td style='width:50px;  background:white' align='right'> <input class='" 
                    + "bluebutton" + "' name='btnActionDetails'" +
                    "type='button' value='Ver detalles'  style='height:25px;width:80;margin-right:3px;margin-top:3px;margin-bottom:6px; cursor:pointer'/></td> </tr></table>";

                // The button is named btnActionDetails, which lets other code find it in the page.
                // Its caption is a fixed literal, not a localized string.
                textHtml = textHtml.Replace("$DETAILS_SECTION$", detailsButton);
            }
            else
            {
                // With no counted actions, both optional sections collapse to a line break, so no
                // placeholder text is left in the page.
                textHtml = textHtml.Replace("$PEOPLE_SECTION$", "<br/>");
                textHtml = textHtml.Replace("$DETAILS_SECTION$", "<br/>");
            }

            // Setting DocumentText loads the finished HTML straight into the browser control,
            // without any file on disk.
            neoUltraExplorerProject1.webBrowserActions.DocumentText = textHtml;
        }

        /// <summary>
        /// Runs repeatedly while a node is dragged over the explorer tree. It sets the drop effect
        /// and moves the yellow highlight to the node under the pointer.
        /// </summary>
        private void neoUltraExplorerProject1_treeNodeDragOver(object sender, DragEventArgs e)
        {

            // Convert the mouse pointer into the tree's coordinate system.   
            Point p = neoUltraExplorerProject1.explorerTree.PointToClient(new Point(e.X, e.Y - 20));

            // Determine which node the mouse is over, if any.   
            UltraTreeNode targetUltraNode = neoUltraExplorerProject1.explorerTree.GetNodeFromPoint(p);

            // On the first call of a drag, the remembered node starts as the current target, so
            // the clearing steps below always have a node to work on once one has been hit.
            if (_previousDraggedOverNode == null) _previousDraggedOverNode = targetUltraNode;
            

            // If the mouse is not over a node, there's nothing to do.   
            if (targetUltraNode == null)
            {
                // Setting the effect to None shows the no-drop cursor over empty tree space. It
                // also clears the last highlighted node so no yellow is left behind.
                e.Effect = DragDropEffects.None;
                if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                return;
            }

            // Setting e.Effect is actually what defines the cursor we see when we drag drop.    
            e.Effect = DragDropEffects.Move;

            // The tree-wide override is reset to transparent each time. Only the per-node override
            // set below carries the highlight.
            neoUltraExplorerProject1.explorerTree.Override.NodeAppearance.BackColor = Color.Transparent;

            if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;


            // Change the color of the targeted node, and save it for later.   
            targetUltraNode.Override.NodeAppearance.BackColor = Color.Yellow;
            // Remembering the target lets the next drag-over or the drop remove this highlight.
            _previousDraggedOverNode = targetUltraNode;

        }


        /// <summary>
        /// Applies a drop onto the explorer tree. The target is found with the same 20-pixel upward
        /// shift as in drag-over, so the highlighted node and the target node agree. The dragged
        /// node is the first selected node, which drag start guarantees to be the only one.
        /// </summary>
        private void neoUltraExplorerProject1_treeNodeDragDrop(object sender, DragEventArgs e)
        {
            // Convert the mouse pointer into the tree's coordinate system.   
            Point p = neoUltraExplorerProject1.explorerTree.PointToClient(new Point(e.X, e.Y - 20));

            // Determine which node the mouse is over, if any.   
            UltraTreeNode targetUltraNode = neoUltraExplorerProject1.explorerTree.GetNodeFromPoint(p);

            //NODVO PADRE
            UltraTreeNode dragUltraNode = neoUltraExplorerProject1.explorerTree.SelectedNodes[0];

            // Dropping a node onto itself does nothing except clear the highlights.
            if (dragUltraNode == targetUltraNode)
            {
                e.Effect = DragDropEffects.None;
                if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                return;
            }

            //Hijo
            UltraTreeNode tv = targetUltraNode;
            UltraTreeNode pa;
            // Walks up from the target through each ancestor to the root. If the dragged node is
            // found on the way, the drop would move a node under its own descendant. For example,
            // an area dropped onto a project inside one of its own sub-areas is refused with a
            // message.
            while (tv.Parent != null)
            {
                pa = tv.Parent;
                if (pa == dragUltraNode)
                {
                    NeoMessage.ShowInfo(Program.AppName, projectStruct_str_MoveNotAllowed);
                    e.Effect = DragDropEffects.None;
                    if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                    targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                    return;
                }
                tv = pa;
            }

            // The three position items of the context menu are hidden by default. They only become
            // visible for a valid task-on-task drop.
            toolStripMenuItemFront.Visible = false;
            toolStripMenuItemBack.Visible = false;
            toolStripMenuItemUnder.Visible = false;

            // The text after '|' in the key is the node type letter. Each region below tests one
            // pair of dragged and target types, so at most one of them can act on a given drop.
            string ttipoPadre = dragUltraNode.Key.ToString().Split('|')[1];

            #region TAREA SOBRE TAREA
            // For a task dropped on a task, TaskMovementOK decides whether the move is allowed. No
            // data changes here. If it is allowed, the target is stored in _dragDropNode and the
            // context menu opens at the drop point so the user can choose a position.
            if (ttipoPadre == 'T'.ToString() && targetUltraNode.Key.ToString().Split('|')[1] == 'T'.ToString())
            {
                bool movementOK;

                using (new NHSession())
                {
                    // Both ids come from the part of the key before '|'. A key whose id part is
                    // not numeric makes Convert.ToInt32 throw.
                    int idDest = Convert.ToInt32(targetUltraNode.Key.ToString().Split('|')[0]);
                    int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);

                    // TaskMovementOK is called inside the session scope, so any loading it does
                    // can use that session.
                    movementOK = TaskMovementOK(idDest, idOri);
                }

                if (movementOK)
                {
                    _dragDropNode = targetUltraNode;

                    toolStripMenuItemFront.Visible = true;
                    toolStripMenuItemBack.Visible = true;
                    toolStripMenuItemUnder.Visible = true;

                    // This case falls through to the end of the method, where the drop effect and
                    // highlights are reset.
                    contextMenuStrip1.Show(new Point(e.X, e.Y));
                }
            }
            #endregion
            #region PROYECTO SOBRE AREA
            // A project ('Y') dropped on an area ('A') becomes a member of that area once the user
            // confirms.
            if (ttipoPadre == 'Y'.ToString() && targetUltraNode.Key.ToString().Split('|')[1] == 'A'.ToString())
            {


                _dragDropNode = targetUltraNode;

                // The error flag decides whether the tree node is moved. The tree is changed only
                // if no exception was thrown while saving.
                bool errorDetected2 = false;
                try
                {
                    Prj_ActionPlanArea areadestino = null;

                    Prj_ActionPlanItem procorigen = null;

                    using (new NHSession())
                    {
                        int idDest = Convert.ToInt32(targetUltraNode.Key.ToString().Split('|')[0]);
                        int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);

                        areadestino = new Prj_ActionPlanAreaDao().Load(idDest);
                        procorigen = new Prj_ActionPlanItemDao().Load(idOri);

                        // If either record cannot be loaded, nothing is saved. The tree node is
                        // still repositioned below, because no exception occurred.
                        if (areadestino != null && procorigen != null)
                        {


                            string st = "";
                            // Placeholder $1 in the localized question gets the dragged node's
                            // text, and $2 gets the target node's text. The same scheme is used by
                            // every confirmation in this method.
                            st = projectStruct_str_SureToMoveProjectToArea.Replace("$1", dragUltraNode.Text);
                            st = st.Replace("$2", targetUltraNode.Text);

                            // Answering No returns at once, so neither the database nor the tree
                            // changes.
                            if (NeoMessage.ShowQuestion(Program.AppName, st) == DialogResult.No)
                            {
                                //CANCELA
                                e.Effect = DragDropEffects.None;
                                if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                return;
                            }


                            // The area is set through a new instance that carries only the
                            // destination ID, rather than the loaded areadestino object.
                            procorigen.Area = new Prj_ActionPlanArea(areadestino.ID);
                            new Prj_ActionPlanItemDao().Update(procorigen);
                        }
                    }


                }
                catch (Exception err)
                {
                    NeoMessage.ShowError(Program.AppName, projectStruct_str_ErrorOnOperation);
                    Log.Write("ProjectStruct.neoUltraExplorerProject1_treeNodeDragDrop " + err.ToString(), Log.ERROR); errorDetected2 = true;
                }

                // Reposition moves the dragged node under the target's child collection, so the
                // tree shows the change without a reload.
                if (!errorDetected2) dragUltraNode.Reposition(_dragDropNode.Nodes);



            }
            #endregion
            #region TAREA SOBRE PROYECTO

            

            // A task ('T') dropped on a project ('Y') is re-parented. The task takes the next code
            // under its new project, and its old siblings after it are renumbered.
            if (dragUltraNode.Key.ToString().Split('|')[1] == 'T'.ToString() && 
                targetUltraNode.Key.ToString().Split('|')[1] == 'Y'.ToString())
            {

                _dragDropNode = targetUltraNode;

                try
                {


                    using (new NHSession())
                    {
                        int idDest = Convert.ToInt32(targetUltraNode.Key.ToString().Split('|')[0]);
                        int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);


                        Prj_ActionPlanItem taskorigen, projdestino;
                        projdestino = new Prj_ActionPlanItemDao().Load(idDest);
                        taskorigen = new Prj_ActionPlanItemDao().Load(idOri);


                        // The move goes ahead only if both records load, the loaded types really
                        // are task 'T' and project 'P', the task is not already under this
                        // project, and TaskMovementOK allows it.
                        if (projdestino != null && taskorigen != null && taskorigen.Type == 'T'
                            && projdestino.Type == 'P' && taskorigen.Parent != projdestino && TaskMovementOK(idDest, idOri))
                        {

                            string st = "";
                            st = projectStruct_str_SureToMoveTaskToProject.Replace("$1", dragUltraNode.Text);
                            st = st.Replace("$2", targetUltraNode.Text);

                            if (NeoMessage.ShowQuestion(Program.AppName, st) == DialogResult.No)
                            {
                                //CANCELA
                                e.Effect = DragDropEffects.None;
                                if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                return;
                            }

                            // Children of the old parent are read before any change. Column 0 of
                            // each row is the item ID, and column 1 is its code.
                            DataTable children = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(taskorigen.Parent.ID);
                            // The task's code is set to a value made from the current time and
                            // flushed before siblings are renumbered. While the other codes shift,
                            // the task therefore holds a code built differently from the sibling
                            // codes.
                            taskorigen.Code = DateTime.Now.ToString() + "." + DateTime.Now.Millisecond;
                            NHSession.FlushSession();

                            // Finds the task among its old siblings. Every sibling after it then
                            // has its code passed through AddXToCode with -1 and handed to
                            // UpdateCodeRec with a trailing dot, and the session is flushed after
                            // each one. Siblings before the task keep their codes.
                            for (int i = 0; i < children.Rows.Count; i++)
                            {
                                if (Convert.ToInt32(children.Rows[i][0]) == taskorigen.ID)
                                {
                                    for (int j = i + 1; j < children.Rows.Count; j++)
                                    {
                                        Prj_ActionPlanItem sibling = new Prj_ActionPlanItemDao().Load(Convert.ToInt32(children.Rows[j][0]));
                                        sibling.Code = AddXToCode(sibling.Code, -1);
                                        UpdateCodeRec(sibling, sibling.Code + ".");
                                        NHSession.FlushSession();
                                    }
                                    break;
                                }
                            }

                            // The new code comes from the last row of the destination's child
                            // list, passed through AddXToCode with +1. A project with no children
                            // gives its own code plus ".1"; for example, project "3" gives "3.1".
                            children = new Prj_ActionPlanItemDao().GetPrj_ActionPlanItem_ListChildrenByProject(projdestino.ID);
                            string newCode = "";
                            if (children.Rows.Count > 0)
                            {
                                newCode = children.Rows[children.Rows.Count - 1][1].ToString();
                                newCode = AddXToCode(newCode, 1);
                            }
                            else
                            {
                                newCode = projdestino.Code + ".1";
                            }

                            // Code and Parent are set together and saved. UpdateCodeRec then runs
                            // with the new code plus a dot, after the flush.
                            taskorigen.Code = newCode;
                            taskorigen.Parent = projdestino;
                            new Prj_ActionPlanItemDao().Update(taskorigen);
                            NHSession.FlushSession();
                            UpdateCodeRec(taskorigen, taskorigen.Code + ".");

                            // Here the tree is refreshed from the old parent node and the new
                            // project node rather than moved with Reposition, so both branches
                            // show the renumbered codes.
                            RefreshTaskNodeDescendants(dragUltraNode.Parent);
                            RefreshTaskNodeDescendants(_dragDropNode);

                        }
                    }
                }
                catch (Exception err)
                {
                    NeoMessage.ShowError(Program.AppName, projectStruct_str_ErrorOnOperation);
                    Log.Write("ProjectStruct.neoUltraExplorerProject1_treeNodeDragDrop " + err.ToString(), Log.ERROR);
                }
            }
            #endregion
            #region AREA SOBRE AREA

            // An area dropped on another area becomes its sub-area once the user confirms.
            if (dragUltraNode.Key.ToString().Split('|')[1] == 'A'.ToString() &&
                targetUltraNode.Key.ToString().Split('|')[1] == 'A'.ToString())
            {

                _dragDropNode = targetUltraNode;

                bool errorDetected3 = false;

                try
                {
                    Prj_ActionPlanArea areaorigen = null;
                    Prj_ActionPlanArea areadestino = null;

                    using (new NHSession())
                    {
                        int idDest = Convert.ToInt32(targetUltraNode.Key.ToString().Split('|')[0]);
                        int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);

                        areadestino = new Prj_ActionPlanAreaDao().Load(idDest);
                        areaorigen = new Prj_ActionPlanAreaDao().Load(idOri);

                        if (areadestino != null && areaorigen != null)
                        {


                            string st = "";
                            st = projectStruct_str_SureToMoveAreaToArea.Replace("$1", dragUltraNode.Text);
                            st = st.Replace("$2", targetUltraNode.Text);

                            if (NeoMessage.ShowQuestion(Program.AppName, st) == DialogResult.No)
                            {
                                //CANCELA
                                e.Effect = DragDropEffects.None;
                                if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                return;
                            }

                            // As in the project-to-area case, the parent is given as a new
                            // instance carrying only the destination ID.
                            areaorigen.ParentArea = new Prj_ActionPlanArea(areadestino.ID);
                            new Prj_ActionPlanAreaDao().Update(areaorigen);
                        }
                    }


                }
                catch (Exception err)
                {
                    NeoMessage.ShowError(Program.AppName, projectStruct_str_ErrorOnOperation);
                    Log.Write("ProjectStruct.neoUltraExplorerProject1_treeNodeDragDrop " + err.ToString(), Log.ERROR); errorDetected3 = true;
                }

                // The tree node moves only when saving threw no exception. This also covers the
                // case where a record failed to load.
                if (!errorDetected3) dragUltraNode.Reposition(_dragDropNode.Nodes);



            }

            #endregion

            #region AREA SOBRE ROOT_NODE

            // An area dropped on the root node ('R') becomes a top-level area. This is allowed
            // only when the toolbar combo cmbType holds 'E', 'H' or 'X'.
            if (dragUltraNode.Key.ToString().Split('|')[1] == 'A'.ToString()
                && targetUltraNode.Key.ToString().Split('|')[1] == 'R'.ToString())
            {

                _dragDropNode = targetUltraNode;
                bool errorDetected5 = false;
                // The combo value must convert to a single character, otherwise Convert.ToChar
                // throws before the switch is reached.
                char tipo1 = Convert.ToChar(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).Value);
                switch (tipo1)
                {
                    case 'E':
                    case 'H':
                    case 'X':
                        try
                        {


                            using (new NHSession())
                            {


                                int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);

                                Prj_ActionPlanArea AreaOrigen = new Prj_ActionPlanAreaDao().Load(idOri);


                                if (AreaOrigen != null)
                                {

                                    string st = "";
                                    st = projectStruct_str_SureToMoveAreaToRootNode.Replace("$1", dragUltraNode.Text);
                                    st = st.Replace("$2", targetUltraNode.Text);

                                    if (NeoMessage.ShowQuestion(Program.AppName, st) == DialogResult.No)
                                    {
                                        //CANCELA
                                        e.Effect = DragDropEffects.None;
                                        if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                        targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                        return;
                                    }

                                    //MOVIMIENTO AREA SOBRE ROOT NODE
                                    AreaOrigen.ParentArea = null;
                                    new Prj_ActionPlanAreaDao().Update(AreaOrigen);

                                }

                            }
                        }
                        catch (Exception err)
                        {
                            NeoMessage.ShowError(Program.AppName, projectStruct_str_ErrorOnOperation);
                            Log.Write("ProjectStruct.neoUltraExplorerProject1_treeNodeDragDrop AreaSobreRoot " + err.ToString(), Log.ERROR); errorDetected5 = true;
                        }

                        if (!errorDetected5) dragUltraNode.Reposition(_dragDropNode.Nodes);
                        break;

                    // For any other combo value, the drop is cancelled and the highlights cleared
                    // without touching data.
                    default:
                        //CANCELAR
                        e.Effect = DragDropEffects.None;
                        if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                        targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                        return;
                }


            }
            #endregion

            #region PROYECTO SOBRE ROOT_NODE

            // A project dropped on the root node is detached from both its parent item and its
            // area, under the same combo-value rule as areas on the root.
            string tipohijodrag = dragUltraNode.Key.ToString().Split('|')[1].ToString();
            if (tipohijodrag == 'Y'.ToString() && targetUltraNode.Key.ToString().Split('|')[1] == 'R'.ToString())
            {
                _dragDropNode = targetUltraNode;

                bool errorDetected6 = false;
                char tipo1 = Convert.ToChar(((ComboBoxTool)ultraToolbarsManager1.Tools["cmbType"]).Value);
                switch (tipo1)
                {

                    case 'E':
                    case 'H':
                    case 'X':

                        try
                        {


                            using (new NHSession())
                            {


                                int idOri = Convert.ToInt32(dragUltraNode.Key.ToString().Split('|')[0]);

                                Prj_ActionPlanItem ProyOrigen = new Prj_ActionPlanItemDao().Load(idOri);


                                // The stored item must really be a project. A node typed 'Y' whose
                                // record has another Type is left unchanged, but the tree node is
                                // still repositioned below.
                                if (ProyOrigen != null && ProyOrigen.Type == 'P') //ES UN PROYECTO
                                {

                                    string st = "";
                                    st = projectStruct_str_SureToMoveProjectToRootNode.Replace("$1", dragUltraNode.Text);
                                    st = st.Replace("$2", targetUltraNode.Text);

                                    if (NeoMessage.ShowQuestion(Program.AppName, st) == DialogResult.No)
                                    {
                                        //CANCELA
                                        e.Effect = DragDropEffects.None;
                                        if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                        targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                                        return;
                                    }


                                    //MOVIMIENTO PROYECTO SOBRE ROOT NODE
                                    ProyOrigen.Parent = null;
                                    ProyOrigen.Area = null;
                                    new Prj_ActionPlanItemDao().Update(ProyOrigen);


                                }

                            }
                        }
                        catch (Exception err)
                        {
                            NeoMessage.ShowError(Program.AppName, projectStruct_str_ErrorOnOperation);
                            Log.Write("ProjectStruct.neoUltraExplorerProject1_treeNodeDragDrop ProyectoSobreRoot " + err.ToString(), Log.ERROR); errorDetected6 = true;
                        }

                        // Here a thrown exception leaves the switch early, which keeps the tree
                        // node where it was.
                        if (errorDetected6) break;
                        dragUltraNode.Reposition(_dragDropNode.Nodes);

                        break;

                    default:
                        //CANCELAR
                        e.Effect = DragDropEffects.None;
                        if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                        targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
                        return;
                }


            }
            #endregion

            // Finally, we need to reset the highlight coloring if we've moused over a node.   
            e.Effect = DragDropEffects.None;
            // Every drop that did not return early ends here. The effect reported back is always
            // None, and both the remembered node and the target lose their highlight.
            if (_previousDraggedOverNode != null) _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
            targetUltraNode.Override.NodeAppearance.BackColor = Color.Transparent;
        }
        /// <summary>
        /// Starts a move drag only when exactly one tree node is selected, so the drop handler can
        /// rely on SelectedNodes[0] being the dragged node.
        /// </summary>
        private void neoUltraExplorerProject1_treeSelectionDragStart(object sender, EventArgs e)
        {
            // Perform the drag and drop, depending upon the effect.  
            if (neoUltraExplorerProject1.explorerTree.SelectedNodes.Count == 1)
            {
                // The selected UltraTreeNode itself is passed as the drag data. Move is the only
                // effect offered, which matches the Move effect set in drag-over.
                neoUltraExplorerProject1.explorerTree.DoDragDrop(neoUltraExplorerProject1.explorerTree.SelectedNodes[0],
                     DragDropEffects.Move);
            }
        }
    }
}
