/*
 * Declares the employee-other-conference DAO with an int key; all its data access is inherited
 * from GenericDao.
 */
using System.Data.SqlClient;

using integradbaccess.Core;

using NHibernate;
using NHibernate.Criterion;

using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    public class Orh_Emp_EmployeeOtherConferenceDao : GenericDao<Orh_Emp_EmployeeOtherConference, int>, IOrh_Emp_EmployeeOtherConferenceDao
    {

    }
}
