using integradbaccess.Core;
using integradbaccess.Domain;
using NHibernate;
using NHibernate.Criterion;

namespace integradbaccess.DataAccess
{
    /// <summary>
    /// Dao class for domain object R_EmployeeCareerDevelopmentProcess_Competence
    /// </summary>
    public class R_EmployeeCareerDevelopmentProcess_CompetenceDao :
        GenericDao<R_EmployeeCareerDevelopmentProcess_Competence, R_EmployeeCareerDevelopmentProcess_Competence.DomainObjectID>,
        IR_EmployeeCareerDevelopmentProcess_CompetenceDao
    {

    }
}
