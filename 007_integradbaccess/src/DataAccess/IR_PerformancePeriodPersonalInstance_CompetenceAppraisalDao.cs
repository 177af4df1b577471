namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IR_PerformancePeriodPersonalInstance_CompetenceAppraisalDao : IGenericDao<R_PerformancePeriodPersonalInstance_CompetenceAppraisal, R_PerformancePeriodPersonalInstance_CompetenceAppraisal.DomainObjectID>
    {
    }
}
