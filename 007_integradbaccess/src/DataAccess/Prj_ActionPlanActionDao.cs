/*
 * Runs read-only queries for action plan actions by calling stored procedures and returning the
 * first table of each result. Every method follows the same path. Nullable filters become either
 * their value or DBNull.Value, and text filters are rewritten into wildcard patterns.
 * SqlHelper.ExecuteDataset then runs the named procedure against the connection string read from
 * the "conn" app setting on each call. A SqlException is logged at ERROR level and becomes a null
 * return, so callers see a failed query the same way as a missing table, while any other exception
 * reaches the caller. The methods keep no state of their own and can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Description of Prj_ActionPlanActionDao.
	/// </summary>
	public class Prj_ActionPlanActionDao : GenericDao<Prj_ActionPlanAction, int>, IPrj_ActionPlanActionDao
	{
		/// <summary>
		/// Lists actions for the "my actions" view, filtered by area, period, type, state, text and
		/// employee, with orderType passed through unchanged as the last argument; returns the
		/// first result table, or null after a SqlException.
		/// </summary>
		public DataTable  GetPrj_ActionPlanAction_ListMyActionByFilter(int? areaID, string name, DateTime? beginDate, DateTime? endDate,
		                                                               char? type, char? state, string keyword, int? employeeID, char? projectState, int orderType)
		{
			try {
				// Each nullable filter is mapped to its value or to DBNull.Value so that an absent
				// filter reaches the procedure as SQL NULL; in ADO.NET a parameter whose value is
				// a plain null counts as not supplied rather than as NULL.
				object _areaID = null;
				if(areaID.HasValue){
					_areaID = areaID.Value;
				}else{
					_areaID = DBNull.Value;
				}
				
				object _beginDate = null;
				if(beginDate.HasValue)
				{
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}

				object _type = null;
				if(type.HasValue)
				{
					_type = type.Value;
				}else{
					_type = DBNull.Value;
				}
				
				object _state = null;
				if(state.HasValue)
				{
					_state = state.Value;
				}else{
					_state = DBNull.Value;
				}
				
				object _projectState = null;
				if(projectState.HasValue)
				{
					_projectState = projectState.Value;
				}else{
					_projectState = DBNull.Value;
				}

				object _employeeID = null;
				if(employeeID.HasValue)
				{
					_employeeID = employeeID.Value;
				}
				else{
					_employeeID = DBNull.Value;
				}

				// Turns the text into a LIKE pattern: every '*' becomes '%' and the result is
				// wrapped in '%', so "ab*cd" becomes "%ab%cd%" and an empty string becomes "%%",
				// which matches any value; a null name or keyword throws NullReferenceException
				// here, and the SqlException handler does not catch it.
				name = "%"+name.Replace('*','%')+"%";
				keyword = "%"+keyword.Replace('*','%')+"%";
				// The arguments carry no names, so their order has to follow the procedure's
				// parameter list; a new filter must be inserted at the matching position.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_ListMyActionsByFilter",
					_areaID,
					name,
					_beginDate,
					_endDate,
					_type,
					_state,
					keyword,
					_employeeID,
					_projectState,
					orderType
				);
				// Only the first table is handed back; any further result sets the procedure
				// returns are dropped.
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListMyActionByFilter ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				// The full exception text goes to the log, and the caller receives only null.
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListMyActionByFilter " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		/// <summary>
		/// Calls the period procedure with just the two bounds, either of which can be left open by
		/// passing null, in which case it is sent as SQL NULL.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_LisByPeriodWithWorkItemsResult(DateTime? beginDate, DateTime? endDate)
		{
			try {
				object _beginDate = null;
				if(beginDate.HasValue)
				{
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}

				// Only beginDate and endDate are sent, in that order.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_ListByPeriodWithWorkItemsResult",
					_beginDate,
					_endDate
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_LisByPeriodWithWorkItemsResult ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListMyActionByFilter " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
		/// <summary>
		/// Uses the same filtering scheme as the my-actions list, but with a single deadline date
		/// in place of a period and no ordering argument.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_ListFavoriteMyActionsByFilter(int? areaID, string name, DateTime? deadlineDate,
		                                                               char ? type, char? state, string keyword, int? employeeID, char? projectState)
		{
			try {
				object _areaID = null;
				if(areaID.HasValue){
					_areaID = areaID.Value;
				}else{
					_areaID = DBNull.Value;
				}
				
				object _deadlineDate = null;
				if(deadlineDate.HasValue)
				{
					_deadlineDate = deadlineDate.Value;
				}else{
					_deadlineDate = DBNull.Value;
				}
				
				object _type = null;
				if(type.HasValue)
				{
					_type = type.Value;
				}else{
					_type = DBNull.Value;
				}
				
				object _state = null;
				if(state.HasValue)
				{
					_state = state.Value;
				}else{
					_state = DBNull.Value;
				}
				
				object _projectState = null;
				if(projectState.HasValue)
				{
					_projectState = projectState.Value;
				}else{
					_projectState = DBNull.Value;
				}
				
				// Applies the same wildcard rewrite as the my-actions list, turning '*' into '%'
				// and adding a leading and trailing '%'.
				name = "%"+name.Replace('*','%')+"%";
				keyword = "%"+keyword.Replace('*','%')+"%";
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_ListFavoriteMyActionsByFilter",
					_areaID,
					name,
					_deadlineDate,
					_type,
					_state,
					keyword,
					employeeID,
					_projectState
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListFavoriteMyActionsByFilter ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListFavoriteMyActionsByFilter " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
		/// <summary>
		/// Lists the actions of one project within an optional period; the required projectID is
		/// passed first, ahead of the two bounds.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_ListActionsByItemByFilter(int projectID,DateTime? beginDate, DateTime? endDate)
		{
			try {
				object _beginDate = null;
				if(beginDate.HasValue)
				{
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}
				// Argument order is projectID, begin, end, which differs from the by-project query
				// further down, so each call must follow its own procedure.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_ListActionsByItemByFilter",
					projectID,
					_beginDate,
					_endDate
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListActionsByItemByFilter ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListActionsByItemByFilter " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
		/// <summary>
		/// Lists actions matched by deadline, keyword and employee; the deadline becomes
		/// DBNull.Value when it is absent.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_ListActionsByActive(
		               DateTime? deadlineDate, string keyword, int? employeeID
		             )
		{
			try {
				
				object _deadlineDate = null;
				if ( deadlineDate.HasValue )
					_deadlineDate = deadlineDate.Value;
				else
					_deadlineDate = DBNull.Value;
				
				// The keyword gets the same '*'-to-'%' rewrite and '%' wrapping, and a null
				// keyword throws before the query runs.
				keyword = "%"+keyword.Replace('*','%')+"%";
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings[ "conn"],
					"I_Prj_ActionPlanAction_ListActionsByActive",
					_deadlineDate,
					keyword,
					employeeID
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListActionsByActive ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_ListActionsByActive " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
 		/// <summary>
 		/// Runs the revision procedure for one item with a reference date and a day count; all
 		/// three arguments are required value types, so none of them needs the DBNull mapping.
 		/// </summary>
 		public System.Data.DataTable GetPrj_ActionPlanActions_ActionsFromProjectRevision(
 						int itemID, DateTime date, int days
		              )
		{
			try {
				
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings[ "conn"],
					"I_Prj_ActionPlanActions_ActionsFromProjectRevision",					
					itemID, date, days
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanActions_ActionsFromProjectRevision ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanActions_ActionsFromProjectRevision " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
 		/// <summary>
 		/// Same shape as the revision query, but it calls the offer procedure with the same three
 		/// arguments.
 		/// </summary>
 		public System.Data.DataTable GetPrj_ActionPlanActions_ActionsFromProjectOffer(
 						int itemID, DateTime date, int days
		              )
		{
			try {
				
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings[ "conn"],
					"I_Prj_ActionPlanActions_ActionsFromProjectOffer",					
					itemID, date, days
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanActions_ActionsFromProjectOffer ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanActions_ActionsFromProjectOffer " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}

		/// <summary>
		/// Lists all actions within an optional period and with an optional status character, and
		/// each absent filter is sent as SQL NULL.
		/// </summary>
		public DataTable  GetPrj_ActionPlanAction_GetAllActions(DateTime? beginDate, DateTime? endDate, char? status)
		{
			try {
				object _beginDate = null;
				if(beginDate.HasValue){
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}
								
				object _status = null;
				if(status.HasValue)
				{
					_status = status.Value;
				}else{
					_status = DBNull.Value;
				}
				
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_GetAllActions",
					_beginDate,
					_endDate,
					_status
				);
				if (ds.Tables[0] != null) {
					// Nullable ToString yields an empty string for a missing value, so a call with
					// no dates and status 'A' logs "…GetAllActions beginDate= endDate statusA".
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetAllActions beginDate=" 
					          + beginDate.ToString() + " endDate" + endDate.ToString() + " status" + status.ToString() 
					          ,Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				// The error entry repeats the same argument text and appends the exception after a
				// space.
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetAllActions beginDate=" 
				          + beginDate.ToString() + " endDate" + endDate.ToString() + " status" + status.ToString() 
				          + " " + sqlex.ToString(),Log.ERROR);
				return null;
			}		                    
		}
		
		/// <summary>
		/// Lists one project's actions within an optional period; here projectID comes after the
		/// two dates.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_GetActionsByProject(DateTime? beginDate, DateTime? endDate, int projectID)
		{
			try {
				object _beginDate = null;
				if(beginDate.HasValue){
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}
							
				// Argument order is begin, end, projectID.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_GetActionsByProject",
					_beginDate,
					_endDate,
					projectID
				);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetActionsByProject beginDate=" 
					          + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString()
					          ,Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetActionsByProject beginDate=" 
				          + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString() + " " + sqlex.ToString(),
				          Log.ERROR);
				return null;
			}		                    
		}
		
		/// <summary>
		/// Narrows the by-project list to one employee; both IDs are required and are passed after
		/// the two date bounds.
		/// </summary>
		public DataTable GetPrj_ActionPlanAction_GetActionsByProjectByEmployee(DateTime? beginDate, DateTime? endDate, 
		                                                                       int projectID, int employeeID)
		{
			try {
				object _beginDate = null;
				if(beginDate.HasValue){
					_beginDate = beginDate.Value;
				}else{
					_beginDate = DBNull.Value;
				}
				
				object _endDate = null;
				if(endDate.HasValue)
				{
					_endDate = endDate.Value;
				}else{
					_endDate = DBNull.Value;
				}
							
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanAction_GetActionsByProjectByEmployee",
					_beginDate,
					_endDate,
					projectID,
					employeeID
				);
				if (ds.Tables[0] != null) {
					// With no dates, projectID 7 and employeeID 3 the entry reads "…beginDate=
					// endDate projectID7 employeeID3".
					Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetActionsByProjectByEmployee beginDate=" 
					          + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString()
					          + " employeeID" + employeeID.ToString()
					          ,Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanActionDao.GetPrj_ActionPlanAction_GetActionsByProjectByEmployee beginDate=" 
				          + beginDate.ToString() + " endDate" + endDate.ToString() + " projectID" + projectID.ToString()+
				          " employeeID" + employeeID.ToString() + " " + sqlex.ToString(),
				          Log.ERROR);
				return null;
			}		                    
		}
		
		
		/// <summary>
		/// Metodo para obtener el estado de las acciones del proyecto
		/// </summary>
		/// <param name="projID">ID de la tabla Prj_ActionPlanItem</param>
		public DataTable GetActionsStateByProject(int projID)
		{	
			try {
				// The project ID is the only argument and is passed straight through to a
				// procedure from the action plan item set.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanItem_GetActionsStateByProject",
					projID);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanItemDao.GetActionsStateByProject ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanItemDao.GetActionsStateByProject " + sqlex.ToString(),Log.ERROR);
				return null;
			}
		}
		
		/// <summary>
		/// Metodo para obtener el estado de las acciones del proyecto por empleado
		/// </summary>
		/// <param name="projID">ID de la tabla Prj_ActionPlanItem</param>
		public DataTable GetActionsStateByProjectByEmployee(int projID)
		{	
			try {
				// Takes only the project ID; the breakdown by employee is left to the procedure.
				DataSet ds = SqlHelper.ExecuteDataset(
					ConfigurationManager.AppSettings["conn"],
					"I_Prj_ActionPlanItem_GetActionsStateByProjectByEmployee",
					projID);
				if (ds.Tables[0] != null) {
					Log.Write("Prj_ActionPlanItemDao.GetActionsStateByProjectByEmployee ",Log.DEBUG);					
					return ds.Tables[0];
				} else { return null; }
			}catch(SqlException sqlex) {
				Log.Write("Prj_ActionPlanItemDao.GetActionsStateByProjectByEmployee " + sqlex.ToString(),Log.ERROR);
				return null;
			}
		}

	} //Prj_ActionPlanActionDao
}
