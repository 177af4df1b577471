/*
 * A qualification DAO keyed by nested DomainObjectID whose list method filters by int employee id
 * plus isNotConsolidated and isDeleted flags.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_QualificationDao : IGenericDao<R_Employee_Qualification, R_Employee_Qualification.DomainObjectID>
    {
        List<R_Employee_Qualification> ListEmployeeQualification(int employeeID, bool isNotConsolidated, bool isDeleted);
    }
}
