/*
 * A job external-experience DAO keyed by nested DomainObjectID with a single extra query listing
 * entries for an int job id.
 */
namespace integradbaccess.DataAccess
{
    using System.Collections.Generic;
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_Job_ExternalExperienceDao : IGenericDao<R_Job_ExternalExperience, R_Job_ExternalExperience.DomainObjectID>
    {
        List<R_Job_ExternalExperience> ListByJob(int jobID);
    }
}
