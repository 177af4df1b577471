/*
 * Reads holiday requests for one employee by date range, and builds absence tables through stored
 * procedures. The two list methods load the employee through Orh_Emp_EmployeeDao and run
 * NHibernate criteria on a session taken from BurrowFramework. The first keeps only requests lying
 * wholly inside the range; the second keeps any request that overlaps it. The three table methods
 * read the "conn" app setting, run a stored procedure and return its first table. On SqlException
 * they log the error, send an error mail and return null, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using NHibernate.Burrow;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using integradbaccess.Domain;
using integradbaccess.util;
using integradbaccess.Core; 
using NHibernate;

namespace integradbaccess.DataAccess
{
	/// <summary>
	/// .Net persistance of Orh_Hol_HolidaysRequest
	/// </summary>
	public class Orh_Hol_HolidaysRequestDao : integradbaccess.Core.GenericDao<Orh_Hol_HolidaysRequest, int>, IOrh_Hol_HolidaysRequestDao
	{
        /// <summary>
        /// Both bounds are inclusive. For a 1–10 June range, a 3–5 June request is returned, but an
        /// 8–12 June request is not, because its EndDate passes the end. The IDs are chosen in a
        /// subquery, and the requests are then fetched by ID IN that set.
        /// </summary>
        public List<Orh_Hol_HolidaysRequest> ListHolidayRequestsByEmpByDateRange(int empID, DateTime beginDate, DateTime endDate)
        {
            // The employee entity is loaded because the criteria compare the Employee association
            // itself, not a raw ID column.
            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);
            DetachedCriteria subquery = DetachedCriteria.For<Orh_Hol_HolidaysRequest>()
                .SetProjection(Projections.Property("ID"));

            AbstractCriterion crit = Restrictions.Eq("Employee", emp);
            if (crit != null)
                crit = crit && Restrictions.Ge("BeginDate", beginDate); 
            if (crit != null)
                crit = crit && Restrictions.Le("EndDate", endDate);
                
            DetachedCriteria crit2 = subquery.Add(crit);
            IList<Orh_Hol_HolidaysRequest> list2 = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Hol_HolidaysRequest))
                .Add(Subqueries.PropertyIn("ID", crit2)).List<Orh_Hol_HolidaysRequest>();
            return list2 as List<Orh_Hol_HolidaysRequest>;
        }

        /// <summary>
        /// Returns the employee's requests that overlap the range in any way, ordered by BeginDate
        /// ascending.
        /// </summary>
        public List<Orh_Hol_HolidaysRequest> ListByEmpByDates(int empID, DateTime beginDate, DateTime endDate)
        {
            Orh_Emp_Employee emp = new Orh_Emp_EmployeeDao().Load(empID);

            ICriteria crit = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Hol_HolidaysRequest));
            AbstractCriterion crit2 = Restrictions.Eq("Employee", emp);

            if (crit2 != null)
            {
                // Between is inclusive on both ends. Against 1–10 June, a request starting on 10
                // June or ending on 1 June still matches.
                AbstractCriterion crit3 = Restrictions.Between("BeginDate", beginDate, endDate);
                if (crit3 != null)
                    crit3 = crit3 || Restrictions.Between("EndDate", beginDate, endDate);

                if (crit3 != null)
                {
                    // This catches requests that start before the range and end on or after its
                    // end, so they span it wholly, which neither Between clause sees. A 25 May–15
                    // June request against 1–10 June matches only through this clause.
                    AbstractCriterion crit4 = Restrictions.Lt("BeginDate", beginDate);
                    if (crit4 != null) crit4 = crit4 && Restrictions.Ge("EndDate", endDate);
                    crit3 = crit3 || crit4;
                }
                // The employee test is ANDed with the whole OR group, so the overlap clauses never
                // bring in other employees' requests.
                crit2 = crit2 && crit3;
            }

            return crit.Add(crit2).AddOrder(Order.Asc("BeginDate")).List<Orh_Hol_HolidaysRequest>() as List<Orh_Hol_HolidaysRequest>;
        }

        public DataTable GetAbsenceTable(DateTime begin, DateTime end, int workCenterID)
        {
            DataSet ds;
            String text;

            try
            {
                // The values are passed by position, so this order (begin, end, workCenterID) must
                // match the stored procedure's parameter order.
                ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                            "I_HolidayRequests_GetAbsenceTable",
                                            new object[] { begin, end, workCenterID });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetAbsenceTable: workCenterID=" + workCenterID + " begin=" + begin + " end= " + end,
                        Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught; any other exception reaches the caller. The message
                // carries the inputs and the full exception text, so the log entry and the mail
                // both identify the failing call.
                text = "Orh_Sch_EmployeeScheduleRequestDao.GetAbsenceTable: workCenterID=" + workCenterID +
                                    " begin=" + begin + " end= " + end + ";" + ex.ToString();
                Log.Write(text, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(text);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps as GetAbsenceTable, but with no work-center filter: only the from
        /// and to dates go to the procedure.
        /// </summary>
        public DataTable GetAllCentersAbsenceTable(DateTime from, DateTime to)
        {
            DataSet ds;
            String text;

            try
            {
                ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                            "I_HolidayRequests_GetAllCentersAbsenceTable",
                                            new object[] { from, to });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetAllCentersAbsenceTable:  begin=" + from + " end= " + to,
                        Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                text = "Orh_Sch_EmployeeScheduleRequestDao.GetAllCentersAbsenceTable: begin=" + from +
                                    " end= " + to + ";" + ex.ToString();
                Log.Write(text, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(text);
                return null;
            }
        }

        /// <summary>
        /// Follows the same steps, scoped to a user. The procedure receives userID, from and to, in
        /// that order.
        /// </summary>
        public DataTable GetAllUserCentersAbsenceTable(int userID, DateTime from, DateTime to)
        {
            DataSet ds;
            String text;

            try
            {
                ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"],
                                            "I_HolidayRequests_GetAllUserCentersAbsenceTable",
                                            new object[] { userID, from, to });

                if (ds.Tables[0] != null)
                {
                    Log.Write("Orh_Sch_EmployeeScheduleRequestDao.GetAllUserCentersAbsenceTable:  begin=" + from + " end= " + to,
                        Log.DEBUG);
                    return ds.Tables[0];
                }
                return null;
            }
            catch (SqlException ex)
            {
                text = "Orh_Sch_EmployeeScheduleRequestDao.GetAllUserCentersAbsenceTable: begin=" + from +
                                    " end= " + to + ";" + ex.ToString();
                Log.Write(text, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(text);
                return null;
            }
        }
    }
}
