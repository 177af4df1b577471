/*
 * Lists the Orh_Sch_NightHour rows for one work center whose date range covers a given day,
 * querying through the NHibernate session that BurrowFramework supplies. The work center is loaded
 * by id first so the criteria can compare the WorkCenter association against an entity. A
 * SqlException is logged, mailed and turned into a null result.
 */
using System;
using System.Collections.Generic;
using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using integradbaccess.util;
using System.Data.SqlClient;
namespace integradbaccess.DataAccess
{
    public class Orh_Sch_NightHourDao : GenericDao<Orh_Sch_NightHour, int>,IOrh_Sch_NightHourDao
    {

        /// <summary>
        /// Devuelve la lista de Orh_Sch_NightHour asociadas al Centro de trabajo y la fecha
        /// </summary>
        /// <param name="workCenterID">Centro de trabajo</param>
        /// <param name="date">Fecha</param>
        /// <returns></returns>
        public List<Orh_Sch_NightHour> ListByWorkCenterByDate(int workCenterID, DateTime date)
        {

            Gen_AdministrationItem workCenter = null; 
            ICriteria criteria;
            string msg;

            try
            {
                workCenter = new Gen_AdministrationItemDao().Load(workCenterID);

                criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Sch_NightHour));
                // Both bounds are inclusive, so a row whose BeginDate and EndDate both equal date
                // still matches.
                criteria.Add(Restrictions.Eq("WorkCenter", workCenter)
                    && Restrictions.Le("BeginDate", date)
                    && Restrictions.Ge("EndDate", date ));

                return criteria.List<Orh_Sch_NightHour>() as List<Orh_Sch_NightHour>;
                
            }
            catch (SqlException ex)
            {

                msg = "Orh_Sch_NightHourDao.ListByWorkCenterByDate: workCenterID=" + workCenterID 
                    + " date=" + date.ToShortDateString()
                    + ";" + ex.ToString();
                Log.Write(msg, Log.ERROR);
                MailSend.SendMailErrorOnCatchOnDataAccess(msg);
                // Callers get null rather than an empty list when the query fails, and must check
                // for it.
                return null;
            }
        }
        
    }
}
