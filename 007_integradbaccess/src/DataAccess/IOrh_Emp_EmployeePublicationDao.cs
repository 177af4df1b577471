namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeePublicationDao : IGenericDao<Orh_Emp_EmployeePublication, int>
    {
    }
}
