/*
 * An employee-language DAO keyed by nested DomainObjectID that lists an employee's entries
 * filtered by isNotConsolidated and isDeleted.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_LanguageDao : IGenericDao<R_Employee_Language, R_Employee_Language.DomainObjectID>
    {
        List<R_Employee_Language> ListByEmployee(int employeeID, bool isNotConsolidated, bool isDeleted);
    }
}
