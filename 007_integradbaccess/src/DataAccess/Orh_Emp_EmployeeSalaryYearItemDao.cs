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
    /// Dao Implementation for Orh_Emp_EmployeeSalaryYearItem table.    
    /// </summary>
    public class Orh_Emp_EmployeeSalaryYearItemDao : GenericDao<Orh_Emp_EmployeeSalaryYearItem, Orh_Emp_EmployeeSalaryYearItem.DomainObjectID>, IOrh_Emp_EmployeeSalaryYearItemDao
    {
        
    }
}
