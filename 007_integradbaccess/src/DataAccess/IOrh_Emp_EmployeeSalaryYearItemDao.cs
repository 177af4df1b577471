namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeSalaryYearItemDao : IGenericDao<Orh_Emp_EmployeeSalaryYearItem, Orh_Emp_EmployeeSalaryYearItem.DomainObjectID>
    {
    }
}
