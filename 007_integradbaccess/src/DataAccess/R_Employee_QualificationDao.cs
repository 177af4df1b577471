/*
 * Lists an employee's qualifications with one NHibernate criteria query on the Burrow session,
 * filtered by deletion state and consolidation flag.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using integradbaccess.Domain;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Burrow;
using integradbaccess.util;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
	public class R_Employee_QualificationDao : GenericDao<R_Employee_Qualification, R_Employee_Qualification.DomainObjectID>, IR_Employee_QualificationDao
	{
        public List<R_Employee_Qualification> ListEmployeeQualification(int employeeID, bool isNotConsolidated, bool isDeleted)
        {
            ICriteria criteria = new BurrowFramework().GetSession().CreateCriteria(typeof(R_Employee_Qualification));

            // When isDeleted is false, rows with IsDeleted false or null both count as not
            // deleted; when it is true, only rows explicitly marked true match.
            if (!isDeleted)
            {
                criteria.Add(Restrictions.Eq("IsDeleted", false) || Restrictions.IsNull("IsDeleted"));
            }
            else
            {
                criteria.Add(Restrictions.Eq("IsDeleted", true));
            }

            // The employee id and consolidation flag are parts of the composite key, so they are
            // addressed as ID paths, and Qualification and QualificationStatus are joined into the
            // same query.
            criteria.Add(Restrictions.Eq("ID.IsNotConsolidated", isNotConsolidated) && Restrictions.Eq("ID.EmployeeID", employeeID))
                    .SetFetchMode("Qualification", FetchMode.Join)
                    .SetFetchMode("QualificationStatus", FetchMode.Join);

            return criteria.List<R_Employee_Qualification>() as List<R_Employee_Qualification>;
        }
	}
}
