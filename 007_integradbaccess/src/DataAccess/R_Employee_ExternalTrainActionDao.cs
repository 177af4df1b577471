using System.Collections.Generic;
using NHibernate.Burrow;
using NHibernate;
using NHibernate.Criterion;

using integradbaccess.Domain;
using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for R_Employee_ExternalTrainActionDao.
    /// </summary>
    public class R_Employee_ExternalTrainActionDao : GenericDao<R_Employee_ExternalTrainAction, R_Employee_ExternalTrainAction.DomainObjectID>, IR_Employee_ExternalTrainActionDao
    {
        /// <summary>
        /// Función para obtener las acciones formativas externas segun el id del empleado y 
        /// de si ya está consolidado o no
        /// </summary>
        /// <param name="employeeID"></param>
        /// <param name="isNotConsolidated"></param>
        /// <returns></returns>
        public List<R_Employee_ExternalTrainAction> GetR_Employee_ExternalTrainActionsListByEmployeeByIsNotConsolidated(int employeeID, bool isNotConsolidated, bool isDeleted)
        {
            ICriteria criteria = NHibernateSession.CreateCriteria(typeof(R_Employee_ExternalTrainAction));
            // Rows that are not deleted include those where IsDeleted is NULL, so NULL is treated
            // as false.
            if (!isDeleted)
                criteria.Add(Expression.Eq(R_Employee_ExternalTrainAction.Properties.IsDeleted, false) | Expression.IsNull(R_Employee_ExternalTrainAction.Properties.IsDeleted));
            else
                criteria.Add(Expression.Eq(R_Employee_ExternalTrainAction.Properties.IsDeleted, true));
            // Uses a stub employee built from the ID only; the match is on the key, so no employee
            // is loaded.
            criteria.Add(Expression.Eq("ID.IsNotConsolidated", isNotConsolidated)
                          && Expression.Eq("Employee", new Orh_Emp_Employee(employeeID)))
                    .SetFetchMode("KnowledgeArea", FetchMode.Eager);

            // The "as" cast returns null if NHibernate returns an IList that is not a List<T>.
            return criteria.List<R_Employee_ExternalTrainAction>() as List<R_Employee_ExternalTrainAction>;
        }  
      
      /// <summary>
        /// Obtiene el ultimo ID de la tabla R_Employee_ExternalTrainAction
        /// </summary>
        /// <returns></returns>
        public int GetTrainLastID()
        {
            // Highest ExternalTrainID; on an empty table the max is NULL, mapped to 0 below.
            int? count = (int?)NHibernateSession.CreateCriteria(typeof(R_Employee_ExternalTrainAction)).SetProjection(Projections.Max("ID.ExternalTrainID")).UniqueResult();

            if (count == null)
                return 0;

            return (int)count;
        }
    }
}
