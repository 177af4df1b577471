/*
 * Handles the job-structure window's toolbar actions that change a job's status or the employees
 * who hold it. The explorer tree's selection drives everything: node tags end in "-J" for jobs,
 * "-E" for employees and "0-R" for the root, and the text before the first '-' is the database ID.
 * One handler either deactivates the selected jobs and their descendants, closing their open "EO"
 * assignments, or reactivates historical jobs under a parent chosen in a TreeDialog, after a
 * licensed job-count check. Three handlers attach, detach or replace the employee on one job
 * through dialog forms, each using short NHSession blocks and then refreshing tree and list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;
using integradbaccess.Core;
using integradbaccess.util;
using ZalnoTra;
using NeoUtils;
using Neo.forms.application.orgchart;
using Neo.forms.orh.job;
using Neo.forms.orh.tree;
using Infragistics.Win.UltraWinToolbars;

using NHSession = IntegraDBAccess.Core.NHSession;

namespace Neo.forms.orh.job
{
   public partial class JobStruct : Form
   {
          
       /// <summary>
       /// Toggles job status depending on which tree is shown: in the active tree it sets the
       /// selected jobs and all their descendants to 'H', and in the historical tree it sets each
       /// selected job back to 'A' under a parent the user picks. Afterwards it refreshes every
       /// open current or historical jobs window.
       /// </summary>
       private void explorerToolBar_buttonActivateJobStatusClick()
       {
           // Selected items - Selected from Explorer (Tree A)
           // DeactivateNodes -Nodes to be deactivated

           string mensaje = "";

           Log.Write("JobStruct.explorerToolbar_buttonChangeStatusClick: START", Log.DEBUG);

           // listaSelected keeps only the nodes the user picked, while listDeactivateNodes starts
           // with those nodes, gets their descendants appended by SelectChildNodes, and is the
           // list every later step works from.
           List<UltraTreeNode> listaSelected = new List<UltraTreeNode>();
           List<UltraTreeNode> listDeactivateNodes = new List<UltraTreeNode>();
          
           // With nothing selected, the handler shows a message and returns without touching any
           // data.
           if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
           {
               NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageNoItemsSelected, this);
               return;
           }

           // Check if the root node is selected, if so, not take this into account
           if (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R"))
           {

               // Unselect root node
               jobExplorer.explorerTree.RootNodes[0].Selected = false;
               
               // The root was unselected just above, so if it was the only selected node the
               // selection is now empty and the handler stops here.
               if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
               {
                   NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageNoItemsSelected, this);
                   return;
               }
           }

           // Each selected node is fully expanded and recorded in both lists before descendants
           // are gathered.
           foreach (UltraTreeNode selectedNode in jobExplorer.explorerTree.SelectedNodes)
           {
               // Expand All childs
               selectedNode.ExpandAll();

               // The nodes to be done must count the children of the selected
               listaSelected.Add(selectedNode);
               listDeactivateNodes.Add(selectedNode);
           }

           // For each selected avbove and it's descendants
           foreach (UltraTreeNode nodoSeleccionado in listaSelected)
           {
               // recursively select all children
               SelectChildNodes(nodoSeleccionado, listDeactivateNodes);
           }

           // Selecionar todos los nodos
           foreach (UltraTreeNode nodoDeactivate in listDeactivateNodes)
           {
               // Select all childs
               nodoDeactivate.Selected = true;
           }

           #region DEACTIVATE JOBS
           // A value of 0 means the active jobs tree is shown and 1 means the historical tree; any
           // other value skips both status blocks and only refreshes the windows.
           if (_selectedTreeView == 0) // if ACTIVE Jobs Tree
           {
               // Estamos en modo activo
               if (listDeactivateNodes.Count == 1)
               {
                   // One node puts its text in place of "$1"; otherwise "$1" becomes the node
                   // count, e.g. "3" when two jobs and one child were collected.
                   mensaje = JobStruct_explorerToolbar_MessageOneItemSelectedToDeactivate;
                   mensaje = mensaje.Replace("$1", jobExplorer.explorerTree.SelectedNodes[0].Text);

               }
               else
               {
                   mensaje = JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDeactivate;
                   mensaje = mensaje.Replace("$1", Convert.ToString(listDeactivateNodes.Count));
               }
               // Declining the confirmation returns before any job is loaded or changed.
               if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", mensaje, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
               {
                   return; // Cancela
               }

               UltraTreeNode currentNode;
               int numberOfJobDeactivated = 0;
               // The loop walks listDeactivateNodes from its last entry back to its first, by
               // decrementing count before each use.
               int count = (listDeactivateNodes.Count );
              
               while (count > 0)
               {
                   count--;
                   currentNode = listDeactivateNodes[count];
                   // Only job nodes are processed here; employee and root nodes in the list are
                   // passed over.
                   if (currentNode != null && currentNode.Tag.ToString().EndsWith("-J"))
                   {
                        using (NHSession session = new NHSession())
                        {
                        // Each job is handled in its own session. Its ID comes from the tag
                        // prefix, e.g. "15-J" gives 15.
                        Orh_Job_JobDao daoJob = new Orh_Job_JobDao();

                        // Get job o deactivate 
                        int idJob = Convert.ToInt32(currentNode.Tag.ToString().Split('-')[0]);
                      
                        // Get TbkJOb to be deactivated
                        Orh_Job_Job jobActive = daoJob.Load(idJob);

                        #region " Comprobaciones de Puestos Activos "

                        // Comprobar si tiene puestos asignados activos
                        Dictionary<string, object> dicTargetEmployees;

                        // Filters on assignments of type "EO" for this job that have no end date,
                        // i.e. people currently holding the job.
                        dicTargetEmployees = new Dictionary<string, object>();
                        dicTargetEmployees.Add("ID.JobID", idJob);
                        dicTargetEmployees.Add("ID.Type", "EO");
                        dicTargetEmployees.Add("EndDate", null);

                        R_Employee_JobDao daoEmpJob = new R_Employee_JobDao();
                        List<R_Employee_Job> assignedEmployeesList = daoEmpJob.ListByProperties(dicTargetEmployees);

                        // A job with current holders needs a second, per-job confirmation naming
                        // the job ($1) and the number of holders ($2). Answering No leaves that
                        // job unchanged and out of the success count.
                        if (assignedEmployeesList.Count > 0)
                        {
                            // Preparar el mensaje de confirmación
                            mensaje = JobStruct_explorerToolbar_MessageConfirmChangingStatus;
                            mensaje = mensaje.Replace("$1", currentNode.Text);
                            mensaje = mensaje.Replace("$2", assignedEmployeesList.Count.ToString());

                            // Si confirma desactivar, desactiva, la fecha fin en las empJobs y elimina el padre puesto

                            if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", mensaje, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                Log.Write("JobStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Job = " + jobActive.ID, Log.DEBUG);
                                // Status 'H' moves the job to the historical tree, and clearing
                                // Parent detaches it from the active structure.
                                jobActive.Status = 'H';
                                jobActive.Parent = null;

                                foreach (R_Employee_Job assignedEmployee in assignedEmployeesList)
                                {
                                    // Round-tripping through the short date string drops the time
                                    // part, so a run at 14:30 sets the end date to 00:00 of the
                                    // same day.
                                    assignedEmployee.EndDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                                }
                                // Counts only jobs that were actually switched to 'H', for the
                                // summary message below.
                                numberOfJobDeactivated++;
                            }
                        }
                        else
                        {
                            // No hay puestos de trabajo asignados, se puede desectivar
                            Log.Write("JobStruct.explorerToolbar_buttonChangeStatusClick: New Status = '" + 'H' + "', Job = " + jobActive.ID, Log.DEBUG);
                            // With no current holders, the job is switched to 'H' without asking
                            // again.
                            jobActive.Status = 'H';
                            jobActive.Parent = null;

                            foreach (R_Employee_Job rc in assignedEmployeesList)
                            {
                                // assignedEmployeesList is empty in this branch, so the loop does
                                // nothing here.
                                rc.EndDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                            }
                            numberOfJobDeactivated++;
                        }
                        #endregion " Comprobaciones de Puestos Activos "
                        }
                    }
               }

               // Message
               mensaje = JobStruct_explorerToolbar_MessageSuccessfulStatusChange;
               // The summary reports how many jobs changed, and is shown even when the count is 0
               // because every job was declined.
               mensaje = mensaje.Replace("$1", numberOfJobDeactivated.ToString());
               NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", mensaje, this);

           }
           # endregion
           
            #region ACTIVATE JOBS DESDE LA DESACTIVACIÓN
           else if (_selectedTreeView == 1) // if HISTORICAL TABLE Tree
           {
               // Estamos en modo histórico
               if (listDeactivateNodes.Count == 1)
               {
                   // Same message building as for deactivation: a single node's text, or the node
                   // count, replaces "$1".
                   mensaje = JobStruct_explorerToolbar_MessageOneItemSelectedToActivate;
                   mensaje = mensaje.Replace("$1", jobExplorer.explorerTree.SelectedNodes[0].Text);
               }
               else
               {
                   mensaje = JobStruct_explorerToolbar_MessageSeveralItemsSelectedToActivate;
                   mensaje = mensaje.Replace("$1", Convert.ToString(listDeactivateNodes.Count));
               }
               
               if (NeoMessage.Show(NeoMessage.QUESTION_BOX, Program.AppName, "", mensaje, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
               {
                   return; // Cancel
               }

               // Each node is reactivated on its own with its own dialog. Every break below leaves
               // this loop, so the nodes after the failing one are not processed.
               foreach (UltraTreeNode currentNode in listDeactivateNodes)
               {
                   Orh_Job_Job jobToActivate = null;

                   // Control licencias NumMaxJobs
                   using (NHSession session = new NHSession())
                   {
                       // The licence check runs before each job, so the active job count includes
                       // jobs activated earlier in this same loop.
                       Gen_SystemOption systemOption = new Gen_SystemOptionDao().Load("CALNEREN_MAXJOBS");
                       int numActiveJobs = new Orh_Job_JobDao().CountActiveJobs();
                       
                       // The stored limit is encrypted; it is decrypted with a fixed key string
                       // and must parse as an integer.
                       string valString = RijndaelMethod.Decrypt(systemOption.Value, "<LICENSE_DECRYPTION_KEY>");
                       int valInt;

                       // A value that does not decrypt to an integer shows the error message and
                       // stops all further activation.
                       if (!Int32.TryParse(valString, out valInt))
                       {
                           NeoMessage.ShowError(Program.AppName, JobStruct_str_strFraudulentAttempt);                   
                           break;
                       }
                       
                       // The limit counts as reached when active jobs equal it, e.g. with a limit
                       // of 50 and 50 active jobs no more can be activated; the message shows the
                       // limit.
                       if ( numActiveJobs >= valInt)
                       {
                           NeoMessage.ShowInfo(Program.AppName, JobStruct_str_strMaxJobsReached.Replace("$1", valString));
                           break;
                       }
                   }

                   using (NHSession session = new NHSession())
                   {
                       // Loads the job by the ID before '-' in the node tag.
                       jobToActivate = new Orh_Job_JobDao().Load(Convert.ToInt32(currentNode.Tag.ToString().Split('-')[0]));
                       Log.Write("JobStruct.explorerToolbar_buttonChangeStatusClick:  New Status = '" + 'A' + "', JobID = " + jobToActivate.ID, Log.DEBUG);
                   }

                   // Lets the user pick the new parent from the active jobs structure; the job's
                   // name is passed to the dialog.
                   TreeDialog frmSelectTree = new TreeDialog(TreeDialog.Type.ActiveJobsStructure, jobToActivate.Name);
                   frmSelectTree.Text =  JobStruct_str_SelectParentJobToActivateJob;
                  
                   frmSelectTree.ShowDialog();
                   
                   // _canceled is checked on the dialog itself rather than on a DialogResult.
                   if (!frmSelectTree._canceled)
                   {
                       // Obtenemos el elemento del tree seleccionado del nuevo padre del puesto a activar.

                       if (jobToActivate != null)
                       {
                           // Update status
                           jobToActivate.Status = 'A';
                           // The chosen parent becomes the job's parent; a null choice makes the
                           // job a root.
                           jobToActivate.Parent = frmSelectTree._selectedActiveJob;
                            
                           // Check if jobToActivate is NOT root and the parent in job (padre en tree) is root and has a employee assigned
                           using (NHSession session = new NHSession())
                           {
                               // Only one active root is allowed: if any active root already
                               // exists, the job is not saved and the loop stops.
                               if (jobToActivate.Parent == null)
                               {
                                    List<Orh_Job_Job> listRoot = new Orh_Job_JobDao().ListByStatusRootNodes('A');
                                    if (listRoot.Count >=1)
                                    {
                                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_strErrorCantCreateMoreJobRoots, this);
                                        break;
                                    }

                               }
                               else
                               {
                                   Dictionary<string, object> dicTargetEmployees;
                                   
                                   dicTargetEmployees = new Dictionary<string, object>();
                                   dicTargetEmployees.Add("ID.Type", "EO");
                                   dicTargetEmployees.Add("EndDate", null);
                                   dicTargetEmployees.Add("ID.JobID", jobToActivate.Parent.ID);

                                   R_Employee_JobDao daoEmpJob = new R_Employee_JobDao();
                                   List<R_Employee_Job> assignedEmployeesList = daoEmpJob.ListByProperties(dicTargetEmployees);
                                   // A parent with more than one current "EO" holder is refused
                                   // and the loop stops; zero or one holder lets the update go
                                   // ahead.
                                   if (assignedEmployeesList.Count > 1)
                                   {
                                       NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_strParentHasMoreThan1EmployeeAssigned, this);
                                       break;
                                   }
                               }

                               // Save new status
                               new Orh_Job_JobDao().Update(jobToActivate);
                           }

                           // Saved succesfully
                           Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Area's status changed succesfully", Log.DEBUG);
                           // A success message is shown for each job saved, so activating several
                           // jobs shows it several times.
                           NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageSuccessfulOperation, this);
                       }
                       else
                       {
                           // Problems while changing status
                           Log.Write("CompetenceStruct.explorerToolbar_buttonChangeStatusClick: Problems while changing the status of an area", Log.WARN);
                       }
                   }
                   else
                   {
                        // Cancelling the parent dialog skips only this job; the loop goes on to
                        // the next node.
                        NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageCancel, this);
                   }
               }
           }
           #endregion

           // Select the first node
           jobExplorer.explorerTree.RootNodes[0].Selected = true;

           // Refresh all forms with jobs
           foreach (Form frm in MdiParent.MdiChildren)
           {
               // Every MDI child tagged as a current or historical jobs window has its root
               // selected and its tree and list reloaded, the calling window included.
               if (frm.Tag.ToString() == NAV_OM_JOBSCURRENT || frm.Tag.ToString() == NAV_OM_JOBSHISTORICAL)
               {
                   ((JobStruct)frm).jobExplorer.explorerTree.RootNodes[0].Selected = true;
                    ((JobStruct)frm).RefreshTree();
                    ((JobStruct)frm).RefreshList();
               }
           }

           // Lowers the wait-cursor count once on the paths that reach the end of the handler.
           Program.DecWaitCursor();

       }

       /// <summary>
       /// Assigns an employee to exactly one selected job node through JobEmployeeForm, refusing
       /// jobs that already have holders and child jobs.
       /// </summary>
       private void explorerToolBar_buttonAtachEmployee_Click()
       {
           #region CHECK SELECTED NODES
            if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNode, this);
                return;
            }

            // A lone root selection is rejected; a root among several nodes is caught by the next
            // check instead.
            if (jobExplorer.explorerTree.SelectedNodes.Count == 1 && jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R"))
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNotRootNode, this);
                return;
            }

            // Assignment works on exactly one node, so multiple selections are refused.
            if (jobExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectOnlyOneNode, this);
                return;
            }
           #endregion CHECK SELECTED NODES
           
           UltraTreeNode selectedJobNode = jobExplorer.explorerTree.SelectedNodes[0];
           // Employee nodes and other non-job nodes cannot receive an assignment.
           if (!selectedJobNode.Tag.ToString().EndsWith("-J"))
           {
               NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNode, this);
               return;
           }
           // Job ID from the tag prefix, e.g. "22-J" gives 22.
           int idJob = Convert.ToInt32(selectedJobNode.Tag.ToString().Split('-')[0]);

            Orh_Job_Job jobActive;
            List<R_Employee_Job> assignedEmployeesList;
            // Reads the job's current "EO" holders and the job itself in one short session; both
            // are used after the session has closed.
            using (new NHSession())
            {
                // Check if the job has assigned employees 
                Dictionary<string, object> dicTargetEmployees = new Dictionary<string, object>();
                dicTargetEmployees.Add("ID.JobID", idJob);
                dicTargetEmployees.Add("ID.Type", "EO");
                dicTargetEmployees.Add("EndDate", null);
                assignedEmployeesList = new R_Employee_JobDao().ListByProperties(dicTargetEmployees);
                
                jobActive = new Orh_Job_JobDao().Load(idJob);
            }

            bool nodeHasChilds = false;
           
           // Check if Target node has child jobs
           if (assignedEmployeesList.Count > 0 &&  selectedJobNode.Nodes.Count > 0)
           {
               // If the node has jobs as childs, don't allow to asign a employee.
               foreach (UltraTreeNode nodes in selectedJobNode.Nodes)
               {
                   // Only child nodes tagged as jobs count; employee child nodes do not block
                   // assignment.
                   if (nodes.Tag.ToString().EndsWith("-J"))
                   {
                       nodeHasChilds = true;
                   }
               }
           }
           
           if (nodeHasChilds)
           {
               NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageNodeIsNotLeaf, this);
               return;
           }
           
           // The dialog receives the job's name and ID and returns the chosen employee IDs and a
           // start date.
           JobEmployeeForm frmAtachEmployee = new JobEmployeeForm(jobActive.Name, jobActive.ID);
           DialogResult resShowDialog = frmAtachEmployee.ShowDialog();
           
           if (resShowDialog == DialogResult.OK)
           {
               bool assignJobBySelectedEmployee = frmAtachEmployee.cbSelectEmployees.Checked;
               List<int> empIdsList = frmAtachEmployee._empIdsList;
               DateTime startDate = frmAtachEmployee.neoDatePicker1.Value;
               int levelListAllowed= 2; 


               using (NHSession session = new NHSession())
               {
                   // Only the first ID in _empIdsList is passed, as a string, with type "EO" and
                   // the chosen start date; the boolean result picks the success or failure
                   // message.
                   if (new R_Employee_JobDao().AssignEmployeesAndAddCompetences(empIdsList[0].ToString(), jobActive.ID, "EO", startDate, false, levelListAllowed))
                   {
                       NeoMessage.ShowInfo(Program.AppName, JobStruct_explorerToolbar_MessageSuccessfulOperation);
                   }
                   else
                   {
                       NeoMessage.ShowError(Program.AppName, JobStruct_explorerToolbar_MessageFail);
                   }
               }
               // The dialog is disposed only after an OK result.
               frmAtachEmployee.Dispose();
           }

           // Refresh lists
            RefreshTree();
            // The tree and list are reloaded whether or not the dialog was confirmed.
            RefreshList();
       }

       /// <summary>
       /// Ends one employee's current assignment on the job shown as that employee node's parent,
       /// using an end date from DetachEmployeeFromJobForm.
       /// </summary>
       private void explorerToolBar_buttonDetachEmployee_Click()
       {
            if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNode, this);
                return;
            }

            if (jobExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectOnlyOneNode, this);
                return;
            }
            
           UltraTreeNode empNode = jobExplorer.explorerTree.SelectedNodes[0];

           // Only employee nodes are handled; any other selection returns without a message.
           if (empNode.Tag.ToString().EndsWith("-E"))
            {
               int empId = Convert.ToInt32(empNode.Tag.ToString().Split('-')[0]);
               // The job ID comes from the parent node's tag, so the employee node is expected to
               // sit directly under its job.
               int jobId = Convert.ToInt32(empNode.Parent.Tag.ToString().Split('-')[0]);

               // A zero employee ID does nothing.
               if (empId > 0)
               {

                   // Need LinkId (we don't show it because it's internal and not relevant for user)
                   System.Collections.Generic.List<R_Employee_Job> assignedEmpList;
                   
                   // Looks up the current "EO" assignment linking this employee to this job; the
                   // record is needed because its key is not shown in the tree.
                   using (NHSession session = new NHSession())
                    {
                   Dictionary<string, object> dicTargetEmployees = new Dictionary<string, object>();
                   dicTargetEmployees.Add("ID.Type", "EO");
                   dicTargetEmployees.Add("EndDate", null);
                   dicTargetEmployees.Add("ID.EmpID", empId);
                   dicTargetEmployees.Add("ID.JobID", jobId);
                   assignedEmpList = new R_Employee_JobDao().ListByProperties(dicTargetEmployees);
                    }

                   // The dialog opens only when exactly one current assignment matches; zero or
                   // several matches return silently.
                   if (assignedEmpList.Count == 1)
                   {
                   DetachEmployeeFromJobForm frmDetach = new DetachEmployeeFromJobForm(assignedEmpList[0]);
                   DialogResult resShowDialog = frmDetach.ShowDialog();
                   
                   if (resShowDialog == DialogResult.OK)
                   {
                       // Drops the time part of the chosen date, so the end date is stored as
                       // midnight of that day.
                       DateTime endDate = Convert.ToDateTime(frmDetach.neoDatePickerEnd.Value.ToShortDateString());

                       using (NHSession session = new NHSession())
                       {
                           R_Employee_Job employee2DettachFromJob = assignedEmpList[0];
                           employee2DettachFromJob.EndDate = endDate;
                           // The record loaded in an earlier session is updated in a new one,
                           // carrying the new end date.
                           new R_Employee_JobDao().Update(employee2DettachFromJob);
                       }
                       RefreshTree();
                       RefreshList();
                       NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_explorerToolbar_MessageSuccessfulOperation, this);
                   }
               }
            }
        }
       }
       
       /// <summary>
       /// Replaces the employee on the selected employee node's job: the old assignment ends on the
       /// new start date and the first employee chosen in ReplaceEmployeeFromJobForm is assigned
       /// from that date.
       /// </summary>
       private void explorerToolBar_buttonReplaceEmployee_Click()
       {
            if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNode, this);
                return;
            }

            if (jobExplorer.explorerTree.SelectedNodes.Count > 1)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectOnlyOneNode, this);
                return;
            }

            // Estado Actual 
            UltraTreeNode empNode = jobExplorer.explorerTree.SelectedNodes[0];
            // The node must be an employee node with a parent, since the parent's tag supplies the
            // job ID.
            if (!empNode.Tag.ToString().EndsWith("-E") || empNode.Parent == null)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectNode, this);
                return;
            }
            int empId = Convert.ToInt32(empNode.Tag.ToString().Split('-')[0]);
            int jobId = Convert.ToInt32(empNode.Parent.Tag.ToString().Split('-')[0]);

            // A zero employee ID is refused with the single-node message.
            if (empId == 0)
            {
                NeoMessage.Show(NeoMessage.INFO_BOX, Program.AppName, "", JobStruct_str_MessageMustSelectOnlyOneNode, this);
                return;
            }
          
           // Need LinkId (we don't show it because it's internal and not relevant for user)
           System.Collections.Generic.List<R_Employee_Job> assignedEmpList = new System.Collections.Generic.List<R_Employee_Job>();
           
           // Reads the current "EO" assignment for this employee and job; the list is read again
           // inside the update session below.
           using (NHSession session = new NHSession())
            {
            Dictionary<string, object> dicTargetEmployees = new Dictionary<string, object>();
            dicTargetEmployees.Add("ID.Type", "EO");
            dicTargetEmployees.Add("EndDate", null);
            dicTargetEmployees.Add("ID.JobID", jobId);
            dicTargetEmployees.Add("ID.EmpID", empId);
            assignedEmpList = new R_Employee_JobDao().ListByProperties(dicTargetEmployees);
            }
           
            // Call dialod
            ReplaceEmployeeFromJobForm frmReplaceEmp = new ReplaceEmployeeFromJobForm(jobId, empId);

            DialogResult resShowDialog = frmReplaceEmp.ShowDialog();
            if (resShowDialog == DialogResult.OK)
            {
                // Assign new
                List<int> employees2Assign = frmReplaceEmp._empIdsList;
                // The start date is used both as the old assignment's end date and as the new
                // one's start date, so the handover happens on the same day.
                DateTime startDate = frmReplaceEmp.neoDatePickerBeginDate.Value;
                int levelListAllowed = 2;

                using(NHSession session = new NHSession())
                {
                    var vdao = new R_Employee_JobDao();
                    
                    // If the dialog returns no employees, nothing is changed, though the tree and
                    // list are still reloaded.
                    if (employees2Assign.Count > 0)
                    {
                     // Detach old
                     Dictionary<string, object> dicOldAssignment = new Dictionary<string, object>();
                     dicOldAssignment.Add("ID.Type", "EO");
                     dicOldAssignment.Add("EndDate", null);
                     dicOldAssignment.Add("ID.JobID", jobId);
                     dicOldAssignment.Add("ID.EmpID", empId);
                     // Querying again inside the same session as the update keeps the changed
                     // record tied to that session.
                     assignedEmpList = vdao.ListByProperties(dicOldAssignment);
                     if (assignedEmpList.Count > 0)
                     {
                         // Only the first matching current assignment is ended, at the new start
                         // date.
                         assignedEmpList[0].EndDate = startDate;
                         vdao.Update(assignedEmpList[0]);
                     }

                        // Only the first selected employee is assigned, as "EO" from the start
                        // date; the result picks the message.
                        if (new R_Employee_JobDao().AssignEmployeesAndAddCompetences(employees2Assign[0].ToString(), jobId, "EO", startDate, false, levelListAllowed))
                        {
                            NeoMessage.ShowInfo(Program.AppName, JobStruct_explorerToolbar_MessageSuccessfulOperation);
                        }
                        else
                        {
                            NeoMessage.ShowError(Program.AppName, JobStruct_explorerToolbar_MessageFail);
                        }
                    }
                }

                // Refrescar
                RefreshTree();
                // Reloads the tree and list after any OK result.
                RefreshList();
            }
       }
       #region Eventos Toolbar
       
       /// <summary>
       /// Pressing Enter in a toolbar tool runs the search handler.
       /// </summary>
       private void explorerToolbar_ToolKeyDown(object sender, ToolKeyEventArgs e)
       {
           // capturar la tecla enter e invocar el evento clic del botón buscar
           if (e.KeyValue == (int)System.Windows.Forms.Keys.Enter)
               explorerToolBar_buttonSearchClick();
       }

       /// <summary>
       /// Logs the changed tool's caption; only the "tbSearch" tool needs handling here.
       /// </summary>
       private void explorerToolbar_ToolValueChanged(object sender, ToolEventArgs e)
       {
           Log.Write("JobStruct.explorerToolbar_ToolValueChanged: Tool = " + e.Tool.SharedProps.Caption, Log.DEBUG);
           switch (e.Tool.Key)
           {
               case "tbSearch":
                   // Changing the search text resets _indexLastFinded to 0.
                   _indexLastFinded = 0;
                   break;
           }
           
       }
       #endregion 
   }
}
