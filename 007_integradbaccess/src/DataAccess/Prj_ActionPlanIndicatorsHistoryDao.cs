/*
 * Reads and maintains the history values recorded for action plan indicators. Some methods call
 * stored procedures through SqlHelper, using the connection string from the "conn" app setting,
 * and return the first result table or a status flag. Others build NHibernate criteria on the
 * session obtained from BurrowFramework. GetLastIndicatorHistoryByIndicator depends on
 * ListByIndicator putting the newest entry first. Most methods catch only SqlException, log it and
 * return null, false or 0, so callers cannot tell those values apart from an empty result.
 */
using System;
using System.Data;
using System.Configuration;
using System.Data.SqlClient;
using IntegraDBAccess.Core;
using integradbaccess.util;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.Core;
using integradbaccess.Domain;
using Iesi.Collections.Generic;
using System.Collections.Generic;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// Type for DAO Prj_ActionPlanIndicatorsHistoryDao
	/// </summary>
	public class Prj_ActionPlanIndicatorsHistoryDao : GenericDao<Prj_ActionPlanIndicatorsHistory, Prj_ActionPlanIndicatorsHistory.DomainObjectID>
                                                           , IPrj_ActionPlanIndicatorsHistoryDao
	{
        //Function to read Prj_ActionPlanIndicatorsHistory_ListIndicatorHistoryByIndicator table in order to get the Datatable
        //with all the indicators indicator histories
        public DataTable GetPrj_ActionPlanIndicatorsHistory_ListIndicatorHistoryByIndicator(int indicatorID, bool all, char type, int projectID)
        {
            // Arguments go to the procedure by position: indicator ID, the all flag, the type
            // character, then the project ID. Only SqlException is caught; any other exception,
            // such as indexing a DataSet that holds no table, reaches the caller.
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanIndicator_ListIndicatorHistoryByIndicator"
                                                                    , new object[] { indicatorID, all, type, projectID });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicatorsHistoryDao.GetPrj_ActionPlanIndicatorsHistory_ListIndicatorHistoryByIndicator projectID=" + indicatorID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanIndicatorsHistoryDao.GetPrj_ActionPlanIndicatorsHistory_ListIndicatorHistoryByIndicator :projectID=" 
                                                                                                + indicatorID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        //Delete ActionPlanIndicatorsHistory by actionPlanIndicator and date and we delete every ActionPlanIndicatorsHistory of it descendants
        //in order to avoid inconsitences
        public Boolean DeleteActionPlanIndicatorsHistory(int actionplanindicatorid, DateTime date)
        {
            try
            {
                // The procedure receives the indicator ID and the date. A true result means only
                // that no SqlException was raised, not that any row was removed.
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanIndicatorsHistory_DeleteActionPlanIndicatorsHistory",
                                new object[] { actionplanindicatorid, date });
                Log.Write("DEBUG: Prj_ActionPlanIndicatorsHistoryDao.DeleteActionPlanIndicator: id=" + actionplanindicatorid.ToString() + "date=" + date.ToString(), Log.DEBUG);
                return true;
            }
            catch (SqlException e)
            {
                 // On failure the error message is mailed first, then the full exception is
                 // logged, and then false is returned.
                 util.MailSend.SendMailErrorOnCatchOnDataAccess(e.Message);
                 Log.Write("ERROR: Prj_ActionPlanIndicatorsHistoryDao.DeleteActionPlanIndicator: id=" + actionplanindicatorid.ToString() + " date="
                                                                        + date.ToString() + " " + e.ToString(), Log.ERROR);

                return false;
            }
        }

        public Double SumAllByProjectByIndicatorType(int projectID, char indicatorType)
        {
            try
            {
                Double resultat;

                // The subquery selects the IDs of indicators of the given type that are attached
                // directly to the action plan item whose ID is projectID. The item built from
                // projectID is matched by its identifier, and indicators on child items are not
                // reached by these criteria.
                DetachedCriteria subquery = DetachedCriteria.For<Prj_ActionPlanIndicator>().
                    SetProjection(Projections.Property("ID")).
                    Add(Expression.Eq("Type", indicatorType)).
                    Add(Expression.Eq("ActionPlanItem", new Prj_ActionPlanItem(projectID)));

                // Sums Value over every history row whose composite key points at one of those
                // indicators. For example, histories valued 2.5 and 4 for matching indicators give
                // 6.5.
                Object result = new BurrowFramework().GetSession().CreateCriteria(typeof(Prj_ActionPlanIndicatorsHistory))
                    .Add(Subqueries.PropertyIn("ID.ActionPlanIndicator.ID", subquery))
                    .SetProjection(Projections.Sum("Value"))
                    .UniqueResult();

                // With no matching rows the SUM comes back null and the method returns 0.
                // Converting through ToString and Double.TryParse accepts whatever numeric type
                // the driver returns.
                if (result != null && Double.TryParse(result.ToString(), out resultat))
                {
                    return resultat;
                }
                else
                    return 0;
            }
            catch (SqlException e)
            {
                Log.Write(string.Format("Prj_ActionPlanIndicatorsHistoryDao.SumAllByProjectByIndicatorType() projectID: " + projectID.ToString(), e.ToString()), Log.ERROR);
                return 0;
            }
        }

        public DataTable GetMonthlySumByProjectByIndicatorType(int proyID, char indicatorType, DateTime begin, DateTime end)
        {
            try
            {
                // Passes project ID, indicator type, begin date and end date in that order. Any
                // grouping by month is done by the procedure; this method returns its first table
                // unchanged.
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanIndicatorsHistory_GetMonthlySumByProjectByIndicatorType"
                                                                    , new object[] {proyID, indicatorType, begin, end });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Prj_ActionPlanIndicatorsHistoryDao.GetMonthlySumByProjectByIndicatorType projectID=" + proyID.ToString(), Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanIndicatorsHistoryDao.GetMonthlySumByProjectByIndicatorType :projectID=" + proyID.ToString() + " " + e.ToString(), Log.ERROR);
                return null;
            }
        }

        public double GetTotalValueByProjectByIndicatorType(int proyID, char indicatorType)
        {
            try
            {
                double res = 0;
                // ExecuteScalar yields the first column of the first row. A null reference leaves
                // res at 0, and so does a DBNull, because its empty text fails TryParse.
                Object totalSum = SqlHelper.ExecuteScalar(ConfigurationManager.AppSettings["conn"], "I_Prj_ActionPlanIndicatorsHistory_GetTotalValueByProjectByIndicatorType"
                                                                    , new object[] { proyID, indicatorType});
                if (totalSum !=null)
                    double.TryParse(totalSum.ToString(), out res);
                return res;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanIndicatorsHistoryDao.GetTotalValueByProjectByIndicatorType: projectID=" + proyID.ToString() + " " + e.ToString(), Log.ERROR);
                return 0;
            }
        }


        public List<Prj_ActionPlanIndicatorsHistory> ListByIndicator(Prj_ActionPlanIndicator indicator)
        {
            try
            {
                // A null indicator returns null without querying the database.
                if (indicator != null)
                {
                    // Filters on the indicator part of the history's composite key, then sorts in
                    // memory by Date using GetComparer with SORT_DESC, so index 0 holds the newest
                    // entry.
                    Dictionary<string, object> ht = new Dictionary<string, object>();
                    ht.Add("ID.ActionPlanIndicator", indicator);
                    List<Prj_ActionPlanIndicatorsHistory> all = new Prj_ActionPlanIndicatorsHistoryDao().ListByProperties(ht);
                    all.Sort(GetComparer("Date", SORT_DESC));
                    return all;
                }
                else
                    return null;
            }
            catch (SqlException e)
            {
                Log.Write("Prj_ActionPlanIndicatorHistoryDao.ListByIndicator :projectID=" + indicator.ID.ToString() + " " + e.ToString() , Log.ERROR);
                return null;
            }
        }

		//Obtain the last Historic of an indicator
		public Prj_ActionPlanIndicatorsHistory GetLastIndicatorHistoryByIndicator(Prj_ActionPlanIndicator indicator)
		{
			try
			{
				// Relies on ListByIndicator's newest-first order, so the first element is the
				// latest history. A null indicator or an empty list gives null.
				List <Prj_ActionPlanIndicatorsHistory> all = this.ListByIndicator(indicator);
				if (all != null && all.Count > 0)
				{
					return all[0];
				}
				else
					return null;
			}
			catch (SqlException e)
			{
				Log.Write("Prj_ActionPlanIndicatorHistoryDao.ListByIndicator :projectID=" + indicator.ID.ToString() + " " + e.ToString() , Log.ERROR);
				return null;
			}
		}

        //Obtain the previous histature for a given type of indicator and a date
        public Prj_ActionPlanIndicatorsHistory GetPreviousHistoricIndicator(int indicatorID, DateTime date)
        {
            // Nothing is caught here, so database errors reach the caller. The method returns null
            // when no earlier record exists.
            ICriteria c = (new BurrowFramework()).GetSession().CreateCriteria(typeof(Prj_ActionPlanIndicatorsHistory));
            c.Add(Expression.Eq("ID.ActionPlanIndicator.ID", indicatorID));
            // The comparison is strict, so a record dated exactly at date is skipped.
            c.Add(Expression.Lt("ID.Date", date));
            // Ordered newest date first, so the record immediately before the date is returned.
            c.AddOrder(Order.Desc("ID.Date"));
            // SetMaxResults(1) limits the query to one row, which keeps UniqueResult from failing
            // when several earlier records exist.
            return c.SetFirstResult(0).SetMaxResults(1).UniqueResult() as Prj_ActionPlanIndicatorsHistory;
        }
    }
}
