namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentAssessmentDataDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentAssessmentData, Orh_Emp_EmployeeCareerDevelopmentAssessmentData.DomainObjectID>
    {
    }
}
