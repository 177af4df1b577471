using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for Orh_Obj_PerformancePeriodDao.
    /// </summary>
    public class Orh_Obj_PerformancePeriodDao : GenericDao<Orh_Obj_PerformancePeriod, int>, IOrh_Obj_PerformancePeriodDao       
    {
        /// <summary>
        /// Obtiene los periodos de desempeño que coinciden con el tipo y estado solicitados.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IList<Orh_Obj_PerformancePeriod> GetPeriodByTypeByStatus(int type, char status)
        {
            // Matches on both type and status; results are sorted oldest begin date first and may
            // be empty.
            IList<Orh_Obj_PerformancePeriod> resultList =
                NHibernateSession.CreateCriteria(typeof(Orh_Obj_PerformancePeriod))
                .Add(Expression.Eq("Type", type))
                .Add(Expression.Eq("Status", status))
                .AddOrder(Order.Asc("BeginDate")).List<Orh_Obj_PerformancePeriod>();
            
            return resultList;
        }

        /// <summary>
        /// Obtiene todos los periodos de desempeño que coinciden con el tipo solicitado.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public IList<Orh_Obj_PerformancePeriod> GetPeriodByType(int type)
        {
            // Same as above without the status filter; all periods of the type, ordered by begin
            // date ascending.
            IList<Orh_Obj_PerformancePeriod> resultList =
                NHibernateSession.CreateCriteria(typeof(Orh_Obj_PerformancePeriod))
                .Add(Expression.Eq("Type", type))
                .AddOrder(Order.Asc("BeginDate")).List<Orh_Obj_PerformancePeriod>();

            return resultList;
        }
        
    }
}
