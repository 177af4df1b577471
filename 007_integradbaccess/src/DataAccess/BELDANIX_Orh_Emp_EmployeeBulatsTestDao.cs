/*
 * Gives data access to BELDANIX_Orh_Emp_EmployeeBulatsTest rows keyed by an int id. Every
 * operation is inherited from GenericDao, and the class adds nothing.
 */
using System.Data.SqlClient;
using NHibernate.Burrow;
using integradbaccess.Core;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Util;
using integradbaccess.Domain;

namespace integradbaccess.DataAccess
{
    public class BELDANIX_Orh_Emp_EmployeeBulatsTestDao : GenericDao<BELDANIX_Orh_Emp_EmployeeBulatsTest, int>, IEADS_Orh_Emp_EmployeeBulatsTestDao
    {
    }
}
