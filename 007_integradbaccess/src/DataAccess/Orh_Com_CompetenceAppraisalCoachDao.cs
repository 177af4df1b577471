/*
 * Reads and edits the links between an appraisee, an appraisal period and a coach by calling
 * stored procedures through SqlHelper, with the connection string read from the "conn" app setting
 * on every call. The two listing methods return the first result table, and the ID helper builds
 * on the coach listing. The exists, insert and delete calls all pass appraisee, period and coach
 * in that positional order. Every method catches only SqlException, logs it and returns null,
 * false or nothing, so other exception types propagate.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;

using integradbaccess.util;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace integradbaccess.DataAccess
{	
	public class Orh_Com_CompetenceAppraisalCoachDao : GenericDao<Orh_Com_CompetenceAppraisalCoach, int>, IOrh_Com_CompetenceAppraisalCoachDao
	{
	    /// <summary>
	    /// Arguments bind to the procedure's parameters by position, so appraiseeID must stay
	    /// before periodID. On SqlException the error is logged with both IDs and null is returned,
	    /// so callers must handle a null table.
	    /// </summary>
	    public DataTable ListCoachesByAppraiseeByPeriod(int appraiseeID, int periodID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_CompetenceAppraisalCoach_ListByAppraiseeByPeriod",appraiseeID, periodID);
                Log.Write("Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID, Log.DEBUG);
                if (ds.Tables[0] != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write("ERROR:  Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " " + ex.ToString(), Log.ERROR);
                return null;
            }

        }
	    public DataTable ListAppraiseesByCoachByPeriod(int coachID, int periodID)
        {
            try
            {
                // A periodID of zero or below is sent as DBNull, so the procedure receives SQL
                // NULL for the period: periodID 0 passes NULL, while 3 passes 3.
                object periodIDParam = null;
                if (periodID > 0)
                    periodIDParam = periodID;
                else
                    periodIDParam = System.DBNull.Value;
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_CompetenceAppraisalCoach_ListByCoachByPeriod", coachID, periodIDParam);
                Log.Write("Orh_Com_CompetenceAppraisalCoachDao.ListAppraiseesByCoachByPeriod: coachID=" + coachID.ToString() + " periodID=" + periodID, Log.DEBUG);
                if (ds.Tables[0] != null)
                    return ds.Tables[0];
                else
                    return null;
            }
            catch (SqlException ex)
            {
                Log.Write("ERROR:  Orh_Com_CompetenceAppraisalCoachDao.ListAppraiseesByCoachByPeriod: coachID=" + coachID.ToString() + " periodID=" + periodID + " " + ex.ToString(), Log.ERROR);
                return null;
            }

        }
        /// <summary>
        /// Takes the first column of each row from ListCoachesByAppraiseeByPeriod as a coach ID,
        /// drops values of zero or below and keeps only the first occurrence of each, preserving
        /// row order. For example, rows 5, 0, 5, 7 give [5, 7]. The cast to int throws if that
        /// column holds DBNull or a non-int value.
        /// </summary>
        public List<int> ListCoachesIdsByAppraiseeByPeriod(int appraiseeID, int periodID)
        {
            List<int> listCoachesIds = new List<int>();
            DataTable dt = ListCoachesByAppraiseeByPeriod(appraiseeID, periodID);
            int coachID;
            foreach (DataRow dr in dt.Rows)
            {
                coachID = 0;
                coachID = (int)dr.ItemArray[0];
                if (coachID > 0)
                    if (!listCoachesIds.Contains(coachID))
                        listCoachesIds.Add(coachID);
            }
            return listCoachesIds;
        }
        /// <summary>
        /// Returns true when the Get procedure's first table has any row. A SqlException is logged
        /// and reported as false, so a database failure reads the same as a missing link.
        /// </summary>
        public bool ExistsByAppraiseeByPeriodByCoach(int appraiseeID, int periodID, int coachID)
        {
            try
            {
                DataSet ds = SqlHelper.ExecuteDataset(ConfigurationManager.AppSettings["conn"], "I_CompetenceAppraisalCoach_Get", appraiseeID, periodID, coachID);
                Log.Write("Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID, Log.DEBUG);
                int existe = ds.Tables[0].Rows.Count;
                return (existe > 0);
            }
            catch (SqlException ex)
            {
                Log.Write("ERROR:  Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID + " " + ex.ToString(), Log.ERROR);
                return false;
            }


        }

        /// <summary>
        /// A SqlException is only logged, and the method returns nothing, so callers get no signal
        /// that the insert failed; if the outcome matters, check it with
        /// ExistsByAppraiseeByPeriodByCoach.
        /// </summary>
        public void InsertByAppraiseeByPeriodByCoach(int appraiseeID, int periodID, int coachID)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_CompetenceAppraisalCoach_Add", appraiseeID, periodID, coachID);
                Log.Write("Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID, Log.DEBUG);
            }
            catch (SqlException ex)
            {
                Log.Write("ERROR:  Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID + " " + ex.ToString(), Log.ERROR);
            }


        }

        /// <summary>
        /// Same contract as the insert: parameters go positionally as appraisee, period and coach,
        /// and a SqlException is only logged, with no return value to report failure.
        /// </summary>
        public void DeleteByAppraiseeByPeriodByCoach(int appraiseeID, int periodID, int coachID)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_CompetenceAppraisalCoach_Delete", appraiseeID, periodID, coachID);
                Log.Write("Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID, Log.DEBUG);
            }
            catch (SqlException ex)
            {
                Log.Write("ERROR:  Orh_Com_CompetenceAppraisalCoachDao.ListCoachesByAppraiseeByPeriod: appraiseeID=" + appraiseeID.ToString() + " periodID=" + periodID + " coachID=" + coachID + " " + ex.ToString(), Log.ERROR);
            }


        }
    }
}
