/*
 * Builds a tree of execution-state projects and their tasks, tracks which tree nodes are checked,
 * and writes a privilege for each checked employee on each checked project or task. Node identity
 * is kept in two pipe-separated strings: project keys end in "P" and task keys in "T", while
 * employee keys start with "ACT" or "EXT"; the Tag holds the item ID and state, and for employee
 * nodes its second segment is the employee ID. LoadProjectsExecution fills the tree through the
 * recursive LoadTask. AddEmployees and AddProjects gather checked nodes into the lists that
 * AssignPrivilegesWrite and AssignPrivilegesRestricted take. Those methods persist the privileges,
 * re-icon the branch through RefreshTreeAssignPrivileges and then empty the lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal; 
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTree;
using IntegraDBAccess;
using IntegraDBAccess.Core;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;
using NeoUtils;

using System.Linq;
using ZalnoTra;


namespace Neo.forms.orh.project
{
	public partial class MassivePrivilegesProjectForm : System.Windows.Forms.Form
	{

		#region LoadProjectsPersonAdmin
		
		/// <summary>
		/// Rebuilds ExecutionNode from _listProy, keeping only projects whose State is 'E', and
		/// then hangs their task hierarchy from _listTask beneath them.
		/// </summary>
		private void LoadProjectsExecution()
		{
			bool hasProjects = false;
			
			ExecutionNode = new UltraTreeNode();
			// The root's key second segment is "ROOT", not "P" or "T", so AddProjects never
			// collects it.
			ExecutionNode.Key = "2" + "|" + "ROOT";
			ExecutionNode.Tag = "1" + "|" + "E";
			ExecutionNode.Text = MassivePrivilegesProjectForm_ProjectExecutionNode;
			ExecutionNode.LeftImages.Add(Neo.Properties.Resources._16_FOLDER);
			ExecutionNode.Override.NodeStyle = NodeStyle.PlusMinusText;
			ExecutionNode.Expanded = false;
			ExecutionNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			ExecutionNode.Override.NodeSpacingBefore = 2;
			

			// Sorting _listProy by Code ascending, before nodes are added, fixes the order of the
			// project children.
			_listProy.Sort(new Prj_ActionPlanItemDao().GetComparer("Code", "ASC"));

			foreach (Prj_ActionPlanItem proy in _listProy)
			{
				if ((proy.State.Equals('E')) && (proy.State != null))
				{
					//si es de ejecucion lo cojo
					UltraTreeNode node = new UltraTreeNode();
					node.Text = proy.Code + " " + proy.Name  ;
					// Tag "ID|State" feeds LoadTask, which reads the ID to find child tasks and
					// the state to filter them.
					node.Tag = proy.ID + "|" + proy.State;
					node.Key = proy.ID.ToString() + "|" + 'P';
					node.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
					node.Override.NodeStyle = NodeStyle.PlusMinusText;
					ExecutionNode.Nodes.Add(node);
					hasProjects = true;
				}
			}

			// LoadTask runs only when at least one project node was added.
			if (hasProjects)
			{
				LoadTask(ExecutionNode.Nodes);
			}
		}

		/// <summary>
		/// Adds, under each node in the collection, every task in _listTask that has a Parent, has
		/// a null Area and points at that node's ID. Its State must equal the node's state or be
		/// 'X'. The method then recurses into the new children. Example: under project "10|E",
		/// tasks with Parent.ID 10 and State 'E' or 'X' are added. Under a task tagged "25|X", only
		/// children with State 'X' qualify.
		/// </summary>
		private void LoadTask(TreeNodesCollection nodos)
		{
			foreach (UltraTreeNode nodoProyecto in nodos.All)
			{
				//cojo el id del ultimo node padre
				string stringCatch = nodoProyecto.Tag.ToString().Split('|')[0];
				// The Tag must hold a numeric first segment and a one-character second segment, or
				// Convert throws.
				int intId = Convert.ToInt32(stringCatch);

				//Este es el estado del nodo padre al que estoy colgando las tareas, proyecto o tarea
				string stringState = nodoProyecto.Tag.ToString().Split('|')[1];
				char charState = Convert.ToChar(stringState);

				bool hasTask = false;
				foreach (Prj_ActionPlanItem prj in _listTask)
				{
					if (((prj.Parent != null) && (prj.Area == null) && (((prj.Parent.ID == intId) && (prj.State == charState))) || ((prj.Parent != null) && (prj.Area == null) && ((prj.Parent.ID) == intId) && (prj.State == 'X'))))
					{
						UltraTreeNode node = new UltraTreeNode();
						node.Text = prj.Code + " " + prj.Name;
						node.Tag = prj.ID + "|" + prj.State;
						node.Key = prj.ID.ToString() + "|" + 'T';
						node.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
						node.Override.NodeStyle = NodeStyle.PlusMinusText;
						// Cancelled tasks ('X') get the cancel icon and red text in place of the
						// plain task icon.
						if(prj.State=='X')
						{
						node.LeftImages.Clear();
						node.LeftImages.Add(Neo.Properties.Resources._16_TASK2_CANCEL);
						node.Override.NodeAppearance.ForeColor = Color.Red;	
						}
						nodoProyecto.Nodes.Add(node);
						hasTask = true;
					}
				}

				// Recursion happens only when children were added, so it stops at leaves.
				if (hasTask)
				{
					LoadTask(nodoProyecto.Nodes);
				}
			}
		}
		#endregion

		#region Funciones

		/// <summary>
		/// Appends every node in the subtree to _nodesList in depth-first pre-order: the parent
		/// comes first, then its descendants.
		/// </summary>
		private void AddRecursive(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode nodo in nodes)
			{
				_nodesList.Add(nodo);
				AddRecursive(nodo.Nodes);
			}

		}

		/// <summary>
		/// Collects checked employee nodes, those whose key starts with "ACT" or "EXT", into
		/// _nodesEmployeeList. It descends into every node whether or not that node is checked.
		/// </summary>
		private void AddEmployees(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode nodo in nodes)
			{
				if (nodo.CheckedState == CheckState.Checked)
				{
					string key = nodo.Key.ToString().Split('|')[0];
					if ((key.Equals("ACT")) || (key.Equals("EXT")))
					{
						_nodesEmployeeList.Add(nodo);
					}
				}

				AddEmployees(nodo.Nodes);
			}
		}

		/// <summary>
		/// Collects checked project ("P") and task ("T") nodes into _nodesProjectList, visiting the
		/// whole subtree. Every visited key needs a '|' or indexing [1] throws.
		/// </summary>
		private void AddProjects(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode nodo in nodes)
			{
				if (nodo.CheckedState == CheckState.Checked)
				{
					string key = nodo.Key.ToString().Split('|')[1];

					if ((key.Equals("T")) || (key.Equals("P")))
					{
						_nodesProjectList.Add(nodo);
					}
				}
				AddProjects(nodo.Nodes);
			}
		}
		
		/// <summary>
		/// Adds one to _nodesCheked for each checked employee node. Nothing here resets the
		/// counter, so it keeps growing across calls unless the caller zeroes it.
		/// </summary>
		private void CountEmployeesChecked(TreeNodesCollection nodes)
		{
			foreach (UltraTreeNode nodo in nodes)
			{
				if (nodo.CheckedState == CheckState.Checked)
				{
					string key = nodo.Key.ToString().Split('|')[0];
					if ((key.Equals("ACT")) || (key.Equals("EXT")))
					{
						_nodesCheked++;
						// Each match overwrites _employeeID, so it ends as the last checked
						// employee in pre-order. The value names a single employee only when the
						// count is 1.
						_employeeID = Convert.ToInt32(nodo.Tag.ToString().Split('|')[1]);
					}

					
				}
				CountEmployeesChecked(nodo.Nodes);
			}
		}

		/// <summary>
		/// Unchecks every node in the subtree and restores its default icon: the project icon for
		/// "P" keys, the cancel icon for tasks with state 'X', and the plain task icon otherwise.
		/// Each Key and Tag must have a one-character second segment.
		/// </summary>
		private void UncheckedTree(TreeNodesCollection Nodos)
		{
			if (Nodos != null)
			{
				foreach (UltraTreeNode nodo in Nodos.All)
				{
					char keyType = Convert.ToChar(nodo.Key.ToString().Split('|')[1]);
					char charState = Convert.ToChar(nodo.Tag.ToString().Split('|')[1]);

					nodo.CheckedState = CheckState.Unchecked;
					nodo.LeftImages.Clear();
					if (Convert.ToChar(keyType).Equals('P'))
					{
						nodo.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
					}
					else
					{
						if (charState =='X')
						{
							nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2_CANCEL);
						}
						else
						{
							nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
						}
					}					
					
					if (nodo.Nodes != null)
					{
						UncheckedTree(nodo.Nodes);
					}
				}
			}
		}

		/// <summary>
		/// Resets the check state and icon of each given node and of all its descendants. It then
		/// unchecks the first two children of the first root node of neoUltraTreeProjects, so those
		/// two nodes must exist.
		/// </summary>
		private void UncheckedNodes(List<UltraTreeNode> _nodesProjectDeleted)
		{
			foreach (UltraTreeNode nodo in _nodesProjectDeleted)
			{
				char keyType = Convert.ToChar(nodo.Key.ToString().Split('|')[1]);
				char charState = Convert.ToChar(nodo.Tag.ToString().Split('|')[1]);
				nodo.LeftImages.Clear();
				if (Convert.ToChar(keyType).Equals('P'))
				{
					nodo.LeftImages.Add(Neo.Properties.Resources._16_PROJECT);
				}
				else
				{
					if (charState == 'X')
					{
						nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2_CANCEL);
					}
					else
					{
						nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2);
					}
				}
				nodo.CheckedState = CheckState.Unchecked;
				UncheckedTree(nodo.Nodes);
			}
			this.neoUltraTreeProjects.RootNodes[0].Nodes[0].CheckedState = CheckState.Unchecked;
			this.neoUltraTreeProjects.RootNodes[0].Nodes[1].CheckedState = CheckState.Unchecked;

		}

		/// <summary>
		/// Clears the check state of all descendants without touching icons or the node itself.
		/// </summary>
		private void UncheckChildNodes(UltraTreeNode node)
		{
			foreach (UltraTreeNode nodo in node.Nodes)
			{
				nodo.CheckedState = CheckState.Unchecked;
				UncheckChildNodes(nodo);
			}
		}
		/// <summary>
		/// Marks the nodes just granted a privilege: 2 shows the edit icon, 1 the view icon, 3 the
		/// restricted icon, and any other value leaves icons as they are. Project nodes are checked
		/// and re-iconed. Task nodes are re-iconed without changing their own check state, and then
		/// their ancestors are updated as well.
		/// </summary>
		private void RefreshTreeAssignPrivileges(List<UltraTreeNode> _nodesProjectList, int _privilege)
		{
			
			foreach (UltraTreeNode nodo in _nodesProjectList)
			{
				
				char keyType = Convert.ToChar(nodo.Key.ToString().Split('|')[1]);
				if (keyType.Equals('P'))
				{
					nodo.CheckedState = CheckState.Checked;
					switch (_privilege)
					{
						case 2: nodo.LeftImages.Clear();
							nodo.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_EDIT);
							break;
						case 1: nodo.LeftImages.Clear();
							nodo.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_VIEW);
							break;
						case 3: nodo.LeftImages.Clear();
							nodo.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_RESTRICTED);
							break;
					}
					continue;
				}
				
				
				switch (_privilege)
				{
					case 2: nodo.LeftImages.Clear();
						nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2_EDIT);
						break;
					case 1: nodo.LeftImages.Clear();
						nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2_VIEW);
						break;
					case 3: nodo.LeftImages.Clear();
						nodo.LeftImages.Add(Neo.Properties.Resources._16_TASK2_RESTRICTED);
						break;
				}

				// Climbs through task ancestors, checking each one and giving it the task icon,
				// until it reaches the first ancestor that is not a task. That ancestor is treated
				// as the project. Example: for task 30 under task 25 under project 10, task 25
				// gets the task icon and project 10 the project icon.
				char KeyTypeParent = Convert.ToChar(nodo.Parent.Key.ToString().Split('|')[1]);
				UltraTreeNode nodoPadre = nodo.Parent;
				while (KeyTypeParent.Equals('T'))
				{
					nodoPadre.CheckedState = CheckState.Checked;
					switch (_privilege)
					{
						case 2: nodoPadre.LeftImages.Clear();
							nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_TASK2_EDIT);
							break;
						case 1: nodoPadre.LeftImages.Clear();
							nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_TASK2_VIEW);
							break;
						case 3: nodoPadre.LeftImages.Clear();
							nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_TASK2_RESTRICTED);
							break;
						
					}
					nodoPadre = nodoPadre.Parent;
					KeyTypeParent = Convert.ToChar(nodoPadre.Key.ToString().Split('|')[1]);

				}
				nodoPadre.CheckedState = CheckState.Checked;
				switch (_privilege)
				{
					case 2: nodoPadre.LeftImages.Clear();
						nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_EDIT);
						break;
					case 1: nodoPadre.LeftImages.Clear();
						nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_VIEW);
						break;
					case 3: nodoPadre.LeftImages.Clear();
						nodoPadre.LeftImages.Add(Neo.Properties.Resources._16_PROJECT_RESTRICTED);
						break;
				}
			}


		}

		#endregion

		#region Metodos de escritura

		/// <summary>
		/// Grants privilege 2 to every selected employee on every selected project or task, which
		/// is employees × nodes writes, each in its own NHSession. An existing link is only updated
		/// when its privilege differs or is null. New links are inserted and then passed to
		/// InsertEmployee_ParentsTaskAndProject with the same privilege. Both lists may be empty,
		/// in which case nothing is written and the success message still shows.
		/// </summary>
		private void AssignPrivilegesWrite(List<UltraTreeNode> _nodesEmployeeList, List<UltraTreeNode> _nodesProjectList)
		{
			bool hasError = false;
			try
			{
				string employeeCollection = "";
				string projectCollection = "";
				string employeeCompleteName = "";
				// Each parameter shadows the form field of the same name, so the Clear calls at
				// the end empty the lists the caller passed in.
				foreach (UltraTreeNode nodoP in _nodesEmployeeList)
				{
					int employeeId = Convert.ToInt32(nodoP.Tag.ToString().Split('|')[1]);

					foreach (UltraTreeNode nodoT in _nodesProjectList)
					{
						int taskId = Convert.ToInt32(nodoT.Tag.ToString().Split('|')[0]);
						char keyType = Convert.ToChar(nodoT.Key.ToString().Split('|')[1]);

						using (NHSession session = new NHSession())
						{
							R_ActionPlanItem_Employee resTaskEmp = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(taskId, employeeId));

							if (resTaskEmp == null)
							{
								R_ActionPlanItem_Employee.DomainObjectID raid = new R_ActionPlanItem_Employee.DomainObjectID(taskId, employeeId);
								R_ActionPlanItem_Employee raidNew = new R_ActionPlanItem_Employee(raid);
								raidNew.Privilege = 2;
								new R_ActionPlanItem_EmployeeDao().Insert(raidNew);
								
								if (keyType == 'T')
								{
									// This lookup runs before
									// InsertEmployee_ParentsTaskAndProject, so it sees whether the
									// employee was already linked to the task's project before
									// this grant.
									Prj_ActionPlanItem dependingProject = new Prj_ActionPlanItemDao().DependingProject(taskId);
									
									
									// obtengo el id del proyecto del el que cuelga
									R_ActionPlanItem_Employee resProjectEmp = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(dependingProject.ID, employeeId));
									if (resProjectEmp == null)
									{
										//Guardo el nombre del empleado

										Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(employeeId);
										Prj_ActionPlanItem taskParentDependingProject = new Prj_ActionPlanItemDao().Load(taskId);
										employeeCompleteName = emp.Name + " " + emp.Surname ;
										// The name appended is that of the item loaded by taskId.
										projectCollection = projectCollection + taskParentDependingProject.Name + System.Environment.NewLine;
									}
								}

								new R_ActionPlanItem_EmployeeDao().InsertEmployee_ParentsTaskAndProject(taskId, employeeId, 2);
							}
							else
							{
								if (resTaskEmp.Privilege != 2 || resTaskEmp.Privilege == null)
								{
									resTaskEmp.Privilege = 2;
									new R_ActionPlanItem_EmployeeDao().Update(resTaskEmp);
								}

							}
						}
					}

					// employeeCompleteName is set in the same iteration that made
					// projectCollection non-empty, so the template never gets a name left over
					// from an earlier employee. $1 takes the name, $2 the list and $3 a newline.
					if (projectCollection.Length > 0)
					{
						employeeCollection = employeeCollection + MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject.Replace("$1", employeeCompleteName).Replace("$2", projectCollection).Replace("$3", System.Environment.NewLine) + System.Environment.NewLine;

					}
					// Resetting per employee keeps each employee's list separate.
					projectCollection = "";

				}

				if (employeeCollection.Length > 0)
				{
					MessageForm msg = new MessageForm(employeeCollection);
					msg.ShowDialog();
				}
			}

			catch (Exception ex)
			{
				Log.Write("MassivePrivilegeProjectForm.AssignPrivilegesWrite " + ex.ToString(), Log.ERROR);
				// The first exception stops the remaining loop. Links already written by earlier
				// iterations are not undone here.
				hasError = true;
			}
			if (!hasError)
			{
				NeoUtils.NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesOk);
				// The tree is refreshed only on success. The lists are cleared in both outcomes,
				// so the next run starts empty.
				RefreshTreeAssignPrivileges(_nodesProjectList, 2);
			}
			else
			{
				NeoUtils.NeoMessage.ShowError(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesError);
			}
			_nodesEmployeeList.Clear();
			_nodesProjectList.Clear();
		}

		/// <summary>
		/// Same flow as AssignPrivilegesWrite but with privilege 3, both for new inserts, for the
		/// parent propagation call and for updating existing links, and the tree is refreshed with
		/// the restricted icons.
		/// </summary>
		private void AssignPrivilegesRestricted(List<UltraTreeNode> _nodesEmployeeList, List<UltraTreeNode> _nodesProjectList)
		{
			bool hasError = false;
			try
			{

				string employeeCollection = "";
				string projectCollection = "";
				string employeeCompleteName = "";
				foreach (UltraTreeNode nodoP in _nodesEmployeeList)
				{
					int employeeId = Convert.ToInt32(nodoP.Tag.ToString().Split('|')[1]);

					foreach (UltraTreeNode nodoT in _nodesProjectList)
					{
						int taskId = Convert.ToInt32(nodoT.Tag.ToString().Split('|')[0]);
						char keyType = Convert.ToChar(nodoT.Key.ToString().Split('|')[1]);

						using (NHSession session = new NHSession())
						{

							R_ActionPlanItem_Employee resTaskEmp = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(taskId, employeeId));

							if (resTaskEmp == null)
							{
								R_ActionPlanItem_Employee.DomainObjectID raid = new R_ActionPlanItem_Employee.DomainObjectID(taskId, employeeId);
								R_ActionPlanItem_Employee raidNew = new R_ActionPlanItem_Employee(raid);
								raidNew.Privilege = 3;
								new R_ActionPlanItem_EmployeeDao().Insert(raidNew);
								
								if (keyType == 'T')
								{
									Prj_ActionPlanItem dependingProject = new Prj_ActionPlanItemDao().DependingProject(taskId);
									// obtengo el id del proyecto del el que cuelga
									R_ActionPlanItem_Employee resProjectEmp = new R_ActionPlanItem_EmployeeDao().Load(new R_ActionPlanItem_Employee.DomainObjectID(dependingProject.ID, employeeId));
									if (resProjectEmp == null)
									{
										//Guardo el nombre del empleado

										Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(employeeId);
										Prj_ActionPlanItem taskParentDependingProject = new Prj_ActionPlanItemDao().Load(taskId);
										employeeCompleteName = emp.Name + " " + emp.Surname;
										projectCollection = projectCollection + taskParentDependingProject.Name + System.Environment.NewLine;
									}
								}

								new R_ActionPlanItem_EmployeeDao().InsertEmployee_ParentsTaskAndProject(taskId, employeeId, 3);
							}
							else
							{
								// An existing link that already has privilege 3 is left untouched.
								// Any other value, including null, is overwritten.
								if (resTaskEmp.Privilege != 3 || resTaskEmp.Privilege == null)
								{
									resTaskEmp.Privilege = 3;
									new R_ActionPlanItem_EmployeeDao().Update(resTaskEmp);
								}
							}
						}
					}

					if (projectCollection.Length > 0)
					{
						employeeCollection = employeeCollection + MassivePrivilegesProjectForm_str_EmployeeHasBeenAddedToProject.Replace("$1", employeeCompleteName).Replace("$2", projectCollection).Replace("$3", System.Environment.NewLine) + System.Environment.NewLine;

					}
					projectCollection = "";

				}

				if (employeeCollection.Length > 0)
				{
					MessageForm msg = new MessageForm(employeeCollection);
					msg.ShowDialog();
				}
			}

			catch (Exception ex)
			{
				// The log prefix names this method so failures can be told apart from the
				// privilege 2 path.
				Log.Write("MassivePrivilegeProjectForm.AssignPrivilegesRestricted " + ex.ToString(), Log.ERROR);
				hasError = true;
			}
			if (!hasError)
			{
				NeoUtils.NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesOk);
				RefreshTreeAssignPrivileges(_nodesProjectList, 3);
			}
			else
			{
				NeoUtils.NeoMessage.ShowError(Program.AppName, MassivePrivilegesProjectForm_str_AssignedPrivilegesError);
			}
			// The lists are cleared whatever the outcome, because they are the caller's own lists.
			_nodesEmployeeList.Clear();
			_nodesProjectList.Clear();
		}

		#endregion
		#region Efectos visuales
		#endregion
	}
}
