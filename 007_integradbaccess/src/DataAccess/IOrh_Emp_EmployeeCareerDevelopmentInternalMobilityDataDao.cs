namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentInternalMobilityDataDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentInternalMobilityData, int>
    {
    }
}
