/*
 * Reads the monitoring entries recorded against one learning plan objective, newest first, through
 * an NHibernate criteria query on the session that the Burrow framework supplies. Loading, saving
 * and the other single-row operations come from the generic base DAO keyed by an int.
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
    /// Dao Implementation for Orh_Com_LearningPlanObjectiveMonitoring table.
    /// </summary>
    public class Orh_Com_LearningPlanObjectiveMonitoringDao : GenericDao<Orh_Com_LearningPlanObjectiveMonitoring, int>, IOrh_Com_LearningPlanObjectiveMonitoringDao
    {

        /// <summary>
        /// Devolve os acompanhamentos de um objectivo do plano de aprendizagem ordenados pela data (descendente).
        /// </summary>
        public IList<Orh_Com_LearningPlanObjectiveMonitoring> GetObjectiveMonitoringListByObjective(Orh_Com_LearningPlanObjective objective)
        {
            ISession session = new BurrowFramework().GetSession();

            // Filters on the LearningPlanObjective association, which NHibernate compares by the
            // objective's identifier; the descending Date order puts the most recent entry at
            // index 0, and no match gives an empty list.
            IList<Orh_Com_LearningPlanObjectiveMonitoring> coll =
                        session.CreateCriteria(typeof(Orh_Com_LearningPlanObjectiveMonitoring))
                        .Add(Expression.Eq("LearningPlanObjective", objective))
                        .AddOrder(Order.Desc("Date"))
                        .List<Orh_Com_LearningPlanObjectiveMonitoring>();

            return coll;
        }

    }
}
