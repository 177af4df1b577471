/*
 * An external-experience DAO keyed by nested DomainObjectID that lists an employee's entries
 * filtered by isNotConsolidated and isDeleted flags.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_ExternalExperienceDao : IGenericDao<R_Employee_ExternalExperience, R_Employee_ExternalExperience.DomainObjectID>
    {
        List<integradbaccess.Domain.R_Employee_ExternalExperience> ListByEmployee(int employeeID, bool isNotConsolidated, bool isDeleted);
    }
}
