namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeCostDao : IGenericDao<Orh_Emp_EmployeeCost, int>
    {
    }
}
