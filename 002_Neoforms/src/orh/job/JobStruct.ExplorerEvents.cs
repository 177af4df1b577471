/*
 * Event handlers for the job-structure explorer tree, its toolbar and its list grid. Each tree
 * node's Tag holds a numeric id followed by a dash and a kind suffix. Selecting nodes drives which
 * toolbar tools are shown or enabled, from that suffix, the shared _selectedStatus and
 * _selectedTreeView fields, and a count of the node's children. Double-clicking a node or grid
 * row, or pressing edit, parses the id, loads the job or employee inside a short NHSession and
 * opens its card.
 */
using System;
using System.Windows.Forms;


using integradbaccess;
using integradbaccess.util;
using integradbaccess.Domain;
using integradbaccess.DataAccess;
using IntegraDBAccess.Core;

using ZalnoTra;


namespace Neo.forms.orh.job
{
	public partial class JobStruct : System.Windows.Forms.Form
	{
		#region Eventos

		//Método llamado al clickar sobre un nodo del árbol.
		private void jobExplorer_treeNodesSelected(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// _changingNodes suppresses the list refresh while the tree itself is being swapped,
			// so the stale selection is not loaded into the list.
			if(!_changingNodes)
			{
				RefreshList();//Si estamos cambiando de árbol, no visitamos el nodo sobre el que está. 
			}
			// Toolbar tools are only reconfigured for a single selection; with zero or several
			// nodes selected they keep whatever state the last single selection left.
			if(jobExplorer.explorerTree.SelectedNodes.Count==1)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode node = jobExplorer.explorerTree.SelectedNodes[0];


				// Suffix order matters: "0-RU" does not end in "0-R" and "-UE" does not end in
				// "-E", so each kind reaches only its own branch.
				if(node.Tag.ToString().EndsWith("0-R"))	//Raiz
				{
					explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=true;
					explorerToolbar.Tools["btnNewChildJob"].SharedProps.Visible = true;
					explorerToolbar.Tools["btnNewBrotherJob"].SharedProps.Visible = false;
					explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=true;
				}
				else if(node.Tag.ToString().EndsWith("-J"))//Jobs.
				{
					explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=true;
					explorerToolbar.Tools["btnEditJob"].SharedProps.Visible = true;
					explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnNewChildJob"].SharedProps.Visible = true;
					explorerToolbar.Tools["btnNewBrotherJob"].SharedProps.Visible = true;
					explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible = false;

					var childEmployees = 0;
					var childJobs = 0;
					// Status chars 'A', 'H' and 'G' decide the status tools; in 'A' only
					// btnChangeStatusH is offered and in 'H' only btnChangeStatusA, so the job is
					// offered a switch to the other status. Any other char leaves these tools as
					// they were.
					if (_selectedStatus=='A')
					{
						
						
						explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = true;
		
						// Only for a job hanging directly under the root node: once it already has
						// one employee child, attaching another is hidden.
						if(node.Parent.Tag == (object)"0-R")
						{
							childEmployees=0;
							foreach(Infragistics.Win.UltraWinTree.UltraTreeNode child in node.Nodes)
							{
								if(child.Tag.ToString().EndsWith("-E"))
								{
									childEmployees++;
								}
							}
							if(childEmployees>=1)
							{
								explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
							}
						}
						explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = true;
						explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = true;
						explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = true;
					}
					else if(_selectedStatus=='H')
					{
						explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = true;
						explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = true;
						explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = false;
					}
					else if(_selectedStatus=='G')
					{
						explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
						explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible = false;
					}
					// In any tree view but 2, the job's direct children are counted by suffix.
					// Example: 1 job child and 1 employee child hide attach; 3 employee children
					// and no jobs keep attach but hide new child job, because the second test
					// needs more than one employee.
					if(2!=_selectedTreeView)
					{
						childEmployees = 0;
						childJobs=0;
						foreach(Infragistics.Win.UltraWinTree.UltraTreeNode child in node.Nodes)
						{
							if(child.Tag.ToString().EndsWith("-E"))
							{
								childEmployees++;
							}
							else if(child.Tag.ToString().EndsWith("-J"))
							{
								childJobs++;
							}
						}
						if(childJobs>0 && childEmployees>=1)
						{
							explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible = false;
						}
						if(childEmployees>1)
						{
							explorerToolbar.Tools["btnNewChildJob"].SharedProps.Visible = false;
						}
					}


				}
				else if(node.Tag.ToString().EndsWith("-E") )//Employees.
				{
					explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
					// New is disabled on employee nodes, while detach and edit employee are shown.
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=false;
					explorerToolbar.Tools["btnEditJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Visible=true;
					explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible=true;
					// Replace employee is offered only while the status is 'A'; every other status
					// hides it.
					if(_selectedStatus=='A')
					{
						explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible=true;
					}
					else
					{
						explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible=false;
					}
				}
				else if(node.Tag.ToString().EndsWith("0-RU") )
				{
					// Nodes ending "0-RU" get every item tool hidden and actions disabled.
					explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = false;
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=false;
					explorerToolbar.Tools["btnEditJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible=false;
				}
				else if(node.Tag.ToString().EndsWith("-UE") )
				{
					// Nodes ending "-UE" only allow editing the employee.
					explorerToolbar.Tools["btnItemActions"].SharedProps.Enabled = true;
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=false;
					explorerToolbar.Tools["btnEditJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeJobStatus"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusA"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnChangeStatusH"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnAtachEmployee"].SharedProps.Visible=false;
					explorerToolbar.Tools["btnEditEmployee"].SharedProps.Visible=true;
					explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible=false;
				}

				//V.1.1.Actualizaciones.2.
				if(jobExplorer.explorerTree.SelectedNodes.Count>1)
				{
					explorerToolbar.Tools["btnNew"].SharedProps.Enabled=false;
					explorerToolbar.Tools["btnDetachEmployeeFromJob"].SharedProps.Enabled=false;
					explorerToolbar.Tools["btnReplaceEmployee"].SharedProps.Visible=false;
				}
			}
			//Bonús Track.V.1.1.Actualizaciones.2.
			if(this._selectedTreeView==1)
			{
				explorerToolbar.Tools["btnNew"].SharedProps.Enabled=false;
			}

		}


		//Click que lanza el nodo seleccionado.
		private void jobExplorer_treeNodeDoubleClicked(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{	
			// Shared by the tree double-click and by jobExplorer_btnEditClicked, which passes
			// synthetic NodeEventArgs.
			Infragistics.Win.UltraWinTree.UltraTreeNode selectedNode = e.TreeNode;
	
			if(selectedNode.Tag.ToString().EndsWith("-J"))
			{
				// A Tag such as "42-J" splits into ["42","J"], so data[0] gives job id 42; a Tag
				// that does not start with a number makes Convert.ToInt32 throw.
				string [] data=selectedNode.Tag.ToString().Split('-');
				int _pkjobid = System.Convert.ToInt32(data[0]);
				Orh_Job_Job _job;
				// The NHSession lives only for the Load call; the entity is used after the session
				// is disposed.
				using(new NHSession()){
					_job = new Orh_Job_JobDao().Load(_pkjobid);
				}
				// Expanding the node before opening the card shows its children in the tree
				// alongside the card.
				selectedNode.Expanded=true;
				CreateJobCard(_job);
			}
			else if(selectedNode.Tag.ToString().EndsWith("-E") || selectedNode.Tag.ToString().EndsWith("-UE"))
			{
				// Both employee kinds parse the same way: "7-UE" gives employee id 7.
				string [] data=selectedNode.Tag.ToString().Split('-');
				int _pkemployeeid=System.Convert.ToInt32(data[0]);
				Orh_Emp_Employee _employee = new Orh_Emp_Employee();
				using(new NHSession()){
					_employee = new Orh_Emp_EmployeeDao().Load(_pkemployeeid);
				}
				this.ShowEmployeeCard(_employee);

			}
		}

		//Click en edición
		private void jobExplorer_btnEditClicked(object sender, System.EventArgs e)
		{
			// The wait cursor is raised once for the whole batch and lowered after every selected
			// node has been handled.
			Neo.Program.IncWaitCursor();
			if(jobExplorer.explorerTree.SelectedNodes.Count>=1)
			{
				foreach(Infragistics.Win.UltraWinTree.UltraTreeNode selectednode in jobExplorer.explorerTree.SelectedNodes)
				{
					// Each selected node is routed through the double-click handler, so several
					// selected jobs or employees open one card each; root and "0-RU" nodes are
					// silently ignored there.
					Infragistics.Win.UltraWinTree.NodeEventArgs args=new Infragistics.Win.UltraWinTree.NodeEventArgs(selectednode);
					integradbaccess.util.Log.Write("JobStruct.jobExplorer_btnEditClicked: START", integradbaccess.util.Log.DEBUG);
					this.jobExplorer_treeNodeDoubleClicked(sender,args);
				}
			}
			Neo.Program.DecWaitCursor();
		}

		//Print clicked.
		private void jobExplorer_btnPrintClicked(object sender, System.EventArgs e)
		{
			 // Print preview shows whatever page the explorer's web browser currently holds.
			 this.jobExplorer.webBrowser.ShowPrintPreviewDialog();
		}
			
		private void jobExplorer_listRowDoubleClicked(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
		{
			Neo.Program.IncWaitCursor();
			
			Infragistics.Win.UltraWinGrid.UltraGridRow row=e.Row;
			if(row.Cells!=null)
			{
				// The grid row carries the job id in its pk_JobIDColumn cell; it is loaded the
				// same way as from a tree node.
				int _pkjobid=System.Convert.ToInt32(row.Cells["pk_JobIDColumn"].Value);
				Orh_Job_Job _job;
				using(new NHSession()){
					_job = new Orh_Job_JobDao().Load(_pkjobid);
				}
				// A null result from Load means no card is opened and no message is shown.
				if(_job!=null)
				{
					this.CreateJobCard(_job);
				}
			}
			Neo.Program.DecWaitCursor();
		}
		
		#endregion
				
	}
}
