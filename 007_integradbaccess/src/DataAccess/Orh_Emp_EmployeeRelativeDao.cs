/*
 * Reads relative records of employees through the NHibernate session that Burrow holds, on top of
 * the generic DAO keyed by the composite ID type. One query filters by employee, consolidation
 * flag and deletion flag, and loads both nationality associations eagerly. The other returns the
 * highest relative number, or 0 for an empty table.
 */
using System.Collections.Generic;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate.Burrow;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
    public class Orh_Emp_EmployeeRelativeDao :
        GenericDao<Orh_Emp_EmployeeRelative, Orh_Emp_EmployeeRelative.DomainObjectID>, IOrh_Emp_EmployeeRelativeDao
    {
        #region Partial methods

        public List<Orh_Emp_EmployeeRelative> GetEmployeeRelatives(int employeeID,
            bool isNotConsolidated, bool isDeleted)
        {
			ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_EmployeeRelative));
            
			// With isDeleted false, rows whose IsDeleted is NULL also count as not deleted.
			if (!isDeleted)
				criteria.Add(Expression.Eq("IsDeleted", false) || Expression.IsNull("IsDeleted"));
			else
				criteria.Add(Expression.Eq("IsDeleted", true));

            // The employee is matched through a new instance that carries only its ID.
            criteria.Add(Expression.Eq("ID.IsNotConsolidated", isNotConsolidated) 
                && Expression.Eq("Employee", new Orh_Emp_Employee(employeeID)))
                .SetFetchMode("Nacionality1", FetchMode.Eager).SetFetchMode("Nacionality2", FetchMode.Eager);

			return criteria.List<Orh_Emp_EmployeeRelative>() as List<Orh_Emp_EmployeeRelative>;
        }
        
        public int GetEmployeeLastID()
        {
			ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(Orh_Emp_EmployeeRelative));
            criteria.SetProjection(Projections.Max("ID.RelativeID"));
            int? maxID = (int?)criteria.UniqueResult();
            if (maxID == null)
                return 0;
            else
                return (int)maxID;
        }
        #endregion
    }
}
