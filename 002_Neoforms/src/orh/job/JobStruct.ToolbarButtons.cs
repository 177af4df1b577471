/*
 * Runs the explorer toolbar actions of the job structure form: creating, deleting, editing and
 * deactivating jobs, and opening employee cards. Each action reads the tree's selected nodes and
 * parses their Tag strings of the form "ID-Suffix". The suffix marks the kind of node: J for a
 * job, E for an employee, UE for an unknown employee, and "0-R" for the root. Database work runs
 * inside short-lived NHSession blocks. Most actions finish by calling RefreshTree and RefreshList
 * so the explorer shows the new data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

using IntegraDBAccess.Core;
using integradbaccess;
using integradbaccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;

using ZalnoTra;
using Neo.forms.application;
using NeoUtils;

namespace Neo.forms.orh.job
{
	public partial class JobStruct : Form
	{
		/// <summary>
		/// Opens the job creation dialog under parentNode, after a job-count limit check that
		/// applies only when the company name matches one specific value.
		/// </summary>
		private void explorerToolBar_buttonNewJobClick(UltraTreeNode parentNode) 
		{
			Log.Write("JobStruct.explorerToolBar_buttonNewClick: START", Log.DEBUG);

			// The parent ID is the number before the first dash in the tag, so a tag of "15-J"
			// gives 15.
			int parentID = Convert.ToInt32(parentNode.Tag.ToString().Split('-')[0]);

			if (Program.CompanyName == "CALNEREN")
			{
				using (NHSession session = new NHSession())
				{
					int numActiveJobs = new Orh_Job_JobDao().CountActiveJobs();
					Gen_SystemOptionDao oDao = new Gen_SystemOptionDao();
					Gen_SystemOption option = oDao.Load("CALNEREN_MAXJOBS");
					// The job limit is stored encrypted in a system option and is decrypted before
					// use. If the text does not parse as an integer, creation stops with an error
					// message.
					string numMaxJobs = RijndaelMethod.Decrypt(option.Value, "<option-decrypt-password>");
					int numMaxJobsInt;
					if (!int.TryParse(numMaxJobs, out numMaxJobsInt))
					{
						NeoMessage.ShowError(Program.AppName, this.JobStruct_str_strFraudulentAttempt);
						return;
					}
					// The limit is inclusive. With a limit of 50 and 50 active jobs, creation is
					// refused, and the limit text replaces "$1" in the message.
					if (numActiveJobs >= numMaxJobsInt)
					{
						NeoMessage.ShowInfo(Program.AppName, this.JobStruct_str_strMaxJobsReached.Replace("$1", numMaxJobs));
						return;
					}
				}
			}

			if (Program.CompanyName == "CALNEREN")
			{
				JobNewForm jobNew = new JobNewForm(this.ParentForm, parentID, this._selectedStatus, false);
				// The tree and list are refreshed only when the dialog returns Yes. The last MDI
				// child is then activated, on the assumption that the new job's window was opened
				// last.
				if (DialogResult.Yes == jobNew.ShowDialog())
				{
					RefreshTree();
					RefreshList();
					this.ParentForm.MdiChildren[this.ParentForm.MdiChildren.Length - 1].Activate();
				}
			}
			else
			{
				// For other companies the edit form is used in creation mode, and the views are
				// refreshed whatever the dialog result.
				JobEditForm jobEdit = new JobEditForm(this.ParentForm, parentID, this._selectedStatus, false);
				jobEdit.ShowDialog();
				RefreshTree();
				RefreshList();
			}

		}

		/// <summary>
		/// Deletes the selected jobs and all of their descendants. The rule used depends on which
		/// tree view is active.
		/// </summary>
		private void explorerToolBar_buttonDeleteClick()
		{
			Log.Write("JobStruct.explorerToolBar_buttonDeleteClick: START", Log.DEBUG);
			Log.Write("JobStruct.explorerToolBar_buttonDeleteClick: Items selected = " + Convert.ToString(jobExplorer.explorerTree.SelectedNodes.Count), Log.DEBUG);

			string message;

			List<UltraTreeNode> rootNodes = new List<UltraTreeNode>();
			List<UltraTreeNode> selectedNodes = new List<UltraTreeNode>();
			foreach (UltraTreeNode node in this.jobExplorer.explorerTree.SelectedNodes)
			{
				// Each selected node is expanded so that its descendants exist in the tree and can
				// be collected and selected below.
				node.ExpandAll();
				rootNodes.Add(node);
				selectedNodes.Add(node);
			} // foreach (UltraTreeNode node in this.jobExplorer.explorerTree.SelectedNodes)
			// Descendants are gathered only from the nodes the user selected. Their children are
			// appended to selectedNodes, so that list ends up holding the whole subtrees.
			foreach (UltraTreeNode node in rootNodes)	// Get all children nodes of selected nodes and add them to selected nodes
			{
				SelectChildNodes(node, selectedNodes);
			}
			// Marking every collected node as selected makes the confirmation count include all
			// descendants, not just the nodes the user clicked.
			foreach (UltraTreeNode node in selectedNodes) // Select all living selected nodes
			{
				node.Selected = true;
			} // foreach (UltraTreeNode node in selectedNodes)

			if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_explorerToolbar_MessageNoItemsSelected, this,
					MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}
			// If it's only one node selected and it is not the root node
			if ((this.jobExplorer.explorerTree.SelectedNodes.Count == 1) && (!this.jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R")))
			{
				if (this.jobExplorer.explorerTree.SelectedNodes.Count == 1)
				{
					message = this.JobStruct_explorerToolbar_MessageOneItemSelectedToDelete;
					message = message.Replace("$1", this.jobExplorer.explorerTree.SelectedNodes[0].Text);
				}
				else
				{
					message = this.JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
					message = message.Replace("$1", Convert.ToString(this.jobExplorer.explorerTree.SelectedNodes.Count));
				}
			}
			else
			{
				// Here the single selection can only be the root, which cannot be deleted.
				if (this.jobExplorer.explorerTree.SelectedNodes.Count == 1)
				{
					NeoMessage.Show(4, Program.AppName, "", this.JobStruct_explorerToolbar_MessageNoItemsSelected, this,
						MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					return;
				}
				else
				{
					message = this.JobStruct_explorerToolbar_MessageSeveralItemsSelectedToDelete;
					message = message.Replace("$1", Convert.ToString(this.jobExplorer.explorerTree.SelectedNodes.Count));
				}
			}
			// Nothing is deleted unless the user answers Yes to the confirmation.
			if (NeoMessage.Show(2, Program.AppName, "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				return;

			if (_selectedTreeView == 0) // STRUCTURAL JOBS
			{
				Program.IncWaitCursor();
				Orh_Job_Job job = null;
				foreach (UltraTreeNode node in selectedNodes)
				{
					// Only job nodes are deleted. Employee and root nodes in the selection are
					// skipped.
					if ((node != null) && (node.Tag != null) && (node.Tag.ToString().EndsWith("-J")))
					{
						// Delete sub job nodes
						this.DeleteSubJobs(node);

						using (NHSession session = new NHSession())
						{
							// Loading and deleting use separate sessions. The delete runs only if
							// the load returned a job.
							job = new Orh_Job_JobDao().Load(Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
						}
						if (job != null)
						{
							Log.Write("JobStruct.explorerToolBar_buttonDeleteClick: Deleting job = " + Convert.ToString(job.ID), Log.DEBUG);
							using (NHSession session = new NHSession())
							{
								new Orh_Job_JobDao().Delete(job);
							}
							node.Selected = false;
						}
					}
				}
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_explorerToolbar_MessageSuccessfulOperation, this,
					MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
			}
			else if (_selectedTreeView == 2) // DYNAMIC JOBS
			{
				Program.IncWaitCursor();
				Orh_Job_Job job = null;
				int numEmployeesInTheJob = 0;
				List<Orh_Job_Job> listJobsToDelete = null;
				foreach (UltraTreeNode node in selectedNodes)
				{
					if ((node != null) && (node.Tag != null) && (node.Tag.ToString().EndsWith("-J")))
					{
						// The job ID is parsed from the tag. For a tag of "42-J", the value is 42.
						numEmployeesInTheJob = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
						using (NHSession session = new NHSession())
						{
							listJobsToDelete = new Orh_Job_JobDao().ListDependentJobsByGenericJob(numEmployeesInTheJob);
						}
						// A job is deleted only when no other job depends on it through
						// ListDependentJobsByGenericJob and its node has no children. Otherwise a
						// message names the job that blocked the deletion.
						if (listJobsToDelete.Count == 0)
						{
							// Deletion of a generic job ONLY if there are NOT any dependent job (from the generic job), independently of the status of those jobs (historic or active)
							if (node.Nodes.Count == 0)
							{
								using (NHSession session3 = new NHSession())
								{
									job = new Orh_Job_JobDao().Load(numEmployeesInTheJob);
									if (job != null)
									{
										Log.Write("JobStruct.explorerToolBar_buttonDeleteClick: Deleting job = " + Convert.ToString(job.ID), Log.DEBUG);
										new Orh_Job_JobDao().Delete(job);
										node.Selected = false;
									}
								}
								// A success message is shown for each job deleted, so selecting
								// several jobs can produce several messages.
								NeoMessage.Show(4, Program.AppName, "", this.JobStruct_explorerToolbar_MessageSuccessfulOperation, this,
									MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
							}
							else
							{
								using (NHSession session2 = new NHSession())
								{
									job = new Orh_Job_JobDao().Load(numEmployeesInTheJob);
									message = this.JobStruct_explorerToolbar_MessageNotAllowedDueToDescendantGenericJobs;
									message = message.Replace("$1", job.Name);
								}
								NeoMessage.Show(4, Program.AppName, "", message, this,
									MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
							} // if (node.Nodes.Count == 0)
						}
						else
						{
							using (NHSession session = new NHSession())
							{
								job = new Orh_Job_JobDao().Load(numEmployeesInTheJob);
								message = this.JobStruct_explorerToolbar_MessageNotAllowedDueToDependantActiveJobs;
								message = message.Replace("$1", job.Name);
							}
							NeoMessage.Show(4, Program.AppName, "", message, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						} // if (listJobsToDelete.Count == 0)
					}
				} // foreach (UltraTreeNode node in selectedNodes)
			}
			else if (_selectedTreeView == 1) // FUNCTIONAL JOBS
			{
				Program.IncWaitCursor();
				Orh_Job_Job job = null;
				// In this view, the first delete that returns false ends the loop. Jobs after that
				// one are left untouched, and a single failure message is shown.
				bool anyErrorDeleting = false;
				foreach (UltraTreeNode node in selectedNodes)
				{
					if ((node != null) && (node.Tag != null) && (node.Tag.ToString().EndsWith("-J")))
					{
						// Delete job node (ignore subjob nodes since functional jobs arenn't structured as structural jobs)

						using (NHSession session = new NHSession())
						{
							job = new Orh_Job_JobDao().Load(Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
							if (job != null)
							{
								Log.Write("JobStruct.explorerToolBar_buttonDeleteClick: Deleting job = " + Convert.ToString(job.ID), Log.DEBUG);
								if (new Orh_Job_JobDao().Delete(job) == false)
								{
									anyErrorDeleting = true;
									break;
								}
								node.Selected = false;
							}
						}
					}
				} // foreach (UltraTreeNode node in selectedNodes)
				if (anyErrorDeleting)
					NeoMessage.ShowError(Program.AppName, this.JobStruct_explorerToolbar_MessageFail);
				else
					NeoMessage.ShowInfo(Program.AppName, this.JobStruct_explorerToolbar_MessageSuccessfulOperation);
			}
			// Selecting the first root node afterwards gives the refreshed tree a known selection.
			jobExplorer.explorerTree.RootNodes[0].Selected = true;
			RefreshTree();
			RefreshList();
			// Releases the wait cursor that was raised at the start of the deletion branch.
			Program.DecWaitCursor();
		}

		/// <summary>
		/// Recursively deletes every job node below nodeJob, children before parents. Non-job child
		/// nodes and their subtrees are not visited.
		/// </summary>
		private void DeleteSubJobs(UltraTreeNode nodeJob)
		{
			foreach (UltraTreeNode node in nodeJob.Nodes)
			{
				// The tag is read without a null check, so every child node is expected to carry a
				// tag.
				if (node.Tag.ToString().EndsWith("-J")) // If node is a job node
				{
					this.DeleteSubJobs(node);	// recursive call

					Orh_Job_Job job = null;
					using (NHSession session = new NHSession())
					{
						job = new Orh_Job_JobDao().Load(Convert.ToInt32(node.Tag.ToString().Split('-')[0]));
					}
					if (job != null)
					{
						Log.Write("JobStruct.DeleteSubJobs: Deleting job = " + Convert.ToString(job.ID), Log.DEBUG);
						using (NHSession session = new NHSession())
						{
							new Orh_Job_JobDao().Delete(job);
						}
						node.Selected = false;
					}
				}
			} // foreach (UltraTreeNode node in nodeJob.Nodes) 
		}

		/// <summary>
		/// Appends every descendant of node to selectedNodesList in depth-first order: each child
		/// is added before its own children. A node with no children adds nothing.
		/// </summary>
		private void SelectChildNodes(UltraTreeNode node, List<UltraTreeNode> selectedNodesList)
		{
			if (node.Nodes.Count > 0)
			{
				// The children are copied into a local list first, so the loop walks that list
				// instead of the live tree collection.
				List<UltraTreeNode> originalChildNodes = new List<UltraTreeNode>();
				foreach (UltraTreeNode childNode in node.Nodes) 
				{ 
					originalChildNodes.Add(childNode);
				}
				foreach (UltraTreeNode childNode in originalChildNodes)
				{ 
					selectedNodesList.Add(childNode);
					SelectChildNodes(childNode, selectedNodesList);
				} // foreach (UltraTreeNode childNode in originalChildNodes)
			} // if (node.Nodes.Count > 0)
		} // SelectChildNodes

		/// <summary>
		/// Opens each selected node the same way a double-click would, by passing it to the tree's
		/// double-click handler.
		/// </summary>
		private void explorerToolBar_buttonEditJobClick(object sender)
		{
			if (jobExplorer.explorerTree.SelectedNodes.Count >= 1)
			{
				foreach (UltraTreeNode node in this.jobExplorer.explorerTree.SelectedNodes)
				{
					// control to not show more than X tabs opened at the same time
					if (Program.CompanyName == "CALNEREN")
					{
						MDIMain mdi = (MDIMain)this.ParentForm;
						if (mdi.MaxTabsOpenedReached())
							return;
					}

					NodeEventArgs e = new NodeEventArgs(node);
					Log.Write("JobStruct.explorerToolBar_buttonEditClick: START", Log.DEBUG);
					jobExplorer_treeNodeDoubleClicked(sender, e);
				}
			}
		}

		/// <summary>
		/// Opens an employee card for every employee under the selected nodes. A selected job node
		/// opens the employees directly below it.
		/// </summary>
		private void explorerToolBar_buttonEditEmployeeClick()
		{
			if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageMustSelectNode, this,
					MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}
			else if ((jobExplorer.explorerTree.SelectedNodes.Count == 1) && (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R")))
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageMustSelectNotRootNode, this,
					MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}

			foreach (UltraTreeNode node in this.jobExplorer.explorerTree.SelectedNodes)
			{
				if (node.Tag.ToString().EndsWith("-J")) // If node is a job
				{
					int numJob = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);

					if (node.Nodes != null)
					{
						// A job node with no children is reported as a vacancy, and the loop moves
						// on to the next selected node.
						if (node.Nodes.Count == 0)
						{
							NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageSelectedNodeVacancy, this,
								MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
						}
						else
						{
							foreach (UltraTreeNode nodeEmployee in node.Nodes)
							{
								// Only direct children with the employee suffix are opened.
								// Unknown-employee children of a job are not opened from here.
								if (nodeEmployee.Tag.ToString().EndsWith("-E")) // If node is an employee
								{
									// control to not show more than X tabs opened at the same time
									if (Program.CompanyName == "CALNEREN")
									{
										MDIMain mdi = (MDIMain)this.ParentForm;
										// Reaching the tab limit returns from the whole method, so
										// no further employees or selected nodes are processed.
										if (mdi.MaxTabsOpenedReached())
											return;
									}

									int numEmployee = Convert.ToInt32(nodeEmployee.Tag.ToString().Split('-')[0]);
									Orh_Emp_Employee employee = new Orh_Emp_Employee();
									using (NHSession session = new NHSession())
									{
									employee = new Orh_Emp_EmployeeDao().Load(numEmployee);
									}
									ShowEmployeeCard(employee);
								} // if (nodeEmployee.Tag.ToString().EndsWith("-E"))
							} // foreach (UltraTreeNode nodeEmployee in node.Nodes)
						} // if (node.Nodes.Count == 0)
					} // if (node.Nodes != null)
				}
				else if ((node.Tag.ToString().EndsWith("-E")) || (node.Tag.ToString().EndsWith("-UE"))) // If node is an employee or un unknow employee
				{
					// control to not show more than X tabs opened at the same time
					if (Program.CompanyName == "CALNEREN")
					{
						MDIMain mdi = (MDIMain)this.ParentForm;
						if (mdi.MaxTabsOpenedReached())
							return;
					}

					int numEmployee = Convert.ToInt32(node.Tag.ToString().Split('-')[0]);
					Orh_Emp_Employee employee = new Orh_Emp_Employee();
					using (NHSession session = new NHSession())
					{
						employee = new Orh_Emp_EmployeeDao().Load(numEmployee);
					}
					ShowEmployeeCard(employee);
				}
			}
		}

		/// <summary>
		/// Moves exactly one non-root job and all of its descendants to historic status and
		/// detaches their employees. The user must confirm twice.
		/// </summary>
		private void explorerToolBar_buttonDeactivateStatusClick()
		{
			if (jobExplorer.explorerTree.SelectedNodes.Count == 0)
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageMustSelectNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}
			else if ((jobExplorer.explorerTree.SelectedNodes.Count == 1) && (jobExplorer.explorerTree.SelectedNodes[0].Tag.ToString().EndsWith("0-R")))
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageMustSelectNotRootNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}
			else if (jobExplorer.explorerTree.SelectedNodes.Count > 1)	// Not Allwed
			{
				NeoMessage.Show(4, Program.AppName, "", this.JobStruct_str_MessageMustSelectOnlyOneNode, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				return;
			}
			
			UltraTreeNode nodeClicked = jobExplorer.explorerTree.SelectedNodes[0];
			UltraTreeNode nodeClickedParent = nodeClicked.Parent;
			if (NeoMessage.Show(2, Program.AppName, "", this.JobStruct_str_QuestionSureToDelete1, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				return;

			int numJob = Convert.ToInt32(nodeClicked.Tag.ToString().Split('-')[0]);
			DataTable dtDescendatsHasEmployees = new DataTable();
			// Returns one row per descendant job that has employees, loaded with the 'A' argument.
			// The row count fills "$1" in the second confirmation.
			dtDescendatsHasEmployees = new R_Employee_JobDao().GetNumCollaboratorsAllDescendants(numJob, 'A');

			string message = this.JobStruct_str_QuestionSureToDelete2.Replace("$1", dtDescendatsHasEmployees.Rows.Count.ToString());
			string numCollaboratorsUnderTheNode = "0";
			// The number of collaborators under the node is the sum of the number of employees plus the number of collaborators
			foreach (DataRow row in dtDescendatsHasEmployees.Rows) 
			{ 
				// Only the row for the selected job feeds "$2". For example, numEmps 3 and
				// numCollaborators 2 give "5". If no row matches, "$2" stays "0".
				if (row["jobID"].ToString() == numJob.ToString())
				{
					numCollaboratorsUnderTheNode = (Convert.ToInt32(row["numEmps"]) + Convert.ToInt32(row["numCollaborators"])).ToString();
				}
			}
			message = message.Replace("$2", numCollaboratorsUnderTheNode);

			if (NeoMessage.Show(2, Program.AppName, "", message, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				return;
			else
			{
				bool success = false;
				using (NHSession session = new NHSession())
				{
					DateTime now = DateTime.Now;
					// Today's date with the time removed is passed as the date for the status
					// change.
					success = new Orh_Job_JobDao().StatusToHistoricAndDetachEmployeesAllDescendants(numJob, new DateTime(now.Year, now.Month, now.Day));
				}
				// The views are refreshed only on success. On failure the error message is shown
				// and the tree keeps its current state.
				if (success)
				{
					NeoMessage.Show(4, Program.AppName, "", this.JobStruct_explorerToolbar_MessageSuccessfulOperation, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					RefreshTree();
					RefreshList();
				}
				else
				{
					NeoMessage.Show(1, Program.AppName, "", this.JobStruct_str_MessageError, this, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
				}
			} // if dialog
		}

	} // public partial class JobStruct : Form

}
