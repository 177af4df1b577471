namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeShortCVDao : IGenericDao<Orh_Emp_EmployeeShortCV, int>
    {
    }
}
