using System.Data.SqlClient;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Burrow;

using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Summary description for Orh_Emp_EmployeeShortCVDao.
    /// </summary>
    public class Orh_Emp_EmployeeShortCVDao : GenericDao<Orh_Emp_EmployeeShortCV, int>, IOrh_Emp_EmployeeShortCVDao       
    {

    }
}
