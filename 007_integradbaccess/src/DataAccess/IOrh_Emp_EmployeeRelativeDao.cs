/*
 * A DAO for employee relatives keyed by the nested DomainObjectID. Its one query filters an
 * employee's relatives by consolidated and deleted flags.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Emp_EmployeeRelativeDao : IGenericDao<Orh_Emp_EmployeeRelative, Orh_Emp_EmployeeRelative.DomainObjectID>
    {
        List<integradbaccess.Domain.Orh_Emp_EmployeeRelative> GetEmployeeRelatives(int employeeID, bool isConsolidated, bool isDeleted);
    }
}
