namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeSalaryDao : IGenericDao<Orh_Emp_EmployeeSalary, int>
    {
    }
}
