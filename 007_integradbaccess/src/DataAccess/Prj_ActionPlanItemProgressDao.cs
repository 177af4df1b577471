/*
 * Accesses progress records of action plan items. Two readers call stored procedures with the
 * project ID as their only argument and return the first result table; on SqlException they log it
 * and return null. The third method reads one item's progress entities through an NHibernate
 * criteria query on the Burrow session.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using IntegraDBAccess.Core;
using integradbaccess.util;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using System.Collections.Generic;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Type for DAO Prj_ActionPlanItemProgressDao
	/// </summary>
	public class Prj_ActionPlanItemProgressDao : GenericDao<Prj_ActionPlanItemProgress, int>
													 , IPrj_ActionPlanItemProgressDao
	{

        //Function to read Prj_ActionPlanItemProgress_ListItemInfo table in order to get the Datatable
        //with all the info you need for listing a progress
        public DataTable GetPrj_ActionPlanItemProgress_ListItemInfo(int projectID)
        {
            try
            {
                // The project ID is passed directly as the procedure's sole argument.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanItemProgress_ListItemInfo"
                                                                    , projectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("ProjectSectionControl.GetPrj_ActionPlanItemProgress_ListItemInfo ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("ProjectSectionControl.GetPrj_ActionPlanItemProgress_ListItemInfo " + e.ToString() , Log.ERROR);
                return null;
            }
        }

        public IList<Prj_ActionPlanItemProgress> GetActionPlanItemProgressByActionPlan(Prj_ActionPlanItem item)
        {
            // The subquery selects the ActionPlanItem of progress rows belonging to item, and the
            // outer query keeps progress rows whose item is in that set. The result is item's
            // progress rows with the newest Date first, or an empty list when there are none.
            // Nothing is caught here.
            DetachedCriteria subquery = DetachedCriteria.For<Prj_ActionPlanItemProgress>().
                    SetProjection(Projections.Property("ActionPlanItem")).Add(Expression.Eq("ActionPlanItem", item));

            return new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanItemProgress))
                .Add(Subqueries.PropertyIn("ActionPlanItem", subquery))
                .AddOrder(Order.Desc("Date"))
                .List<Prj_ActionPlanItemProgress>();
        }

        //Function to read Prj_ActionPlanItemProgress_ListItemsAndEmps table in order to get the Datatable
        //with a Project and it employees of the progress
        public DataTable GetPrj_ActionPlanItemProgress_ListItemsAndEmps(int projectID)
        {
            try
            {
                // Follows the same contract as the list-info reader above; only the procedure
                // differs.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                            "I_Prj_ActionPlanItemProgress_ListItemsAndEmps"
                                            , projectID);

                if (ds.Tables[0] != null)
                {
                    Log.Write("ProjectSectionControl.GetPrj_ActionPlanItemProgress_ListItemsAndEmps ", Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("ProjectSectionControl.GetPrj_ActionPlanItemProgress_ListItemsAndEmps projectID=" + projectID + "  " + e.ToString(), Log.ERROR);
                return null;
            }
        }

	}
}
