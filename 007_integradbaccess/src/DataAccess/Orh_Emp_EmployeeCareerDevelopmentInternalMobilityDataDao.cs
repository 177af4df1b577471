/*
 * Binds GenericDao to the internal-mobility data entity with an int key; it adds no members, so
 * all of its operations are inherited.
 */
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Domain;
using integradbaccess.DataAccess;

using integradbaccess.Core;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao : GenericDao<Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData, int>, IOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao
    {
    }
}
