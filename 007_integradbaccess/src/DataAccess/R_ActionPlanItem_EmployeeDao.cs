/*
 * Reads and changes the links between action-plan items and employees. Most methods call a named
 * stored procedure through SqlHelper, using the connection string from the "conn" app setting.
 * They log the call and turn a SqlException into false, null or 0 after logging it; other
 * exception types still propagate. The list and bulk-update methods work on mapped objects
 * instead, through the inherited GenericDao methods and Prj_ActionPlanItemDao. The bulk setters
 * flush the web NHibernate session once, after all their updates. GetComparerSurname builds a sort
 * order for these links from the employee's surname and then name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using IntegraDBAccess.Core;
using integradbaccess.util;
using integradbaccess.Domain;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;



namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Keyed by the composite R_ActionPlanItem_Employee.DomainObjectID, which is built from an item
	/// ID and an employee ID, in that order.
	/// </summary>
	public class R_ActionPlanItem_EmployeeDao : integradbaccess.Core.GenericDao<R_ActionPlanItem_Employee, R_ActionPlanItem_Employee.DomainObjectID>, IR_ActionPlanItem_EmployeeDao
	{
		/// <summary>
		/// Removes the employee's links under the project through one stored procedure; the project
		/// and employee IDs are passed positionally, in that order.
		/// </summary>
		public bool DeleteByProjectByEmployee(int projectID, int employeeID)
		{
			try
			{
				int i = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_DeleteByProjectDescendantByEmployee",
					projectID,employeeID);
				// A non-negative count from the helper counts as success; a SqlException is logged
				// and gives false.
				return (i >= 0);
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.DeleteByProjectByEmployee "+e.ToString(),Log.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Convenience overload that sends empty notes, no role, no privilege and zero hours.
		/// </summary>
		public bool UpdateByProjectListByEmployee(List<int> addProjectList, List<int> deleteProjectList, int employeeID)
		{
			return this.UpdateByProjectListByEmployee(addProjectList, deleteProjectList, employeeID, "", null, null, 0);
		}

		/// <summary>
		/// Sends both project lists to one stored procedure as comma-separated ID strings, along
		/// with the employee and the optional link data.
		/// </summary>
		public bool UpdateByProjectListByEmployee(List<int> addProjectList, List<int> deleteProjectList, int employeeID, string notes, int? rol, int? privilege, double hours)
		{
			String addProcedure ="", deleteProcedure = "";
			// Both lists must be non-null: a null list throws here, before the try block, so the
			// SqlException handling does not apply. Example: [3, 7] builds "3,7," and the trim
			// below turns it into "3,7"; an empty list gives "".
			foreach (int tempProject in addProjectList)
			{
				addProcedure = addProcedure + tempProject.ToString() + ",";
			}
			foreach (int tempProject in deleteProjectList)
			{
				deleteProcedure = deleteProcedure + tempProject.ToString() + ",";
			}
			// Trim(',') drops the trailing comma the loops leave behind.
			addProcedure = addProcedure.Trim(',');
			deleteProcedure = deleteProcedure.Trim(',');
			try
			{
				object r= null;
				// A missing role or privilege is sent as DBNull.Value so the procedure receives
				// SQL NULL.
				if(rol == null)
				{
					r = DBNull.Value;
				}else
				{
					r = rol.Value;
				}
				object p= null;
				if(privilege == null)
				{
					p = DBNull.Value;
				}else
				{
					p = privilege.Value;
				}
				// Values are passed positionally in this order: added list, deleted list,
				// employee, notes, role, privilege, hours. Reordering them changes which procedure
				// parameter each one fills.
				int i = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_UpdateByProjectListByEmployee",
					addProcedure,deleteProcedure,employeeID, notes, r, p, hours);

				return (i >= 0);
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.UpdateByProjectListByEmployee "+e.ToString(),Log.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Returns the first result table of the procedure for this employee, or null after a
		/// logged SqlException.
		/// </summary>
		public DataTable GetPrj_ActionPlanItem_ListItemIdByEmployee(int employeeID)
		{
			try
			{
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_Prj_ActionPlanItem_ListItemIdByEmployee",employeeID);
				if (ds.Tables[0] != null )
				{
					Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_ListItemIdByEmployee employeeID=" + employeeID.ToString()
						,Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_ListItemIdByEmployee :projectID="+employeeID.ToString()+" " +e.ToString(),Log.ERROR);
				return null;
			}
		}

		public bool GetPrj_ActionPlanItem_IsEmployeeInvolvedInProject(int projectID, int employeeID)
		{
			try
			{
				// The scalar is converted to an int, and any positive value means yes; a null
				// scalar converts to 0 and so to false. A SqlException also gives false, so false
				// can mean either no involvement or a failed query.
				int k = System.Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],"I_Prj_ActionPlanItem_IsEmployeeInvolvedInProject",projectID, employeeID));
				Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_IsEmployeeInvolvedInProject projectID=" + projectID.ToString() + " empID=" + employeeID.ToString()
				,Log.DEBUG);
				return (k > 0);
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_IsEmployeeInvolvedInProject projectID="+projectID.ToString()+" empID="+ employeeID.ToString()+" " +e.ToString(),Log.ERROR);
				return false;
			}
		}

		public bool GetPrj_ActionPlanItem_IsProjectUnderResponsability(int projectID, int employeeID)
		{
			try
			{
				// Follows the same pattern as the involvement check, against its own procedure: a
				// positive scalar gives true, while zero, null or a SqlException give false.
				int k = System.Convert.ToInt32(SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],"I_Prj_ActionPlanItem_IsProjectUnderResponsability",projectID, employeeID));
				Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_IsProjectUnderResponsability projectID=" + projectID.ToString() + " empID=" + employeeID.ToString()
					,Log.DEBUG);
				return (k > 0);
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.GetPrj_ActionPlanItem_IsProjectUnderResponsability projectID="+projectID.ToString()+" empID="+ employeeID.ToString()+" " +e.ToString(),Log.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Collects the distinct item IDs from column fk_ActionPlanItemEmpItemID of the procedure's
		/// first table. A null result means a SqlException was logged.
		/// </summary>
		public List<int> ListByProjectDescendantByEmployee(int projectID, int employeeID)
		{
			try
			{
				List<int> aux= new List<int>();
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_ListByProjectDescendantByEmployee",projectID,employeeID);
				if (ds.Tables[0] != null )
				{
					Log.Write("R_ActionPlanItem_EmployeeDao.ListByProjectDescendantByEmployee employeeID=" + employeeID.ToString()
						,Log.DEBUG);
					foreach (DataRow row in ds.Tables[0].Rows)
					{
						int t = 0;
						// A value that does not parse, such as DBNull (whose text is empty),
						// leaves t at 0, and the check below skips it.
						int.TryParse(row["fk_ActionPlanItemEmpItemID"].ToString(), out t);
						
						// Keeps only positive IDs, and only the first occurrence of each, in row
						// order. Example: rows 5, 5, empty, 9 give [5, 9].
						if (t > 0 && !aux.Contains(t))
						{
							aux.Add(t);
						}
					}
					return aux;
				}
				return null;
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.ListByProjectDescendantByEmployee "+e.ToString(),Log.ERROR);
				return null;
			}
		}

		/// <summary>
		/// Returns the procedure's first table of participants for the project, or null after a
		/// logged SqlException.
		/// </summary>
		public DataTable GetParticipants_ActionPlanItem_ListByProjectAllDescendants(int projectID)
		{
			try
			{
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_ListByProjectAllDescendant",projectID);
				if (ds.Tables[0] != null)
				{
					Log.Write("I_R_ActionPlanItem_Employee_ListByProjectAllDescendant projectID=" + projectID.ToString()
						,Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException e)
			{
				Log.Write("I_R_ActionPlanItem_Employee_ListByProjectAllDescendant :projectID="+projectID.ToString()+" " +e.ToString(),Log.ERROR);
				return null;
			}
		}


        /// <summary>
        /// Builds the link list from mapped objects rather than a procedure, running one
        /// ListByProperties query per task that matches PlanItem.
        /// </summary>
        public List<R_ActionPlanItem_Employee> ListByProjectDescendant(int projectID)
        {
            try
            {

                // The tasks come from ListTaskByProject, and the project item itself is appended,
                // so its own links come last in the result. Only SqlException is caught here;
                // other failures from these calls propagate.
                List<Prj_ActionPlanItem> listT = new Prj_ActionPlanItemDao().ListTaskByProject(projectID);
                listT.Add(new Prj_ActionPlanItemDao().Load(projectID));
                List<R_ActionPlanItem_Employee> list = new List<R_ActionPlanItem_Employee>();
                foreach (Prj_ActionPlanItem task in listT)
                {
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    properties.Add("PlanItem", task);

                    list.AddRange(ListByProperties(properties));
                }
                Log.Write("ListByProjectDescendant projectID=" + projectID.ToString()
                                        , Log.DEBUG);

                return list;
            }
            catch (SqlException e)
            {
                Log.Write("ListByProjectDescendant :projectID=" + projectID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        /// <summary>
        /// Works like ListByProjectDescendant, but the task set comes from
        /// ListTasksByProyectAllDescendants with false as its second argument. The project's own
        /// item is again appended last.
        /// </summary>
        public List<R_ActionPlanItem_Employee> ListByProjectAllTaskDescendant(int projectID)
        {
            try
            {

                List<Prj_ActionPlanItem> listT = new Prj_ActionPlanItemDao().ListTasksByProyectAllDescendants(projectID, false);
                listT.Add(new Prj_ActionPlanItemDao().Load(projectID));
                List<R_ActionPlanItem_Employee> list = new List<R_ActionPlanItem_Employee>();
                foreach (Prj_ActionPlanItem task in listT)
                {
                    Dictionary<string, object> properties = new Dictionary<string, object>();
                    properties.Add("PlanItem", task);

                    list.AddRange(ListByProperties(properties));
                }
                Log.Write("ListByProjectDescendant projectID=" + projectID.ToString()
                                        , Log.DEBUG);

                return list;
            }
            catch (SqlException e)
            {
                Log.Write("ListByProjectDescendant :projectID=" + projectID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

		/// <summary>
		/// Returns the project's total hours from a scalar procedure.
		/// </summary>
		public double GetR_ActionPlanItem_Employee_TotalHoursByProject(int projectID)
		{
			try
			{
				object temp = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_TotalHoursByProject",projectID);
				Log.Write("R_ActionPlanItem_EmployeeDao.GetR_ActionPlanItem_Employee_TotalHoursByProject "
					,Log.DEBUG);
				// A scalar with empty text, such as DBNull, gives 0; otherwise the value converts
				// to double, so 12.5 stays 12.5. A SqlException also gives 0.
				if( temp.ToString() != "" )
					return System.Convert.ToDouble(temp);
				return 0;
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.GetR_ActionPlanItem_Employee_TotalHoursByProject "+e.ToString(),Log.ERROR);
				return 0;
			}
		}

        /// <summary>
        /// Sets or clears the role on every link this employee has across the tasks of the project
        /// that projectID depends on.
        /// </summary>
        public void SetRolAllTasksByProjectByEmpleyee(int projectID, int employeeID, int? rolID)
        {
            // DependingProject resolves projectID to a project item, and that item's ID, not
            // projectID, scopes the task list.
            Prj_ActionPlanItem oEmpProject = new Prj_ActionPlanItemDao().DependingProject(projectID);
            List<R_ActionPlanItem_Employee> tasks = new R_ActionPlanItem_EmployeeDao().ListByProjectAllTaskDescendant(oEmpProject.ID);

            // With a role ID, each matching link gets the Gen_AdministrationItem loaded by that
            // ID. Without one, the role is cleared to null.
            if (rolID.HasValue)
            {
                foreach (R_ActionPlanItem_Employee tAux in tasks)
                {
                    if (tAux.EmployeeID == employeeID)
                    {
                        tAux.Role = new Gen_AdministrationItemDao().Load(Convert.ToInt32(rolID));
                        new R_ActionPlanItem_EmployeeDao().Update(tAux);
                    }
                }
            }
            else

                foreach (R_ActionPlanItem_Employee tAux in tasks)
                {
                    if (tAux.EmployeeID == employeeID)
                    {
                        tAux.Role = null;
                        new R_ActionPlanItem_EmployeeDao().Update(tAux);
                    }
                }
            // The else has no braces, so it governs only its loop. This flush therefore runs in
            // both branches and writes all queued updates at once.
            NHSessionWeb.FlushSession();
        }

		/// <summary>
		/// Sums HoursPlanned over the employee's links to the items that
		/// ListByProjectDescendantByEmployee returns.
		/// </summary>
		public double GetR_ActionPlanItem_Employee_TotalHoursByProjectByEmployee(int projectID, int employeeID)
		{
            
			List<int> ids = new R_ActionPlanItem_EmployeeDao().ListByProjectDescendantByEmployee(projectID, employeeID);
			double aux=0;
			foreach(int i in ids)
			{
				// Each item ID is paired with the employee ID to form the composite key, and the
				// links are loaded one at a time.
				R_ActionPlanItem_Employee.DomainObjectID idE = new R_ActionPlanItem_Employee.DomainObjectID(i, employeeID);
				R_ActionPlanItem_Employee itemEmp = new R_ActionPlanItem_EmployeeDao().Load(idE);
				// Links with no planned hours add nothing. Example: 2.5, null and 4 give 6.5; no
				// IDs give 0.
				if(itemEmp.HoursPlanned!= null)
				{
					aux = aux + itemEmp.HoursPlanned.Value;
				}
			}
			
			return aux;
		}

		/// <summary>
		/// Lists the links of one item by matching the ID.ItemID key part.
		/// </summary>
		public List<R_ActionPlanItem_Employee> ListByItem(int itemID)
		{
			Dictionary<string, object> properties = new Dictionary<string, object>();
			IDictionary aliases = new Dictionary<string, object>();

                properties.Add("ID.ItemID", itemID);
            // Passes FetchMode.Eager for ID.EmployeeID to ListByProperties, so the employee side
            // is requested eagerly along with the links.
            aliases.Add("ID.EmployeeID", NHibernate.FetchMode.Eager);
            return ListByProperties(properties, aliases);
		}

		/// <summary>
		/// Returns the procedure's first table for the task, or null after a logged SqlException.
		/// </summary>
		public DataTable GetParticipantsAndUsers_ActionPlanItem_ListByTask(int taskID)
		{
			try
			{
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_GetEmployeeAndUsersInTask",taskID);
				if (ds.Tables[0] != null )
				{
					Log.Write("GetParticipantsAndUsers_ActionPlanItem_ListByTask projectID=" + taskID.ToString()
						,Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException e)
			{
				Log.Write("GetParticipantsAndUsers_ActionPlanItem_ListByTask :projectID="+taskID.ToString()+" " +e.ToString(),Log.ERROR);
				return null;
			}
		}

        /// <summary>
        /// Builds a Comparison for List.Sort that orders by employee surname and then by name. Only
        /// the exact text "ASC" selects ascending; any other value, including "asc" or null, gives
        /// descending.
        /// </summary>
        public Comparison<R_ActionPlanItem_Employee> GetComparerSurname(string orderDirection)
        {
            int orderMultiplier = orderDirection == SORT_ASC ? ASC_DIR : DESC_DIR;
            return delegate(R_ActionPlanItem_Employee obj1, R_ActionPlanItem_Employee obj2)
            {
                int compareResult = 0;
                // If obj1 has a surname and obj2 lacks one (no employee or a null surname), the
                // result is the multiplier itself: +1 in ascending order, so the link with a
                // surname sorts after the one without.
                if (obj1.Employee != null && obj1.Employee.Surname != null)
                {

                    if (obj2.Employee != null && obj2.Employee.Surname != null)
                    {
                        // String.CompareTo uses the current culture. Example, ascending: "Diaz"
                        // against "Lopez" gives a negative value, so Diaz comes first; descending
                        // flips the sign.
                        compareResult = orderMultiplier * obj1.Employee.Surname.CompareTo(obj2.Employee.Surname); ;
                    }
                    else
                    {
                        compareResult = orderMultiplier;
                    }
                }
                else
                {
                    // If obj1 has no surname and obj2 has an employee whose surname is also null,
                    // the pair counts as equal at once and the name tie-break is skipped.
                    // Otherwise the result is the negated multiplier: -1 in ascending order.
                    if (obj2.Employee != null && obj2.Employee.Surname == null)
                    {
                        return NOT_CHANGED_ORDER;
                    }
                    compareResult = orderMultiplier * DESC_DIR;
                }

                // The name tie-break runs only when the surnames compared equal, because every
                // missing-surname case above either gives a non-zero result or has already
                // returned.
                if (compareResult == 0)
                {
                    // Names follow the same rules as surnames, including the early return of 0.
                    if (obj1.Employee != null && obj1.Employee.Name != null)
                    {

                        if (obj2.Employee != null && obj2.Employee.Name != null)
                        {
                            compareResult = orderMultiplier * obj1.Employee.Name.CompareTo(obj2.Employee.Name); ;
                        }
                        else
                        {
                            compareResult = orderMultiplier;
                        }
                    }
                    else
                    {
                        if (obj2.Employee != null && obj2.Employee.Name == null)
                        {
                            return NOT_CHANGED_ORDER;
                        }
                        compareResult = orderMultiplier * DESC_DIR;
                    }
                }

                return compareResult;
            };
        }

		/// <summary>
		/// Works like GetParticipants_ActionPlanItem_ListByProjectAllDescendants, but also passes
		/// the participantsKey app setting to the procedure as a second argument.
		/// </summary>
		public DataTable GetParticipants_ActionPlanItem_ListByProjectAllDescendantsWithAggregatedInfo(int projectID)
		{
			try
			{
				DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_ListByProjectAllDescendantWithRolInfo",projectID,ConfigurationManager.AppSettings["participantsKey"]);
				if (ds.Tables[0] != null)
				{
					Log.Write("I_R_ActionPlanItem_Employee_ListByProjectAllDescendantWithRolInfo projectID=" + projectID.ToString()
						,Log.DEBUG);
					return ds.Tables[0];
				}
				return null;
			}
			catch (SqlException e)
			{
				Log.Write("I_R_ActionPlanItem_Employee_ListByProjectAllDescendantWithRolInfo rojectID="+projectID.ToString()+" " +e.ToString(),Log.ERROR);
				return null;
			}
		}

        /// <summary>
        /// Writes the given privilege to every link this employee has across the tasks of the
        /// project that projectID depends on, then flushes the session once.
        /// </summary>
        public void SetPrivilegeAllTasksByProjectByEmployee(int projectID, int employeeID, int privilege)
        {
            Prj_ActionPlanItem oEmpProject = new Prj_ActionPlanItemDao().DependingProject(projectID);
            List<R_ActionPlanItem_Employee> tasks = new R_ActionPlanItem_EmployeeDao().ListByProjectAllTaskDescendant(oEmpProject.ID);

            foreach (R_ActionPlanItem_Employee tAux in tasks)
            {
                if (tAux.EmployeeID == employeeID)
                {
                    tAux.Privilege = privilege;
                    new R_ActionPlanItem_EmployeeDao().Update(tAux);
                }
            }

            NHSessionWeb.FlushSession();
        }

        /// <summary>
        /// Returns the first table of this procedure, passing the project ID and the
        /// participantsKey app setting. Returns null after a logged SqlException.
        /// </summary>
        public DataTable GetParticipants_ActionPlanItem_ListByProject(int projectID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_R_ActionPlanItem_Employee_ListByProject", projectID, ConfigurationManager.AppSettings["participantsKey"]);
                if (ds.Tables[0] != null)
                {
                    Log.Write("I_R_ActionPlanItem_Employee_ListByProject projectID=" + projectID.ToString()
                        , Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("I_R_ActionPlanItem_Employee_ListByProject rojectID=" + projectID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

		/// <summary>
		/// Runs the I_R_ActionPlanItem_Employee_AddedEmployeeParentTask procedure for the item and
		/// employee. A null privilege is sent as DBNull.Value, and a non-negative count means
		/// success.
		/// </summary>
		public bool InsertEmployee_ParentsTaskAndProject(int itemID, int employeeID, int? privilege)
		{
			object priv = null;
			if(privilege == null)
			{
				priv = DBNull.Value;
			}else
			{
				priv = privilege.Value;
			}

			try
			{
				int k = SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"],
					"I_R_ActionPlanItem_Employee_AddedEmployeeParentTask",itemID, employeeID, priv);
				Log.Write("R_ActionPlanItem_EmployeeDao.I_R_ActionPlanItem_Employee_AddedEmployeeParentTask projectID=" + itemID.ToString() +
					" empID=" + employeeID.ToString() ,Log.DEBUG);
				return (k >= 0);
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.I_R_ActionPlanItem_Employee_AddedEmployeeParentTask projectID="+itemID.ToString()+" empID="
					+ employeeID.ToString()+" " +e.ToString(),Log.ERROR);
				return false;
			}
		}

		/// <summary>
		/// Reads the employee's privilege on the item. A database NULL or a null scalar becomes 0,
		/// while null is returned only after a logged SqlException, so 0 and null mean different
		/// things to callers.
		/// </summary>
		public int? GetPrivilegeEmployeeInTask(int itemID, int employeeID)
		{
			try
			{
				object o = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"],"I_R_ActionPlanItem_Employee_GetPrivilegeEmployeeInTask",itemID, employeeID);
				int k = (o == DBNull.Value) ? 0 : System.Convert.ToInt32(o);
				Log.Write("R_ActionPlanItem_EmployeeDao.I_R_ActionPlanItem_Employee_AddedEmployeeParentTask projectID=" + itemID.ToString() + " empID=" + employeeID.ToString()
					,Log.DEBUG);
				return k;
			}
			catch (SqlException e)
			{
				Log.Write("R_ActionPlanItem_EmployeeDao.I_R_ActionPlanItem_Employee_AddedEmployeeParentTask projectID="+itemID.ToString()+" empID="+ employeeID.ToString()+" " +e.ToString(),Log.ERROR);
				return null;
			}
		}


		#region Constants
		/// <summary>
		/// The exact, case-sensitive value that GetComparerSurname treats as ascending.
		/// </summary>
		private const String SORT_ASC = "ASC";
		/// <summary>
		/// Sign multipliers applied to comparison results. NOT_CHANGED_ORDER is the 0 the comparer
		/// returns for pairs it leaves unordered.
		/// </summary>
		private const int ASC_DIR = 1;
		private const int DESC_DIR = -1;
		private const int NOT_CHANGED_ORDER = 0;
		#endregion
	}
}
