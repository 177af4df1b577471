/*
 * Removes and reads historic development-plan rows for a competence and a period. The two deletes
 * skip NHibernate and call stored procedures through SqlHelper with the connection string from the
 * "conn" app setting; they log a failure and return false instead of throwing. The list method
 * queries through the Burrow-supplied NHibernate session.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Configuration;
using integradbaccess;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;
using integradbaccess.util;
namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Orh_Dev_DevelopmentPlanDalbetroHistoric table.
    /// </summary>
    public class Orh_Dev_DevelopmentPlanDalbetroHistoricDao : GenericDao<Orh_Dev_DevelopmentPlanDalbetroHistoric, int>, IOrh_Dev_DevelopmentPlanDalbetroHistoricDao
    {
        

        
        /// <summary>
        /// Returns true once the procedure runs, whether or not any row matched; only a
        /// SqlException becomes false, and any other exception still propagates.
        /// </summary>
        public Boolean DeleteByCompByPeriod(int compID, int period)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriod", compID, period);
                return true;
            }
            catch (SqlException ex)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetroHistoricDao.DeleteByCompByPeriod compID=" + compID + " periodID=" + period + ex.ToString(), Log.ERROR);
                return false;
            }
        }
        

        /// <summary>
        /// Same as DeleteByCompByPeriod but narrowed to one employee; the arguments are handed to
        /// the procedure in the order compID, period, empID.
        /// </summary>
        public Boolean DeleteByCompByPeriodByEmp(int compID, int period, int empID)
        {
            try
            {
                SqlHelper.ExecuteNonQuery(ConfigurationManager.AppSettings["conn"], "I_DevelopmentPlanDalbetroHistoric_DeleteByCompByPeriodByEmp", compID, period, empID);
                return true;
            }
            catch (SqlException ex)
            {
                Log.Write("Orh_Dev_DevelopmentPlanDalbetroHistoricDao.DeleteByCompByPeriodByEmp compID=" + compID + " periodID=" + period + " empID= " + empID + ex.ToString(), Log.ERROR);
                return false;
            }
        }


        public List<Orh_Dev_DevelopmentPlanDalbetroHistoric> ListByPeriodByCompetence(int period, int compID)
        {            		
			ISession session =  new BurrowFramework().GetSession();

            // The competence is matched through a new Orh_Com_Competence built from compID alone,
            // so only its identifier takes part; eager fetch mode on Employee loads each row's
            // employee in the same query.
            ICriteria criteria = session.CreateCriteria(typeof(Orh_Dev_DevelopmentPlanDalbetroHistoric)) 
                .Add(Expression.Eq("Period", period)
                && Expression.Eq("Competence", new Orh_Com_Competence(compID)))
                .SetFetchMode("Employee",FetchMode.Eager);

            return criteria.List<Orh_Dev_DevelopmentPlanDalbetroHistoric>() as List<Orh_Dev_DevelopmentPlanDalbetroHistoric>;
        }

    }
}
