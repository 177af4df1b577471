namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanObjectiveActionDao : IGenericDao<Orh_Com_LearningPlanObjectiveAction, int>
    {
    }
}
