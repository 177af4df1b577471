using integradbaccess.Core;
using integradbaccess.Domain;
using integradbaccess.util;
using NHibernate;
using NHibernate.Burrow;
using NHibernate.Criterion;
using System.Data.SqlClient;


namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao Implementation for R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType table.    
    /// </summary>
    public class R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao : GenericDao<R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType, R_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessType.DomainObjectID>, IR_EmployeeCareerDevelopmentProcessMasterStage_EmployeeCareerDevelopmentProcessTypeDao
    {
       
    }
}
