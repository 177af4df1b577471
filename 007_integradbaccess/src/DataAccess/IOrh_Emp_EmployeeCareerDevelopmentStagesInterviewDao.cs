namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentStagesInterviewDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentStagesInterview, int>
    {
    }
}
