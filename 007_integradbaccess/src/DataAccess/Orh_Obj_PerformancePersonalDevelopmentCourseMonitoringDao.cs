/*
 * Reads the monitoring entries of one personal development course, newest first, through an
 * NHibernate criteria query on the Burrow-supplied session; all other operations come from the
 * int-keyed generic DAO.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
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
    /// Dao Implementation for Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring table.
    /// </summary>
    public class Orh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao : GenericDao<Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring, int>, IOrh_Obj_PerformancePersonalDevelopmentCourseMonitoringDao
    {
        /// <summary>
        /// Devolve os acompanhamentos de um curso ordenados pela data (descendente).
        /// </summary>
        public IList<Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring> GetObjectiveMonitoringListByObjective(Orh_Obj_PerformancePersonalDevelopmentCourse objective)
        {
            ISession session = new BurrowFramework().GetSession();

            // The objective argument is matched against the Course association, which is compared
            // by its identifier; the descending Date order puts the latest entry first, and no
            // match gives an empty list.
            IList<Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring> coll =
                        session.CreateCriteria(typeof(Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring))
                        .Add(Expression.Eq("Course", objective))
                        .AddOrder(Order.Desc("Date"))
                        .List<Orh_Obj_PerformancePersonalDevelopmentCourseMonitoring>();

            return coll;
        }
       
    }
}
