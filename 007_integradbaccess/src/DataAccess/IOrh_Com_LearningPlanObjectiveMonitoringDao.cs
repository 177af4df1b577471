namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanObjectiveMonitoringDao : IGenericDao<Orh_Com_LearningPlanObjectiveMonitoring, int>
    {
    }
}
