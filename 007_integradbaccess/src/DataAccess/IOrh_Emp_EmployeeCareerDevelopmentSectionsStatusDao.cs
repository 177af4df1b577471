namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCareerDevelopmentSectionsStatusDao : IGenericDao<Orh_Emp_EmployeeCareerDevelopmentSectionsStatus, int>
    {
    }
}
