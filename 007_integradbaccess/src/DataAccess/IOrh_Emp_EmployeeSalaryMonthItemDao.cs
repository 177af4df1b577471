namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeSalaryMonthItemDao : IGenericDao<Orh_Emp_EmployeeSalaryMonthItem, int>
    {
    }
}
