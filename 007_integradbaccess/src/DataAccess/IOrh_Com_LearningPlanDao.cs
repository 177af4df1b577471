namespace integradbaccess.DataAccess
{
    using integradbaccess.Core;
    using integradbaccess.Domain;

    public interface IOrh_Com_LearningPlanDao : IGenericDao<Orh_Com_LearningPlan, int>
    {
    }
}
