namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanCompetenceMonitoringDao : IGenericDao<Orh_Com_LearningPlanCompetenceMonitoring, int>
    {
    }
}
