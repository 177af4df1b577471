namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistantDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentStagesInterviewExternalAssistant, int>
    {
    }
}
