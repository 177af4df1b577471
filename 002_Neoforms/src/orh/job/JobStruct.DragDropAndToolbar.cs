/*
 * Handles drag-and-drop inside the job explorer tree of this form and dispatches its toolbar
 * buttons. Drag start begins a move for one selected node whose tag ends in -UE, -E or -J, and
 * only while the current view is 0. Drag over highlights an acceptable target in yellow and keeps
 * it in _previousDraggedOverNode so the next move or a rejected drop can clear it. The drop
 * handler checks the move, asks for confirmation, saves through the DAOs inside NHSession blocks,
 * then calls RefreshTree and RefreshList. Helper methods record the tags of expanded nodes in
 * _listOfExpandedNodes and expand matching nodes again after a reload.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Excel;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using Neo.forms.application.orgchart;
using Neo.Properties;
using ZalnoTra;
using NeoUtils;
using Form = System.Windows.Forms.Form;
using Image = System.Drawing.Image;

#endregion

namespace Neo.forms.orh.job
{
    public partial class JobStruct : Form
    {
        #region DnD

        /// <summary>
        /// The dragged node is read from the tree selection rather than from the drag data, so this
        /// relies on drag start having dragged only the single selected node. A dragged job goes to
        /// another job or to the node tagged "0-R". Any other dragged node is moved or assigned to
        /// a job, or, when dropped on "0-RU", has its current assignment ended. Every refusal
        /// resets the target's back colour so the yellow drag-over highlight does not stay.
        /// </summary>
        private void jobExplorer_treeNodeDragDrop(object sender, DragEventArgs e)
        {
            if (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-J"))
            {
                var n1 = jobExplorer.explorerTree.SelectedNodes[0];
                // Drag event coordinates are in screen space, so they must be converted to tree
                // client coordinates before hit-testing for a node.
                var n2 =
                    jobExplorer.explorerTree.GetNodeFromPoint(jobExplorer.explorerTree.PointToClient(new Point(e.X, e.Y)));
                if (n2 == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // Only job nodes and a node ending in "0-R" can receive a job, so any other target
                // cancels the drop.
                if (!n2.Tag.ToString().EndsWith("-J") && !n2.Tag.ToString().EndsWith("0-R"))
                {
                    e.Effect = DragDropEffects.None;
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    return;
                }

                // Tags have the form "<id>-<suffix>", and the text before the first '-' is the
                // numeric id. For example, "42-J" gives 42.
                var src = n1.Tag.ToString().Split('-')[0];
                var isOriginSelected = n1.Override.NodeAppearance.FontData.Bold;
                var dest = Convert.ToInt32(n2.Tag.ToString().Split('-')[0]);
                var isDestSelected = n2.Override.NodeAppearance.FontData.Bold;
                string msg = "";

                // The id of the dragged job's current parent. Dropping onto that parent would
                // change nothing, so it is ignored further down.
                var parentSrc = Convert.ToInt32(n1.Parent.Tag.ToString().Split('-')[0]);

                var id = Convert.ToInt32(src);

                // Dropping a job onto itself does nothing.
                if (id == dest)
                {
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    return;
                }

                if (parentSrc == dest)
                {
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    return;
                }


                // Walks up from the target through its ancestors while they are job nodes. If the
                // dragged id turns up, the target is the dragged job or one of its descendants,
                // and the move would make the job its own ancestor. Example: dragging job 5 onto
                // job 12, whose parent is 5, stops here. The walk ends at the first ancestor that
                // is not a job node.
                var currentParentNode = n2;
                while (currentParentNode != null)
                {
                    var idParetNode = Convert.ToInt32(currentParentNode.Tag.ToString().Split('-')[0]);
                    if (id == idParetNode)
                    {
                        n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                        return;
                    }

                    if (currentParentNode.Parent != null)
                    {
                        if (currentParentNode.Parent.Tag != null && currentParentNode.Parent.Tag.ToString().EndsWith("-J"))
                            currentParentNode = currentParentNode.Parent;
                        else currentParentNode = null;
                    }
                    else currentParentNode = null;
                }

                // For a job target, this counts the destination's employee-job rows with ID.Type
                // "EO" and a null EndDate. More than one such row refuses the move with a message,
                // while zero or one lets it continue. A root target skips the check.
                if (!n2.Tag.ToString().EndsWith("0-R"))
                {
                    using (var session = new NHSession())
                    {
                        var parameters = new Dictionary<string, object>();
                        parameters.Add("ID.JobID", Convert.ToInt32(dest));
                        parameters.Add("ID.Type", "EO");
                        parameters.Add("EndDate", null);
                        var employeesJob = new R_Employee_JobDao().ListByProperties(parameters);

                        if (employeesJob.Count > 1)
                        {
                            NeoMessage.ShowInfo(Program.AppName, JobStruct_str_MessageCantMoveJobNode_DestinationHasSeveralEmployees);
                            n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                            return;
                        }
                    }
                }

                // The confirmation text comes from resource strings with $1 (and $2 for a job
                // target) replaced by the node captions.
                if (n2.Tag.ToString().EndsWith("0-R"))
                    msg = JobStruct_str_MessageQuestionSureToMoveJobToRoot.Replace("$1", n1.Text);
                else
                {
                    msg = JobStruct_str_MessageQuestionSureToMoveJob.Replace("$1", n1.Text);
                    msg = msg.Replace("$2", n2.Text);
                }

                if (NeoMessage.ShowQuestion(Program.AppName, msg) != DialogResult.Yes)
                {
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    return;
                }

                // Loads the dragged job and, for a job target, the destination, then sets Parent
                // and updates the job. A root target clears Parent instead. If a load returns
                // null, nothing is saved, but the tree is still rebuilt.
                using (var session = new NHSession())
                {
                    Orh_Job_Job job = new Orh_Job_JobDao().Load(id);
                    Orh_Job_Job jobDest = null;

                    if (!n2.Tag.ToString().EndsWith("0-R"))
                    {
                        jobDest = new Orh_Job_JobDao().Load(dest);
                        if (job != null && jobDest != null)
                        {
                            job.Parent = jobDest;
                            new Orh_Job_JobDao().Update(job);
                        }
                    }
                    else if (job != null)
                    {
                        job.Parent = null;
                        new Orh_Job_JobDao().Update(job);
                    }
                }

                // Rebuilds the tree so the new hierarchy appears.
                RefreshTree();
            }
            else
            {
                // This branch takes every dragged node that does not end in "-J". Drag start only
                // allows "-E" and "-UE" here.
                var n1 = jobExplorer.explorerTree.SelectedNodes[0];

                Point p = jobExplorer.explorerTree.PointToClient(new Point(e.X, e.Y));

                UltraTreeNode n2 = jobExplorer.explorerTree.GetNodeFromPoint(p);

                if (n2 == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }

                // This parent check runs before the target-type check. A drop back onto the node's
                // own parent is therefore ignored whatever that parent is.
                int parentSrc = Convert.ToInt32(n1.Parent.Tag.ToString().Split('-')[0]);
                int dest = Convert.ToInt32(n2.Tag.ToString().Split('-')[0]);

                if (dest == parentSrc)
                {
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    return;
                }

                // Only job nodes and "0-RU" accept these nodes. The previous highlight is cleared
                // as well, because drag over may have moved it to another node.
                if (!n2.Tag.ToString().EndsWith("-J") && !n2.Tag.ToString().EndsWith("0-RU"))
                {
                    e.Effect = DragDropEffects.None;

                    if (_previousDraggedOverNode != null)
                        _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;

                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;

                    return;
                }

                e.Effect = DragDropEffects.Move;

                // For both suffixes, the employee (by the dragged id) and the destination job are
                // loaded in a short session before any checks.
                if (n2.Tag.ToString().EndsWith("-J"))
                {
                    Orh_Emp_Employee employee;
                    Orh_Job_Job jobDest;

                    using (var session = new NHSession())
                    {
                        R_Employee_JobDao emp_JobDAO = new R_Employee_JobDao();

                        employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(n1.Tag.ToString().Split('-')[0]));

                        jobDest = new Orh_Job_JobDao().Load(dest);
                    }

                    // Looks up the destination's active "EO" rows. If at least one exists and the
                    // destination has a child job node, the drop is refused with the not-a-leaf
                    // message. A job with child jobs but no active row still accepts the employee.
                    if (n1.Tag.ToString().EndsWith("-E") || n1.Tag.ToString().EndsWith("-UE"))
                    {
                        using (var session = new NHSession())
                        {
                            var parameters = new Dictionary<string, object>();
                            parameters.Add("ID.JobID", Convert.ToInt32(dest));
                            parameters.Add("ID.Type", "EO");
                            parameters.Add("EndDate", null);
                            var employeesJob = new R_Employee_JobDao().ListByProperties(parameters);

                            var flag = false;
                            if (employeesJob.Count > 0 && n2.Nodes.Count > 0)
                            {
                                foreach (UltraTreeNode n in n2.Nodes)
                                {
                                    if (n.Tag.ToString().EndsWith("-J")) flag = true;
                                }
                            }

                            if (flag)
                            {
                                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageNodeIsNotLeaf, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                                n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                                return;
                            }

                            // In the case checked here, the drop is refused without any message as
                            // soon as the destination already lists one child tagged "-E".
                            var exists = 0;
                            if ((n2.Parent.Tag) == "0-R")
                            {
                                foreach (UltraTreeNode n in n2.Nodes)
                                {
                                    if (n.Tag.ToString().EndsWith("-E"))
                                    {
                                        exists += 1;
                                    }
                                }
                                if (exists >= 1)
                                {
                                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                                    return;
                                }
                            }
                            


                        }
                    }




                    // An employee already under a job is refused if the destination already has an
                    // "-E" child with the same id. Otherwise, the node's parent job is loaded as
                    // the origin and changeEmployeeJob receives employee, origin and destination.
                    if (n1.Tag.ToString().EndsWith("-E"))
                    {
                        foreach (UltraTreeNode n in n2.Nodes)
                        {
                            if (n.Tag.ToString().EndsWith("-E"))
                            {
                                var currentId = n.Tag.ToString().Split('-')[0];
                                if (currentId == n1.Tag.ToString().Split('-')[0])
                                {
                                    NeoMessage.ShowInfo(Program.AppName, JobStruct_str_EmployeeAlreadyAssignedToJob);
                                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                                    return;
                                }
                            }
                        }

                        Orh_Job_Job jobOrigin;
                        using (var session = new NHSession())
                        {
                            jobOrigin = new Orh_Job_JobDao().Load(parentSrc);
                        }

                        // Placeholders: $1 is name plus surname, $2 is the origin job name, $3 is
                        // the destination job name.
                        var msg = JobStruct_str_QuestionSureToChangeJob;
                        msg = msg.Replace("$1", employee.Name + " " + employee.Surname);
                        msg = msg.Replace("$2", jobOrigin.Name);
                        msg = msg.Replace("$3", jobDest.Name);

                        if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                            return;
                        }

                        changeEmployeeJob(employee, jobOrigin, jobDest);
                    }
                    else if (n1.Tag.ToString().EndsWith("-UE"))
                    {
                        // An unassigned employee is assigned to the destination after a yes/no
                        // confirmation. Here $1 is the employee's full name and $2 is the
                        // destination name.
                        var msg = JobStruct_str_QuestionSureToAssignToJob;
                        msg = msg.Replace("$1", employee.Name + " " + employee.Surname);
                        msg = msg.Replace("$2", jobDest.Name);

                        if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", msg, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        {
                            n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                            return;
                        }

                        var profManagerAdd = 2;
                        var type = "EO";

                        // The employee id is passed as a string, with type "EO" and profManagerAdd
                        // passed as given. The date is today at midnight, because it goes through
                        // ToShortDateString and back, which drops the time part. A false result
                        // shows an error and returns before the highlight is cleared and before
                        // any refresh.
                        if (!new R_Employee_JobDao().
                            AssignEmployeesAndAddCompetences(employee.ID.ToString(), jobDest.ID, type,
                                                           Convert.ToDateTime(DateTime.Now.ToShortDateString()), false,
                                                           profManagerAdd))
                        {
                            NeoMessage.ShowError(Program.AppName, JobStruct_str_MessageError);
                            return;
                        }

                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                        n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                    }

                    // Both the "-E" and "-UE" paths end here, clearing the highlight and reloading
                    // tree and list.
                    n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;

                    RefreshTree();
                    RefreshList();
                }
                else if (n2.Tag.ToString().EndsWith("0-RU"))
                {
                    // An unassigned employee has nothing to end, so dropping it on "0-RU" is
                    // refused.
                    if (n1.Tag.ToString().EndsWith("-UE"))
                    {
                        e.Effect = DragDropEffects.None;

                        if (_previousDraggedOverNode != null)
                            _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;

                        n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;

                        return;
                    }

                    var src2 = Convert.ToInt32(n1.Tag.ToString().Split('-')[0]);
                    var parentSrc2 = Convert.ToInt32(n1.Parent.Tag.ToString().Split('-')[0]);

                    using (var session = new NHSession())
                    {
                        var _employee = new Orh_Emp_EmployeeDao().Load(Convert.ToInt32(n1.Tag.ToString().Split('-')[0]));
                    }

                    // Finds the active "EO" row linking the employee to the job it is under, taken
                    // from the dragged node's parent. The dialog opens only when exactly one row
                    // matches. With zero or several rows, the drop ends without a message.
                    using (var session = new NHSession())
                    {
                        var parameters = new Dictionary<string, object>();
                        parameters.Add("ID.Type", "EO");
                        parameters.Add("EndDate", null);
                        parameters.Add("ID.EmpID", src2);
                        parameters.Add("ID.JobID", parentSrc2);
                        var rEmpleadoPuestos = new R_Employee_JobDao().ListByProperties(parameters);

                        if (rEmpleadoPuestos.Count == 1)
                        {
                            // OK ends the assignment by setting EndDate from the dialog's end-date
                            // picker and updating the row, so the row is kept rather than removed.
                            var form = new DetachEmployeeFromJobForm(rEmpleadoPuestos[0]);

                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                // The time part is dropped the same way as in the assignment call
                                // above.
                                var newDate = Convert.ToDateTime(form.neoDatePickerEnd.Value.ToShortDateString());

                                using (var session2 = new NHSession())
                                {
                                    var rempleadopuesto = rEmpleadoPuestos[0];
                                    rempleadopuesto.EndDate = newDate;
                                    
                                    new R_Employee_JobDao().Update(rempleadopuesto);
                                }

                                RefreshTree();
                                RefreshList();
                                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                // Cancelling the dialog clears the highlights on both the previous
                                // node and the target.
                                e.Effect = DragDropEffects.None;

                                if (_previousDraggedOverNode != null)
                                    _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;

                                n2.Override.NodeAppearance.BackColor = System.Drawing.Color.Transparent;
                            }
                        }
                    }
                }
            }
        }
        #endregion       

        #region Move Job/Employee DnD

        #region methods

        /// <summary>
        /// Records the tag of each expanded child and recurses only into expanded nodes. A node
        /// expanded inside a collapsed parent is therefore not recorded.
        /// </summary>
        private void SearchExpandedChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode n in node.Nodes)
            {
                if (n.Expanded)
                {
                    _listOfExpandedNodes.Add(n.Tag.ToString());
                    SearchExpandedChildNodes(n);
                }
            }
        }

        /// <summary>
        /// Expands each node under the first root node whose tag is in _listOfExpandedNodes.
        /// Matching is by tag text, so a node regains its state only if its tag is the same after
        /// the reload. The first root node itself is left as it is.
        /// </summary>
        private void ExpandPreviouslyExpandedNodes()
        {
            if (jobExplorer.explorerTree.RootNodes != null)
            {
             
                foreach (UltraTreeNode node in jobExplorer.explorerTree.RootNodes[0].Nodes)
                {
                    if (!node.Expanded &&
                        _listOfExpandedNodes.Contains(node.Tag.ToString()))
                    {
                        node.Expanded = true;
                    }

                    ExpandChildNodes(node);
                }
            }
        }

        /// <summary>
        /// Recurses into every child, expanded or not, because a node restored lower down may sit
        /// under a parent that was just expanded.
        /// </summary>
        private void ExpandChildNodes(UltraTreeNode node)
        {
            foreach (UltraTreeNode n in node.Nodes)
            {
                if (!n.Expanded && _listOfExpandedNodes.Contains(n.Tag.ToString()))
                {
                    n.Expanded = true;
                }
                ExpandChildNodes(n);
            }
        }

        #endregion

        private void jobExplorer_treeNodeDragLeave(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// On the first call, _previousDraggedOverNode is seeded with the current node. Targets
        /// ending in "-J", "0-RU" or "0-R" get the Move effect. That set covers both drop branches,
        /// so which combinations of dragged node and target are valid is decided only on drop. The
        /// old highlight is cleared before the new node turns yellow. The new node is then
        /// remembered so the next call can clear it.
        /// </summary>
        private void jobExplorer_treeNodeDragOver(object sender, DragEventArgs e)
        {

            // Get the node under the mouse.
            Point p = jobExplorer.explorerTree.PointToClient(new Point(e.X, e.Y));

            UltraTreeNode n2 = jobExplorer.explorerTree.GetNodeFromPoint(p);

            if (_previousDraggedOverNode == null)
                _previousDraggedOverNode = n2;

            // Outside any node, the drop is disabled and the last highlight removed.
            if (n2 == null)
            {
                e.Effect = DragDropEffects.None;
                if (_previousDraggedOverNode != null)
                    _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;
                return;
            }

            if (!n2.Tag.ToString().EndsWith("-J") && !n2.Tag.ToString().EndsWith("0-RU") && !n2.Tag.ToString().EndsWith("0-R"))
            {
                // Resets the tree-wide override colour as well as the per-node one.
                jobExplorer.explorerTree.Override.NodeAppearance.BackColor = Color.Transparent;
                e.Effect = DragDropEffects.None;

                if (_previousDraggedOverNode != null)
                    _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;

                return;
            }

            e.Effect = DragDropEffects.Move;
            jobExplorer.explorerTree.Override.NodeAppearance.BackColor = Color.Transparent;

            if (_previousDraggedOverNode != null)
                _previousDraggedOverNode.Override.NodeAppearance.BackColor = Color.Transparent;

            n2.Override.NodeAppearance.BackColor = Color.Yellow;

            _previousDraggedOverNode = n2;
        }
        //******************* DND Movement started (jobs+employee) *********************

        private void jobExplorer_treeNodeQueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape cancels the drag. Otherwise the default action lets the drag continue.
            if (e.EscapePressed)
            {
                e.Action = DragAction.Cancel;
            }
        }

        /// <summary>
        /// Drags start only in view 0, set by ReloadJobStruct(0), so the historical view never
        /// starts a move. Selection is extended, so the count check makes sure exactly one node is
        /// dragged.
        /// </summary>
        private void jobExplorer_treeSelectionDragStart(object sender, System.EventArgs e)
        {
            if (_selectedTreeView == 0)
            {
                if (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-UE") || jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-E") || jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("-J"))
                {
                    if (jobExplorer.explorerTree.SelectedNodes.Count == 1)
                    {
                        jobExplorer.explorerTree.DoDragDrop(jobExplorer.explorerTree.SelectedNodes[0],
                                                 DragDropEffects.Move);
                    }
                }
            }
        }

        private void jobExplorer_gridResize(object sender, EventArgs e)
        {
        }

        #endregion

        #region Job Explorer ToolBar

        /// <summary>
        /// Logs the tool caption, then dispatches on the tool key. Unknown keys do nothing.
        /// </summary>
        private void explorerToolbar_ToolClick(object sender, ToolClickEventArgs e)
        {
            Log.Write("JobStruct.explorerToolbar_ToolClick: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
            switch (e.Tool.Key)
            {
                #region jobs



                // A new child job takes the selected node as its parent. _changingNodes is true
                // only while the call runs, and the root node is selected afterwards.
                case "btnNewChildJob":
                    _changingNodes = true;
                    if (jobExplorer.explorerTree.SelectedNodes.Count > 0)
                    {
                        explorerToolBar_buttonNewJobClick(jobExplorer.explorerTree.SelectedNodes[0]);
                        jobExplorer.explorerTree.RootNodes[0].Selected = true;
                    }
                    _changingNodes = false;
                    break;

                case "btnNewBrotherJob":
                    _changingNodes = true;
                    if (jobExplorer.explorerTree.SelectedNodes.Count > 0)
                    {

                        // Passing the selected node's parent makes the new job a sibling of the
                        // selected node.
                        explorerToolBar_buttonNewJobClick(jobExplorer.explorerTree.SelectedNodes[0].Parent);
                        jobExplorer.explorerTree.RootNodes[0].Selected = true;
                    }
                    _changingNodes = false;
                    break;

                // Deletion runs with _changingState true and then selects the root node, whatever
                // the selection was before.
                case "btnDeleteJob":
                    _changingState = true;
                    explorerToolBar_buttonDeleteClick();
                    jobExplorer.explorerTree.RootNodes[0].Selected = true;
                    _changingState = false;
                    break;

                case "btnEditJob":
                    explorerToolBar_buttonEditJobClick(sender);
                    break;

                // Status changes also set _changingState only for the length of the call.
                case "btnChangeStatusA":
                    _changingState = true;
                    explorerToolBar_buttonActivateJobStatusClick();
                    _changingState = false;
                    break;

                case "btnChangeStatusH":
                    _changingState = true;
                    explorerToolBar_buttonDeactivateStatusClick();
                    _changingState = false;
                    break;

                #endregion

                #region employees

                case "btnAtachEmployee":
                    explorerToolBar_buttonAtachEmployee_Click();
                    break;

                case "btnEditEmployee":
                    explorerToolBar_buttonEditEmployeeClick();
                    break;

                case "btnDetachEmployeeFromJob":
                    explorerToolBar_buttonDetachEmployee_Click();
                    break;
                case "btnReplaceEmployee":
                    explorerToolBar_buttonReplaceEmployee_Click();
                    break;

                #endregion

                #region others

                // The current view is 0 and the historical view is 1. Both reload the whole tree
                // through ReloadJobStruct.
                case "btnActualJobs":
                    ReloadJobStruct(0);
                    break;

                case "btnHistoricJobs":
                    ReloadJobStruct(1);
                    break;

                case "btnOrgChart":
                    LoadOrgChart();
                    break;

                case "btnSearch":
                    explorerToolBar_buttonSearchClick();
                    break;

                #endregion

                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the org chart as a maximised MDI child of the same parent, passing
        /// _allowEditJobStruct. Its tab is placed right after this form's tab, and then this form
        /// closes. The tab move must happen before Close, because it looks up this form's own tab.
        /// </summary>
        private void LoadOrgChart()
        {
            var form = new Neo.forms.application.orgchart.OrgChartForm(_allowEditJobStruct);
            form.Tag = NAV_OM_ORGCHART;
            form.MdiParent = MdiParent;
            form.WindowState = FormWindowState.Maximized;
            form.Text = JobStruct_lbl_lblOrgChart;
            form.Show();

            // The cast throws if MdiParent is not MDIMain.
            var mdiMain = (Neo.forms.application.MDIMain)MdiParent;

            var tab = mdiMain.ultraTabbedMdiManager1.TabFromForm(form);

            tab.Reposition(mdiMain.ultraTabbedMdiManager1.TabFromForm(this), Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);

            this.Close();
        }

        /// <summary>
        /// Stores the view, and for 0 or 1 sets the title and navigation tag. Any other value keeps
        /// the previous title and tag but still stores the view. The tree is loaded with plain
        /// extended selection. Only after that are auto-drag selection and AllowDrop turned on, and
        /// the progress bar advances through 0.3, 0.6, 0.9 and 1 along the way.
        /// </summary>
        private void ReloadJobStruct(int view)
        {
            _selectedTreeView = view;

            if (_selectedTreeView == 0)
            {
                this.Text = JobStruct_lbl_lblJobOrganizativeStructure;
                this.Tag = NAV_OM_JOBSCURRENT;
            }
            else if (_selectedTreeView == 1)
            {
                this.Text = JobStruct_lbl_lblJobStructureHistorical;
                this.Tag = NAV_OM_JOBSHISTORICAL;
            }

            Program.SetProgressBarValue(0.3);

            jobExplorer.ShowAllTabs();

            Program.SetProgressBarValue(0.6);

            jobExplorer.explorerTree.SelectionType = SelectType.Extended;

            jobExplorer.explorerTree.SelectionBehaviour = SelectionBehavior.Independent;

            LoadJobTree();

            Program.SetProgressBarValue(0.9);

            jobExplorer.explorerTree.Override.SelectionType = SelectType.ExtendedAutoDrag;

            jobExplorer.explorerTree.AllowDrop = true;

            Program.SetProgressBarValue(1);
        }

        #endregion
    }

}
