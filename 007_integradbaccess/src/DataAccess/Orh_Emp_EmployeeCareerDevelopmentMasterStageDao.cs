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
    /// Summary description for Orh_Emp_EmployeeCareerDevelopmentMasterStageDao.
    /// </summary>
    public class Orh_Emp_EmployeeCareerDevelopmentMasterStageDao : GenericDao<Orh_Emp_EmployeeCareerDevelopmentMasterStage, int>, IOrh_Emp_EmployeeCareerDevelopmentMasterStageDao       
    {

    }
}
