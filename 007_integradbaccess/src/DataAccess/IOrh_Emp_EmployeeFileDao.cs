namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeFileDao : IGenericDao<Orh_Emp_EmployeeFile, Orh_Emp_EmployeeFile.DomainObjectID>
    {
    }
}
