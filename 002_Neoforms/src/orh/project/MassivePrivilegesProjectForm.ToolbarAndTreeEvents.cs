/*
 * Handles the search box, tree double-clicks, employee-tree checks and toolbar clicks of a form
 * that grants, views and removes project privileges in bulk. The search flattens the project tree
 * into `_nodesList` and resumes from `_indexLastFinded`, so repeated clicks step through the
 * matches. The grant and delete handlers each fill the shared `_nodesEmployeeList` and
 * `_nodesProjectList` from the checked nodes of both trees, then pass them on to the matching
 * assign or delete method. The view handlers first require exactly one checked employee, then
 * reload the project tree and mark the items that employee holds. Each handler pairs
 * `Program.IncWaitCursor` with `DecWaitCursor`, including on its early returns.
 */
using System.Collections.Generic;
using System;
using NeoUtils;
using integradbaccess.DataAccess;
using integradbaccess.Domain;
using integradbaccess.util;
using System.Windows.Forms;
using Neo.Properties;
using Infragistics.Win.UltraWinTree;


namespace Neo.forms.orh.project 
{
 public partial class MassivePrivilegesProjectForm : System.Windows.Forms.Form 
 {
  
//    *************************************************************************
//    **************************** BUTTON SEARCH ****************************** 
//    *************************************************************************	
	void buttonSearchProjects_Click(object sender, EventArgs e)
	{
			Log.Write("MassivePrivilegeProjectForm.buttonSearchEmployees_Click",Log.DEBUG);
			
			// Lower-casing and trimming make the match case-insensitive, and a query of only
			// spaces counts as empty. The early return comes before `IncWaitCursor`, so no
			// `DecWaitCursor` is needed there.
			string text = textBoxSearchProjects.Text.ToLower().Trim();
			if (text == "") 
			{
				NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_EnterTextToSearch);
				return;
			}
		
	
			// Each `replace_*_Accents` field maps its matches to a plain vowel. The same mapping
			// is applied to every node text below, so both sides are compared in the same folded
			// form.
			text = replace_a_Accents.Replace(text, "a");
			text = replace_e_Accents.Replace(text, "e");
			text = replace_i_Accents.Replace(text, "i");
			text = replace_o_Accents.Replace(text, "o");
			text = replace_u_Accents.Replace(text, "u");
			
	
			Program.IncWaitCursor();
		
			
			// The list is rebuilt on every click. It starts from the children of each root node,
			// so root nodes themselves are never searched. Each child is added, followed by
			// whatever `AddRecursive` adds from that child's subnodes.
			_nodesList = new List<UltraTreeNode>();
	
			foreach (UltraTreeNode node in neoUltraTreeProjects.RootNodes)
			{
				foreach (UltraTreeNode ch in node.Nodes)
				{
					_nodesList.Add(ch);
					AddRecursive(ch.Nodes);
				}
			}
			
			
			bool found = false;
			
			// Starting at `_indexLastFinded` continues after the previous hit rather than finding
			// the same node again.
			for (int indexXt = _indexLastFinded; indexXt < _nodesList.Count; indexXt++)
			{
				UltraTreeNode node = _nodesList[indexXt];
				string nodeText = node.Text.ToLower();

				nodeText = replace_a_Accents.Replace(nodeText, "a");
				nodeText = replace_e_Accents.Replace(nodeText, "e");
				nodeText = replace_i_Accents.Replace(nodeText, "i");
				nodeText = replace_o_Accents.Replace(nodeText, "o");
				nodeText = replace_u_Accents.Replace(nodeText, "u");
				
				if (nodeText.Contains(text)) 
				{
					// Only the matched node stays selected. Its parent, and its grandparent if
					// there is one, are expanded so that `BringIntoView` can reveal it.
					neoUltraTreeProjects.SelectedNodes.Clear();
					node.Selected = true;
					node.Parent.Expanded = true;
					if (node.Parent.Parent != null) node.Parent.Parent.Expanded = true;
					// The next search resumes just past this hit. For example, a match at index 3
					// stores 4, so the following click scans from index 4 onward.
					_indexLastFinded = indexXt + 1;
					node.BringIntoView();
					found = true;
					break;
				}
			}
			
