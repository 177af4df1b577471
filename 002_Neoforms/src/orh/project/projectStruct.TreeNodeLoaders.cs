/*
 * Builds a tree of action-plan areas, projects and tasks into Infragistics tree node collections,
 * using three in-memory lists that LoadAreasAndPlanItems fills, so that method has to run before
 * any loader. Every node gets a Key of "ID|kind", where the kind is 'A' for an area, 'Y' for a
 * root project and 'T' for a task, and a Tag of "ID|status letter". The loaders read these two
 * strings back from parent nodes to decide which items go beneath them. Area loaders call the
 * project loaders and then themselves on each area's children, project loaders call the matching
 * task loader, and task loaders recurse into tasks to reach subtasks. Separate variants filter by
 * status 'H', 'X' or pending states, and AddRecursive flattens a built tree into _nodesList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;

namespace Neo.forms.orh.project
{
    public partial class projectStruct : Form
    {
        #region Load Trees Methods


        /// <summary>
        /// Adds sub-area folders under each area node in nodos, then fills the new level with
        /// projects and deeper sub-areas. Projects are attached to an area only when LoadProjects
        /// runs on the collection that holds it. This method does that for the child level after
        /// adding sub-areas, so the projects of the nodes in nodos themselves depend on whoever
        /// calls LoadProjects on that collection.
        /// </summary>
        private void LoadJobs(TreeNodesCollection nodos)
        {
            UltraTreeNode nProyecto = new UltraTreeNode();

            foreach (UltraTreeNode nOrg in nodos.All)
            {
                // The node's ID comes from the first Tag part and its kind from the second Key
                // part, so every node in nodos needs a numeric first Tag part and a '|' in its
                // Key, or Convert and the index throw.
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                // Convert.ToChar on a string throws unless the string is exactly one character
                // long, so the Key's kind part must be a single letter.
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                // b is set only when this node gained at least one sub-area, and that is what
                // stops the recursion at leaf areas.
                bool b = false;
                foreach (Prj_ActionPlanArea item in _listAreas)
                {
                    // Only areas whose parent ID matches this area node ('A') become child
                    // folders. Top-level areas must already be in the collection before the first
                    // call.
                    if (st.Equals('A') && item.ParentArea != null && pos == item.ParentArea.ID)
                    {
                        nProyecto = new UltraTreeNode();
                        // Area text gets a leading space here, while the history and cancelled
                        // area loaders use the bare name.
                        nProyecto.Text = " " + item.Name;
                                
                        // Tag status 'E' and Key kind 'A' mark the new node as an area, so the
                        // next LoadJobs and LoadProjects passes treat it as a parent.
                        nProyecto.Tag = item.ID + "|" + 'E';
                        nProyecto.Key = item.ID + "|" + 'A';
                        nProyecto.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                        nOrg.Nodes.Add(nProyecto);
                        // _nodesAdded counts each sub-area node created here and in
                        // LoadJobsHistory.
                        _nodesAdded = _nodesAdded + 1;
                        b = true;
                    }
                }
                // Projects go on first across the whole child level, then the same level is passed
                // back to LoadJobs for the next depth. Example: area 1 gains sub-area 5,
                // LoadProjects attaches area 5's root projects and their tasks, and then LoadJobs
                // looks for areas whose parent is 5.
                if (b)
                {
                    //Cargo los proyectos
                    LoadProjects(nOrg.Nodes);

                    //Cargo acciones
                    LoadJobs(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// Same walk as LoadJobs, but only sub-areas with Status 'H' are added, each tagged 'H',
        /// and the level below is filled through LoadProjectsHistory and LoadJobsHistory. A
        /// sub-area in any other status is skipped together with everything under it, because
        /// nothing can be attached beneath a node that was never created.
        /// </summary>
        private void LoadJobsHistory(TreeNodesCollection nodos)
        {
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                foreach (Prj_ActionPlanArea item in _listAreas)
                {
                    if (st.Equals('A') && item.ParentArea != null && pos == item.ParentArea.ID)
                    {
                        if (item.Status == 'H')
                        {
                            nProyecto = new UltraTreeNode();
                            nProyecto.Text = item.Name;
                            nProyecto.Tag = item.ID + "|" + 'H';
                            nProyecto.Key = item.ID + "|" + 'A';
                            nProyecto.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                            nOrg.Nodes.Add(nProyecto);
                            _nodesAdded = _nodesAdded + 1;
                            b = true;
                        }
                    }
                }
                if (b)
                {
                    //Cargo los proyectos
                    LoadProjectsHistory(nOrg.Nodes);
                    //Cargo acciones
                    LoadJobsHistory(nOrg.Nodes);
                }

            }
        }
        /// <summary>
        /// Cancelled counterpart of LoadJobs: only sub-areas with Status 'X' become folders, each
        /// tagged 'X', and the child level is filled by LoadProjectsCancelled and
        /// LoadJobsCancelled. Unlike the other two area loaders, this one leaves _nodesAdded
        /// unchanged.
        /// </summary>
        private void LoadJobsCancelled(TreeNodesCollection nodos)
        {
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                foreach (Prj_ActionPlanArea item in _listAreas)
                {
                    if (st.Equals('A') && item.ParentArea != null && pos == item.ParentArea.ID)
                    {
                        if (item.Status == 'X')
                        {
                            nProyecto = new UltraTreeNode();
                            nProyecto.Text = item.Name;
                            nProyecto.Tag = item.ID + "|" + 'X';
                            nProyecto.Key = item.ID + "|" + 'A';
                            nProyecto.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
                            nOrg.Nodes.Add(nProyecto);
                            b = true;
                        }
                    }
                }
                if (b)
                {
                    //Cargo los proyectos
                    LoadProjectsCancelled(nOrg.Nodes);
                    //Cargo acciones
                    LoadJobsCancelled(nOrg.Nodes);
                }

            }
        }

        /// <summary>
        /// Attaches to each area node in nodos the root projects (no Parent) whose Area ID equals
        /// the area's ID and whose State is 'E'. Nodes of other kinds in the same collection, such
        /// as projects and tasks, are passed over. When anything was added, LoadTask runs on the
        /// area's children, which now include these project nodes.
        /// </summary>
        private void LoadProjects(TreeNodesCollection nodos)
        {
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if (st.Equals('A'))
                {
                    foreach (Prj_ActionPlanItem item in _listProy)
                    {
                        if (item.Parent == null && item.Area != null && pos == item.Area.ID)
                        {
                            if (item.State == 'E')
                            {
                                nProyecto = new UltraTreeNode();                                
                                nProyecto.Text = item.Code + " " + item.Name;
                                
                                // Key kind 'Y' is what LoadTask checks before hanging tasks under
                                // this project.
                                nProyecto.Tag = item.ID + "|" + 'E';
                                nProyecto.Key = item.ID + "|" + 'Y';
                                nProyecto.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                                nOrg.Nodes.Add(nProyecto);
                                b = true;
                            }
                        }
                    } 
                }
                // b tracks only projects, so an area that has sub-areas but no matching project
                // gets no LoadTask call here.
                if (b)
                {
                    //Cargo las tareas
                    LoadTask(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// History counterpart of LoadProjects: adds root projects of the area in state 'H', tags
        /// them 'H', then calls LoadTaskHistory, which uses that tag letter to pick tasks. The
        /// progress bar value is set again on every call, including the calls made from each
        /// recursion level of LoadJobsHistory.
        /// </summary>
        private void LoadProjectsHistory(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.6);
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if (st.Equals('A'))
                {
                    foreach (Prj_ActionPlanItem item in _listProy)
                    {
                        // Only root projects of the area in state 'H' appear in the history tree.
                        if (item.Parent == null && item.Area != null && pos == item.Area.ID && item.State == 'H')
                        {
                                nProyecto = new UltraTreeNode();
                                nProyecto.Text = item.Code + " " + item.Name;
                                // LoadTaskHistory reads this 'H' back as the state that every
                                // child task must have.
                                nProyecto.Tag = item.ID + "|" + 'H';
                                nProyecto.Key = item.ID + "|" + 'Y';
                                nProyecto.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                                nOrg.Nodes.Add(nProyecto);
                                b = true;
                        }
                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskHistory(nOrg.Nodes);
                }
            }
        }
        /// <summary>
        /// Fills pending-approval groups. Each node in nodos is a group whose Tag second part holds
        /// a state letter, and its first part isn't read. Every root item of Type 'P' in that state
        /// is attached with no area filter. When something was added, LoadTaskPendentAprob fills in
        /// the tasks.
        /// </summary>
        private void LoadProjectPendentAprob(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.5);
            UltraTreeNode nFase = new UltraTreeNode();
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[1];
                char st = System.Convert.ToChar(aux);

                bool b = false;
                foreach (Prj_ActionPlanItem item in _listProy)
                {
                    if (st == 'R')
                    {
                        // A group tagged with 'R' collects root 'P' projects in any of the states
                        // 'R', 'I' and 'O'.
                        if ((item.Parent == null && item.Type == 'P' && item.State == st) || (item.Parent == null && item.Type == 'P' && item.State == 'I') || (item.Parent == null && item.Type == 'P' && item.State == 'O'))
                        {
                            nProyecto = new UltraTreeNode();
                            nProyecto.Text = item.Code + " " + item.Name;
                            // The child Tag keeps the project's own state rather than the group's,
                            // so LoadTaskPendentAprob picks tasks in that same state. For example,
                            // an 'I' project under the 'R' group gets only 'I' tasks.
                            nProyecto.Tag = item.ID + "|" + item.State;
                            nProyecto.Key = item.ID + "|" + 'Y';
                            nProyecto.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                            nOrg.Nodes.Add(nProyecto);
                            b = true;
                        }
                    }
                    else
                    {
                        if (item.Parent == null && item.Type == 'P' && item.State == st)
                        {
                            // Builds the same node shape as the 'R' branch, for a group whose
                            // letter must match the project state exactly.
                            nFase = new UltraTreeNode();
                            nFase.Text = item.Code + " " + item.Name;
                            nFase.Tag = item.ID + "|" + item.State;
                            nFase.Key = item.ID + "|" + 'Y';
                            nFase.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                            nOrg.Nodes.Add(nFase);
                            b = true;
                        }
                    }


                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskPendentAprob(nOrg.Nodes);
                }
            }
        }
        /// <summary>
        /// Pending-to-close counterpart: each group node's Tag state letter selects root 'P'
        /// projects in exactly that state, with no area filter, and LoadTaskPendentToClose then
        /// attaches their tasks.
        /// </summary>
        private void LoadProjectPendentToClose(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.5);
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[1];
                char st = System.Convert.ToChar(aux);

                bool b = false;
                foreach (Prj_ActionPlanItem item in _listProy)
                {
                    if (item.Parent == null && item.Type == 'P' && item.State == st)
                    {
                        nProyecto = new UltraTreeNode();
                        nProyecto.Text = item.Code + " " + item.Name;
                        nProyecto.Tag = item.ID + "|" + item.State;
                        nProyecto.Key = item.ID + "|" + 'Y';
                        nProyecto.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                        nOrg.Nodes.Add(nProyecto);
                        b = true;
                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskPendentToClose(nOrg.Nodes);
                }
            }
        }
        /// <summary>
        /// Cancelled counterpart of LoadProjects: adds root projects of the area in state 'X', tags
        /// them 'X', then calls LoadTaskCancelled.
        /// </summary>
        private void LoadProjectsCancelled(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.6);
            UltraTreeNode nProyecto = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if (st.Equals('A'))
                {
                    foreach (Prj_ActionPlanItem item in _listProy)
                    {
                        if (item.Parent == null && item.Area != null && pos == item.Area.ID)
                        {
                            if (item.State == 'X')
                            {
                                nProyecto = new UltraTreeNode();
                                nProyecto.Text = item.Code + " " + item.Name;
                                nProyecto.Tag = item.ID + "|" + 'X';
                                nProyecto.Key = item.ID + "|" + 'Y';
                                nProyecto.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
                                nOrg.Nodes.Add(nProyecto);
                                b = true;
                            }
                        }
                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskCancelled(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// Attaches, under each project ('Y') or task ('T') node in nodos, the tasks whose Parent
        /// ID equals the node's ID, and then repeats on the new children so that subtasks nest
        /// under their task. Items that have an Area are skipped. Only states 'E' and 'X' are
        /// shown: a task in any other state is built but never added, so its subtasks never appear
        /// either.
        /// </summary>
        private void LoadTask(TreeNodesCollection nodos)
        {
            UltraTreeNode nTask = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if ((st.Equals('Y')) || (st.Equals('T')))
                {
                    foreach (Prj_ActionPlanItem item in _listTask)
                    {
                        if (item.Parent != null && item.Area == null && pos == item.Parent.ID)
                        {
                            nTask = new UltraTreeNode();
                            nTask.Text = item.Code + " " + item.Name;
                            // The Tag defaults to 'E' and is overwritten below for cancelled
                            // tasks.
                            nTask.Tag = item.ID + "|" + 'E';
                            nTask.Key = item.ID + "|" + 'T';
                            if (item.State == 'E')
                            {
                                nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                                nOrg.Nodes.Add(nTask);
                                b = true;
                            }else  if (item.State == 'X')
                            {
                                // Cancelled tasks stay in this tree but are drawn in red with the
                                // cancel icon and tagged 'J'. That sets them apart from 'E' tasks
                                // and from the 'X' tags used by the cancelled tree.
                                nTask.Override.NodeAppearance.ForeColor = Color.Red;                                
                                nTask.Tag = item.ID + "|" + 'J';
                                nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2_CANCEL);
                                nOrg.Nodes.Add(nTask);
                                b = true;
                            }
                        }

                    }
                }
                // New children carry Key kind 'T', so they qualify as parents on the next call.
                // The recursion ends at nodes that gained no children.
                if (b)
                {
                    //Cargo las tareas
                    LoadTask(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// Cancelled task tree: under each project or task node, adds the tasks in state 'X' whose
        /// Parent ID matches the node, then descends into them. item.Parent.ID is read without a
        /// null check, and _listTask as filled by LoadAreasAndPlanItems holds only items that have
        /// a Parent. Unlike LoadTask, items with an Area are not excluded here.
        /// </summary>
        private void LoadTaskCancelled(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.8);
            UltraTreeNode nTask = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if ((st.Equals('Y')) || (st.Equals('T')))
                {
                    foreach (Prj_ActionPlanItem item in _listTask)
                    {                        
                        if (item.State == 'X' && pos == item.Parent.ID)
                        {
                            nTask = new UltraTreeNode();
                            nTask.Text = item.Code + " " + item.Name;
                            nTask.Tag = item.ID + "|" + 'X';
                            nTask.Key = item.ID + "|" + 'T';
                            nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                            nOrg.Nodes.Add(nTask);
                            b = true;                            
                        }

                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskCancelled(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// History task tree: picks tasks whose State equals the status letter in the parent node's
        /// Tag. Under a project from LoadProjectsHistory (Tag "…|H") that means 'H' tasks. Each new
        /// task is tagged 'H' too, so every deeper level also matches only 'H'.
        /// </summary>
        private void LoadTaskHistory(TreeNodesCollection nodos)
        {
            UltraTreeNode nTask = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                // The state that children must have comes from the Tag's second part, while the
                // Key's second part only gates which node kinds are visited.
                String Tipo = nOrg.Tag.ToString().Split('|')[1];
                char TipoActual = System.Convert.ToChar(Tipo);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if ((st.Equals('Y')) || (st.Equals('T')))
                {
                    foreach (Prj_ActionPlanItem item in _listTask)
                    {
                      if (item.Parent != null && item.Area == null && pos == item.Parent.ID && item.State == TipoActual)
                       {
                                nTask = new UltraTreeNode();
                                nTask.Text = item.Code + " " + item.Name;
                                nTask.Tag = item.ID + "|" + 'H';
                                nTask.Key = item.ID + "|" + 'T';
                                nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                                nOrg.Nodes.Add(nTask);
                                b = true;
                       }
  
                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskHistory(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// Pending-approval task tree: children must be in the State found in the parent's Tag.
        /// Each child's Tag stores its own State, which equals the parent's, so the filter stays
        /// the same at every depth. Example: a project tagged "…|O" gets only 'O' tasks and their
        /// 'O' subtasks.
        /// </summary>
        private void LoadTaskPendentAprob(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.8);
            UltraTreeNode nTask = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                String Tipo = nOrg.Tag.ToString().Split('|')[1];
                char TipoActual = System.Convert.ToChar(Tipo);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if ((st.Equals('Y')) || (st.Equals('T')))
                {
                    foreach (Prj_ActionPlanItem item in _listTask)
                    {
                        if (item.Parent != null && item.Area == null && pos == item.Parent.ID && item.State == TipoActual)
                        {
                                nTask = new UltraTreeNode();
                                nTask.Text = item.Code + " " + item.Name;
                                nTask.Tag = item.ID + "|" + item.State;
                                nTask.Key = item.ID + "|" + 'T';
                                nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                                nOrg.Nodes.Add(nTask);
                                b = true;
                        }

                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskPendentAprob(nOrg.Nodes);
                }
            }
        }

        /// <summary>
        /// Same scheme for pending-to-close groups: the state is taken from the parent's Tag and
        /// passed down unchanged through each child's Tag.
        /// </summary>
        private void LoadTaskPendentToClose(TreeNodesCollection nodos)
        {
            Program.SetProgressBarValue(0.8);
            UltraTreeNode nTask = new UltraTreeNode();
            foreach (UltraTreeNode nOrg in nodos.All)
            {
                String aux = nOrg.Tag.ToString().Split('|')[0];
                int pos = System.Convert.ToInt32(aux);
                String Tipo = nOrg.Tag.ToString().Split('|')[1];
                char TipoActual = System.Convert.ToChar(Tipo);
                char st = System.Convert.ToChar(nOrg.Key.ToString().Split('|')[1]);

                bool b = false;
                if ((st.Equals('Y')) || (st.Equals('T')))
                {
                    foreach (Prj_ActionPlanItem item in _listTask)
                    {
                        if (item.Parent != null && item.Area == null && pos == item.Parent.ID && item.State == TipoActual)
                        {

                                nTask = new UltraTreeNode();
                                nTask.Text = item.Code + " " + item.Name;
                                nTask.Tag = item.ID + "|" + item.State;
                                nTask.Key = item.ID + "|" + 'T';
                                nTask.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
                                nOrg.Nodes.Add(nTask);
                                b = true;
                        }
                    }
                }
                if (b)
                {
                    //Cargo las tareas
                    LoadTaskPendentToClose(nOrg.Nodes);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reloads all areas and plan items inside one NHSession, which is disposed when the using
        /// block ends, and replaces _listProy and _listTask with new lists. Root items (no Parent)
        /// go to _listProy. Child items go to _listTask unless IsCopyVersion returns true, in which
        /// case they are left out of both lists. A new Prj_ActionPlanItemDao is created for each
        /// child item to make that check.
        /// </summary>
        public void LoadAreasAndPlanItems()
        {
            List<Prj_ActionPlanItem> totalPlanItems;

            using (new NHSession())
            {
                _listAreas = new Prj_ActionPlanAreaDao().List();

                totalPlanItems = new Prj_ActionPlanItemDao().List();
                _listProy = new List<Prj_ActionPlanItem>();
                _listTask = new List<Prj_ActionPlanItem>();
                foreach (Prj_ActionPlanItem item in totalPlanItems)
                {
                    
                    if (item.Parent == null)
                    {
                        _listProy.Add(item);
                    }
                    else if (!new Prj_ActionPlanItemDao().IsCopyVersion(item))
                    {
                        _listTask.Add(item);
                    }
                }
            }

            // Prefixes a space to task codes whose last dot-separated segment is between 1 and 9.
            // Example: "3.2" becomes " 3.2", while "3.12", "3.0" and a code with no dot stay as
            // they are. Convert.ToInt32 throws a FormatException when the last segment isn't a
            // number, as in "3." or "3.a".
            foreach (Prj_ActionPlanItem item in _listTask)
            {
                String[] aux_code = item.Code.Split('.');
                if (aux_code != null && aux_code.Length > 1)
                {
                    int number = System.Convert.ToInt32(aux_code[aux_code.Length - 1]);
                    if (number > 0 && number < 10)
                    {
                        item.Code = " " + item.Code;
                    }
                }
            }

        }

        /// <summary>
        /// Opens its own NHSession just for the count query and returns the DAO's count for the
        /// given state letter.
        /// </summary>
        private int GetNumberProjectsState(char state)
        {
            int numberProjects;
            using (new NHSession())
            {
                numberProjects = new Prj_ActionPlanItemDao().GetNumberProjectsByState(state);
            }
            return numberProjects;
        }
        /// <summary>
        /// Flattens the tree depth-first into _nodesList, adding each node before its children.
        /// Example: root A with children B and C, where B has child D, yields A, B, D, C.
        /// _nodesList isn't cleared here, so a repeated call appends the same nodes again.
        /// </summary>
        private void AddRecursive(TreeNodesCollection nodes)
        {
            foreach (UltraTreeNode node in nodes)
            {
                _nodesList.Add(node);
                AddRecursive(node.Nodes);
            }                      
        }
    }
}
