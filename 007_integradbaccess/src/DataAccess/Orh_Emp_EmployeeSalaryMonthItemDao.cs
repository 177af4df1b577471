using System.Data.SqlClient;
using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;

using NHibernate;

using NHibernate.Criterion;
using NHibernate.Burrow;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for Orh_Emp_EmployeeSalaryMonthItem table.    
    /// </summary>
    public class Orh_Emp_EmployeeSalaryMonthItemDao : GenericDao<Orh_Emp_EmployeeSalaryMonthItem, int>, IOrh_Emp_EmployeeSalaryMonthItemDao
    {
        
    }
}
