/*
 * A competence DAO keyed by nested DomainObjectID whose extra query lists competences for an int
 * employee id.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Employee_CompetenceDao : IGenericDao<R_Employee_Competence, R_Employee_Competence.DomainObjectID>
    {
        List<integradbaccess.Domain.R_Employee_Competence> ListCompetencesByEmployee(int employeeID);
    }
}
