using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Configuration;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// DAO for the approval history of action plan items, keyed by a composite ID that includes the
	/// item.
	/// </summary>
	public class Prj_ActionPlanItemApprovalHistoryDao : GenericDao<Prj_ActionPlanItemApprovalHistory, Prj_ActionPlanItemApprovalHistory.DomainObjectID>, IPrj_ActionPlanItemApprovalHistoryDao
	{

        /// <summary>
        /// Gets all Prj_ActionPlanItemApprovalHistory objects related with the Prj_ActionPlanItem in the params by date desc.
        /// </summary>
        public List<Prj_ActionPlanItemApprovalHistory> ListByProject(Prj_ActionPlanItem project)
        {
            Dictionary<String, object> dic = new Dictionary<String, object>();
            // Filter on the item's entity reference inside the composite ID, not on a plain int
            // column.
            dic.Add("ID.ActionPlanItem", project);
            List<Prj_ActionPlanItemApprovalHistory> list = new Prj_ActionPlanItemApprovalHistoryDao().ListByProperties(dic);
            // Sorted in memory after loading, newest date first.
            list.Sort(new Prj_ActionPlanItemApprovalHistoryDao().GetComparer("Date", SORT_DESC));
            return list;
        }
		
		/// <summary>
		/// Gets a datatable with the approval record for the item
		/// </summary>
		/// <param name="itemID">ID of the item in the Prj_Projects table</param>
		/// <returns>a datatable with the approval record for the item ordered by date desc</returns>
	    public DataTable GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord(Int32 itemID)
	    {
	        try
	        {
		        string connectionString = ConfigurationManager.AppSettings["conn"];
	            DataSet ds = SqlHelper.ExecuteDataset(connectionString, "I_Prj_ActionPlanItemApprovalHistory_ListApprovalRecord",
	                itemID);
	            // Only the first result table is returned; null is returned when the procedure
	            // gives none or when it fails with a SqlException.
	            if (ds.Tables[0] != null)
	            {
			        Log.Write("Prj_ActionPlanItemApprovalHistoryDao.GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord ", Log.DEBUG);
	                return ds.Tables[0];
	            }
	            return null;
	        }
	        catch (SqlException ex)
	        {
	            Log.Write("Prj_ActionPlanItemApprovalHistoryDao.GetPrj_ActionPlanItemApprovalHistory_ListApprovalRecord " + ex.ToString(), Log.ERROR);
	            return null;
	        }
	
	    }
		
		/// <summary>
		/// For a given action plan item, type of approval and date, check if exists an aproval record, regardless the approval result set
		/// </summary>
		/// <param name="actionPlanItemID">The ActionPlanItemID to search for the approval record</param>
		/// <param name="type">A character with the approval history type. Valid values are 
		/// S for "review"
		/// P for "plan"
		/// R for "report"
		/// O for "binding revision"
		/// A for "evaluation"
		/// I for "conclusion report"
		/// D for "deadline"
		/// V for "request for change"
		/// </param>
		/// <param name="date">Date of the  Prj_ActionPlanItemApprovalHistory object</param>
		/// <returns>True if exists such in the database. False if not.</returns>
	    public Boolean GetExistApprovalHistoryByTypeByDate(Int32 actionPlanItemID, char type, DateTime date, char result)
	    {
	        try
	        {
		        string connectionString = ConfigurationManager.AppSettings["conn"];
				// Parameters are passed by position in the order item, type, result, date; this
				// must match the procedure's parameter order, which differs from this method's
				// argument order.
				object countApprovalObj = SqlHelper.ExecuteScalar(connectionString, "I_Prj_ActionPlanItemApprovalHistoryDao_GetExistApprovalHistoryByTypeByDate", 
					actionPlanItemID, type, result, date);
				// A null scalar converts to 0 and so gives false.
				Int32 countApproval = Convert.ToInt32(countApprovalObj);
			
				Log.Write("Prj_ActionPlanItemApprovalHistoryDao.GetExistApprovalHistoryByTypeByDate " +
					"projectID=" + actionPlanItemID.ToString() + " " +
					"date=" + date.ToShortDateString(), Log.DEBUG);
				return (countApproval > 0);
	        }
	        catch (SqlException ex)
	        {
			    Log.Write("Prj_ActionPlanItemApprovalHistoryDao.GetExistApprovalHistoryByTypeByDate " +
					"projectID=" + actionPlanItemID.ToString() + " " +
					"date=" + date.ToShortDateString() + " " +
					ex.ToString(), Log.ERROR);
				// A SqlException also gives false, so "no record" and "query failed" look the same
				// to the caller.
				return false;
	        }
	    }

	    public Int32 GetNumberApprovalHistory (Int32 actionPlanItemID)
	    {
	 		// Counts the history rows for one item.
	 		return (int)NHibernateSession.CreateCriteria(typeof(Prj_ActionPlanItemApprovalHistory))
								.Add(Expression.Eq( "ID.ActionPlanItem", (new Prj_ActionPlanItemDao()).Load(actionPlanItemID)))
					.SetProjection(Projections.RowCount()).UniqueResult();
	    }
		
		/// <summary>
		/// Gets the type of state change
		/// </summary>
		/// <param name="appHist">Prj_ActionPlanItemApprovalHistory object </param>
		/// <returns> 
		/// 0 -Error 
		/// 1 -The approval moves the project forward in the workflow 
		/// 2 -The achievement moves back the project to the previous state in the workflow 
		/// 3 -Rejection of the project
		/// </returns>

		public int GetTypeChangeState(Prj_ActionPlanItemApprovalHistory appHist)
		{
			// 0 stays the result only on paths not taken below; every branch shown sets a value.
			int typeChange = 0;
			
			// Order of workflow stages; a later position in this list means further along in the
			// workflow.
			List<char> workflow = new List<char>();
			
			workflow.Add('D');
			workflow.Add('P');
			workflow.Add('R');
			workflow.Add('O');
			workflow.Add('I');
			workflow.Add('A');
			workflow.Add('N');
			workflow.Add('G');
			workflow.Add('E');
			workflow.Add('V');
			workflow.Add('C');
			workflow.Add('H');
			 
			// A result of 'X' means rejection, whatever the type.
			if(appHist.Result == 'X') 
			  typeChange = Prj_ActionPlanItem.Constants.ApprovalMovesToWorkflow.REJECT;
			else
			{
			int indType = workflow.IndexOf(appHist.Type);
			int indResult = workflow.IndexOf(appHist.Result);
			// Chars not in the list get index -1. For example, type 'P' (1) with result 'R' (2)
			// moves to FUTURE; result 'D' (0) moves to PAST; an unknown result (-1) counts as
			// PAST.
			if(indResult > indType)
					typeChange = Prj_ActionPlanItem.Constants.ApprovalMovesToWorkflow.FUTURE;
			 	else
					typeChange = Prj_ActionPlanItem.Constants.ApprovalMovesToWorkflow.PAST;	
			}
			return typeChange;
	    }
    }
}