			// When no further match is found, the message is shown and the index goes back to 0 in
			// both branches. The next click then restarts from the first node.
			if (!found && _indexLastFinded == 0) // ni el buscado
			{
				NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_NoMoreMatchesFound);
				_indexLastFinded = 0;
			}
			else if (!found) // vuelta a recorrer el arbol
			{
				NeoMessage.ShowInfo(Program.AppName, MassivePrivilegesProjectForm_str_NoMoreMatchesFound);
				_indexLastFinded= 0;
			}
						

			Program.DecWaitCursor();
	}//end_buttonSearchProjects_Click
    
    
    
//    *************************************************************************
//    ******* DOUBLE CLICK SOBRE EL ARBOL PROYECTOS :: OPEN FORM ************** 
//    *************************************************************************	
    void neoUltraTreeProjects_nodeDoubleClick(object sender, NodeEventArgs e)
    {
		Program.IncWaitCursor();
		
		// Node keys have the form `id|type`. Only a selected node with a one-character type opens
		// a form. For type `P`, the id comes from the key; for any other single character, it
		// comes from the tag.
		UltraTreeNode node = e.TreeNode;

		string type = node.Key.Split('|')[1];
		
		// Projecte o Tasca
		if( type.Length == 1 && node.Selected )
		{
			if (Convert.ToChar(type) == 'P') 
			{
				int id = Convert.ToInt32(node.Key.Split('|')[0]);
				
				Prj_ActionPlanItem task;
				
				// The item is loaded inside a short-lived session. Only its plain fields (`ID`,
				// `Name`) are read once the session has been disposed.
				using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession()) 
				{
					Prj_ActionPlanItemDao dao = new Prj_ActionPlanItemDao();
					task = dao.Load(id);
				}
				

				// opened
				bool opened = false;
				// The `Edit-<id>` tag identifies an already open project form. If one is found,
				// its tab is moved right after this form's tab and activated, so a duplicate is
				// never opened.
				string windowTag = "Edit-" + task.ID;
				Neo.forms.application.MDIMain parent = (Neo.forms.application.MDIMain)ParentForm;

				foreach (Form aForm in ParentForm.MdiChildren) {
					if ((aForm.Tag).ToString() == windowTag) {
						Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = parent.ultraTabbedMdiManager1.TabFromForm(aForm);
						tab.Reposition(
									   parent.ultraTabbedMdiManager1.TabFromForm(this),
									   Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
						aForm.Activate();
						opened = true;
						break;
					}
				}

				if (!opened) 
				{
					// When the tab limit is reached, nothing opens. The wait cursor is released
					// here because this path returns early.
					if (parent.MaxTabsOpenedReached())
					{
						Program.DecWaitCursor();
						return;
					}

					ProjectForm form = new ProjectForm(task);

					form.MdiParent = ParentForm;
					
					string sNewText = task.Name;
					
					// Titles longer than 50 characters are cut and marked. For example, a
					// 60-character name becomes its first 50 characters plus "...", 53 characters
					// in all.
					if( sNewText.Length > 50 )
					{
						sNewText = sNewText.Remove(50);
						sNewText += "...";
					}
					
					form.Text = sNewText;
					form.Tag = windowTag;

					form.Show();
					
					// The new tab is placed directly after this form's tab, matching the reuse
					// case above.
					Infragistics.Win.UltraWinTabbedMdi.MdiTab currentTab = parent.ultraTabbedMdiManager1.TabFromForm(form);
					
					currentTab.Reposition(
								   parent.ultraTabbedMdiManager1.TabFromForm(this),
								   Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
				}
			}
			else
			{
				// Task nodes carry their id in the first field of `Tag`, not `Key`.
				int id = Convert.ToInt32(node.Tag.ToString().Split('|')[0]);
				
				Prj_ActionPlanItem task;
				
				using (IntegraDBAccess.Core.NHSession session = new IntegraDBAccess.Core.NHSession()) 
				{
					Prj_ActionPlanItemDao dao = new Prj_ActionPlanItemDao();
					task = dao.Load(id);
				}
				

				// opened
				bool opened = false;
				// Task forms use the `TaskForm-<id>` tag, which keeps them distinct from project
				// forms with the same id.
				string windowTag = "TaskForm-" + task.ID;
				Neo.forms.application.MDIMain parent = (Neo.forms.application.MDIMain)ParentForm;

				foreach (Form aForm in ParentForm.MdiChildren) 
				{
					if ((aForm.Tag).ToString() == windowTag) 
					{
						Infragistics.Win.UltraWinTabbedMdi.MdiTab tab = parent.ultraTabbedMdiManager1.TabFromForm(aForm);
						tab.Reposition(
									   parent.ultraTabbedMdiManager1.TabFromForm(this),
									   Infragistics.Win.UltraWinTabbedMdi.MdiTabPosition.After);
						aForm.Activate();
						opened = true;
						break;
					}
				}

				if (!opened) 
				{
					if (parent.MaxTabsOpenedReached())
					{
						Program.DecWaitCursor();
						return;
					}

					// The task form is opened with the item's id and the id of its parent item.
					// Unlike the project branch, its tab is not repositioned.
					TaskForm form = new TaskForm(task.ID, task.Parent.ID, null)
					{
						MdiParent = ParentForm,
						Tag = "TaskForm-" + task.ID
					};

					form.Show();
				}
			}
		}

		// Also reached when the node is unselected or its type is longer than one character, so
		// the cursor count stays balanced.
		Program.DecWaitCursor();
    }//end_neoUltraTreeProjects_nodeDoubleClick
    
    

//    *************************************************************************
//    ******************* CHECK NODES TREE EMPLOYEES ********************** 
//    *************************************************************************	
    void neoUltraTree1_Employees_nodeCheck(object sender, NodeEventArgs e)
    {
    	
    	// Only a node whose key ends in `ROOT` spreads its state to its descendants. Any check
    	// also enables the `PopupMenuView` tool.
    	if ( e.TreeNode.Key.ToString().EndsWith("ROOT") ) 
    		CheckChildNodes(e.TreeNode);
    		
		ultraToolbarsManager1.Tools["PopupMenuView"].SharedProps.Enabled = true;
    }
    
    
	/// <summary>
	/// Recurses depth-first. Each child takes its direct parent's state, which was itself just set,
	/// so every descendant ends up with the root's state.
	/// </summary>
	void CheckChildNodes(UltraTreeNode node)
    {
    	foreach (UltraTreeNode aNode in node.Nodes)
    	{
    		aNode.CheckedState = node.CheckedState;
    		CheckChildNodes(aNode);
    	}
    	
    }


//    *************************************************************************
//    ******************* CLICK SOBRE EL TOOLBAR VIEW ************************* 
//    *************************************************************************
    
	void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
	{
		Log.Write("MassivePrivilegeProjectForm.ultraToolbarsManager1_ToolClick: Tool = " + e.Tool.SharedProps.Caption,Log.DEBUG);
		
		// Maps tool keys to handlers. The view buttons pass a code: 1 read, 2 write, 3 restricted,
		// 0 all. Unknown keys are ignored.
		switch (e.Tool.Key) 
		{
				case "ButtonPrivilegeRead":
					ultraToolbarsManager1_buttonPrivilegeReadClick();
					break;

				case "ButtonPrivilegeWrite":
					ultraToolbarsManager1_buttonPrivilegeWriteClick();
					break;

				case "ButtonPrivilegeLimited":
					ultraToolbarsManager1_buttonPrivilegeRestrictedClick();
					break;

				case "ButtonDelete":
					ultraToolbarsManager1_buttonDelete();
					break;

				case "ButtonViewRead":
					ultraToolbarsManager1_buttonViewPrivileges(1); // READ
					break;

				case "ButtonViewWrite":
					ultraToolbarsManager1_buttonViewPrivileges(2); // WRITE
					break;

				case "ButtonViewRestricted":
					ultraToolbarsManager1_buttonViewPrivileges(3); // RESTRICTED
					break;

				case "ButtonViewAll":
					ultraToolbarsManager1_buttonViewPrivileges(0); // ALL
					break;
		}
	}
	
 	
    
    void ultraToolbarsManager1_buttonViewPrivileges(int typePrivilege)
    {
    	Program.IncWaitCursor();
			
		// Counts checked `ACT`/`EXT` employee nodes at the second level, and passes deeper levels
		// to `CountEmployeesChecked`. `_employeeID` keeps the id from the second field of the tag
		// of the last node counted here.
		foreach ( UltraTreeNode nodeApp in this.neoUltraTreeEmployees.RootNodes )
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[0];
					
					if (t.Equals("ACT") || t.Equals("EXT"))
					{
						_nodesCheked += 1;
						_employeeID = Convert.ToInt32( node.Tag.ToString().Split('|')[1] );

					}
				}
				CountEmployeesChecked(node.Nodes);
			}
		}
    	
		// Viewing requires exactly one checked employee. Zero or several produce the same message.
		if (_nodesCheked > 1 || _nodesCheked == 0)
		{
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_SelectOnlyOneInvestigator);
			Program.DecWaitCursor();
		}
		else
		{
		
			if (_nodesCheked == 1)
	    	{
	    		switch (typePrivilege) 
	    		{
	    			// READ
					case 1: neoUltraTreeProjects.RootNodes.Clear();
							LoadProjectsTree();
							CheckNodesPrivilegesRead(neoUltraTreeProjects.RootNodes, 1, _employeeID);
	    					if (_itemsPrivilegeRead.Count == 0) NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRead);
	    					_itemsPrivilegeRead.Clear();
							break;
	    			// WRITE
					case 2: neoUltraTreeProjects.RootNodes.Clear();
	    					LoadProjectsTree();
	    					CheckNodesPrivilegesWrite(neoUltraTreeProjects.RootNodes, 1, _employeeID);
	    					if (_itemsPrivilegeWrite.Count == 0) NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeWrite);
	    					_itemsPrivilegeWrite.Clear();
							break;
	    			// RESTRICTED
					case 3: neoUltraTreeProjects.RootNodes.Clear();
	    					LoadProjectsTree();
							CheckNodesPrivilegesRestricted(neoUltraTreeProjects.RootNodes, 1, _employeeID);
	    					if (_itemsPrivilegeRestricted.Count == 0) NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_InvestigatorNoPrivilegeRestricted);
	    					_itemsPrivilegeRestricted.Clear();
							break;
					// ALL
					case 0: neoUltraTreeProjects.RootNodes.Clear();
	    					LoadProjectsTree();
							CheckNodesPrivilegesAll(neoUltraTreeProjects.RootNodes, 1, _employeeID);
	    					if (_itemsPrivilege.Count == 0) NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_EmployeeHasNotPrivileges);
	    					_itemsPrivilege.Clear();
							break;
	    			default:
							break;
	    		}//end switch		
			}
		}
	    Program.DecWaitCursor();
	    // `_nodesCheked` is a field that accumulates across calls, so it is reset at the end of
	    // every run.
	    _nodesCheked = 0;
		
    }//end_ultraToolbarsManager1_buttonViewPrivileges
	
	
	
	
	void ultraToolbarsManager1_buttonPrivilegeWriteClick()
	{
		Program.IncWaitCursor();
		
		// Collects checked employee nodes whose key starts with `ACT` or `EXT`. Deeper levels go
		// to `AddEmployees`.
		foreach ( UltraTreeNode nodeApp in this.neoUltraTreeEmployees.RootNodes )
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[0];
					
					if (t.Equals("ACT") || t.Equals("EXT")) _nodesEmployeeList.Add(node);
	
				}
				AddEmployees(node.Nodes);
			}
		}
		//----------------------	
		
		foreach (UltraTreeNode nodeApp in this.neoUltraTreeProjects.RootNodes)
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					// In project keys the type is the second field. `T` and `P` nodes are
					// collected, and deeper levels go to `AddProjects`.
					string t = node.Key.ToString().Split('|')[1];
					
					if (t.Equals("T") || t.Equals("P")) _nodesProjectList.Add(node);
	
				}
				AddProjects(node.Nodes);
			}
		}	

		// With nothing checked in either tree, the handler returns silently. If only one side is
		// empty, a message names the missing side and both lists are cleared so the next click
		// starts fresh.
		if (_nodesEmployeeList.Count == 0) 
		{
			if (_nodesProjectList.Count == 0)
			{
				Program.DecWaitCursor();
				return;
			}
			
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedEmployee);

			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}
		
		if (_nodesProjectList.Count == 0) 
		{
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedItem);
			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}

		// Runs only when both lists have at least one node.
		AssignPrivilegesWrite(_nodesEmployeeList, _nodesProjectList);
		Program.DecWaitCursor();
	}//end_ultraToolbarsManager1_buttonPrivilegeWriteClick
	
	
	
		
	/// <summary>
	/// Uses the same collection and validation as the grant handlers, then asks for confirmation
	/// before deleting.
	/// </summary>
	void ultraToolbarsManager1_buttonDelete()
		{
			Program.IncWaitCursor();
			
			foreach ( UltraTreeNode nodeApp in this.neoUltraTreeEmployees.RootNodes )
			{
				foreach (UltraTreeNode node in nodeApp.Nodes)
				{
					if (node.CheckedState == CheckState.Checked) 
					{
						string t = node.Key.ToString().Split('|')[0];
						
						if (t.Equals("ACT") || t.Equals("EXT")) _nodesEmployeeList.Add(node);
		
					}
					AddEmployees(node.Nodes);
				}
			}
			//----------------------	
			
			foreach (UltraTreeNode nodeApp in this.neoUltraTreeProjects.RootNodes)
			{
				foreach (UltraTreeNode node in nodeApp.Nodes)
				{
					if (node.CheckedState == CheckState.Checked) 
					{
						string t = node.Key.ToString().Split('|')[1];
						
						if (t.Equals("T") || t.Equals("P")) _nodesProjectList.Add(node);
		
					}
					AddProjects(node.Nodes);
				}
			}	
	
			if (_nodesEmployeeList.Count == 0) 
			{
				if (_nodesProjectList.Count == 0) 
				{
					Program.DecWaitCursor();
					return;
				}
				NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedEmployee);
				_nodesProjectList.Clear();
				_nodesEmployeeList.Clear();
				Program.DecWaitCursor();
				return;
			}
			
			if (_nodesProjectList.Count == 0) 
			{
				NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedItem);
				_nodesProjectList.Clear();
				_nodesEmployeeList.Clear();
				Program.DecWaitCursor();
				return;
			}
			
		// Any answer other than Yes discards both lists and deletes nothing.
		if (NeoMessage.Show(2, Program.AppName, "", MassivePrivilegesProjectForm_str_AreYouSureDeletedPrivileges, this, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
		{
			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}
			
			
			detelePrivileges(_nodesEmployeeList, _nodesProjectList);
			Program.DecWaitCursor();
		}//end_ultraToolbarsManager1_buttonDelete
		
		
		
		/// <summary>
		/// Uses the same collection and validation as the write handler, but grants the restricted
		/// privilege.
		/// </summary>
		void ultraToolbarsManager1_buttonPrivilegeRestrictedClick()
	{
		Program.IncWaitCursor();
		
		foreach ( UltraTreeNode nodeApp in this.neoUltraTreeEmployees.RootNodes )
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[0];
					
					if (t.Equals("ACT") || t.Equals("EXT")) _nodesEmployeeList.Add(node);
	
				}
				AddEmployees(node.Nodes);
			}
		}
		//----------------------	
		
		foreach (UltraTreeNode nodeApp in this.neoUltraTreeProjects.RootNodes)
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[1];
					
					if (t.Equals("T") || t.Equals("P")) _nodesProjectList.Add(node);
	
				}
				AddProjects(node.Nodes);
			}
		}	

		if (_nodesEmployeeList.Count == 0) 
		{
			if (_nodesProjectList.Count == 0)
			{
				Program.DecWaitCursor();
				return;
			}
			
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedEmployee);

			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}
		
		if (_nodesProjectList.Count == 0) 
		{
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedItem);
			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}

		AssignPrivilegesRestricted(_nodesEmployeeList, _nodesProjectList);
		Program.DecWaitCursor();
	}//end_ultraToolbarsManager1_buttonPrivilegeRestrictedClick
		
		
		
		
		
 	/// <summary>
 	/// Uses the same collection and validation as the write handler, but grants the read privilege.
 	/// </summary>
 	void ultraToolbarsManager1_buttonPrivilegeReadClick()
	{
		Program.IncWaitCursor();
		
		foreach ( UltraTreeNode nodeApp in this.neoUltraTreeEmployees.RootNodes )
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[0];
					
					if (t.Equals("ACT") || t.Equals("EXT")) _nodesEmployeeList.Add(node);
	
				}
				AddEmployees(node.Nodes);
			}
		}
		//----------------------	
		
		foreach (UltraTreeNode nodeApp in this.neoUltraTreeProjects.RootNodes)
		{
			foreach (UltraTreeNode node in nodeApp.Nodes)
			{
				if (node.CheckedState == CheckState.Checked) 
				{
					string t = node.Key.ToString().Split('|')[1];
					
					if (t.Equals("T") || t.Equals("P")) _nodesProjectList.Add(node);
	
				}
				AddProjects(node.Nodes);
			}
		}	

		if (_nodesEmployeeList.Count == 0) 
		{
			if (_nodesProjectList.Count == 0)
			{
				Program.DecWaitCursor();
				return;
			}
			
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedEmployee);

			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}
		
		if (_nodesProjectList.Count == 0) 
		{
			NeoMessage.ShowInfo(Program.AppName,MassivePrivilegesProjectForm_str_NotSelectedItem);
			_nodesProjectList.Clear();
			_nodesEmployeeList.Clear();
			Program.DecWaitCursor();
			return;
		}

		AssignPrivilegesRead(_nodesEmployeeList, _nodesProjectList);
		Program.DecWaitCursor();
	}//end_ultraToolbarsManager1_buttonPrivilegeReadClick



	/// <summary>
	/// Marks the project nodes at this level where the employee's privilege value is 1, and
	/// unchecks the other `P` nodes. Non-`P` nodes here keep their state. Every node's children, of
	/// any type, are passed to `CheckNodesPrivilegesReadRecursive`.
	/// </summary>
	void CheckNodesPrivilegesRead(TreeNodesCollection nodes, int privilege, int idEmployee) 
	{

		if (nodes != null) 
		{
			int taskID;
			string type;

			foreach (UltraTreeNode node in nodes) 
			{

				type = node.Key.ToString().Split('|')[1];

				if (type.Length == 1 && Convert.ToChar(type) == 'P')
				{

					taskID = Convert.ToInt32(node.Tag.ToString().Split('|')[0]);

					// Runs one privilege lookup for each project node at this level.
					if( new R_ActionPlanItem_EmployeeDao().GetPrivilegeEmployeeInTask(taskID,idEmployee) == 1 ) //Read
					{
						node.CheckedState = CheckState.Checked;
						node.LeftImages.Clear();
						
						if(Convert.ToChar(type) == 'P')
							node.LeftImages.Add(Resources._16_PROJECT_VIEW);
						else
							node.LeftImages.Add(Resources._16_TASK2_VIEW);
						
						
						// The caller checks whether this list is empty to decide if the employee
						// has no read items, and clears it afterwards.
						_itemsPrivilegeRead.Add(taskID);

						// Expands every ancestor up to the root, so each marked node is visible.
						UltraTreeNode parent = node.Parent;
						while (parent != null) 
						{
							parent.Expanded = true;
							parent = parent.Parent;
						}
					}
					else
					{
						node.CheckedState = CheckState.Unchecked;
					}		

				}
				CheckNodesPrivilegesReadRecursive(node.Nodes, privilege, idEmployee);
			}
		}
		
		
	}//end_CheckNodesPrivilegesRead
	
	
	}
	
	
}
