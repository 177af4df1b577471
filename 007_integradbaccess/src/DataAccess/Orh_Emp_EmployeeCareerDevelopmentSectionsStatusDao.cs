/*
 * Data access object for Orh_Emp_EmployeeCareerDevelopmentSectionsStatus, keyed by int, that adds
 * nothing to the inherited GenericDao behaviour.
 */
using integradbaccess.Domain;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess {
    public class Orh_Emp_EmployeeCareerDevelopmentSectionsStatusDao : integradbaccess.Core.GenericDao<Orh_Emp_EmployeeCareerDevelopmentSectionsStatus, int>, IOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao {
    }
}
